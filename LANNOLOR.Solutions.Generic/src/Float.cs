using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace LANNOLOR.Solutions.Generic
{
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [System.Diagnostics.DebuggerStepThrough]
    [DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "BaseSchema.xsd")]
    [System.CodeDom.Compiler.GeneratedCode("XsdToClass", "1.0.0.0")]
    [System.ComponentModel.ReadOnly(false)]
    public class Float : BaseTypeDescriptor
    {
        public Float()
        {
            this.readOnlyField = true;
        }


        KeyValuePairCollection listField;

        string displayNameField;

        float valueField;

        bool readOnlyField;

        float minValueField;

        bool minValueFieldSpecified;

        float maxValueField;

        bool maxValueFieldSpecified;

        float minEqualField;

        bool minEqualFieldSpecified;

        float maxEqualField;

        bool maxEqualFieldSpecified;

        float stepIntervalField;

        bool stepIntervalFieldSpecified;

        float[] stepsField;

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
        public float Value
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

        [Browsable(false)]
        [DisplayName("MinValue"), System.Xml.Serialization.XmlAttributeAttribute()]
        public float MinValue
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
        public float MaxValue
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
        public float MinEqual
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

        [Browsable(false)]
        [DisplayName("MinEqualSpecified"), System.Xml.Serialization.XmlIgnoreAttribute()]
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

        [Browsable(false)]
        [DisplayName("MaxEqual"), System.Xml.Serialization.XmlAttributeAttribute()]
        public float MaxEqual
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
        public float StepInterval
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

        [Browsable(false)]
        [DisplayName("Steps"), System.Xml.Serialization.XmlAttributeAttribute()]
        public float[] Steps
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
