/*
 * Posts a SOAP request, read from an XML file on disk, to a web service and saves the reply next
 * to that file. The caller sets SoapXMLFile, DestinationUrl and ActionUrl, plus
 * RequestMessageName, which only appears in log lines, before calling PushSoapRequestXML. That
 * method flattens the file's whitespace and sends it as a UTF-8 POST with a SOAPAction header. It
 * stores the reply text in ResponseSoapStr and writes it to SoapResponseFile. It returns true only
 * when a non-empty reply was received and written; any exception is shown in a message box and
 * yields false.
 */
using System;
using System.Text;

using System.Net;
using System.IO;
using System.Windows.Forms;
using wsdlIT.GLOBILIZATION;

using wsdlIT.Logging;


namespace wsdlIT.SOAP
{
    class XMLSend
    {
        string soapXMLFile;
        string destinationUrl;
        string actionUrl;

        bool requestNotResponse;

        string responseSoapStr;
        string soapResponseFile;

        string requestMessageName;



        #region Properties

        public string SoapXMLFile
        {
            get { return soapXMLFile; }
            set { soapXMLFile = value; }
        }

        public string DestinationUrl
        {
            get { return destinationUrl; }
            set { destinationUrl = value; }
        }


        public string ActionUrl
        {
            get { return actionUrl; }
            set { actionUrl = value; }
        }

        public bool RequestNotResponse
        {
            get { return requestNotResponse; }
            set { requestNotResponse = value; }
        }

        public string ResponseSoapStr
        {
            get { return responseSoapStr; }
            set { responseSoapStr = value; }
        }

        public string SoapResponseFile
        {
            get { return soapResponseFile; }
            set { soapResponseFile = value; }
        }

        public string RequestMessageName
        {
            get { return requestMessageName; }
            set { requestMessageName = value; }
        }


        #endregion

        

        public bool PushSoapRequestXML()
        {

            bool successFullySentAndReceivedResponse = false;

            try
            {
                // A missing request file sends nothing and returns false without any message.
                if (File.Exists(soapXMLFile))
                {
                    //Creating the HttpWebRequest
                    HttpWebRequest request = WebRequest.Create(destinationUrl) as HttpWebRequest;

                   
                    //Reading the contents of the XML file
                    string xml = File.ReadAllText(soapXMLFile, Encoding.UTF8);

                    // Line breaks and double spaces are stripped so the body goes out on one line,
                    // e.g. "<a>\r\n  <b />\r\n</a>" becomes "<a><b/></a>". The replacements also
                    // apply inside text values, so a value holding two spaces or " /" is changed
                    // too.
                    xml = xml.Replace("\r", "");
                    xml = xml.Replace("\n", "");
                    xml = xml.Replace("  ", "");
                    xml = xml.Replace(" /", "/");
                    xml = xml.Replace("/ ", "/");
                    xml = xml.Trim();

                    // Encoded as UTF-8, as the content type declares.
                    UTF8Encoding encoding = new UTF8Encoding();
                    byte[] bytes = encoding.GetBytes(xml);

                    

                    request.Method = "POST";
                    // ContentLength is the UTF-8 byte count, which is larger than the character
                    // count when the XML holds non-ASCII characters.
                    request.ContentLength = bytes.Length;
                    request.Headers.Add("SOAPAction", actionUrl);
                    request.ContentType = "text/xml; charset=utf-8";


                    // Method, length and headers must all be set before the request stream is
                    // opened, because HttpWebRequest rejects header changes after that.
                    Stream requestStream = request.GetRequestStream();
                    requestStream.Write(bytes, 0, bytes.Length);
                    requestStream.Close();


                    Logger.Instance.LogInfo(string.Format("Sending SOAP Request:{0} Soap Acion:{1} Destination Url:{2}'{3}'", requestMessageName, actionUrl, destinationUrl,
                            GetType().Name));


                    
                    // GetResponse throws a WebException for error statuses such as an HTTP 500
                    // SOAP fault, so such replies end in the catch block and are never saved.
                    HttpWebResponse response = request.GetResponse() as HttpWebResponse;
                    
                    Stream responseStream = response.GetResponseStream();
                    StreamReader myReader = new StreamReader(responseStream);

                    this.ResponseSoapStr = myReader.ReadToEnd();
                    myReader.Close();
                    response.Close();

                    // An empty reply leaves ResponseSoapStr as an empty string, writes no file and
                    // returns false.
                    if (this.responseSoapStr != null && this.responseSoapStr.Length > 0)
                    {
                        // Only the ending ".xml" is removed, e.g. C:\req\a.xml gives
                        // C:\req\a_Response.xml.
                        string soapXMLPartial = System.Text.RegularExpressions.Regex.Replace(this.SoapXMLFile, @"\.xml$", "");

                        this.soapResponseFile = soapXMLPartial + "_Response.xml";

                        // CreateText overwrites any earlier response file of the same name.
                        System.IO.StreamWriter file = System.IO.File.CreateText(this.soapResponseFile); ;

                        file.Write(this.responseSoapStr);

                        file.Close();


                        Logger.Instance.LogInfo(string.Format("Received SOAP Response for the Following Request:{0} Soap Acion:{1} Destination Url:{2}'{3}'", requestMessageName, actionUrl, destinationUrl,
                            GetType().Name));

                        successFullySentAndReceivedResponse = true;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Sending SOAP XML Issue",
                   MessageBoxButtons.OK, MessageBoxIcon.Error);
             
            }

            return successFullySentAndReceivedResponse;
        }


    }
}
