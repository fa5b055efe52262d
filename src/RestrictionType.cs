namespace wsdlIT
{
    using wsdlIT.GLOBILIZATION;
    using System.Windows.Forms;
    using System.Xml.XPath;
    /// <summary>
    /// RestrictionType is an enum that support all XSD Restriction type.
    /// Facets - http://www.w3.org/TR/xmlschema-2/#defn-facet
    /// This is used in the parameter classes as part of the restriction and validation processing.
    /// </summary>
    public enum Restrictiontype
    {
        /// <summary>
        /// Maxlength, Minlength and Length constrain length; the value-bound entries are checked
        /// against a parameter's value.
        /// </summary>
        Maxlength,
        Minlength,
        Length,
        MinValue,
        Maxvalue,
        MinInclusiveValue,
        MinExclusiveValue,
        MaxInclusiveValue,
        MaxExclusiveValue,
        /// <summary>
        /// Enumeration lists allowed values; Pattern, Totaldigits, Fractiondigits and Whitespace
        /// cover the remaining facets.
        /// </summary>
        Enumeration,
        Pattern,
        Totaldigits,
        Fractiondigits,
        Whitespace
    }
}
