/*
 * Lets the user pick which optional columns a CSV export includes, and in what order, and saves
 * that choice as XML in the config folder. The constructor builds the controls, then
 * Load_export_columns fills the checked list: saved columns come first, checked, and the rest
 * follow unchecked. Move Up and Move Down reorder the list through moveSelected. OK writes
 * FIXED_COLUMNS followed by the checked items in list order, then closes with DialogResult.OK.
 * Cancel writes nothing, so the file keeps its previous contents.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Xml.XPath;
using wsdlIT.GLOBILIZATION;

namespace wsdlIT.Exports
{
	/// <summary>
	/// Picks which columns go into a CSV export, and their order. "Message Name" and "Core Data
	/// Type" always come first, at the places ExportDataRow.createInitialTitleColumn expects.
	/// </summary>
	public class Export_Columns : System.Windows.Forms.Form
	{
		/// <summary>
		/// These two names never appear in the list, and okButton_Click always writes them ahead of
		/// every chosen column.
		/// </summary>
		private static readonly string[] FIXED_COLUMNS = { "Message Name", "Core Data Type" };
		/// <summary>
		/// Only these names can appear in the list, and loading skips any other saved name,
		/// including the fixed ones stored in the file.
		/// </summary>
		private static readonly string[] CHOSEN_COLUMNS = { "Min Occurences", "Max Occurences", "Restrictions", "Data Value" };

		/// <summary>
		/// The file sits in Schema_Locations.CONFIG_FOLDER, which okButton_Click creates before
		/// saving if it is missing.
		/// </summary>
		private string exportColumnConfig = Schema_Locations.CONFIG_FOLDER + "\\" + Resource1.EXPORTCOLUMNSFILE;

		private System.Windows.Forms.CheckedListBox columnsCheckedListBox;
		private System.Windows.Forms.Button upButton;
		private System.Windows.Forms.Button downButton;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.GroupBox groupBox1;

		private void InitializeComponent()
		{
			this.columnsCheckedListBox = new System.Windows.Forms.CheckedListBox();
			this.upButton = new System.Windows.Forms.Button();
			this.downButton = new System.Windows.Forms.Button();
			this.okButton = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// columnsCheckedListBox
			// 
			this.columnsCheckedListBox.CheckOnClick = true;
			this.columnsCheckedListBox.Location = new System.Drawing.Point(24, 19);
			this.columnsCheckedListBox.Name = "columnsCheckedListBox";
			this.columnsCheckedListBox.Size = new System.Drawing.Size(188, 124);
			this.columnsCheckedListBox.TabIndex = 0;
			// 
			// upButton
			// 
			this.upButton.Location = new System.Drawing.Point(280, 40);
			this.upButton.Name = "upButton";
			this.upButton.Size = new System.Drawing.Size(75, 23);
			this.upButton.TabIndex = 1;
			this.upButton.Text = "Move Up";
			this.upButton.UseVisualStyleBackColor = true;
			this.upButton.Click += new System.EventHandler(this.upButton_Click);
			// 
			// downButton
			// 
			this.downButton.Location = new System.Drawing.Point(280, 78);
			this.downButton.Name = "downButton";
			this.downButton.Size = new System.Drawing.Size(75, 23);
			this.downButton.TabIndex = 2;
			this.downButton.Text = "Move Down";
			this.downButton.UseVisualStyleBackColor = true;
			this.downButton.Click += new System.EventHandler(this.downButton_Click);
			// 
			// okButton
			// 
			this.okButton.Location = new System.Drawing.Point(370, 170);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 3;
			this.okButton.Text = "OK";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(280, 170);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 4;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.columnsCheckedListBox);
			this.groupBox1.Location = new System.Drawing.Point(13, 13);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(240, 180);
			this.groupBox1.TabIndex = 5;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Columns to Export";
			// 
			// Export_Columns
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(465, 206);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.downButton);
			this.Controls.Add(this.upButton);
			this.MaximizeBox = false;
			this.Name = "Export_Columns";
			this.Text = "Manage Export Columns";
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		public Export_Columns()
		{
			InitializeComponent();
			Load_export_columns();
		}

		/// <summary>
		/// The saved columns come first, checked and in their saved order; the others follow
		/// unchecked.
		/// </summary>
		public void Load_export_columns()
		{
			if (File.Exists(exportColumnConfig))
			{
				XmlDocument xDoc = new XmlDocument();
				// A null resolver keeps the load from fetching external resources named in the
				// file.
				xDoc.XmlResolver = null;
				try
				{
					xDoc.Load(exportColumnConfig);
					XPathNavigator nav = xDoc.CreateNavigator();
					// The first move goes from the document to its root element, and the second
					// steps onto the root's first entry; with no entries the loop is skipped.
					nav.MoveToFirstChild();
					if (nav.MoveToFirstChild())
					{
						do
						{
							// An entry's Value is the text of its descendants, so
							// <SUPPORTED_COLUMN><NAME>Restrictions</NAME></SUPPORTED_COLUMN> gives
							// "Restrictions".
							string column = nav.Value;
							if (Array.IndexOf(CHOSEN_COLUMNS, column) >= 0)
							{
								columnsCheckedListBox.Items.Add(column, true);
							}
						} while (nav.MoveToNext());
					}
				}
				catch (System.Exception e)
				{
					// If the file fails to parse, its error is shown and the loop below still
					// lists every column unchecked.
					MessageBox.Show(e.Message.ToString());
				}
			}
			// Appends each column that was not saved, in CHOSEN_COLUMNS order, so on first use all
			// four appear unchecked.
			foreach (string column in CHOSEN_COLUMNS)
			{
				if (!columnsCheckedListBox.Items.Contains(column))
				{
					columnsCheckedListBox.Items.Add(column, false);
				}
			}
		}

		/// <summary>
		/// A step of -1 moves the item up and +1 moves it down. Nothing happens with no selection
		/// or at either end: index 3 of 4 with step +1 gives 4, which is not below 4.
		/// </summary>
		private void moveSelected(int step)
		{
			int index = columnsCheckedListBox.SelectedIndex;
			if (index >= 0 && index + step >= 0 && index + step < columnsCheckedListBox.Items.Count)
			{
				object item = columnsCheckedListBox.Items[index];
				// Removing and inserting the item drops its check mark, so the state is kept here
				// and restored at the new index.
				bool isChecked = columnsCheckedListBox.GetItemChecked(index);
				columnsCheckedListBox.Items.RemoveAt(index);
				columnsCheckedListBox.Items.Insert(index + step, item);
				columnsCheckedListBox.SetItemChecked(index + step, isChecked);
				// Reselecting the moved item lets repeated clicks keep moving the same item.
				columnsCheckedListBox.SelectedIndex = index + step;
			}
		}

		private void upButton_Click(object sender, System.EventArgs e)
		{
			moveSelected(-1);
		}

		private void downButton_Click(object sender, System.EventArgs e)
		{
			moveSelected(1);
		}

		private void okButton_Click(object sender, System.EventArgs e)
		{
			if (!Directory.Exists(Schema_Locations.CONFIG_FOLDER))
			{
				Directory.CreateDirectory(Schema_Locations.CONFIG_FOLDER);
			}
			XmlDocument doc = new XmlDocument();
			doc.AppendChild(doc.CreateNode(XmlNodeType.XmlDeclaration, "", ""));
			XmlNode rootNode = doc.CreateNode(XmlNodeType.Element, "SUPPORTED_COLUMNS", "");
			doc.AppendChild(rootNode);
			foreach (string column in FIXED_COLUMNS)
			{
				addColumn(doc, rootNode, column);
			}
			// CheckedItems follows list order, so the order set with Move Up and Move Down becomes
			// the saved order.
			foreach (object column in columnsCheckedListBox.CheckedItems)
			{
				addColumn(doc, rootNode, column.ToString());
			}
			doc.Save(exportColumnConfig);
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// Each column is written as SUPPORTED_COLUMN/NAME, the shape Load_export_columns reads
		/// back.
		/// </summary>
		private static void addColumn(XmlDocument doc, XmlNode rootNode, string column)
		{
			XmlNode valueNode = doc.CreateNode(XmlNodeType.Element, "SUPPORTED_COLUMN", "");
			rootNode.AppendChild(valueNode);
			XmlElement elementName = doc.CreateElement("NAME");
			elementName.AppendChild(doc.CreateTextNode(column));
			valueNode.AppendChild(elementName);
		}
	}
}
