using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace LANNOLOR.Solutions.Generic
{
    [Serializable]
    [System.ComponentModel.ReadOnly(false)]
    [System.CodeDom.Compiler.GeneratedCode("XsdToClass", "1.0.0.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "BaseSchema.xsd")]
    public class Datetime : BaseTypeDescriptor
    {
        public Datetime()
        {
            this.readOnlyField = true;
        }

        private string displayNameField;

        private DateTime valueField;

        private bool readOnlyField;

        [DisplayName("DisplayName"), System.Xml.Serialization.XmlAttributeAttribute()]
        [Browsable(false)]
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
        public DateTime Value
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
