using System;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Web.Services.Description;
using System.Windows.Forms;
using wsdlIT;
using wsdlIT.Logging;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Xml.Serialization;
using wsdlIT.derivedParams;
namespace wsdlIT
{
	/// <summary>
	/// This structure holds the 'serivce', 'port/s' and 'operations' that are defined
	/// within a WSDL file.
	/// </summary>
	[Serializable()]
	public class WSDL
	{
		#region private member fields
		/// <summary>
		/// Name of the first service in the description, or "UNKNOWN" when the description declares
		/// no service.
		/// </summary>
		private string serviceName = null;
		/// <summary>
		/// One entry per successful parseOperation call, in call order; an operation whose parsing
		/// throws is logged and never added.
		/// </summary>
		private List<WSDLOperations> operations = null;
		/// <summary>
		/// Path of the WSDL file. parsexmlschema takes its folder as the working directory and
		/// re-reads the file when a type lives in the WSDL's own namespace, so it must be set
		/// before any schema parsing.
		/// </summary>
		private string fileLocation = null;
		/// <summary>
		/// Written at the start of every GetParameters call and compared against by parsexmlschema
		/// and schemaParseCheck, so their namespace decisions follow the most recent GetParameters
		/// call.
		/// </summary>
		private string targetNS;
        /// <summary>
        /// Schema lookup used through setSchemaReference to find the .xsd file for a param's
        /// namespace; its Fullschemaurls list is handed to ParseElements as the list of schema
        /// files to search.
        /// </summary>
        private Schemas wsdlSchemas = null;
		/// <summary>
		/// Operation count per port type, indexed in the order the port types appear in the
		/// description.
		/// </summary>
		private int[] operationsCnt;
		/// <summary>
		/// Index of the operation most recently passed to parseOperation.
		/// </summary>
		private int operationsIndex = 0;			
		/// <summary>
		/// Number of port types in the description, not the number of ports of the service.
		/// </summary>
		private int portsCnt;
		/// <summary>
		/// Only read and written through PortsIndex; nothing in this class changes it.
		/// </summary>
		private int portsIndex = 0;
		/// <summary>
		/// Base types found by findderivedtypes, each carrying a DerivedList of the types that
		/// extend it; an abstract base is never stored here.
		/// </summary>
		private List<subparam> baseparams =null;
		/// <summary>
		/// Location from the SOAP address extension of the first port of the first service, or null
		/// when that extension is absent.
		/// </summary>
		private string serviceHostAddresss;
		#endregion

		#region public methods
		public string ServiceName
		{
			get
			{
				return serviceName;
			}
			set
			{
				serviceName = value;
			}
		}

		public List<WSDLOperations> Operations
		{
			get
			{
				return operations;
			}
			set
			{
				operations = value;
			}
		}

		public string FileLocation
		{
			get
			{
				return fileLocation;
			}
			set
			{
				fileLocation = value;
			}
		}

        public Schemas WsdlSchemas
        {
			get
			{
                return wsdlSchemas;
			}
			set
			{
                wsdlSchemas =value;
            }
		}

        /// <summary>
        /// Same array the constructor fills: entry i is the number of operations in port type i.
        /// </summary>
        public int[] OperationsCnt
        {
            get
            {
                return operationsCnt;
            }
            set
            {
                operationsCnt = value;
            }
        }

        /// <summary>
        /// Set by parseOperation to its opindex argument before the operation is parsed.
        /// </summary>
        public int OperationsIndex
        {
            get
            {
                return operationsIndex;
            }
            set
            {
                operationsIndex = value;
            }
        }

		/// <summary>
		/// Count of port types, which is also the length of OperationsCnt after construction.
		/// </summary>
		public int PortsCnt
		{
			get
			{
				return portsCnt;
			}
			set
			{
				portsCnt = value;
			}
		}

		public int PortsIndex
		{
			get
			{
				return portsIndex;
			}
			set
			{
				portsIndex = value;
			}
		}

		/// <summary>
		/// The list findderivedtypes appends to; findderivedtypes needs it to be non-null, as the
		/// two-argument constructor leaves it.
		/// </summary>
		public List<subparam> BaseParams
		{
			get
			{
				return baseparams;
			}
			set
			{
				baseparams = value;
			}
		}
        /// <summary>
        /// Empty unless the first port's first extension is a SOAP address binding.
        /// </summary>
        public string ServiceHostAddresss
        {
            get
            {
                return serviceHostAddresss;
            }
            set
            {
                serviceHostAddresss = value;
            }
        }


		#endregion

		/// <summary>
		/// Leaves every field at its default, so the lists, the schema lookup and fileLocation stay
		/// null until set through the properties.
		/// </summary>
		public WSDL(){}

		/// <summary>
		/// This is the constructor
		/// </summary>
		/// <param name="service">An instance of the ServiceDescription class.</param>
		public WSDL(ServiceDescription service, string file_name)
		{
			// The schema lookup and its URL list are created first because later parsing passes
			// Fullschemaurls into ParseElements and calls setSchemaReference on this object.
			wsdlSchemas = new Schemas();
			wsdlSchemas.Fullschemaurls = new List<string>();
            baseparams = new List<subparam>();

            // Only the first service is read; any further services in the description are ignored.
            if (service.Services.Count > 0)
            {
                System.Web.Services.Description.Service wsdlServices = service.Services[0];
                serviceName = wsdlServices.Name;
                // Only the first port and its first extension are examined, and the address is
                // taken only when that extension is a SOAP address binding.
                if (wsdlServices.Ports != null && wsdlServices.Ports.Count > 0){
                    Port wsdlPort = wsdlServices.Ports[0];

                    if (wsdlPort.Extensions != null && wsdlPort.Extensions.Count > 0){
                        SoapAddressBinding sab = wsdlPort.Extensions[0] as SoapAddressBinding;
                        if (sab != null){
                           ServiceHostAddresss = sab.Location;
                        }
                    }
                }
            }
            else
            {
                // A description without services still gets a name, so ServiceName is never null
                // after this constructor.
                serviceName = "UNKNOWN";
            }

            fileLocation = file_name;    
   		    // Counts port types, so portsCnt is the number of abstract interfaces rather than the
   		    // number of endpoints.
   		    portsCnt = service.PortTypes.Count;    //Get the total number of Ports
			// Sized from the port type count so each port type gets one slot; with two port types
			// of 3 and 5 operations the array becomes {3, 5}.
			operationsCnt = new int[portsCnt];							
			int i = 0; 
            operations = new List<WSDLOperations>();
			foreach (PortType pt in service.PortTypes)	                //Loop through all the port types.
			{
				// Fills the slots in enumeration order, which is the same order PortTypes is
				// indexed by in parseOperation.
				operationsCnt[i] = pt.Operations.Count;		//Get the number of operations for each port
				++i;				
			}
		}

        /// <summary>
        /// This method parses all the properties of a given operation and fills them
        /// into the WSDLOperations structure.
        /// </summary>
        /// <param name="service">An instance of the ServiceDescription class.</param>
        /// <param name="portindex">The index of the port within the WSDL file.</param>
        /// <param name="opindex">The index of the operation within the WSDL file.</param>
        public void parseOperation(ServiceDescription service, int portindex, int opindex)
        {
            // Indexes are used directly, so an out-of-range portindex or opindex throws here,
            // before the try block, and reaches the caller.
            Operation operation = service.PortTypes[portindex].Operations[opindex];
                operationsIndex = opindex; //Set the index    
                string SoapAction = string.Empty;
                // Only the first binding is searched for the SOAP action; the guard keeps a
                // description without bindings or binding operations from throwing.
                if (service.Bindings != null && service.Bindings.Count > 0 && service.Bindings[0].Operations != null && service.Bindings[0].Operations.Count > 0)
                {
                    foreach (OperationBinding opBinding in service.Bindings[0].Operations)
                    {
                        // Binding operations are matched to the port type operation by name only.
                        if (operation.Name == opBinding.Name)
                        {
                            if (opBinding.Extensions != null && opBinding.Extensions.Count > 0)
                            {
                                // The SOAP action is read only when the first extension of the
                                // matching binding operation is a SOAP operation binding;
                                // otherwise it stays empty.
                                SoapOperationBinding sob = opBinding.Extensions[0] as SoapOperationBinding;
                                if (sob != null)
                                {
                                    SoapAction = sob.SoapAction;
                                }
                            }
                            // Stops at the first binding operation with the same name, even when
                            // that one carries no SOAP action.
                            break;
                        }
                    }
                }


            // The SOAP action is stored before parsing starts, so it is kept on the operation even
            // if every part fails to classify.
            WSDLOperations ops = new WSDLOperations();
            ops.SoapAction = SoapAction;
                try
                {
                #region RegEx
                    Regex r = new Regex("www.w3.org", RegexOptions.IgnoreCase);
                #endregion
                        ops.Name = operation.Name;
                        ops.InMessage = new Message();
                        ops.OutMessage = new Message();
                        // An operation without an input message throws here; the catch below logs
                        // it and the operation is not added to operations.
                        ops.InMessage.MessageName = operation.Messages.Input.Message.Name;
                        ops.InMessage.MessageNS = operation.Messages.Input.Message.Namespace;
                        ops.InMessage.messageType = Message.MessageType.In;
                        // A one-way operation has no output message, so its response stays
                        // without a name or parts.
                        if (operation.Messages.Output != null)
                            ops.OutMessage.MessageName = operation.Messages.Output.Message.Name;
                        // The output message type is set even for one-way operations, so
                        // OutMessage is always a Message with a type and an empty Params list.
                        ops.OutMessage.messageType = Message.MessageType.Out;
                        ops.InMessage.Params = new List<subparam>();
                        ops.OutMessage.Params = new List<subparam>();
                        // Messages are looked up by local name only, so two messages with the same
                        // name in different namespaces resolve to the same one.
                        for (int i = 0; i < service.Messages[ops.InMessage.MessageName].Parts.Count; i++) 
                        {
                            #region Parse Input
                            subparam subaram = new subparam();
                            string inMsgName = "";
                            string nspace = "";
                            subaram.Subsubparams = new List<subparam>();
                            // First case: the part has a name and its type attribute is in a
                            // built-in namespace, for example type="xsd:string", so it becomes a
                            // native param named after the part.
                            if (service.Messages[ops.InMessage.MessageName].Parts[i].Name.Length > 0 && r.IsMatch(service.Messages[ops.InMessage.MessageName].Parts[i].Type.Namespace.ToString()))
                            {
                                inMsgName = service.Messages[ops.InMessage.MessageName].Parts[i].Name.ToString();
                                subaram.Name = inMsgName;
                                subaram.Ptype = paramtype.NATIVE;
                                subaram.Type = service.Messages[ops.InMessage.MessageName].Parts[i].Type.Name.ToString();
                                // getnativeparam returns a typed param for known built-in names
                                // and null for others; on null the plain NATIVE subparam built
                                // above is kept.
                                subparam tmp1 = getnativeparam(subaram);
                                if (tmp1 != null)
                                {
                                    subaram = tmp1;
                                } 
                            }
                            else if (service.Messages[ops.InMessage.MessageName].Parts[i].Name.Length > 0 && r.IsMatch(service.Messages[ops.InMessage.MessageName].Parts[i].Element.Namespace.ToString()))
                            {
                                inMsgName = service.Messages[ops.InMessage.MessageName].Parts[i].Name.ToString();
                                subaram.Name = inMsgName;
                                subaram.Ptype = paramtype.NATIVE;
                                subaram.Type = service.Messages[ops.InMessage.MessageName].Parts[i].Element.Name.ToString();
                                subparam tmp1 = getnativeparam(subaram);
                                if (tmp1 != null)
                                {
                                    subaram = tmp1;
                                } 
                            }
                            else if (service.Messages[ops.InMessage.MessageName].Parts[i].Element.Name.Length > 0)
                            {
                                inMsgName = service.Messages[ops.InMessage.MessageName].Parts[i].Element.Name;
                                nspace = service.Messages[ops.InMessage.MessageName].Parts[i].Element.Namespace;
                                subaram.Name = inMsgName;
                                subaram.Nspace = nspace;
                                subaram.Ptype = paramtype.COMPLEX;
                                Logger.Instance.LogInfo(string.Format("Parsing Input Msssage " + inMsgName + " '{0}'", GetType().Name));
                                // A null parent marks this as the top of the tree; nested calls
                                // pass the param being filled so recursion checks can walk up from
                                // it.
                                subaram.Subsubparams = GetParameters(service, inMsgName, nspace,null);
                                Logger.Instance.LogInfo(string.Format("Completed Parsing of Input Msssage " + inMsgName + " '{0}'", GetType().Name));
                            }
                             // The part is added even when none of the three cases matched,
                             // leaving an entry with only an empty child list.
                             ops.InMessage.Params.Add(subaram);
                            #endregion
                        }
                        // The null check in the loop condition skips the output loop for one-way
                        // operations, whose output message name was never set.
                        for (int i = 0; ops.OutMessage.MessageName != null && i < service.Messages[ops.OutMessage.MessageName].Parts.Count; i++)
                        {
                            #region Parse Output
                            // Unlike the input loop, Subsubparams is not initialised here, so it
                            // stays unset for output parts outside the complex case.
                            subparam subaram = new subparam();
                            string outMsgName = "";
                            string nspace = "";
                            if (service.Messages[ops.OutMessage.MessageName].Parts[i].Name.Length > 0 && r.IsMatch(service.Messages[ops.OutMessage.MessageName].Parts[i].Type.Namespace.ToString()))
                            {
                                outMsgName = service.Messages[ops.OutMessage.MessageName].Parts[i].Name.ToString();
                                subaram.Name = outMsgName;
                                subaram.Ptype = paramtype.NATIVE;
                                subaram.Type = service.Messages[ops.OutMessage.MessageName].Parts[i].Type.Name.ToString();
                                subparam tmp1 = getnativeparam(subaram);
                                if (tmp1 != null)
                                {
                                    subaram = tmp1;
                                } 
                            }
                            else if (service.Messages[ops.OutMessage.MessageName].Parts[i].Name.Length > 0 && r.IsMatch(service.Messages[ops.OutMessage.MessageName].Parts[i].Element.Namespace.ToString()))
                            {
                                outMsgName = service.Messages[ops.OutMessage.MessageName].Parts[i].Name.ToString();
                                subaram.Name = outMsgName;
                                subaram.Ptype = paramtype.NATIVE;
                                subaram.Type = service.Messages[ops.OutMessage.MessageName].Parts[i].Element.Name.ToString();
                                subparam tmp1 = getnativeparam(subaram);
                                if (tmp1 != null)
                                {
                                    subaram = tmp1;
                                }
                            }
                            else if (service.Messages[ops.OutMessage.MessageName].Parts[i].Element.Name.Length > 0)
                            {
                                outMsgName = service.Messages[ops.OutMessage.MessageName].Parts[i].Element.Name;
                                nspace = service.Messages[ops.OutMessage.MessageName].Parts[i].Element.Namespace;
                                subaram.Name = outMsgName;
                                subaram.Nspace = nspace;
                                subaram.Ptype = paramtype.COMPLEX;
                                Logger.Instance.LogInfo(string.Format("Parsing Output Msssage " +outMsgName + " '{0}'", GetType().Name));
                                subaram.Subsubparams = GetParameters(service, outMsgName, nspace, null);
                                Logger.Instance.LogInfo(string.Format("Completed Parsing of Output Msssage " + outMsgName + " '{0}'", GetType().Name));
                            }
                            ops.OutMessage.Params.Add(subaram);
                            #endregion
                        }
                        // Added only after both messages parsed without throwing, so operations
                        // never holds a half-built entry.
                        operations.Add(ops);
                } 
                catch (Exception err)
                {
                    // Any failure in the part loops is logged and swallowed; the caller gets no
                    // signal beyond the missing entry in operations.
                    Logger.Instance.LogError(string.Format("Parse Issue " + err.Message + " '{0}'", this.GetType().Name));
                }
        }

