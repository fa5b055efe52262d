/*
 * Exercises SOAP generation and sending from start to finish. GenerateOrder fills in a PlaceOrder
 * request through the grid, duplicates an order line and clicks Generate, which leaves the
 * envelope path on Message.XMLSoapFile. The generate test reads that file with XPath. The send
 * test posts it to an OrderService process started on a free loopback port and reads the reply
 * saved beside it. XMLSend is also driven on its own, for repeated sends with non-ASCII text and
 * for a send to a port where nothing listens.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace wsdlIT.Tests
{
    public class SoapTests
    {
        /// <summary>
        /// Selects the node first, because the grid edits the selected node's Paramvalue.
        /// </summary>
        static void Edit(WSDLInspector win, TreeNode node, string text)
        {
            Ui.Select(win, node);
            Ui.Run(() => Ui.SetInGrid(win, "Paramvalue", text));
        }

        /// <summary>
        /// First throws when nothing matches, so a missing node fails the test at once.
        /// </summary>
        static TreeNode Node(TreeNode under, string text)
        {
            return Ui.All(under.Nodes).First(n => n.Text == text);
        }

        /// <summary>Loads the sample with an order code and two order lines filled in, the second a copy of
        /// the first with another quantity, and generates its SOAP XML.</summary>
        static WSDLInspector GenerateOrder(out TreeNode request)
        {
            WSDLInspector win = Ui.OpenSample();
            request = Ui.Find(win, "Request: PlaceOrder");
            // Several nodes are named line; the one under Order is the repeating order line.
            TreeNode line = Ui.All(request.Nodes).First(n => n.Text == "line" && n.Parent.Text == "Order");
            Edit(win, Node(request, "OrderCode"), "ABC-1234");
            Edit(win, Node(line.Nodes[0], "Quantity"), "3");
            Edit(win, Node(line.Nodes[0], "unitPrice"), "2.5");
            Ui.Select(win, line);
            // With the line node selected, Add Param appends a second line copied from the first,
            // so its unitPrice stays 2.5 and only its Quantity is changed, to 2.
            Ui.Get<ToolStripButton>(win, "toolStripButtonAddParam").PerformClick();
            Edit(win, Node(line.Nodes[1], "Quantity"), "2");
            // The request node is selected before Generate, so the whole PlaceOrder message is
            // written.
            Ui.Select(win, request);
            Ui.Run(() => Ui.Get<ToolStripButton>(win, "toolStripButtonGenerateXML").PerformClick());
            return win;
        }

        [Fact]
        public void GenerateWritesTheRequestEnvelopeUnderDocuments()
        {
            WSDLInspector win = GenerateOrder(out TreeNode request);
            // The envelope is expected under the user's Personal folder, at
            // wsdlIT/Exports/XMLMessages/<operation>/<operation>_In.xml.
            string file = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal),
                "wsdlIT/Exports/XMLMessages/PlaceOrder/PlaceOrder_In.xml");
            Assert.Equal(file, Path.GetFullPath(((Message)request.Tag).XMLSoapFile.Replace('\\', '/')));
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("soap", "http://schemas.xmlsoap.org/soap/envelope/");
            ns.AddNamespace("s", "http://example.org/orders/service");
            ns.AddNamespace("o", "http://example.org/orders");
            // The XPath follows the tree: the PlaceOrder wrapper, the PlaceOrder part, order, then
            // Order.
            XmlNode order = doc.SelectSingleNode("/soap:Envelope/soap:Body/s:PlaceOrder/s:PlaceOrder/o:order/o:Order", ns);
            Assert.Equal("ABC-1234", order.SelectSingleNode("o:code", ns).InnerText.Trim());
            Assert.Equal(new[] { "3", "2" }, order.SelectNodes("o:line/o:quantity", ns).Cast<XmlNode>().Select(q => q.InnerText.Trim()));
            // unitPrice is selected without a prefix; both lines hold 2.5 because the second line
            // copied the first.
            Assert.Equal(new[] { "2.5", "2.5" }, order.SelectNodes("o:line/unitPrice", ns).Cast<XmlNode>().Select(q => q.InnerText.Trim()));
            Assert.NotNull(order.SelectSingleNode("o:payment/o:card", ns));
            // The party namespace is declared on the envelope root under the prefix part.
            Assert.Equal("http://example.org/party", doc.DocumentElement.GetAttribute("xmlns:part"));
            Assert.True(Ui.Get<ToolStripButton>(win, "toolStripButtonSendMessage").Enabled);
            win.Close();

            // A message namespace that is a URN gets a prefix made of letters.
            win = new WSDLInspector();
            win.Show();
            Ui.Run(win.startNewSession, Ui.PickFile(Path.Combine(Ui.Data, "library.wsdl")));
            // The old Borrow file is deleted first, so the load below reads the newly generated
            // one.
            File.Delete(file.Replace("PlaceOrder", "Borrow"));
            Ui.Select(win, Ui.Find(win, "Request: Borrow"));
            Ui.Run(() => Ui.Get<ToolStripButton>(win, "toolStripButtonGenerateXML").PerformClick());
            Assert.Empty(Ui.Messages);
            doc.Load(file.Replace("PlaceOrder", "Borrow"));
            Assert.Equal("urn:example:library", doc.DocumentElement.GetAttribute("xmlns:urne"));
            win.Close();
        }

        [Fact]
        public void SendPostsTheRequestAndSavesTheReply()
        {
            // Binding to port 0 lets the system pick a free port, which is then released and
            // handed to the service.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            Process service = Process.Start(new ProcessStartInfo("mono", Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "OrderService.exe") + " " + port)
            { UseShellExecute = false, RedirectStandardOutput = true });
            try
            {
                // Blocks until the service writes its first line, so no request is sent before the
                // service has started.
                service.StandardOutput.ReadLine();
                WSDLInspector win = GenerateOrder(out TreeNode request);
                string url = null, action = null;
                Ui.Run(() => Ui.Get<ToolStripButton>(win, "toolStripButtonSendMessage").PerformClick(), Ui.On<SOAP.SendSOAPMessage>(f =>
                {
                    TextBox urlBox = (TextBox)f.Controls.Find("urlTextBox", true)[0];
                    url = urlBox.Text;
                    action = f.Controls.Find("actionTextBox", true)[0].Text;
                    // The dialog's default URL and action are recorded, then the URL is pointed at
                    // the local service.
                    urlBox.Text = "http://127.0.0.1:" + port + "/OrderService";
                    Ui.Click(f, "okButton");
                }));
                Assert.Equal("http://127.0.0.1:8731/OrderService", url);
                Assert.Equal("http://example.org/orders/service/PlaceOrder", action);
                Assert.Empty(Ui.Messages);
                XmlDocument reply = new XmlDocument();
                // The reply is saved next to the request, with _In.xml replaced by
                // _In_Response.xml.
                reply.Load(((Message)request.Tag).XMLSoapFile.Replace('\\', '/').Replace("_In.xml", "_In_Response.xml"));
                Assert.Equal("ABC-1234", reply.GetElementsByTagName("orderCode")[0].InnerText);
                Assert.Equal("2", reply.GetElementsByTagName("lineCount")[0].InnerText);
                // Worked numbers: 3 × 2.5 + 2 × 2.5 = 12.5 across the two lines, so lineCount is
                // 2.
                Assert.Equal("12.5", reply.GetElementsByTagName("total")[0].InnerText);
                Assert.Contains("Received SOAP Response for the Following Request:PlaceOrder", Ui.Get<RichTextBox>(win, "logTextBox").Text);
                win.Close();

                // Text beyond ASCII arrives as sent, and each reply is closed, so sends go on.
                string order = Path.Combine(Path.GetTempPath(), "order.xml");
                File.WriteAllText(order, "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" +
                    "<PlaceOrder xmlns=\"http://example.org/orders/service\"><code>Café-1</code></PlaceOrder></soap:Body></soap:Envelope>");
                for (int i = 0; i < 3; i++)
                {
                    // XMLSend runs without the window, and the path of the reply file comes back
                    // in SoapResponseFile.
                    SOAP.XMLSend send = new SOAP.XMLSend { SoapXMLFile = order, DestinationUrl = "http://127.0.0.1:" + port + "/OrderService", ActionUrl = action, RequestMessageName = "PlaceOrder" };
                    bool sent = false;
                    Ui.Run(() => sent = send.PushSoapRequestXML());
                    Assert.True(sent);
                    reply.Load(send.SoapResponseFile);
                    // Café-1 coming back whole shows that the é was encoded and decoded the same
                    // way on both sides.
                    Assert.Equal("Café-1", reply.GetElementsByTagName("orderCode")[0].InnerText);
                }
            }
            finally
            {
                // The service is killed in finally, so a failed assertion does not leave it
                // running.
                service.Kill();
            }
        }

        [Fact]
        public void SendingToAPortWhereNothingListensReturnsFalse()
        {
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            // GetTempFileName creates an empty .tmp file, which is then overwritten with an empty
            // envelope.
            string request = Path.GetTempFileName();
            File.WriteAllText(request, "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"/>");
            SOAP.XMLSend send = new SOAP.XMLSend { SoapXMLFile = request, DestinationUrl = "http://127.0.0.1:" + port + "/OrderService", ActionUrl = "x", RequestMessageName = "PlaceOrder" };
            bool sent = true;
            Ui.Run(() => sent = send.PushSoapRequestXML());
            Assert.False(sent);
            // Exactly one message is shown for the failed connection.
            Assert.Single(Ui.Messages);
            // No reply file is written; its name would be the request path without .tmp, followed
            // by _Response.xml.
            Assert.False(File.Exists(request.Replace(".tmp", "") + "_Response.xml"));
        }
    }
}
