namespace LANNOLOR.Solutions.Generic
{
    /// <summary>
    /// Marks an object that an export provider can export.
    /// </summary>
    public interface IExportable
    {
    }
}
