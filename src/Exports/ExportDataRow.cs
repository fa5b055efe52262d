using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using wsdlIT.GLOBILIZATION;
using System.Xml.XPath;

namespace wsdlIT.Exports
{
    /// <summary>
    /// One row of the CSV export: cells keyed by zero-based column index, plus the position of the
    /// "Core Data Type" column that rows are aligned on.
    /// </summary>
    class ExportDataRow
    {
        //int index of the core datatype column
        private int dataTypeColumnIndex;

        public int DataTypeColumnIndex
        {
            get { return dataTypeColumnIndex; }
            set { dataTypeColumnIndex = value; }
        }
        //name of the core data type column
        private String datTypeColumnName;

        public String DatTypeColumnName
        {
            get { return datTypeColumnName; }
            set { datTypeColumnName = value; }
        }

        //current number of columns before normalisation
        private int currentColumnCount;

        public int CurrentColumnCount
        {
            get { return currentColumnCount; }
            set { currentColumnCount = value; }
        }

        //current number of columns after normalisation
        private int totalCoumnCount;

        public int TotalCoumnCount
        {
            get { return totalCoumnCount; }
            set { totalCoumnCount = value; }
        }

        //the collection of actuall data indexed with it's column
        private Dictionary<int, ExportData> dataToColIndex;

        public Dictionary<int, ExportData> DataToColIndex
        {
            get { return dataToColIndex; }
            set { dataToColIndex = value; }
        }

        private string appdataFolder = null;
        private string configFolder = null;
        private string exportColumnConfig = null;

        /// <summary>
        /// Only builds the config paths; the export column file lives under the user's application
        /// data folder and is read later.
        /// </summary>
        public ExportDataRow()
        {
            appdataFolder = System.Environment.GetFolderPath
                      (System.Environment.SpecialFolder.ApplicationData);
            configFolder = appdataFolder + "\\" + Resource1.APPLICATION_SESSION_ROOT_FOLDER + "\\" + Resource1.CONFIG_FOLDER;
            exportColumnConfig = appdataFolder + "\\" + Resource1.APPLICATION_SESSION_ROOT_FOLDER + "\\" + Resource1.CONFIG_FOLDER + "\\" + Resource1.EXPORTCOLUMNSFILE;
        }

