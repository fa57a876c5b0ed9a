/*
 * Store of user settings. It loads and fetches settings, looks them up by category and key, lists
 * the categories, and adds, updates or deletes either single settings or lists of them.
 */
using System.Collections.Generic;

namespace LANNOLOR.Solutions.Generic.Interfaces
{
    public interface IUserSettingList
    {
        IList<IUserSetting> LoadUserSettings();

        string GetValue(string category, string key);
        IUserSetting GetUserSetting(string category, string key);
        List<string> GetAllCategories();
        IList<IUserSetting> GetUserSettings(string category);

        void Update(IList<IUserSetting> entityList); 
        void Update(IUserSetting entity);
        void Add(IList<IUserSetting> entityList);
        void Add(IUserSetting entity);
        void Delete(IList<IUserSetting> entityList);
        void Delete(IUserSetting entity);
        IList<IUserSetting> FetchAll();
        IUserSetting CreateNew();
    }
}
