/*
 * Tests the property-grid support of the library. The parts are localized caption attributes,
 * drop-downs made by BaseSchemaConverter over wrapped values, PropertySorter ordering,
 * BrowsableDynamic visibility, property groups, PropertyTable, and finally a real PropertyGrid.
 * GenericTexts exposes the library's Generic resources, so attributes given that type read real
 * texts. Gauge.Make builds wrapped Float, Integer and String values whose DisplayName keys decide
 * the captions. Context implements ITypeDescriptorContext over one property of one object, so
 * converter calls can be made as the grid makes them, and Texts turns standard values into their
 * display strings.
 */
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using LANNOLOR.Solutions.Generic;
using Xunit;

namespace LANNOLOR.Tests
{
    /// <summary>
    /// The library's own Generic resources, behind the non-public static ResourceManager property
    /// the localized attributes look for.
    /// </summary>
    internal class GenericTexts
    {
        /// <summary>
        /// Built over the assembly that holds Float, since that is where the Generic resources
        /// live.
        /// </summary>
        internal static ResourceManager ResourceManager { get; } =
            new ResourceManager("LANNOLOR.Solutions.Generic.Generic", typeof(Float).Assembly);
    }

    public enum Mode { Simple, Expert, Custom }

    /// <summary>
    /// A settings object as a program shows one: wrapped values whose captions are resource keys.
    /// </summary>
    public class Gauge : BaseTypeDescriptor
    {
        /// <summary>
        /// The key given here is not what the grid shows; the tests expect the caption from the
        /// wrapper's own DisplayName.
        /// </summary>
        [PropertyName("Level", typeof(GenericTexts))]
        [PropertyCategory("Connection_Failed", typeof(GenericTexts))]
        [ReadOnly(false)]
        [TypeConverter(typeof(PropertyConverter.BaseSchemaConverter))]
        public Float Level { get; set; }

        /// <summary>
        /// The grid test below finds this property under Security error, the text for this category
        /// key.
        /// </summary>
        [PropertyName("Choice", typeof(GenericTexts))]
        [LocalizedCategory("SecurityExceptionErrorCaption", typeof(GenericTexts))]
        [ReadOnly(false)]
        [TypeConverter(typeof(PropertyConverter.BaseSchemaConverter))]
        public Integer Choice { get; set; }

        [PropertyName("Note", typeof(GenericTexts))]
        [ReadOnly(false)]
        public LANNOLOR.Solutions.Generic.String Note { get; set; }

        /// <summary>
        /// Make never sets Empty, so its descriptor is left out.
        /// </summary>
        [PropertyName("Empty", typeof(GenericTexts))]
        [ReadOnly(false)]
        public Tabular Empty { get; set; }

        public static Gauge Make()
        {
            var list = new KeyValuePairCollection();
            list.Add(new KeyValuePair { Name = "1", Value = "Low" });
            list.Add(new KeyValuePair { Name = "2", Value = "High" });
            // Level's Value 2.5 is one of its Steps, and the Steps are the drop-down values.
            // Choice's List maps keys to texts, so Value 2 shows as High. Note sets no ReadOnly,
            // so its descriptor ends up read-only.
            return new Gauge
            {
                Level = new Float { DisplayName = "EventLogSource", ReadOnly = false, Value = 2.5f, Steps = new[] { 1.5f, 2.5f, 3.5f } },
                Choice = new Integer { DisplayName = "SystemError", ReadOnly = false, Value = 2, List = list },
                Note = new LANNOLOR.Solutions.Generic.String { DisplayName = "User", Value = "n" }
            };
        }
    }

    public class PropertyGridTests
    {
        class Context : ITypeDescriptorContext
        {
            public Context(object instance, string property)
            {
                Instance = instance;
                // The descriptor is looked up on the instance, not the type, so it carries that
                // instance's attributes and converter.
                PropertyDescriptor = TypeDescriptor.GetProperties(instance)[property];
            }
            public object Instance { get; }
            public PropertyDescriptor PropertyDescriptor { get; }
            public System.ComponentModel.IContainer Container { get { return null; } }
            public object GetService(System.Type serviceType) { return null; }
            public void OnComponentChanged() { }
            public bool OnComponentChanging() { return true; }
        }

        /// <summary>
        /// The drop-down texts, asked for as the grid asks: GetStandardValuesSupported first.
        /// </summary>
        static string[] Texts(TypeConverter converter, ITypeDescriptorContext context)
        {
            // The grid calls GetStandardValuesSupported before GetStandardValues, and this helper
            // keeps that order.
            Assert.True(converter.GetStandardValuesSupported(context));
            return converter.GetStandardValues(context).Cast<object>().Select(v => converter.ConvertToString(context, v)).ToArray();
        }

        [Fact]
        public void WrapperGivesItsResourceCaptionAndReadOnlyFlagToTheDescriptor()
        {
            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(Gauge.Make());

            Assert.Equal("Event Log Source", props["Level"].DisplayName);
            Assert.False(props["Level"].IsReadOnly);
            // A wrapper is read-only unless it says otherwise; a caption missing from the
            // resources shows as the key.
            Assert.Equal("User", props["Note"].DisplayName);
            Assert.True(props["Note"].IsReadOnly);
            // A property without a value is left out.
            Assert.Null(props["Empty"]);
        }

