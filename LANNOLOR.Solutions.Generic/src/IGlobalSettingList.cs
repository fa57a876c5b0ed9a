/*
 * List of global settings that adds lookup by setting key.
 */
namespace LANNOLOR.Solutions.Generic
{
    public interface IGlobalSettingList : IEntityList<IGlobalSetting>
    {
        IGlobalSetting GetByKey(string key);
    }
}
