/*
 * Gives the property grid a dropdown for an enumParam, filled with the strings in that parameter's
 * PossibleVals list.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace wsdlIT
{
    class enumPropertyGridConverter : StringConverter
    {

        private List<string> possiblevals = null;
        /// <summary>
        /// Returning true tells the grid that this property has a list of standard values to offer.
        /// </summary>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
           return true;
        }

        public override System.ComponentModel.TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // With no instance the collection wraps null. An instance that is not an enumParam, or
            // has no PossibleVals, gets an empty list.
            if (context.Instance != null)
            {
                possiblevals = new List<string>();
                enumParam newparamtype = context.Instance as enumParam;
                if (newparamtype != null && newparamtype.PossibleVals != null)
                {
                    possiblevals = newparamtype.PossibleVals;
                }
                return new StandardValuesCollection(possiblevals);
            }
            return new StandardValuesCollection(null);
        }
    }



}
