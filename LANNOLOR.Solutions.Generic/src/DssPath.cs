using System;
using System.Text.RegularExpressions;
using System.Resources;

namespace LANNOLOR.Solutions.Generic
{
    /// <summary>
    /// Generic class providing a path wrapper.
    /// </summary>
    public static class DssPath
    {

        #region Public Static Methods

        /// <summary>
        /// Returns the entity name of the specified path.
        /// </summary>
        /// <param name="path">The path for which to retrieve the entity name.</param>
        /// <returns>The entity name correponding to the path.</returns>
        /// <exception cref="DSSInputErrorException">The path is invalid or is the root path.</exception>
        /// <example>
        /// Returns entity name for specified path.
        /// <code title="Example" description="The following example gets the name of the entity with the path '/abc'." lang="CS">
        /// <![CDATA[
        /// string entityName = DssPath.GetEntityName("/abc");
        /// // returns "abc"
        /// ]]>    
        /// </code></example>
        public static string GetEntityName(string path)
        {
            try
            {
                if (!IsPathValid(path))
                {
                    throw new DSSInputErrorException("Invalid path argument");
                }

                int index = path.LastIndexOf("/");

                return path.Substring(index + 1);
            }
            catch (Exception exception)
            {
                if (DssEntlib.HandleBusinessLayerException(exception))
                {
                    throw;
                }
            }

            return null;
        }

        /// <summary>
        /// Removes the entity name from the path.
        /// </summary>
        /// <param name="path">The path from which to remove the entity name.</param>
        /// <returns>A path without the entity name.</returns>
        /// <exception cref="DSSInputErrorException">The path is invalid or is the root path.</exception>
        /// <example>
        /// Returns path  without entity name.
        /// <code title="Example" description="The following example removes the last entity name from the path '/abc/xyz'." lang="CS">
        /// <![CDATA[
        /// string name = DssPath.RemoveEntityName("/abc/xyz");
        /// // returns "/abc"
        /// ]]>    
        /// </code></example>
        public static string RemoveEntityName(string path)
        {
            try
            {
                if (!IsPathValid(path))
                {
                    throw new DSSInputErrorException("Invalid path argument");
                }

                int index = path.LastIndexOf("/");

                return path.Substring(0, index);
            }
            catch (Exception exception)
            {
                if (DssEntlib.HandleBusinessLayerException(exception))
                {
                    throw;
                }
            }

            return null;
        }

        /// <summary>
        /// Combines two paths.
        /// </summary>
        /// <param name="path1">First path to combine.</param>
        /// <param name="path2">Second path to combine. Must not start with "/".</param>
        /// <returns>The combined path or null if an error occurs.</returns>
        /// <example>
        /// Returns combined path of two path.
        /// <code title="Example" description="The following example combines the paths '/abc' and 'xyz'." lang="CS">
        /// <![CDATA[
        /// string result = DssPath.Combine("/abc", "xyz");
        /// // returns "/abc/xyz"
        /// ]]>    
        /// </code></example>
        public static string Combine(string path1, string path2)
        {
            try
            {
                if (!IsPathValid(path1))
                {
                    throw new DSSInputErrorException("Invalid path arguments");
                }

                if (string.IsNullOrEmpty(path2))
                {
                    throw new ArgumentException(string.Format(Generic.Path_Empty, path2));
                }

                if (path2.StartsWith("/", StringComparison.Ordinal))
                {
                    throw new ArgumentException(string.Format(Generic.Path_Combine, path2));
                }

                // We don't break if the last character of the path is "/"
                if ("/".Equals(path1[path1.Length - 1].ToString(), StringComparison.Ordinal))
                {
                    path1 = path1.Remove(path1.Length - 1, 1);
                }

                return path1 + "/" + path2;
            }
            catch (Exception exception)
            {
                if (DssEntlib.HandleBusinessLayerException(exception))
                {
                    throw;
                }
            }

            return null;
        }

