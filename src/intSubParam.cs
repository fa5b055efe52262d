/*
 * Integer parameter whose value changes only through updateParamValue. When
 * RestrictionTypetoValues is set, it stores a new value only if parsenewvalue accepts it, and
 * keeps ValueStr in step. Clone copies the base state through cloneCore and then copies the
 * integer.
 */
namespace wsdlIT
{
    using System;
    using wsdlIT.GLOBILIZATION;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Xml.XPath;
    /// <summary>
    ///  integer subparam class
    /// </summary>
    [Serializable]
    public class intSubParam : subparam
    {
        //int variable
        private int paramvalue;


        [Category("Paramter Value")]
        [Description("Paramter Value")]
        [ReadOnly(false)]
        public int Paramvalue
        {
            get
            {
                return this.paramvalue;
            }
            set
            {
                this.updateParamValue(value);
            }
        }


        /// <summary>
        /// updateParamValue
        /// </summary>
        /// <returns>N/A</returns>
        /// <param name="newAttributeValue"> </param>
        public void updateParamValue(object newAttributeValue)
        {
            // This unboxing cast throws InvalidCastException for anything other than a boxed int.
            int newValue = (int)newAttributeValue;
            bool canWork = true;
            if (this.RestrictionTypetoValues != null)
            {
                // If this returns false, both paramvalue and ValueStr keep their old contents.
                canWork = this.parsenewvalue(newValue);
            }
            if (canWork)
            {
                this.paramvalue = newValue;
                this.ValueStr = this.paramvalue.ToString();
            }
        }
        public intSubParam Clone()
        {
            // Typed as object so it can be passed by ref to cloneCore.
            object cloned_base = new intSubParam();
            this.cloneCore(ref cloned_base);
            intSubParam cloned_intsubparam = cloned_base as intSubParam;
            cloned_intsubparam.paramvalue = this.paramvalue;
            return cloned_intsubparam;
        }
    }
}