        /// <summary>
        /// This method retreives the parameters of an operation.The parameters that
        /// can be retreived are the unique types,
        /// i.e. within the schema file, all the parameters are based on enumerations, complex types, base types, etc.
        /// This method will loop through all of the unique types, then display the matching unique type.
        /// e.g. if a parameter is a string, it will loop through all the types such as enumerr, comples, until it finds
        /// the string type in the schema
        /// </summary>
        /// <param name="serviceDescription">An instance of the ServiceDescription class.</param>
        /// <param name="messagePartElement">The message part element name, i.e. the name of the parameter</param>
        /// <param name="assoc_ns">  the name space associated with the parameter/ schemaorg </param>
        /// <param name="complex_parent"> is for recursion  nested complex types, if not null this is the parent complex types </param>
        private List<subparam> GetParameters(ServiceDescription serviceDescription, string messagePartElement, string assoc_ns,subparam complex_parent)
        {
            #region Private Properties
            // Becomes true once any schema item matches messagePartElement; while it stays false,
            // the fallback after the schema loop resolves the name from an external schema.
            bool param_found = false;
            string tns = serviceDescription.TargetNamespace;
            // Every call, including recursive ones, overwrites the shared field, which
            // parsexmlschema and schemaParseCheck read afterwards.
            targetNS = tns;
            #endregion

            List<subparam> parameters = new List<subparam>();

            try
            {
                #region Parsing Schema Associated with Messages 
                // Scans every item of every schema embedded in the WSDL types section and does not
                // stop at the first match, so several matching items can each add params.
                for (int j = 0; j < serviceDescription.Types.Schemas.Count; j++)
                {
                    foreach (object part in serviceDescription.Types.Schemas[j].Items)
                    {
                        // All casts are tried on each item. The simple-type test comes before the
                        // generic schema-type test, so the schema-type branch only sees complex
                        // types.
                        XmlSchemaElement element = part as XmlSchemaElement;
                        XmlSchemaSimpleType stElement = part as XmlSchemaSimpleType;
                        XmlSchemaType schemaType = part as XmlSchemaType;

                        XmlSchemaComplexType complexType = part as XmlSchemaComplexType;

                        #region New Parse XML Schemas (Provder or Thrid Party Schema)
                        if (element != null)
                        { 
                            // A top-level element with the requested name is the message part's
                            // element; its inline type decides which of the two branches below
                            // runs.
                            if (element.Name == messagePartElement)
                            {
                                XmlSchemaType elemType = element.SchemaType;
    
                                XmlSchemaComplexType elemComplType = elemType as XmlSchemaComplexType;
                                // Set before the inline-type check, so the element counts as found
                                // even when it yields no params.
                                param_found = true;
                                if (elemComplType != null)
                                {
                                    XmlSchemaParticle xsdPart = elemComplType.Particle;
                                    XmlSchemaSequence typeSeq = xsdPart as XmlSchemaSequence;
                                    // Only a sequence particle is walked; an inline complex type
                                    // with choice or all content adds nothing here.
                                    if (typeSeq != null)
                                    {
                                        foreach (XmlSchemaObject xsdObj in typeSeq.Items)
                                        {
                                            // The direct cast throws for any sequence item that is
                                            // not an element; the outer catch then logs it and
                                            // ends the whole schema scan.
                                            XmlSchemaElement childElement = (XmlSchemaElement)xsdObj;

                                            #region RegEx
                                            Regex r = new Regex("www.w3.org", RegexOptions.IgnoreCase);
                                            #endregion

                                            XmlSchemaComplexType childComplexElement = childElement.SchemaType as XmlSchemaComplexType;
                                            // A child declared in the WSDL's target namespace
                                            // whose type is either in that namespace or outside
                                            // the built-in ones is resolved by recursing into
                                            // GetParameters with the type name.
                                            if (childElement.QualifiedName.Namespace.ToString() == tns)
                                            {
                                                if (childElement.SchemaTypeName.Namespace.ToString() == tns || !r.IsMatch(childElement.SchemaTypeName.Namespace.ToString()))
                                                {
                                                    subparam currentParam = new subparam(childElement, paramtype.COMPLEX);
                                                    // Passing currentParam as the parent lets nested
                                                    // types see their ancestors, which the recursion
                                                    // checks use.
                                                    currentParam.Subsubparams = GetParameters(serviceDescription, currentParam.Type, childElement.SchemaTypeName.Namespace, currentParam);
                                                    // The param is wrapped when Minoccurs is set and
                                                    // converts to a number other than 1 and Maxoccurs is
                                                    // set; minOccurs "0" is wrapped, the default "1" is
                                                    // not. The same test recurs at every add below.
                                                    if (currentParam.Minoccurs != null && System.Convert.ToInt32(currentParam.Minoccurs) != 1 && currentParam.Maxoccurs != null && System.Convert.ToInt32(currentParam.Minoccurs) != 1)
                                                    {
                                                        wrapperParam wrapperparam = new wrapperParam(currentParam);
                                                        parameters.Add(wrapperparam);
                                                    }
                                                    else
                                                        parameters.Add(currentParam);
                                                    
                                                    // Skips the remaining tests so the child is not
                                                    // added a second time by the foreign-namespace
                                                    // branch.
                                                    continue;
                                                }
                                                
                                            }

                                            // A type from a non-built-in namespace (length over 1
                                            // excludes an empty one) is looked up as a schema file
                                            // and parsed from there.
                                            if ((childElement.SchemaTypeName.Namespace.Length > 1) && (!r.IsMatch(childElement.SchemaTypeName.Namespace.ToString())))
                                            {
                                                subparam currentParam = new subparam(childElement, paramtype.COMPLEX);
                                                string curr_schema = "";
                                                // setSchemaReference is expected to fill Xsdref, the
                                                // schema file that parsexmlschema then reads for the
                                                // type named in currentParam.Type.
                                                wsdlSchemas.setSchemaReference(ref currentParam, ref curr_schema);
                                                // Retrieve Schema in All Schemas
                                                parsexmlschema(currentParam.Xsdref, childElement.SchemaTypeName.Namespace.ToString(), currentParam.Type, ref currentParam);

                                                if (currentParam.Minoccurs != null && System.Convert.ToInt32(currentParam.Minoccurs) != 1 && currentParam.Maxoccurs != null && System.Convert.ToInt32(currentParam.Minoccurs) != 1)
                                                {
                                                    wrapperParam wrapperparam = new wrapperParam(currentParam);
                                                    parameters.Add(wrapperparam);
                                                }
                                                else
                                                    parameters.Add(currentParam);
                                            }
                                            else if (childComplexElement != null)
                                            {
                                                subparam currentParam = new subparam();
                                                currentParam.Ptype = paramtype.COMPLEX;
                                                currentParam.Name = childElement.Name;
                                                currentParam.Type = childElement.Name;
                                                currentParam.Minoccurs = childElement.MinOccurs.ToString();
                                                currentParam.Maxoccurs = childElement.MaxOccurs.ToString();
                                                XmlSchemaParticle childSchema = childComplexElement.Particle;
                                                XmlSchemaSequence childSequence = childSchema as XmlSchemaSequence;
                                                if (childSequence != null)
                                                {
                                                    // Each ParseElements call assigns catched_subparams
                                                    // as currentParam.Subsubparams, so that list becomes
                                                    // the child list of currentParam.
                                                    bool sub_subparam_param_added = false;
                                                    List<subparam> catched_subparams = new List<subparam>();
                                                    foreach (object childpart in childSequence.Items)
                                                    {
                                                        ParseElements(childpart, ref catched_subparams, ref currentParam, ref sub_subparam_param_added, "",wsdlSchemas.Fullschemaurls);
                                                    }
                                                    // The inline type is added only if at least one of
                                                    // its children was handled.
                                                    if (sub_subparam_param_added)
                                                    {
                                                        if (currentParam.Minoccurs != null && System.Convert.ToInt32(currentParam.Minoccurs) != 1 && currentParam.Maxoccurs != null && System.Convert.ToInt32(currentParam.Minoccurs) != 1)
                                                        {
                                                            wrapperParam wrapperparam = new wrapperParam(currentParam);
                                                            parameters.Add(wrapperparam);
                                                        }
                                                        else
                                                            parameters.Add(currentParam);
                                                    }
                                                        
                                                }
                                            }
                                            else if (childElement.Name != null)
                                            {
                                                    // A named child typed with a built-in type becomes a
                                                    // typed native param; addnativeparam silently drops
                                                    // type names it does not know.
                                                    if ((childElement.SchemaTypeName != null) && (r.IsMatch(childElement.SchemaTypeName.Namespace.ToString())))
                                                    {

                                                              subparam baseparam = new subparam(childElement, paramtype.NATIVE);
                                                              addnativeparam(ref parameters, baseparam);

                                                    }
                                            }
                                            else if (childElement.RefName != null)
                                            {
                                                if (childElement.RefName.Namespace.ToString() == tns)
                                                {
                                                    subparam refParameter = new subparam();
                                                    refParameter.Ptype = paramtype.COMPLEX;
                                                    refParameter.Name = childElement.RefName.Name;
                                                    refParameter.Type = childElement.RefName.Name;
                                                    refParameter.Minoccurs = childElement.MinOccurs.ToString();
                                                    refParameter.Maxoccurs = childElement.MaxOccurs.ToString();
                                                    refParameter.Nspace = childElement.RefName.Namespace.ToString();
                                                    // The referenced element's name is looked up again
                                                    // by GetParameters, with refParameter as parent.
                                                    refParameter.Subsubparams = GetParameters(serviceDescription, refParameter.Type, childElement.RefName.Namespace.ToString(),refParameter);
                                                    if (refParameter.Minoccurs != null && System.Convert.ToInt32(refParameter.Minoccurs) != 1 && refParameter.Maxoccurs != null && System.Convert.ToInt32(refParameter.Minoccurs) != 1)
                                                    {
                                                        wrapperParam wrapperparam = new wrapperParam(refParameter);
                                                        parameters.Add(wrapperparam);
                                                    }
                                                    else
                                                        parameters.Add(refParameter);
                                                }
                                            }
                                        }
                                    }
                                }
                                else if (param_found)
                                {
                                    #region XML Schema tags with schema:element name/value attributes - Associated with operation message.
                                    #region RegEx
                                    Regex r = new Regex("www.w3.org", RegexOptions.IgnoreCase);
                                    #endregion

                                    XmlSchemaComplexType schemaComplElement = element.SchemaType as XmlSchemaComplexType;
                                    // The element's type comes from a non-built-in namespace, so
                                    // its definition is fetched from a schema file rather than
                                    // from this schema.
                                    if ((element.SchemaTypeName.Namespace.Length > 1) && (!r.IsMatch(element.SchemaTypeName.Namespace.ToString())))
                                    {
                                        /*Schema element/type has attributes with namespace not associated with the given schema. Needs to be handled seperately */

                                        subparam currentParam = new subparam(element, paramtype.COMPLEX);
                                        string curr_schema = "";
                                        wsdlSchemas.setSchemaReference(ref currentParam, ref curr_schema);
                                        
                                        /* 
                                         * This section of code is a possible exception.
                                         * It takes into acocunt schemaReferences that have been previously extracted from external schemas for namspacespaeses - a possible exception created */
                                        if (curr_schema.Length == 0 && currentParam.Nspace == targetNS)
                                        {
                                            // With no schema found and the type in the WSDL's own
                                            // namespace, parsexmlschema reads the schemas embedded
                                            // in the WSDL file itself.
                                            parsexmlschema(currentParam.Xsdref, element.SchemaTypeName.Namespace.ToString(), currentParam.Type, ref currentParam);

                                            if (currentParam.Minoccurs != null && System.Convert.ToInt32(currentParam.Minoccurs) != 1 && currentParam.Maxoccurs != null && System.Convert.ToInt32(currentParam.Minoccurs) != 1)
                                            {
                                                wrapperParam wrapperparam = new wrapperParam(currentParam);
                                                parameters.Add(wrapperparam);
                                            }
                                            else
                                                parameters.Add(currentParam);
                                        }
                                        else if (curr_schema.Length >0)
                                        {
                                            // When a schema file was found, the type is parsed
                                            // from that file under the param's own namespace.
                                            parsexmlschema(currentParam.Xsdref, currentParam.Nspace, currentParam.Type, ref currentParam);

                                            if (currentParam.Minoccurs != null && System.Convert.ToInt32(currentParam.Minoccurs) != 1 && currentParam.Maxoccurs != null && System.Convert.ToInt32(currentParam.Minoccurs) != 1)
                                            {
                                                wrapperParam wrapperparam = new wrapperParam(currentParam);
                                                parameters.Add(wrapperparam);
                                            }
                                            else
                                                parameters.Add(currentParam);
                                        }
                                    }
                                    else if (schemaComplElement != null)
                                    {

                                        // An element with an anonymous complex type, reached only
                                        // if the type name test above failed.
                                        subparam currentParam = new subparam();
                                        currentParam.Ptype = paramtype.COMPLEX;
                                        currentParam.Name = element.Name;
                                        currentParam.Type = element.Name;
                                        currentParam.Minoccurs = element.MinOccurs.ToString();
                                        currentParam.Maxoccurs = element.MaxOccurs.ToString();
                                        XmlSchemaParticle childSchema = schemaComplElement.Particle;
                                        XmlSchemaSequence childSequence = childSchema as XmlSchemaSequence;
                                        if (childSequence != null)
                                        {
                                            bool sub_subparam_param_added = false;
                                            List<subparam> catched_params = new List<subparam>();
                                            foreach (object childpart in childSequence.Items)
                                            {
                                                ParseElements(childpart, ref catched_params, ref currentParam, ref sub_subparam_param_added, "",wsdlSchemas.Fullschemaurls);
                                            }
                                            if (sub_subparam_param_added)
                                            {
                                                if (currentParam.Minoccurs != null && System.Convert.ToInt32(currentParam.Minoccurs) != 1 && currentParam.Maxoccurs != null && System.Convert.ToInt32(currentParam.Minoccurs) != 1)
                                                {
                                                    wrapperParam wrapperparam = new wrapperParam(currentParam);
                                                    parameters.Add(wrapperparam);
                                                }
                                                else
                                                    parameters.Add(currentParam);
                                            }
                                        }
                                    }
                                    else if (element.Name != null)
                                    {
                                            // A named element with a built-in type becomes a typed
                                            // native param through addnativeparam.
                                            if (element.SchemaTypeName != null)
                                            {
                                                   subparam baseparam = new subparam(element, paramtype.NATIVE);
                                                   addnativeparam(ref parameters, baseparam);
                                                   
                                            }
                                           
                                    }
                                    else if (element.RefName != null)
                                    {
                                        // As in the child loop, references are followed only
                                        // within the WSDL's target namespace.
                                        if (element.RefName.Namespace.ToString() == tns)
                                        {
                                            subparam refParameter = new subparam();
                                            refParameter.Ptype = paramtype.COMPLEX;
                                            refParameter.Name = element.RefName.Name;
                                            refParameter.Type = element.RefName.Name;
                                            refParameter.Minoccurs = element.MinOccurs.ToString();
                                            refParameter.Maxoccurs = element.MaxOccurs.ToString();
                                            refParameter.Nspace = element.RefName.Namespace.ToString();
                                            refParameter.Subsubparams = GetParameters(serviceDescription, refParameter.Type, element.RefName.Namespace.ToString(),refParameter);
                                            if (refParameter.Minoccurs != null && System.Convert.ToInt32(refParameter.Minoccurs) != 1 && refParameter.Maxoccurs != null && System.Convert.ToInt32(refParameter.Minoccurs) != 1)
                                            {
                                                wrapperParam wrapperparam = new wrapperParam(refParameter);
                                                parameters.Add(wrapperparam);
                                            }
                                            else
                                                parameters.Add(refParameter);
                                        }
                                    }
                                    #endregion
                                }
                            }
                        }
                        #endregion 

                        #region Old Simple Type Processing
                        else if (stElement != null)
                        {
                            // A named simple type matching the part becomes an enumeration or a
                            // restricted native param; simple types without a restriction are
                            // marked found but add nothing.
                            if (stElement.Name == messagePartElement)
                            {
                                param_found = true;
                                bool subsubparam_added = false;
                                // Restriction occurs when there is specific Regex or Length for type
                                XmlSchemaSimpleTypeContent stContent = stElement.Content;
                                XmlSchemaSimpleTypeRestriction restrictionContent = stContent as XmlSchemaSimpleTypeRestriction;
 
                                subparam currParam = new subparam(stElement, paramtype.SIMPLE, restrictionContent, complex_parent);
                                if (restrictionContent != null)
                                {
                                    // Restrictions are copied onto the param before the
                                    // enumeration test, which reads them.
                                    currParam.setParamRestrictions(restrictionContent);
                                    if (!subsubparam_added)
                                    {
                                        // A restriction with enumeration facets gives an enumParam
                                        // with its allowed values; any other restriction gives a
                                        // native param.
                                        if (currParam.RestrictionTypetoValues.ContainsKey(Restrictiontype.Enumeration))
                                        {
                                            currParam.Ptype =paramtype.SIMPLE;
                                            addenumparam(ref parameters, currParam);
                                            subsubparam_added = true;
                                        }
                                        else
                                        {
                                            currParam.Ptype = paramtype.SIMPLE;
                                            addnativeparam(ref parameters, currParam);
                                            subsubparam_added = true;
                                        }

                                    }
                                }

                            }
                        }
                        else if (schemaType != null)
                        {
                            // A named complex type matching the part is parsed from its sequence;
                            // other particle kinds add nothing.
                            if ((complexType != null) && (schemaType.Name == messagePartElement))
                            {
                                param_found = true;
                                /* This condition seems to be added to process the basetype for schema element attribute walk through */
                                subparam currentParam = new subparam();
                                currentParam.Ptype = paramtype.COMPLEX;
                                currentParam.Name = schemaType.Name;
                                currentParam.Type = schemaType.Name;
                                XmlSchemaParticle xsdPart = complexType.Particle;
                                XmlSchemaSequence typeSeq = xsdPart as XmlSchemaSequence;
                                if (typeSeq != null)
                                {
                                    // Occurrence bounds are taken from the sequence particle, not
                                    // from an element, because a named type has no element of its
                                    // own.
                                    currentParam.Maxoccurs = xsdPart.MaxOccurs.ToString();
                                    currentParam.Minoccurs = xsdPart.MinOccurs.ToString();
                                    bool sub_param_added = false;
                                    List<subparam> catched_params = new List<subparam>();
                                    foreach (object part_obj in typeSeq.Items)
                                    {
                                        // catched_params becomes currentParam.Subsubparams inside
                                        // ParseElements.
                                        ParseElements(part_obj, ref catched_params, ref currentParam, ref sub_param_added, "",wsdlSchemas.Fullschemaurls);
                                    }

                                    // Both branches add the same way, so the type is added whether
                                    // or not any of its children were handled.
                                    if (sub_param_added)
                                    {
                                        if (currentParam.Minoccurs != null && System.Convert.ToInt32(currentParam.Minoccurs) != 1 && currentParam.Maxoccurs != null && System.Convert.ToInt32(currentParam.Minoccurs) != 1)
                                        {
                                            wrapperParam wrapperparam = new wrapperParam(currentParam);
                                            parameters.Add(wrapperparam);
                                        }
                                        else
                                            parameters.Add(currentParam);
                                    }
                                    else if (currentParam.Minoccurs != null && System.Convert.ToInt32(currentParam.Minoccurs) != 1 && currentParam.Maxoccurs != null && System.Convert.ToInt32(currentParam.Minoccurs) != 1)
                                    {
                                        wrapperParam wrapperparam = new wrapperParam(currentParam);
                                        parameters.Add(wrapperparam);
                                    }
                                    else
                                        parameters.Add(currentParam);
                                }
                            }
                        }
                        #endregion
                    }
                }
                #endregion
            }
            catch (Exception e)
            {
                // An exception ends the scan of all remaining schemas, but the fallback below
                // still runs when nothing matched before the failure.
                Logger.Instance.LogError(string.Format("Parse Issue " + e.Message + " '{0}'", this.GetType().Name));
            }
            // This happens in cases of a root type
            #region Process xml schemas directly
            try
            {
                // Reached when the part's element or type is not declared in any embedded schema,
                // for example when it comes from an imported file.
                if (! param_found)
                {
                    subparam currentParam = new subparam();
                    currentParam.Ptype = paramtype.COMPLEX;
                    currentParam.Name = messagePartElement;
                    currentParam.Type = messagePartElement;
                    currentParam.Nspace = assoc_ns;
                    string curr_schema = "";
                    // assoc_ns is used to find the schema file for the type.
                    wsdlSchemas.setSchemaReference(ref currentParam, ref curr_schema);
                    if (currentParam.Xsdref != null)
                    {
                        parsexmlschema(currentParam.Xsdref, currentParam.Nspace, currentParam.Type, ref currentParam);
                    }
                    else if(currentParam.Xsdref == null)
                    {
                        // With no known schema file for the namespace, a dialog asks the user for
                        // one; a choice is saved for the namespace so later lookups find it.
                        WSDLInspector Inspector = new WSDLInspector();
                        currentParam.Xsdref = Inspector.promptForSchema(currentParam.Nspace);
                        if (currentParam.Xsdref != null && currentParam.Xsdref.Length >0){
                            Schema_Locations.updateSchemaNsAssoc(currentParam.Nspace, currentParam.Xsdref);
                            parsexmlschema(currentParam.Xsdref, currentParam.Nspace, currentParam.Type, ref currentParam);

                        }
                        else{
                            // If the user picks nothing, a warning is shown and the empty param is
                            // still added below.
                            MessageBox.Show("Unabale to Parse complex type "+ currentParam.Type,"Parse Issue", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    if (currentParam.Minoccurs != null && System.Convert.ToInt32(currentParam.Minoccurs) != 1 && currentParam.Maxoccurs != null && System.Convert.ToInt32(currentParam.Minoccurs) != 1)
                    {
                        wrapperParam wrapperparam = new wrapperParam(currentParam);
                        parameters.Add(wrapperparam);
                    }
                    else
                        parameters.Add(currentParam);
                }
            }
            catch (Exception e)
            {
                Logger.Instance.LogError(string.Format("Parse Issue " + e.Message + " '{0}'", this.GetType().Name));
            }
            #endregion
            // Returns whatever was collected, possibly an empty list when nothing matched and
            // every step failed quietly.
            return parameters;
        }

        /// <summary>
        /// This method is to process the xml schema directly into the corresponding params.
        /// Schema types are determined from the associated services message.
        /// </summary>
        /// <param name="schemafile">File path of the schema</param>
        /// <param name="ns">Target namespace</param>
        /// <param name="complextype_name">Complex type name ie the msg part element eg xsi:complextype name=accountRequestor eg. request</param>
        /// <param name="complex_param">the complex type to onto which the original subparams are to be added</param>
        private void parsexmlschema(string schemafile, string ns, string complextype_name, ref subparam complex_param)
        {
            // The set holds either the requested schema file or, for the WSDL's own namespace, the
            // schemas embedded in the WSDL; when neither applies it stays empty and the loop below
            // does nothing.
            XmlSchemaSet schemaSet = new XmlSchemaSet();
            if (schemafile != null && schemafile.Length > 0)
            {
                // Adding a missing or unreadable file throws from here, outside the try block, and
                // reaches the caller.
                schemaSet.Add(ns, schemafile);
                try
                {
                    schemaSet.Compile();
                }
                catch (Exception e)
                {
                    // Compile errors only log a warning, so a partly invalid schema is still
                    // scanned, though types it failed to resolve may lack compiled data.
                    Logger.Instance.LogWarning(string.Format("Parse Issue " + e.Message + " Continue at risk '{0}'", this.GetType().Name));
                }
            }
			else if (ns == targetNS)
			{
				// The WSDL is re-read from fileLocation each time, so this path needs the file
				// still present at that path.
				XmlTextReader reader = new XmlTextReader(fileLocation);
				// A null resolver stops the reader from fetching external resources while the WSDL
				// is read.
				reader.XmlResolver = null;
				ServiceDescription Servicedescription = ServiceDescription.Read(reader);
				reader.Close();
				// These schemas are added without calling Compile, so properties filled only by
				// compilation are not set by this path.
				XmlSchemas schemas = Servicedescription.Types.Schemas;
				foreach(XmlSchema xschema in schemas)
				{
					schemaSet.Add(xschema);
				}		               
			}
            XmlSchema schema = null;
           bool param_found = false;
           List<subparam> parameters = new List<subparam>();
           List<string> swappedurls = new List<string>();
           // Keeps the WSDL path up to its last backslash. For example, "C:\svc\bank.wsdl" gives
           // curschemafilepath "C:\svc\".
           int i = fileLocation.LastIndexOf("\\");
           string curschemafilepath = fileLocation.Substring(0, i + 1);
           // Sets the process-wide working directory to the WSDL's folder, and it stays changed
           // after the method returns.
           System.Environment.CurrentDirectory = curschemafilepath;
           // Compilation also pulls in imported and included schemas, so the set can hold more
           // schemas than the one requested.
           foreach (XmlSchema xschema in schemaSet.Schemas())
           {
               schema = xschema;
               string schemaurl = "";
               string fileurl = "";
               if ( schema.SourceUri != null)
               {
                  schemaurl = schema.SourceUri.Substring(schema.SourceUri.LastIndexOf("/") + 1);
                  fileurl = schemafile.Substring(schemafile.LastIndexOf("\\") + 1);
               }
               /* Check for schema types and Get Schema Element Form */
               if ((ns == targetNS) || ((schema.SchemaTypes != null) && (schemaurl == fileurl)))
               {
                   /* Retrieve Schema Types  and check Namespace*/
                   try
                   {
                       foreach (object part in schema.Items)
                       {
                           XmlSchemaComplexType complexType = part as XmlSchemaComplexType;
                           XmlSchemaSimpleType stElement = part as XmlSchemaSimpleType;
                           // Reset for each item, so a choice handled below is always numbered 1.
                           int findChoice = 0;
                           if (complexType != null)
                           {
                               #region Check each complex type and process AllSequence/Sequence/Choice Params
                               // Only the complex type named complextype_name is expanded; after
                               // it is handled the loop breaks.
                               if (complexType.Name == complextype_name)
                               {
                                   if (complexType.IsAbstract)
                                   {
                                       // An abstract type marks a BASE param as ABSTRACT, which
                                       // findderivedtypes checks to avoid storing abstract bases.
                                       if (complex_param.Ptype == paramtype.BASE)
                                       {
                                           complex_param.Ptype = paramtype.ABSTRACT;
                                          
                                       }
                                   }
                                   param_found = true;
                                   XmlSchemaParticle xsdPart = complexType.Particle;
                                   XmlSchemaSequence complxTypeSeq = xsdPart as XmlSchemaSequence; 
                                   XmlSchemaChoice complxTypeChoice = xsdPart as XmlSchemaChoice; 
                                   XmlSchemaParticle complexTypeParticle = complexType.ContentTypeParticle;
                                   XmlSchemaType complexTypeBase = complexType.BaseXmlSchemaType;
                                   XmlSchemaContentModel contentmodel = complexType.ContentModel;
                                   XmlSchemaType baseschemaType = null;
                                   bool complxAttributes = false;

                                   
                                  if (complexType.BaseXmlSchemaType != null)
                                  {
                                      // The base of the base is kept for the simple-content case,
                                      // where the inner base is the complex wrapper and the next
                                      // one the simple value type.
                                      baseschemaType = complexType.BaseXmlSchemaType.BaseXmlSchemaType;
                                 
                                  }
                                  XmlSchemaComplexContent comcontent;
                                  XmlSchemaSimpleContent simconent;
                                  if (contentmodel != null)
                                  {
                                      comcontent = contentmodel as XmlSchemaComplexContent;
                                      simconent= contentmodel as XmlSchemaSimpleContent;
                                  }
                                  else
                                  {
                                      comcontent = null;
                                      simconent = null;
                                  }
                                  XmlSchemaComplexContentExtension extensioncontent ;
                                  XmlSchemaSimpleContentExtension simpextensioncontent;
                                  // Finds the extension element of either complex or simple
                                  // content, so attributes declared in that extension can be read
                                  // later.
                                  if (comcontent != null)
                                  {
                                      extensioncontent  = comcontent.Content as XmlSchemaComplexContentExtension;
                                      simpextensioncontent = null;
                                  }
                                  else if (simconent != null)
                                  {
                                       simpextensioncontent = simconent.Content as XmlSchemaSimpleContentExtension;
                                       extensioncontent = null;
                                  }
                                  else
                                  {
                                      simpextensioncontent = null;
                                      extensioncontent = null;
                                  }

                                  // complxAttributes decides whether the loop breaks right after
                                  // the content is parsed or first goes on to read the extension's
                                  // attributes.
                                  if (extensioncontent != null)
                                  {
                                      if (extensioncontent.Attributes.Count > 0)
                                      {
                                          complxAttributes = true;
                                      }
                                  }
                                  else if (simpextensioncontent != null && simpextensioncontent.Attributes.Count>0)
                                  {
                                             complxAttributes = true;
                                  }
                                      
                                   // When the type's own particle is not a sequence, the compiled
                                   // content particle, which includes inherited content, is tried
                                   // next.
                                   if(complxTypeSeq == null)
                                   {
                                       xsdPart = complexType.ContentTypeParticle;
                                       if (xsdPart != null)
                                       {
                                           complxTypeSeq = xsdPart as XmlSchemaSequence;
                                       }
                                   }
                                   if (complxTypeSeq == null)
                                   {
                                       // Last fallback: the sequence of the base complex type.
                                       // complexType now refers to the base type for the rest of
                                       // this item.
                                       complexType = complexTypeBase as XmlSchemaComplexType;
                                       if(complexType != null)
                                       {
                                           xsdPart = complexType.Particle;
                                           if (xsdPart != null)
                                           {
                                               complxTypeSeq = xsdPart as XmlSchemaSequence;
                                           }
                                       }
                                        // No sequence at all: a simple-content type is treated as
                                        // its underlying simple type, given a name when it has
                                        // none.
                                        if (complxTypeSeq == null)
                                       { 
                                           if (simpextensioncontent != null)
                                           {
                                              if (baseschemaType != null)
                                              {
                                                      stElement = baseschemaType as XmlSchemaSimpleType;
                                                      if (stElement.Name == null && complexTypeBase != null)
                                                      {
                                                          if (complexTypeBase.TypeCode == XmlTypeCode.None)
                                                          {
                                                              // A base without a specific type code gets the name
                                                              // "None", because that is what the XmlTypeCode.None
                                                              // value prints as.
                                                              stElement.Name = complexTypeBase.TypeCode.ToString();
                                                          }
                                                          else if (complexTypeBase.Name != null)
                                                          {
                                                              stElement.Name = complexTypeBase.Name;
                                                          }
                                                          else
                                                          {
                                                              stElement.Name = "";
                                                          }
                                                      }
                                                 
                                              }

                                           }
                                           else if (baseschemaType != null)
                                           {
                                                    stElement = baseschemaType as XmlSchemaSimpleType;
                                                   if (stElement.Name == null && complexTypeBase != null)
                                                   {
                                                       if (complexTypeBase.Name != null)
                                                       {
                                                           stElement.Name = complexTypeBase.Name;
                                                       }

                                                   }
                                           }
                                           
                                       }
                               
                                       
                                   }
                                   
                                   // A sequence replaces any earlier children of complex_param
                                   // with a fresh list.
                                   if (complxTypeSeq != null)
                                   {
                                       /* parsing sequence */
                                       bool subparamter_added = false;
                                       complex_param.Subsubparams = new List<subparam>();
                                       foreach (object param in complxTypeSeq.Items)
                                       {
                                           subparamter_added = false;
                                             // The method is called on complex_param itself, with
                                             // the local swappedurls list, and skips a child whose
                                             // type repeats an ancestor so recursive types do not
                                             // loop forever.
                                             if (!complex_param.IsChildParamSameAsParent(param, swappedurls))
                                             {
                                                 // ParseElements assigns the local parameters list as
                                                 // complex_param.Subsubparams, so the children gather
                                                 // in that list.
                                                 ParseElements(param, ref parameters, ref complex_param, ref subparamter_added, schemafile, swappedurls);
                                             }
                                       }
                                   }
                                   else if (complxTypeChoice != null)
                                   {
                                       // findChoice was just reset to 0, so the choice is named
                                       // like "Payment CHOICE1" for a parent called "Payment" when
                                       // it has no Id.
                                       findChoice = findChoice + 1;
                                       complex_param.Subsubparams = new List<subparam>();
                                       setsubparam(complxTypeChoice, swappedurls, schemafile, ref parameters, ref complex_param, findChoice);
                                   }
                                   else if ((stElement)!=null)
                                   {
                                     bool param_subsubparamadded_from_complex_type = false;
                                     param_found = true;
                                     XmlSchemaSimpleTypeContent stContent = stElement.Content;
                                     XmlSchemaSimpleTypeRestriction restrictionContent = stContent as XmlSchemaSimpleTypeRestriction;

                                     // An extension with a base type name or a named simple type
                                     // is first tried as a schema-backed type through
                                     // parsecomplexparam, then added as a native param if no
                                     // schema was found.
                                     if (((simpextensioncontent != null && simpextensioncontent.BaseTypeName != null)) || stElement.Name != null)
                                     {
                                           subparam currParam = new subparam(stElement, simpextensioncontent, paramtype.SIMPLE, complex_param);
                                           parsecomplexparam(ref currParam, ref parameters, ref param_subsubparamadded_from_complex_type, schemafile);
                                           if (!param_subsubparamadded_from_complex_type)
                                           {
                                               currParam.Ptype =paramtype.SIMPLE;
                                               addnativeparam(ref parameters, currParam);
                                               param_subsubparamadded_from_complex_type = true;
                                           }
                                       }
                                       else if (stElement.Name == complextype_name)
                                       {
                                           if (restrictionContent != null)
                                           {
                                               subparam currParam = new subparam(stElement, paramtype.SIMPLE, restrictionContent, complex_param);
                                               currParam.setParamRestrictions(restrictionContent);
                                               parsecomplexparam(ref currParam, ref parameters, ref param_subsubparamadded_from_complex_type, schemafile);
                                               if (!param_subsubparamadded_from_complex_type)
                                               {
                                                   if (currParam.RestrictionTypetoValues.ContainsKey(Restrictiontype.Enumeration))
                                                   {
                                                       currParam.Ptype = paramtype.SIMPLE;
                                                       addenumparam(ref parameters, currParam);
                                                       param_subsubparamadded_from_complex_type = true;
                                                   }
                                                   else
                                                   {
                                                       currParam.Ptype = paramtype.SIMPLE;
                                                       addnativeparam(ref parameters, currParam);
                                                       param_subsubparamadded_from_complex_type = true;
                                                   }
                                               }
                                           }
                                           if (param_subsubparamadded_from_complex_type)
                                           {
                                               complex_param.Subsubparams = parameters;
                                           }
                                       }
                                         // The child list is set a second time after both branches
                                         // so that either branch's result ends up in Subsubparams.
                                         if (param_subsubparamadded_from_complex_type)
                                         {
                                             complex_param.Subsubparams = parameters;						
                                         }
                                   }
                                   else if(complexTypeParticle != null)
                                   {
                                       /*Parsing for unregonized tag 
                                       <xsd:complexType name="chequeType">
                                           <xsd:complexContent>
                                               <xsd:extension base="tns:transactionType">
                                                   <xsd:sequence>
                                                       <xsd:element name="tellerName" type="xsd:string"/>
                                                       <xsd:element name="clearingDate" type="xsd:date"/>
                                                       <xsd:element name="accountName" type="xsd:string"/>
                                                       <xsd:element name="routingNumber" type="xsd:string"/>
                                                   </xsd:sequence>
                                               </xsd:extension>
                                           </xsd:complexContent>
                                      </xsd:complexType>*/

                                        XmlSchemaSequence contentTypeSequence = complexTypeParticle as XmlSchemaSequence;
                                         // Children named like complex_param become COMPLEX params
                                         // tied to it; every other element goes through
                                         // setsubparam.
                                         if (complexTypeBase.Name != null)
                                         {
                                           complex_param.Subsubparams = new List<subparam>();
                                           foreach (XmlSchemaObject xsdObj in contentTypeSequence.Items)
                                           {
                                               XmlSchemaElement childschemaElement = xsdObj as XmlSchemaElement;
                                               if (childschemaElement != null)
                                               {
                                                   if (childschemaElement.Name == complex_param.Name)
                                                   {
                                                       subparam currchildsubsubType = new subparam(childschemaElement, paramtype.COMPLEX, complex_param);
                                                       
                                                       if (currchildsubsubType.Minoccurs != null && System.Convert.ToInt32(currchildsubsubType.Minoccurs) != 1 && currchildsubsubType.Maxoccurs != null && System.Convert.ToInt32(currchildsubsubType.Minoccurs) != 1)
                                                       {
                                                           wrapperParam wrapperparam = new wrapperParam(currchildsubsubType);
                                                           parameters.Add(wrapperparam);
                                                       }
                                                       else
                                                           parameters.Add(currchildsubsubType);

                                                      complex_param.Subsubparams = parameters;
                                                   }
                                                   else
                                                   {
                                                       setsubparam(childschemaElement,swappedurls, schemafile, ref parameters, ref complex_param);
                                                   }
                                               }
                                           }
                                         }
                                   }

                                   // Without extension attributes the matched type is finished and
                                   // the item scan stops.
                                   if(!complxAttributes)
                                   {
                                       /*complete the rest of the parsing and return */
                                         break;
                                   }

                                   // Each extension attribute is added as a child of
                                   // complex_param, using the same three-way test as elements:
                                   // foreign namespace, built-in type or reference.
                                   if (extensioncontent != null)
                                   {
                                       foreach (XmlSchemaObject attributes in extensioncontent.Attributes)
                                       {
                                           XmlSchemaAttribute attribute = attributes as XmlSchemaAttribute;
                                        #region RegEx
                                           Regex r = new Regex("www.w3.org", RegexOptions.IgnoreCase);
                                       #endregion
                                        bool param_subsubparamadded_from_complex_type =false;
                                           // An attribute typed in a non-built-in namespace is
                                           // resolved as a complex param through its schema.
                                           if ((attribute.SchemaTypeName.Namespace.Length > 1) && (!r.IsMatch(attribute.SchemaTypeName.Namespace.ToString())))
                                           {
                                               
                                               subparam currentParam = new subparam();
                                               currentParam.Ptype = paramtype.COMPLEX;
                                               currentParam.Name = attribute.Name;
                                               currentParam.Type = attribute.SchemaTypeName.Name;
                                               currentParam.Nspace = attribute.SchemaTypeName.Namespace.ToString();
                                               /*if used for reference */
                                               parsecomplexparam(ref currentParam,ref parameters, ref param_subsubparamadded_from_complex_type, schemafile);
                                           }
                                           else
                                           { 
                                            // A named attribute with a type is treated as simple;
                                            // when parsecomplexparam finds no schema for it, it
                                            // falls back to a typed native param.
                                            if ((attribute.Name != null) )
                                            {
                                               if ((attribute.SchemaTypeName.Name.Length >0) || (attribute.AttributeSchemaType != null))
                                               {

                                                   subparam baseparam = new subparam(attribute, paramtype.SIMPLE, complex_param);
                                               parsecomplexparam(ref baseparam, ref parameters, ref param_subsubparamadded_from_complex_type, schemafile);
                                               if (!param_subsubparamadded_from_complex_type)
                                               {
                                                     baseparam.Ptype = paramtype.SIMPLE;
                                                     addnativeparam(ref parameters, baseparam);
                                                     param_subsubparamadded_from_complex_type = true;
                                               }
                                               }
                                            }
                                           else if (attribute.RefName != null )
                                               {

                                                   subparam refParameter = new subparam();
                                                   refParameter.Ptype = paramtype.COMPLEX;
                                                   refParameter.Name = attribute.RefName.Name;
                                                   refParameter.Type = attribute.RefName.Name;
                                                   refParameter.Nspace = attribute.RefName.Namespace.ToString();
                                                   /*if used for reference */
                                                   parsecomplexparam(ref refParameter, ref parameters, ref param_subsubparamadded_from_complex_type, schemafile);

                                               }
                

                                           }
                                           // The shared list is reassigned after every attribute,
                                           // so complex_param ends with all attributes added so
                                           // far.
                                           if (param_subsubparamadded_from_complex_type)
                                           {
                                               
                                               complex_param.Subsubparams = parameters;
                                            }

                                       }
                                   }
                                   else if (simpextensioncontent != null)
                                   {
                                       foreach (XmlSchemaObject attributes in simpextensioncontent.Attributes)
                                       {
                                           XmlSchemaAttribute attribute = attributes as XmlSchemaAttribute;
                                        #region RegEx
                                           Regex r = new Regex("www.w3.org", RegexOptions.IgnoreCase);
                                       #endregion
                                        bool param_subsubparamadded_from_complex_type =false;
                                        if ((attribute.SchemaTypeName.Namespace.Length > 1) && (!r.IsMatch(attribute.SchemaTypeName.Namespace.ToString())))
                                        {
                                               
                                               subparam currentParam = new subparam();
                                               currentParam.Ptype = paramtype.COMPLEX;
                                               currentParam.Name = attribute.Name;
                                               currentParam.Type = attribute.SchemaTypeName.Name;
                                               currentParam.Nspace = attribute.SchemaTypeName.Namespace.ToString();
                                               string curr_schema = "";
                                               wsdlSchemas.setSchemaReference(ref currentParam, ref curr_schema);
                                               // A known schema file is parsed directly and the
                                               // param added; otherwise parsecomplexparam searches
                                               // further or asks the user.
                                               if (currentParam.Xsdref != null)
                                               {
                                                   //Retrive Schema in All Schemas
                                                   parsexmlschema(currentParam.Xsdref, attribute.SchemaTypeName.Namespace.ToString(), currentParam.Type, ref currentParam);
                                                   param_subsubparamadded_from_complex_type = true;
                                                   if (currentParam.Minoccurs != null && System.Convert.ToInt32(currentParam.Minoccurs) != 1 && currentParam.Maxoccurs != null && System.Convert.ToInt32(currentParam.Minoccurs) != 1)
                                                   {
                                                       wrapperParam wrapperparam = new wrapperParam(currentParam);
                                                       parameters.Add(wrapperparam);
                                                   }
                                                   else
                                                       parameters.Add(currentParam);
                                               }
                                               else
                                               {
                                                   parsecomplexparam(ref currentParam, ref parameters, ref param_subsubparamadded_from_complex_type, schemafile);
                                               }
                                           }
                                           else
                                           { 
                                            if ((attribute.Name != null) )
                                            {
                                               if ((attribute.SchemaTypeName.Name.Length >0)||(attribute.AttributeSchemaType != null))
                                               {

                                                   subparam baseparam = new subparam(attribute, paramtype.SIMPLE, complex_param);
                                                   parsecomplexparam(ref baseparam, ref parameters, ref param_subsubparamadded_from_complex_type, schemafile);
                                                   if (!param_subsubparamadded_from_complex_type)
                                                   {
                                                       baseparam.Ptype = paramtype.SIMPLE;
                                                       addnativeparam(ref parameters, baseparam);
                                                       param_subsubparamadded_from_complex_type = true;
                                                   }
                                               }
                                            }
                                           else if (attribute.RefName != null )
                                               {

                                                   subparam refParameter = new subparam();
                                                   refParameter.Ptype = paramtype.COMPLEX;
                                                   refParameter.Name = attribute.RefName.Name;
                                                   refParameter.Type = attribute.RefName.Name;
                                                   refParameter.Nspace = attribute.RefName.Namespace.ToString();
                                                   /*if used for reference */
                                                   parsecomplexparam(ref refParameter, ref parameters, ref param_subsubparamadded_from_complex_type, schemafile);
                                                   

                                                }
                
                                           }
                                           if (param_subsubparamadded_from_complex_type)
                                           {
                                               complex_param.Subsubparams = parameters;
                                             }

                                       }
                                   }
               
                                   // Ends the item scan once the matching complex type has been
                                   // handled, with or without attributes.
                                   break;
                               }
                           }
                    #endregion
                    #region If is a simple type
                           else if(stElement!= null)
                           {
                               bool param_subsubparamadded_from_complex_type = false;
                                 if (stElement.Name == complextype_name)
                                 {
                                     param_found = true;
                                     XmlSchemaSimpleTypeContent stContent = stElement.Content;
                                     XmlSchemaSimpleTypeRestriction restrictionContent = stContent as XmlSchemaSimpleTypeRestriction;
                                     if (restrictionContent != null)
                                     {

                                         subparam currParam = new subparam(stElement, paramtype.SIMPLE, restrictionContent, complex_param);
                                         currParam.setParamRestrictions(restrictionContent);                                                    
                                         // parsecomplexparam is tried first in case the simple
                                         // type's namespace maps to another schema file; the
                                         // native fallback follows only if it added nothing.
                                         parsecomplexparam(ref currParam, ref parameters, ref param_subsubparamadded_from_complex_type, schemafile);
                                         if (!param_subsubparamadded_from_complex_type)
                                         {
                                             if (currParam.RestrictionTypetoValues.ContainsKey(Restrictiontype.Enumeration))
                                             {
                                                 currParam.Ptype =paramtype.SIMPLE;
                                                 addenumparam(ref parameters, currParam);
                                                 param_subsubparamadded_from_complex_type = true;
                                             }
                                             else
                                             {
                                                 currParam.Ptype =paramtype.SIMPLE;
                                                 addnativeparam(ref parameters, currParam);
                                                 param_subsubparamadded_from_complex_type = true;
                                             }
                                         }
                                     }
                                     if (param_subsubparamadded_from_complex_type)
                                     {
                                         complex_param.Subsubparams = parameters;
                                     }

                                    
                                 }
                           }
                    #endregion
                       }
                   }
                   catch (Exception e)
                   {
                       // An error ends this schema's item scan; the element search below still
                       // runs for the same schema.
                       Logger.Instance.LogError(string.Format("Parse Issue " + e.Message + " '{0}'", this.GetType().Name));
                   }

       

       
                   try
                   {
                       /* Search for schemaelement */
                       if (!param_found)
                       {
                           foreach (object part in schema.Items)
                           {
                               XmlSchemaElement childElement = part as XmlSchemaElement;
                               if (childElement != null)
                               {
                                   if (childElement.Name == complextype_name)
                                   {
                                       param_found = true;
                                       // The new param gets complex_param as its parent so
                                       // ancestor checks can walk up from it.
                                       subparam currentParam = new subparam(childElement,paramtype.COMPLEX,complex_param);

                                       // setsubparam fills parameters and assigns it as
                                       // currentParam.Subsubparams when anything is added.
                                       setsubparam(childElement, swappedurls, schemafile, ref parameters, ref currentParam);
                                       

                                       // When the element has the same name as the param being
                                       // filled, the first built entry of the same name takes the
                                       // param's place.
                                       if (complex_param.Name == complextype_name)
                                       {
                                           int findchild = 0;
                                           if (parameters.Count > 0)
                                           {
                                               if (parameters[0].Name == complextype_name)
                                               {
                                                   foreach (subparam nxtsubparam in parameters)
                                                   {
                                                       if (findchild == 0)
                                                       {
                                                           // complex_param is passed by ref, so the caller's
                                                           // variable now points to this entry; removing it
                                                           // from the list stops it from becoming its own
                                                           // child.
                                                           complex_param = nxtsubparam;
                                                           parameters.RemoveAt(0);
                                                           findchild = findchild + 1;
                                                           break;
                                                       }
                                                   }

                                               }
                           
                                           }
                                       }
                                       // Whatever remains becomes the children, for example [A, B]
                                       // with A replacing complex_param leaves A.Subsubparams as
                                       // [B].
                                       if (parameters.Count > 0)
                                       {
                                           complex_param.Subsubparams = parameters;
                                       }
                                   }                                            
                               }
                               
                           }

                       }
                   }
                   catch (Exception e)
                   {
                       Logger.Instance.LogError(string.Format("Parse Issue " + e.Message + " '{0}'", this.GetType().Name));
                   }
               }
           }
        
        }

        /// <summary>
        /// This is case of child of complex type has schema type string/integer as type
        /// e.g. if schma compexType with 
        /// <xsi: element name="param" type="integer".>
        /// The parameters for the particular subsubparams have to be set with the correct values.
        /// </summary>
        private void setsubparam(XmlSchemaElement childElement,List<string> schema_urls, string schemafile, ref List<subparam> parameters, ref subparam complex_param)
        {
            try
            {
                if (childElement != null)
                {
                    bool subparamter_added = false;
                    /*Check for abstract type */
                    if (schemaParseCheck(ref childElement, ref parameters,schemafile,schema_urls, complex_param))
                    {
                         subparamter_added = true;
                    }
                    else
                    {
                        if (childElement.Name != null)
                        {
                            // A named element with a type name starts as SIMPLE and is promoted to
                            // COMPLEX by parsecomplexparam if a schema file exists for its
                            // namespace.
                            if (childElement.SchemaTypeName.Name.Length > 0)
                            {
                                subparam baseparam = new subparam(childElement, paramtype.SIMPLE);
                                parsecomplexparam(ref baseparam, ref parameters, ref subparamter_added, schemafile);
                                // No schema file was found, so the element is treated as a
                                // built-in type; unknown type names are dropped by addnativeparam.
                                if (!subparamter_added)// Not a base param. Switching to simple param/
                                {
                                    baseparam.Ptype = paramtype.SIMPLE;
                                    addnativeparam(ref parameters, baseparam);
                                    subparamter_added = true;
                                }

                            }
                            else if (childElement.ElementSchemaType != null)
                            {

                                /*This is if child param is a simple typecode*/
                                XmlSchemaComplexType tType = childElement.ElementSchemaType as XmlSchemaComplexType;
                                XmlSchemaSimpleType stType = childElement.ElementSchemaType as XmlSchemaSimpleType;
                                if (stType != null)
                                {
                                    subparam baseparam = new subparam();
                                    baseparam.Ptype = paramtype.SIMPLE;
                                    baseparam.Name = childElement.Name;
                                    // Type codes print capitalised, for example "String", while
                                    // addnativeparam matches lowercase names such as "string", so
                                    // these values reach its default case.
                                    baseparam.Type = childElement.ElementSchemaType.TypeCode.ToString();
                                    baseparam.Minoccurs = childElement.MinOccurs.ToString();
                                    baseparam.Maxoccurs = childElement.MaxOccurs.ToString();
                                    parsecomplexparam(ref baseparam, ref parameters, ref subparamter_added, schemafile);
                                    if (!subparamter_added)// Not a base param. Switching to simple param/
                                    {
                                        baseparam.Ptype = paramtype.SIMPLE;
                                        addnativeparam(ref parameters, baseparam);
                                        subparamter_added = true;
                                    }
                                }
                                else if (tType != null)
                                {

                                    XmlSchemaParticle childSchema = tType.Particle;
                                    XmlSchemaSequence childSequence = childSchema as XmlSchemaSequence;
                                    // An anonymous complex type takes the name of the param being
                                    // filled as its type name.
                                    complex_param.Type = complex_param.Name;
                                    if (childSequence != null)
                                    {
                                        // The sequence's children go into parameters, which
                                        // ParseElements assigns as complex_param.Subsubparams.
                                        complex_param.Subsubparams = new List<subparam>();
                                        foreach (object childpart in childSequence.Items)
                                        {
                                            ParseElements(childpart, ref parameters, ref complex_param, ref subparamter_added, schemafile, schema_urls);
                                        }
                                    }
                                }
                                else
                                {
                                    // Anything other than a simple or complex compiled type is
                                    // only logged.
                                    Logger.Instance.LogError(string.Format("Parse Issue " + childElement.ElementSchemaType.Name + " Unknown Schema Type '{0}'", this.GetType().Name));
                                }
                            }
                        }
                        else if (childElement.RefName != null)
                        {
                            subparam refParameter = new subparam();
                            refParameter.Ptype = paramtype.COMPLEX;
                            refParameter.Name = childElement.RefName.Name;
                            refParameter.Type = childElement.RefName.Name;
                            refParameter.Nspace = childElement.RefName.Namespace.ToString();
                            refParameter.Minoccurs = childElement.MinOccurs.ToString();
                            refParameter.Maxoccurs = childElement.MaxOccurs.ToString();
                            parsecomplexparam(ref refParameter, ref parameters, ref subparamter_added, schemafile);
            
                        }
                    }

                    /*Check for XmlSchemaSequence or XmlSchemaElement or XmlSchemaSimple Type */
                    if (subparamter_added)
                    {

                        complex_param.Subsubparams = parameters;
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Instance.LogError(string.Format("Parse Issue " + e.Message + " '{0}'", this.GetType().Name));
            }
        }
        /// <summary>
        /// Builds one choiceParam for an xs:choice, with one alternative per sequence or element in
        /// it, and adds it to parameters.
        /// </summary>
        private void setsubparam(XmlSchemaChoice childChoice, List<string> schema_urls, string schemafile, ref List<subparam> parameters, ref subparam complex_param, int choice_cnt)
        { 
             XmlSchemaSet schemaSet = new XmlSchemaSet();
             // Adding with a null namespace takes the target namespace from the file; a missing
             // file throws from here, outside the try block.
             schemaSet.Add(null, schemafile);
             try
             {
                 schemaSet.Compile();
             }
             catch (Exception e)
             {
                 Logger.Instance.LogWarning(string.Format("Parse Issue " + e.Message + " Continue at risk '{0}'", this.GetType().Name));
             }
           XmlSchema schema = null;
           foreach (XmlSchema xschema in schemaSet.Schemas())
           {
               schema = xschema;
               // As in parsexmlschema, only the schema whose file name matches schemafile is used;
               // imported schemas pulled in by compiling are skipped.
               string schemaurl = schema.SourceUri.Substring(schema.SourceUri.LastIndexOf("/") + 1);
               string fileurl = schemafile.Substring(schemafile.LastIndexOf("\\") + 1);
               if (schemaurl == fileurl)
               {
                   choiceParam choiceparam = new choiceParam();
                   choiceparam.Ptype = paramtype.CHOICE;

                   bool subparamter_added= false;

                   #region Formatting Choice into name
                   // The choice is named by its Id when present, else by its parent and counter
                   // such as "Payment CHOICE1", else "UKNOWN CHOICE1".
                   if (childChoice.Id != null)
                   {
                       choiceparam.Name = childChoice.Id;
                       choiceparam.Type = "CHOICE";
                       choiceparam.Nspace = schema.TargetNamespace;

                   }
                   else if (complex_param.Name != null)
                   {
                       choiceparam.Name = complex_param.Name + " CHOICE" + choice_cnt.ToString();
                       choiceparam.Type = "CHOICE";
                       choiceparam.Nspace = schema.TargetNamespace;
                   }
                   else
                   {
                       choiceparam.Name = "UKNOWN CHOICE" + choice_cnt.ToString();
                       choiceparam.Type = "CHOICE";
                       choiceparam.Nspace = schema.TargetNamespace;
                   }
                   #endregion 
                   choiceparam.ChoicesList = new List<subparam>();

                   // Element alternatives are added straight to ChoicesList through tmp.
                   List<subparam> tmp = choiceparam.ChoicesList;

                   int choicecnt = 0;
                   foreach (XmlSchemaObject childchoice in childChoice.Items)
                   {

                       choicecnt = choicecnt + 1;
                       XmlSchemaSequence childChoiceSequence = childchoice as XmlSchemaSequence;
                       XmlSchemaElement choiceElement = childchoice as XmlSchemaElement;
                       // A sequence alternative becomes one CHOICESEQUNCE entry whose children
                       // come from its own elements.
                       if (childChoiceSequence != null)
                       {
                           subparam currentParam = new subparam();
                           List<subparam> sequenceParams = new List<subparam>();
                           if(childChoiceSequence.Id != null)
                           {
                               // Sequences are numbered by their position among all alternatives,
                               // so the second alternative without an Id is "ChoiceSequence2".
                               currentParam.Name = childChoiceSequence.Id.ToString() + " ChoiceSequence" + choicecnt.ToString(); // Do some formatting on Choices and add as field
                           }
                           else
                           {
                               currentParam.Name = "ChoiceSequence" + choicecnt.ToString();
                           }
                           foreach (XmlSchemaObject xsdObj in childChoiceSequence.Items)
                           {
                               // ParseElements assigns sequenceParams as
                               // currentParam.Subsubparams.
                               ParseElements(xsdObj, ref sequenceParams, ref currentParam, ref subparamter_added, schemafile, schema_urls);
                                   
                           }
                           currentParam.Ptype = paramtype.CHOICESEQUNCE;
                           choiceparam.ChoicesList.Add(currentParam);
                       }
                       else if(choiceElement != null)
                       {
                           subparam currentParam = new subparam();
                           // The element alternative is added to tmp, which is ChoicesList; the
                           // throwaway currentParam only receives that list as its children.
                           setsubparam(choiceElement, schema_urls, schemafile, ref tmp, ref currentParam);
                           // tmp is ChoicesList itself, so the alternatives before this one stay.
                           choiceparam.ChoicesList = tmp;
                       }

                   }
                   // Now that the choices List has been populated. formate a string to display the choices.
                   choiceparam.FillFormatedChoiceListStr();

                    subparamter_added = true;
                    // Same occurrence test as elsewhere, applied to the choice param, whose bounds
                    // are not set in this method.
                    if (choiceparam.Minoccurs != null && System.Convert.ToInt32(choiceparam.Minoccurs) != 1 && choiceparam.Maxoccurs != null && System.Convert.ToInt32(choiceparam.Minoccurs) != 1)
                    {
                        wrapperParam wrapperparam = new wrapperParam(choiceparam);
                        parameters.Add(wrapperparam);
                    }
                    else
                        parameters.Add(choiceparam);

                   

                   // subparamter_added was set just above, so the list is always assigned as
                   // complex_param's children here.
                   if (subparamter_added)
                   {
                       complex_param.Subsubparams = parameters;
                   }      
               }
           }
        }
        /// <summary>
        /// Handles one item of a sequence, either an element or a nested choice, appends the
        /// resulting params to parameters and, when an element was handled and complex_param is not
        /// null, makes parameters complex_param's child list and sets paramter_added.
        /// </summary>
        public void ParseElements(object part, ref List<subparam> parameters, ref subparam complex_param,ref bool paramter_added,string schemafile,List<string> schema_urls)
        {
            XmlSchemaElement childElement = part as XmlSchemaElement;

            XmlSchemaChoice childChoice = part as XmlSchemaChoice;
            // Local to this call, so each nested choice reaching here is numbered 1.
            int findChoice = 0;
            if (childElement != null)
            {
                bool subparamter_added = false;
                // Abstract and foreign-namespace element types are resolved through
                // schemaParseCheck; the branches below handle the rest.
                if (schemaParseCheck(ref childElement, ref parameters, schemafile, schema_urls, complex_param))
                {
                    subparamter_added = true;
                }
                else
                {
                    #region Handling Schema Related Params
                    if (childElement.Name != null)
                    {
                        // A named element with a type name is added as a typed native param;
                        // unknown type names are dropped by addnativeparam but still count as
                        // added.
                        if (childElement.SchemaTypeName.Name.Length > 0)
                        {
                            subparam baseparam = new subparam(childElement, paramtype.NATIVE);
                            addnativeparam(ref parameters, baseparam);
                            subparamter_added = true;
                        }
                        else if (childElement.ElementSchemaType != null)
                        {
                            XmlSchemaComplexType tType = childElement.ElementSchemaType as XmlSchemaComplexType;
                            XmlSchemaSimpleType stType = childElement.ElementSchemaType as XmlSchemaSimpleType;
                            // An anonymous simple type becomes a native param typed by its type
                            // code.
                            if ((stType != null) && (stType.Name == null))
                            {
                                subparam baseparam = new subparam();
                                baseparam.Ptype = paramtype.NATIVE;
                                baseparam.Name = childElement.Name;
                                baseparam.Type = childElement.ElementSchemaType.TypeCode.ToString();
                                baseparam.Minoccurs = childElement.MinOccurs.ToString();
                                baseparam.Maxoccurs = childElement.MaxOccurs.ToString();
                                addnativeparam(ref parameters, baseparam);
                                subparamter_added = true;
                            }
                            else if (tType != null)
                            {
                                subparam currentParam = new subparam();
                                currentParam.Ptype = paramtype.COMPLEX;
                                currentParam.Name = childElement.Name;
                                currentParam.Type = childElement.Name;
                                currentParam.Minoccurs = childElement.MinOccurs.ToString();
                                currentParam.Maxoccurs = childElement.MaxOccurs.ToString();
                                // Set before the children are parsed, so the nested param is added
                                // below whenever it has a sequence.
                                subparamter_added = true;
                                List<subparam> tmp = new List<subparam>();
                                XmlSchemaParticle childSchema = tType.Particle;

                                XmlSchemaSequence childSequence = childSchema as XmlSchemaSequence;
                                if (childSequence != null)
                                {
                                    currentParam.Subsubparams = new List<subparam>();
                                    foreach (object subchildpart in childSequence.Items)
                                    {
                                        ParseElements(subchildpart, ref tmp, ref currentParam, ref subparamter_added, schemafile, schema_urls);
                                    }
                                    if (subparamter_added)
                                    {
                                        if (currentParam.Minoccurs != null && System.Convert.ToInt32(currentParam.Minoccurs) != 1 && currentParam.Maxoccurs != null && System.Convert.ToInt32(currentParam.Minoccurs) != 1)
                                        {
                                            wrapperParam wrapperparam = new wrapperParam(currentParam);
                                            parameters.Add(wrapperparam);
                                        }
                                        else
                                            parameters.Add(currentParam);
                                    }
                                }
                            }
                            else
                            {
                                // A named compiled simple type with no type name reaches here and
                                // only shows a message.
                                MessageBox.Show("Unknown schema type");
                            }
                        }
                    }
                    else if (childElement.RefName != null)
                    {

                        subparam refParameter = new subparam();
                        refParameter.Ptype = paramtype.COMPLEX;
                        refParameter.Name = childElement.RefName.Name;
                        refParameter.Type = childElement.RefName.Name;
                        refParameter.Nspace = childElement.RefName.Namespace.ToString();
                        parsecomplexparam(ref refParameter, ref parameters, ref subparamter_added, schemafile);
                       
                    }
                    #endregion
                }
                
                // The caller's list becomes the parent's children and the caller's flag is raised
                // only when this element added something.
                if (subparamter_added)
                {
                    if (complex_param != null)
                    {
                        complex_param.Subsubparams = parameters;
                        paramter_added = true;
                    }
                }
            }
            else if (childChoice != null)
            {
                findChoice= findChoice + 1;
                setsubparam(childChoice, schema_urls, schemafile, ref parameters, ref complex_param,findChoice);
            }
        }
        /// <summary>
        /// Resolves elements whose type is abstract or lives outside the built-in namespaces
        /// through schema files; returns true only when the element was added to parameters.
        /// </summary>
        private bool schemaParseCheck(ref XmlSchemaElement subchildElement, ref List<subparam> parameters,string schemafile,List<string> schema_urls, subparam parentSubparam)
        {
            #region RegEx
            Regex r = new Regex("www.w3.org", RegexOptions.IgnoreCase);
            #endregion
            bool param_added = false;
            // Uses the compiled element type, so an uncompiled schema leaves this null and the
            // abstract test false.
            XmlSchemaComplexType schemaElementtype = subchildElement.ElementSchemaType as XmlSchemaComplexType;
            bool tmp_abstract_base =false;
            if (schemaElementtype != null)
            {
                tmp_abstract_base = schemaElementtype.IsAbstract;
            }
            // Abstract types from built-in or empty namespaces add nothing here and return false.
            if ((tmp_abstract_base) /*Processing base types  */)
            {
                if ((subchildElement.SchemaTypeName.Namespace.Length > 1) && (!r.IsMatch(subchildElement.SchemaTypeName.Namespace.ToString())))
                {
                    subparam currentParam = new subparam(subchildElement, paramtype.ABSTRACT);
                    string curr_schema = "";
                    wsdlSchemas.setSchemaReference(ref currentParam, ref curr_schema);
                    // A found schema is parsed directly but the ABSTRACT param is not added to
                    // parameters and false is returned, so the caller goes on to handle the
                    // element itself.
                    if (currentParam.Xsdref != null)
                    {
                        parsexmlschema(currentParam.Xsdref, subchildElement.SchemaTypeName.Namespace.ToString(), currentParam.Type, ref currentParam);
                    }
                    else
                    {
                        // Without a known schema file, parsecomplexparam searches further and may
                        // ask the user; its result sets the returned flag.
                        parsecomplexparam(ref currentParam, ref parameters, ref param_added, schemafile);
                    }
                }
            }
            else if ((subchildElement.SchemaTypeName.Namespace.Length > 1) && (!r.IsMatch(subchildElement.SchemaTypeName.Namespace.ToString())))
            {
                subparam currentParam = new subparam(subchildElement, paramtype.COMPLEX, parentSubparam);
                string curr_schema = "";
                wsdlSchemas.setSchemaReference(ref currentParam, ref curr_schema);
                /*Retrive Schema in All Schemas */
                if ((subchildElement.SchemaTypeName.Namespace.ToString() == targetNS) || (currentParam.Xsdref != null))
                {
                    parsexmlschema(currentParam.Xsdref, subchildElement.SchemaTypeName.Namespace.ToString(),currentParam.Type, ref currentParam);

                    
                    param_added = true;
                    if (currentParam.Minoccurs != null && System.Convert.ToInt32(currentParam.Minoccurs) != 1 && currentParam.Maxoccurs != null && System.Convert.ToInt32(currentParam.Minoccurs) != 1)
                    {
                        wrapperParam wrapperparam = new wrapperParam(currentParam);
                        parameters.Add(wrapperparam);
                    }
                    else
                        parameters.Add(currentParam);
                   
                    
                }
                else
                {
                    // Otherwise parsecomplexparam tries the current schema file and, failing that,
                    // asks the user.
                    parsecomplexparam(ref currentParam, ref parameters, ref param_added, schemafile);
                }
            }
            // True means the element is already in parameters and the caller must not add it
            // again.
            return param_added;
        }

        /// <summary>
        /// This Method is to loop through the schemas. If the schemas Complextype is extended on base typecode
        /// from another schema with a different target namespace.
        /// Eg.<xsi:complextype name="SMSMessage">
        ///		<xsi:complexContent>
        ///			<xsi:extension base="com:EntryMessage">
        ///				<xsi:sequence>
        ///					<xsi:element name="PublishDate" type="xsd:dateTime" />
        ///				</xsi:sequence>
        ///			</xsi:extension>
        ///		</xsi:complexContent>
        ///</xsi:complextype>
        ///	The base type is "com:EntryMessage " is retrieved from another schema with a target namepsace of com
        /// Sucn base types are retristerd to a global list of basetypes and will be subsituted during the validation 
        /// process
        /// This is to find all the base types,that are derived from another schema
        /// </summary>
        /// <param name="currentschema"> The current target namespaces schema in which the complextype are being extendd from 
        /// another schema</param>
        public void findderivedtypes(string currentschema)
        {
            // Scans one schema file for complex types that extend a base by complex content and
            // records each base with its derived types in baseparams; it needs baseparams to be
            // non-null.
            XmlSchemaSet schemaSet = new XmlSchemaSet();
            
            try
            {
                // Adding with a null namespace takes the target namespace from the file itself.
                schemaSet.Add(null, currentschema);
                schemaSet.Compile();
            }
            catch (Exception e)
            {
                // Read and compile errors are shown and the scan goes on. Compiled-only data may
                // then be missing.
                MessageBox.Show(e.Message.ToString() + " Will continue at risk");
            }
            XmlSchema schema = null;
            foreach (XmlSchema xschema in schemaSet.Schemas())
            {
                schema = xschema;
                string schemaurl = schema.SourceUri.Substring(schema.SourceUri.LastIndexOf("/") + 1);
                string fileurl = currentschema.Substring(currentschema.LastIndexOf("\\") + 1);
                // Only the schema loaded from currentschema is scanned, not the ones it imports.
                if (schemaurl == fileurl)
                {
                    foreach (object schemapart in schema.Items)
                    {
                        XmlSchemaComplexType complexType = schemapart as XmlSchemaComplexType;
                        bool  dericedtype_added = false;
                        if (complexType != null)
                        {
                            // Only complex content extensions are considered; restrictions and
                            // simple content are skipped.
                            XmlSchemaContentModel contentmodel = complexType.ContentModel;
                            if (contentmodel != null)
                            {
                                XmlSchemaContent xmlcontent = contentmodel.Content;
                                if (xmlcontent != null)
                                {
                                    XmlSchemaComplexContentExtension extensioncontent = xmlcontent as XmlSchemaComplexContentExtension;
                                    if (extensioncontent != null)
                                    {
                                        bool param_exists = false;
                                        // A base already recorded under the same name and
                                        // namespace receives the derived type instead of a new
                                        // base entry.
                                        foreach (subparam param in baseparams)
                                        {

                                            if ((param.Name == extensioncontent.BaseTypeName.Name) && (param.Nspace == extensioncontent.BaseTypeName.Namespace.ToString()))
                                            {
                                                dericedtype_added = true;
                                                if (param.DerivedList == null)
                                                {
                                                    param.DerivedList = new List<subparam>();
                                                }
                                                if (param.DerivedList != null)
                                                {
                                                    // A derived type already listed under this base is
                                                    // not added twice.
                                                    foreach (subparam derivedprm in param.DerivedList)
                                                    {
                                                        if ((derivedprm.Name == complexType.Name) && (derivedprm.Nspace == schema.TargetNamespace))
                                                        {
                                                            param_exists = true;
                                                            break;
                                                        }
                                                    }
                                                    if (!param_exists)
                                                    {
                                                        subparam derivedparam = new subparam();
                                                        derivedparam.Ptype = paramtype.COMPLEX;
                                                        derivedparam.Name = complexType.Name;
                                                        derivedparam.Type = complexType.Name;
                                                        derivedparam.Nspace = schema.TargetNamespace;
                                                        string tmp = "";
                                                        // setSchemaRef writes the known schema file for the
                                                        // namespace into tmp and reports whether one was
                                                        // found.
                                                        bool schema_found = Schema_Locations.setSchemaRef(derivedparam.Nspace, ref tmp);
                                                        if (schema_found)
                                                        {
                                                            derivedparam.Xsdref = tmp;
                                                        }
                                                        if (derivedparam.Xsdref != null)
                                                        {
                                                            parsexmlschema(derivedparam.Xsdref, derivedparam.Nspace, derivedparam.Type, ref derivedparam);
                                                        }
                                                        param.DerivedList.Add(derivedparam);
                                                        // Stops scanning baseparams once the derived type
                                                        // has been added to one base.
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                        // The base is not recorded yet, so it is created, resolved
                                        // from its own schema and stored with this first derived
                                        // type.
                                        if (dericedtype_added != true)
                                        {
                                            subparam new_parent_param = new subparam();
                                            new_parent_param.Ptype = paramtype.BASE;
                                            new_parent_param.Name = extensioncontent.BaseTypeName.Name;
                                            new_parent_param.Type = extensioncontent.BaseTypeName.Name;
                                            new_parent_param.Nspace = extensioncontent.BaseTypeName.Namespace.ToString();
                                            new_parent_param.DerivedList = new List<subparam>();
                                            string tmp = "";
                                            bool schema_found = Schema_Locations.setSchemaRef(new_parent_param.Nspace, ref tmp);
                                            if (schema_found)
                                            {
                                                new_parent_param.Xsdref = tmp;
                                            }
                                            // Parsing the base can mark it ABSTRACT, because
                                            // parsexmlschema changes a BASE param to ABSTRACT when
                                            // its type is abstract.
                                            if (new_parent_param.Xsdref != null)
                                            parsexmlschema(new_parent_param.Xsdref, new_parent_param.Nspace, new_parent_param.Type,ref new_parent_param);
                                            // Abstract bases are never stored, so each later type
                                            // extending the same abstract base repeats this lookup
                                            // and is not recorded.
                                            if (new_parent_param.Ptype != paramtype.ABSTRACT)
                                            {
                                                subparam derivedparam = new subparam();
                                                derivedparam.Ptype = paramtype.COMPLEX;
                                                derivedparam.Name = complexType.Name;
                                                derivedparam.Type = complexType.Name;
                                                derivedparam.Nspace = schema.TargetNamespace;
                                                tmp = "";
                                                schema_found = Schema_Locations.setSchemaRef(derivedparam.Nspace, ref tmp);
                                                if (schema_found)
                                                {
                                                    derivedparam.Xsdref = tmp;
                                                }
                                                if (derivedparam.Xsdref != null)
                                                {
                                                    parsexmlschema(derivedparam.Xsdref, derivedparam.Nspace, derivedparam.Type, ref derivedparam);
                                                }
                                                new_parent_param.DerivedList.Add(derivedparam);
                                                baseparams.Add(new_parent_param);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
           

        }

        #region Check if complexparam is a child element of parent/ith recurssion
        /// <summary>
        /// This method will check of the child parameter of a complexparam  is a child element of the same type
        /// of its original parent.
        /// Skipping this type of check is a cause for an infinite loop
        /// </summary>
        /// <param name="prt"> the xml schema object found at the <sequence> of need to check complextype </param>
        /// <param name="containingParam">the subparam we want to retrieve all associated child params to </param>
        /// <param name="schema_urls">the schema files to search when the namespace has no known schema</param>
        /// <returns></returns>
        public bool IsChildParamSameAsParent(object prt,subparam containingParam,List<string> schema_urls)
        {
            #region Private Properties

            XmlSchemaElement childElement = prt as XmlSchemaElement;


            XmlSchemaComplexType schemaElementtype = null;
            #region RegEx
            Regex r = new Regex("www.w3.org", RegexOptions.IgnoreCase);
            #endregion

            string schematypename = "";
            string curr_schema = "";
            bool isChild = false;
            #endregion

            if (childElement != null)
            {
                schemaElementtype = childElement.ElementSchemaType as XmlSchemaComplexType;
                // Only elements with a compiled complex type from a non-built-in namespace can
                // repeat an ancestor; every other item returns false.
                if ((schemaElementtype != null) && (childElement.SchemaTypeName.Namespace.Length > 1) && (!r.IsMatch(childElement.SchemaTypeName.Namespace.ToString())))
                {
                    schematypename = childElement.SchemaTypeName.Name;
                    
                    // If no schema file is recorded for the namespace, the known schema files are
                    // searched for one named after the namespace.
                    if(!Schema_Locations.setSchemaRef(childElement.SchemaTypeName.Namespace.ToString(), ref curr_schema))
                    {
                        /* check swapped schema*/
                      foreach(string xmlurl in schema_urls)
                      {
                        // For the namespace "urn:bank/account" the wanted name is "account.xsd",
                        // matching a URL equal to it or containing "\account.xsd"; a later match
                        // overwrites an earlier one and is recorded for the namespace.
                        int i = childElement.SchemaTypeName.Namespace.LastIndexOf("/");
                          if(childElement.SchemaTypeName.Namespace.Substring(i+1)+ ".xsd" == xmlurl || xmlurl.Contains("\\"+childElement.SchemaTypeName.Namespace.Substring(i+1) + ".xsd"))
                          {
                              curr_schema = xmlurl;
                              Schema_Locations.updateSchemaNsAssoc(childElement.SchemaTypeName.Namespace.ToString(),curr_schema);
                          }  
                      }
                    }

                    // The walk starts at the containing param's parent, not at the containing
                    // param itself.
                    if (containingParam.ParentParam != null)
                    {
                        subparam grandparent = containingParam.ParentParam;
                       while( grandparent!= null)
                        {
                            // An ancestor with the same type name from the same schema file means
                            // the child would expand a type already being expanded.
                            if ((grandparent.Type == schematypename) && (grandparent.Xsdref == curr_schema))
                            {
                                isChild = true;
                                break;
                            }
                             grandparent = grandparent.ParentParam;
                        }
                    }     
                }
            }
            return isChild;
        }
        #endregion
        

        #region Misc Methods
        /// <summary>
        /// Maps an XML Schema built-in type name to a typed param and appends it; any other name,
        /// including "int", which only getnativeparam handles, adds nothing and raises no error.
        /// </summary>
        private void addnativeparam(ref List<subparam> parameters, subparam baseparam)
        {
            switch (baseparam.Type)
            {
                case "boolean":
                    boolParam boolparam = new boolParam();
                    boolparam.setNativeParam(baseparam);
                    parameters.Add(boolparam);
                    break;
                case "decimal":
                    decimalParam decparam = new decimalParam();
                    decparam.setNativeParam(baseparam);
                    parameters.Add(decparam);
                    break;
                case "double":
                    doubleSubParam doublparam = new doubleSubParam();
                    doublparam.setNativeParam(baseparam);
                    parameters.Add(doublparam);
                    break;
                case "float":
                    floatParam floatparam = new floatParam();
                    floatparam.setNativeParam(baseparam);
                    parameters.Add(floatparam);
                    break;
                case "integer":
                    intSubParam intparam = new intSubParam();
                    intparam.setNativeParam(baseparam);
                    parameters.Add(intparam);
                    break;
                case "long":
                    longSubParam longparam = new longSubParam();
                    longparam.setNativeParam(baseparam);
                    parameters.Add(longparam);
                    break;
                // "short" values use the long param type.
                case "short":
                    longSubParam shortlongparam = new longSubParam();
                    shortlongparam.setNativeParam(baseparam);
                    parameters.Add(shortlongparam);
                    break;
                case "string":
                    stringSubParam stringparam = new stringSubParam();
                    stringparam.setNativeParam(baseparam);
                    parameters.Add(stringparam);
                    break;
                case "dateTime":
                    datetimeParam dtparam = new datetimeParam();
                    dtparam.setNativeParam(baseparam);
                    parameters.Add(dtparam);
                    break;
                // "date" and "dateTime" share one param type.
                case "date":
                    datetimeParam datetparam = new datetimeParam();
                    datetparam.setNativeParam(baseparam);
                    parameters.Add(datetparam);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Same mapping as addnativeparam, but returns the new param instead of appending it, and
        /// also accepts "int"; any other name returns null.
        /// </summary>
        private subparam getnativeparam(subparam baseparam)
        {
           subparam tmp = null;
            switch (baseparam.Type)
            {
                case "boolean":
                    tmp = new boolParam();
                    tmp.setNativeParam(baseparam);
                    return (tmp);
                case "decimal":
                    tmp = new decimalParam();
                    tmp.setNativeParam(baseparam);
                    return (tmp);
                case "double":
                    tmp = new doubleSubParam();
                    tmp.setNativeParam(baseparam);
                    return (tmp);
                case "float":
                    tmp = new floatParam();
                    tmp.setNativeParam(baseparam);
                    return (tmp);
                case "integer":
                    tmp = new intSubParam();
                    tmp.setNativeParam(baseparam);
                    return (tmp);
                case "int":
                    tmp = new intSubParam();
                    tmp.setNativeParam(baseparam);
                    return (tmp);
                case "long":
                    tmp = new longSubParam();
                    tmp.setNativeParam(baseparam);
                    return (tmp);
                case "short":
                    tmp = new longSubParam();
                    tmp.setNativeParam(baseparam);
                    return (tmp);
                case "string":
                    tmp = new stringSubParam();
                    tmp.setNativeParam(baseparam);
                    return (tmp);
                case "dateTime":
                    tmp = new datetimeParam();
                    tmp.setNativeParam(baseparam);
                    return (tmp);
                case "date":
                    tmp = new datetimeParam();
                    tmp.setNativeParam(baseparam);
                    return (tmp);

                default:
                    return (null);
            }
        }
        /// <summary>
        /// A param without a type name is skipped; otherwise an enumParam is built from it and its
        /// allowed values are set before it is added.
        /// </summary>
        private void addenumparam(ref List<subparam> parameters, subparam baseparam)
        {
            if (baseparam.Type != null)
            {
                enumParam enumparam = new enumParam();
                enumparam.setNativeParam(baseparam);
                enumparam.setpossibleVals();
                parameters.Add(enumparam);
            }
        }

        /// <summary>
        /// This Method is to parse complex type of schema.
        /// </summary>
        /// <param name="complexParam">The complex type to parse</param>
        /// <param name="parameters">the list of parameters found within the schema</param>
        /// <param name="subparamter_added">set when the complex type has been added to the parameters</param>
        /// <param name="curr_schema">The schema file to which the type belongs</param>
        public void parsecomplexparam(ref subparam complexParam, ref List<subparam> parameters, ref bool subparamter_added, string curr_schema)
        { 
           
            // Tries three ways to find a schema file for the param, in this order: the schema
            // lookup, the file currently being parsed, and finally a dialog asking the user.
            string schema_url = "";
            wsdlSchemas.setSchemaReference(ref complexParam, ref schema_url);
            // A path of one character or less counts as no schema found.
            if ((complexParam.Xsdref != null) && (complexParam.Xsdref.Length > 1))
            {
                // A type backed by a schema file is no longer treated as simple, so SIMPLE becomes
                // COMPLEX before it is parsed.
                if (complexParam.Ptype == paramtype.SIMPLE)
                    complexParam.Ptype = paramtype.COMPLEX;
                parsexmlschema(complexParam.Xsdref, complexParam.Nspace, complexParam.Type, ref complexParam);
                subparamter_added = true;
                if (complexParam.Minoccurs != null && System.Convert.ToInt32(complexParam.Minoccurs) != 1 && complexParam.Maxoccurs != null && System.Convert.ToInt32(complexParam.Minoccurs) != 1)
                {
                    wrapperParam wrapperparam = new wrapperParam(complexParam);
                    parameters.Add(wrapperparam);
                }
                else
                    parameters.Add(complexParam);
            }
            else 
            {
                // Second attempt: Schema_Locations matches the namespace against the schema
                // currently being parsed and writes the result into Xsdref, replacing any earlier
                // value.
                if (curr_schema != null)
                {
                    Schema_Locations.updateForCurrentSchemaNsAssoc(complexParam, curr_schema, ref schema_url);
                    complexParam.Xsdref = schema_url;
                }
                if ((complexParam.Xsdref != null) && (complexParam.Xsdref.Length > 1))
                {
                    if (complexParam.Ptype == paramtype.SIMPLE)
                        complexParam.Ptype = paramtype.COMPLEX;
                    parsexmlschema(complexParam.Xsdref, complexParam.Nspace, complexParam.Type, ref complexParam);
                    subparamter_added = true;
                    if (complexParam.Minoccurs != null && System.Convert.ToInt32(complexParam.Minoccurs) != 1 && complexParam.Maxoccurs != null && System.Convert.ToInt32(complexParam.Minoccurs) != 1)
                    {
                        wrapperParam wrapperparam = new wrapperParam(complexParam);
                        parameters.Add(wrapperparam);
                    }
                    else
                        parameters.Add(complexParam);
                        
                }
                else
                {
                    // SIMPLE and NATIVE params without a schema are left alone and
                    // subparamter_added stays unchanged, so callers can fall back to a native
                    // param.
                    if ((complexParam.Ptype != paramtype.SIMPLE) && (complexParam.Ptype != paramtype.NATIVE))
                    {

                        // No schema known for the namespace. Give option to select schema
                        WSDLInspector Inspector = new WSDLInspector();
                        // The chosen file is saved for the namespace so later params from it are
                        // found without asking again.
                        complexParam.Xsdref = Inspector.promptForSchema(complexParam.Nspace);
                        if (complexParam.Xsdref != null && complexParam.Xsdref.Length > 1)
                        {
                            if (complexParam.Ptype == paramtype.SIMPLE)
                            {
                                complexParam.Ptype = paramtype.COMPLEX;
                            }
                            Schema_Locations.updateSchemaNsAssoc(complexParam.Nspace, complexParam.Xsdref);
                            parsexmlschema(complexParam.Xsdref, complexParam.Nspace, complexParam.Type, ref complexParam);
                            subparamter_added = true;
                            if (complexParam.Minoccurs != null && System.Convert.ToInt32(complexParam.Minoccurs) != 1 && complexParam.Maxoccurs != null && System.Convert.ToInt32(complexParam.Minoccurs) != 1)
                            {
                                wrapperParam wrapperparam = new wrapperParam(complexParam);
                                parameters.Add(wrapperparam);
                            }
                            else 
                                parameters.Add(complexParam);
                        }
                        else
                        {
                            // When the user picks nothing, only a warning is shown; the param is
                            // not added and the flag stays unchanged.
                            MessageBox.Show("Unabale to Parse complex type " + complexParam.Type, "Parse Issue", MessageBoxButtons.OK,MessageBoxIcon.Warning);
                        }
                    }
                }
            }
           
        }
        #endregion
    }
}
