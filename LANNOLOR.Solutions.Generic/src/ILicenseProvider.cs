/*
 * License plugin: it starts up with the application and startup data, requests licenses by module
 * and version, and releases all of them.
 */
namespace LANNOLOR.Solutions.Generic
{
    public interface ILicenseProvider : IPlugin
    {
        void StartUp(IApplication application, object initializeData);
        void ReleaseAllLicenses();
        void Request(IApplication application, string moduleName, int majorVersion, int minorVersion);
    }
}
