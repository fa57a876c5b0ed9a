/*
 * Calls each static helper in Utilities, and the extension methods beside them, with fixed inputs
 * and compares the results; the tests share no state. The wildcard tests pin how user search text
 * maps to SQL LIKE patterns, and the name tests pin which strings count as names, numbers and
 * GUIDs. One dictionary is passed through the key, value and DataTable helpers in turn. Other
 * tests ping the loopback host and a name that cannot resolve, build a type at run time, and read
 * PropertyGroup attributes off a nested ISelectable class.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using LANNOLOR.Solutions.Generic;
using Xunit;

namespace LANNOLOR.Tests
{
    public class UtilitiesTests
    {
        public class Grouped : ISelectable
        {
            public string Name => "g";
            public bool Selected { get; set; }
            public void Select() { }
            public void Unselect() { }
            [PropertyGroup("Water", typeof(UtilitiesTests))] public int A { get; set; }
            [PropertyGroup("Land", typeof(UtilitiesTests), false)] public int B { get; set; }
            [PropertyGroup("Water", typeof(UtilitiesTests), false)] public int C { get; set; }
        }

        /// <summary>
        /// Empty base class given to CreateType, so the generated type can be checked for
        /// inheritance.
        /// </summary>
        public class Shape { }

        /// <summary>
        /// Star and question mark become % and _, and literal % and _ get a backslash. A lone
        /// backslash is doubled, while a backslash before a wildcard is dropped and the wildcard
        /// kept literal, e.g. a\*b gives a*b.
        /// </summary>
        [Theory]
        [InlineData("*", "%")]
        [InlineData("?", "_")]
        [InlineData("%", "\\%")]
        [InlineData("_", "\\_")]
        [InlineData("\\", "\\\\")]
        [InlineData("Riv*r?", "Riv%r_")]
        [InlineData("a_b%c", "a\\_b\\%c")]
        [InlineData("a\\*b", "a*b")]
        public void ParseSearchStringTurnsWildcardsIntoSqlLike(string input, string expected)
        {
            Assert.Equal(expected, Utilities.ParseSearchString(input));
        }

        /// <summary>
        /// SQL's own % and _ do not count, and neither does a star escaped with a backslash.
        /// </summary>
        [Theory]
        [InlineData("*", true)]
        [InlineData("%", false)]
        [InlineData("Riv*", true)]
        [InlineData("R?ver", true)]
        [InlineData("a\\*b", false)]
        [InlineData("a_b", false)]
        public void ContainsWildCardSeesUnescapedStarsAndQuestionMarks(string input, bool expected)
        {
            Assert.Equal(expected, Utilities.ContainsWildCard(input));
        }

        [Fact]
        public void NameChecks()
        {
            // Only an out target, reused by the three GUID checks.
            Guid guid;
            Assert.True(Utilities.IsValidName("River 1"));
            Assert.False(Utilities.IsValidName("a/b"));
            // A name made only of whitespace is refused.
            Assert.False(Utilities.IsValidName(" "));
            // Each slash becomes an underscore.
            Assert.Equal("a_b_c", Utilities.MakeValidEntityName("a/b/c"));
            // Non-ASCII letters and underscore pass; a hyphen does not.
            Assert.True(Utilities.IsValidAlphaNumeric("Å_1"));
            Assert.False(Utilities.IsValidAlphaNumeric("a-1"));
            Assert.True(Utilities.IsValidGuidValue("6f9619ff-8b86-d011-b42d-00c04fc964ff", out guid));
            Assert.False(Utilities.IsValidGuidValue(Guid.Empty.ToString(), out guid));
            Assert.False(Utilities.IsValidGuidValue("x", out guid));
            Assert.True(Utilities.IsANumber("-12.5"));
            Assert.False(Utilities.IsANumber("abc"));
            // A trailing digit is not enough, so the whole string must parse.
            Assert.False(Utilities.IsANumber("abc1"));
        }

        [Fact]
        public void DictionaryAndDataTableHelpers()
        {
            // Value "1" sits under both a and c, so lookups by value can return several keys.
            var dict = new Dictionary<string, string> { { "a", "1" }, { "b", "2" }, { "c", "1" } };
            // Keys come back in insertion order.
            Assert.Equal(new[] { "a", "c" }, Utilities.GetKeysFromValue(dict, "1"));
            Assert.Equal(new[] { "2" }, Utilities.GetValuesFromKey(dict, "b"));
            // The second "1" is dropped.
            Assert.Equal(new[] { "1", "2" }, Utilities.GetUniqueValuesFromDictionary(dict));
            // An empty value gives null, not an empty array.
            Assert.Null(Utilities.GetKeysFromValue(dict, string.Empty));

            // Keys go into column 0 and values into column 1, one row per pair.
            DataTable table = Utilities.GetDataTableFromDictionary(dict);
            Assert.Equal(new[] { "a", "b", "c" }, Utilities.GetDataTableColumnValues(table, table.Columns[0].ColumnName));
            table.Rows[1][1] = string.Empty;
            // The blanked cell in row 1 is read as 0.0, and the others parse from "1".
            Assert.Equal(new[] { 1.0, 0.0, 1.0 }, Utilities.GetDataTableNumericColumnValues(table, table.Columns[1].ColumnName));
        }

        [Fact]
        public void PingHostAnswersForLocalhostAndReportsAnUnknownName()
        {
            // Passed by ref; it stays null while every ping succeeds.
            string error = null;
            Assert.True(Utilities.PingHost("127.0.0.1", ref error));
            Assert.True(Utilities.PingHost("localhost", ref error));
            Assert.Null(error);

            // The .invalid top-level domain is reserved and never resolves.
            string host = "no-such-host.invalid";
            Assert.False(Utilities.PingHost(host, ref error));
            // The expected text is built from the library's own Generic resource with the host
            // filled in, so it follows any change to that resource.
            var generic = new ResourceManager("LANNOLOR.Solutions.Generic.Generic", typeof(Utilities).Assembly);
            Assert.Equal(string.Format(generic.GetString("Connection_Failed"), host), error);
        }

        [Fact]
        public void CreateTypeDerivesFromTheBaseClass()
        {
            // Activator below also shows that the emitted type has a usable parameterless
            // constructor.
            Type type = Utilities.CreateType("Square", typeof(Shape), "Shapes");

            Assert.Equal("Square", type.Name);
            Assert.IsAssignableFrom<Shape>(Activator.CreateInstance(type));
        }

        [Fact]
        public void ExtensionMethods()
        {
            var list = new List<int> { 1, 2 };
            // Items already present, and repeats within the added list, are skipped, and order is
            // kept.
            list.AddDistinct(new List<int> { 2, 3, 3 });
            Assert.Equal(new[] { 1, 2, 3 }, list);

            // The app root is the folder of the assembly that defines IApplication.
            string root = Path.GetDirectoryName(typeof(IApplication).Assembly.Location);
            Assert.Equal(Path.Combine(root, "a.txt"), "a.txt".CombineWithAppRoot());
            // A rooted path comes back unchanged.
            Assert.Equal("/etc/x", "/etc/x".CombineWithAppRoot());

            List<PropertyGroup> groups = new Grouped().GetPropertyGroups();
            Assert.Equal(new[] { "Water", "Land" }, groups.ConvertAll(g => g.GroupName));
            // Water takes A's default sort, not the false given on C.
            Assert.Equal(PropertySort.CategorizedAlphabetical, groups[0].PropertySort);
            Assert.Equal(PropertySort.Categorized, groups[1].PropertySort);
        }
    }
}
