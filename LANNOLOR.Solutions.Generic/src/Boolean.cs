using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace LANNOLOR.Solutions.Generic
{
    [Serializable]
    [DesignerCategory("code")]
    [System.ComponentModel.ReadOnly(false)]
    [System.CodeDom.Compiler.GeneratedCode("XsdToClass", "1.0.0.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.Xml.Serialization.XmlType(Namespace = "BaseSchema.xsd")]
    public class Boolean : BaseTypeDescriptor
    {
        public Boolean()
        {
            this.readOnlyField = true;
        }

        private string displayNameField;

        private bool valueField;

        private bool readOnlyField;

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
        public bool Value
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

        [Browsable(false)]
        [DisplayName("ReadOnly"), System.Xml.Serialization.XmlAttributeAttribute()]
        [DefaultValue(true)]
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
