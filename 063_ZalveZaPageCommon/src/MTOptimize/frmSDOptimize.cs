/*
 * Lets a user enter or import a list of aluminium profile models, lengths, colors and quantities,
 * with matching rows in grdLast and grdRemain, and fills grdProgram with cutting plans computed
 * from them. On import, the file chosen in the dialog is passed to k.ah.gaa, the DataTable it
 * returns is checked by importCheckIfTrue and copied into grdList, and grdLast gets a default row
 * for each distinct model and color. On 计算, ChangedValue numbers each model across grdList,
 * grdLast and grdRemain. SingleColTable then turns grdList into a table for m.aj.gbc, and CalSet
 * runs the cutting calculation for each resulting item and appends its rows to grdProgram. Every
 * grid-to-table conversion clones the string-typed dtSampleImport schema that ColInit builds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using P = ZalveZa.PERef;


namespace ZalveZa.PageCommon.MTOptimize
{
    public partial class frmSDOptimize : Form
    {
        /// <summary>
        /// 物料对应的ID字典键与值
        /// </summary>
        Dictionary<string, long> mtIDDict;
        public frmSDOptimize()
        {
            InitializeComponent();
            // ColInit must run after InitializeComponent because it reads grdList's column
            // definitions to build the schema.
            this.ColInit();
        }

        #region 字段
        /// <summary>
        /// Schema-only template with one string column per grdList DataPropertyName plus
        /// DetailCoding; every table built from a grid is a Clone of it, so they all share the same
        /// column names.
        /// </summary>
        System.Data.DataTable dtSampleImport = null;
        #endregion
        void ColInit()
        {
            dtSampleImport = new DataTable();
            foreach (DataGridViewColumn col in grdList.Columns)
            {
                // Columns are keyed by DataPropertyName, and a DataPropertyName that repeats is
                // added only once.
                if (dtSampleImport.Columns.Contains(col.DataPropertyName))
                {
                    continue;
                }
                dtSampleImport.Columns.Add(col.DataPropertyName, typeof(String));
            }
            dtSampleImport.Columns.Add("DetailCoding", typeof(String));
        }

        DataTable SingleColTable()
        {
            // Clone copies only the columns, so each call starts from an empty table with the
            // shared schema.
            DataTable dtSrcReturn = dtSampleImport.Clone();

            foreach (DataGridViewRow item in grdList.Rows)
            {
                // A row needs a model, a length and a quantity; rows lacking any of them, such as
                // the grid's trailing new-entry row, are left out.
                if (IsNullOrEmpty(item.Cells["ItemNCodeName"].Value) || IsNullOrEmpty(item.Cells["ItemLength"].Value) || IsNullOrEmpty(item.Cells["ItemQty"].Value))
                {
                    continue;
                }
                DataRow dr = dtSrcReturn.NewRow();
                foreach (DataGridViewColumn col in grdList.Columns)
                {
                    if (!dtSrcReturn.Columns.Contains(col.DataPropertyName))
                    {
                        continue;
                    }
                    dr[col.DataPropertyName] = item.Cells[col.DataPropertyName].Value;
                }
                dtSrcReturn.Rows.Add(dr);
            }
            // AcceptChanges leaves every added row in the Unchanged state.
            dtSrcReturn.AcceptChanges();
            return dtSrcReturn;
        }

        private bool IsNullOrEmpty(object p)
        {
            // TrimEnd with an empty array strips trailing white space, so a value made only of
            // spaces counts as empty; DBNull.Value converts to an empty string and counts as empty
            // too.
            if (p == null || p.ToString().TrimEnd(new char[] { }) == "")
            {
                return true;
            }
            return false;
        }

        DataTable LastSingleTable()
        {
            DataTable dtSrcReturn = dtSampleImport.Clone();
            string columnName = null;
            foreach (DataGridViewRow item in grdLast.Rows)
            {
                if (IsNullOrEmpty(item.Cells["LItemNCodeName"].Value) || IsNullOrEmpty(item.Cells["LItemLength"].Value) || IsNullOrEmpty(item.Cells["LItemQty"].Value))
                {
                    continue;
                }
                DataRow dr = dtSrcReturn.NewRow();
                foreach (DataGridViewColumn col in grdLast.Columns)
                {
                    // Grid column names are the table names with one prefix letter, so dropping
                    // the first character maps LItemLength to ItemLength; here the column Name
                    // drives the mapping, not the DataPropertyName.
                    columnName = col.Name.Substring(1, col.Name.Length - 1);
                    if (!dtSrcReturn.Columns.Contains(columnName))
                    {
                        continue;
                    }
                    dr[columnName] = item.Cells[col.Name].Value;
                }
                dtSrcReturn.Rows.Add(dr);
            }
            dtSrcReturn.AcceptChanges();
            return dtSrcReturn;
        }

        DataTable RemainSingleTable()
        {
            DataTable dtSrcReturn = dtSampleImport.Clone();
            string columnName = null;
            foreach (DataGridViewRow item in grdRemain.Rows)
            {
                if (IsNullOrEmpty(item.Cells["RItemNCodeName"].Value) || IsNullOrEmpty(item.Cells["RItemLength"].Value) || IsNullOrEmpty(item.Cells["RItemQty"].Value))
                {
                    continue;
                }
                DataRow dr = dtSrcReturn.NewRow();
                foreach (DataGridViewColumn col in grdRemain.Columns)
                {
                    // Same prefix stripping as in LastSingleTable, so RItemQty maps to ItemQty.
                    columnName = col.Name.Substring(1, col.Name.Length - 1);
                    if (!dtSrcReturn.Columns.Contains(columnName))
                    {
                        continue;
                    }
                    dr[columnName] = item.Cells[col.Name].Value;
                }
                dtSrcReturn.Rows.Add(dr);
            }
            dtSrcReturn.AcceptChanges();
            return dtSrcReturn;
        }

        private string FilterValue(object value)
        {
            // Doubles each single quote so the value can sit inside a quoted literal of a
            // DataTable.Select filter; for example a'b becomes a''b.
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// 获取铝材类型和数量
        /// </summary>
        /// <param name="item"></param>
        /// <param name="lmts"></param>
        /// <param name="lmtQtys"></param>
        private void getMaxLenAndQty(n.ak item, out int[] lmts, out int[] lmtQtys, out int x)
        {
            // x tracks the longest length found and stays 0 when no row matches.
            x = 0;
            DataTable LastTable = LastSingleTable();
            DataTable RemainTable = RemainSingleTable();
            // Rows are matched on both model and color; isnull(ItemColor,'') lets a row with no
            // color match an item whose color is empty.
            DataRow[] drs = LastTable.Select("ItemNCodeName='" + FilterValue(item.gcj) + "' and isnull(ItemColor,'')='" + FilterValue(item.gck) + "'");
            DataRow[] dr = RemainTable.Select("ItemNCodeName='" + FilterValue(item.gcj) + "' and isnull(ItemColor,'')='" + FilterValue(item.gck) + "'");
            DataRow dW;
            int i;
            int index = 0;
            // The arrays hold the grdLast matches first and then the grdRemain matches, each
            // length paired with its quantity at the same index. Example: one grdLast row
            // 6000×1000 and one grdRemain row 2500×3 give lmts {6000,2500}, lmtQtys {1000,3} and x
            // 6000.
            lmts = new int[dr.Length + drs.Length];
            lmtQtys = new int[dr.Length + drs.Length];
            for (i = 0; i < drs.Length; i++)
            {
                dW = drs[i];
                lmts[index] = dW["ItemLength"] == DBNull.Value ? 0 : Convert.ToInt32(dW["ItemLength"]);
                // ItemQty needs no null check because LastSingleTable and RemainSingleTable drop
                // rows without a quantity; Convert.ToInt32 parses the string value and throws on
                // non-numeric text.
                lmtQtys[index] = Convert.ToInt32(dW["ItemQty"]);
                if (x < lmts[index])
                {
                    x = lmts[index];
                }
                index++;
            }
            for (i = 0; i < dr.Length; i++)
            {
                dW = dr[i];
                lmts[index] = dW["ItemLength"] == DBNull.Value ? 0 : Convert.ToInt32(dW["ItemLength"]);
                lmtQtys[index] = Convert.ToInt32(dW["ItemQty"]);
                if (x < lmts[index])
                {
                    x = lmts[index];
                }
                index++;
            }
        }

        void CalSet(object tb)
        {
            // The argument must be a List<n.ak>; any other object makes the cast throw, and
            // btnOptimize_Click reports the exception.
            foreach (n.ak e in (List<n.ak>)tb)
            {
                DataTable dtSrcReturn;
                // Each item is calculated and written to grdProgram before the next one is taken,
                // so the result rows keep the order of the list.
                getMaxSrcLengthAndQty(e, out dtSrcReturn);
                FinalProgramSetValue(e, dtSrcReturn);
            }

        }

        private void FinalProgramSetValue(n.ak e, DataTable dtSrcReturn)
        {
            // Output starts at the first blank row. After btnOptimize_Click has cleared the grid,
            // that is the trailing new-entry row, so the results of successive items are appended
            // one after another.
            int i = GetEmptyRowIndex(grdProgram);
            foreach (DataRow dr in dtSrcReturn.Rows)
            {
                #region (已优化材料)切割方案

                // Rows.Add inserts the new row where the new-entry row was, so index i is the row
                // just added.
                grdProgram.Rows.Add();
                grdProgram.Rows[i].Cells["PItemNCodeName"].Value = e.gcj;
                // MeterialLength, CutProjectDesc, MeterialCount and LeftLength must all exist in
                // the table that getMaxSrcLengthAndQty returns.
                grdProgram.Rows[i].Cells["PItemLength"].Value = dr["MeterialLength"];
                grdProgram.Rows[i].Cells["PItemColor"].Value = e.gck;
                grdProgram.Rows[i].Cells["CuttingProgram"].Value = dr["CutProjectDesc"];
                grdProgram.Rows[i].Cells["PItemQty"].Value = dr["MeterialCount"];
                // Shown as leftover length times count: LeftLength 120 and MeterialCount 5 give
                // "120*5".
                grdProgram.Rows[i].Cells["MeterialRemainLength"].Value = Convert.ToInt32(dr["LeftLength"]) + "*" + Convert.ToInt32(dr["MeterialCount"]);

                #endregion

                i++;
            }
        }

        /// <summary>
        /// 获取表格中第一个空行的索引
        /// </summary>
        private int GetEmptyRowIndex(DataGridView grd)
        {
            // Returns the index of the first row whose model cell is blank, checking whichever of
            // the P, R or plain model columns the grid has; if no row is blank, the result is 0.
            int index = 0;
            int count = grd.Rows.Count;
            for (int i = 0; i < count; i++)
            {
                if (grd.Columns.Contains("PItemNCodeName") && IsNullOrEmpty(grd.Rows[i].Cells["PItemNCodeName"].Value))
                {
                    index = i;
                    break;
                }
                if (grd.Columns.Contains("RItemNCodeName") && IsNullOrEmpty(grd.Rows[i].Cells["RItemNCodeName"].Value))
                {
                    index = i;
                    break;
                }
                if (grd.Columns.Contains("ItemNCodeName") && IsNullOrEmpty(grd.Rows[i].Cells["ItemNCodeName"].Value))
                {
                    index = i;
                    break;
                }
            }
            return index;
        }

        private void getMaxSrcLengthAndQty(n.ak g, out System.Data.DataTable d)
        {
            d = OptimizeInit.InitOptimizeResultTable();
            int maxLen = 0;
            // lmts and lmtQtys come from g; srcLmts and srcQtys, the lengths and quantities
            // matched in grdLast and grdRemain, are gathered below together with their longest
            // length.
            int[] lmts = g.gco();
            int[] lmtQtys = g.gcp();
            // Cutting parameters are read from the OptimizeSetting panel on every calculation, so
            // edits made there apply to the next click.
            int cuttingSew = optimizeSetting1.CuttingSew;
            int rejectLength = optimizeSetting1.RejectLenght;
            string optimizeRange = optimizeSetting1.OptimizeRange;
            int regularRuler = optimizeSetting1.RegularRuler;
            int[] srcLmts;
            int[] srcQtys;
            getMaxLenAndQty(g, out srcLmts, out srcQtys, out maxLen);
            DataTable dtResult = null;
            int cutCount = 0;
            decimal rate = 0;
            // With ConsiderLenStep set, ReverseMultiple is called with the optimize range and
            // regular ruler and gets maxLen by ref; otherwise CutMultiple gets maxLen, the longest
            // matched length, as a plain argument.
            if (optimizeSetting1.ConsiderLenStep)
            {
                P.Cutting.ReverseMultiple(lmts, lmtQtys, cuttingSew, rejectLength, optimizeRange, regularRuler, srcLmts, srcQtys, 0, ref maxLen, ref dtResult, ref cutCount, ref rate);
            }
            else
            {
                P.Cutting.CutMultiple(lmts, lmtQtys, maxLen, cuttingSew, rejectLength, srcLmts, srcQtys, 0, ref dtResult, ref cutCount, ref rate);
            }
            // dtResult is handed to m.aj.gbd together with g before it becomes the output table.
            m.aj.gbd(dtResult, g);
            d = dtResult;
        }
        /// <summary>
        /// 开始计算
        /// </summary>
        private void btnOptimize_Click(object sender, EventArgs e)
        {
            try
            {
                //清空
                grdProgram.Rows.Clear();

                // IDs must be written into the grids before SingleColTable copies them and before
                // getMaxLenAndQty later builds the grdLast and grdRemain tables, so that the
                // ItemNCodeID values agree across all three tables.
                ChangedValue();
                //获取的规格、ncodeid、数量
                var srcSet = m.aj.gbc(SingleColTable());
               //绑定数据
                CalSet(srcSet);

            }
            catch (Exception ex)
            {

                // Any exception raised during the calculation, including non-numeric text in the
                // grdLast or grdRemain cells, goes to WinFunction.DealWithError instead of leaving
                // the click handler.
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }
        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            try
            {
                // filePath stays empty when the dialog is cancelled, which ends the import without
                // touching any grid.
                string filePath = "";
                openFileDialog1.DefaultExt = "xls";
                openFileDialog1.Filter = "Microsoft Excel files (*.xls)|*.*";
                openFileDialog1.FileName = "*.xls";
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    filePath = openFileDialog1.FileName;
                }
                if (filePath == "")
                {
                    return;
                }
                System.Data.DataTable dt;
                // The chosen path is given to k.ah.gaa, which fills dt; importCheckIfTrue then
                // validates dt.
                k.ah.gaa(filePath, out dt);
                System.Data.DataTable dr;
                if (!importCheckIfTrue(dt, out dr))
                {
                    return;
                }
                // The grid is cleared and one blank row is added; each loop pass finds that blank
                // row, adds another and fills the first. Example: after the first pass, row 0
                // holds data and row 1 is blank for the next pass.
                grdList.Rows.Clear();
                grdList.Rows.Add();
                Dictionary<string, DataRow> dic = new Dictionary<string, DataRow>();

                
                foreach (DataRow row in dr.Rows)
                {
                    var rowIndex = GetEmptyRowIndex(grdList);
                    grdList.Rows.Add();
                    // Model and color joined by a carriage return form the key, so each
                    // combination is kept once, with its first imported row.
                    string key = row["ItemNCodeName"].ToString() + "\r" + row["ItemColor"].ToString();
                    if (!dic.ContainsKey(key))
                    {
                        dic.Add(key, row);
                    }
                    foreach (DataColumn name in dr.Columns)
                    {
                        // Only table columns that grdList also has are copied; ItemNCodeID stays
                        // empty until ChangedValue runs.
                        if (grdList.Columns.Contains(name.ColumnName))
                        {
                            grdList.Rows[rowIndex].Cells[name.ColumnName].Value = row[name.ColumnName];
                        }
                    }
                }
                grdLast.Rows.Clear();
                grdLast.Rows.Add();
                List<string> keyList = new List<string>();

                // Keys of the non-blank grdLast rows are collected so that a combination already
                // listed there gets no second default row.
                foreach (DataGridViewRow item in grdLast.Rows)
                {
                    string str;
                    if (IsNullOrEmpty(item.Cells["LItemNCodeName"].Value))
                    {
                        continue;
                    }
                    str = item.Cells["LItemNCodeName"].Value.ToString() + "\r" + item.Cells["LItemColor"].Value.ToString();
                    if (keyList.Contains(str))
                    {
                        continue;
                    }
                    keyList.Add(str);
                }
                int tRowIndex = 0;
                foreach (KeyValuePair<string, DataRow> kv in dic)
                {
                    if (keyList.Contains(kv.Key))
                    {
                        continue;
                    }
                    // Rows.Add returns the index of the row it inserts, so subtracting 1 fills the
                    // blank row added before it and keeps one blank row ahead. Example: with blank
                    // row 0 present, Add returns 1 and row 0 is filled.
                    tRowIndex = grdLast.Rows.Add() - 1;
                    grdLast.Rows[tRowIndex].Cells["LItemNCodeName"].Value = kv.Value["ItemNCodeName"];
                    grdLast.Rows[tRowIndex].Cells["LItemColor"].Value = kv.Value["ItemColor"];
                    // Each new combination gets a default quantity of 1000 and a length of 6000,
                    // which the user can edit before calculating.
                    grdLast.Rows[tRowIndex].Cells["LItemQty"].Value = 1000;
                    grdLast.Rows[tRowIndex].Cells["LItemLength"].Value = 6000;
                }
            }

            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        private bool importCheckIfTrue(DataTable dt, out System.Data.DataTable dr)
        {
            // dr starts as an empty copy of the grid schema and receives only the rows that pass
            // the checks.
            dr = dtSampleImport.Clone();
            bool result = true;
            System.Data.DataRow row;
            string message = string.Empty;
            // A sheet with no rows, or one without exactly four columns, is rejected as a wrong
            // template.
            if (dt.Rows.Count <= 0)
            {
                ZalveZa.Helper.WinFunction.ShowNormalMessage("导入的Excel模板不正确。");
                result = false;
                return result;
            }
            System.Data.DataRow headRow = dt.Rows[0];
            if (dt.Columns.Count != 4)
            {
                ZalveZa.Helper.WinFunction.ShowNormalMessage("导入的Excel模板不正确。");
                result = false;
                return result;
            }
            // The first row holds the headers: its values become the column names and the row is
            // then removed, so index i below is reported as data row i+1.
            dt.Columns[0].ColumnName = headRow[0].ToString();
            dt.Columns[1].ColumnName = headRow[1].ToString();
            dt.Columns[2].ColumnName = headRow[2].ToString();
            dt.Columns[3].ColumnName = headRow[3].ToString();
            dt.Rows.Remove(headRow);
            if (!dt.Columns.Contains("铝材型号(必填)") || !dt.Columns.Contains("长度(必填)") || !dt.Columns.Contains("颜色(非必填)") || !dt.Columns.Contains("数量(必填)"))
            {
                return result;
            }
            message = "";
            int rowCount = dt.Rows.Count;
            for (int i = 0; i < rowCount; i++)
            {
                row = dt.Rows[i];
                // Rows without a model are skipped without any message.
                if (IsNullOrEmpty(row["铝材型号(必填)"]))
                {
                    continue;
                }
                int j = 0;
                // Length and quantity must parse as int; a failing row adds one message line and
                // is not imported, and only its first failing field is reported.
                if (IsNullOrEmpty(row["长度(必填)"]) || !int.TryParse(row["长度(必填)"].ToString(), out j))
                {
                    if (message != "")
                    {
                        message += "\n";
                    }
                    message += "第" + (i + 1) + "行数据的[长度(必填)]值为空或者为非整数类型。";
                    continue;
                }
                if (IsNullOrEmpty(row["数量(必填)"]) || !int.TryParse(row["数量(必填)"].ToString(), out j))
                {
                    if (message != "")
                    {
                        message += "\n";
                    }
                    message += "第" + (i + 1) + "行数据的[数量(必填)]值为空或者为非整数类型。";
                    continue;
                }
                System.Data.DataRow newRow = dr.NewRow();

                newRow["ItemNCodeName"] = row["铝材型号(必填)"];

                newRow["ItemLength"] = row["长度(必填)"];

                newRow["ItemColor"] = row["颜色(非必填)"];

                newRow["ItemQty"] = row["数量(必填)"];

                dr.Rows.Add(newRow);
                dr.AcceptChanges();
            }
            // If any messages were collected, the user is asked to confirm; No cancels the whole
            // import, and any other answer imports the rows that passed.
            if (message != "")
            {
                if (ZalveZa.Helper.WinFunction.ShowConfirmMessage(message) == DialogResult.No)
                {
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// 为分类后的铝型材赋ID
        /// </summary>
        private void ChangedValue()
        {
            // The dictionary is rebuilt on each calculation, so IDs start at 1 every time and
            // depend on the current grid contents.
            mtIDDict = new Dictionary<string, long>();
            long id = 1;
            foreach (DataGridViewRow item in grdList.Rows)
            {
                if (IsNullOrEmpty(item.Cells["ItemNCodeName"].Value))
                {
                    continue;
                }
                // IDs are keyed on the model name alone with trailing white space trimmed, so
                // different colors of one model share an ID, as do names that differ only by
                // trailing spaces.
                string str = item.Cells["ItemNCodeName"].Value.ToString().TrimEnd(new char[] { });
                if (mtIDDict.ContainsKey(str))
                {
                    item.Cells["ItemNCodeID"].Value = mtIDDict[str];
                    continue;
                }
                mtIDDict.Add(str, id);
                item.Cells["ItemNCodeID"].Value = id;
                id = id + 1;
            }
            // grdLast and grdRemain continue the same numbering and reuse the ID of a model
            // already seen. Example: grdList models A, B, A get 1, 2, 1, and grdLast models B, C
            // then get 2, 3.
            foreach (DataGridViewRow item in grdLast.Rows)
            {
                if (IsNullOrEmpty(item.Cells["LItemNCodeName"].Value))
                {
                    continue;
                }
                string str = item.Cells["LItemNCodeName"].Value.ToString().TrimEnd(new char[] { });
                if (mtIDDict.ContainsKey(str))
                {
                    item.Cells["LItemNCodeID"].Value = mtIDDict[str];
                    continue;
                }
                mtIDDict.Add(str, id);
                item.Cells["LItemNCodeID"].Value = id;
                id = id + 1;
            }
            foreach (DataGridViewRow item in grdRemain.Rows)
            {
                if (IsNullOrEmpty(item.Cells["RItemNCodeName"].Value))
                {
                    continue;
                }
                string str = item.Cells["RItemNCodeName"].Value.ToString().TrimEnd(new char[] { });
                if (mtIDDict.ContainsKey(str))
                {
                    item.Cells["RItemNCodeID"].Value = mtIDDict[str];
                    continue;
                }
                mtIDDict.Add(str, id);
                item.Cells["RItemNCodeID"].Value = id;
                id++;
            }
        }
    }
}