        [Fact]
        public void BaseSchemaConverterMapsListAndStepTextsToValuesAndBack()
        {
            var gauge = Gauge.Make();
            var steps = new Context(gauge, "Level");
            TypeConverter converter = steps.PropertyDescriptor.Converter;
            var unnamed = new KeyValuePair { Name = "3" };
            // A KeyValuePair without a Value converts to an empty string rather than to its Name.
            Assert.Equal(string.Empty, TypeDescriptor.GetConverter(unnamed).ConvertToString(unnamed));
            // Steps are formatted in the current culture, so the expected strings use ToString as
            // well.
            Assert.Equal(new[] { 1.5f.ToString(), 2.5f.ToString(), 3.5f.ToString() }, Texts(converter, steps));
            Assert.Equal(2.5f.ToString(), converter.ConvertToString(steps, gauge.Level));
            // Text that matches a step gives that step. The text 4 matches none, so ConvertFrom
            // returns a Float with Value 0.
            Assert.Equal(3.5f, ((Float)converter.ConvertFrom(steps, CultureInfo.CurrentCulture, 3.5f.ToString())).Value);
            // Text that is not one of the steps leaves the value at its default.
            Assert.Equal(0f, ((Float)converter.ConvertFrom(steps, CultureInfo.CurrentCulture, "4")).Value);

            var list = new Context(gauge, "Choice");
            converter = list.PropertyDescriptor.Converter;
            Assert.Equal(new[] { "Low", "High" }, Texts(converter, list));
            Assert.Equal("High", converter.ConvertToString(list, gauge.Choice));
            // Texts map back to keys: Low belongs to the entry named 1, so the Value is 1.
            Integer chosen = (Integer)converter.ConvertFrom(list, CultureInfo.CurrentCulture, "Low");
            Assert.Equal(1, chosen.Value);
            // The converted wrapper keeps the very same list object as the original.
            Assert.Same(gauge.Choice.List, chosen.List);
        }

        [Fact]
        public void BaseSchemaConverterWorksOnTheObjectOfEachContext()
        {
            var first = new Context(Gauge.Make(), "Choice");
            var gauge = Gauge.Make();
            // A second gauge with its own list shows that the converter reads the list from each
            // context's instance.
            gauge.Choice.List = new KeyValuePairCollection();
            gauge.Choice.List.Add(new KeyValuePair { Name = "0", Value = "Off" });
            gauge.Choice.List.Add(new KeyValuePair { Name = "1", Value = "On" });
            var second = new Context(gauge, "Choice");
            // One converter serves the property on every object of the class.
            TypeConverter converter = second.PropertyDescriptor.Converter;
            // One converter instance serves both objects, so anything that differs per object has
            // to come through the context.
            Assert.Same(first.PropertyDescriptor.Converter, converter);
            Assert.Equal(new[] { "Low", "High" }, Texts(converter, first));
            Assert.Equal(new[] { "Off", "On" }, Texts(converter, second));
            Assert.True(converter.CanConvertFrom(first, typeof(string)));
            Assert.True(converter.CanConvertFrom(second, typeof(string)));
            // On is the entry named 1 in the second list.
            Assert.Equal(1, ((Integer)converter.ConvertFrom(second, CultureInfo.CurrentCulture, "On")).Value);
        }

        public class Labelled
        {
            [PropertyName("SourceName", typeof(GenericTexts))]
            [PropertyDescription("StackTrace", typeof(GenericTexts))]
            [PropertyCategory("Connection_Failed", typeof(GenericTexts), 1)]
            public int A { get; set; }

            [LocalizedDisplayName("StateType_Ready", typeof(GenericTexts))]
            [LocalizedDescription("UserInput_Exception", typeof(GenericTexts))]
            [LocalizedCategory("WarningSourceName", typeof(GenericTexts))]
            public int B { get; set; }

            [LocalizedDisplayName("NoSuchKey", typeof(GenericTexts))]
            public int C { get; set; }
        }

        [Fact]
        public void LocalizedAttributesGiveTheResourceTexts()
        {
            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(typeof(Labelled));

            Assert.Equal("Source Name", props["A"].DisplayName);
            Assert.Equal("Stacktrace :", props["A"].Description);
            // The sort order puts one tab before the category per step.
            Assert.Equal("\tConnection error", props["A"].Category);
            Assert.Equal("Ready", props["B"].DisplayName);
            Assert.Equal("Exception Occurred while Processing Input.", props["B"].Description);
            Assert.Equal("Warning Source", props["B"].Category);
            // A key missing from the resources shows as the key itself.
            Assert.Equal("NoSuchKey", props["C"].DisplayName);
        }

