///define type of tree node
namespace wsdlIT
{
    using wsdlIT.GLOBILIZATION;
    using System.Windows.Forms;
    using System.Xml.XPath;

    /// <summary>
    /// class nodeType. used for node types in the treeview:- Webservice,operation,request,response,parameter,wrapper

    /// </summary>
    
    public enum nodeType
    {
        /// <summary>
        /// Webservice is the tree root; operations hold request and response nodes, which hold
        /// parameter nodes.
        /// </summary>
        Webservice,
        Operation,
        Request,
        Response,
        Parameter,
        /// <summary>
        /// ParameterWrapper, ParamaterChoice and ParamterExtension mark grouping nodes instead of
        /// direct values.
        /// </summary>
        ParameterWrapper,
        ParamaterChoice,
        ParamterExtension
    }
}
