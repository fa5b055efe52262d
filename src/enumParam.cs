/*
 * Wraps a string value meant to come from a fixed list, edited in a property grid through
 * enumPropertyGridConverter. setpossibleVals fills PossibleVals from the Enumeration entry of
 * RestrictionTypetoValues, so it must run after the restrictions are set. updateParamValue,
 * reached through the setter, stores a value and mirrors it into ValueStr only when parsenewvalue
 * accepts it or there are no restrictions.
 */
using System;
using System.Collections.Generic;



namespace wsdlIT
{
    [Serializable]
    public class enumParam : subparam
    {
        private string paramvalue;
        private List<string> possibleVals;

        [System.ComponentModel.TypeConverterAttribute(typeof(enumPropertyGridConverter))]
        [System.ComponentModel.ReadOnly(false)]
         [System.ComponentModel.Description("Paramter Value")]
        [System.ComponentModel.Category("Paramter Value")]
        public string Paramvalue
        {
            get { return paramvalue; }
            set { updateParamValue(value); }
        }


        /// <summary>
        /// Hidden from the grid; the converter on Paramvalue is what presents the choices.
        /// </summary>
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Description("Possible Paramter Values")]
        [System.ComponentModel.Browsable(false)]
        public List<string> PossibleVals
        {
            get { return possibleVals; }
            set { possibleVals = value; }
        }

        public void setpossibleVals()
        {
            if (RestrictionTypetoValues != null)
            {
                // TryGetValue sets possibleVals to null when there is no Enumeration entry. When
                // there is one, the field refers to that same list rather than a copy.
                RestrictionTypetoValues.TryGetValue(Restrictiontype.Enumeration, out possibleVals);
            }

        }
        public void updateParamValue(object newAttributeValue)
        {
            // The argument must be a string or null; any other type throws InvalidCastException.
            string newstrvalue = (string)newAttributeValue;
            bool ok = true;
    
            if (RestrictionTypetoValues != null)
            {
                ok = parsenewvalue(newstrvalue);
            }

            if (ok)
            {    
                paramvalue = newstrvalue;
                ValueStr = paramvalue.ToString();
            }
        }

        public enumParam Clone()
        {
            object t = new enumParam();
            
            cloneCore(ref t);
            enumParam s = t as enumParam;

            //copy local stuff
            s.paramvalue = paramvalue;
            // The clone shares the same list instance, so a change to the list shows in both
            // objects.
            s.possibleVals = possibleVals;
            return s;
        }
    }
}
