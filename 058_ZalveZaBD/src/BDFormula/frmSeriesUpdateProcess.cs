/*
 * Runs a two-stage import on a BackgroundWorker while a WinForms timer animates the dialog. The
 * constructor stores the caller's lists, dictionary and DataSets and starts the worker at once.
 * DoWork first sends one row of shared tables with operation code 2001300 and keeps the result in
 * mdtUpdateInfo. It then sends one row per BOM door header with code 2001301 or 2001302. The
 * worker only writes miProcessValue and mstrProcessMessage. Each timer tick copies them to the bar
 * and label, and closes the dialog once cancellation is pending. Closing the page requests that
 * cancellation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.PageCommon;
using ZalveZa.UIBase;

namespace ZalveZa.BD.BDFormula
{
    public partial class frmSeriesUpdateProcess : UIPageBase
    {
        /// <summary>
        /// Keeps the passed lists, dictionary and DataSets by reference rather than copying them,
        /// then starts the import before the page is shown. Every argument except the strings must
        /// be non-null: the count, the dictionary lookups and the table reads all dereference them.
        /// </summary>
        public frmSeriesUpdateProcess(string FactoryShortName, long FactoryID, List<string> LstNCodeItemIDs, List<string> LstFactorySeriesIDs, Dictionary<string, string> DicFactorySeriesID, string strALLNCodeItemIDs, string strALlNCodeClassIDs, string strItemTypes, DataSet dsSingleBOMDoor, DataSet dsAllBOMInfo)
        {
            InitializeComponent();
            mLstNCodeItemIDs = LstNCodeItemIDs;
            mLstFactorySeriesIDs = LstFactorySeriesIDs;
            mDicFactorySeriesID = DicFactorySeriesID;
            mstrFactoryShortName = FactoryShortName;
            mlgFactoryID = FactoryID;
            mstrALLNCodeItemIDs = strALLNCodeItemIDs;
            mstrALLNCodeClassIDs = strALlNCodeClassIDs;
            mstrItemTypes = strItemTypes;
            mdsSingleBOMDoor = dsSingleBOMDoor;
            mdsAllBOMInfo = dsAllBOMInfo;

            base.PageTitle = "正在导入";
            pgProcess.Minimum = 0;
            // One step for the common import plus one per selected item, so with 3 IDs the bar
            // runs 0..4 and ends full if the header loop also runs 3 times.
            pgProcess.Maximum = mLstNCodeItemIDs.Count + 1;
            // The timer is enabled before the worker starts, so the first status text and progress
            // value are shown as soon as DoWork begins writing them.
            this.timer1.Tick += new EventHandler(timer1_Tick);
            this.timer1.Enabled = true;
            // Lets a page close request cancellation while the worker is still running.
            base.SWClosePage += new EventHandler(frmSeriesUpdateProcess_SWClosePage);
            this.DialogSizeAuto = true;
            // All three worker handlers are attached before RunWorkerAsync, so none of the
            // worker's events can be raised without a handler.
            this.backgroundWorker1.DoWork += new DoWorkEventHandler(backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker1_RunWorkerCompleted);
            this.backgroundWorker1.ProgressChanged += new ProgressChangedEventHandler(backgroundWorker1_ProgressChanged);
            backgroundWorker1.RunWorkerAsync(this);
        }

        #region 公用事件
        /// <summary>
        /// Signals readiness immediately, since the work is already under way from the constructor.
        /// </summary>
        public override void PreShowPage()
        {
            base.PreShowPage();
            OnPageReady(new UIReadyEventArgs());
        }
        #endregion

        #region 处理事件
        /// <summary>
        /// Only requests cancellation; the worker stops at its next CancellationPending check
        /// inside upProcessingAction, not mid-call.
        /// </summary>
        void frmSeriesUpdateProcess_SWClosePage(object sender, EventArgs e)
        {
            try
            {
                // CancelAsync is only issued while the worker is running; the IsBusy check skips
                // it once the worker has finished.
                if (backgroundWorker1.IsBusy)
                    backgroundWorker1.CancelAsync();
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Stops the animation first so no further tick touches the controls, then asks a running
        /// worker to stop.
        /// </summary>
        void frmSeriesUpdateProcess_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                this.timer1.Enabled = false;
                if (backgroundWorker1.IsBusy)
                {
                    backgroundWorker1.CancelAsync();
                }
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Raised on the UI thread from timer1_Tick's ReportProgress, so the bar follows
        /// miProcessValue once per tick rather than per import step.
        /// </summary>
        void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                pgProcess.Value = e.ProgressPercentage;
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Runs whether DoWork finished, returned false after cancellation or swallowed an
        /// exception, so the dialog closes in every case.
        /// </summary>
        void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Detached before Close so that closing from here no longer reaches the cancel
                // handler for a worker that has already finished.
                this.SWClosePage -= new EventHandler(frmSeriesUpdateProcess_SWClosePage);
                this.timer1.Enabled = false;
                Close();
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Runs off the UI thread. The order matters: getAllNCodeDoor must fill mdtUpdateInfo
        /// before upProcessingAction reads its first row.
        /// </summary>
        void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Resets the shared counter; getAllNCodeDoor and each header row then add one to
                // it.
                miProcessValue = pgProcess.Minimum;
                string strNCodeItemIDs = "";
                string strFactorySeriesIDs = "";
                // Joins the IDs with commas and no trailing separator, e.g. ["5", "9"] gives
                // "5,9"; an empty list gives "".
                foreach (string strID in mLstNCodeItemIDs)
                {
                    if (strNCodeItemIDs != "")
                    {
                        strNCodeItemIDs = strNCodeItemIDs + ",";
                    }
                    strNCodeItemIDs = strNCodeItemIDs + strID;
                }
                foreach (string strID in mLstFactorySeriesIDs)
                {
                    if (strFactorySeriesIDs != "")
                    {
                        strFactorySeriesIDs = strFactorySeriesIDs + ",";
                    }
                    strFactorySeriesIDs = strFactorySeriesIDs + strID;
                }

                // Category and accessory tables are fetched once and reused by every per-row call.
                DataTable dtMMItemCategory = (DataTable)BDFormulaCommonHelper.GetTableByName("MMItemCategory");
                DataTable dtBDAccessory = (DataTable)BDFormulaCommonHelper.getBDAccessory(strNCodeItemIDs);

                DataTable dtAllBDNCode, dtBDNCodeClass, dtAllMMItemBase;
                // Positional mapping: these three outputs arrive in upProcessingAction as dtICA,
                // dtBCode and dtBase respectively.
                getAllNCodeDoor(strNCodeItemIDs, out dtAllBDNCode, out dtBDNCodeClass, out dtAllMMItemBase, dtBDAccessory);

                // True only when every header row was sent without cancellation; zero header rows
                // also gives true.
                mbIsFinish = upProcessingAction(mDicFactorySeriesID, dtAllBDNCode, dtBDNCodeClass, dtAllMMItemBase, dtMMItemCategory, dtBDAccessory);

                if (mbIsFinish)
                {
                    ZalveZa.Helper.WinFunction.ShowNormalMessage("更新完成!");
                }
            }
            catch (Exception ex)
            {
                // Inside DoWork IsBusy is still true, so this sets CancellationPending; the next
                // timer tick then shows the interrupted message and closes the dialog.
                ZalveZa.Helper.WinFunction.DealWithError(ex);
                if (backgroundWorker1.IsBusy)
                {
                    backgroundWorker1.CancelAsync();
                }
            }
        }

        /// <summary>
        /// Animates the waiting text and relays the worker's shared values to the controls.
        /// </summary>
        void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                // Cycles 0..8 and wraps back to 0 after 8.
                miDotCount = miDotCount + 1;
                if (miDotCount > 8)
                {
                    miDotCount = 0;
                }
                // Total dot count stays 8 around the mark: with miDotCount 3 the text ends in
                // three dots, the mark, then five dots.
                label1.Text = "系统正在执行，请稍候 " + "".PadLeft(miDotCount, '.') + "。" + "".PadLeft(8 - miDotCount, '.');
                lblProcess.Text = mstrProcessMessage;
                // Reporting from the UI thread here drives backgroundWorker1_ProgressChanged with
                // the latest count the worker wrote.
                backgroundWorker1.ReportProgress(miProcessValue);
                Application.DoEvents();
                // When the worker has been asked to cancel, the dialog closes from here as well.
                // The timer is stopped first so this message is shown only once.
                if (backgroundWorker1.CancellationPending)
                {
                    this.timer1.Enabled = false;
                    ZalveZa.Helper.WinFunction.ShowNormalMessage("导入中断.");
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }
        #endregion

        #region 基础功能
        /// <summary>
        /// Builds a single-row table whose cells hold whole DataTables, sends it with code 2001300,
        /// and stores the returned view as mdtUpdateInfo for the per-row step. Also hands three of
        /// the fetched tables back through the out parameters.
        /// </summary>
        private void getAllNCodeDoor(string strAllItemBase, out DataTable AllBDNCode, out DataTable dtBDNCodeClass, out DataTable AllMMItemBase, DataTable dtBDAccessory)
        {
            // Written here and read by timer1_Tick, which copies it to lblProcess.
            mstrProcessMessage = "正在组织需要导入的资料";
            // Column names double as the keys under which the tables are passed; each table-typed
            // cell carries a complete table.
            DataTable AllNcode = new DataTable();
            AllNcode.Columns.Add("FactoryID", typeof(long));
            AllNcode.Columns.Add("FactoryShortName", typeof(string));
            AllNcode.Columns.Add("MMItemBase", typeof(DataTable));
            AllNcode.Columns.Add("BDNCode", typeof(DataTable));
            AllNcode.Columns.Add("MMBOMDoorParm", typeof(DataTable));
            AllNcode.Columns.Add("BDNCodeClass", typeof(DataTable));
            AllNcode.Columns.Add("WPFormula", typeof(DataTable));
            AllNcode.Columns.Add("WPFormulaSingleCondition", typeof(DataTable));
            AllNcode.Columns.Add("WPFormulaMoreCondition", typeof(DataTable));
            AllNcode.Columns.Add("WPFormulaMoreVariableHeader", typeof(DataTable));
            AllNcode.Columns.Add("WPFormulaMoreVariableDetail", typeof(DataTable));
            AllNcode.Columns.Add("MMBOMDoorWPPicture", typeof(DataTable));
            AllNcode.Columns.Add("MMBOMDoorWPPictureParm", typeof(DataTable));
            AllNcode.Columns.Add("MMBOMDoorWPPictureDetail", typeof(DataTable));
            AllNcode.Columns.Add("PTRouteDetail", typeof(DataTable));
            AllNcode.Columns.Add("PTWorkProcedure", typeof(DataTable));
            AllNcode.Columns.Add("MMUOM", typeof(DataTable));
            AllNcode.Columns.Add("MMUOMGroup", typeof(DataTable));
            AllNcode.Columns.Add("MMItemCategory", typeof(DataTable));
            AllNcode.Columns.Add("BDAccessory", typeof(DataTable));
            AllNcode.Columns.Add("WPFormulaParmConditon", typeof(DataTable));

            // These three lookups use the full ID and class strings passed to the constructor, not
            // the joined list built in DoWork.
            DataTable AllBase = (DataTable)BDFormulaCommonHelper.getMMItemBase(mstrALLNCodeItemIDs, mstrItemTypes);
            DataTable dtBDNCode = (DataTable)BDFormulaCommonHelper.getBDNCode(mstrALLNCodeItemIDs);
            DataTable dtNCodeClass = (DataTable)BDFormulaCommonHelper.getBDNCodeClass(mstrALLNCodeClassIDs);
            BDFormulaCommonHelper.getMMBOMDoorWPPictureAndDetail();
            AllBDNCode = dtBDNCode;
            dtBDNCodeClass = dtNCodeClass;
            AllMMItemBase = AllBase;

            // A cell whose table is not assigned stays DBNull in the sent row.
            DataRow drNCode = AllNcode.NewRow();
            drNCode["FactoryID"] = mlgFactoryID;
            drNCode["FactoryShortName"] = mstrFactoryShortName;
            drNCode["MMItemBase"] = AllBase;
            drNCode["BDNCode"] = dtBDNCode;
            drNCode["BDNCodeClass"] = dtNCodeClass;
            drNCode["MMBOMDoorParm"] = mdsSingleBOMDoor.Tables["MMBOMDoorParm"];
            drNCode["WPFormula"] = mdsSingleBOMDoor.Tables["WPFormula"];
            drNCode["WPFormulaSingleCondition"] = mdsSingleBOMDoor.Tables["WPFormulaSingleCondition"];
            drNCode["WPFormulaMoreCondition"] = mdsSingleBOMDoor.Tables["WPFormulaMoreCondition"];
            drNCode["WPFormulaMoreVariableHeader"] = mdsSingleBOMDoor.Tables["WPFormulaMoreVariableHeader"];
            drNCode["WPFormulaMoreVariableDetail"] = mdsSingleBOMDoor.Tables["WPFormulaMoreVariableDetail"];
            drNCode["MMBOMDoorWPPicture"] = mdsSingleBOMDoor.Tables["MMBOMDoorWPPicture"];
            drNCode["MMBOMDoorWPPictureParm"] = mdsSingleBOMDoor.Tables["MMBOMDoorWPPictureParm"];
            drNCode["MMBOMDoorWPPictureDetail"] = mdsSingleBOMDoor.Tables["MMBOMDoorWPPictureDetail"];
            drNCode["PTRouteDetail"] = mdsSingleBOMDoor.Tables["PTRouteDetail"];
            drNCode["PTWorkProcedure"] = mdsSingleBOMDoor.Tables["PTWorkProcedure"];
            drNCode["MMUOM"] = mdsSingleBOMDoor.Tables["MMUOM"];
            drNCode["MMUOMGroup"] = mdsSingleBOMDoor.Tables["MMUOMGroup"];
            drNCode["BDAccessory"] = dtBDAccessory;
            // Optional table: when the DataSet lacks it, the cell is left DBNull instead of
            // failing on a missing name.
            if (mdsSingleBOMDoor.Tables.Contains("WPFormulaParmConditon"))
            {
                drNCode["WPFormulaParmConditon"] = mdsSingleBOMDoor.Tables["WPFormulaParmConditon"];
            }
            AllNcode.Rows.Add(drNCode);
            // Marks the row unchanged before it is sent.
            AllNcode.AcceptChanges();

            mstrProcessMessage = "正在导入通用资料,需导入的资料较多,请耐心等待.";
            DataView dvResult = null;
            DataSet dsResult = null;
            // Blocks the worker until the call returns; cancellation is not checked during it.
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(2001300, AllNcode, ref dvResult, ref dsResult);
            // Counts the common import as the first of the Maximum steps.
            this.miProcessValue = this.miProcessValue + 1;
            // Kept as a detached copy; its first row supplies the dictionary values for every
            // later header row.
            mdtUpdateInfo = dvResult.ToTable().Copy();
        }

        /// <summary>
        /// Sends each MMBOMDoorHeader row on its own, bundled with that item's name-code and
        /// item-base rows, the shared formula tables and the dictionaries from mdtUpdateInfo.
        /// Returns false as soon as cancellation is seen; otherwise true after the last row.
        /// </summary>
        private bool upProcessingAction(Dictionary<string, string> DicFactorySeriesID, DataTable dtICA, DataTable dtBCode, DataTable dtBase, DataTable dtMMItemCategory, DataTable dtBDAccessory)
        {
            // The loop count comes from this table, not from the list that set the progress bar's
            // Maximum.
            DataTable dtItem = mdsSingleBOMDoor.Tables["MMBOMDoorHeader"];
            DataTable dtBDLevel = BDFormulaCommonHelper.getFactorySeriseLevel();
            string strMessage = "正在导入公式,已完成导入{0}行/共{1}行";
            DataSet ds = null;
            // Rows are handled strictly in order, one blocking call each.
            for (int i = 0; i < dtItem.Rows.Count; i++)
            {
                // Checked at the start of each row so a cancel stops before the next row's tables
                // are built.
                if (backgroundWorker1.CancellationPending)
                {
                    ZalveZa.Helper.WinFunction.ShowNormalMessage("导入已中断");
                    return false;
                }
                // The index is zero-based, so with 5 rows the text runs from 0/5 to 4/5 and never
                // shows 5/5.
                mstrProcessMessage = string.Format(strMessage, i.ToString(), (dtItem.Rows.Count).ToString());
                DataRow drItem = dtItem.Rows[i];
                bool isExistFactory = false;
                long lgItemNCodeID = 0;
                // A null ItemNCodeID becomes 0, which is then used both in the Select filters and
                // as the dictionary key "0".
                lgItemNCodeID = drItem["ItemNCodeID"] == System.DBNull.Value ? 0 : Convert.ToInt64(drItem["ItemNCodeID"]);
                // Clone copies the schema only; adding ItemArray puts a copy of just this header
                // row into it.
                DataTable dtHeader = dtItem.Clone();
                dtHeader.Rows.Add(drItem.ItemArray);

                // Builds a filter such as "NCodeItemID = 42"; only the first match is used, and at
                // least one match is expected.
                DataRow[] drItemBDNCode = mdsSingleBOMDoor.Tables["ItemBDNCode"].Select("NCodeItemID = " + lgItemNCodeID);
                DataTable dtItemBDNCode = mdsSingleBOMDoor.Tables["ItemBDNCode"].Clone();
                dtItemBDNCode.Rows.Add(drItemBDNCode[0].ItemArray);

                DataRow[] drMMItemBase = mdsSingleBOMDoor.Tables["MMItemBase"].Select("NCodeItemID = " + lgItemNCodeID);
                DataTable dtMMItemBase = mdsSingleBOMDoor.Tables["MMItemBase"].Clone();
                dtMMItemBase.Rows.Add(drMMItemBase[0].ItemArray);

                DataSet dsFactorySeries = null;
                // 如果选择了私有化
                if (DicFactorySeriesID.ContainsKey(lgItemNCodeID.ToString()))
                {
                    // A dictionary entry for this item sends the private-series variant: extra
                    // columns, their tables and operation code 2001301.
                    isExistFactory = true;
                    long seriesId = long.Parse(DicFactorySeriesID[lgItemNCodeID.ToString()]);
                    dsFactorySeries = BDFormulaCommonHelper.getFactorySeriseMoreInfo(DicFactorySeriesID[lgItemNCodeID.ToString()]);
                }
                // The table is rebuilt per row because its column set depends on isExistFactory.
                DataTable dtBOMDoor = new DataTable();
                dtBOMDoor.Columns.Add("FactoryID", typeof(long));
                dtBOMDoor.Columns.Add("FactoryShortName", typeof(string));
                dtBOMDoor.Columns.Add("ItemBDNCode", typeof(DataTable));
                if (isExistFactory)
                {
                    dtBOMDoor.Columns.Add("WPFactorySeries", typeof(DataTable));
                    dtBOMDoor.Columns.Add("WPFactorySeriesLevel", typeof(DataTable));
                    dtBOMDoor.Columns.Add("WPFactorySeriesBindDetail", typeof(DataTable));
                    dtBOMDoor.Columns.Add("WPFactorySeriesParmValue", typeof(DataTable));
                    dtBOMDoor.Columns.Add("WPFactorySeriesMaterial", typeof(DataTable));
                    dtBOMDoor.Columns.Add("WPFactorySeriesStruct", typeof(DataTable));
                    dtBOMDoor.Columns.Add("WPFactorySeriesStructDetail", typeof(DataTable));
                    dtBOMDoor.Columns.Add("WPFactorySeriesDefaultStruct", typeof(DataTable));
                    dtBOMDoor.Columns.Add("WPFactoryMaterialParmValue", typeof(DataTable));
                    dtBOMDoor.Columns.Add("WPFactorySeriesUnitConfig", typeof(DataTable));
                    dtBOMDoor.Columns.Add("WPFactorySeriesForbidUnit", typeof(DataTable));
                    dtBOMDoor.Columns.Add("WPFactorySeriesForbidCustomUnit", typeof(DataTable));
                    dtBOMDoor.Columns.Add("WPFactorySeriesSpecialUnit", typeof(DataTable));
                    dtBOMDoor.Columns.Add("WPFactoryGlassFormula", typeof(DataTable));
                }
                dtBOMDoor.Columns.Add("MMItemBase", typeof(DataTable));
                dtBOMDoor.Columns.Add("MMBOMDoorHeader", typeof(DataTable));
                dtBOMDoor.Columns.Add("MMBOMDoorDetail", typeof(DataTable));
                dtBOMDoor.Columns.Add("MMBOMDoorDetailFormu", typeof(DataTable));
                dtBOMDoor.Columns.Add("MMBOMDoorHeaderParm", typeof(DataTable));
                dtBOMDoor.Columns.Add("MMBOMDoorSNFormula", typeof(DataTable));
                dtBOMDoor.Columns.Add("MMBOMDoorParmValueLimit", typeof(DataTable));
                dtBOMDoor.Columns.Add("WPFormula", typeof(DataTable));
                dtBOMDoor.Columns.Add("WPFormulaSingleCondition", typeof(DataTable));
                dtBOMDoor.Columns.Add("WPFormulaMoreCondition", typeof(DataTable));
                dtBOMDoor.Columns.Add("WPFormulaMoreVariableHeader", typeof(DataTable));
                dtBOMDoor.Columns.Add("WPFormulaMoreVariableDetail", typeof(DataTable));
                dtBOMDoor.Columns.Add("BDNCodeClass", typeof(DataTable));
                dtBOMDoor.Columns.Add("MMBOMDoorParm", typeof(DataTable));
                dtBOMDoor.Columns.Add("AllMMItemBase", typeof(DataTable));
                dtBOMDoor.Columns.Add("AllBDNCode", typeof(DataTable));
                dtBOMDoor.Columns.Add("BDAccessory4NCode", typeof(DataTable));
                dtBOMDoor.Columns.Add("UpdateTime", typeof(DateTime));
                dtBOMDoor.Columns.Add("DicBDNCode", typeof(object));
                dtBOMDoor.Columns.Add("DicWPFormula", typeof(object));
                dtBOMDoor.Columns.Add("DicMMBOMDoorParm", typeof(object));
                dtBOMDoor.Columns.Add("DicMMBOMDoorParm_Code", typeof(object));
                dtBOMDoor.Columns.Add("DicWPFormula_Code", typeof(object));
                dtBOMDoor.Columns.Add("DicBDNCode_Code", typeof(object));
                dtBOMDoor.Columns.Add("DicBDNCodeClassID", typeof(object));
                dtBOMDoor.Columns.Add("DicUOMID", typeof(object));
                dtBOMDoor.Columns.Add("DicUOMGroupID", typeof(object));
                dtBOMDoor.Columns.Add("MMItemCategory", typeof(DataTable));
                dtBOMDoor.Columns.Add("WPFormulaParmConditon", typeof(DataTable));
                // Exactly one row is sent per header; table cells share references with the source
                // DataSets rather than copies, except the three cloned single-row tables.
                DataRow drBOMDoor = dtBOMDoor.NewRow();
                drBOMDoor["FactoryID"] = mlgFactoryID;
                drBOMDoor["FactoryShortName"] = mstrFactoryShortName;
                if (isExistFactory)
                {
                    drBOMDoor["WPFactorySeries"] = dsFactorySeries.Tables["WPFactorySeries"];
                    drBOMDoor["WPFactorySeriesLevel"] = dtBDLevel;
                    drBOMDoor["WPFactorySeriesBindDetail"] = dsFactorySeries.Tables["WPFactorySeriesBindDetail"];
                    drBOMDoor["WPFactorySeriesParmValue"] = dsFactorySeries.Tables["WPFactorySeriesParmValue"];
                    drBOMDoor["WPFactorySeriesMaterial"] = dsFactorySeries.Tables["WPFactorySeriesMaterial"];
                    drBOMDoor["WPFactorySeriesStruct"] = dsFactorySeries.Tables["WPFactorySeriesStruct"];
                    drBOMDoor["WPFactorySeriesStructDetail"] = dsFactorySeries.Tables["WPFactorySeriesStructDetail"];
                    drBOMDoor["WPFactorySeriesDefaultStruct"] = dsFactorySeries.Tables["WPFactorySeriesDefaultStruct"];
                    drBOMDoor["WPFactoryMaterialParmValue"] = dsFactorySeries.Tables["WPFactoryMaterialParmValue"];
                    drBOMDoor["WPFactorySeriesUnitConfig"] = dsFactorySeries.Tables["WPFactorySeriesUnitConfig"];
                    drBOMDoor["WPFactorySeriesForbidUnit"] = dsFactorySeries.Tables["WPFactorySeriesForbidUnit"];
                    drBOMDoor["WPFactorySeriesForbidCustomUnit"] = dsFactorySeries.Tables["WPFactorySeriesForbidCustomUnit"];
                    drBOMDoor["WPFactorySeriesSpecialUnit"] = dsFactorySeries.Tables["WPFactorySeriesSpecialUnit"];
                    drBOMDoor["WPFactoryGlassFormula"] = dsFactorySeries.Tables["WPFactoryGlassFormula"];
                }
                drBOMDoor["MMItemBase"] = dtMMItemBase;
                drBOMDoor["ItemBDNCode"] = dtItemBDNCode;
                drBOMDoor["MMBOMDoorHeader"] = dtHeader;
                drBOMDoor["MMBOMDoorDetail"] = mdsSingleBOMDoor.Tables["MMBOMDoorDetail"];
                if (mdsSingleBOMDoor.Tables.Contains("MMBOMDoorDetailFormu"))
                {
                    drBOMDoor["MMBOMDoorDetailFormu"] = mdsSingleBOMDoor.Tables["MMBOMDoorDetailFormu"];
                }
                drBOMDoor["MMBOMDoorHeaderParm"] = mdsSingleBOMDoor.Tables["MMBOMDoorHeaderParm"];
                drBOMDoor["MMBOMDoorSNFormula"] = mdsSingleBOMDoor.Tables["MMBOMDoorSNFormula"];
                drBOMDoor["MMBOMDoorParmValueLimit"] = mdsSingleBOMDoor.Tables["MMBOMDoorParmValueLimit"];
                drBOMDoor["WPFormula"] = mdsSingleBOMDoor.Tables["WPFormula"];
                drBOMDoor["WPFormulaSingleCondition"] = mdsSingleBOMDoor.Tables["WPFormulaSingleCondition"];
                drBOMDoor["WPFormulaMoreCondition"] = mdsSingleBOMDoor.Tables["WPFormulaMoreCondition"];
                drBOMDoor["WPFormulaMoreVariableHeader"] = mdsSingleBOMDoor.Tables["WPFormulaMoreVariableHeader"];
                drBOMDoor["WPFormulaMoreVariableDetail"] = mdsSingleBOMDoor.Tables["WPFormulaMoreVariableDetail"];
                // Parameter order matters here: dtBCode holds the class table, dtICA the name
                // codes and dtBase the item bases, as passed from DoWork.
                drBOMDoor["BDNCodeClass"] = dtBCode;
                drBOMDoor["MMBOMDoorParm"] = mdsSingleBOMDoor.Tables["MMBOMDoorParm"];
                drBOMDoor["AllMMItemBase"] = dtBase;
                drBOMDoor["AllBDNCode"] = dtICA;
                // Each dictionary cell comes from row 0 of the common-import result, so
                // getAllNCodeDoor must have run and returned at least one row.
                drBOMDoor["DicBDNCode"] = mdtUpdateInfo.Rows[0]["dicBDNCode"];
                drBOMDoor["DicWPFormula"] = mdtUpdateInfo.Rows[0]["dicWPFormula"];
                drBOMDoor["DicMMBOMDoorParm"] = mdtUpdateInfo.Rows[0]["dicMMBOMDoorParm"];
                drBOMDoor["DicBDNCode_Code"] = mdtUpdateInfo.Rows[0]["dicBDNCode_Code"];
                drBOMDoor["DicWPFormula_Code"] = mdtUpdateInfo.Rows[0]["dicWPFormula_Code"];
                drBOMDoor["DicMMBOMDoorParm_Code"] = mdtUpdateInfo.Rows[0]["dicMMBOMDoorParm_Code"];
                drBOMDoor["DicBDNCodeClassID"] = mdtUpdateInfo.Rows[0]["dicBDNCodeClass"];
                drBOMDoor["DicUOMID"] = mdtUpdateInfo.Rows[0]["dicUOMID"];
                drBOMDoor["DicUOMGroupID"] = mdtUpdateInfo.Rows[0]["dicUOMGroupID"];
                drBOMDoor["MMItemCategory"] = dtMMItemCategory;

                // Same optional-table rule as in getAllNCodeDoor: absent means a DBNull cell.
                if (mdsSingleBOMDoor.Tables.Contains("WPFormulaParmConditon"))
                {
                    drBOMDoor["WPFormulaParmConditon"] = mdsSingleBOMDoor.Tables["WPFormulaParmConditon"];
                }
                dtBOMDoor.Rows.Add(drBOMDoor);
                dtBOMDoor.AcceptChanges();
                // 2001301 for items with a chosen private series, 2001302 for the rest.
                int OperateCode = isExistFactory ? 2001301 : 2001302;
                // Passed by ref, so the call may replace the local dv.
                DataView dv = mdtUpdateInfo.DefaultView;
                // A second check just before the call lets a cancel issued while the row was being
                // built skip that row's call.
                if (backgroundWorker1.CancellationPending)
                {
                    ZalveZa.Helper.WinFunction.ShowNormalMessage("导入已中断");
                    return false;
                }
                // ds is declared once outside the loop and passed by ref to every call.
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(OperateCode, dtBOMDoor, ref dv, ref ds);
                // One step per header row sent.
                this.miProcessValue = this.miProcessValue + 1;
            }
            // Reached only when no cancellation was seen.
            return true;
        }
        #endregion
    }
}
