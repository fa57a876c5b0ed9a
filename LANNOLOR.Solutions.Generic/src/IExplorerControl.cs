namespace LANNOLOR.Solutions.Generic
{
    /// <summary>
    /// A control shown as an explorer in the shell.
    /// </summary>
    public interface IExplorerControl : IControl
    {
    }
}
