using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace LANNOLOR.Solutions.Generic
{
    [Serializable]
    [System.Diagnostics.DebuggerStepThrough]
    [System.Xml.Serialization.XmlType(Namespace = "BaseSchema.xsd")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [System.CodeDom.Compiler.GeneratedCode("XsdToClass", "1.0.0.0")]
    [System.ComponentModel.ReadOnly(false)]
    [DesignerCategory("code")]
    public class TimeSeries : BaseTypeDescriptor
    {
        public TimeSeries()
        {
            this.readOnlyField = true;
        }

        string displayNameField;

        string valueField;

        bool readOnlyField;

        [Browsable(false)]
        [DisplayName("DisplayName"), System.Xml.Serialization.XmlAttributeAttribute()]
        public string DisplayName
        {
            get
            {
                return this.displayNameField;
            }
            set
            {
                this.displayNameField = value;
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

        [DefaultValue(true)]
        [DisplayName("ReadOnly"), System.Xml.Serialization.XmlAttributeAttribute()]
        [Browsable(false)]
        public bool ReadOnly
        {
            get
            {
                return this.readOnlyField;
            }
            set
            {
                this.readOnlyField = value;
            }
        }

        public override string ToString()
        {
            return this.Value.ToString();
        }
    
    }
}
