namespace LANNOLOR.Solutions.Generic
{
    /// <summary>
    /// The start page that the shell shows.
    /// </summary>
    public interface IStartPage
    {
    }
}