        //create an intial title column for first columns no need to have a core datatype in this name . let's use an user defined string for the column.
        public void createInitialTitleColumn()
        {
            try
            {
                // Without a saved column selection the user is asked to pick columns, and the
                // method calls itself again once that dialog returns OK.
                if (File.Exists(exportColumnConfig))
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    this.dataToColIndex = new Dictionary<int, ExportData>();
                    xmlDoc.Load(this.exportColumnConfig);
                    XPathNavigator navigatora = xmlDoc.CreateNavigator();
                    // Moves from the document to its root element, so the next call lands on the
                    // first child of the root.
                    navigatora.MoveToFirstChild();
                    if (navigatora.MoveToFirstChild())
                    {

                        if (navigatora.Name == "SUPPORTED_COLUMN")
                        {
                            if (navigatora.MoveToFirstChild())
                            {
                                ExportData edata = new ExportData();
                                edata.ColumnName = navigatora.Value;
                                edata.DataValue = "";
                                // The first SUPPORTED_COLUMN takes key 0; its first child's text
                                // is the column heading.
                                this.dataToColIndex.Add(0, edata);
                                // save this column name they will be the defaults and don't let user muck around with this column.
                                this.dataTypeColumnIndex = 1;
                                this.datTypeColumnName = "Core Data Type";
                                navigatora.MoveToParent();

                            }
                        }
                    }
                    // The remaining SUPPORTED_COLUMN siblings take keys 1, 2, 3 ... in file order;
                    // reading stops at the first sibling with another name.
                    int i = 1;
                    while (navigatora.MoveToNext() && navigatora.Name == "SUPPORTED_COLUMN")
                    {
                        if (navigatora.MoveToFirstChild())
                        {
                            ExportData edata = new ExportData();
                            edata.ColumnName = navigatora.Value;
                            edata.DataValue = "";
                            this.dataToColIndex.Add(i, edata);
                            // save this column name they will be the defaults and don't let user muck around with this column.
                            this.dataTypeColumnIndex = 1;
                            this.datTypeColumnName = "Core Data Type";
                            navigatora.MoveToParent();
                            i++;

                        }
                    }
                }
                else
                {
                    MessageBox.Show("Please ensure export fields for export have been selected", "Export Issue", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    Export_Columns export_cols = new Export_Columns();
                    DialogResult tempRes = export_cols.ShowDialog();
                    if (tempRes == DialogResult.OK)
                    {
                        createInitialTitleColumn();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }



        }

        //update column number
        public void update(int currentColumn)
        {
            //in case of a mutiparenting
            int fillback = currentColumn - this.dataTypeColumnIndex;
            //recreate the columns
            Dictionary<int, ExportData> newdataToColIndex = new Dictionary<int, ExportData>();
            //first column is the token messagename . skip that repalce it with dud

            ExportData messageNode = new ExportData();
            messageNode.ColumnName = "Message Name";
            newdataToColIndex.Add(0, messageNode);
            // Adds fillback + 1 filler columns, keys 1 to fillback + 1, so the shifted keys that
            // follow never collide with them.
            for (int i = 1; i < fillback + 2; i++)
            {
                ExportData dud = new ExportData();
                dud.ColumnName = "anotherdud";
                newdataToColIndex.Add(i, dud);
            }
            foreach (KeyValuePair<int, ExportData> edata in this.DataToColIndex)
            {
                // The old "Message Name" column is dropped because key 0 has already been
                // recreated above.
                if (edata.Value.ColumnName != "Message Name")
                {
                    //don't use a overlapping column count because of the skipping of the token column in the begining
                    int newCol = edata.Key + (fillback + 1);
                    ExportData eedata = edata.Value;
                    newdataToColIndex.Add(newCol, eedata);
                }
            }
            // Column count and data type index are recomputed from the rebuilt map so they match
            // the new keys.
            this.dataToColIndex = newdataToColIndex;
            this.currentColumnCount = dataToColIndex.Count;
            foreach (KeyValuePair<int, ExportData> edata in this.dataToColIndex)
            {
                if (edata.Value.ColumnName == "Core Data Type")
                {
                    this.dataTypeColumnIndex = edata.Key;
                    this.datTypeColumnName = "Core Data Type";
                }
            }
        }

        //normalise the collection acccording to column count and have empty string for blanks .
        public Dictionary<int, ExportDataRow> normaliseDataRows(Dictionary<int, ExportDataRow> dataRows, ExportDataRow titleRow)
        {
            // Builds one output row per input row, in key order, and aligns its cells with the
            // title row's columns; rows that end up empty are left out.
            Dictionary<int, ExportDataRow> returnRows = new Dictionary<int, ExportDataRow>();
            if (dataRows != null && dataRows.Count > 0)
            {
                foreach (int i in dataRows.Keys.OrderBy(k => k))
                {
                    String minOcc = null;
                    String maxOcc = null;
                    String coreDataType = null;
                    String restrictions=null;
                    String dataValue = null;
                    ExportDataRow newExportRow = new ExportDataRow();
                    ExportDataRow tempExportRow = null;
                    dataRows.TryGetValue(i, out tempExportRow);
                    if (tempExportRow != null)
                    {
                        // The title's map is replaced straight away; only the data type column
                        // name and total count are actually taken from the title row.
                        newExportRow.dataToColIndex = titleRow.dataToColIndex;
                        newExportRow.datTypeColumnName = titleRow.datTypeColumnName;
                        newExportRow.totalCoumnCount = titleRow.totalCoumnCount;
                        newExportRow.dataToColIndex = new Dictionary<int, ExportData>();
                        //assume always have a valid exportData in the original datarow;
                        if (tempExportRow.dataToColIndex != null && tempExportRow.dataToColIndex.Count > 0)
                        {
                            //get potetial data fields for this parameter row
                            for (int j = 0; j < tempExportRow.dataToColIndex.Count; j++)
                            {
                                ExportData tempData = null;
                                //if no data fill back with empty characters .
                                tempExportRow.dataToColIndex.TryGetValue(j, out tempData);
                                if (tempData.ColumnName == "Core Data Type")
                                {
                                    coreDataType = tempData.DataValue;
                                }
                                if (tempData.ColumnName == "Min Occurences")
                                {
                                    minOcc = tempData.DataValue;
                                }
                                if (tempData.ColumnName == "Max Occurences")
                                {
                                    maxOcc = tempData.DataValue;
                                }
                                if (tempData.ColumnName == "Restrictions")
                                {
                                    restrictions = tempData.DataValue;
                                }
                                if (tempData.ColumnName == "Data Value")
                                {
                                    dataValue = tempData.DataValue;
                                }
                            }
                            //normalise the exportable row with the title 
                            for (int j = 0; j < titleRow.dataToColIndex.Count; j++)
                            {
                                ExportData tempData = null;
                                //let's check where this row has a column specified
                                if (tempExportRow.dataToColIndex.TryGetValue(j, out tempData))
                                {
                                    if (tempData != null)
                                    {
                                        if (tempData.ColumnName != titleRow.datTypeColumnName)
                                        {
                                            //ok the column index doesn't matter because this column data will up to the point of column of it's specific parameter having matched anyway .
                                            //we don't want are really affected by excess column in our data rows 
                                            ExportData myexportData = new ExportData();
                                            myexportData.ColumnName = tempData.ColumnName;
                                            myexportData.DataValue = tempData.DataValue;
                                            newExportRow.DataToColIndex.Add(j, myexportData);
                                        }
                                        //ok,ok i have found the title column specified in the export nav,
                                        //ok so lets find the potential indexes this column can have to the latest title column count
                                        else if (tempData.ColumnName == titleRow.datTypeColumnName)
                                        {
                                            // The gap between this row's data type column and the
                                            // title's is filled with blank cells. Example: the
                                            // title has it at 4 and the row at 2, so cells 2 and 3
                                            // become blanks.
                                            int backtrackindex = titleRow.dataTypeColumnIndex - j;
                                            for (int k = 0; k < backtrackindex; k++)
                                            {
                                                //okok i am gonnal have to normalise the junction in to a blank string .
                                                ExportData myexportData = new ExportData();
                                                myexportData.ColumnName = " ";
                                                myexportData.DataValue = " ";
                                                newExportRow.DataToColIndex.Add(j + k, myexportData);
                                            }
                                            //now the data should be in the new rows
                                            for (int k = 0; k < titleRow.dataToColIndex.Count; k++)
                                            {
                                                ExportData TempData = null;
                                                titleRow.dataToColIndex.TryGetValue(k, out TempData);
                                                if (TempData.ColumnName == "Core Data Type")
                                                {

                                                    ExportData myexportData = new ExportData();
                                                    myexportData.ColumnName = TempData.ColumnName;
                                                    myexportData.DataValue = coreDataType;
                                                    newExportRow.DataToColIndex.Add(k, myexportData);
                                                    newExportRow.dataTypeColumnIndex = titleRow.dataTypeColumnIndex;

                                                }
                                                else if (TempData.ColumnName == "Min Occurences")
                                                {

                                                    ExportData myexportData = new ExportData();
                                                    myexportData.ColumnName = TempData.ColumnName;
                                                    myexportData.DataValue = minOcc;
                                                    newExportRow.DataToColIndex.Add(k, myexportData);
                                                    newExportRow.dataTypeColumnIndex = titleRow.dataTypeColumnIndex;

                                                }
                                                else if (TempData.ColumnName == "Max Occurences")
                                                {

                                                    ExportData myexportData = new ExportData();
                                                    myexportData.ColumnName = TempData.ColumnName;
                                                    myexportData.DataValue = maxOcc;
                                                    newExportRow.DataToColIndex.Add(k, myexportData);
                                                    newExportRow.dataTypeColumnIndex = titleRow.dataTypeColumnIndex;

                                                }
                                                else if (TempData.ColumnName == "Restrictions")
                                                {

                                                    ExportData myexportData = new ExportData();
                                                    myexportData.ColumnName = TempData.ColumnName;
                                                    myexportData.DataValue = restrictions;
                                                    newExportRow.DataToColIndex.Add(k, myexportData);
                                                    newExportRow.dataTypeColumnIndex = titleRow.dataTypeColumnIndex;
                                                }
                                                else if (TempData.ColumnName == "Data Value")
                                                {
                                                    ExportData myexportData = new ExportData();
                                                    myexportData.ColumnName = TempData.ColumnName;
                                                    myexportData.DataValue = dataValue;
                                                    newExportRow.DataToColIndex.Add(k, myexportData);
                                                    newExportRow.dataTypeColumnIndex = titleRow.dataTypeColumnIndex;
                                                }
                                            }
                                            // Once the row has been laid out against the title,
                                            // the rest of the original row is skipped.
                                            break;
                                        }
                                    }

                                }
                            }
                        }
                        if (newExportRow.dataToColIndex != null && newExportRow.dataToColIndex.Count > 0)
                        {
                            returnRows.Add(i, newExportRow);
                        }
                    }

                }
            }
            return returnRows;
        }


        //write the data to a file .
        public void ExportToFile(Dictionary<int, ExportDataRow> normdataRows, ExportDataRow titleRow, string exportFile)
        {
            // Overwrites any existing file. A cell holding a comma, a quote or a line break is
            // quoted, so the columns stay in place.
            StreamWriter writer = File.CreateText(exportFile);
            try
            {
                //write the title row
                String titlerowString = "";
                for (int i = 0; i < titleRow.dataToColIndex.Count; i++)
                {
                    ExportData tempData = null;
                    if (i == titleRow.dataToColIndex.Count - 1)
                    {
                        titleRow.dataToColIndex.TryGetValue(i, out tempData);
                        // Filler columns print their DataValue as the heading instead of the
                        // "anotherdud" name.
                        if (tempData.ColumnName != "anotherdud")
                        {
                            titlerowString = titlerowString + tempData.ColumnName;
                        }
                        else
                        {
                            titlerowString = titlerowString + tempData.DataValue;
                        }
                    }
                    else
                    {
                        titleRow.dataToColIndex.TryGetValue(i, out tempData);
                        if (tempData.ColumnName != "anotherdud")
                        {
                            titlerowString = titlerowString + tempData.ColumnName + ",";
                        }
                        else
                        {
                            titlerowString = titlerowString + tempData.DataValue + ",";
                        }
                    }
                }
                writer.WriteLine(titlerowString);
                // Rows are read in key order, and within a row cells by keys 0 to Count-1; a gap
                // in the cells leaves a null entry.
                foreach (int j in normdataRows.Keys.OrderBy(k => k))
                {
                    ExportDataRow tempRow = null;
                    normdataRows.TryGetValue(j, out tempRow);
                    String normdataRowString = "";
                    for (int i = 0; i < tempRow.dataToColIndex.Count; i++)
                    {
                        ExportData tempData = null;
                        if (i == tempRow.dataToColIndex.Count - 1)
                        {
                            tempRow.dataToColIndex.TryGetValue(i, out tempData);
                            normdataRowString = normdataRowString + csvCell(tempData.DataValue);
                        }
                        else
                        {
                            tempRow.dataToColIndex.TryGetValue(i, out tempData);
                            normdataRowString = normdataRowString + csvCell(tempData.DataValue) + ",";
                        }
                    }
                    writer.WriteLine(normdataRowString);
                }
            }
            finally
            {
                writer.Close();
            }


        }

        /// <summary>
        /// Quotes a cell that holds a comma, a quote or a line break, doubling its quotes.
        /// </summary>
        private static string csvCell(string value)
        {
            if (value == null || value.IndexOfAny(new char[] { ',', '"', '\r', '\n' }) < 0)
            {
                return value;
            }
            return "\"" + value.Replace("\"", "\"\"") + "\"";
        }

        //load up the export column properties and choose the columns .
        public static void doManageExportColumns()
        {
            Export_Columns export_cols = new Export_Columns();
            export_cols.ShowDialog();

        }
    }
}
