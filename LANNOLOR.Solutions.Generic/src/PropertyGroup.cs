/*
 * Names a property-grid group with its resource key, an optional resource manager type and a sort
 * mode. Two groups are equal when their GroupName strings match, whatever their other properties.
 * GetHashCode follows the same rule, so groups can serve as dictionary keys or set members.
 */
using System;
using System.Windows.Forms;

namespace LANNOLOR.Solutions.Generic
{
    public class PropertyGroup
    {
        public string GroupName { get; private set; }

        public string RessourceKey { get; private set; }

        public string ClassName { get; private set; }

        public bool IsVirtual { get; set; } 

        public Type ResourceManagerType { get; private set; } 

        public PropertySort PropertySort { get; set; }
       
        public  PropertyGroup(string ressourceKey, string groupName)
        {
            this.GroupName = groupName;
            this.RessourceKey = ressourceKey;
            this.ClassName = string.Empty;
            this.IsVirtual = false;
            // The two-argument constructor leaves ResourceManagerType null; only the
            // three-argument one sets it.
            this.PropertySort = PropertySort.CategorizedAlphabetical; 
        }

        public PropertyGroup(string ressourceKey, string groupName, Type resourceManagerType)
            : this(ressourceKey, groupName)
        {
            this.ResourceManagerType = resourceManagerType;
        }

        #region Overriden Methods
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            PropertyGroup pg = obj as PropertyGroup;
            if (pg == null)
            {
                return false;
            }
            return GroupName == pg.GroupName;

        }

        public override int GetHashCode()
        {
            // A null GroupName makes this throw.
            return GroupName.GetHashCode();
        }
        #endregion 
    }
}
