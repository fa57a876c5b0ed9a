/*
 * Tests three serializers. DssSerializer writes the properties of an object marked with DssElement
 * and DssAttribute into an XmlElement, as child elements or attributes, and reads them back.
 * ObjectXMLSerializer saves and loads a Serializable type as XML or binary, by path or in isolated
 * storage. SerializableDictionary turns keyed values, arrays included, into bytes or a file and
 * back. The nested Gauge and Station types exist only to be serialized here.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.IsolatedStorage;
using System.Threading;
using System.Xml;
using LANNOLOR.Solutions.Generic;
using Xunit;

namespace LANNOLOR.Tests
{
    public class SerializationTests
    {
        public class Gauge
        {
            [DssElement] public string Name { get; set; }
            /// <summary>
            /// DssElement(false) makes Note be skipped: no Note child is written and the copy keeps
            /// null.
            /// </summary>
            [DssElement(false)] public string Note { get; set; }
            [DssAttribute] public double Level { get; set; }
            [DssAttribute] public float Scale { get; set; }
            [DssAttribute] public decimal Price { get; set; }
            [DssAttribute] public bool Active { get; set; }
            [DssAttribute] public DateTime Read { get; set; }
            [DssAttribute] public DayOfWeek Day { get; set; }
            [DssAttribute] public int? Limit { get; set; }
            [DssAttribute] public double? Depth { get; set; }
            [DssElement] public string[] Tags { get; set; }
            /// <summary>
            /// A named DssAttribute puts Unit as a Unit attribute on the Name child instead of the
            /// root, which is why a null Name also drops Unit.
            /// </summary>
            [DssAttribute("Name")] public string Unit { get; set; }
            [DssElement] public Font Font { get; set; }
            [DssElement] public Color Known { get; set; }
            /// <summary>
            /// Known is a named color, while Custom is an ARGB value with partial alpha. It is
            /// compared through ToArgb, since a color from FromArgb and a restored one need not be
            /// equal as Color values.
            /// </summary>
            [DssElement] public Color Custom { get; set; }
        }

        /// <summary>
        /// Marked Serializable because it is saved in the binary format as well as in XML.
        /// </summary>
        [Serializable]
        public class Station
        {
            public string Name { get; set; }
            public double Depth { get; set; }
        }

        static XmlElement NewElement()
        {
            var doc = new XmlDocument();
            return (XmlElement)doc.AppendChild(doc.CreateElement("Gauge"));
        }

        [Fact]
        public void DssSerializerRoundTripsPropertiesUnderDecimalCommaCulture()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            // de-DE writes 2.5 as 2,5, so the expected Scale attribute 2.25 shows numbers are
            // written in invariant form. The finally block restores the original culture for other
            // tests.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                var gauge = new Gauge
                {
                    Name = "G1", Note = "skip", Level = 2.5, Scale = 2.25f, Price = 1.75m, Active = true,
                    Read = new DateTime(2021, 3, 4, 10, 20, 30), Day = DayOfWeek.Friday, Limit = 7, Unit = "m",
                    Depth = 0.5, Tags = new[] { "a", "b" },
                    Font = new Font(FontFamily.GenericSansSerif, 12.5f, FontStyle.Bold | FontStyle.Italic, GraphicsUnit.Point),
                    Known = Color.Red, Custom = Color.FromArgb(128, 10, 20, 30)
                };
                var element = NewElement();
                new DssSerializer(gauge).Serialize(element);

                Assert.Equal("m", element["Name"].GetAttribute("Unit"));
                Assert.Null(element["Note"]);
                Assert.Equal("2.25", element.GetAttribute("Scale"));

                var copy = new Gauge();
                new DssSerializer(copy).Deserialize(element);

                Assert.Equal("G1", copy.Name);
                Assert.Null(copy.Note);
                Assert.Equal(2.5, copy.Level);
                Assert.Equal(2.25f, copy.Scale);
                Assert.Equal(1.75m, copy.Price);
                Assert.True(copy.Active);
                Assert.Equal(gauge.Read, copy.Read);
                Assert.Equal(DayOfWeek.Friday, copy.Day);
                Assert.Equal(7, copy.Limit);
                Assert.Equal(0.5, copy.Depth);
                Assert.Equal(new[] { "a", "b" }, copy.Tags);
                Assert.Equal("m", copy.Unit);
                Assert.Equal(gauge.Font.Name, copy.Font.Name);
                Assert.Equal(12.5f, copy.Font.Size);
                Assert.Equal(FontStyle.Bold | FontStyle.Italic, copy.Font.Style);
                Assert.Equal(Color.Red, copy.Known);
                Assert.Equal(Color.FromArgb(128, 10, 20, 30).ToArgb(), copy.Custom.ToArgb());

                // Where the current culture writes dates day first, the invariant date keeps its month.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-GB");
                new DssSerializer(copy).Deserialize(element);
                Assert.Equal(gauge.Read, copy.Read);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void DssSerializerSkipsNullsAndAnAttachedElementThatIsMissing()
        {
            var element = NewElement();
            // Only Unit is set, and its attribute lives on the Name element. With Name null,
            // neither that element nor a stray Unit attribute on the root appears.
            new DssSerializer(new Gauge { Unit = "m" }).Serialize(element);

            Assert.Null(element["Name"]);
            Assert.False(element.HasAttribute("Unit"));
        }

        [Fact]
        public void ObjectXmlSerializerSavesAndLoadsByPathAndInIsolatedStorage()
        {
            string xmlPath = Path.GetTempFileName(), binPath = Path.GetTempFileName(), name = Guid.NewGuid() + ".st";
            using (var store = IsolatedStorageFile.GetUserStoreForAssembly())
            {
                try
                {
                    ObjectXMLSerializer<Station>.Save(new Station { Name = "S1", Depth = 3.5 }, xmlPath);
                    // The format is chosen per call, and the store overload writes into isolated
                    // storage under the given name instead of a path.
                    ObjectXMLSerializer<Station>.Save(new Station { Name = "S2" }, binPath, SerializedFormat.Binary);
                    ObjectXMLSerializer<Station>.Save(new Station { Name = "S3" }, name, store, SerializedFormat.Binary);
                    long length = new FileInfo(binPath).Length;
                    // A longer save and then S2 again must leave the file as long as the first S2
                    // save, so each save replaces the whole file rather than writing over its
                    // start and leaving old bytes.
                    ObjectXMLSerializer<Station>.Save(new Station { Name = "A much longer station name" }, binPath, SerializedFormat.Binary);
                    ObjectXMLSerializer<Station>.Save(new Station { Name = "S2" }, binPath, SerializedFormat.Binary);
                    Assert.Equal(length, new FileInfo(binPath).Length);

                    // Saving without a format argument produced XML, as the declaration at the
                    // start shows.
                    Assert.StartsWith("<?xml", File.ReadAllText(xmlPath));
                    Assert.Equal(3.5, ObjectXMLSerializer<Station>.Load(xmlPath).Depth);
                    Assert.Equal("S2", ObjectXMLSerializer<Station>.Load(binPath, SerializedFormat.Binary).Name);
                    Assert.Equal("S3", ObjectXMLSerializer<Station>.Load(name, store, SerializedFormat.Binary).Name);
                    // Without a format argument the store overload also round-trips, here over the
                    // binary copy saved under the same name.
                    ObjectXMLSerializer<Station>.Save(new Station { Name = "S4" }, name, store);
                    Assert.Equal("S4", ObjectXMLSerializer<Station>.Load(name, store).Name);
                }
                finally
                {
                    File.Delete(xmlPath);
                    File.Delete(binPath);
                    // Isolated storage files persist between runs, so the GUID-named file is
                    // removed explicitly.
                    store.DeleteFile(name);
                }
            }
        }

        [Fact]
        public void SerializableDictionaryRoundTripsValuesAndArrays()
        {
            var dict = new SerializableDictionary();
            dict.Add("name", "x");
            dict.Add("count", 3);
            dict.Add("bytes", new byte[] { 1, 2 });
            dict.Add("list", new[] { 5, 7 });
            dict.Add("after", 1.5);
            // Empty arrays, arrays holding null and object arrays of mixed types are included to
            // check that they also survive the byte round trip.
            dict.Add("empty", new int[0]);
            dict.Add("nulls", new string[] { null, "b" });
            dict.Add("mixed", new object[] { 1, "a" });

            var copy = SerializableDictionary.FromBytes(dict.GetBytes());

            Assert.True(copy.Contains("name"));
            // Only the added keys are visible after restoring. A composite name such as
            // list..Count does not show up as a key.
            Assert.False(copy.Contains("list..Count"));
            Assert.Equal("x", copy["name"]);
            Assert.Equal(3, copy["count"]);
            Assert.Equal(new byte[] { 1, 2 }, copy["bytes"]);
            Assert.Equal(new[] { 5, 7 }, copy["list"]);
            Assert.Equal(1.5, copy["after"]);
            Assert.Empty((Array)copy["empty"]);
            // The string array with a null comes back equal to an object array holding null and b.
            Assert.Equal(new object[] { null, "b" }, copy["nulls"]);
            Assert.Equal(new object[] { 1, "a" }, copy["mixed"]);
        }

        [Fact]
        public void SerializableDictionaryRoundTripsThroughAFile()
        {
            string path = Path.GetTempFileName();
            try
            {
                var dict = new SerializableDictionary();
                dict.Add("a", "long value that is overwritten");
                dict.SerializeToFile(path);
                dict = new SerializableDictionary();
                dict.Add("b", 2);
                // The second, shorter dictionary overwrites the same file. Finding no key a
                // afterwards shows the file is replaced rather than merged or left with the
                // earlier tail.
                dict.SerializeToFile(path);

                var copy = SerializableDictionary.DeserializeFromFile(path);

                Assert.False(copy.Contains("a"));
                Assert.Equal(2, copy["b"]);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
