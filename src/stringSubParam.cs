/*
 * Holds one string parameter value for a property grid. Every write to Paramvalue goes through
 * updateParamValue, so the restriction check and the ValueStr mirror stay in step. Clone copies
 * the inherited state with cloneCore before copying the value.
 */
namespace wsdlIT
{
    using System;
    using System.ComponentModel;

    /// <summary>
    ///  string subparam class
    /// </summary>
    [Serializable]
    public class stringSubParam : subparam
    {
        private string paramvalue;

        [Category("Paramter Value")]
        [Description("Paramter Value")]
        [ReadOnly(false)]
        public string Paramvalue
        {
            get { return this.paramvalue; }
            set { this.updateParamValue(value); }
        }

        /// <summary>
        /// With restrictions present the value is kept only if parsenewvalue accepts it; otherwise
        /// the old value and ValueStr stay unchanged.
        /// </summary>
        public void updateParamValue(object newAttributeValue)
        {
            // A non-string argument throws InvalidCastException here, while null passes the cast.
            string newValue = (string)newAttributeValue;
            bool canWork = true;
            if (this.RestrictionTypetoValues != null)
            {
                canWork = this.parsenewvalue(newValue);
            }
            if (canWork)
            {
                this.paramvalue = newValue;
                this.ValueStr = this.paramvalue;
            }
        }

        public stringSubParam Clone()
        {
            // cloneCore fills the fresh instance passed by reference, so the base fields are
            // copied before the string value is set below.
            object cloned_base = new stringSubParam();
            this.cloneCore(ref cloned_base);
            stringSubParam cloned_stringsubparam = cloned_base as stringSubParam;
            cloned_stringsubparam.paramvalue = this.paramvalue;
            return cloned_stringsubparam;
        }
    }
}
