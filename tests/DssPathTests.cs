// The stand-ins implement events that DssPath never raises.
#pragma warning disable CS0067
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Resources;
using LANNOLOR.Solutions.Generic;
using Xunit;

namespace LANNOLOR.Tests
{
    public class DssPathTests
    {
        /// <summary>
        /// A group that serves as a named entity as well.
        /// </summary>
        class Group : IGroup
        {
            /// <summary>
            /// Id, ParentId and the version members only store values, and no test reads them.
            /// </summary>
            public object Id { get; set; }
            public object ParentId { get; set; }
            public string Name { get; set; }
            /// <summary>
            /// The entity always reports itself unmodified, and the change-tracking methods below
            /// do nothing.
            /// </summary>
            public bool IsModified => false;
            public Guid Version { get; set; }
            public bool UseChangeLog { get; set; }
            public event PropertyChangedEventHandler PropertyChanged;
            public event PropertyChangingEventHandler PropertyChanging;
            public void BeginVersionUpdate() { }
            public void EndVersionUpdate() { }
            public void SetModified(bool modified) { }
        }

        /// <summary>
        /// Keeps entities by path. Only the members DssPath calls do work.
        /// </summary>
        class GroupedList<T> : IGroupedEntityList<T> where T : INamedEntity
        {
            /// <summary>
            /// The dictionary is keyed by full path, so a lookup by descriptor finds only entities
            /// created with exactly that path string.
            /// </summary>
            readonly Dictionary<string, T> _byPath = new Dictionary<string, T>();
            readonly Func<T> _make;
            public GroupedList(Func<T> make) { _make = make; }
            /// <summary>
            /// Every unused member throws a new NotSupportedException, so a call by DssPath to any
            /// other member fails the test.
            /// </summary>
            static Exception No => new NotSupportedException();

            /// <summary>
            /// The entity is named after the last path segment; Dictionary.Add throws on a
            /// duplicate path.
            /// </summary>
            public T CreateNew(string path) { T entity = _make(); entity.Name = DssPath.GetEntityName(path); _byPath.Add(path, entity); return entity; }
            /// <summary>
            /// An unknown path leaves entity at its default (null for reference types), which
            /// Exists is expected to report as false.
            /// </summary>
            public T Fetch(string descriptor) { T entity; _byPath.TryGetValue(descriptor, out entity); return entity; }

            public event EventHandler<CancelEventArgs<T>> Adding, Deleting, Updating;
            public event EventHandler<EventArgs<T>> Added, Deleted, Updated;
            public event EventHandler Querying, Queried;
            public int Count => throw No;
            public IQuery CurrentQuery => throw No;
            public T this[object id] => throw No;
            public T this[int index] => throw No;
            public Type EntityType => throw No;
            public string EntityName => throw No;
            public void Add(T entity, bool skipValidation) => throw No;
            public void Add(IList<T> entityList, bool skipValidation) => throw No;
            public T Get(string path) => throw No;
            public T[] GetChildren(string groupPath) => throw No;
            public T[] FetchChildren(string groupPath) => throw No;
            public void Add(T entity) => throw No;
            public void Add(IList<T> entityList) => throw No;
            public bool Contains(T entity) => throw No;
            public bool Contains(object id) => throw No;
            public T CreateNew() => throw No;
            public void Delete(T entity) => throw No;
            public void Delete(T entity, bool deleteChildren) => throw No;
            public void Delete(object id) => throw No;
            public void Delete(object id, bool deleteChildren) => throw No;
            public void Delete(IList<T> entityList) => throw No;
            public void Delete(IList<T> entityList, bool deleteChildren) => throw No;
            public T Fetch(object id) => throw No;
            public IList<T> Fetch(IQuery query) => throw No;
            public IList<T> Fetch(IList<object> ids) => throw No;
            public IList<T> FetchAll() => throw No;
            public T Get(object id) => throw No;
            public IList<T> Get(IList<object> ids) => throw No;
            public IList<T> GetAll() => throw No;
            public bool IsCurrent(T entity, out bool deleted) => throw No;
            public IList<T> AreNotCurrent(IList<T> entities, out IList<T> deleted) => throw No;
            public void Query(IQuery query) => throw No;
            public void Update(T entity) => throw No;
            public void Update(IList<T> entityList) => throw No;
            public string GetEntityDescriptor(T entity) => throw No;
            public bool Exists(object id) => throw No;
            /// <summary>
            /// These explicit implementations of the non-generic provider interface are unsupported
            /// too.
            /// </summary>
            IEntity IEntityProvider.Fetch(object id) => throw No;
            IEntity IEntityProvider.Fetch(string descriptor) => throw No;
            IList IEntityProvider.Fetch(IQuery query) => throw No;
            IEntity IEntityProvider.CreateNew() => throw No;
            public string GetEntityDescriptor(IEntity entity) => throw No;
            public string GetEntityDescriptor(object id) => throw No;
        }

