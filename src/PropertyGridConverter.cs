/*
 * Supplies a property grid with a drop-down of allowed values, taken from the PossibleVals list of
 * the enumParam being edited. Because it derives from StringConverter, the chosen entry is handled
 * as text.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace wsdlIT
{
    public class PropertyGridConverter : StringConverter
    {
        private List<string> possiblevals;

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // Returning true is what makes the grid offer a drop-down at all.
            return true;
        }

        //offers the possible values of an enumeration parameter as a drop down list
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            if (context.Instance != null)
            {
                possiblevals = new List<string>();
                enumParam ep = context.Instance as enumParam;
                if (ep != null && ep.PossibleVals != null)
                {
                    // The enumParam's own list is used directly, not a copy. An instance that is
                    // not an enumParam, or has no list, keeps the empty list.
                    possiblevals = ep.PossibleVals;
                }
                return new StandardValuesCollection(possiblevals);
            }
            return new StandardValuesCollection(null);
        }
    }
}
