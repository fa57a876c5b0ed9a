using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace LANNOLOR.Solutions.Generic
{
    [Serializable]
    [System.Diagnostics.DebuggerStepThrough]
    [System.Xml.Serialization.XmlType(Namespace = "BaseSchema.xsd")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [System.ComponentModel.ReadOnly(false)]
    [System.CodeDom.Compiler.GeneratedCode("XsdToClass", "1.0.0.0")]
    [DesignerCategory("code")]
    public class Integer : BaseTypeDescriptor
    {
        public Integer()
        {
            this.readOnlyField = true;
        }


        KeyValuePairCollection listField;

        string displayNameField;

        int valueField;

        bool readOnlyField;

        int minValueField;

        bool minValueFieldSpecified;

        int maxValueField;

        bool maxValueFieldSpecified;

        int minEqualField;

        bool minEqualFieldSpecified;

        int maxEqualField;

        bool maxEqualFieldSpecified;

        int stepIntervalField;

        bool stepIntervalFieldSpecified;

        int[] stepsField;

        [Browsable(false)]
        [DisplayName("List")]
        [System.Xml.Serialization.XmlArrayItemAttribute("ListEntry", IsNullable = false)]
        public KeyValuePairCollection List
        {
            get
            {
                return this.listField;
            }
            set
            {
                this.listField = value;
            }
        }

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
        public int Value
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

        [DisplayName("MinValue"), System.Xml.Serialization.XmlAttributeAttribute()]
        [Browsable(false)]
        public int MinValue
        {
            get
            {
                return this.minValueField;
            }
            set
            {
                this.minValueField = value;
                this.MinValueSpecified = true;
            }
        }

        [Browsable(false)]
        [DisplayName("MinValueSpecified"), System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MinValueSpecified
        {
            get
            {
                return this.minValueFieldSpecified;
            }
            set
            {
                this.minValueFieldSpecified = value;
            }
        }

        [Browsable(false)]
        [DisplayName("MaxValue"), System.Xml.Serialization.XmlAttributeAttribute()]
        public int MaxValue
        {
            get
            {
                return this.maxValueField;
            }
            set
            {
                this.maxValueField = value;
                this.MaxValueSpecified = true;
            }
        }

        [Browsable(false)]
        [DisplayName("MaxValueSpecified"), System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaxValueSpecified
        {
            get
            {
                return this.maxValueFieldSpecified;
            }
            set
            {
                this.maxValueFieldSpecified = value;
            }
        }

        [Browsable(false)]
        [DisplayName("MinEqual"), System.Xml.Serialization.XmlAttributeAttribute()]
        public int MinEqual
        {
            get
            {
                return this.minEqualField;
            }
            set
            {
                this.minEqualField = value;
                this.MinEqualSpecified = true;
            }
        }

        [DisplayName("MinEqualSpecified"), System.Xml.Serialization.XmlIgnoreAttribute()]
        [Browsable(false)]
        public bool MinEqualSpecified
        {
            get
            {
                return this.minEqualFieldSpecified;
            }
            set
            {
                this.minEqualFieldSpecified = value;
            }
        }

        [DisplayName("MaxEqual"), System.Xml.Serialization.XmlAttributeAttribute()]
        [Browsable(false)]
        public int MaxEqual
        {
            get
            {
                return this.maxEqualField;
            }
            set
            {
                this.maxEqualField = value;
                this.MaxEqualSpecified = true;
            }
        }

        [Browsable(false)]
        [DisplayName("MaxEqualSpecified"), System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaxEqualSpecified
        {
            get
            {
                return this.maxEqualFieldSpecified;
            }
            set
            {
                this.maxEqualFieldSpecified = value;
            }
        }

        [Browsable(false)]
        [DisplayName("StepInterval"), System.Xml.Serialization.XmlAttributeAttribute()]
        public int StepInterval
        {
            get
            {
                return this.stepIntervalField;
            }
            set
            {
                this.stepIntervalField = value;
                this.StepIntervalSpecified = true;
            }
        }

        [Browsable(false)]
        [DisplayName("StepIntervalSpecified"), System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StepIntervalSpecified
        {
            get
            {
                return this.stepIntervalFieldSpecified;
            }
            set
            {
                this.stepIntervalFieldSpecified = value;
            }
        }

        [DisplayName("Steps"), System.Xml.Serialization.XmlAttributeAttribute()]
        [Browsable(false)]
        public int[] Steps
        {
            get
            {
                return this.stepsField;
            }
            set
            {
                this.stepsField = value;
            }
        }


        public override string ToString()
        {
            return this.Value.ToString();
        }
    }
}
