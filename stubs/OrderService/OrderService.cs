// Stand-in for the user's web service: it implements the PlaceOrder operation of the sample
// description (stubs/sample/wsdl/orders.wsdl) so that wsdlIT's send job has a service to talk to.
// It listens on 127.0.0.1 only, on the port given on its command line.
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;

/// <summary>
/// Serves requests one at a time in an endless loop. It reads each body as UTF-8, strips quotes
/// from SOAPAction and builds a reply. Any exception becomes a 500 soap:Client fault with the
/// escaped message. A request is answered only when it is a SOAP envelope whose Body's first child
/// node is PlaceOrder and the action matches. The reply counts the descendant line elements that
/// have a quantity and sums quantity times unitPrice in invariant culture.
/// </summary>
class OrderService
{
    const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";
    const string ServiceNs = "http://example.org/orders/service";
    const string PlaceOrderAction = ServiceNs + "/PlaceOrder";

    static void Main(string[] args)
    {
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + int.Parse(args[0]) + "/");
        listener.Start();
        Console.WriteLine("OrderService listening on http://127.0.0.1:" + args[0] + "/OrderService");
        while (true)
        {
            HttpListenerContext context = listener.GetContext();
            string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
            string action = (context.Request.Headers["SOAPAction"] ?? "").Trim('"');
            int status = 200;
            string reply;
            try
            {
                reply = Answer(body, action);
            }
            catch (Exception ex)
            {
                status = 500;
                reply = Envelope("<soap:Fault><faultcode>soap:Client</faultcode><faultstring>" +
                                 SecurityElementEscape(ex.Message) + "</faultstring></soap:Fault>");
            }
            byte[] bytes = Encoding.UTF8.GetBytes(reply);
            context.Response.StatusCode = status;
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }

    /// <summary>
    /// Computes the PlaceOrder reply from the posted envelope: the order code, the number of
    /// lines, the sum of quantity times unit price and whether any line was ordered.
    /// </summary>
    static string Answer(string body, string action)
    {
        XmlDocument request = new XmlDocument();
        request.XmlResolver = null;
        request.LoadXml(body);
        XmlElement root = request.DocumentElement;
        if (root.LocalName != "Envelope" || root.NamespaceURI != SoapNs)
            throw new InvalidOperationException("The request is not a SOAP envelope");
        XmlNode operation = null;
        foreach (XmlNode node in root.ChildNodes)
            if (node.LocalName == "Body" && node.NamespaceURI == SoapNs)
                operation = node.FirstChild;
        if (operation == null || operation.LocalName != "PlaceOrder" || action != PlaceOrderAction)
            throw new InvalidOperationException("Unknown operation " + (operation == null ? "" : operation.LocalName) + " (SOAPAction " + action + ")");

        XmlElement order = (XmlElement)operation;
        string code = Text(order, "code");
        int lineCount = 0;
        decimal total = 0;
        foreach (XmlElement line in order.GetElementsByTagName("*"))
        {
            if (line.LocalName != "line" || line.SelectSingleNode("*[local-name()='quantity']") == null)
                continue;
            lineCount++;
            total += decimal.Parse(Text(line, "quantity"), CultureInfo.InvariantCulture) *
                     decimal.Parse(Text(line, "unitPrice"), CultureInfo.InvariantCulture);
        }
        return Envelope("<PlaceOrderResponse xmlns=\"" + ServiceNs + "\">" +
                        "<orderCode>" + SecurityElementEscape(code) + "</orderCode>" +
                        "<lineCount>" + lineCount + "</lineCount>" +
                        "<total>" + total.ToString(CultureInfo.InvariantCulture) + "</total>" +
                        "<accepted>" + (lineCount > 0 ? "true" : "false") + "</accepted>" +
                        "</PlaceOrderResponse>");
    }

    static string Text(XmlElement parent, string localName)
    {
        XmlNode node = parent.SelectSingleNode(".//*[local-name()='" + localName + "']");
        return node == null ? "" : node.InnerText.Trim();
    }

    static string Envelope(string content)
    {
        return "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"" + SoapNs + "\"><soap:Body>" +
               content + "</soap:Body></soap:Envelope>";
    }

    static string SecurityElementEscape(string text)
    {
        return System.Security.SecurityElement.Escape(text);
    }
}
