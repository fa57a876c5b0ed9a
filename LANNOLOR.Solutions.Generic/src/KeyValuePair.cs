using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace LANNOLOR.Solutions.Generic
{
    [Serializable]
    [DesignerCategory("code")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [System.CodeDom.Compiler.GeneratedCode("XsdToClass", "1.0.0.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.Xml.Serialization.XmlType(Namespace = "BaseSchema.xsd")]
    public class KeyValuePair : BaseTypeDescriptor
    {
        [Browsable(false)]
        [DisplayName("Name"), System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        [Browsable(false)]
        [DisplayName("Value"), System.Xml.Serialization.XmlAttributeAttribute()]
        public string Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }

        public override string ToString()
        {
            return this.Value ?? string.Empty;
        }

        string nameField;

        string valueField;
    }

}
