/*
 * Wraps a double value for a subparam. Setting the value runs it through the restriction check and
 * stores it, mirrored into ValueStr, only when it passes. Clone copies the base state through
 * cloneCore and then the value.
 */
using System;


namespace wsdlIT
{
    [Serializable]
    class doubleSubParam : subparam
    {
        private double paramvalue;

        [System.ComponentModel.Description("Paramter Value")]
        [System.ComponentModel.ReadOnly(false)]
        [System.ComponentModel.Category("Paramter Value")]
        public double Paramvalue
        {
            get { return paramvalue; }
            // The setter goes through updateParamValue so edits made through the property are
            // checked too.
            set { updateParamValue(value); }
        }

        public void updateParamValue(object newAttributeValue)
        {
            //check restricitons
            double newdblvalue = (double)newAttributeValue;
            bool ok = true;

            // With no restrictions the value is accepted unchecked.
            if (RestrictionTypetoValues != null)
            {
                ok = parsenewvalue(newdblvalue);
            }

            if (ok)
            {
                paramvalue = newdblvalue;
                // ValueStr uses the current culture's number format.
                ValueStr = paramvalue.ToString();
            }
        }

        public doubleSubParam Clone()
        {
            object t = new doubleSubParam();

            // cloneCore fills the new object through the ref parameter; the cast back gives the
            // typed clone.
            cloneCore(ref t);
            doubleSubParam s = t as doubleSubParam;

            //copy local stuff
            s.paramvalue = paramvalue;
     
            return s;
        }
    }
}
