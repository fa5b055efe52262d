namespace wsdlIT
{
    using wsdlIT.GLOBILIZATION;
    using System.Windows.Forms;
    using System.Xml.XPath;
    /// <summary>
    /// defines different types of parameter
    /// </summary>
    public enum paramtype
    {
        /// <summary>
        /// COMPLEX holds child parameters; SIMPLE and NATIVE are leaf value types.
        /// </summary>
        COMPLEX,
        SIMPLE,
        NATIVE,
        /// <summary>
        /// The CHOICE entries mark a choice group and the element kinds that can appear inside it.
        /// </summary>
        CHOICE,
        ABSTRACT,
        CHOICESEQUNCE,
        CHOICEELEMENTCOMPLEX,
        CHOICEELEMENTSIMPLE,
        CHOICEELEMENTNATIVE,
        BASE,
        WRAPPER,
        /// <summary>
        /// The tree view's name for a complex parameter, which the parser marks COMPLEX.
        /// </summary>
        UNKNOWN = COMPLEX

    }

}
