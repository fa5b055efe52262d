/*
 * Turns the tree under a selected request or response message node into rows for a CSV export,
 * then hands them to ExportDataRow to normalise and write. exportmessagefromview builds the title
 * row and a top row holding the node's name, then walks the child nodes. exportOperationsFromView
 * handles direct children and setupexcelcellsfromview recurses into deeper ones, each level one
 * column further right. FillNativeRow and FillComplexRow lay out one row across the title columns,
 * and setColumnInRow then fills named cells of the row just added. The walk shares csvDataRows,
 * TitleRow and currentRowIndex, so exportmessagefromview sets them up before the walk starts.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace wsdlIT.Exports
{
    class CSVExport
    {
        /// <summary>
        /// The tree node whose Tag must be a Message for an export to run; its trimmed Name becomes
        /// the top row's first cell.
        /// </summary>
        private TreeNode selectedNode;
        private int currentColumnIndex = 0;
        private int paramColumnsCnt = 0;
        /// <summary>
        /// Key of the row most recently numbered during the walk: each new row is stored under the
        /// value just after it is incremented, and setColumnInRow writes into the row at this key.
        /// </summary>
        private int currentRowIndex = 0;
        /// <summary>
        /// Rows keyed by row number, 0 being the message's own row; a new dictionary is made for
        /// each export.
        /// </summary>
        private Dictionary<int, ExportDataRow> csvDataRows;
        /// <summary>
        /// Result of TitleRow.normaliseDataRows that is written to the file; it also decides
        /// whether the completion message is shown.
        /// </summary>
        private Dictionary<int, ExportDataRow> normalisedcsvDataRows;
        /// <summary>
        /// Column layout for the export: its DataToColIndex cells give the column names,
        /// DataTypeColumnIndex places the data-type column, and CurrentColumnCount bounds every row
        /// the Fill methods build.
        /// </summary>
        private ExportDataRow TitleRow;

        public TreeNode SelectedNode
        {
            get { return selectedNode; }
            set { selectedNode = value; }
        }

        /// <summary>
        /// Exports the message in SelectedNode to targetFile. Request and response messages go
        /// through the same steps; any other selection shows an information box and writes nothing.
        /// Every exception raised while building or writing is caught and its message shown, so
        /// none reaches the caller.
        /// </summary>
        public void exportmessagefromview(string targetFile)
        {
            try
            {
                if (selectedNode != null && selectedNode.Tag != null)
                {
                    // A fresh dictionary per call keeps rows from an earlier export out of this
                    // one.
                    csvDataRows = new Dictionary<int, ExportDataRow>();

                    Message selectedMessage = selectedNode.Tag as Message;
                    if (selectedMessage != null && selectedMessage.messageType == Message.MessageType.In)
                    {

                        #region InMessage

                        TitleRow = new ExportDataRow();
                        TitleRow.createInitialTitleColumn();


                        // The trimmed node name becomes the value of the top row's first cell.
                        string strData = selectedNode.Name;
                        strData = strData.Trim();

                        //create the top level operation data row
                        ExportDataRow newRow = new ExportDataRow();
                        ExportData ed = new ExportData();

                        ExportData titleColData = null;
                        // If the title row has no column 0, nothing is exported.
                        if (TitleRow.DataToColIndex != null)
                        {
                            TitleRow.DataToColIndex.TryGetValue(0, out titleColData);
                        }

                        if (titleColData != null)
                        {
                            ed.ColumnName = titleColData.ColumnName;
                            ed.DataValue = strData;

                            // The top row copies the title row. Column 0 gets the message name
                            // under title column 0's name, and each later column reuses the
                            // TitleRow's own ExportData object rather than a copy. Indexes missing
                            // from the title row are skipped, so the keys can have gaps.
                            for (int i = 0; i < TitleRow.DataToColIndex.Count; i++)
                            {

                                if (i == 0)
                                {
                                    // The dictionary is created on the first pass, i == 0, before
                                    // any later index is added.
                                    newRow.DataToColIndex = new Dictionary<int, ExportData>();
                                    newRow.DataToColIndex.Add(0, ed);
                                }
                                else
                                {
                                    ExportData restData = null;
                                    TitleRow.DataToColIndex.TryGetValue(i, out restData);
                                    if (restData != null)
                                    {
                                        newRow.DataToColIndex.Add(i, restData);
                                    }

                                }

                            }
                            //add this to the list of rows
                            csvDataRows.Add(0, newRow);


                            // Row numbering restarts at 0, so the walk's first row gets key 1,
                            // right under the top row.
                            currentRowIndex = 0;
                            int current_col = 0;
                            int param_cnt = 0;
                            // The walk fills csvDataRows completely; only then are the rows
                            // normalised against the title row and written, in that order.
                            exportOperationsFromView(selectedNode, ref param_cnt, ref current_col);
                            normalisedcsvDataRows = TitleRow.normaliseDataRows(csvDataRows, TitleRow);
                            TitleRow.ExportToFile(normalisedcsvDataRows, TitleRow, targetFile);
                        }
                        #endregion
                    }
                    else if (selectedMessage != null && selectedMessage.messageType == Message.MessageType.Out)
                    {
                        #region OutMessage
                        // The response branch repeats the request branch step for step, so the two
                        // must stay in step if the layout changes.
                        TitleRow = new ExportDataRow();
                        TitleRow.createInitialTitleColumn();
                        //create the top level operation data row
                        ExportDataRow newRow = new ExportDataRow();
                        ExportData ed = new ExportData();


                        ExportData titleColData = null;
                        string strData = selectedNode.Name;
                        strData = strData.Trim();

                        if (TitleRow.DataToColIndex != null)
                        {
                            TitleRow.DataToColIndex.TryGetValue(0, out titleColData);
                        }

                        if (titleColData != null)
                        {
                            ed.ColumnName = titleColData.ColumnName;
                            ed.DataValue = strData;

                            for (int i = 0; i < TitleRow.DataToColIndex.Count; i++)
                            {

                                if (i == 0)
                                {
                                    newRow.DataToColIndex = new Dictionary<int, ExportData>();
                                    newRow.DataToColIndex.Add(0, ed);
                                }
                                else
                                {
                                    ExportData restData = null;
                                    TitleRow.DataToColIndex.TryGetValue(i, out restData);
                                    if (restData != null)
                                    {
                                        newRow.DataToColIndex.Add(i, restData);
                                    }

                                }

                            }
                            //add this to the list of rows
                            csvDataRows.Add(0, newRow);


                            currentRowIndex = 0;
                            int current_col = 0;
                            int param_cnt = 0;
                            exportOperationsFromView(selectedNode, ref param_cnt, ref current_col);
                            normalisedcsvDataRows = TitleRow.normaliseDataRows(csvDataRows, TitleRow);
                            TitleRow.ExportToFile(normalisedcsvDataRows, TitleRow, targetFile);

                        }

                        #endregion
                    }
                    else
                    {
                        // A Message whose type is neither In nor Out, or a Tag that is not a
                        // Message, ends here without writing.
                        MessageBox.Show("Must Select an Request or Response Message to Export", "Export Issue", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    }


                }
                else
                {
                    // Reached when no node is selected or the node has no Tag.
                    MessageBox.Show("Must Select an Request or Response Message to Export", "Export Issue", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }
                //Notify that the export was completed
                if (normalisedcsvDataRows != null)
                {
                    // normalisedcsvDataRows is set just before ExportToFile and is never reset, so
                    // this also shows after an earlier export on the same instance.
                    MessageBox.Show("Export Complete", "Notification", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }

            }
            catch (Exception e)
            {
             // Failures in the walk, the normalisation or the file write all end here and are
             // reported only through a message box.
             MessageBox.Show(e.Message.ToString());
            }
        }

        /// <summary>
        /// Adds one row per direct child of the message node. With current_column 0, current_col is
        /// 1 and max_columns_used is 2, so the names go in column 2 and setupexcelcellsfromview
        /// receives 2, placing grandchildren in column 3. A leaf child gets a native row with its
        /// data type; a child with children gets a complex row, and its subtree's rows follow
        /// directly below it. current_column itself is never changed, so every child starts from
        /// the same column.
        /// </summary>
        private void exportOperationsFromView(TreeNode opMessages, ref int param_cnt, ref int current_column)
        {
            foreach (TreeNode p in opMessages.Nodes)
            {
                int current_col = current_column;
                current_col = current_col + 1;
                // Whenever the column in use reaches or passes DataTypeColumnIndex,
                // TitleRow.update is given that column before any row is filled against the title
                // row.
                if (current_col >= TitleRow.DataTypeColumnIndex)
                {
                    TitleRow.update(current_col);
                }

                int current_colCount = 0;
                int max_columns_used = current_col;

                //incrament the counters
                paramColumnsCnt++;
                currentColumnIndex++;

                max_columns_used++;
                if (max_columns_used >= TitleRow.DataTypeColumnIndex)
                {
                    TitleRow.update(max_columns_used);
                }

                // Leaf child: one row with its name and, by the rules below, its data type.
                if (p.Nodes == null || p.Nodes.Count == 0)
                {

                    current_colCount++;
                    //Data Row for Simple Param, with optional data type 
                    //move to the next Row
                    currentRowIndex++;

                    if (max_columns_used >= TitleRow.DataTypeColumnIndex)
                    {
                        TitleRow.update(max_columns_used);
                    }
                   //create the data row with the value the param name and the
                   //other columns are blank but for data type
                    ExportData ed = new ExportData();
                    ExportData ed_data_type = new ExportData();
                    ExportDataRow newRow = new ExportDataRow();

                    ed.DataValue = p.Name;
                    // Blank by default; the type text and the data-type column name are set only
                    // in the cases below.
                    ed_data_type.DataValue = "";
                   


                    newRow.DataToColIndex = new Dictionary<int, ExportData>();


                    if (p.Tag != null)
                    {
                        subparam sp = p.Tag as subparam;
                        // A NATIVE parameter holding exactly one SIMPLE sub-parameter with
                        // restrictions leaves the type cell blank; with any other single
                        // sub-parameter the type is written.
                        if (sp != null && sp.Ptype == paramtype.NATIVE && sp.Subsubparams != null && sp.Subsubparams.Count==1 )
                        {
                            subparam sbp = sp.Subsubparams[0];
                            if (sbp != null && sbp.Ptype == paramtype.SIMPLE && sbp.RestrictionTypetoValues != null)
                            {}
                            else
                            {

                                ed_data_type.DataValue = sp.Type;
                                ed_data_type.ColumnName = TitleRow.DatTypeColumnName;
                            }

                        }
                        else if (sp!= null && sp.Ptype == paramtype.SIMPLE)
                        {

                            // A SIMPLE parameter always shows its type.
                            ed_data_type.DataValue = sp.Type;
                            ed_data_type.ColumnName = TitleRow.DatTypeColumnName;
                        }
                        else if (sp != null && sp.Ptype == paramtype.NATIVE && sp.Subsubparams == null)
                        {

                            // NATIVE with no sub-parameter list also shows its type. NATIVE with
                            // an empty list or with two or more entries, and every other Ptype,
                            // leave the cell blank.
                            ed_data_type.DataValue = sp.Type;
                            ed_data_type.ColumnName = TitleRow.DatTypeColumnName;
                        }

                    }


                    // The row is laid out whether or not the node has a Tag.
                    FillNativeRow(ref newRow, ed, ed_data_type, max_columns_used);

                    // A row with no cells, which happens when the title row reports no columns, is
                    // not stored, though currentRowIndex has already moved on.
                    if (newRow.DataToColIndex.Count > 0)
                    {
                        csvDataRows.Add(currentRowIndex, newRow);
                    }
                }
                else
                {
                   //if its a complex node add its name and increase the row count
                    currentRowIndex++;
                    current_colCount++;
                    if (max_columns_used >= TitleRow.DataTypeColumnIndex)
                    {
                        TitleRow.update(max_columns_used);
                    }

                    // Complex child: a row holding only its name among blank cells, followed by
                    // the rows of its subtree.
                    ExportData ed = new ExportData();

                    ed.DataValue = p.Name;
                    ExportDataRow newRow = new ExportDataRow();

                    newRow.DataToColIndex = new Dictionary<int, ExportData>();
                    FillComplexRow(ref newRow, ed, max_columns_used);
                    if (newRow.DataToColIndex.Count > 0)
                    {
                        csvDataRows.Add(currentRowIndex, newRow);
                    }

                    bool moresubs = true;

                    // Always true in this branch; the recursion places the children one column
                    // right of this child's name.
                    if (p.Nodes.Count > 0)
                    {
                        // go through the sub node for the more complex type
                        setupexcelcellsfromview(p, ref max_columns_used, ref moresubs);
                    }

                }

            }

        }


        /// <summary>
        /// Recursively adds rows for every descendant of spar in depth-first order, so each node's
        /// row comes right before its subtree's rows. Every child of spar goes in column column_cnt
        /// + 1; column_cnt is read but never written, so the caller's value is unchanged. moresubs
        /// is set for each child to whether it has children, and that value decides the recursive
        /// call at the end of the loop.
        /// </summary>
        private void setupexcelcellsfromview(TreeNode spar, ref int column_cnt, ref bool moresubs)
        {
            moresubs = false;

            foreach (TreeNode sp in spar.Nodes)
            {
                // A per-child copy, so all siblings land in the same column and the recursion
                // inside one child does not shift the next.
                int x_cnt = column_cnt;


                if (sp.Nodes != null && sp.Nodes.Count > 0)
                {

                    moresubs = true;

                    // A node with children takes the next row number even when no row ends up
                    // stored for it.
                    paramColumnsCnt++;
                    currentRowIndex++;
                    currentColumnIndex++;
                    x_cnt++;

                    if (x_cnt >= TitleRow.DataTypeColumnIndex)
                    {
                        TitleRow.update(x_cnt);
                    }

                    if (sp.Tag != null)
                    {
                       subparam comspar = sp.Tag as subparam;
                             
                            // A CHOICESEQUNCE node gets no row of its own. Its column counters are
                            // stepped back but currentRowIndex is not, so its row number stays
                            // unused, and its children are still walked one column further right.
                            if (comspar != null && comspar.Ptype == paramtype.CHOICESEQUNCE)
                            {
                                paramColumnsCnt--;
                                currentColumnIndex--;  
                            }
                            else if (comspar != null && (comspar.Ptype == paramtype.CHOICEELEMENTCOMPLEX || comspar.Ptype == paramtype.CHOICEELEMENTSIMPLE))
                            {
                                // Choice elements get a name-only row, with no occurrence, value
                                // or restriction cells filled.
                                ExportData ed2parch = new ExportData();
                                ed2parch.DataValue = sp.Name;
                                ExportDataRow newRowpar2ch = new ExportDataRow();


                                newRowpar2ch.DataToColIndex = new Dictionary<int, ExportData>();
                                FillComplexRow(ref newRowpar2ch, ed2parch, x_cnt);

                                if (newRowpar2ch.DataToColIndex.Count > 0)
                                {
                                    csvDataRows.Add(currentRowIndex, newRowpar2ch);
                                }

                            }
                            else
                            {
                            // Any other complex node gets a name row, including one whose Tag is
                            // not a subparam; the extra cells are filled only once that row is
                            // stored under currentRowIndex.
                            ExportData ed2par = new ExportData();
                            ed2par.DataValue = sp.Name;
                            ExportDataRow newRowpar2 = new ExportDataRow();


                            newRowpar2.DataToColIndex = new Dictionary<int, ExportData>();
                            FillComplexRow(ref newRowpar2, ed2par, x_cnt);

                            if (newRowpar2.DataToColIndex.Count > 0)
                            {
                                csvDataRows.Add(currentRowIndex, newRowpar2);

                            // These calls write into the row just stored under currentRowIndex,
                            // matching cells by title column name.
                            if (comspar != null && comspar.Minoccurs != null)
                            {
                                setColumnInRow("Min Occurences", comspar.Minoccurs);
                            }
                            if (comspar != null && comspar.Maxoccurs != null)
                            {
                                setColumnInRow("Max Occurences", comspar.Maxoccurs);
                            }

                            if (comspar != null && comspar.ValueStr != null)
                            {
                                setColumnInRow("Data Value", comspar.ValueStr);
                            }

                            if (comspar != null && comspar.ValueStr != null)
                            {
                                setColumnInRow("Data Value", comspar.ValueStr);
                            }

                            // The restrictions collapse into one cell: each type with its values
                            // joined by commas, the entries joined by ", " in the dictionary's
                            // enumeration order. Example: type A with values 1 and 2, then B with
                            // 5, gives "Restriction Type:A  restriction Value:1,2, Restriction
                            // Type:B  restriction Value:5".
                            if (comspar != null && comspar.RestrictionTypetoValues != null && comspar.RestrictionTypetoValues.Count > 0)
                            {
                                string strRestDetails = "";
                                int rcnt = 0;
                                foreach (KeyValuePair<Restrictiontype, List<string>> kvp in comspar.RestrictionTypetoValues)
                                {
                                    string strResttVal = "";
                                    int rvcnt = 0;
                                    foreach (string strRes in kvp.Value)
                                    {
                                        if (rvcnt == 0)
                                        {
                                            strResttVal = strRes;
                                        }
                                        else
                                        {
                                            strResttVal = strResttVal + "," + strRes;
                                        }
                                        rvcnt++;
                                    }
                                    if (rcnt == 0)
                                    {
                                        strRestDetails = "Restriction Type:" + kvp.Key.ToString() + "  restriction Value:" + strResttVal;

                                    }
                                    else
                                    {
                                        strRestDetails = strRestDetails + ", Restriction Type:" + kvp.Key.ToString() + "  restriction Value:" + strResttVal;
                                    }

                                    rcnt++;
                                }

                                setColumnInRow("Restrictions", strRestDetails);

                            }
                            }
                            }

                        
                    }
                }
                else if (sp.Nodes != null && sp.Nodes.Count == 0)
                {


                    //increment the counters
                    x_cnt++;
                    // Leaf: one column right of the parent and a new row number.
                    currentRowIndex++;


                    // No recursion follows a leaf.
                    moresubs = false;

                    if (x_cnt >= TitleRow.DataTypeColumnIndex)
                    {
                        TitleRow.update(x_cnt);
                    }

                    ExportData ed = new ExportData();
                    ExportData ed_data_type = new ExportData();
                    ExportDataRow newRow = new ExportDataRow();

                    ed.DataValue = sp.Name;
                    ed_data_type.DataValue = "";



                    newRow.DataToColIndex = new Dictionary<int, ExportData>();



                    // Everything below, including storing the row, happens only when the leaf has
                    // a Tag; an untagged leaf uses up a row number and adds nothing.
                    if (sp.Tag != null)
                    {
                        subparam dspar = sp.Tag as subparam;

                        // Same data-type rules as for direct children: the type shows for SIMPLE,
                        // for NATIVE without a list, and for NATIVE with exactly one entry unless
                        // that entry is SIMPLE with restrictions.
                        if (dspar != null && dspar.Ptype == paramtype.NATIVE && dspar.Subsubparams != null && dspar.Subsubparams.Count == 1)
                        {
                            subparam dsbp = dspar.Subsubparams[0];
                            if (dsbp != null && dsbp.Ptype == paramtype.SIMPLE && dsbp.RestrictionTypetoValues != null)
                            { }
                            else
                            {

                                ed_data_type.DataValue = dspar.Type;
                                ed_data_type.ColumnName = TitleRow.DatTypeColumnName;
                            }

                        }
                        else if (dspar != null && dspar.Ptype == paramtype.SIMPLE)
                        {

                            ed_data_type.DataValue = dspar.Type;
                            ed_data_type.ColumnName = TitleRow.DatTypeColumnName;
                        }
                        else if (dspar != null && dspar.Ptype == paramtype.NATIVE && dspar.Subsubparams == null)
                        {

                            ed_data_type.DataValue = dspar.Type;
                            ed_data_type.ColumnName = TitleRow.DatTypeColumnName;
                        }


                    FillNativeRow(ref newRow, ed, ed_data_type, x_cnt);



                    if (newRow.DataToColIndex.Count > 0)
                    {
                        csvDataRows.Add(currentRowIndex, newRow);


                        if (dspar != null && dspar.Minoccurs != null)
                        {
                            setColumnInRow("Min Occurences", dspar.Minoccurs);
                        }
                        if (dspar != null && dspar.Maxoccurs != null)
                        {
                            setColumnInRow("Max Occurences", dspar.Maxoccurs);
                        }

                        // For a leaf, Data Value is written once, from ValueStr.
                        if (dspar != null && dspar.ValueStr != null)
                        {
                            setColumnInRow("Data Value", dspar.ValueStr);
                        }

                        // Same restriction text format as for complex nodes above.
                        if (dspar != null && dspar.RestrictionTypetoValues != null && dspar.RestrictionTypetoValues.Count > 0)
                        {
                            string strRestDetails = "";
                            int rcnt = 0;
                            foreach (KeyValuePair<Restrictiontype, List<string>> kvp in dspar.RestrictionTypetoValues)
                            {
                                string strResttVal = "";
                                int rvcnt = 0;
                                foreach (string strRes in kvp.Value)
                                {
                                    if (rvcnt == 0)
                                    {
                                        strResttVal = strRes;
                                    }
                                    else
                                    {
                                        strResttVal = strResttVal + "," + strRes;
                                    }
                                    rvcnt++;
                                }
                                if (rcnt == 0)
                                {
                                    strRestDetails = "Restriction Type:" + kvp.Key.ToString() + "  restriction Value:" + strResttVal;

                                }
                                else
                                {
                                    strRestDetails = strRestDetails + ", Restriction Type:" + kvp.Key.ToString() + "  restriction Value:" + strResttVal;
                                }

                                rcnt++;
                            }

                            setColumnInRow("Restrictions", strRestDetails);

                        }


                    }
                    }


                }

                // moresubs now tells whether this child has children; x_cnt is this child's
                // column, so its children go one column further right.
                if (moresubs) // if there are more subs go through them
                {
                    setupexcelcellsfromview(sp, ref x_cnt, ref moresubs);
                }
            }
        }

        /// <summary>
        /// Builds a row with one cell per title column below CurrentColumnCount. The given name
        /// cell goes at current_col, an empty cell named for the data-type column at
        /// DataTypeColumnIndex, an empty cell carrying the title's name where that name is longer
        /// than two characters, and an unnamed empty cell everywhere else. Because of the order of
        /// the tests, current_col wins if it equals DataTypeColumnIndex, and a current_col at or
        /// beyond CurrentColumnCount leaves the name out. newRowpar must already have its
        /// DataToColIndex dictionary.
        /// </summary>
        public void FillComplexRow(ref ExportDataRow newRowpar, ExportData edpar, int current_col)
        {


            for (int j = 0; j < TitleRow.CurrentColumnCount; j++)
            {
                ExportData titleData = null;
                // A missing title column leaves titleData null, which sends that index to the
                // blank branch.
                TitleRow.DataToColIndex.TryGetValue(j, out titleData);
                if (j == current_col)
                {
                    newRowpar.DataToColIndex.Add(current_col, edpar);
                }
                else if (j == TitleRow.DataTypeColumnIndex)
                {
                    ExportData davals = new ExportData();
                    davals.ColumnName = TitleRow.DatTypeColumnName;
                    davals.DataValue = "";

                    newRowpar.DataToColIndex.Add(j, davals);

                    // The row records where the data-type column is, taken from the title row.
                    newRowpar.DataTypeColumnIndex = TitleRow.DataTypeColumnIndex;
                    newRowpar.DatTypeColumnName = TitleRow.DatTypeColumnName;
                }
                else if (titleData != null && titleData.ColumnName.Length > 2)
                {
                    ExportData comvals = new ExportData();
                    comvals.ColumnName = titleData.ColumnName;
                    comvals.DataValue = "";

                    newRowpar.DataToColIndex.Add(j, comvals);

                    newRowpar.DataTypeColumnIndex = TitleRow.DataTypeColumnIndex;
                    newRowpar.DatTypeColumnName = TitleRow.DatTypeColumnName;
                }
                else
                {
                    ExportData blankvals = new ExportData();
                    blankvals.ColumnName = "";
                    blankvals.DataValue = "";

                    newRowpar.DataToColIndex.Add(j, blankvals);
                }


            }
        }


        /// <summary>
        /// Same layout as FillComplexRow, except that the data-type column receives the caller's
        /// own eddataType object, so it shows the parameter's type when the caller set one. Every
        /// index from 0 to CurrentColumnCount - 1 gets a cell, which lets setColumnInRow walk the
        /// keys as 0..Count-1.
        /// </summary>
        public void FillNativeRow(ref ExportDataRow newRow, ExportData edpar, ExportData eddataType, int current_col)
        {


            for (int j = 0; j < TitleRow.CurrentColumnCount; j++)
            {
                ExportData titleData = null;
                TitleRow.DataToColIndex.TryGetValue(j, out titleData);
                if (j == current_col)
                {
                    newRow.DataToColIndex.Add(j, edpar);
                }
                else if (j == TitleRow.DataTypeColumnIndex)
                {
                    newRow.DataToColIndex.Add(j, eddataType);
                    newRow.DataTypeColumnIndex = TitleRow.DataTypeColumnIndex;
                    newRow.DatTypeColumnName = TitleRow.DatTypeColumnName;

                }
                else if (titleData != null && titleData.ColumnName.Length > 2)
                {
                    ExportData comvals = new ExportData();
                    comvals.ColumnName = titleData.ColumnName;
                    comvals.DataValue = "";

                    newRow.DataToColIndex.Add(j, comvals);
                    newRow.DataTypeColumnIndex = TitleRow.DataTypeColumnIndex;
                    newRow.DatTypeColumnName = TitleRow.DatTypeColumnName;
                }
                else
                {
                    ExportData blankvals = new ExportData();
                    blankvals.ColumnName = "";
                    blankvals.DataValue = "";

                    newRow.DataToColIndex.Add(j, blankvals);
                }


            }
        }

        /// <summary>
        /// Sets the value of every cell in the row at currentRowIndex whose ColumnName equals
        /// columnName. Only cells copied from title columns with names longer than two characters
        /// carry names, so a column missing from TitleRow leaves the row unchanged. Callers use it
        /// only right after storing a row under currentRowIndex.
        /// </summary>
        public void setColumnInRow(string columnName, string value)
        {
            ExportDataRow currentRow = null;
            csvDataRows.TryGetValue(currentRowIndex, out currentRow);


            if (currentRow.DataToColIndex != null)
            {
                for (int j = 0; j < currentRow.DataToColIndex.Count; j++)
                {
                    ExportData ed = null;
                    currentRow.DataToColIndex.TryGetValue(j, out ed);
                    if (ed.ColumnName == columnName)
                    {
                        ed.DataValue = value;
                    }
                }
            }

        }

    }
}