        /// <summary>
        /// Gets the path of a directory relative to a root directory path.
        /// </summary>
        /// <param name="path1">Root directory</param>
        /// <param name="path2">Specified directory to get the relative path of.</param>
        /// <returns>A relative path</returns>
        /// <example>
        /// Returns relative path.
        /// <code title="Example" description="The following example get the relative path in relation to a root directory '/abc', i.e. '/abc/xyz'." lang="CS">
        /// <![CDATA[
        /// string relative = DssPath.GetRelativePath("/abc", Combine("/abc", "xyz"));
        /// // returns "xyz"
        /// ]]>    
        /// </code></example>
        public static string GetRelativePath(string path1, string path2)
        {
            try
            {
                if (!IsPathValid(path1) || !IsPathValid(path2))
                {
                    throw new DSSInputErrorException("Invalid path arguments");
                }

                // path2 must begin with path1, up to a separator or its end
                if (!path2.StartsWith(path1) || (path2.Length > path1.Length && !path1.EndsWith("/") && path2[path1.Length] != '/'))
                {
                    throw new ArgumentException();
                }

                // Get relative
                string relPath = path2.Substring(path1.Length);

                if (relPath.StartsWith("/", StringComparison.Ordinal))
                {
                    relPath = relPath.Substring(1);
                }

                return relPath;
            }
            catch (Exception exception)
            {
                if (DssEntlib.HandleBusinessLayerException(exception))
                {
                    throw;
                }
            }

            return null;
        }

        /// <summary>
        /// Determines whether the specified path is root path.
        /// <list type="bullet">
        /// 	<item>"/" returns true</item>
        /// 	<item>"" returns false</item>
        /// 	<item>"/abc" returns false</item>
        /// </list> 
        /// </summary>
        /// <param name="path">The path to test.</param>
        /// <returns>true if root, false otherwise.</returns>
        /// <exception cref="DSSInputErrorException">The path is invalid.</exception>
        /// <example>
        /// Returns true if the specified path is root.
        /// <code title="Example" description="The following example tests if the path is a root path." lang="CS">
        /// <![CDATA[
        /// bool isRoot = DssPath.IsRoot("/abc");
        /// // returns false
        /// ]]>    
        /// </code></example>
        public static bool IsRoot(string path)
        {
            bool ret = false;
            try
            {
                if (string.IsNullOrEmpty(path))
                {
                    throw new DSSInputErrorException("Invalid path argument");
                }

                // Root path is '/'
                ret = path.CompareTo("/") == 0;
            }
            catch (Exception exception)
            {
                if (DssEntlib.HandleBusinessLayerException(exception))
                {
                    throw;
                }
            }

            return ret;
        }

        /// <summary>
        /// Determines whether the two paths refers to the same entity.
        /// </summary>
        /// <param name="path1">The first path.</param>
        /// <param name="path2">The second path.</param>
        /// <returns>true if they are the same entity, false otherwise.</returns>
        /// <example>
        /// Determines whether the two paths refers to the same entity.
        /// <code title="Example" description="The following example tests if the two path are the same." lang="CS">
        /// <![CDATA[
        /// bool isSame = DssPath.Equals("/abc", "/abc");
        /// // returns true
        /// ]]>    
        /// </code></example>
        public static bool Equals(string path1, string path2)
        {
            bool ret = false;
            try
            {
                if (!IsPathValid(path1) || !IsPathValid(path2))
                {
                    throw new DSSInputErrorException("Invalid path arguments");
                }

                ret = path1.Equals(path2, StringComparison.Ordinal);
            }
            catch (Exception exception)
            {
                if (DssEntlib.HandleBusinessLayerException(exception))
                {
                    throw;
                }
            }

            return ret;
        }

