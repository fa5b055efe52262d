/*
 * Finds the schema files a WSDL depends on and supports checking a single value against a
 * simple-type restriction. getAllSchemas walks the imports of the WSDL's schema and turns each
 * schemaLocation into an absolute Windows path. It records that path in Fullschemaurls and
 * registers it with Schema_Locations by namespace, and setknownschemas then recurses through each
 * imported file's own imports; setSchemaReference later looks up a namespace's file from that
 * registry or from the collected list. Validation works through fixed files in the user's
 * application-data folder: createSchema or createScheamFromStr writes a test schema, createxml
 * writes a matching test document, parse validates one against the other, and tidyupparse deletes
 * both. Fullschemaurls must be assigned before any walk, since nothing here creates it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Xml.Linq;
using System.Xml;
using System.Xml.Schema;
using wsdlIT.Logging;
using wsdlIT.GLOBILIZATION;


namespace wsdlIT
{
    [Serializable]
    public class Schemas
    {
        /// <summary>
        /// Absolute paths of every schema found so far; duplicates are caught by exact string
        /// comparison only, so one file reached through differently spelled paths is listed more
        /// than once.
        /// </summary>
        List<string> fullschemaurls;

        public List<string> Fullschemaurls
        {
            get { return fullschemaurls; }
            set { fullschemaurls = value; }
        }

        /// <summary>
        /// Validation result shared by every instance, because the static ShowCompileErrors handler
        /// has no instance to write to; parse resets it to true before each run.
        /// </summary>
        private static bool isValid = true;

        #region Methods
        public Schemas()
        {
        
        }

        
        
        /// <summary>
        /// Handles only xs:import entries that have a schemaLocation; includes and redefines fail
        /// the cast and are skipped. Locations fall into three cases, tested in order: a bare file
        /// name, a path containing "..", and any other path containing "/". A location with a
        /// backslash but neither ".." nor "/" matches none of them and is ignored. Bare names and
        /// "/" paths resolve against the folder of startfilepath.
        /// </summary>
        public void getAllSchemas(XmlSchema xmlSchema, string startfilepath, string wsdlfilepath)
        {
           
            // The folder is everything up to the last backslash and keeps it, e.g.
            // C:\ws\svc.wsdl gives C:\ws\.
            int last = wsdlfilepath.LastIndexOf(@"\");
            // With no backslash in the path, last is -1 and the folder is an empty string.
            string path = wsdlfilepath.Substring(0, last + 1);

            // Setting the current directory affects the whole process, so any later relative path,
            // here or elsewhere, resolves against the WSDL folder.
            Environment.CurrentDirectory = path;
            
           

            int lastslash = startfilepath.LastIndexOf(@"\");
            // path2 is the folder of the schema being walked, with its trailing backslash, and is
            // the base for bare and "/" locations.
            string path2 = startfilepath.Substring(0, lastslash + 1);

            foreach (object include in xmlSchema.Includes)
            {
                XmlSchemaImport importSchema = include as XmlSchemaImport;

                if (importSchema != null)
                {
                    if (importSchema.SchemaLocation != null &&
                       !importSchema.SchemaLocation.Contains(@"\") &&
                       !importSchema.SchemaLocation.Contains(@"/"))
                    {
                        // A bare name is simply appended, e.g. types.xsd under C:\ws\ gives
                        // C:\ws\types.xsd.
                        if (!fullschemaurls.Contains(path2 + @"" + importSchema.SchemaLocation))
                        {


                            fullschemaurls.Add(path2 + @"" + importSchema.SchemaLocation);
                            Logger.Instance.LogInfo(string.Format("Adding Schema {0} to list '{1}'", path2 + @"" + importSchema.SchemaLocation, GetType().Name));
                        }

                        // Here the existence check and the recursion run even when the path was
                        // already listed, unlike in setknownschemas.
                        if (File.Exists(path2 + @"" + importSchema.SchemaLocation))
                        {
                            Schema_Locations.updateSchemaNsAssoc(importSchema.Namespace, path2 + @"" + importSchema.SchemaLocation);
                            // setknownschemas uses its second argument only to set the current
                            // directory, so passing startfilepath here makes the start file's
                            // folder current rather than the WSDL's.
                            setknownschemas(path2 + @"" + importSchema.SchemaLocation, startfilepath);
                        }
                        else
                        {
                            MessageBox.Show("Unable to find file " + path2 + @"" + importSchema.SchemaLocation);
                        }
                    }
                    else if (importSchema.SchemaLocation != null && importSchema.SchemaLocation.Contains(@".."))
                    {
                        string importLocation = importSchema.SchemaLocation.Replace("/", @"\");
                        
                        int positionfinder = 0;
                        int noofbackward = 0;
                        // fullpath starts as path2 without its trailing backslash, e.g. C:\ws\sub\
                        // becomes C:\ws\sub.
                        string fullpath = path2.Remove(path2.LastIndexOf(@"\"));


                        // Each leading "..\" is stripped and drops one folder from fullpath. Once
                        // none leads, a backslash is prepended, IndexOf is no longer 0 and the
                        // loop ends. Example: base C:\ws\sub and "../common/t.xsd" gives
                        // "..\common\t.xsd", then "common\t.xsd" with C:\ws, then "\common\t.xsd",
                        // so the result is C:\ws\common\t.xsd. More ".." steps than folders make
                        // LastIndexOf return -1, and Substring then throws.
                        while (positionfinder == 0)
                        {
                            positionfinder = importLocation.IndexOf(@"..\");

                            if (positionfinder == 0)
                            {
                               
                                noofbackward++;
                                importLocation = importLocation.Remove(0, 3);
                                fullpath = fullpath.Substring(0, fullpath.LastIndexOf(@"\"));
                                
                            }
                            else
                            {
                                importLocation = importLocation.Insert(0, @"\");
                            }
                        }


                        if (!fullschemaurls.Contains(fullpath + importLocation))
                        {
                            fullschemaurls.Add(fullpath + importLocation);
                            Logger.Instance.LogInfo(string.Format("Adding Schema {0} to list '{1}'", fullpath +  importLocation,
           GetType().Name));
                        }

                        // File.Exists returns false rather than throwing for malformed paths, so
                        // an unresolved location only produces the message box.
                        if (File.Exists(fullpath + importLocation))
                        {
                            Schema_Locations.updateSchemaNsAssoc(importSchema.Namespace, fullpath + importLocation);
                            setknownschemas(fullpath + importLocation, wsdlfilepath);
                        }
                        else
                        {
                            MessageBox.Show("Unable to find file " + fullpath + importLocation);
                        }
                    }
                    else if (importSchema.SchemaLocation != null && importSchema.SchemaLocation.Contains(@"/"))
                    {
                        // A forward-slash path is made relative to path2 using backslashes, e.g.
                        // xsd/t.xsd under C:\ws\ gives C:\ws\xsd\t.xsd.
                        string newfilepath = importSchema.SchemaLocation.Replace("/", @"\");

                        if (!fullschemaurls.Contains(path2 +  newfilepath))
                        {
                            fullschemaurls.Add(path2  + newfilepath);
                            Logger.Instance.LogInfo(string.Format("Adding Schema {0} to list '{1}'", path2 +  newfilepath,
                               GetType().Name));
                        }

                        if (File.Exists(path2 + newfilepath))
                        {
                            Schema_Locations.updateSchemaNsAssoc(importSchema.Namespace, path2 + newfilepath);
                            setknownschemas(path2 +  newfilepath, wsdlfilepath);
                        }
                         
                         else
                        {
                            MessageBox.Show("Unable to find file " + path2 + newfilepath);
                        }
                    }
                }
            }
        }




        /// <summary>
        /// Loads one schema file into a fresh set and handles the imports of every schema the set
        /// then holds, using the same three cases as getAllSchemas. Here each location resolves
        /// against the folder of the importing schema's SourceUri rather than a fixed folder. A
        /// file is only checked and recursed into when its path is newly added to Fullschemaurls,
        /// which stops the recursion on import cycles.
        /// </summary>
        public  void setknownschemas(string schemalocation, string wsdlfilepath)
        {

            XmlSchemaSet schemaSet = new XmlSchemaSet();

            try
            {
                // Read and compile errors are reported but not fatal, so the walk still continues
                // over whatever schemas loaded.
                schemaSet.Add(null, schemalocation);
                schemaSet.Compile();
            }
            catch (Exception ex)
            {
                // After a failed load the set may be empty, in which case the loop below does
                // nothing.
                MessageBox.Show(ex.Message.ToString() + " Will continue at risk");
               
            }

            int last = wsdlfilepath.LastIndexOf(@"\");
            string path = wsdlfilepath.Substring(0, last + 1);

            // The current directory is reset on every recursive call, to the folder of the
            // wsdlfilepath passed in.
            Environment.CurrentDirectory = path;

            foreach (XmlSchema schema in schemaSet.Schemas())
            {
                foreach (object include in schema.Includes)
                {
                    XmlSchemaImport importSchema = include as XmlSchemaImport;

                    if (importSchema != null)
                    {
                        if (importSchema.SchemaLocation != null &&
                           !importSchema.SchemaLocation.Contains(@"\") &&
                           !importSchema.SchemaLocation.Contains(@"/"))
                        {
                            int thelastslash2 = importSchema.SourceUri.LastIndexOf(@"/");

                            string path2 = importSchema.SourceUri.Substring(0, thelastslash2 + 1);
                            path2 = new Uri(path2).LocalPath;
                            path2 = path2.Replace(@"/", @"\");


                            // The Contains test guards both the addition and the recursion, so a
                            // path already listed is never walked again from here.
                            if (!fullschemaurls.Contains(path2 + @"" + importSchema.SchemaLocation))
                            {
                                fullschemaurls.Add(path2 + @"" + importSchema.SchemaLocation);
                                Logger.Instance.LogInfo(string.Format("Adding Schema {0} to list '{1}'", path2 + @"" + importSchema.SchemaLocation,
      GetType().Name));

                                if (File.Exists(path2 + @"" + importSchema.SchemaLocation))
                                {
                                    Schema_Locations.updateSchemaNsAssoc(importSchema.Namespace, path2 + @"" + importSchema.SchemaLocation);
                                    setknownschemas(path2 + @"" + importSchema.SchemaLocation, wsdlfilepath);
                                }
                                else
                                {
                                    // This message shows only the raw location, not the resolved
                                    // path.
                                    MessageBox.Show("Unable to find file " + importSchema.SchemaLocation);
                                }
                            }
                        }


                        else if (importSchema.SchemaLocation != null && importSchema.SchemaLocation.Contains(@".."))
                        {
                            int thelastslash2 = importSchema.SourceUri.LastIndexOf(@"/");

                            string fullpath2 = importSchema.SourceUri.Substring(0, thelastslash2 + 1);
                            fullpath2 = new Uri(fullpath2).LocalPath;
                            fullpath2 = fullpath2.Replace(@"/", @"\");

                            
                            string importLocation2 = importSchema.SchemaLocation.Replace("/", @"\");

                            int positionfinder2 = 0;
                            int noofbackward2 = 0;


                            // Same ".." walk as in getAllSchemas, based on the importing schema's
                            // folder; the trailing backslash left by LocalPath is removed first.
                            fullpath2 = fullpath2.Remove(fullpath2.LastIndexOf(@"\"));




                            while (positionfinder2 == 0)
                            {
                                positionfinder2 = importLocation2.IndexOf(@"..\");

                                if (positionfinder2 == 0)
                                {

                                    noofbackward2++;
                                    importLocation2 = importLocation2.Remove(0, 3);
                                    fullpath2 = fullpath2.Substring(0, fullpath2.LastIndexOf(@"\"));

                                }
                                else
                                {
                                    importLocation2 = importLocation2.Insert(0, @"\");
                                }
                            }



                            if (!fullschemaurls.Contains(fullpath2 + importLocation2))
                            {
                                fullschemaurls.Add(fullpath2 + importLocation2);

                                Logger.Instance.LogInfo(string.Format("Adding Schema {0} to list '{1}'", fullpath2 + importSchema.SchemaLocation,
      GetType().Name));

                                if (File.Exists(fullpath2 + importLocation2))
                                {
                                    Schema_Locations.updateSchemaNsAssoc(importSchema.Namespace, fullpath2 + importLocation2);
                                    setknownschemas(fullpath2 + importLocation2, wsdlfilepath);
                                }
                                
                                else
                                {
                                    MessageBox.Show("Unable to find file " + fullpath2 + importLocation2);
                                }
                            }
                        }
                        else if (importSchema.SchemaLocation != null && importSchema.SchemaLocation.Contains(@"/"))
                        {

                            // A forward-slash location again resolves against the importing
                            // schema's folder.
                            int thelastslash2 = importSchema.SourceUri.LastIndexOf(@"/");

                            string path2 = importSchema.SourceUri.Substring(0, thelastslash2 + 1);
                            path2 = new Uri(path2).LocalPath;
                            path2 = path2.Replace(@"/", @"\");

                            
                            
                            string newfilepath = importSchema.SchemaLocation.Replace("/", @"\");

                            if (!fullschemaurls.Contains(path2 + newfilepath))
                            {
                                fullschemaurls.Add(path2 + newfilepath);

                                Logger.Instance.LogInfo(string.Format("Adding Schema {0} to list '{1}'", path2 + importSchema.SchemaLocation,
   GetType().Name));

                                if (File.Exists(path2 + newfilepath))
                                {
                                    Schema_Locations.updateSchemaNsAssoc(importSchema.Namespace, path2 + newfilepath);
                                    setknownschemas(path2 + newfilepath, wsdlfilepath);
                                }
                                else
                                {
                                    MessageBox.Show("Unable to find file " + path2 + newfilepath);
                                }
                            }
                        }
                    }
                }
            }

            
        }



        /// <summary>
        /// Resolves the schema file for complexParam's namespace. If Schema_Locations already knows
        /// it, that answer is used and the method returns. Otherwise the text after the namespace's
        /// last "/" plus ".xsd" is compared with each collected path, either as the whole entry or
        /// as "\" plus the name anywhere inside it; e.g. urn:shop/orders matches C:\ws\orders.xsd.
        /// The loop does not stop at a match, so the last match wins, and each match is registered.
        /// The fallback never changes schemaLocation, and when nothing matches Xsdref is left as it
        /// was.
        /// </summary>
        public void setSchemaReference(ref subparam complexParam, ref string schemaLocation)
        {
           

            if (Schema_Locations.setSchemaRef(complexParam.Nspace, ref schemaLocation))
            {
                complexParam.Xsdref = schemaLocation;
                return;
            }

            

            foreach (string item in Fullschemaurls)
            {
                // With no "/" in the namespace, last is -1 and the whole namespace becomes the
                // file name.
                int last = complexParam.Nspace.LastIndexOf(@"/");

                if (complexParam.Nspace.Substring(last + 1) + ".xsd" == item 
                    || item.Contains(@"\" + complexParam.Nspace.Substring(last + 1) + ".xsd"))
                {
                    complexParam.Xsdref = item;

                    Schema_Locations.updateSchemaNsAssoc(complexParam.Nspace, complexParam.Xsdref);
                }

            }
        }

        



        /// <summary>
        /// Builds an in-memory schema whose global element, test, has an anonymous simple type
        /// carrying the given restriction. It writes that schema to the fixed test-schema file that
        /// parse reads; createxml names its root element test to match.
        /// </summary>
        public  void createSchema(XmlSchemaSimpleTypeRestriction restrictions)
        {
           
            XmlSchema newSchema = new XmlSchema();

            XmlSchemaSimpleType newSimpleType = new XmlSchemaSimpleType();
            newSimpleType.Content = restrictions;

            XmlSchemaComplexType newComplexType = new XmlSchemaComplexType();

            XmlSchemaSequence newSeq = new XmlSchemaSequence();

            XmlSchemaElement ele = new XmlSchemaElement();

            

            ele.Name = "test";
            ele.SchemaType = newSimpleType;            

            newSeq.Items.Add(newComplexType);
            newComplexType.Particle = newSeq;

            newSchema.Items.Add(ele);

            XmlSchemaSet schemaSet = new XmlSchemaSet();
            schemaSet.Add(newSchema);

            // Compile has no validation handler attached, so an invalid restriction throws here to
            // the caller before any file is written.
            schemaSet.Compile();

            String applicationDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

            String SchemaTestFolder = applicationDataPath + @"\" +
                                          Resource1.APPLICATION_SESSION_ROOT_FOLDER + @"\" + 
                                          Resource1.RESTRICTION_TEST_SCHEMA_FOLDER;





                // If the folder is missing it is created first; if creation fails, the error is
                // shown and, with the folder still absent, nothing is written.
                if (Directory.Exists(SchemaTestFolder))
                {
                    // XmlTextWriter with a null encoding writes UTF-8 and replaces any existing
                    // file at that path.
                    XmlTextWriter testxmlschemawriter = new XmlTextWriter
                        (SchemaTestFolder + @"\" + Resource1.RESTRICTION_TEST_SCHEMA, null);

                    newSchema.Write(testxmlschemawriter);

                    testxmlschemawriter.Close();
                }
                else
                {
                    try
                    {
                        Directory.CreateDirectory(SchemaTestFolder);
                    }
                    catch (Exception ex)
                    {

                        MessageBox.Show(ex.Message);
                    }

                    if (Directory.Exists(SchemaTestFolder))
                    {
                        XmlTextWriter testxmlschemawriter = new XmlTextWriter
                          (SchemaTestFolder + @"\" + Resource1.RESTRICTION_TEST_SCHEMA, null);

                        newSchema.Write(testxmlschemawriter);

                        testxmlschemawriter.Close();
                    }
                }
            
        }


        /// <summary>
        /// Returns the schema that createSchema builds, as text: it is written to the test-schema
        /// file, read back, and the file is deleted. An empty string comes back when the file could
        /// not be written, and an invalid restriction throws from Compile as in createSchema.
        /// </summary>
        public string createSchemaStr(XmlSchemaSimpleTypeRestriction restrictions)
        {
            string schemaStr = "";

            XmlSchema newSchema = new XmlSchema();

            XmlSchemaSimpleType newSimpleType = new XmlSchemaSimpleType();
            newSimpleType.Content = restrictions;

            XmlSchemaComplexType newComplexType = new XmlSchemaComplexType();

            XmlSchemaSequence newSeq = new XmlSchemaSequence();

            XmlSchemaElement ele = new XmlSchemaElement();



            ele.Name = "test";
            ele.SchemaType = newSimpleType;

            newSeq.Items.Add(newComplexType);
            newComplexType.Particle = newSeq;

            newSchema.Items.Add(ele);

            XmlSchemaSet schemaSet = new XmlSchemaSet();
            schemaSet.Add(newSchema);

            schemaSet.Compile();

            String applicationDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

            String SchemaTestFolder = applicationDataPath + @"\" +
                                          Resource1.APPLICATION_SESSION_ROOT_FOLDER + @"\" +
                                          Resource1.RESTRICTION_TEST_SCHEMA_FOLDER;





            if (Directory.Exists(SchemaTestFolder))
            {
                XmlTextWriter testxmlschemawriter = new XmlTextWriter
                    (SchemaTestFolder + @"\" + Resource1.RESTRICTION_TEST_SCHEMA, null);

                newSchema.Write(testxmlschemawriter);

                testxmlschemawriter.Close();
            }
            else
            {
                try
                {
                    Directory.CreateDirectory(SchemaTestFolder);
                }
                catch (Exception ex)
                {

                    MessageBox.Show(ex.Message);
                }

                if (Directory.Exists(SchemaTestFolder))
                {
                    XmlTextWriter testxmlschemawriter = new XmlTextWriter
                      (SchemaTestFolder + @"\" + Resource1.RESTRICTION_TEST_SCHEMA, null);

                    newSchema.Write(testxmlschemawriter);

                    testxmlschemawriter.Close();
                }
            }

            if (File.Exists(SchemaTestFolder + @"\" + Resource1.RESTRICTION_TEST_SCHEMA))
            {
                schemaStr = File.ReadAllText(SchemaTestFolder + @"\" + Resource1.RESTRICTION_TEST_SCHEMA);

                // Because the file is deleted right after reading, parse cannot use this schema
                // until createScheamFromStr writes it again.
                File.Delete(SchemaTestFolder + @"\" + Resource1.RESTRICTION_TEST_SCHEMA);
            }

            return schemaStr;
        }



        /// <summary>
        /// Writes caller-supplied schema text, such as text returned by createSchemaStr, to the
        /// test-schema file so parse can validate against it. StreamWriter replaces any existing
        /// file, and WriteLine adds a trailing newline.
        /// </summary>
        public void createScheamFromStr(string schemaStr)
        {
            String applicationDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

            

            String SchemaTestFolder = applicationDataPath + @"\" +
                                          Resource1.APPLICATION_SESSION_ROOT_FOLDER + @"\" +
                                          Resource1.RESTRICTION_TEST_SCHEMA_FOLDER;





            if (Directory.Exists(SchemaTestFolder))
            {
                System.IO.StreamWriter schemawriter = new System.IO.StreamWriter
                    (SchemaTestFolder + @"\" + Resource1.RESTRICTION_TEST_SCHEMA);
                schemawriter.WriteLine(schemaStr);
                schemawriter.Close();
            }
            else
            {
                try
                {
                    Directory.CreateDirectory(SchemaTestFolder);
                }
                catch (Exception ex)
                {

                    MessageBox.Show(ex.Message);
                }

                if (Directory.Exists(SchemaTestFolder))
                {
                    System.IO.StreamWriter schemawriter = new System.IO.StreamWriter
                    (SchemaTestFolder + @"\" + Resource1.RESTRICTION_TEST_SCHEMA);
                    schemawriter.WriteLine(schemaStr);
                    schemawriter.Close();
                }
            }

           
        }







        /// <summary>
        /// Writes a one-element document to the fixed test-XML file: an XML declaration, then a
        /// root named test holding the value, matching the element createSchema declares; e.g. "42"
        /// gives &lt;test&gt;42&lt;/test&gt;. The value goes in as a text node, so characters such
        /// as &lt; are escaped rather than parsed.
        /// </summary>
        public void createxml(string valueundertest)
        {
            XmlDocument newDoc = new XmlDocument();

            XmlNode docNode;

            docNode = newDoc.CreateNode(XmlNodeType.XmlDeclaration, "", "");

            newDoc.AppendChild(docNode);

            XmlNode node = newDoc.CreateNode(XmlNodeType.Element, "test", "");

            newDoc.AppendChild(node);

            XmlText newtext = newDoc.CreateTextNode(valueundertest);

            node.AppendChild(newtext);



            String applicationDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

            String SchemaTestFolder = applicationDataPath + @"\" +
                                          Resource1.APPLICATION_SESSION_ROOT_FOLDER + @"\" +
                                          Resource1.RESTRICTION_TEST_XML_FOLDER;




            // Folder handling matches createSchema: the folder is created if missing, and nothing
            // is written if creation fails.
            if (Directory.Exists(SchemaTestFolder))
            {
                XmlTextWriter testxmlschemawriter = new XmlTextWriter
                    (SchemaTestFolder + @"\" + Resource1.RESTRICTION_TEST_XML, null);

                newDoc.WriteTo(testxmlschemawriter);
                testxmlschemawriter.Close();

            
            }
            else
            {
                try
                {
                    Directory.CreateDirectory(SchemaTestFolder);
                }
                catch (Exception ex)
                {

                    MessageBox.Show(ex.Message);
                }

                if (Directory.Exists(SchemaTestFolder))
                {
                    XmlTextWriter testxmlschemawriter = new XmlTextWriter
                     (SchemaTestFolder + @"\" + Resource1.RESTRICTION_TEST_XML, null);

                    newDoc.WriteTo(testxmlschemawriter);
                    testxmlschemawriter.Close();
                }


                
            }

           

            
        }

        /// <summary>
        /// Validates the test XML file against the test schema file, both written beforehand, and
        /// returns the shared isValid flag. A validation error or warning clears the flag through
        /// ShowCompileErrors. Any exception, such as a missing file or a schema that fails to load,
        /// is logged and also gives false.
        /// </summary>
        public bool parse()
        {
            try
            {
                isValid = true;
                // Check whether the new value of the restricted primitive is valid
                // wrt to the complex types restrictions etc. 
                XmlReaderSettings settings = new XmlReaderSettings();
                String applicationDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

                

                String SchemaTestFolder = applicationDataPath + @"\" +
                                          Resource1.APPLICATION_SESSION_ROOT_FOLDER + @"\" +
                                          Resource1.RESTRICTION_TEST_SCHEMA_FOLDER;





                // Adding the schema loads and checks it at once, so a broken schema throws here
                // and lands in the catch.
                settings.Schemas.Add(null, SchemaTestFolder + @"\" +
                                                            Resource1.RESTRICTION_TEST_SCHEMA);
                // With warnings reported, they also reach ShowCompileErrors and make the value
                // count as invalid.
                settings.ValidationFlags = XmlSchemaValidationFlags.ReportValidationWarnings;
                settings.ValidationType = ValidationType.Schema;

                XmlDocument document = new XmlDocument();

                String TestXMLFolder = applicationDataPath + @"\" +
                                          Resource1.APPLICATION_SESSION_ROOT_FOLDER + @"\" +
                                          Resource1.RESTRICTION_TEST_XML_FOLDER;






                // The loaded document's InnerXml is re-read below through a validating reader,
                // since validation only happens while an XmlReader created with these settings
                // reads.
                document.Load(TestXMLFolder + @"\" + Resource1.RESTRICTION_TEST_XML);

                // The handler is attached before the reader is created from these settings; with a
                // handler present, errors go to it and reading continues instead of throwing.
                settings.ValidationEventHandler += new ValidationEventHandler(ShowCompileErrors);


                XmlReader rdr = XmlReader.Create(new StringReader(document.InnerXml), settings);

                // Parse the document to ensure it does not have errors.
                while (rdr.Read()) ;
            }
            catch (Exception ex)
            {
                isValid = false;

                Logger.Instance.LogError(string.Format("New value inValid {0} '{1}'", ex.Message, GetType().Name));
            }

            return (isValid);
           
        }

        /// <summary>
        /// Static so it can be wired to any reader's settings; it logs each message and clears the
        /// shared flag, so a single error or warning makes parse return false.
        /// </summary>
        public static void ShowCompileErrors(object sender, ValidationEventArgs args)
        {
            Logger.Instance.LogError(args.Message);
            isValid = false;
        }

        /// <summary>
        /// Opens the known-schema-locations dialog modally; the call returns only after the user
        /// closes it.
        /// </summary>
        public static void doManageKnownSchemaLocattions()
        {
            Schema_Locations schemaFrm = new Schema_Locations();

            schemaFrm.ShowDialog();
        }

        #endregion

        /// <summary>
        /// Deletes the test schema and test XML files if present, after a parse; any IO error is
        /// shown to the user rather than thrown.
        /// </summary>
        public void tidyupparse()
        {
            try
            {
                String applicationDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

                String SchemaTestFolder = applicationDataPath + @"\" +
                                          Resource1.APPLICATION_SESSION_ROOT_FOLDER + @"\" +
                                          Resource1.RESTRICTION_TEST_SCHEMA_FOLDER;

                if (File.Exists(SchemaTestFolder + @"\" +
                                                            Resource1.RESTRICTION_TEST_SCHEMA))
                {
                    File.Delete(SchemaTestFolder + @"\" +
                                                            Resource1.RESTRICTION_TEST_SCHEMA);
                }

                String TestXMLFolder = applicationDataPath + @"\" +
                                          Resource1.APPLICATION_SESSION_ROOT_FOLDER + @"\" +
                                          Resource1.RESTRICTION_TEST_XML_FOLDER;

                if (File.Exists(TestXMLFolder + @"\" +
                                                        Resource1.RESTRICTION_TEST_XML))
                {
                    File.Delete(TestXMLFolder + @"\" +
                                                        Resource1.RESTRICTION_TEST_XML);
                }
            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message);
            }
        }
    }
}