        /// <summary>
        /// xUnit creates a new instance for each test, so this initialization runs before every
        /// test; the exceptions checked in BadArgumentsThrowThroughTheBusinessPolicy depend on it.
        /// </summary>
        public DssPathTests()
        {
            DssEntlib.Initialize();
        }

        [Fact]
        public void EntitiesAndGroupsAreCreatedAndFoundByPath()
        {
            // Both lists create Group objects, because Group implements both INamedEntity and
            // IGroup.
            var entities = new GroupedList<INamedEntity>(() => new Group());
            var groups = new GroupedList<IGroup>(() => new Group());

            // Combine gives "/Models/River", and the list names the entity "River" from its last
            // segment.
            INamedEntity entity = (INamedEntity)DssPath.CreateEntity(DssPath.Combine("/Models", "River"), entities);
            IGroup group = DssPath.CreateGroup("/Models", groups);

            Assert.Equal("River", entity.Name);
            Assert.Equal("Models", group.Name);
            Assert.True(DssPath.Exists("/Models/River", entities));
            Assert.False(DssPath.Exists("/Models/Lake", entities));
            // A path without a leading slash is an input error, not a missing entity.
            Assert.Throws<DSSInputErrorException>(() => DssPath.Exists("Models", entities));
            // A null list throws ArgumentNullException, a different type from input errors.
            Assert.Throws<ArgumentNullException>(() => DssPath.CreateGroup("/Models", null));
        }

        /// <summary>
        /// Rows: the root alone is valid, and names may contain spaces and dots; an empty path, a
        /// relative path, a trailing slash, an empty segment and an asterisk are each invalid.
        /// </summary>
        [Theory]
        [InlineData("/", true)]
        [InlineData("/Models/River 1.x", true)]
        [InlineData("", false)]
        [InlineData("Models", false)]
        [InlineData("/Models/", false)]
        [InlineData("/Models//River", false)]
        [InlineData("/Models/Ri*ver", false)]
        public void IsPathValidFollowsTheRules(string path, bool valid)
        {
            Assert.Equal(valid, DssPath.IsPathValid(path));
        }

        [Fact]
        public void PathPartsAreSplitAndCompared()
        {
            Assert.Equal("/a", DssPath.Combine("/", "a"));
            Assert.True(DssPath.IsRoot("/"));
            Assert.False(DssPath.IsRoot("/a"));
            Assert.Equal("xyz", DssPath.GetEntityName("/abc/xyz"));
            Assert.Equal("/abc", DssPath.RemoveEntityName("/abc/xyz"));
            // The relative path drops the base and the separator that follows it.
            Assert.Equal("xyz/q", DssPath.GetRelativePath("/abc", "/abc/xyz/q"));
            Assert.True(DssPath.Equals("/abc", "/abc"));
            // Comparison is case-sensitive.
            Assert.False(DssPath.Equals("/abc", "/ABC"));
        }

        [Fact]
        public void BadArgumentsThrowThroughTheBusinessPolicy()
        {
            // The expected messages come from the library's own resources, so they match whichever
            // culture the messages resolve to.
            var generic = new ResourceManager("LANNOLOR.Solutions.Generic.Generic", typeof(DssPath).Assembly);

            // An empty name gives ArgumentException, with the Path_Empty text formatted with that
            // empty name.
            Assert.Equal(string.Format(generic.GetString("Path_Empty"), ""), Assert.Throws<ArgumentException>(() => DssPath.Combine("/abc", "")).Message);
            // An absolute second part is refused, and the message is formatted with that part.
            Assert.Equal(string.Format(generic.GetString("Path_Combine"), "/x"), Assert.Throws<ArgumentException>(() => DssPath.Combine("/abc", "/x")).Message);
            // A relative base is an input error, a different exception type from a bad second
            // part.
            Assert.Throws<DSSInputErrorException>(() => DssPath.Combine("abc", "x"));
            Assert.Throws<ArgumentException>(() => DssPath.GetRelativePath("/abc", "/xyz"));
            // "/ab" is a string prefix of "/abc/x" but not a parent path, so it is refused.
            Assert.Throws<ArgumentException>(() => DssPath.GetRelativePath("/ab", "/abc/x"));
            Assert.Throws<DSSInputErrorException>(() => DssPath.IsRoot(""));
            Assert.Throws<DSSInputErrorException>(() => DssPath.GetEntityName("abc"));
            Assert.Throws<DSSInputErrorException>(() => DssPath.Equals("/abc", "abc"));
        }
    }
}
