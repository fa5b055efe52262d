/*
 * Displays parsing progress. initprogress sizes the bar once, and then each updateprog call sets
 * the bar's value. When the value reaches the maximum, updateprog closes the form, first showing a
 * completion message if no more parsing remains.
 */
namespace wsdlIT {
    using System;
    using System.Windows.Forms;
    using wsdlIT.GLOBILIZATION;

    public partial class WSDL_Progress : Form {
        int current_count = 0;
        bool current_status;

        public delegate void progUpdateCallback();

        public WSDL_Progress() {
            InitializeComponent();
        }

        public void initprogress(int starting_cnt) {
            // The bar spans 0 to starting_cnt - 1. For example, with 10 items the last update
            // passes 9, and that update closes the form.
            wsdlProgressBar.Maximum = starting_cnt - 1;
            wsdlProgressBar.Minimum = 0;
            wsdlProgressBar.Step = 1;
        }

        public void updateprog(int current_cnt, bool more_to_be_parsed) {
            current_count = current_cnt;
            current_status = more_to_be_parsed;
            wsdlProgressBar.Value = current_count;
            if ((current_count == wsdlProgressBar.Maximum) && (current_status == false)) {
                DialogResult dialogResult = MessageBox.Show("Parsing Complete", "WSDL Parser Progress");
                if (dialogResult == DialogResult.OK)
                { 
                    this.Close();
                }
            } else if(current_count == wsdlProgressBar.Maximum) {
                this.Close();
            }
        }
    }
}
