namespace LANNOLOR.Solutions.Generic
{
    /// <summary>
    /// Marks a type that the platform can load as a plugin.
    /// </summary>
    public interface IPlugin
    {
    }
}