        /// <summary>
        /// Creates a named entity in the list provided.
        /// </summary>
        /// <param name="path">The path of the entity.</param>
        /// <param name="groupedEntityList">A grouped entity list in which the entity must be created.</param>
        /// <returns>The created entity.</returns>
        /// <exception cref="ArgumentNullException">The groupedEntityList is a null reference.</exception>
        /// <exception cref="DSSInputErrorException">The path is invalid.</exception>
        public static IEntity CreateEntity(string path, IGroupedEntityList<INamedEntity> groupedEntityList)
        {
            IEntity entity = null;
            try
            {
                if (groupedEntityList == null)
                {
                    throw new ArgumentNullException("groupedEntityList");
                }
                if (!IsPathValid(path))
                {
                    throw new DSSInputErrorException("Invalid path argument");
                }

                entity = groupedEntityList.CreateNew(path);
            }
            catch (Exception exception)
            {
                if (DssEntlib.HandleBusinessLayerException(exception))
                {
                    throw;
                }
            }
            return entity;
        }

        /// <summary>
        /// Creates a group in the grouped entity list provided.
        /// </summary>
        /// <param name="path">The path of the group.</param>
        /// <param name="groupEntityList">A grouped entity list in which the group must be created.</param>
        /// <returns>The created group or null if the creation is not successul.</returns>
        /// <exception cref="ArgumentNullException">The groupEntityList is a null reference.</exception>
        /// <exception cref="DSSInputErrorException">The path is invalid.</exception>
        public static IGroup CreateGroup(string path, IGroupedEntityList<IGroup> groupEntityList)
        {
            IGroup group = null;
            try
            {
                if (groupEntityList == null)
                {
                    throw new ArgumentNullException("groupEntityList");
                }
                if (!IsPathValid(path))
                {
                    throw new DSSInputErrorException("Invalid path argument");
                }

                group = groupEntityList.CreateNew(path);
            }
            catch (Exception exception)
            {
                if (DssEntlib.HandleBusinessLayerException(exception))
                {
                    throw;
                }
            }
            return group;
        }


        /// <summary>
        /// Determines whether the grouped entity with the specified path exists in the list of grouped entities.
        /// </summary>
        /// <param name="path">The path of the grouped entity to locate.</param>
        /// <param name="groupedEntityList">The grouped entity list in which to look.</param>
        /// <returns>true if the entity exists, false otherwise.</returns>
        /// <exception cref="ArgumentNullException">The groupedEntityList is a null reference.</exception>
        /// <exception cref="DSSInputErrorException">The path is invalid.</exception>
        public static bool Exists(string path, IGroupedEntityList<INamedEntity> groupedEntityList)
        {
            bool exists = false;
            try
            {
                if (groupedEntityList == null)
                {
                    throw new ArgumentNullException("groupedEntityList");
                }
                if (!IsPathValid(path))
                {
                    throw new DSSInputErrorException("Invalid path argument");
                }

                INamedEntity namedEntity = groupedEntityList.Fetch(path);
                exists = namedEntity != null;
            }
            catch (Exception exception)
            {
                if (DssEntlib.HandleBusinessLayerException(exception))
                {
                    throw;
                }
            }
            return exists;
        }

        /// <summary>
        /// Determines whether the specified path is valid.
        /// </summary>
        /// <param name="path">The path to test.</param>
        /// <returns>
        /// 	<c>true</c> if the specified path is valid; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsPathValid(string path)
        {
            if (string.IsNullOrEmpty(path)) return false;
            // special case check
            if (IsRoot(path)) return true;

            Regex pathRegex = new Regex("^/[-A-Za-z0-9\\._:/\\s]*[A-Za-z0-9\\._\\s]$");
            Match match = pathRegex.Match(path);
            if (!match.Success) return false;

            // Split the path to test each part between '/' individually
            string[] items = path.Trim().Split(new char[] {'/'});

            for (int i = 1; i < items.Length; i++)
            {
                if (items[i].Length == 0)
                    return false;
            }
            return true;
        }

        #endregion Public Static Methods
    }
}
