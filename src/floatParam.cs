/*
 * Float-valued parameter on top of subparam. Setting Paramvalue goes through updateParamValue,
 * which checks restrictions when any are defined before storing the value and its string form.
 * Clone copies base state through cloneCore and then the float.
 */
using System;
using System.ComponentModel;

namespace wsdlIT
{
    // this is a subclass of params 
    [Serializable]
    class floatParam : subparam
    {
        private float paramvalue;
        [ReadOnly(false)]
        [Description("Paramter Value")]
        [Category("Paramter Value")]
        public float Paramvalue
        {
            get
            {
                return paramvalue;
            }
            set
            {
                updateParamValue(value);
            }
        }

        public void updateParamValue(object newAttributeValue)
        {
            // This is an unboxing cast, so a boxed double or int throws InvalidCastException.
            float tempValue = (float)newAttributeValue;
            Boolean paramPassesRestrictions = true;
            if (RestrictionTypetoValues != null)
            {
                paramPassesRestrictions = parsenewvalue(tempValue);
            }
            // A rejected value is dropped silently, and the old value and ValueStr stay.
            if (paramPassesRestrictions)
            {
                paramvalue = tempValue;
                ValueStr = paramvalue.ToString();
            }
 
        }

        public floatParam Clone()
        {
            object tempsubparam = new floatParam();

            cloneCore(ref tempsubparam);
            floatParam returnsubpram = tempsubparam as floatParam;
            // Sets the field directly, so the restriction check is not run again.
            returnsubpram.paramvalue = paramvalue;
            return returnsubpram;

        }
    }
}