        [TypeConverter(typeof(PropertySorter))]
        public class Sorted
        {
            /// <summary>
            /// Sort orders 3, 1 and 2 give Second, Third, First. Plain has no PropertyName and
            /// comes last.
            /// </summary>
            [PropertyName("User", typeof(GenericTexts), 3)] public int First { get; set; }
            public int Plain { get; set; }
            [PropertyName("User", typeof(GenericTexts), 1)] public int Second { get; set; }
            [PropertyName("User", typeof(GenericTexts), 2)] public int Third { get; set; }
        }

        [Fact]
        public void PropertySorterOrdersBySortOrderAndPutsUnnamedPropertiesLast()
        {
            var sorted = new Sorted();
            // The ordering comes from the type converter's GetProperties, not from
            // TypeDescriptor.GetProperties on the object.
            PropertyDescriptorCollection props = TypeDescriptor.GetConverter(sorted).GetProperties(sorted);

            Assert.Equal(new[] { "Second", "Third", "First", "Plain" }, props.Cast<PropertyDescriptor>().Select(p => p.Name));
        }

        public class Switched : DynamicAttributesType
        {
            public Mode Mode { get; set; }
            /// <summary>
            /// The condition names the controlling property Mode and, separated by |, the values
            /// that make Source browsable.
            /// </summary>
            [BrowsableDynamic("Mode=Expert|Custom")] public string Source { get; set; }
        }

        [Fact]
        public void BrowsableDynamicHidesAndShowsAPropertyByAnothersValue()
        {
            var switched = new Switched();
            var browsable = new System.Attribute[] { BrowsableAttribute.Yes };
            // Mode starts at Simple, which is not listed, so a query for browsable properties
            // leaves out Source.
            Assert.Null(TypeDescriptor.GetProperties(switched, browsable)["Source"]);

            switched.Mode = Mode.Custom;
            PropertyDescriptor source = TypeDescriptor.GetProperties(switched, browsable)["Source"];
            // The descriptor returned for a dynamic property still writes through to the real
            // property.
            source.SetValue(switched, "sensor");
            Assert.Equal("sensor", switched.Source);
        }

        public class Grouped : BaseTypeDescriptor
        {
            [PropertyGroup("SourceName", typeof(GenericTexts))] public int A { get; set; }
            /// <summary>
            /// The false argument gives this group Categorized instead of CategorizedAlphabetical.
            /// </summary>
            [PropertyGroup("StateType_Ready", typeof(GenericTexts), false)] public int B { get; set; }
            [PropertyGroup("SourceName", typeof(GenericTexts))] public int C { get; set; }
        }

        [Fact]
        public void GetPropertyGroupsGivesEachGroupOnceWithItsTextAndSort()
        {
            var groups = new Grouped().GetPropertyGroups();

            // A and C share the key SourceName, so that group appears once; groups keep the order
            // in which they first appear.
            Assert.Equal(new[] { "Source Name", "Ready" }, groups.Select(g => g.GroupName));
            // RessourceKey holds the raw key, while GroupName holds its resource text.
            Assert.Equal("SourceName", groups[0].RessourceKey);
            Assert.Equal(PropertySort.CategorizedAlphabetical, groups[0].PropertySort);
            Assert.Equal(PropertySort.Categorized, groups[1].PropertySort);
        }

        [Fact]
        public void PropertyTableReadsAndWritesThroughItsDescriptors()
        {
            var table = new PropertyTable();
            table.Properties.Add(new PropertySpec("Count", typeof(int)));
            // The indexer stores by spec name, and the descriptor reads and writes that same
            // store.
            table["Count"] = 3;
            PropertyDescriptor count = TypeDescriptor.GetProperties(table)["Count"];
            Assert.Equal(3, count.GetValue(table));

            count.SetValue(table, 42);
            Assert.Equal(42, table["Count"]);
        }

        [Fact]
        public void PropertyGridShowsTheRowsWithTheirCategoriesAndDropDowns()
        {
            using (var form = new Form())
            {
                var grid = new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = Gauge.Make() };
                form.Controls.Add(grid);
                // The form is shown so the grid builds its tree of items.
                form.Show();
                // Climbing from the selected row reaches the root, whose children are categories
                // and whose grandchildren are rows.
                GridItem root = grid.SelectedGridItem;
                while (root.Parent != null) root = root.Parent;

                var rows = root.GridItems.Cast<GridItem>().SelectMany(c => c.GridItems.Cast<GridItem>().Select(r => c.Label + "/" + r.Label));
                // The rows are sorted before comparing, so the grid's own order is not checked.
                // Note has no category and shows under Misc.
                Assert.Equal(new[] { "Connection error/Event Log Source", "Misc/User", "Security error/System error" }, rows.OrderBy(r => r));

                GridItem choice = root.GridItems["Security error"].GridItems["System error"];
                TypeConverter converter = choice.PropertyDescriptor.Converter;
                // The GridItem itself serves as the context, as in the grid's own drop-down.
                Assert.Equal(new[] { "Low", "High" }, Texts(converter, (ITypeDescriptorContext)choice));
                Assert.Equal("High", converter.ConvertToString((ITypeDescriptorContext)choice, choice.Value));
            }
        }
    }
}
