/*
 * Runs XsdToClass end to end: a user schema that imports the base schema is turned into classes in
 * the PumpModel namespace, and the sample XML is loaded into an instance of them. The tests then
 * walk, read and write that instance through path strings, view it through TypeDescriptor as a
 * property grid would, and pass edits to CheckValidation. Load wraps GetParameterObject with the
 * fixed schema, so each test starts from a fresh object, and variants of the document are made by
 * string edits to Xml. Item and PropertiesControl stand in for the grid row and the control that
 * raises a change, so CheckValidation runs without a form.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Windows.Forms;
using LANNOLOR.Solutions.Generic;
using Xunit;

namespace LANNOLOR.Tests
{
    public class XsdToClassTests
    {
        // A user schema over the base types: the base schema is imported and XsdToClass resolves
        // the import to its own BaseSchema resource.
        const string Xsd = @"<?xml version=""1.0"" encoding=""utf-8""?>
<xs:schema targetNamespace=""Pump.xsd"" xmlns=""Pump.xsd"" xmlns:b=""BaseSchema.xsd"" xmlns:xs=""http://www.w3.org/2001/XMLSchema"" elementFormDefault=""qualified"">
  <xs:import namespace=""BaseSchema.xsd"" schemaLocation=""BaseSchema.xsd"" />
  <xs:element name=""Pump"">
    <xs:complexType>
      <xs:sequence>
        <xs:element name=""Rate"" type=""b:Float"" />
        <xs:element name=""Name"" type=""b:String"" />
        <xs:element name=""Table"" type=""b:Tabular"" />
        <xs:element name=""Group"" type=""Group"" />
      </xs:sequence>
    </xs:complexType>
  </xs:element>
  <xs:complexType name=""Group"">
    <xs:sequence>
      <xs:element name=""Steps"">
        <xs:complexType>
          <xs:sequence><xs:element name=""Step"" type=""Step"" maxOccurs=""unbounded"" /></xs:sequence>
        </xs:complexType>
      </xs:element>
    </xs:sequence>
    <xs:attribute name=""DisplayName"" type=""xs:string"" />
  </xs:complexType>
  <xs:complexType name=""Step"">
    <xs:sequence>
      <xs:element name=""Level"" type=""b:Integer"" />
      <xs:element name=""Bounds"">
        <xs:complexType>
          <xs:sequence><xs:element name=""Bound"" type=""b:Float"" maxOccurs=""unbounded"" /></xs:sequence>
        </xs:complexType>
      </xs:element>
    </xs:sequence>
    <xs:attribute name=""DisplayName"" type=""xs:string"" />
  </xs:complexType>
</xs:schema>";

        /// <summary>
        /// Each base-type parameter is an element with DisplayName and Value attributes, and Rate
        /// adds ReadOnly and bounds. The second Step has two Bound entries, so [1] can index both
        /// lists.
        /// </summary>
        const string Xml = @"<?xml version=""1.0"" encoding=""utf-8""?>
<Pump xmlns=""Pump.xsd"">
  <Rate DisplayName=""Rate"" Value=""2.5"" ReadOnly=""false"" MinValue=""0"" MaxValue=""10"" />
  <Name DisplayName=""Name"" Value=""P1"" />
  <Table DisplayName=""Table"" Value=""a&#9;b"" />
  <Group DisplayName=""steps"">
    <Steps>
      <Step DisplayName=""first""><Level DisplayName=""Level1"" Value=""1"" /><Bounds><Bound DisplayName=""Top"" Value=""5"" /></Bounds></Step>
      <Step DisplayName=""second""><Level DisplayName=""Level2"" Value=""2"" /><Bounds><Bound DisplayName=""Low"" Value=""0.5"" /><Bound DisplayName=""High"" Value=""9"" /></Bounds></Step>
    </Steps>
  </Group>
</Pump>";

        /// <summary>
        /// Returns null when the document does not fit the schema, which the refusal test relies
        /// on.
        /// </summary>
        static object Load(string xml)
        {
            return XsdToClass.GetParameterObject(xml, new object(), Xsd, "PumpModel", typeof(XsdToClassTests), false);
        }

        [Fact]
        public void GeneratesClassesLoadsXmlAndFindsParametersByPath()
        {
            object pump = Load(Xml);
            // The generated class takes the schema's root element name inside the namespace passed
            // to GetParameterObject.
            Assert.Equal("PumpModel.Pump", pump.GetType().FullName);

            // GetPath and GetPropertyByPath take each other's paths, into lists of objects and of
            // base-type parameters alike.
            foreach (string path in new[] { ".Rate", ".Group.Steps[1].Level", ".Group.Steps[1].Bounds[1]" })
                Assert.Equal(path, XsdToClass.GetPath(XsdToClass.GetPropertyByPath(pump, path), pump, null));
            // Steps[1].Bounds[1] is the Bound named High, so its Value 9 is read back as a float.
            Assert.Equal(9f, XsdToClass.GetPropertyValueByPath(pump, ".Group.Steps[1].Bounds[1]"));
            // The expected keys have no leading dot, list Level under each step, and leave out the
            // Bound entries and Group itself.
            Assert.Equal(new[] { "Rate", "Name", "Table", "Group.Steps[0].Level", "Group.Steps[1].Level" },
                XsdToClass.GetPathsAndParameters2("PumpModel", pump, null).Keys);

            // A path without a leading dot is accepted, and the new value lands on the parameter's
            // Value.
            XsdToClass.SetPropertyValueByPath(pump, "Rate", 4f);
            Assert.Equal(4f, XsdToClass.GetPropertyValueByPath(pump, "Rate"));

            // The grid: a Tabular opens the UI assembly's editor, and a class holding one list
            // shows its items as rows.
            Assert.Equal("TabularTypeEditor", TypeDescriptor.GetProperties(pump)["Table"].GetEditor(typeof(UITypeEditor)).GetType().Name);
            // Group holds only the Steps list, so the grid shows the steps as its properties.
            object group = XsdToClass.GetPropertyByPath(pump, "Group");
            // Each row reads index, Level value and the step's DisplayName; Steps[1] has Level 2
            // and DisplayName second, giving "1 - 2 second".
            Assert.Equal(new[] { "0 - 1 first", "1 - 2 second" }, TypeDescriptor.GetProperties(group).Cast<PropertyDescriptor>().Select(p => p.DisplayName));

            // A list that the root holds: the paths both helpers write for it are read back.
            Assert.Equal(new[] { "Steps[0].Level", "Steps[1].Level" }, XsdToClass.GetPathsAndParameters2("PumpModel", group, null).Keys);
            // Both the dotted and the undotted form resolve, and GetPath returns the dotted form
            // for both.
            foreach (string path in new[] { "Steps[0].Level", ".Steps[1].Level" })
                Assert.Equal("." + path.TrimStart('.'), XsdToClass.GetPath(XsdToClass.GetPropertyByPath(group, path), group, null));

            // A class whose list is empty shows no rows and counts none.
            int start = Xml.IndexOf("<Steps>"), end = Xml.IndexOf("</Steps>") + "</Steps>".Length;
            // Cuts the whole Steps element out of Xml and inserts an empty <Steps />, so Group
            // loads with an empty list.
            object emptyGroup = XsdToClass.GetPropertyByPath(Load(Xml.Remove(start, end - start).Insert(start, "<Steps />")), "Group");
            Assert.Empty(TypeDescriptor.GetProperties(emptyGroup));
            // ToString gives the item count and the Group's DisplayName, steps.
            Assert.Equal("0 steps", emptyGroup.ToString());
            // The converter gives the count with the type name instead.
            Assert.Equal("0 Group", TypeDescriptor.GetConverter(emptyGroup).ConvertToString(emptyGroup));
        }

        [Fact]
        public void WrongPathsReadOnlyParametersAndInvalidDocumentsAreRefused()
        {
            object pump = Load(Xml);
            // A member that does not exist raises InvalidPathException, with the path quoted in
            // the message.
            var missing = Assert.Throws<InvalidPathException>(() => XsdToClass.GetPropertyByPath(pump, ".Group.Pipe"));
            Assert.Equal("The sender could not locate the path in <.Group.Pipe>", missing.Message);
            // Name was loaded without the ReadOnly="false" that Rate has, and the write is
            // refused.
            var readOnly = Assert.Throws<Exception>(() => XsdToClass.SetPropertyValueByPath(pump, ".Name", "P2"));
            Assert.Equal("Cannot assign value to read-only property", readOnly.Message);

            // A Float whose Value does not parse makes the load return null instead of throwing.
            Assert.Null(Load(Xml.Replace("Value=\"2.5\"", "Value=\"fast\"")));
            // A root element the schema does not declare also gives null.
            Assert.Null(Load(Xml.Replace("<Pump ", "<Motor ").Replace("</Pump>", "</Motor>")));
        }

        [Fact]
        public void CheckValidationRevertsAValueOutsideItsBounds()
        {
            object pump = Load(Xml);
            PropertyDescriptor rate = TypeDescriptor.GetProperties(pump)["Rate"];
            // Kept so the test can check that this same object is put back after a rejected edit.
            object oldRate = rate.GetValue(pump);
            // Cast to IPropertiesControl works because the proxy is built over that interface.
            var sender = (IPropertiesControl)new PropertiesControl().GetTransparentProxy();
            string shown = null;
            // Replaces the message box: it records the text and answers OK. The delegate is
            // static, so the finally block resets it.
            LANNOLOR.Solutions.Generic.Message.ShowUserInputErrorDelegate = (message, caption) => { shown = message; return LANNOLOR.Solutions.Generic.DialogResult.OK; };
            try
            {
                foreach (float value in new[] { 5f, 12f })
                {
                    // As the grid does: the edited parameter is replaced, then the change is checked.
                    var newRate = new Float { DisplayName = "Rate", Value = value, ReadOnly = false, MinValue = 0, MaxValue = 10 };
                    // The new parameter is stored on pump before the check, as the grid would
                    // store it.
                    rate.SetValue(pump, newRate);
                    // The edited row's parent is empty, and pump sits on the row above that, two
                    // levels up from the edit.
                    var item = new Item(newRate, rate, new Item(null, null, new Item(pump, null, null)));
                    Assert.True(XsdToClass.CheckValidation(sender, new PropertyValueChangedEventArgs(item, oldRate)));
                    // 5 lies within 0 to 10, so the new object stays; 12 is above MaxValue 10, so
                    // the old Rate object is restored, yet the check still returns true.
                    Assert.Same(value == 5f ? newRate : oldRate, rate.GetValue(pump));
                }
                // Only the last message is kept, which is the one from the value 12.
                Assert.Equal("Value cannot exceed 10", shown);

                // Below MinEqual the parameter keeps its Value, put back in the Float's own type.
                var below = new Float { DisplayName = "Rate", Value = 0.5f, ReadOnly = false, MinEqual = 1 };
                var belowItem = new Item(below, rate, new Item(null, null, new Item(pump, null, null)));
                Assert.True(XsdToClass.CheckValidation(sender, new PropertyValueChangedEventArgs(belowItem, oldRate)));
                // below was never stored on pump; the check wrote oldRate's 2.5 into it.
                Assert.Equal(2.5f, below.Value);
                Assert.Equal("Value can only be greater than equal to minequal 1", shown);
            }
            finally
            {
                // Reset even when an assert fails, so later tests do not inherit the capture.
                LANNOLOR.Solutions.Generic.Message.ShowUserInputErrorDelegate = null;
            }
        }

        /// <summary>A grid row: its value, its property and its parent row.</summary>
        class Item : GridItem
        {
            readonly object _value;
            readonly PropertyDescriptor _descriptor;
            readonly GridItem _parent;

            /// <summary>
            /// Only Parent, PropertyDescriptor and Value carry data; the other overrides return
            /// fixed placeholders.
            /// </summary>
            public Item(object value, PropertyDescriptor descriptor, GridItem parent)
            {
                _value = value;
                _descriptor = descriptor;
                _parent = parent;
            }

            public override GridItemCollection GridItems { get { return null; } }
            public override GridItemType GridItemType { get { return GridItemType.Property; } }
            public override string Label { get { return null; } }
            public override GridItem Parent { get { return _parent; } }
            public override PropertyDescriptor PropertyDescriptor { get { return _descriptor; } }
            public override object Value { get { return _value; } }
            public override bool Select() { return false; }
        }

        /// <summary>The properties control that raised the change: only its Control is read.</summary>
        class PropertiesControl : RealProxy
        {
            /// <summary>
            /// The single Control handed back by every call made through the proxy.
            /// </summary>
            readonly Control _control = new Control();

            public PropertiesControl() : base(typeof(IPropertiesControl)) { }

            /// <summary>
            /// Any member call, not only the Control getter, returns the same Control with no out
            /// arguments.
            /// </summary>
            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                return new ReturnMessage(_control, null, 0, call.LogicalCallContext, call);
            }
        }
    }
}
