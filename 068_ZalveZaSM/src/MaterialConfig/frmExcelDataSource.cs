/*
 * Shows the 型材, 玻璃 and 配件 tables of an imported DataSet in three tabbed grids, checks them when
 * asked, and passes the rows that pass to ExecuteSP in one call. The constructor binds each grid
 * to its table's DefaultView, and every later method reaches the table back through that view, so
 * the grids and their tables are the state the methods share. The check button picks one of three
 * checker families, which only write messages into row ErrorText. Import does not depend on them:
 * GetGridDetailsData re-runs the required and numeric checks itself and drops failing or blank
 * rows before the call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.UIBase;
using System.Linq;
using ZalveZa.BaseType;
using ZalveZa.AppConfig;
using ZalveZa.AppShop;
using ZalveZa.Helper;


namespace ZalveZa.SM.MaterialConfig
{
    public class frmExcelDataSource : ZalveZa.UIBase.UIPageBase
    {

        #region 变量
        /// <summary>
        /// Source file name from the constructor; only btnCheckData_Click reads it, looking for a
        /// fixed marker that selects the master checks.
        /// </summary>
        private string strFilePath = string.Empty;
        #endregion
        /// <summary>
        /// Designer container, released in Dispose when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private ZalveZa.Controls.ERPToolButtonPerm btnClose;
        private ZalveZa.Controls.ERPToolButtonPerm btnImport;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        /// <summary>
        /// Each grid shows one DataTable through its DefaultView; later code casts DataSource back
        /// to DataView to reach that table, so every grid needs a bound view before import or
        /// checking runs.
        /// </summary>
        private System.Windows.Forms.DataGridView grdMeterial;
        private System.Windows.Forms.DataGridView grdGlass;
        private System.Windows.Forms.DataGridView grdFitting;
        private ZalveZa.Controls.ERPToolButtonPerm btnCheckData;

        /// <summary>
        /// Binds each grid to the DefaultView of the matching table, if the DataSet has it; a
        /// missing table leaves that grid unbound. The view is live over the caller's DataTable, so
        /// grid edits change that table directly.
        /// </summary>
        public frmExcelDataSource(DataSet dsResult, string strFileName)
        {
            InitializeComponent();

            if (dsResult.Tables.Contains("型材"))
            {
                DataTable dtMeterial = dsResult.Tables["型材"];
                grdMeterial.DataSource = dtMeterial.DefaultView;
            }
            if (dsResult.Tables.Contains("玻璃"))
            {
                DataTable dtGlass = dsResult.Tables["玻璃"];
                grdGlass.DataSource = dtGlass.DefaultView;
            }
            if (dsResult.Tables.Contains("配件"))
            {
                DataTable dtFitting = dsResult.Tables["配件"];
                grdFitting.DataSource = dtFitting.DefaultView;
            }

            strFilePath = strFileName;

        }


        /// <summary>
        /// Runs the base preparation, then raises page-ready; the grids were bound in the
        /// constructor.
        /// </summary>
        public override void PreShowPage()
        {
            base.PreShowPage();
            this.OnPageReady(new UIReadyEventArgs());
        }


        /// <summary>
        /// A failure while closing is passed to WinFunction.DealWithError instead of leaving the
        /// click handler.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Splits every grid into valid rows and discarded rows, packs the valid tables into one
        /// argument and calls ExecuteSP. Invalid and blank rows are dropped silently, and dtError
        /// is overwritten by each split and never sent. Any exception lands in the catch, so the
        /// success message and Close run only when ExecuteSP returns normally.
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {
            try
            {
                // Stops only when all three views are empty; one non-empty sheet is enough, and
                // the empty sheets are sent as empty tables.
                if (((DataView)grdMeterial.DataSource).Count <= 0 && ((DataView)grdGlass.DataSource).Count <= 0 && ((DataView)grdFitting.DataSource).Count <= 0)
                {
                    WinFunction.ShowNormalMessage("原材料表中没有数据！");
                    return;
                }
                DataTable dtMeterial;
                DataTable dtGlass;
                DataTable dtFitting;
                DataTable dtError;
                // Each split also assigns ErrorText on rows with a bad numeric cell, through
                // FormatErrorDetailInfo.
                GetGridDetailsData(grdMeterial, out dtMeterial, out dtError);
                GetGridDetailsData(grdGlass, out dtGlass, out dtError);
                GetGridDetailsData(grdFitting, out dtFitting, out dtError);
                // One row with three DataTable-typed columns carries all cleaned tables to
                // ExecuteSP as a single argument under DTMeterial, DTGlass and DTFitting.
                DataTable dt = new DataTable();
                dt.Columns.Add("DTMeterial", typeof(DataTable));
                dt.Columns.Add("DTGlass", typeof(DataTable));
                dt.Columns.Add("DTFitting", typeof(DataTable));
                DataRow row = dt.NewRow();
                row["DTMeterial"] = dtMeterial;
                row["DTGlass"] = dtGlass;
                row["DTFitting"] = dtFitting;
                dt.Rows.Add(row);
                // Leaves the packed row Unchanged rather than Added before it is handed over.
                dt.AcceptChanges();
                DataSet resultInfo = null;//结果信息
                DataView dataViewInfo = null;
                // The ref results are not read; only an exception stops the success message.
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001907, dt, ref dataViewInfo, ref resultInfo);
                WinFunction.ShowNormalMessage("原材料数据导入成功！");
                this.Close();
            }

            catch (Exception ex)
            {

                WinFunction.DealWithError(ex);
            }

        }

        /// <summary>
        /// Writes findings into row ErrorText and blocks nothing; one checker is applied to glass,
        /// fittings and profiles in that order.
        /// </summary>
        private void btnCheckData_Click(object sender, EventArgs e)
        {
            // Visits every tab and returns to the user's tab, so each grid has been displayed
            // before its rows are walked.
            int selectedIndex = tabControl1.SelectedIndex;
            for (int i = 0; i < tabControl1.TabPages.Count; i++)
            {
                tabControl1.SelectedIndex = i;
            }
            tabControl1.SelectedIndex = selectedIndex;

            // The > 1 test needs the marker to start at index 2 or later (-1 means absent), which
            // a full path such as C:\ plus the marker, at index 3, meets. A single-user client
            // flag is required too, and the return stops the other checkers from running.
            if (strFilePath.IndexOf("杜特门窗大师傅原材料") > 1 && Settings.ClientSoftFlag == Settings.enClientSoftFlag.SingleUser)
            {
                FormatMasterErrorDetail(grdGlass);
                FormatMasterErrorDetail(grdFitting);
                FormatMasterErrorDetail(grdMeterial);
                return;
            }

            // App_SimpleBill picks between two checkers whose bodies match apart from where dss is
            // declared, so both paths flag the same rows.
            if (ApplicationPermission.App_SimpleBill)
            {
                FormatSimpleErrorDetail(grdGlass);
                FormatSimpleErrorDetail(grdFitting);
                FormatSimpleErrorDetail(grdMeterial);
            }
            else
            {
                FormatErrorDetail(grdGlass);
                FormatErrorDetail(grdFitting);
                FormatErrorDetail(grdMeterial);
            }
        }

        /// <summary>
        /// Sorts one grid's rows by their shown cell values: rows with every starred cell filled
        /// and every numeric cell parsable go to dtCopyBefore, failing rows with at least one
        /// filled cell go to dtCopyError, and all-empty rows go to neither. No duplicate rules are
        /// applied here.
        /// </summary>
        private void GetGridDetailsData(DataGridView dgrid, out System.Data.DataTable dtCopyBefore, out System.Data.DataTable dtCopyError)
        {
            DataTable dtSource = (DataTable)((DataView)dgrid.DataSource).Table;
            // Clone copies structure without rows, so both outputs start empty with the source
            // columns and table name.
            dtCopyBefore = dtSource.Clone();
            dtCopyError = dtSource.Clone();
            foreach (DataGridViewRow row in dgrid.Rows)
            {
                // flagBefore means the row passes so far; flagError means every cell seen so far
                // is empty.
                bool flagBefore = true;
                bool flagError = true;
                foreach (DataColumn col in dtSource.Columns)
                {
                    object value = row.Cells[col.ColumnName].Value;
                    // A starred column is required; null, DBNull and "" count as missing.
                    if (col.ColumnName.Contains("*"))
                    {
                        if (value == null || value == DBNull.Value || value.ToString() == "")
                        {
                            flagBefore = false;
                        }
                    }
                    // One filled cell anywhere marks the row as not blank, so a failing row goes
                    // to dtCopyError instead of being dropped.
                    if (value != null && value != DBNull.Value && value.ToString() != "")
                    {
                        flagError = false;
                    }
                    // Applied to every column, so a bad number fails the row even where the column
                    // is optional.
                    if (!FormatErrorDetailInfo(row, col.ColumnName, value))
                    {
                        flagBefore = false;
                    }
                }
                // Example: a row with its starred cells filled and 长度* = "abc" fails and, being
                // non-blank, goes to dtCopyError; with "1200" it goes to dtCopyBefore.
                if (flagBefore)
                {
                    // ImportRow copies the bound row's values and row state into the clone.
                    dtCopyBefore.ImportRow((row.DataBoundItem as System.Data.DataRowView).Row);
                }
                else if (!flagError)
                {
                    dtCopyError.ImportRow((row.DataBoundItem as System.Data.DataRowView).Row);
                }
            }
        }

        /// <summary>
        /// Returns false only for a listed numeric column with a non-empty value that fails decimal
        /// parsing in the current culture: "12.5" passes, "12mm" fails. Null, DBNull and "" pass,
        /// as does every other column. ErrorText is assigned, so the last failing column's message
        /// is the one left. This list includes the starred stock-level columns, which the check
        /// methods' lists leave out.
        /// </summary>
        private bool FormatErrorDetailInfo(DataGridViewRow dr, string colName, object colValue)
        {
            switch (colName)
            {
                case "长度*":
                case "长度":
                case "宽度":
                case "厚度":
                case "壁厚":
                case "米重(KG/米)*":
                case "初始库存":
                case "初始库存(支)":
                case "初始库存(块)":
                case "安全库存*":
                case "安全库存":
                case "安全库存(支)":
                case "安全库存(块)":
                case "最低库存*":
                case "最低库存":
                case "最低库存(支)":
                case "最低库存(块)":
                case "最高库存*":
                case "最高库存":
                case "最高库存(支)":
                case "最高库存(块)":
                case "采购单价":
                case "采购金额":
                case "单价":
                case "金额":
                    // Empty values pass; being required is decided by the star in
                    // GetGridDetailsData.
                    if (colValue == null)
                        return true;
                    if (colValue.ToString() == "")
                        return true;
                    decimal test;
                    if (decimal.TryParse(colValue.ToString(), out test))
                        return true;
                    dr.ErrorText = "[" + colName + "]数据格式不正确！";
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Clears old messages, builds duplicate sets from the bound DataTable with LINQ, then
        /// walks the grid rows appending format, required and duplicate messages. For each
        /// duplicate group the first row met is recorded and later rows are flagged. The grouped
        /// columns must exist with string type, as Field&lt;string&gt; reads them.
        /// </summary>
        private void FormatErrorDetail(DataGridView dgrid)
        {
            string tableName = string.Empty;
            // lengthName becomes the unstarred 长度 for glass, where length is therefore not
            // required.
            string lengthName = "长度*";
            string glassItemName = "所属玻璃分类*";
            string glassCodeName = "玻璃编码*";
            string glassWidthName = "宽度";
            string itemCodeName = "所属型材系列*";
            string ncode = "铝材编码*";
            string colorName = "颜色*";
            string fittingCodeName = "配件编码*";

            DataTable dtError = (DataTable)((DataView)dgrid.DataSource).Table;
            tableName = dtError.TableName;
            // An empty table returns before the reset, so its grid keeps earlier messages.
            if (dtError.Rows.Count <= 0)
                return;

            // Resets messages, because the walk below only appends to them.
            foreach (DataGridViewRow dr in dgrid.Rows)
            {
                dr.ErrorText = "";
            }

            // modelGlass and model hold full-key duplicates, the error lists hold codes under more
            // than one category, and dss records codes and keys already met in the walk.
            List<VGlass> modelGlass = new List<VGlass>();
            List<VMeterial> model = new List<VMeterial>();
            List<string> fittingErrors = new List<string>();
            List<string> glassErrors = new List<string>();
            List<string> meterialErrors = new List<string>();
            List<string> dss = new List<string>();

            if (tableName == "玻璃")
            {
                lengthName = "长度";
                // Groups on category, code, width and length and keeps groups of two or more rows;
                // Field<string> turns DBNull into null.
                var glassGroups = dtError.AsEnumerable().GroupBy(r => new
                {
                    ItemNCode = r.Field<string>(glassItemName),
                    NCode = r.Field<string>(glassCodeName),
                    Width = r.Field<string>(glassWidthName),
                    Length = r.Field<string>(lengthName)
                }).Select(s => new { s.Key.ItemNCode, s.Key.NCode, s.Key.Width, s.Key.Length, Count = s.Count() }).Where(s => s.Count > 1).ToList();
                // Example: rows (C1, G1), (C2, G1), (C1, G2) give three pairs; regrouped by code,
                // G1 has two and is kept while G2 is not.
                var glassCodes = dtError.AsEnumerable().GroupBy(r => new
                {
                    ItemNCode = r.Field<string>(glassItemName),
                    NCode = r.Field<string>(glassCodeName)
                }).Select(s => new { s.Key.ItemNCode, s.Key.NCode, Count = s.Count() }).ToList().GroupBy(s => s.NCode).Where(s => s.Count() > 1);
                // The category is not copied, so later matching uses code, width and length only.
                foreach (var item in glassGroups)
                {
                    VGlass glass = new VGlass();
                    glass.Width = item.Width;
                    glass.Length = item.Length;
                    glass.NCode = item.NCode;
                    modelGlass.Add(glass);
                }
                foreach (var item in glassCodes)
                {
                    glassErrors.Add(item.Key);
                }
            }
            else if (tableName == "型材")
            {
                var meterialGroups = dtError.AsEnumerable().GroupBy(r => new
                {
                    ItemNCode = r.Field<string>(itemCodeName),
                    NCode = r.Field<string>(ncode),
                    Length = r.Field<string>(lengthName),
                    Color = r.Field<string>(colorName)
                }).Select(s => new { s.Key.ItemNCode, s.Key.NCode, s.Key.Length, s.Key.Color, Count = s.Count() }).Where(s => s.Count > 1).ToList();
                var meterialCodes = dtError.AsEnumerable().GroupBy(r => new
                {
                    ItemNCode = r.Field<string>(itemCodeName),
                    NCode = r.Field<string>(ncode)
                }).Select(s => new { s.Key.ItemNCode, s.Key.NCode, Count = s.Count() }).ToList().GroupBy(s => s.NCode).Where(s => s.Count() > 1);
                foreach (var item in meterialGroups)
                {
                    VMeterial meterial = new VMeterial();
                    meterial.Color = item.Color;
                    meterial.Length = item.Length;
                    meterial.NCode = item.NCode;
                    model.Add(meterial);
                }
                foreach (var item in meterialCodes)
                {
                    meterialErrors.Add(item.Key);
                }
            }
            else if (tableName == "配件")
            {
                // The inner regroup leaves one entry per code, so the sum is the code's row count
                // and codes on two or more rows are kept.
                var fittingCodes = dtError.AsEnumerable().GroupBy(r => r.Field<string>(fittingCodeName))
                    .Select(s => new { NCode = s.Key, Count = s.Count() }).ToList().GroupBy(s => s.NCode).Where(s => s.Sum(x => x.Count) > 1);
                foreach (var item in fittingCodes)
                {
                    fittingErrors.Add(item.Key);
                }
            }

            // Walks grid rows so ErrorText lands on what the user sees.
            foreach (DataGridViewRow dr in dgrid.Rows)
            {
                DataGridViewCellCollection cs = dr.Cells;
                foreach (DataColumn col in dtError.Columns)
                {
                    decimal test;
                    // Numeric columns get appended "; "-separated messages, with whitespace
                    // counting as empty. The starred 安全库存*, 最低库存* and 最高库存* are not in this list,
                    // so here they get only the required check.
                    switch (col.ColumnName)
                    {
                        case "长度*":
                        case "长度":
                        case "宽度":
                        case "厚度":
                        case "壁厚":
                        case "米重(KG/米)*":
                        case "初始库存":
                        case "初始库存(支)":
                        case "初始库存(块)":
                        case "安全库存":
                        case "安全库存(支)":
                        case "安全库存(块)":
                        case "最低库存":
                        case "最低库存(支)":
                        case "最低库存(块)":
                        case "最高库存":
                        case "最高库存(支)":
                        case "最高库存(块)":
                        case "采购单价":
                        case "采购金额":
                        case "单价":
                        case "金额":
                            if (cs[col.ColumnName].Value == null)
                                break;
                            if (String.IsNullOrWhiteSpace(cs[col.ColumnName].Value.ToString()))
                                break;
                            if (decimal.TryParse(cs[col.ColumnName].Value.ToString(), out test))
                                break;
                            if (String.IsNullOrWhiteSpace(dr.ErrorText))
                                dr.ErrorText = "[" + col.ColumnName + "]数据格式不正确！";
                            else
                                dr.ErrorText = dr.ErrorText + "; [" + col.ColumnName + "]数据格式不正确！";
                            break;
                    }

                    // Starred columns are required; rows at or past the table's row count, such as
                    // the trailing new row, are skipped.
                    if (!col.ColumnName.Contains("*"))
                        continue;
                    if (dr.Index >= dtError.Rows.Count)
                        continue;
                    object value = cs[col.ColumnName].Value;
                    if (value == null || value == DBNull.Value || value.ToString() == "")
                    {
                        if (String.IsNullOrWhiteSpace(dr.ErrorText))
                            dr.ErrorText = "[" + col.ColumnName + "]不能为空！";
                        else
                            dr.ErrorText = dr.ErrorText + "; [" + col.ColumnName + "]不能为空！";
                    }
                }

                // The first row with a multi-category code is recorded; later rows with it get the
                // category message, appended without a separator.
                if (tableName == "玻璃")
                {
                    string length = cs[lengthName].Value == null ? "" : cs[lengthName].Value.ToString();
                    string code = cs[glassCodeName].Value == null ? "" : cs[glassCodeName].Value.ToString();
                    string width = cs[glassWidthName].Value == null ? "" : cs[glassWidthName].Value.ToString();
                    if (glassErrors.Contains(code) && dss.Contains(code))
                    {
                        if (String.IsNullOrWhiteSpace(dr.ErrorText))
                            dr.ErrorText = String.Format("编码[{0}]只能属于一个玻璃分类！", code);
                        else
                            dr.ErrorText = dr.ErrorText + String.Format("编码[{0}]只能属于一个玻璃分类！", code);
                    }
                    else if (glassErrors.Contains(code) && !dss.Contains(code))
                    {
                        dss.Add(code);
                    }
                    // Example: code G1, length 1200, width 600 gives the key G11200600; the first
                    // matching row records it and the next is flagged.
                    bool Tt = modelGlass.Where(s => (string)s.Length == length && (string)s.NCode == code && (string)s.Width == width).ToList().Count > 0;
                    string key = code.Trim() + length.Trim() + width.Trim();
                    if (Tt && dss.Contains(key))
                    {//有重复项
                        if (String.IsNullOrWhiteSpace(dr.ErrorText))
                            dr.ErrorText = String.Format("编码[{0}]+长度[{1}]+宽度[{2}]有重复项！", code, length, width);
                        else
                            dr.ErrorText = dr.ErrorText + String.Format("编码[{0}]+长度[{1}]+宽度[{2}]有重复项！", code, length, width);
                        // Ends only the current row; nothing follows the table branches.
                        continue;
                    }
                    if (Tt && !dss.Contains(key))
                    {
                        dss.Add(key);
                    }
                }
                else if (tableName == "型材")
                {
                    // Same rules as glass, using series and color.
                    string length = cs[lengthName].Value == null ? "" : cs[lengthName].Value.ToString();
                    string code = cs[ncode].Value == null ? "" : cs[ncode].Value.ToString();
                    string color = cs[colorName].Value == null ? "" : cs[colorName].Value.ToString();
                    if (meterialErrors.Contains(code) && dss.Contains(code))
                    {
                        if (String.IsNullOrWhiteSpace(dr.ErrorText))
                            dr.ErrorText = String.Format("编码[{0}]只能属于一个型材系列！", code);
                        else
                            dr.ErrorText = dr.ErrorText + String.Format("编码[{0}]只能属于一个型材系列！", code);
                    }
                    else if (meterialErrors.Contains(code) && !dss.Contains(code))
                    {
                        dss.Add(code);
                    }
                    // Example: code A100, length 6000, color white makes A1006000white, kept in
                    // dss beside bare codes.
                    bool Tt = model.Where(s => (string)s.Length == length && (string)s.NCode == code && (string)s.Color == color).ToList().Count > 0;
                    string key = code.Trim() + length.Trim() + color.Trim();
                    if (Tt && dss.Contains(key))
                    {//有重复项
                        if (String.IsNullOrWhiteSpace(dr.ErrorText))
                            dr.ErrorText = String.Format("编码[{0}]+长度[{1}]+颜色[{2}]有重复项！", code, length, color);
                        else
                            dr.ErrorText = dr.ErrorText + String.Format("编码[{0}]+长度[{1}]+颜色[{2}]有重复项！", code, length, color);
                        continue;
                    }
                    if (Tt && !dss.Contains(key))
                    {
                        dss.Add(key);
                    }
                }
                else if (tableName == "配件")
                {
                    // Only the repeated-code rule applies to fittings.
                    string code = cs[fittingCodeName].Value == null ? "" : cs[fittingCodeName].Value.ToString();
                    if (fittingErrors.Contains(code) && dss.Contains(code))
                    {
                        if (String.IsNullOrWhiteSpace(dr.ErrorText))
                            dr.ErrorText = String.Format("编码[{0}]有重复项目！", code);
                        else
                            dr.ErrorText = dr.ErrorText + String.Format("编码[{0}]有重复项目！", code);
                    }
                    else if (fittingErrors.Contains(code) && !dss.Contains(code))
                    {
                        dss.Add(code);
                    }
                }
            }
        }

        /// <summary>
        /// Master-file checker, used when the file name carries the marker on a single-user client.
        /// It checks 米重(KG/米)* and 壁厚 as numbers and starred columns as required, then applies two
        /// code rules: a code under more than one category-and-name pair, and a code whose
        /// combination repeats. The first row met is recorded and later rows are flagged.
        /// </summary>
        private void FormatMasterErrorDetail(DataGridView dgrid)
        {
            string tableName = string.Empty;
            DataTable dtError = (DataTable)((DataView)dgrid.DataSource).Table;
            if (dtError.Rows.Count <= 0)
                return;

            foreach (DataGridViewRow dr in dgrid.Rows)
            {
                dr.ErrorText = "";
            }
            tableName = dtError.TableName;

            // The table name must be one of the three, or the lookups below have no column to
            // read.
            string itemCodeName = string.Empty;
            string ncode = string.Empty;
            string NCodeName = string.Empty;
            if (tableName == "型材")
            {
                itemCodeName = "所属型材系列*";
                ncode = "铝材编码*";
                NCodeName = "铝材名称*";
            }
            else if (tableName == "玻璃")
            {
                itemCodeName = "所属玻璃分类*";
                ncode = "玻璃编码*";
                NCodeName = "玻璃名称*";
            }
            else if (tableName == "配件")
            {
                itemCodeName = "所属配件分类*";
                ncode = "配件编码*";
                NCodeName = "配件名称*";
            }

            // All category, code and name combinations with row counts, unfiltered.
            var model = dtError.AsEnumerable().GroupBy(r => new
            {
                ItemNCode = r.Field<string>(itemCodeName),
                NCode = r.Field<string>(ncode),
                NCodeName = r.Field<string>(NCodeName)
            }).Select(s => new { s.Key.ItemNCode, s.Key.NCode, s.Key.NCodeName, Count = s.Count() }).ToList();
            // Codes found in more than one distinct combination.
            var codeGroups = model.GroupBy(s => s.NCode).Where(s => s.Count() > 1).ToList();
            List<string> dsserrors = new List<string>();
            List<string> dss = new List<string>();

            foreach (DataGridViewRow dr in dgrid.Rows)
            {
                DataGridViewCellCollection cs = dr.Cells;
                foreach (DataColumn col in dtError.Columns)
                {
                    // Only these two columns are number-checked in this checker.
                    if (col.ColumnName == "米重(KG/米)*" || col.ColumnName == "壁厚")
                    {
                        if (cs[col.ColumnName].Value != null && !String.IsNullOrWhiteSpace(cs[col.ColumnName].Value.ToString()))
                        {
                            decimal test;
                            if (!decimal.TryParse(cs[col.ColumnName].Value.ToString(), out test))
                            {
                                if (String.IsNullOrWhiteSpace(dr.ErrorText))
                                    dr.ErrorText = "[" + col.ColumnName + "]数据格式不正确！";
                                else
                                    dr.ErrorText = dr.ErrorText + "; [" + col.ColumnName + "]数据格式不正确！";
                            }
                        }
                    }

                    if (!col.ColumnName.Contains("*"))
                        continue;
                    if (dr.Index >= dtError.Rows.Count)
                        continue;
                    object value = cs[col.ColumnName].Value;
                    if (value == null || value == DBNull.Value || value.ToString() == "")
                    {
                        if (String.IsNullOrWhiteSpace(dr.ErrorText))
                            dr.ErrorText = "[" + col.ColumnName + "]不能为空！";
                        else
                            dr.ErrorText = dr.ErrorText + "; [" + col.ColumnName + "]不能为空！";
                    }
                }

                // A null cell becomes "", which no group key holds, since Field<string> gives null
                // there.
                string code = cs[ncode].Value == null ? "" : cs[ncode].Value.ToString();
                // The category message reads the same for all three tables.
                bool Tt = codeGroups.Where(s => s.Key == code).Count() > 0;
                if (Tt && dss.Contains(code))
                {
                    if (String.IsNullOrWhiteSpace(dr.ErrorText))
                        dr.ErrorText = String.Format("编码[{0}]只能属于一个配件系列！", code);
                    else
                        dr.ErrorText = dr.ErrorText + String.Format("编码[{0}]只能属于一个配件系列！", code);
                }
                else if (Tt && !dss.Contains(code))
                {
                    dss.Add(code);
                }

                // Example: rows (S1,A1,N), (S1,A1,N), (S2,A1,N) leave the first only recorded,
                // while the second and third get both messages, as this test matches on code
                // alone.
                Tt = model.Where(s => s.NCode == code && s.Count > 1).Count() > 0;
                if (Tt && dsserrors.Contains(code))
                {
                    if (String.IsNullOrWhiteSpace(dr.ErrorText))
                        dr.ErrorText = String.Format("编码[{0}]有重复项目！", code);
                    else
                        dr.ErrorText = dr.ErrorText + String.Format("编码[{0}]有重复项目！", code);
                }
                else if (Tt && !dsserrors.Contains(code))
                {
                    dsserrors.Add(code);
                }
            }
        }

        /// <summary>
        /// Checker for ApplicationPermission.App_SimpleBill; it matches FormatErrorDetail stage for
        /// stage, including the numeric list without the starred stock columns, so changes usually
        /// belong in both.
        /// </summary>
        private void FormatSimpleErrorDetail(DataGridView dgrid)
        {
            string tableName = string.Empty;
            string lengthName = "长度*";
            string glassItemName = "所属玻璃分类*";
            string glassCodeName = "玻璃编码*";
            string glassWidthName = "宽度";
            string itemCodeName = "所属型材系列*";
            string ncode = "铝材编码*";
            string colorName = "颜色*";
            string fittingCodeName = "配件编码*";

            DataTable dtError = (DataTable)((DataView)dgrid.DataSource).Table;
            tableName = dtError.TableName;
            if (dtError.Rows.Count <= 0)
                return;

            foreach (DataGridViewRow dr in dgrid.Rows)
            {
                dr.ErrorText = "";
            }

            List<VGlass> modelGlass = new List<VGlass>();
            List<VMeterial> model = new List<VMeterial>();
            List<string> fittingErrors = new List<string>();
            List<string> glassErrors = new List<string>();
            List<string> meterialErrors = new List<string>();

            if (tableName == "玻璃")
            {
                lengthName = "长度";
                // Glass uses the unstarred 长度 and keeps full-key groups of two or more rows.
                var glassGroups = dtError.AsEnumerable().GroupBy(r => new
                {
                    ItemNCode = r.Field<string>(glassItemName),
                    NCode = r.Field<string>(glassCodeName),
                    Width = r.Field<string>(glassWidthName),
                    Length = r.Field<string>(lengthName)
                }).Select(s => new { s.Key.ItemNCode, s.Key.NCode, s.Key.Width, s.Key.Length, Count = s.Count() }).Where(s => s.Count > 1).ToList();
                // Codes under two or more glass categories feed glassErrors.
                var glassCodes = dtError.AsEnumerable().GroupBy(r => new
                {
                    ItemNCode = r.Field<string>(glassItemName),
                    NCode = r.Field<string>(glassCodeName)
                }).Select(s => new { s.Key.ItemNCode, s.Key.NCode, Count = s.Count() }).ToList().GroupBy(s => s.NCode).Where(s => s.Count() > 1);
                foreach (var item in glassGroups)
                {
                    VGlass glass = new VGlass();
                    glass.Width = item.Width;
                    glass.Length = item.Length;
                    glass.NCode = item.NCode;
                    modelGlass.Add(glass);
                }
                foreach (var item in glassCodes)
                {
                    glassErrors.Add(item.Key);
                }
            }
            else if (tableName == "型材")
            {
                var meterialGroups = dtError.AsEnumerable().GroupBy(r => new
                {
                    ItemNCode = r.Field<string>(itemCodeName),
                    NCode = r.Field<string>(ncode),
                    Length = r.Field<string>(lengthName),
                    Color = r.Field<string>(colorName)
                }).Select(s => new { s.Key.ItemNCode, s.Key.NCode, s.Key.Length, s.Key.Color, Count = s.Count() }).Where(s => s.Count > 1).ToList();
                var meterialCodes = dtError.AsEnumerable().GroupBy(r => new
                {
                    ItemNCode = r.Field<string>(itemCodeName),
                    NCode = r.Field<string>(ncode)
                }).Select(s => new { s.Key.ItemNCode, s.Key.NCode, Count = s.Count() }).ToList().GroupBy(s => s.NCode).Where(s => s.Count() > 1);
                foreach (var item in meterialGroups)
                {
                    VMeterial meterial = new VMeterial();
                    meterial.Color = item.Color;
                    meterial.Length = item.Length;
                    meterial.NCode = item.NCode;
                    model.Add(meterial);
                }
                foreach (var item in meterialCodes)
                {
                    meterialErrors.Add(item.Key);
                }
            }
            else if (tableName == "配件")
            {
                // Fitting codes on two or more rows feed fittingErrors.
                var fittingCodes = dtError.AsEnumerable().GroupBy(r => r.Field<string>(fittingCodeName))
                    .Select(s => new { NCode = s.Key, Count = s.Count() }).ToList().GroupBy(s => s.NCode).Where(s => s.Sum(x => x.Count) > 1);
                foreach (var item in fittingCodes)
                {
                    fittingErrors.Add(item.Key);
                }
            }

            // Declared after the grouping stage, which does not use it.
            List<string> dss = new List<string>();
            foreach (DataGridViewRow dr in dgrid.Rows)
            {
                DataGridViewCellCollection cs = dr.Cells;
                foreach (DataColumn col in dtError.Columns)
                {
                    decimal test;
                    switch (col.ColumnName)
                    {
                        case "长度*":
                        case "长度":
                        case "宽度":
                        case "厚度":
                        case "壁厚":
                        case "米重(KG/米)*":
                        case "初始库存":
                        case "初始库存(支)":
                        case "初始库存(块)":
                        case "安全库存":
                        case "安全库存(支)":
                        case "安全库存(块)":
                        case "最低库存":
                        case "最低库存(支)":
                        case "最低库存(块)":
                        case "最高库存":
                        case "最高库存(支)":
                        case "最高库存(块)":
                        case "采购单价":
                        case "采购金额":
                        case "单价":
                        case "金额":
                            if (cs[col.ColumnName].Value == null)
                                break;
                            if (String.IsNullOrWhiteSpace(cs[col.ColumnName].Value.ToString()))
                                break;
                            if (decimal.TryParse(cs[col.ColumnName].Value.ToString(), out test))
                                break;
                            if (String.IsNullOrWhiteSpace(dr.ErrorText))
                                dr.ErrorText = "[" + col.ColumnName + "]数据格式不正确！";
                            else
                                dr.ErrorText = dr.ErrorText + "; [" + col.ColumnName + "]数据格式不正确！";
                            break;
                    }

                    if (!col.ColumnName.Contains("*"))
                        continue;
                    if (dr.Index >= dtError.Rows.Count)
                        continue;
                    object value = cs[col.ColumnName].Value;
                    if (value == null || value == DBNull.Value || value.ToString() == "")
                    {
                        if (String.IsNullOrWhiteSpace(dr.ErrorText))
                            dr.ErrorText = "[" + col.ColumnName + "]不能为空！";
                        else
                            dr.ErrorText = dr.ErrorText + "; [" + col.ColumnName + "]不能为空！";
                    }
                }

                // Category conflicts are handled first, then full-key repeats.
                if (tableName == "玻璃")
                {
                    string length = cs[lengthName].Value == null ? "" : cs[lengthName].Value.ToString();
                    string code = cs[glassCodeName].Value == null ? "" : cs[glassCodeName].Value.ToString();
                    string width = cs[glassWidthName].Value == null ? "" : cs[glassWidthName].Value.ToString();
                    if (glassErrors.Contains(code) && dss.Contains(code))
                    {
                        if (String.IsNullOrWhiteSpace(dr.ErrorText))
                            dr.ErrorText = String.Format("编码[{0}]只能属于一个玻璃分类！", code);
                        else
                            dr.ErrorText = dr.ErrorText + String.Format("编码[{0}]只能属于一个玻璃分类！", code);
                    }
                    else if (glassErrors.Contains(code) && !dss.Contains(code))
                    {
                        dss.Add(code);
                    }
                    // Matches code, length and width as strings; the trimmed key tells the first
                    // match from later ones.
                    bool Tt = modelGlass.Where(s => (string)s.Length == length && (string)s.NCode == code && (string)s.Width == width).ToList().Count > 0;
                    string key = code.Trim() + length.Trim() + width.Trim();
                    if (Tt && dss.Contains(key))
                    {//有重复项
                        if (String.IsNullOrWhiteSpace(dr.ErrorText))
                            dr.ErrorText = String.Format("编码[{0}]+长度[{1}]+宽度[{2}]有重复项！", code, length, width);
                        else
                            dr.ErrorText = dr.ErrorText + String.Format("编码[{0}]+长度[{1}]+宽度[{2}]有重复项！", code, length, width);
                        continue;
                    }
                    if (Tt && !dss.Contains(key))
                    {
                        dss.Add(key);
                    }
                }
                else if (tableName == "型材")
                {
                    string length = cs[lengthName].Value == null ? "" : cs[lengthName].Value.ToString();
                    string code = cs[ncode].Value == null ? "" : cs[ncode].Value.ToString();
                    string color = cs[colorName].Value == null ? "" : cs[colorName].Value.ToString();
                    if (meterialErrors.Contains(code) && dss.Contains(code))
                    {
                        if (String.IsNullOrWhiteSpace(dr.ErrorText))
                            dr.ErrorText = String.Format("编码[{0}]只能属于一个型材系列！", code);
                        else
                            dr.ErrorText = dr.ErrorText + String.Format("编码[{0}]只能属于一个型材系列！", code);
                    }
                    else if (meterialErrors.Contains(code) && !dss.Contains(code))
                    {
                        dss.Add(code);
                    }
                    bool Tt = model.Where(s => (string)s.Length == length && (string)s.NCode == code && (string)s.Color == color).ToList().Count > 0;
                    string key = code.Trim() + length.Trim() + color.Trim();
                    if (Tt && dss.Contains(key))
                    {//有重复项
                        if (String.IsNullOrWhiteSpace(dr.ErrorText))
                            dr.ErrorText = String.Format("编码[{0}]+长度[{1}]+颜色[{2}]有重复项！", code, length, color);
                        else
                            dr.ErrorText = dr.ErrorText + String.Format("编码[{0}]+长度[{1}]+颜色[{2}]有重复项！", code, length, color);
                        continue;
                    }
                    if (Tt && !dss.Contains(key))
                    {
                        dss.Add(key);
                    }
                }
                else if (tableName == "配件")
                {
                    string code = cs[fittingCodeName].Value == null ? "" : cs[fittingCodeName].Value.ToString();
                    if (fittingErrors.Contains(code) && dss.Contains(code))
                    {
                        if (String.IsNullOrWhiteSpace(dr.ErrorText))
                            dr.ErrorText = String.Format("编码[{0}]有重复项目！", code);
                        else
                            dr.ErrorText = dr.ErrorText + String.Format("编码[{0}]有重复项目！", code);
                    }
                    else if (fittingErrors.Contains(code) && !dss.Contains(code))
                    {
                        dss.Add(code);
                    }
                }
            }
        }

        /// <summary>
        /// Releases the designer container when disposing, then the base page's resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码
        /// <summary>
        /// Builds the toolbar with close, import and check buttons wired to their handlers, and a
        /// tab control with one docked grid per page for profiles, glass and fittings; data arrives
        /// in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmExcelDataSource));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnClose = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnImport = new ZalveZa.Controls.ERPToolButtonPerm();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.grdMeterial = new System.Windows.Forms.DataGridView();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.grdGlass = new System.Windows.Forms.DataGridView();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.grdFitting = new System.Windows.Forms.DataGridView();
            this.btnCheckData = new ZalveZa.Controls.ERPToolButtonPerm();
            this.toolStrip1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMeterial)).BeginInit();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdGlass)).BeginInit();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdFitting)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnClose,
            this.btnImport,
            this.btnCheckData});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(528, 35);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnClose
            // 
            this.btnClose.ButtonOperationCode = null;
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(33, 32);
            this.btnClose.Text = "关闭";
            this.btnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnImport
            // 
            this.btnImport.ButtonOperationCode = null;
            this.btnImport.Image = ((System.Drawing.Image)(resources.GetObject("btnImport.Image")));
            this.btnImport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(57, 32);
            this.btnImport.Text = "确定导入";
            this.btnImport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 35);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(528, 385);
            this.tabControl1.TabIndex = 1;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.grdMeterial);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(520, 359);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "型材数据";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // grdMeterial
            // 
            this.grdMeterial.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdMeterial.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdMeterial.Location = new System.Drawing.Point(3, 3);
            this.grdMeterial.Name = "grdMeterial";
            this.grdMeterial.RowTemplate.Height = 23;
            this.grdMeterial.Size = new System.Drawing.Size(514, 353);
            this.grdMeterial.TabIndex = 0;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.grdGlass);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(520, 359);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "玻璃数据";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // grdGlass
            // 
            this.grdGlass.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdGlass.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdGlass.Location = new System.Drawing.Point(3, 3);
            this.grdGlass.Name = "grdGlass";
            this.grdGlass.RowTemplate.Height = 23;
            this.grdGlass.Size = new System.Drawing.Size(514, 353);
            this.grdGlass.TabIndex = 1;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.grdFitting);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(520, 359);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "配件数据";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // grdFitting
            // 
            this.grdFitting.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdFitting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdFitting.Location = new System.Drawing.Point(0, 0);
            this.grdFitting.Name = "grdFitting";
            this.grdFitting.RowTemplate.Height = 23;
            this.grdFitting.Size = new System.Drawing.Size(520, 359);
            this.grdFitting.TabIndex = 1;
            // 
            // btnCheckData
            // 
            this.btnCheckData.ButtonOperationCode = null;
            this.btnCheckData.Image = ((System.Drawing.Image)(resources.GetObject("btnCheckData.Image")));
            this.btnCheckData.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCheckData.Name = "btnCheckData";
            this.btnCheckData.Size = new System.Drawing.Size(57, 32);
            this.btnCheckData.Text = "校验数据";
            this.btnCheckData.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnCheckData.Click += new System.EventHandler(this.btnCheckData_Click);
            // 
            // frmExcelDataSource
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "frmExcelDataSource";
            this.PageTitle = "原材料信息批量导入";
            this.Size = new System.Drawing.Size(528, 420);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdMeterial)).EndInit();
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdGlass)).EndInit();
            this.tabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdFitting)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// One glass full-key duplicate; only Width, Length and NCode are filled, compared after
        /// string casts.
        /// </summary>
        private class VGlass
        {
            public object ItemNCode = string.Empty;
            public object NCode = string.Empty;
            public object NCodeName = string.Empty;
            public object Length = string.Empty;
            public object Width = string.Empty;
        }

        /// <summary>
        /// One profile full-key duplicate; Color, Length and NCode are filled and compared as
        /// strings.
        /// </summary>
        private class VMeterial
        {
            public object ItemNCode = string.Empty;
            public object NCode = string.Empty;
            public object NCodeName = string.Empty;
            public object Length = string.Empty;
            public object Color = string.Empty;
        }

        /// <summary>
        /// Fitting counterpart holding category, code and name.
        /// </summary>
        private class VFitting
        {
            public object ItemNCode = string.Empty;
            public object NCode = string.Empty;
            public object NCodeName = string.Empty;
        }

    }
}
