/*
 * The About dialog fills its labels in the constructor from the executing assembly's full name and
 * the licence flag, adding a clickable link only when the program is unlicensed. The link's click
 * handler opens the link data, and OK closes the form.
 */
using System;
using System.Reflection;
using System.Diagnostics;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace wsdlIT.Help
{
    public partial class wsdlIT_About : Form
    {
        public wsdlIT_About()
        {
            InitializeComponent();
            // The handler is attached after InitializeComponent so that the link label already
            // exists.
            this.labelRegisterLink.LinkClicked += new LinkLabelLinkClickedEventHandler(labelRegisterLink_clicked);
           
            try
            {
                String executionVersion = Assembly.GetExecutingAssembly().FullName;
                var executionSubStrings = Regex.Split(executionVersion, ","); 
                labelSoftwareInfo.Text = executionSubStrings[0] +"© 2011";
                this.labelSoftwareInfo2.Text = executionSubStrings[0] + executionSubStrings[1];
                if (wsdlIT.Registered.KeyCheck.Licensed == false)
                {
                    this.labelManufacturer.Text = "PelviTec Media Limited copyright 2011";
                    this.labelRegisteredStatus.Text = "Unlicensed version To get a fully functional version follow this link";
                    this.labelRegisterLink.Text = "http://www.sw.example/Register";
                    // This makes the first 30 characters clickable and stores the data string that
                    // labelRegisterLink_clicked reads.
                    this.labelRegisterLink.Links.Add(0, 30, "www.sw.example/Register");
                }
                else
                {
                    this.labelManufacturer.Text = "PelviTec Media Limited copyright 2011";
                    this.labelRegisteredStatus.Text = "Fully Licencsed Version";
                }
              
                
            }
            catch (Exception ex)
            {
                // Any failure shows its message, and labels set before the throw keep their
                // values.
                MessageBox.Show(ex.Message.ToString());
              
            }
        }

        private void wsdlIT_About_Load(object sender, EventArgs e)
        {

        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void labelRegisterLink_clicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string data = e.Link.LinkData as string;
            if (data != null)
            {
                // Only string link data starting with "www" is passed on to be opened.
                if (data.StartsWith("www"))
                {
                    Process.Start(data);
                }
            }
        }
    }
}
