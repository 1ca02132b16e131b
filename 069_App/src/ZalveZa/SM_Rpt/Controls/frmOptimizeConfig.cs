/*
 * Lets the user set cutting options for a table of material requirement rows, runs a
 * length-cutting optimization over them, and collects the accepted result. The constructor fills
 * the controls from saved system values and gives each distinct Description a numeric
 * ChildItemNCodeID in the caller's table, which Optimize then uses as the item key. Optimize saves
 * the settings, turns qualifying rows into requirement items with a packed label, opens the
 * optimization job dialog and appends accepted rows to DTOptimizeResult. BreakOptData runs only
 * from the calculate-and-save button, after Optimize, and packs that result and the settings into
 * a one-row parameter table for a logged save.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.GA;
using ZalveZa.PageCommon.NewOptimize;
using ZalveZa.PageCommon.PageCommonHelper;
using ZalveZa.UIBase;

namespace ZalveZa.SM_Rpt.Controls
{
    public partial class frmOptimizeConfig : UIPageBase
    {
        /// <summary>
        /// The caller's table, changed in place: InitResultDataTable writes ChildItemNCodeID into
        /// its rows and BreakOptData may add a Z_Select column to it.
        /// </summary>
        private DataTable dtSource;
        /// <summary>
        /// 系统输出表
        /// </summary>
        public DataTable DTOptimizeResult;
        /// <summary>
        /// Only used by Dispose; the designer code never puts anything in it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// Its value is saved as TSRejectLenght and supplies both head-length settings of the
        /// population config and the reject and short lengths of the save parameters.
        /// </summary>
        private System.Windows.Forms.TextBox txtRejectLenght;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Its value is saved as TSCuttingSew and becomes the saw kerf of the population config.
        /// </summary>
        private System.Windows.Forms.TextBox txtCuttingSew;
        private System.Windows.Forms.CheckBox cbConsiderLenStep;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtRegularRuler;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtRange;
        private System.Windows.Forms.CheckBox cbDisplayAngle;
        private System.Windows.Forms.Label lblDisplayAngle;
        private System.Windows.Forms.CheckBox cbDisplayCustomBrand;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnSubmit;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.CheckBox cbUseCuttingMachine;
        /// <summary>
        /// Starts hidden; ShortcutProcess toggles it, and logging is only requested while it is
        /// both visible and checked.
        /// </summary>
        private System.Windows.Forms.CheckBox cbWriteLog;
        private System.Windows.Forms.Button btnCalAndSave;

        /// <summary>
        /// The order matters: the controls must exist before InitConfig writes saved values into
        /// them, and dtSource must be stored before InitResultDataTable numbers its rows.
        /// </summary>
        public frmOptimizeConfig(DataTable dtSource)
        {
            Startup.ReportInitializer.Initialize();
            PreparePage(this);
            InitializeComponent();
            this.DialogSizeAuto = true;
            this.dtSource = dtSource;
            InitConfig();
            InitResultDataTable();
            // The calculate-and-save click is wired here rather than in InitializeComponent, so it
            // must not be wired there as well or it would run twice per click.
            this.btnCalAndSave.Click += new EventHandler(this.btnCalAndSave_Click);
        }

        /// <summary>
        /// After the base preparation, raises the page-ready event with empty arguments.
        /// </summary>
        public override void PreShowPage()
        {
            base.PreShowPage();
            UIReadyEventArgs readyEventArgs = new UIReadyEventArgs();
            this.OnPageReady(readyEventArgs);
        }

        /// <summary>
        /// Builds the empty result table that Optimize fills, then reads the saved options and
        /// shows five of them in the text boxes and check boxes. Numbers are shown with ToString,
        /// so a saved 3 appears as "3".
        /// </summary>
        private void InitConfig()
        {
            DTOptimizeResult = new DataTable("Optimize");
            DTOptimizeResult.Columns.Add("ItemNCodeID", typeof(long));
            DTOptimizeResult.Columns.Add("ItemNCode", typeof(string));
            DTOptimizeResult.Columns.Add("ItemNCodeName", typeof(string));
            DTOptimizeResult.Columns.Add("ItemAttrib1", typeof(decimal));
            DTOptimizeResult.Columns.Add("ItemAttrib4", typeof(string));
            DTOptimizeResult.Columns.Add("CuttingProgram", typeof(string));
            DTOptimizeResult.Columns.Add("SndPutMeterialQty", typeof(decimal));
            DTOptimizeResult.Columns.Add("MeterialLeftLength", typeof(decimal));
            DTOptimizeResult.Columns.Add("OptimizeItemType", typeof(int));
            DTOptimizeResult.Columns.Add("BillCustomBrand", typeof(string));
            DTOptimizeResult.Columns.Add("CuttingHeight", typeof(decimal));

            // These locals are defaults for the out parameters; the values actually shown come
            // from the SBSystemValue_Get calls below.
            long CuttingSew = 0L;
            long RejectLenght = 0L;
            long ShortLenght = 0L;
            long OptimizeType = 0L;
            long MaxShortCount = 0L;
            bool IsConsiderLenStep = false;
            string strRange = null;
            long RegularRuler = 0L;
            long lngMaterialNum = 0L;
            bool IsConsiderStock = false;
            bool IsDisplayCustomBrand = false;
            bool IsDisplayAngle = false;
            bool IsContainItemConfig = false;
            bool IsDisCombine = false;
            bool IsUseCuttingMachine = false;
            SBSystemValue.SBSystemValue_Get("TSCuttingSew", out CuttingSew);
            SBSystemValue.SBSystemValue_Get("TSRejectLenght", out RejectLenght);
            SBSystemValue.SBSystemValue_Get("TSShortLenght", out ShortLenght);
            SBSystemValue.SBSystemValue_Get("TSOptimizeType", out OptimizeType);
            SBSystemValue.SBSystemValue_Get("TSMaxShortCount", out MaxShortCount);
            SBSystemValue.SBSystemValue_Get("TSConsiderLenStep", out IsConsiderLenStep);
            SBSystemValue.SBSystemValue_Get("TSOptimizeRange", out strRange);
            SBSystemValue.SBSystemValue_Get("TSRegularRuler", out RegularRuler);
            SBSystemValue.SBSystemValue_Get("TSMaterialNum", out lngMaterialNum);
            SBSystemValue.SBSystemValue_Get("TSConsiderStock", out IsConsiderStock);
            SBSystemValue.SBSystemValue_Get("TSDisplayCustomBrand", out IsDisplayCustomBrand);
            SBSystemValue.SBSystemValue_Get("TSDisplayAngle", out IsDisplayAngle);
            SBSystemValue.SBSystemValue_Get("TSContainItemConfig", out IsContainItemConfig);
            SBSystemValue.SBSystemValue_Get("TSDisCombine", out IsDisCombine);
            SBSystemValue.SBSystemValue_Get("TSUseCuttingMachine", out IsUseCuttingMachine);
            this.txtRegularRuler.Text = RegularRuler.ToString();
            this.txtRejectLenght.Text = RejectLenght.ToString();
            this.txtRange.Text = strRange;
            this.txtCuttingSew.Text = CuttingSew.ToString();
            this.cbConsiderLenStep.Checked = IsConsiderLenStep;
            this.cbDisplayCustomBrand.Checked = IsDisplayCustomBrand;
            this.cbDisplayAngle.Checked = IsDisplayAngle;
            this.cbUseCuttingMachine.Checked = IsUseCuttingMachine;
        }

        /// <summary>
        /// Numbers the rows of dtSource so that rows with the same trimmed Description share one
        /// ChildItemNCodeID. Only rows whose BOMDoorFormulaType is exactly 0, whose Description is
        /// not empty, and whose ChildItemNCodeID is null or 0 are numbered. For Descriptions "A",
        /// "B", "A" the rows get 1, 2 and 1.
        /// </summary>
        private void InitResultDataTable()
        {
            //序号(唯一标识)
            Dictionary<string, int> dicItemNCodeID = new Dictionary<string, int>();
            // The counter starts at 1 and grows only when a new Description is met.
            int intNCodeTmp = 1;
            foreach (DataRow dr in dtSource.Rows)
            {
                // An empty char array makes TrimEnd remove trailing white space, so "A  " and "A"
                // count as the same Description.
                string strItemNCode = (dr["Description"].ToString()).TrimEnd(new char[] { });
                int intChildItemType = -1;
                // A null formula type becomes -1, so such rows are skipped by the check below just
                // like any nonzero type.
                intChildItemType = dr["BOMDoorFormulaType"] == System.DBNull.Value ? -1 : Convert.ToInt32(dr["BOMDoorFormulaType"]);
                int intChildItemNCodeID = dr["ChildItemNCodeID"] == System.DBNull.Value ? 0 : Convert.ToInt32(dr["ChildItemNCodeID"]);
                if (intChildItemType != 0)
                {
                    continue;
                }
                if (strItemNCode == "")
                {
                    continue;
                }
                if (intChildItemNCodeID != 0)
                {
                    continue;
                }
                if (dicItemNCodeID.ContainsKey(strItemNCode))
                {
                    // A repeated Description reuses the number given to its first occurrence.
                    dr["ChildItemNCodeID"] = dicItemNCodeID[strItemNCode];
                    continue;
                }
                dr["ChildItemNCodeID"] = intNCodeTmp;
                dicItemNCodeID.Add(strItemNCode, intNCodeTmp);
                intNCodeTmp++;
            }
        }

        /// <summary>
        /// Runs the optimization and closes the form; any exception is reported through
        /// DealWithError and the form stays open.
        /// </summary>
        private void btnSubmit_Click(object sender, EventArgs e)
        {
            try
            {
                this.Optimize();
                this.Close();
            }
            catch (Exception exp)
            {
                ZalveZa.Helper.WinFunction.DealWithError(exp);
            }
        }

        /// <summary>
        /// Like btnSubmit_Click but also saves the result; if the job dialog was not accepted,
        /// DTOptimizeResult stays empty and BreakOptData returns at once before the form closes.
        /// </summary>
        private void btnCalAndSave_Click(object sender, EventArgs e)
        {
            try
            {
                this.Optimize();
                this.BreakOptData();
                this.Close();
            }
            catch (Exception exp)
            {
                ZalveZa.Helper.WinFunction.DealWithError(exp);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception exp)
            {
                ZalveZa.Helper.WinFunction.DealWithError(exp);
            }
        }

        /// <summary>
        /// Saves the current settings, builds requirement items from dtSource, runs the
        /// optimization dialog, and appends one row per accepted result row to DTOptimizeResult.
        /// The settings are saved before anything else, so they persist even when the dialog is
        /// cancelled or a later step throws.
        /// </summary>
        private void Optimize()
        {
            SBSystemValue.SBSystemValue_Save("TSCuttingSew", this.txtCuttingSew.Text);
            SBSystemValue.SBSystemValue_Save("TSRejectLenght", this.txtRejectLenght.Text);
            SBSystemValue.SBSystemValue_Save("TSConsiderLenStep", this.cbConsiderLenStep.Checked ? 1 : 0);
            SBSystemValue.SBSystemValue_Save("TSOptimizeRange", this.txtRange.Text);
            SBSystemValue.SBSystemValue_Save("TSRegularRuler", this.txtRegularRuler.Text);
            SBSystemValue.SBSystemValue_Save("TSDisplayCustomBrand", this.cbDisplayCustomBrand.Checked ? 1 : 0);
            SBSystemValue.SBSystemValue_Save("TSDisplayAngle", this.cbDisplayAngle.Checked ? 1 : 0);
            SBSystemValue.SBSystemValue_Save("TSUseCuttingMachine", this.cbUseCuttingMachine.Checked ? 1 : 0);

            // Maps each ChildItemNCodeID, as text, to the first qualifying source row with that
            // ID; result rows use it to look up the item code and name.
            Dictionary<string, DataRow> dicItemRow = new Dictionary<string, DataRow>();
            OptimizeDataNew optimizeDataNew = new OptimizeDataNew();
            optimizeDataNew.IsDisplayAngle = this.cbDisplayAngle.Checked;
            optimizeDataNew.IsDisplayCustomBrand = this.cbDisplayCustomBrand.Checked;
            optimizeDataNew.IsDisCombine = false;
            foreach (DataRow dr in dtSource.Rows)
            {
                // Rows whose MaterialClassType is greater than 1 are left out; a null class type
                // is kept.
                if (dr["MaterialClassType"] != DBNull.Value && Convert.ToInt16(dr["MaterialClassType"]) > 1)
                    continue;
                // Here a null formula type counts as 1 and is skipped; only rows with a type of 0
                // or below go on.
                int intChildItemType = dr["BOMDoorFormulaType"] == DBNull.Value ? 1 : Convert.ToInt32(dr["BOMDoorFormulaType"]);
                if (intChildItemType > 0)
                    continue;
                string strChildItemNCodeID = dr["ChildItemNCodeID"].ToString();
                // The row is recorded before the ID, length and quantity checks below, so a row
                // with zero length or quantity can still supply the code and name for its ID.
                if (strChildItemNCodeID != "" && !dicItemRow.ContainsKey(strChildItemNCodeID))
                    dicItemRow.Add(strChildItemNCodeID, dr);
                if (dr["ChildItemNCodeID"] == DBNull.Value)
                    continue;
                if (dr["ItemAttrib1Value"] == DBNull.Value || Convert.ToDecimal(dr["ItemAttrib1Value"]) <= 0)
                    continue;
                if (dr["ChildItemQty"] == DBNull.Value || Convert.ToDecimal(dr["ChildItemQty"]) <= 0)
                    continue;

                int qty = 0;
                if (dr["ChildItemQty"] != DBNull.Value)
                    qty = Convert.ToInt32(dr["ChildItemQty"]);

                int key = 1;
                if (dr["InvoiceQty"] != DBNull.Value)
                    key = Convert.ToInt32(dr["InvoiceQty"]);

                OptimizeDataItem optimizeData = new OptimizeDataItem();
                optimizeData.ItemName = dr["ChildItemNCodeID"].ToString();
                optimizeData.ItemLength = dr["ItemAttrib1Value"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["ItemAttrib1Value"]);
                // The required count is the child quantity times the invoice quantity, the latter
                // defaulting to 1 when null: ChildItemQty 2 with InvoiceQty 3 asks for 6 pieces.
                // Convert.ToInt32 rounds a fractional quantity to the nearest even integer.
                optimizeData.ItemCount = qty * key;
                optimizeData.ItemColor = dr["ItemAttrib4Value"].ToString().TrimEnd();
                optimizeData.ItemAngle = dr["DoorIncisionQty"].ToString();
                // An empty CuttingHeight becomes 0; any other text must parse as a decimal or
                // Convert.ToDecimal throws.
                optimizeData.ItemCutingHeight = Convert.ToDecimal(dr["CuttingHeight"].ToString() == "" ? "0" : dr["CuttingHeight"].ToString());
                // The label joins name, color, invoice name, angle and cutting height with "**_**"
                // so the parts can be split again after optimization.
                optimizeData.ItemLable = this.GenItemLable(
                              optimizeData.ItemName,
                              optimizeData.ItemColor,
                              dr["InvoiceName"].ToString().TrimEnd(),
                              optimizeData.ItemAngle,
                              (optimizeData.ItemCutingHeight).ToString().TrimEnd());

                optimizeDataNew.AddRequireItem(optimizeData);
            }

            // The candidate lengths passed to the job; left empty when length steps are not
            // considered.
            List<decimal> lst_RangeRes = new List<decimal>();
            // The range text is a list separated by ASCII or full-width commas; each entry is a
            // single length or a "start-end" span stepped by the regular ruler value. With ruler
            // 100 and range "1000-1250,1500" the list becomes 1000, 1100, 1200, 1250, 1500.
            if (this.cbConsiderLenStep.Checked)
            {
                int intLenStep = ConvertToInt(this.txtRegularRuler.Text);
                string strRange = this.txtRange.Text;
                // Text with a dash but no comma also takes this branch, since Split then yields
                // the whole text as one entry.
                if (strRange.Contains(",") || strRange.Contains("，") || strRange.Contains("-"))
                {
                    var rangeArray = strRange.Split(new char[] { ',', '，' });
                    foreach (var strRangeItem in rangeArray)
                    {
                        if (string.IsNullOrEmpty(strRangeItem))
                            continue;
                        if (strRangeItem.Contains("-"))
                        {
                            var rangeBound = strRangeItem.Split(new char[] { '-' });
                            // Entries such as "1-2-3" have more than two bounds and are ignored.
                            if (rangeBound.Length != 2)
                                continue;
                            decimal decStart;
                            decimal decEnd;
                            decimal.TryParse(rangeBound[0], out decStart);
                            decimal.TryParse(rangeBound[1], out decEnd);
                            // A bound that fails to parse becomes 0, so such spans are dropped by
                            // this check, as are spans whose end is not greater than the start.
                            if (decEnd <= decStart || decStart <= 0)
                                continue;
                            while (decStart <= decEnd)
                            {
                                lst_RangeRes.Add(decStart);
                                // A step of zero or less (an empty or unparsable ruler value gives
                                // 0) adds only the start and end, which prevents an endless loop.
                                if (intLenStep <= 0)
                                {
                                    lst_RangeRes.Add(decEnd);
                                    break;
                                }
                                // When the next step would pass the end, the end itself is added
                                // so the span's upper bound is always a candidate.
                                if (decStart + intLenStep > decEnd)
                                    lst_RangeRes.Add(decEnd);
                                decStart = decStart + intLenStep;
                            }
                        }
                        else
                        {
                            decimal decLength;
                            if (decimal.TryParse(strRangeItem.Trim(), out decLength))
                                lst_RangeRes.Add(decLength);
                        }
                    }
                }
                else
                {
                    decimal decLength;
                    if (decimal.TryParse(strRange, out decLength))
                        lst_RangeRes.Add(decLength);
                }
            }

            // ShowDialog blocks until the job dialog closes; its result is only read when the
            // dialog reports a usable table.
            var optRes = new OptimizeJob(this.GenPopulationConfig(), optimizeDataNew, lst_RangeRes);
            optRes.ShowDialog();
            DataTable dtResult = null;
            if (!optRes.CanOperatedDataTable())
                return;
            dtResult = optRes.GetOptimizeResultAfterAccept();
            if (dtResult == null)
                return;

            DataTable dtOptimizeResult = DTOptimizeResult;
            DataView dvResult = dtResult.DefaultView;
            // Sorting through a DefaultView and ToTable gives a new table in ascending ItemNCodeID
            // order, so result rows are appended in that order.
            dvResult.Sort = "ItemNCodeID asc";
            dtResult = dvResult.ToTable();
            foreach (DataRow drResult in dtResult.Rows)
            {
                BinCollection binCollection = drResult["OptimizeBin"] as BinCollection;
                // The labels of the items packed in this row's bins give the custom-brand text
                // stored in BillCustomBrand.
                string strCustomBrand = this.GetLabel(binCollection);
                DataRow drItem = null;
                if (dicItemRow.ContainsKey(drResult["ItemNCodeID"].ToString()))
                    drItem = dicItemRow[drResult["ItemNCodeID"].ToString()];
                DataRow newRow = dtOptimizeResult.NewRow();
                newRow["ItemNCodeID"] = drResult["ItemNCodeID"];
                // Without a matching source row the code and name columns stay null.
                if (drItem != null)
                {
                    newRow["ItemNCode"] = drItem["ChildItemNCode"];
                    newRow["ItemNCodeName"] = drItem["ChildItemNCodeName"];
                }
                newRow["ItemAttrib1"] = drResult["ItemLength"];
                newRow["ItemAttrib4"] = drResult["ItemColor"];
                newRow["CuttingProgram"] = drResult["CuttingProgram"].ToString().TrimEnd();
                newRow["SndPutMeterialQty"] = drResult["ItemQty"];
                newRow["MeterialLeftLength"] = drResult["MeterialRemainLength"];
                newRow["OptimizeItemType"] = drResult["OptimizeItemType"];
                newRow["BillCustomBrand"] = strCustomBrand;
                dtOptimizeResult.Rows.Add(newRow);
            }
        }

        /// <summary>
        /// Sends the optimization result and the current settings to a logged save operation. It
        /// returns at once when there are no result rows. The setting values are packed as columns
        /// of a single parameter row, next to the source, stock and result tables.
        /// </summary>
        private void BreakOptData()
        {
            DataTable DataTableResult = null;

            if (DTOptimizeResult == null || DTOptimizeResult.Rows.Count == 0) return;

            // A filter of "1=0" matches no rows, so this returns the view's columns with no data;
            // the same empty table is passed as both stock tables below.
            DataTable dtMeterialStockResult = ClientExcuteSQL.ExecuteViewQuery(1027700, "1=0").Table;
            if (!dtMeterialStockResult.Columns.Contains("Z_Select"))
            {
                dtMeterialStockResult.Columns.Add("Z_Select", typeof(bool));
            }
            // The selection column is only added and set when missing; an existing Z_Select column
            // keeps its values.
            if (!dtSource.Columns.Contains("Z_Select"))
            {
                dtSource.Columns.Add("Z_Select", typeof(bool));
                foreach (DataRow dr in dtSource.Rows)
                {
                    dr["Z_Select"] = true;
                }
            }

            DataTable dtInvoiceOptimizeResult = this.GetMaterialStockResult();

            // Convert.ToInt64 throws on empty or non-integer text such as "2.5"; the click handler
            // reports that error and the save does not run.
            long CuttingSew = Convert.ToInt64(this.txtCuttingSew.Text);
            long RejectLenght = Convert.ToInt64(this.txtRejectLenght.Text);
            long ShortLenght = Convert.ToInt64(this.txtRejectLenght.Text);
            bool UseConsiderLenStep = this.cbConsiderLenStep.Checked;
            string strRange = this.txtRange.Text;
            long RegularRuler = 0L;
            // TryParse leaves 0 when the ruler text does not parse, unlike the two conversions
            // above.
            long.TryParse(this.txtRegularRuler.Text, out RegularRuler);
            bool IsDisplayCustomBrand = this.cbDisplayCustomBrand.Checked;
            bool IsDisplayAngle = this.cbDisplayAngle.Checked;

            DataTableResult = new DataTable();
            DataTableResult.Columns.Add("IsLeftFirst", typeof(bool));
            DataTableResult.Columns.Add("IsConsiderStock", typeof(bool));
            DataTableResult.Columns.Add("IsContainItemConfig", typeof(bool));
            DataTableResult.Columns.Add("IsUseOriginalColor", typeof(bool));
            DataTableResult.Columns.Add("OriginalColorName", typeof(String));
            DataTableResult.Columns.Add("CuttingSew", typeof(long));
            DataTableResult.Columns.Add("RejectLenght", typeof(long));
            DataTableResult.Columns.Add("ShortLenght", typeof(long));
            DataTableResult.Columns.Add("OptimizeType", typeof(int));
            DataTableResult.Columns.Add("MaxShortCount", typeof(long));
            DataTableResult.Columns.Add("UseConsiderLenStep", typeof(bool));
            DataTableResult.Columns.Add("OptimizeRange", typeof(string));
            DataTableResult.Columns.Add("RegularRuler", typeof(long));
            DataTableResult.Columns.Add("MaterialNum", typeof(long));
            DataTableResult.Columns.Add("IsDisplayCustomBrand", typeof(bool));
            DataTableResult.Columns.Add("IsDisplayAngle", typeof(bool));
            DataTableResult.Columns.Add("IsDisCombine", typeof(bool));
            DataTableResult.Columns.Add("InStockMaterialLeft", typeof(long));
            DataTableResult.Columns.Add("OptimizeLevel", typeof(int));
            DataTableResult.Columns.Add("dtResult", typeof(object));
            DataTableResult.Columns.Add("dtLeftOptimizeResult", typeof(object));
            DataTableResult.Columns.Add("dtMeterialStockResult", typeof(object));
            DataTableResult.Columns.Add("dtInvoiceOptimizeResult", typeof(object));
            DataTableResult.Columns.Add("dtOtherCost", typeof(object));

            DataRow newRow = DataTableResult.NewRow();
            // The options not shown on this form are sent as fixed values: no stock consideration,
            // optimize type 0, optimize level 1 and zero counts.
            newRow["IsLeftFirst"] = false;
            newRow["IsConsiderStock"] = false;
            newRow["IsContainItemConfig"] = true;
            newRow["IsUseOriginalColor"] = false;
            newRow["OriginalColorName"] = "";
            newRow["CuttingSew"] = CuttingSew;
            newRow["RejectLenght"] = RejectLenght;
            newRow["ShortLenght"] = ShortLenght;
            newRow["OptimizeType"] = 0;
            newRow["MaxShortCount"] = 0L;
            newRow["UseConsiderLenStep"] = UseConsiderLenStep;
            newRow["OptimizeRange"] = strRange;
            newRow["RegularRuler"] = RegularRuler;
            newRow["MaterialNum"] = 0L;
            newRow["IsDisplayCustomBrand"] = IsDisplayCustomBrand;
            newRow["IsDisplayAngle"] = IsDisplayAngle;
            newRow["IsDisCombine"] = false;
            newRow["InStockMaterialLeft"] = 0L;
            newRow["OptimizeLevel"] = 1;
            newRow["dtResult"] = dtSource;
            newRow["dtLeftOptimizeResult"] = dtMeterialStockResult;
            newRow["dtMeterialStockResult"] = dtMeterialStockResult;
            newRow["dtInvoiceOptimizeResult"] = dtInvoiceOptimizeResult;
            newRow["dtOtherCost"] = null;

            DataTableResult.Rows.Add(newRow);
            // AcceptChanges marks the single parameter row as unchanged before it is handed over.
            DataTableResult.AcceptChanges();

            string strReportName = "门窗大师傅_报表";
            string strOperation = "型材优化_结果保存";
            string strKeyField = "PutMeterialHeaderNo";
            string strNoField = "PutMeterialHeaderNo";

            #region 附加定制资料

            // Gives a caption for the number field used as both the key field and the number field
            // of the save.
            DataTable dtFieldDescription = new DataTable();
            dtFieldDescription.Columns.Add("FieldName", typeof(String));
            dtFieldDescription.Columns.Add("FieldCaption", typeof(String));

            DataRow rowFieldDescription = dtFieldDescription.NewRow();
            rowFieldDescription["FieldName"] = "PutMeterialHeaderNo";
            rowFieldDescription["FieldCaption"] = "开料单号";
            dtFieldDescription.Rows.Add(rowFieldDescription);

            #endregion
            DataSet dsResult = null;
            DataView dvResult = null;
            ZalveZa.PageCommon.ExecuteProgress.ExecuteNewLog(20077, 2007700, DataTableResult, "", "", strReportName, strOperation, strKeyField, dtFieldDescription, strNoField, out dsResult, out dvResult);
        }

        /// <summary>
        /// Builds the genetic-algorithm population with fixed settings, taking only the write-log
        /// flag, head lengths and saw kerf from the form. Text that does not parse gives 0 for the
        /// head lengths and kerf.
        /// </summary>
        private Population GenPopulationConfig()
        {
            Population pop = new Population();
            pop.Config.PopulationSize = 36;
            pop.Config.MaxGens = 500;
            pop.Config.MutationProbability = 0.2;
            pop.Config.MutationPercent = 0.35;
            pop.Config.CrossoverProbability = 0.8;
            pop.Config.FitnessKParm = 2;
            pop.Config.StockFirst = true;
            pop.Config.WriteLog = this.cbWriteLog.Checked && this.cbWriteLog.Visible;
            pop.Config.MultiThread = false;
            pop.Config.ChoiceLenCount = -1;
            pop.Config.GreatQty = -1;
            pop.Config.GreatQtyMaxOddments = 0;
            pop.Config.MaxShortLenCount = -1;
            pop.Config.OptimizationMode = default(enOptimizationMode);
            pop.Config.HeadLength = ConvertToDecimal(this.txtRejectLenght.Text);
            pop.Config.HeadLengthScatter = ConvertToDecimal(this.txtRejectLenght.Text);
            pop.Config.SawKerf = ConvertToDecimal(this.txtCuttingSew.Text);
            return pop;
        }

        /// <summary>
        /// Joins five parts with the "**_**" separator after trimming trailing white space from
        /// each; for "12", "White", "X", "90", "0" it returns "12**_**White**_**X**_**90**_**0".
        /// </summary>
        private string GenItemLable(string pItemName, string pItemColor, string pCustomBrand, string pItemAngle, string pCutingHeight)
        {
            return string.Concat(new string[]
            {
                pItemName.TrimEnd(new char[] { }), "**_**",
                pItemColor.TrimEnd(new char[] { }), "**_**",
                pCustomBrand.TrimEnd(new char[] { }), "**_**",
                pItemAngle.TrimEnd(new char[] { }), "**_**",
                pCutingHeight.TrimEnd(new char[] { })
            });
        }

        /// <summary>
        /// Parses the text as a decimal and rounds it to a whole number through the "0" format, so
        /// "12.6" gives 13. Null, empty or unparsable text gives 0, and a value outside the Int32
        /// range makes Convert.ToInt32 throw.
        /// </summary>
        private int ConvertToInt(object pItem)
        {
            if (pItem == null)
                return 0;

            if (pItem.ToString() == "")
                return 0;

            decimal decItem;
            decimal.TryParse(pItem.ToString(), out decItem);
            return Convert.ToInt32(decItem.ToString("0"));
        }

        /// <summary>
        /// Returns the parsed decimal, or 0 when the value is null or its text does not parse.
        /// </summary>
        private decimal ConvertToDecimal(object pItem)
        {
            if (pItem == null)
            {
                return 0M;
            }
            decimal result;
            decimal.TryParse(pItem.ToString(), out result);
            return result;
        }

        /// <summary>
        /// Collects the distinct third label part of every item in every bin, in the order first
        /// seen, and joins them with commas; no bins or items give an empty string. For parts "X",
        /// "Y", "X" the result is "X,Y".
        /// </summary>
        private string GetLabel(BinCollection pPicture)
        {
            List<string> lst_label = new List<string>();
            string strFinal = "";

            foreach (Bin bin in pPicture)
            {
                foreach (Item it in bin.Items)
                {
                    string strCurNCode;
                    string strColor;
                    string strCustomBrand;
                    string strCH;
                    this.GenLable(it.Label, out strCurNCode, out strColor, out strCustomBrand, out strCH);
                    if (!lst_label.Contains(strCustomBrand))
                        lst_label.Add(strCustomBrand);
                }
            }

            foreach (var labelValue in lst_label)
            {
                if (strFinal == "")
                    strFinal = labelValue;
                else
                {
                    strFinal = strFinal + "," + labelValue;
                }
            }
            return strFinal;
        }

        /// <summary>
        /// Splits a label on "**_**" and returns its four parts; any other number of parts leaves
        /// all four outputs empty.
        /// </summary>
        private void GenLable(string labelValue, out string strCurNCode, out string strColor, out string strAngle, out string currentCutingHeight)
        {
            strCurNCode = "";
            strColor = "";
            strAngle = "";
            currentCutingHeight = "";
            var strLable = labelValue.Split(new string[] { "**_**" }, StringSplitOptions.None);

            if (strLable.Length != 4) return;

            strCurNCode = strLable[0];
            strColor = strLable[1];
            strAngle = strLable[2];
            currentCutingHeight = strLable[3];
        }

        /// <summary>
        /// 按Ctrl键切换写日志选项的显示
        /// </summary>
        public override void ShortcutProcess(KeyEventArgs e)
        {
            // Any key event with Ctrl held flips the log check box between shown and hidden after
            // the base handling.
            base.ShortcutProcess(e);
            if (e.Control)
            {
                this.cbWriteLog.Visible = !this.cbWriteLog.Visible;
            }
        }

        /// <summary>
        /// Returns a copy of DTOptimizeResult with every row selected and extra stock and item
        /// columns added; the added columns hold null in every row. DTOptimizeResult itself is left
        /// unchanged.
        /// </summary>
        private DataTable GetMaterialStockResult()
        {
            var dt = DTOptimizeResult.Copy();
            if (!dt.Columns.Contains("Z_Select"))
            {
                dt.Columns.Add("Z_Select", typeof(bool));
                foreach (DataRow dr in dt.Rows)
                {
                    dr["Z_Select"] = true;
                }
            }
            dt.Columns.Add("ItemAttrib2", typeof(decimal));
            dt.Columns.Add("ItemAttrib3", typeof(decimal));
            dt.Columns.Add("ItemAttrib5", typeof(string));
            dt.Columns.Add("ItemAttrib6", typeof(string));
            dt.Columns.Add("PutMeterialQty", typeof(decimal));
            dt.Columns.Add("UOMID", typeof(int));
            dt.Columns.Add("SndUOMID", typeof(int));
            dt.Columns.Add("IsLockRate", typeof(bool));
            dt.Columns.Add("Description", typeof(string));
            dt.Columns.Add("WarehouseNCodeID", typeof(long));
            dt.Columns.Add("LocationNCodeID", typeof(long));
            dt.Columns.Add("StockBillQty", typeof(decimal));
            dt.Columns.Add("SndStockBillQty", typeof(decimal));
            dt.Columns.Add("StockQty", typeof(decimal));
            dt.Columns.Add("StockBillUOMID", typeof(int));
            dt.Columns.Add("InStockBillQty", typeof(decimal));
            dt.Columns.Add("SndInStockBillQty", typeof(decimal));
            dt.Columns.Add("InStockQty", typeof(decimal));
            dt.Columns.Add("SndInStockQty", typeof(decimal));
            dt.Columns.Add("SndRealPureQtyBal", typeof(decimal));
            dt.Columns.Add("SndRealPureQtyBalContrast", typeof(decimal));
            dt.Columns.Add("SndUOMRate", typeof(decimal));
            dt.Columns.Add("IsLessStock", typeof(bool));
            dt.Columns.Add("ChildAItemNCodeID", typeof(long));
            dt.Columns.Add("ChildBItemNCodeID", typeof(long));
            dt.Columns.Add("ChildAItemColor", typeof(string));
            dt.Columns.Add("ChildBItemColor", typeof(string));
            dt.Columns.Add("ChildA2ItemNCodeID", typeof(long));
            dt.Columns.Add("ChildB2ItemNCodeID", typeof(long));
            dt.Columns.Add("OptimizeRate", typeof(decimal));
            return dt;
        }

        /// <summary>
        /// Disposes the designer container, when there is one, before the base cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout of the form; all captions are set to empty text, the log check box
        /// starts hidden, and only the submit and cancel buttons get click handlers here.
        /// </summary>
        private void InitializeComponent()
        {
            this.label4 = new System.Windows.Forms.Label();
            this.txtRejectLenght = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtCuttingSew = new System.Windows.Forms.TextBox();
            this.cbConsiderLenStep = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtRegularRuler = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.txtRange = new System.Windows.Forms.TextBox();
            this.cbDisplayAngle = new System.Windows.Forms.CheckBox();
            this.lblDisplayAngle = new System.Windows.Forms.Label();
            this.cbDisplayCustomBrand = new System.Windows.Forms.CheckBox();
            this.label13 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnSubmit = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.cbUseCuttingMachine = new System.Windows.Forms.CheckBox();
            this.cbWriteLog = new System.Windows.Forms.CheckBox();
            this.btnCalAndSave = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(149, 20);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 14;
            this.label4.Text = "";
            // 
            // txtRejectLenght
            // 
            this.txtRejectLenght.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRejectLenght.Location = new System.Drawing.Point(214, 15);
            this.txtRejectLenght.Name = "txtRejectLenght";
            this.txtRejectLenght.Size = new System.Drawing.Size(48, 21);
            this.txtRejectLenght.TabIndex = 13;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(16, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 12;
            this.label2.Text = "";
            // 
            // txtCuttingSew
            // 
            this.txtCuttingSew.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCuttingSew.Location = new System.Drawing.Point(87, 14);
            this.txtCuttingSew.Name = "txtCuttingSew";
            this.txtCuttingSew.Size = new System.Drawing.Size(41, 21);
            this.txtCuttingSew.TabIndex = 11;
            // 
            // cbConsiderLenStep
            // 
            this.cbConsiderLenStep.AutoSize = true;
            this.cbConsiderLenStep.Location = new System.Drawing.Point(9, 25);
            this.cbConsiderLenStep.Name = "cbConsiderLenStep";
            this.cbConsiderLenStep.Size = new System.Drawing.Size(15, 14);
            this.cbConsiderLenStep.TabIndex = 30;
            this.cbConsiderLenStep.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(37, 59);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(296, 24);
            this.label3.TabIndex = 33;
            this.label3.Text = "";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 44);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(317, 12);
            this.label1.TabIndex = 32;
            this.label1.Text = "";
            // 
            // txtRegularRuler
            // 
            this.txtRegularRuler.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRegularRuler.Location = new System.Drawing.Point(448, 20);
            this.txtRegularRuler.Name = "txtRegularRuler";
            this.txtRegularRuler.Size = new System.Drawing.Size(32, 21);
            this.txtRegularRuler.TabIndex = 27;
            this.txtRegularRuler.Text = "";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(27, 25);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(113, 12);
            this.label6.TabIndex = 26;
            this.label6.Text = "";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(329, 24);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(113, 12);
            this.label8.TabIndex = 31;
            this.label8.Text = "";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(166, 25);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 12);
            this.label7.TabIndex = 28;
            this.label7.Text = "";
            // 
            // txtRange
            // 
            this.txtRange.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRange.Location = new System.Drawing.Point(235, 20);
            this.txtRange.Name = "txtRange";
            this.txtRange.Size = new System.Drawing.Size(88, 21);
            this.txtRange.TabIndex = 29;
            // 
            // cbDisplayAngle
            // 
            this.cbDisplayAngle.AutoSize = true;
            this.cbDisplayAngle.Location = new System.Drawing.Point(174, 148);
            this.cbDisplayAngle.Name = "cbDisplayAngle";
            this.cbDisplayAngle.Size = new System.Drawing.Size(15, 14);
            this.cbDisplayAngle.TabIndex = 37;
            this.cbDisplayAngle.UseVisualStyleBackColor = true;
            // 
            // lblDisplayAngle
            // 
            this.lblDisplayAngle.AutoSize = true;
            this.lblDisplayAngle.Location = new System.Drawing.Point(195, 148);
            this.lblDisplayAngle.Name = "lblDisplayAngle";
            this.lblDisplayAngle.Size = new System.Drawing.Size(173, 12);
            this.lblDisplayAngle.TabIndex = 36;
            this.lblDisplayAngle.Text = "";
            // 
            // cbDisplayCustomBrand
            // 
            this.cbDisplayCustomBrand.AutoSize = true;
            this.cbDisplayCustomBrand.Location = new System.Drawing.Point(15, 148);
            this.cbDisplayCustomBrand.Name = "cbDisplayCustomBrand";
            this.cbDisplayCustomBrand.Size = new System.Drawing.Size(15, 14);
            this.cbDisplayCustomBrand.TabIndex = 35;
            this.cbDisplayCustomBrand.UseVisualStyleBackColor = true;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(33, 147);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(125, 12);
            this.label13.TabIndex = 34;
            this.label13.Text = "";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtRange);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.txtRegularRuler);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.cbConsiderLenStep);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(12, 42);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(499, 92);
            this.groupBox1.TabIndex = 38;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "";
            // 
            // btnSubmit
            // 
            this.btnSubmit.Location = new System.Drawing.Point(87, 178);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(104, 23);
            this.btnSubmit.TabIndex = 39;
            this.btnSubmit.Text = "";
            this.btnSubmit.UseVisualStyleBackColor = true;
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(307, 178);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(104, 23);
            this.btnCancel.TabIndex = 40;
            this.btnCancel.Text = "";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // cbUseCuttingMachine
            // 
            this.cbUseCuttingMachine.AutoSize = true;
            this.cbUseCuttingMachine.Location = new System.Drawing.Point(384, 148);
            this.cbUseCuttingMachine.Name = "cbUseCuttingMachine";
            this.cbUseCuttingMachine.Size = new System.Drawing.Size(108, 16);
            this.cbUseCuttingMachine.TabIndex = 42;
            this.cbUseCuttingMachine.Text = "";
            this.cbUseCuttingMachine.UseVisualStyleBackColor = true;
            // 
            // cbWriteLog
            // 
            this.cbWriteLog.AutoSize = true;
            this.cbWriteLog.Location = new System.Drawing.Point(289, 19);
            this.cbWriteLog.Name = "cbWriteLog";
            this.cbWriteLog.Size = new System.Drawing.Size(120, 16);
            this.cbWriteLog.TabIndex = 43;
            this.cbWriteLog.Text = "";
            this.cbWriteLog.UseVisualStyleBackColor = true;
            this.cbWriteLog.Visible = false;
            // 
            // btnCalAndSave
            // 
            this.btnCalAndSave.Location = new System.Drawing.Point(197, 178);
            this.btnCalAndSave.Name = "btnCalAndSave";
            this.btnCalAndSave.Size = new System.Drawing.Size(104, 23);
            this.btnCalAndSave.TabIndex = 44;
            this.btnCalAndSave.Text = "";
            this.btnCalAndSave.UseVisualStyleBackColor = true;
            // 
            // frmOptimizeConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnCalAndSave);
            this.Controls.Add(this.cbWriteLog);
            this.Controls.Add(this.cbUseCuttingMachine);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSubmit);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.cbDisplayAngle);
            this.Controls.Add(this.lblDisplayAngle);
            this.Controls.Add(this.cbDisplayCustomBrand);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtRejectLenght);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtCuttingSew);
            this.Name = "frmOptimizeConfig";
            this.PageTitle = "";
            this.Size = new System.Drawing.Size(523, 213);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
