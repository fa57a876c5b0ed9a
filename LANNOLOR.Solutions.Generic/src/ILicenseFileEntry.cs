/*
 * License entry with a name and long-typed major and minor versions.
 */
namespace LANNOLOR.Solutions.Generic
{
    public interface ILicenseFileEntry
    {
        string LicenseName { get; }
        long MajorVersion { get; }
        long MinorVersion { get; }
    }
}
