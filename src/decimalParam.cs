/*
 * Holds a decimal parameter value that the property grid edits. The setter goes through
 * updateParamValue, which keeps a new value only when it passes the restriction checks inherited
 * from subparam. Clone builds a separate copy through cloneCore.
 */
namespace wsdlIT
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Xml.Xsl;
    using System.Xml.XPath;
    using static Restrictions;
    using System.Xml.Schema;

    [Serializable]
    public class decimalParam: subparam
    {
        private decimal paramvalue;

        [
            Category("Paramter Value"),
            Description("Paramter Value"),
            ReadOnly(false)
        ]
        public decimal Paramvalue { get => paramvalue; set => updateParamValue(value); }

        public void updateParamValue(object newAttributeValue)
        {
            // The cast throws InvalidCastException unless the argument is a boxed decimal, so
            // callers must not pass an int or a string.
            decimal newval = (decimal)newAttributeValue;
            bool valid = true;
            if (this.RestrictionTypetoValues != null)
            {
                valid = this.parsenewvalue(newval);
            }
            // A rejected value leaves both paramvalue and ValueStr unchanged.
            if (valid)
            {
                this.paramvalue = newval;
                this.ValueStr = this.paramvalue.ToString();
            }
        }

        /// <summary>
        /// cloneCore copies the base fields, the parent staying shared; the decimal value is copied
        /// separately.
        /// </summary>
        public decimalParam Clone()
        {
            Object nsubp = new decimalParam();

            this.cloneCore(ref nsubp);
            decimalParam nsubpr = nsubp as decimalParam;

            nsubpr.paramvalue = this.paramvalue;

            return nsubpr;
        }
    }
}
