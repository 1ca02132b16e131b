/*
 * Shows and saves the production parameters of one door BOM header and the quantity formulas of
 * its factory series. The constructor reads BOMDoorHeaderID from the page parameters and loads the
 * header view. It then loads the series view keyed by the header's WPFactorySeriesID, copies row 0
 * of each view into the editors and fills a reference list of parameter codes. That order matters
 * because each step reads fields that the step before it set. The "SaveItemInfo" action re-reads
 * the header row and sends three single-row tables to three stored procedures in turn: header
 * fields, SN multipliers and series formulas.
 */
#region

using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.Enums;
using ZalveZa.Helper;
using ZalveZa.IUI;
using ZalveZa.PageCommon.PageCommonHelper;
using ZalveZa.SM.ParmModule;
using ZalveZa.UIControl;
using ZalveZa.UIBase_Perm.Controls;
using ZalveZa.WP.MTControl;
using TSBillParmPanelEx = ZalveZa.CM.ParmModule.TSBillParmPanelEx;

#endregion

namespace ZalveZa.SM
{
    /// <summary>
    /// Page hosting a TSBillParmPanelEx in pnlParm, plus header and series editors above it; all
    /// data moves through dvParmsHeaderInfo and dvParmsProductSeriesInfo.
    /// </summary>
    public class SMItemParmSetting : MTPageBase
    {
        /// <summary>
        /// Created only when the page parameters contain BOMDoorHeaderID; otherwise it stays null
        /// and pnlParm stays empty.
        /// </summary>
        public TSBillParmPanelEx tsParam;

        #region Feilds

        /// <summary>
        /// Filled by GetDataResource and refreshed by SaveItemInfo; only row 0 is ever read, and it
        /// stays null while BOMDoorHeaderID is 0.
        /// </summary>
        private DataView dvParmsHeaderInfo; //生产部分及理论计算公式
        /// <summary>
        /// Filled once by GetSeriesResource; SaveItemInfo takes FactorySeriesID from this
        /// constructor-time row rather than re-querying.
        /// </summary>
        private DataView dvParmsProductSeriesInfo; //Product部分及理论计算公式
        /// <summary>
        /// Zero means no header was passed; loading and reloading both skip their queries in that
        /// case.
        /// </summary>
        private long BOMDoorHeaderID;
        /// <summary>
        /// Copied from the header's WPFactorySeriesID, with DBNull mapped to 0; a value of 0 makes
        /// txtProductSeries_Click refuse to open the series dialog.
        /// </summary>
        private long FactorySeriesID;

        /// <summary>
        /// Dispose releases this container only when it is non-null.
        /// </summary>
        private IContainer components = null;
        private Panel pnlAll;
        private GroupBox gbProduct;
        private Panel pnlParm;
        private TSEditor txtDescription;
        /// <summary>
        /// Stores fTVItemID by ID and lists NCode and fTVItemName in its dropdown; its Value4DB is
        /// saved as RouteNCodeID.
        /// </summary>
        private ITSEditorNew txtWorkRoute;
        private TSCheckBox chkUnNeedArrange;
        private TSCheckBox chbAutoArrange;
        private TSEditor txtDoorComputePriceMinArea;
        private TSEditor txtDoorComputePriceMethod;
        private TSEditor txtUOM;
        private Panel pnlCLPrice;
        private GroupBox group;
        /// <summary>
        /// Its prompt list is restricted by txtProgram_PromptCreateForm; the selected ProgramID is
        /// saved as SNProgramSQLID.
        /// </summary>
        private TSEditor txtSNProgramSQLID;
        private TSEditor tsDoorWaistQty;
        private TSEditor tsDoorBoardQty;
        private TSEditor tsDoorGlassFormula;
        private TSEditor tsDoorFittingFormula;
        private TSEditor txtDoorPriceQtyFormula;
        private TSEditor tsDoorOtherFormula;
        /// <summary>
        /// Static reference list of parameter codes and their meanings, filled by FillLVDoorInfo;
        /// nothing reads it back.
        /// </summary>
        private ListView lstDoorInfo;
        private ColumnHeader colParmDefine;
        private ColumnHeader colInputValue;
        private GroupBox gbCal;
        /// <summary>
        /// Its Click event runs txtProductSeries_Click, which opens the series dialog for
        /// FactorySeriesID.
        /// </summary>
        private Button btnGlassInfo;
        private TSEditor txtLimitTime;
        /// <summary>
        /// The seven SN multiplier editors show 1 when the header column is DBNull and are saved
        /// together through the second stored procedure call.
        /// </summary>
        private TSEditor txtBoardSNMulValue;
        private TSEditor txtGlassSNMulValue;
        private TSEditor txtFittingSNMulValue;
        private TSEditor txtWaistSNMulValue;
        private TSEditor txtFramSNMulValue;
        private TSEditor txtFanSNMulValue;
        private TSEditor tsDoorFanCountFormula;
        private TSEditor tsDoorFrameCountFormula;
        private TSEditor txtOtherSNMulValue;

        #endregion

        #region 构造/设置

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SMItemParmSetting(StringDict pageParms)
        {
            // Receives the assignment below only; nothing reads it afterwards.
            DataView tempView;
            // Must run first, because every later line uses controls created here.
            InitializeComponent();
            // Without the key, BOMDoorHeaderID stays 0, so every loader below skips its work and
            // the editors stay empty.
            if (pageParms != null && pageParms.ContainsKey("BOMDoorHeaderID"))
            {
                // Convert.ToInt64 throws if the value is not numeric text, which aborts
                // construction of the page.
                BOMDoorHeaderID = Convert.ToInt64(pageParms["BOMDoorHeaderID"]);
                tsParam = new TSBillParmPanelEx(pageParms);
                pnlParm.Controls.Add(tsParam);
                tsParam.Dock = DockStyle.Fill;
                tsParam.IsApproved = false;
                // Runs after the panel is docked and marked not approved, so the editor starts
                // from that state.
                tsParam.BeginInitEditor();
            }
            // Replaces the dropdown columns so the route popup shows the code and the name.
            txtWorkRoute.ListColumns.Clear();
            txtWorkRoute.ListColumns.Add("NCode");
            txtWorkRoute.ListColumns.Add("fTVItemName");
            txtWorkRoute.PopupManageButtonVisible = false;
            txtDoorComputePriceMethod.ListColumns.Clear();
            txtDoorComputePriceMethod.ListColumns.Add("ConstText");
            txtSNProgramSQLID.ListColumns.Clear();
            txtSNProgramSQLID.ListColumns.Add("ProgramName");
            // Choices for the price method come from the parameter model rows whose FieldName is
            // DoorComputePriceMethod.
            txtDoorComputePriceMethod.DataSource = tempView = GetParmModel("DoorComputePriceMethod");
            // Order is required: the series query needs the header row, InitBaseParms needs both
            // views, and FillLVDoorInfo reads the series row to set group visibility.
            GetDataResource();
            GetSeriesResource();
            InitBaseParms();
            FillLVDoorInfo();
            // Only hides the header editors; they are still filled and still saved by
            // SaveItemInfo.
            if (ZalveZa.AppConfig.Settings.ClientSoftFlag == ZalveZa.AppConfig.Settings.enClientSoftFlag.InModularContainer)
            {
                gbProduct.Visible = false;
            }
            txtSNProgramSQLID.PromptBizObjCreated += new PromptBizObjCreatedEventHandler(txtProgram_PromptCreateForm);
        }

        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void PreShowPage()
        {
            base.PreShowPage();
            // Signals readiness right after base preparation, with no extra loading at show time.
            this.OnPageReady(new UIReadyEventArgs());
        }

        #region CustomAction

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void CustomAction(string strActionName)
        {
            // The base class handles the action first; only "SaveItemInfo" has extra work here,
            // and other names fall through.
            base.CustomAction(strActionName);
            switch (strActionName)
            {
                case "SaveItemInfo":
                    {
                        SaveItemInfo();
                    }
                    break;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private DataView GetParmModel(string strFieldName)
        {
            // Doubling single quotes keeps the value inside the filter literal, e.g. O'K becomes
            // FieldName='O''K'; a null name gives FieldName=''.
            return (DataView)ClientExcuteSQL.ExecuteViewQuery(18700, "FieldName='" + (strFieldName ?? string.Empty).Replace("'", "''") + "'");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetDataResource()
        {
            // With no header id the view stays null, and GetSeriesResource then skips as well.
            if (BOMDoorHeaderID != 0)
            {
                // The filter is built from the numeric id, e.g. 42 gives "BOMDoorHeaderID = 42".
                dvParmsHeaderInfo = (DataView)ClientExcuteSQL.ExecuteViewQuery(1001600,
                   "BOMDoorHeaderID = " + BOMDoorHeaderID);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetSeriesResource()
        {
            // Depends on GetDataResource having run; with no header row, FactorySeriesID stays 0
            // and the series view stays null.
            if (dvParmsHeaderInfo != null && dvParmsHeaderInfo.Count > 0)
            {
                // A DBNull series becomes 0, and the query below still runs with "FactorySeriesID
                // = 0".
                FactorySeriesID = (dvParmsHeaderInfo[0]["WPFactorySeriesID"] == DBNull.Value) ? 0 : Convert.ToInt64(dvParmsHeaderInfo[0]["WPFactorySeriesID"]);
                dvParmsProductSeriesInfo =
                    (DataView)ClientExcuteSQL.ExecuteViewQuery(1231200, "FactorySeriesID = " + FactorySeriesID);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitBaseParms()
        {
            // A nonzero BOMDoorHeaderID means GetDataResource assigned the view, so Count can be
            // read here without a null check.
            if (BOMDoorHeaderID != 0 && dvParmsHeaderInfo.Count > 0)
            {
                // TrimEnd drops trailing spaces, e.g. "m2   " becomes "m2".
                txtUOM.Value4DB = dvParmsHeaderInfo[0]["UOM"].ToString().TrimEnd();
                txtDoorComputePriceMethod.SelectedID = dvParmsHeaderInfo[0]["DoorComputePriceMethod"];
                txtDoorPriceQtyFormula.Value4DB = dvParmsHeaderInfo[0]["DoorPriceQtyFormula"];
                txtDoorComputePriceMinArea.Value4DB = dvParmsHeaderInfo[0]["DoorComputePriceMinArea"];
                chbAutoArrange.Checked = Convert.ToBoolean(dvParmsHeaderInfo[0]["ApproveAutoCalculate"]);
                txtWorkRoute.Value4DB = dvParmsHeaderInfo[0]["RouteNCodeID"];
                txtDescription.Value4DB = dvParmsHeaderInfo[0]["Description"];
                txtLimitTime.Value4DB = dvParmsHeaderInfo[0]["LimitTime"];
                chkUnNeedArrange.Checked = Convert.ToBoolean(dvParmsHeaderInfo[0]["UnNeedArrangeFlow"]);
                // The column may be absent from the view, so it is checked before being read; a
                // DBNull value leaves the editor untouched.
                if (dvParmsHeaderInfo.Table.Columns.Contains("SNProgramSQLID") && dvParmsHeaderInfo[0]["SNProgramSQLID"] != DBNull.Value)
                {
                    txtSNProgramSQLID.Value4DB = dvParmsHeaderInfo[0]["SNProgramSQLID"];
                }
                // DBNull multipliers show as 1, so saving an untouched page writes 1 back, e.g. a
                // null FramSNMulValue becomes 1 in the database.
                txtFramSNMulValue.Value4DB = dvParmsHeaderInfo[0]["FramSNMulValue"] == DBNull.Value ? 1 : Convert.ToInt32(dvParmsHeaderInfo[0]["FramSNMulValue"]);
                txtFanSNMulValue.Value4DB = dvParmsHeaderInfo[0]["FanSNMulValue"] == DBNull.Value ? 1 : Convert.ToInt32(dvParmsHeaderInfo[0]["FanSNMulValue"]);
                txtWaistSNMulValue.Value4DB = dvParmsHeaderInfo[0]["WaistSNMulValue"] == DBNull.Value ? 1 : Convert.ToInt32(dvParmsHeaderInfo[0]["WaistSNMulValue"]);
                txtFittingSNMulValue.Value4DB = dvParmsHeaderInfo[0]["FittingSNMulValue"] == DBNull.Value ? 1 : Convert.ToInt32(dvParmsHeaderInfo[0]["FittingSNMulValue"]);
                txtGlassSNMulValue.Value4DB = dvParmsHeaderInfo[0]["GlassSNMulValue"] == DBNull.Value ? 1 : Convert.ToInt32(dvParmsHeaderInfo[0]["GlassSNMulValue"]);
                txtBoardSNMulValue.Value4DB = dvParmsHeaderInfo[0]["BoardSNMulValue"] == DBNull.Value ? 1 : Convert.ToInt32(dvParmsHeaderInfo[0]["BoardSNMulValue"]);
                txtOtherSNMulValue.Value4DB = dvParmsHeaderInfo[0]["OtherSNMulValue"] == DBNull.Value ? 1 : Convert.ToInt32(dvParmsHeaderInfo[0]["OtherSNMulValue"]);
            }

            // ToString turns DBNull formulas into empty strings.
            if (FactorySeriesID != 0 && dvParmsProductSeriesInfo != null && dvParmsProductSeriesInfo.Count > 0)
            {
                // Editor names and column names differ for some pairs: tsDoorWaistQty holds
                // DoorWaistFormula and tsDoorBoardQty holds DoorBoardFormula.
                tsDoorFrameCountFormula.Value4DB = dvParmsProductSeriesInfo[0]["DoorFrameCountFormula"].ToString();
                tsDoorFanCountFormula.Value4DB = dvParmsProductSeriesInfo[0]["DoorFanCountFormula"].ToString();
                tsDoorWaistQty.Value4DB =
                    dvParmsProductSeriesInfo[0]["DoorWaistFormula"].ToString();
                tsDoorFittingFormula.Value4DB =
                    dvParmsProductSeriesInfo[0]["DoorFittingFormula"].ToString();
                tsDoorGlassFormula.Value4DB = dvParmsProductSeriesInfo[0]["DoorGlassFormula"].ToString();
                tsDoorBoardQty.Value4DB =
                    dvParmsProductSeriesInfo[0]["DoorBoardFormula"].ToString();
                tsDoorOtherFormula.Value4DB =
                    dvParmsProductSeriesInfo[0]["DoorOtherFormula"].ToString();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveItemInfo()
        {
            // Reloads the header so that fields this page does not edit (ItemNCodeID, ProjectID,
            // ItemType and others) are copied from current data rather than the constructor
            // snapshot.
            if (BOMDoorHeaderID != 0)
            {
                dvParmsHeaderInfo = (DataView)ClientExcuteSQL.ExecuteViewQuery(1001600,
                   "BOMDoorHeaderID = " + BOMDoorHeaderID);
            }
            // No header row means nothing is saved at all: no header, multiplier or series call
            // runs.
            if (dvParmsHeaderInfo == null || dvParmsHeaderInfo.Count == 0)
            {
                return;
            }
            DataRow drOld = dvParmsHeaderInfo[0].Row;

            // Columns that are never assigned below, such as SessionID, LoginName, LockerID,
            // BOMParmCode and DefaultSNQty, are sent as DBNull.
            DataTable dtHeader = new DataTable();
            dtHeader.Columns.Add("SessionID", typeof(long));
            dtHeader.Columns.Add("LoginName", typeof(string));
            dtHeader.Columns.Add("LockerID", typeof(string));
            dtHeader.Columns.Add("ItemNCodeID", typeof(long));
            dtHeader.Columns.Add("ItemNCodeName", typeof(string));
            dtHeader.Columns.Add("ItemPropertyNCodeID01", typeof(long));
            dtHeader.Columns.Add("DoorComputePriceMinArea", typeof(decimal));
            dtHeader.Columns.Add("DoorComputePriceMethod", typeof(int));
            dtHeader.Columns.Add("UOM", typeof(string));
            dtHeader.Columns.Add("BOMDoorHeaderID", typeof(long));
            dtHeader.Columns.Add("Description", typeof(string));
            dtHeader.Columns.Add("BOMParmCode", typeof(string));
            dtHeader.Columns.Add("BOMDoorParmValue", typeof(string));
            dtHeader.Columns.Add("DoorComputePriceQtyCal", typeof(decimal));
            dtHeader.Columns.Add("BOMDoorParmIsVerifyStr", typeof(string));
            dtHeader.Columns.Add("DoorPriceQtyFormula", typeof(string));
            dtHeader.Columns.Add("ApproveAutoCalculate", typeof(bool));
            dtHeader.Columns.Add("DoorParmGroupHeaderID", typeof(long));
            dtHeader.Columns.Add("DefaultDoorPricePolicy", typeof(decimal));
            dtHeader.Columns.Add("MeterialSeriesNCodeID", typeof(long));
            dtHeader.Columns.Add("DoorFanQty", typeof(decimal));
            dtHeader.Columns.Add("DoorWaistQty", typeof(decimal));
            dtHeader.Columns.Add("DefaultSNQty", typeof(decimal));
            dtHeader.Columns.Add("UnNeedArrangeFlow", typeof(bool));
            dtHeader.Columns.Add("RouteNCodeID", typeof(long));
            dtHeader.Columns.Add("LimitTime", typeof(decimal));
            dtHeader.Columns.Add("BOMDoorStructHeaderID", typeof(long));
            dtHeader.Columns.Add("ProjectID", typeof(long));
            dtHeader.Columns.Add("ItemType", typeof(int));
            dtHeader.Columns.Add("SNProgramSQLID", typeof(long));

            DataRow drHeader = dtHeader.NewRow();
            drHeader["ItemNCodeName"] = drOld["ItemNCodeName"];
            drHeader["ItemNCodeID"] = drOld["ItemNCodeID"];
            drHeader["BOMDoorHeaderID"] = drOld["BOMDoorHeaderID"];
            // An empty editor leaves the decimal column DBNull; assigning "" to a decimal column
            // would throw.
            if (txtDoorComputePriceMinArea.Value4DB.ToString() != "")
            {
                drHeader["DoorComputePriceMinArea"] = txtDoorComputePriceMinArea.Value4DB;
            }
            // A null selection leaves the price method DBNull.
            if (txtDoorComputePriceMethod.SelectedID != null)
            {
                drHeader["DoorComputePriceMethod"] = txtDoorComputePriceMethod.SelectedID;
            }
            drHeader["UnNeedArrangeFlow"] = chkUnNeedArrange.Checked;
            drHeader["UOM"] = txtUOM.Value4DB;
            drHeader["ItemPropertyNCodeID01"] = drOld["ItemPropertyNCodeID01"];
            drHeader["ApproveAutoCalculate"] = chbAutoArrange.Checked;
            drHeader["DoorParmGroupHeaderID"] = drOld["DoorParmGroupHeaderID"];
            drHeader["DoorFanQty"] = drOld["DoorFanQty"];
            drHeader["DoorWaistQty"] = drOld["DoorWaistQty"];
            drHeader["RouteNCodeID"] = txtWorkRoute.Value4DB;
            drHeader["Description"] = txtDescription.Value4DB;
            drHeader["DoorPriceQtyFormula"] = txtDoorPriceQtyFormula.Value4DB;
            drHeader["LimitTime"] = txtLimitTime.Value4DB;
            drHeader["BOMDoorStructHeaderID"] = drOld["BOMDoorStructHeaderID"];
            drHeader["ProjectID"] = drOld["ProjectID"];
            drHeader["ItemType"] = drOld["ItemType"];
            drHeader["SNProgramSQLID"] = txtSNProgramSQLID.Value4DB;
            dtHeader.Rows.Add(drHeader);
            // Marks the row Unchanged before the table is passed on.
            dtHeader.AcceptChanges();
            DataView dvHeaderResult = null;
            DataSet dsHeaderResult = null;
            // The result view and result set are not read after the call.
            ClientExcuteSQL.ExecuteSP(1001801, dtHeader, ref dvHeaderResult, ref dsHeaderResult);

            // The multipliers go in a separate single-row table keyed by the same BOMDoorHeaderID.
            DataTable dtSNMul = new DataTable();
            dtSNMul.Columns.Add("BOMDoorHeaderID", typeof(long));
            dtSNMul.Columns.Add("FramSNMulValue", typeof(int));
            dtSNMul.Columns.Add("FanSNMulValue", typeof(int));
            dtSNMul.Columns.Add("FittingSNMulValue", typeof(int));
            dtSNMul.Columns.Add("WaistSNMulValue", typeof(int));
            dtSNMul.Columns.Add("GlassSNMulValue", typeof(int));
            dtSNMul.Columns.Add("BoardSNMulValue", typeof(int));
            dtSNMul.Columns.Add("OtherSNMulValue", typeof(int));

            DataRow drSNMul = dtSNMul.NewRow();
            drSNMul["BOMDoorHeaderID"] = drOld["BOMDoorHeaderID"];
            drSNMul["FramSNMulValue"] = txtFramSNMulValue.Value4DB;
            drSNMul["FanSNMulValue"] = txtFanSNMulValue.Value4DB;
            drSNMul["FittingSNMulValue"] = txtFittingSNMulValue.Value4DB;
            drSNMul["WaistSNMulValue"] = txtWaistSNMulValue.Value4DB;
            drSNMul["GlassSNMulValue"] = txtGlassSNMulValue.Value4DB;
            drSNMul["BoardSNMulValue"] = txtBoardSNMulValue.Value4DB;
            drSNMul["OtherSNMulValue"] = txtOtherSNMulValue.Value4DB;
            dtSNMul.Rows.Add(drSNMul);
            drSNMul.AcceptChanges();
            DataView dvSNMulResult = null;
            DataSet dsSNMulResult = null;
            // The three calls run one after another; if a later call throws, the earlier ones have
            // already executed.
            ClientExcuteSQL.ExecuteSP(1011600, dtSNMul, ref dvSNMulResult, ref dsSNMulResult);

            // The series key comes from the view loaded in the constructor.
            DataRow drSeriesOld = dvParmsProductSeriesInfo[0].Row;
            DataTable dtSeries = new DataTable();
            dtSeries.Columns.Add("FactorySeriesID", typeof(long));
            dtSeries.Columns.Add("IsUseSeriesSNFormula", typeof(bool));
            dtSeries.Columns.Add("DoorFrameCountFormula", typeof(string));
            dtSeries.Columns.Add("DoorFanCountFormula", typeof(string));
            dtSeries.Columns.Add("DoorWaistFormula", typeof(string));
            dtSeries.Columns.Add("DoorFittingFormula", typeof(string));
            dtSeries.Columns.Add("DoorGlassFormula", typeof(string));
            dtSeries.Columns.Add("DoorBoardFormula", typeof(string));
            dtSeries.Columns.Add("DoorOtherFormula", typeof(string));

            DataRow drSeries = dtSeries.NewRow();
            drSeries["FactorySeriesID"] = drSeriesOld["FactorySeriesID"];
            // Every save sets IsUseSeriesSNFormula to true (1 converts to a bool column as true),
            // whatever its stored value was.
            drSeries["IsUseSeriesSNFormula"] = 1;
            drSeries["DoorFrameCountFormula"] = tsDoorFrameCountFormula.Value4DB;
            drSeries["DoorFanCountFormula"] = tsDoorFanCountFormula.Value4DB;
            drSeries["DoorWaistFormula"] = tsDoorWaistQty.Value4DB;
            drSeries["DoorFittingFormula"] = tsDoorFittingFormula.Value4DB;
            drSeries["DoorGlassFormula"] = tsDoorGlassFormula.Value4DB;
            drSeries["DoorBoardFormula"] = tsDoorBoardQty.Value4DB;
            drSeries["DoorOtherFormula"] = tsDoorOtherFormula.Value4DB;
            dtSeries.Rows.Add(drSeries);
            dtSeries.AcceptChanges();
            DataView dvSeriesResult = null;
            DataSet dsSeriesResult = null;
            ClientExcuteSQL.ExecuteSP(1231211, dtSeries, ref dvSeriesResult, ref dsSeriesResult);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FillLVDoorInfo()
        {
            // Each item has the code in the first column and its meaning in the second, matching
            // colParmDefine and colInputValue.
            ListViewItem lstItem;

            lstItem = new ListViewItem("B04");
            lstItem.SubItems.Add("活动填充区域个数");
            lstDoorInfo.Items.Add(lstItem);

            lstItem = new ListViewItem("B05");
            lstItem.SubItems.Add("固定填充区域个数");
            lstDoorInfo.Items.Add(lstItem);

            lstItem = new ListViewItem("B06");
            lstItem.SubItems.Add("活动填充区域总面积");
            lstDoorInfo.Items.Add(lstItem);

            lstItem = new ListViewItem("B07");
            lstItem.SubItems.Add("固定填充区域总面积");
            lstDoorInfo.Items.Add(lstItem);

            lstItem = new ListViewItem("B11");
            lstItem.SubItems.Add("单窗总玻璃扇数(含平开扇和推拉扇)");
            lstDoorInfo.Items.Add(lstItem);

            lstItem = new ListViewItem("B12");
            lstItem.SubItems.Add("单窗总纱扇数(含平开纱扇和推拉纱扇)");
            lstDoorInfo.Items.Add(lstItem);

            lstItem = new ListViewItem("B15");
            lstItem.SubItems.Add("固定玻璃百叶数(新画图)");
            lstDoorInfo.Items.Add(lstItem);

            lstItem = new ListViewItem("B16");
            lstItem.SubItems.Add("扇玻璃百叶数(新画图)");
            lstDoorInfo.Items.Add(lstItem);

            lstItem = new ListViewItem("B17");
            lstItem.SubItems.Add("固定位铝板数(新画图)");
            lstDoorInfo.Items.Add(lstItem);

            lstItem = new ListViewItem("B19");
            lstItem.SubItems.Add("转角料个数");
            lstDoorInfo.Items.Add(lstItem);

            lstItem = new ListViewItem("B20");
            lstItem.SubItems.Add("连接件个数");
            lstDoorInfo.Items.Add(lstItem);

            lstItem = new ListViewItem("B21");
            lstItem.SubItems.Add("防护栏开启个数");
            lstDoorInfo.Items.Add(lstItem);

            lstItem = new ListViewItem("B24");
            lstItem.SubItems.Add("单窗总框数");
            lstDoorInfo.Items.Add(lstItem);

            lstItem = new ListViewItem("B25");
            lstItem.SubItems.Add("是否带出扇");
            lstDoorInfo.Items.Add(lstItem);

            lstItem = new ListViewItem("B26");
            lstItem.SubItems.Add("是否带出固定玻璃");
            lstDoorInfo.Items.Add(lstItem);

            lstItem = new ListViewItem("B27");
            lstItem.SubItems.Add("是否带出活动玻璃");
            lstDoorInfo.Items.Add(lstItem);

            lstItem = new ListViewItem("B28");
            lstItem.SubItems.Add("是否带出框");
            lstDoorInfo.Items.Add(lstItem);

            lstItem = new ListViewItem("B29");
            lstItem.SubItems.Add("是否分体窗");
            lstDoorInfo.Items.Add(lstItem);

            // With no series row, group keeps its designer visibility; when DoorStructSeriesID
            // equals 3, the multiplier and formula editors are hidden.
            if (dvParmsProductSeriesInfo != null && dvParmsProductSeriesInfo.Count > 0)
            {
                if (Convert.ToInt32(dvParmsProductSeriesInfo[0]["DoorStructSeriesID"]) == 3)
                {
                    group.Visible = false;
                }
                else
                {
                    group.Visible = true;
                }
            }
        }

        /// <summary>
        /// Wired to btnGlassInfo in InitializeComponent.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void txtProductSeries_Click(object sender, EventArgs e)
        {
            try
            {
                // The exception is caught below and passed to DealWithError, so a missing series
                // is reported and no page opens.
                if (FactorySeriesID == 0)
                {
                    throw new Exception("请选中具体系列后操作。");
                }
                // The array is read as a page id followed by name/value pairs, here _BizObjID,
                // FactorySeriesID and Editable=1, and the page is shown as a modal dialog.
                IPageApp pnl = RequestPage.GetPageByURLParams(new[]{"47025",
                                                                    "_BizObjID",
                                                                    "12401",
                                                                    "FactorySeriesID",
                                                                    FactorySeriesID.ToString(),
                                                                    "Editable",
                                                                    "1"});
                RequestPage.ShowDialogPage(pnl);
            }
            catch (Exception exp)
            {
                WinFunction.DealWithError(exp);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void txtProgram_PromptCreateForm(object sender, PromptBizObjCreatedArgs e)
        {
            try
            {
                // Every prompt created for txtSNProgramSQLID lists only rows with ProgramType = 1.
                e.CriteriaCustomer = "ProgramType = 1";
            }
            catch (Exception exp)
            {
                WinFunction.DealWithError(exp);
            }
        }

        #endregion

        /// <summary>
        /// Releases the components container and then lets the base class dispose the controls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Designer layout. Docked children are laid out in reverse add order: gbProduct takes y 0
        /// to 109, pnlCLPrice 109 to 241 (132 high), gbCal 241 to 288 (47 high), and pnlParm fills
        /// the remaining 616 - 288 = 328.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.pnlAll = new System.Windows.Forms.Panel();
            this.pnlParm = new System.Windows.Forms.Panel();
            this.gbCal = new System.Windows.Forms.GroupBox();
            this.btnGlassInfo = new System.Windows.Forms.Button();
            this.pnlCLPrice = new System.Windows.Forms.Panel();
            this.group = new System.Windows.Forms.GroupBox();
            this.txtBoardSNMulValue = new ZalveZa.Controls.TSEditor();
            this.txtFittingSNMulValue = new ZalveZa.Controls.TSEditor();
            this.txtFanSNMulValue = new ZalveZa.Controls.TSEditor();
            this.txtOtherSNMulValue = new ZalveZa.Controls.TSEditor();
            this.txtGlassSNMulValue = new ZalveZa.Controls.TSEditor();
            this.txtWaistSNMulValue = new ZalveZa.Controls.TSEditor();
            this.txtFramSNMulValue = new ZalveZa.Controls.TSEditor();
            this.lstDoorInfo = new System.Windows.Forms.ListView();
            this.colParmDefine = new System.Windows.Forms.ColumnHeader();
            this.colInputValue = new System.Windows.Forms.ColumnHeader();
            this.tsDoorOtherFormula = new ZalveZa.Controls.TSEditor();
            this.tsDoorBoardQty = new ZalveZa.Controls.TSEditor();
            this.tsDoorGlassFormula = new ZalveZa.Controls.TSEditor();
            this.tsDoorFittingFormula = new ZalveZa.Controls.TSEditor();
            this.tsDoorWaistQty = new ZalveZa.Controls.TSEditor();
            this.tsDoorFrameCountFormula = new ZalveZa.Controls.TSEditor();
            this.tsDoorFanCountFormula = new ZalveZa.Controls.TSEditor();
            this.gbProduct = new System.Windows.Forms.GroupBox();
            this.txtLimitTime = new ZalveZa.Controls.TSEditor();
            this.txtUOM = new ZalveZa.Controls.TSEditor();
            this.txtDoorPriceQtyFormula = new ZalveZa.Controls.TSEditor();
            this.txtDescription = new ZalveZa.Controls.TSEditor();
            this.txtWorkRoute = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
            this.chkUnNeedArrange = new ZalveZa.UIControl.TSCheckBox();
            this.chbAutoArrange = new ZalveZa.UIControl.TSCheckBox();
            this.txtDoorComputePriceMinArea = new ZalveZa.Controls.TSEditor();
            this.txtDoorComputePriceMethod = new ZalveZa.Controls.TSEditor();
            this.txtSNProgramSQLID = new ZalveZa.Controls.TSEditor();
            this.pnlAll.SuspendLayout();
            this.gbCal.SuspendLayout();
            this.pnlCLPrice.SuspendLayout();
            this.group.SuspendLayout();
            this.gbProduct.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlAll
            // 
            this.pnlAll.Controls.Add(this.pnlParm);
            this.pnlAll.Controls.Add(this.gbCal);
            this.pnlAll.Controls.Add(this.pnlCLPrice);
            this.pnlAll.Controls.Add(this.gbProduct);
            this.pnlAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAll.Location = new System.Drawing.Point(0, 0);
            this.pnlAll.Name = "pnlAll";
            this.pnlAll.Size = new System.Drawing.Size(974, 616);
            this.pnlAll.TabIndex = 0;
            // 
            // pnlParm
            // 
            this.pnlParm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlParm.Location = new System.Drawing.Point(0, 288);
            this.pnlParm.Name = "pnlParm";
            this.pnlParm.Size = new System.Drawing.Size(974, 328);
            this.pnlParm.TabIndex = 1;
            // 
            // gbCal
            // 
            this.gbCal.Controls.Add(this.btnGlassInfo);
            this.gbCal.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbCal.Location = new System.Drawing.Point(0, 241);
            this.gbCal.Name = "groupBox2";
            this.gbCal.Size = new System.Drawing.Size(974, 47);
            this.gbCal.TabIndex = 0;
            this.gbCal.TabStop = false;
            this.gbCal.Text = "";
            // 
            // btnGlassInfo
            // 
            this.btnGlassInfo.Location = new System.Drawing.Point(11, 18);
            this.btnGlassInfo.Name = "btnGlassInfo";
            this.btnGlassInfo.Size = new System.Drawing.Size(106, 23);
            this.btnGlassInfo.TabIndex = 0;
            this.btnGlassInfo.Text = "";
            this.btnGlassInfo.UseVisualStyleBackColor = true;
            this.btnGlassInfo.Click += new System.EventHandler(this.txtProductSeries_Click);
            // 
            // pnlCLPrice
            // 
            this.pnlCLPrice.Controls.Add(this.group);
            this.pnlCLPrice.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCLPrice.Location = new System.Drawing.Point(0, 109);
            this.pnlCLPrice.Name = "panel1";
            this.pnlCLPrice.Size = new System.Drawing.Size(974, 132);
            this.pnlCLPrice.TabIndex = 2;
            // 
            // group
            // 
            this.group.Controls.Add(this.txtBoardSNMulValue);
            this.group.Controls.Add(this.txtFittingSNMulValue);
            this.group.Controls.Add(this.txtFanSNMulValue);
            this.group.Controls.Add(this.txtOtherSNMulValue);
            this.group.Controls.Add(this.txtGlassSNMulValue);
            this.group.Controls.Add(this.txtWaistSNMulValue);
            this.group.Controls.Add(this.txtFramSNMulValue);
            this.group.Controls.Add(this.lstDoorInfo);
            this.group.Controls.Add(this.tsDoorOtherFormula);
            this.group.Controls.Add(this.tsDoorBoardQty);
            this.group.Controls.Add(this.tsDoorGlassFormula);
            this.group.Controls.Add(this.tsDoorFittingFormula);
            this.group.Controls.Add(this.tsDoorWaistQty);
            this.group.Controls.Add(this.tsDoorFrameCountFormula);
            this.group.Controls.Add(this.tsDoorFanCountFormula);
            this.group.Dock = System.Windows.Forms.DockStyle.Fill;
            this.group.Location = new System.Drawing.Point(0, 0);
            this.group.Name = "groupBox1";
            this.group.Size = new System.Drawing.Size(974, 132);
            this.group.TabIndex = 49;
            this.group.TabStop = false;
            this.group.Text = "";
            // 
            // txtBoardSNMulValue
            // 
            this.txtBoardSNMulValue.AlwaysPromptItemModel = false;
            this.txtBoardSNMulValue.CanBeEmpty = true;
            this.txtBoardSNMulValue.Caption = "";
            this.txtBoardSNMulValue.FormatString = "0";
            this.txtBoardSNMulValue.IncludeNCodeForbidden = false;
            this.txtBoardSNMulValue.Location = new System.Drawing.Point(888, 74);
            this.txtBoardSNMulValue.Name = "txtBoardSNMulValue";
            this.txtBoardSNMulValue.NCodeClassID = 0;
            this.txtBoardSNMulValue.PromptBizObjID = 0;
            this.txtBoardSNMulValue.ResetInputPromptDataNextTime = false;
            this.txtBoardSNMulValue.SelectionStart = 0;
            this.txtBoardSNMulValue.ShowImageBox = false;
            this.txtBoardSNMulValue.Size = new System.Drawing.Size(83, 25);
            this.txtBoardSNMulValue.TabIndex = 60;
            this.txtBoardSNMulValue.Text = "";
            this.txtBoardSNMulValue.WordWrap = true;
            // 
            // txtFittingSNMulValue
            // 
            this.txtFittingSNMulValue.AlwaysPromptItemModel = false;
            this.txtFittingSNMulValue.CanBeEmpty = true;
            this.txtFittingSNMulValue.Caption = "";
            this.txtFittingSNMulValue.FormatString = "0";
            this.txtFittingSNMulValue.IncludeNCodeForbidden = false;
            this.txtFittingSNMulValue.Location = new System.Drawing.Point(888, 47);
            this.txtFittingSNMulValue.Name = "txtFittingSNMulValue";
            this.txtFittingSNMulValue.NCodeClassID = 0;
            this.txtFittingSNMulValue.PromptBizObjID = 0;
            this.txtFittingSNMulValue.ResetInputPromptDataNextTime = false;
            this.txtFittingSNMulValue.SelectionStart = 0;
            this.txtFittingSNMulValue.ShowImageBox = false;
            this.txtFittingSNMulValue.Size = new System.Drawing.Size(83, 25);
            this.txtFittingSNMulValue.TabIndex = 59;
            this.txtFittingSNMulValue.Text = "";
            this.txtFittingSNMulValue.WordWrap = true;
            // 
            // txtFanSNMulValue
            // 
            this.txtFanSNMulValue.AlwaysPromptItemModel = false;
            this.txtFanSNMulValue.CanBeEmpty = true;
            this.txtFanSNMulValue.Caption = "";
            this.txtFanSNMulValue.FormatString = "0";
            this.txtFanSNMulValue.IncludeNCodeForbidden = false;
            this.txtFanSNMulValue.Location = new System.Drawing.Point(888, 17);
            this.txtFanSNMulValue.Name = "txtFanSNMulValue";
            this.txtFanSNMulValue.NCodeClassID = 0;
            this.txtFanSNMulValue.PromptBizObjID = 0;
            this.txtFanSNMulValue.ResetInputPromptDataNextTime = false;
            this.txtFanSNMulValue.SelectionStart = 0;
            this.txtFanSNMulValue.ShowImageBox = false;
            this.txtFanSNMulValue.Size = new System.Drawing.Size(83, 25);
            this.txtFanSNMulValue.TabIndex = 58;
            this.txtFanSNMulValue.Text = "";
            this.txtFanSNMulValue.WordWrap = true;
            // 
            // txtOtherSNMulValue
            // 
            this.txtOtherSNMulValue.AlwaysPromptItemModel = false;
            this.txtOtherSNMulValue.CanBeEmpty = true;
            this.txtOtherSNMulValue.Caption = "";
            this.txtOtherSNMulValue.FormatString = "0";
            this.txtOtherSNMulValue.IncludeNCodeForbidden = false;
            this.txtOtherSNMulValue.Location = new System.Drawing.Point(544, 104);
            this.txtOtherSNMulValue.Name = "txtOtherSNMulValue";
            this.txtOtherSNMulValue.NCodeClassID = 0;
            this.txtOtherSNMulValue.PromptBizObjID = 0;
            this.txtOtherSNMulValue.ResetInputPromptDataNextTime = false;
            this.txtOtherSNMulValue.SelectionStart = 0;
            this.txtOtherSNMulValue.ShowImageBox = false;
            this.txtOtherSNMulValue.Size = new System.Drawing.Size(83, 25);
            this.txtOtherSNMulValue.TabIndex = 57;
            this.txtOtherSNMulValue.Text = "";
            this.txtOtherSNMulValue.WordWrap = true;
            // 
            // txtGlassSNMulValue
            // 
            this.txtGlassSNMulValue.AlwaysPromptItemModel = false;
            this.txtGlassSNMulValue.CanBeEmpty = true;
            this.txtGlassSNMulValue.Caption = "";
            this.txtGlassSNMulValue.FormatString = "0";
            this.txtGlassSNMulValue.IncludeNCodeForbidden = false;
            this.txtGlassSNMulValue.Location = new System.Drawing.Point(544, 74);
            this.txtGlassSNMulValue.Name = "txtGlassSNMulValue";
            this.txtGlassSNMulValue.NCodeClassID = 0;
            this.txtGlassSNMulValue.PromptBizObjID = 0;
            this.txtGlassSNMulValue.ResetInputPromptDataNextTime = false;
            this.txtGlassSNMulValue.SelectionStart = 0;
            this.txtGlassSNMulValue.ShowImageBox = false;
            this.txtGlassSNMulValue.Size = new System.Drawing.Size(83, 25);
            this.txtGlassSNMulValue.TabIndex = 56;
            this.txtGlassSNMulValue.Text = "";
            this.txtGlassSNMulValue.WordWrap = true;
            // 
            // txtWaistSNMulValue
            // 
            this.txtWaistSNMulValue.AlwaysPromptItemModel = false;
            this.txtWaistSNMulValue.CanBeEmpty = true;
            this.txtWaistSNMulValue.Caption = "";
            this.txtWaistSNMulValue.FormatString = "0";
            this.txtWaistSNMulValue.IncludeNCodeForbidden = false;
            this.txtWaistSNMulValue.Location = new System.Drawing.Point(544, 47);
            this.txtWaistSNMulValue.Name = "txtWaistSNMulValue";
            this.txtWaistSNMulValue.NCodeClassID = 0;
            this.txtWaistSNMulValue.PromptBizObjID = 0;
            this.txtWaistSNMulValue.ResetInputPromptDataNextTime = false;
            this.txtWaistSNMulValue.SelectionStart = 0;
            this.txtWaistSNMulValue.ShowImageBox = false;
            this.txtWaistSNMulValue.Size = new System.Drawing.Size(83, 25);
            this.txtWaistSNMulValue.TabIndex = 55;
            this.txtWaistSNMulValue.Text = "";
            this.txtWaistSNMulValue.WordWrap = true;
            // 
            // txtFramSNMulValue
            // 
            this.txtFramSNMulValue.AlwaysPromptItemModel = false;
            this.txtFramSNMulValue.CanBeEmpty = true;
            this.txtFramSNMulValue.Caption = "";
            this.txtFramSNMulValue.FormatString = "0";
            this.txtFramSNMulValue.IncludeNCodeForbidden = false;
            this.txtFramSNMulValue.Location = new System.Drawing.Point(544, 17);
            this.txtFramSNMulValue.Name = "txtFramSNMulValue";
            this.txtFramSNMulValue.NCodeClassID = 0;
            this.txtFramSNMulValue.PromptBizObjID = 0;
            this.txtFramSNMulValue.ResetInputPromptDataNextTime = false;
            this.txtFramSNMulValue.SelectionStart = 0;
            this.txtFramSNMulValue.ShowImageBox = false;
            this.txtFramSNMulValue.Size = new System.Drawing.Size(83, 25);
            this.txtFramSNMulValue.TabIndex = 54;
            this.txtFramSNMulValue.Text = "";
            this.txtFramSNMulValue.WordWrap = true;
            // 
            // lstDoorInfo
            // 
            this.lstDoorInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lstDoorInfo.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colParmDefine,
            this.colInputValue});
            this.lstDoorInfo.Dock = System.Windows.Forms.DockStyle.Left;
            this.lstDoorInfo.HideSelection = false;
            this.lstDoorInfo.Location = new System.Drawing.Point(3, 17);
            this.lstDoorInfo.Name = "lstDoorInfo";
            this.lstDoorInfo.Size = new System.Drawing.Size(291, 112);
            this.lstDoorInfo.TabIndex = 53;
            this.lstDoorInfo.UseCompatibleStateImageBehavior = false;
            this.lstDoorInfo.View = System.Windows.Forms.View.Details;
            // 
            // colParmDefine
            // 
            this.colParmDefine.Text = "";
            this.colParmDefine.Width = 53;
            // 
            // colInputValue
            // 
            this.colInputValue.Text = "";
            this.colInputValue.Width = 240;
            // 
            // tsDoorOtherFormula
            // 
            this.tsDoorOtherFormula.AlwaysPromptItemModel = false;
            this.tsDoorOtherFormula.CanBeEmpty = true;
            this.tsDoorOtherFormula.Caption = "";
            this.tsDoorOtherFormula.FormatString = "0";
            this.tsDoorOtherFormula.IncludeNCodeForbidden = false;
            this.tsDoorOtherFormula.Location = new System.Drawing.Point(300, 104);
            this.tsDoorOtherFormula.Name = "tsDoorOtherFormula";
            this.tsDoorOtherFormula.NCodeClassID = 0;
            this.tsDoorOtherFormula.PromptBizObjID = 0;
            this.tsDoorOtherFormula.ResetInputPromptDataNextTime = false;
            this.tsDoorOtherFormula.SelectionStart = 0;
            this.tsDoorOtherFormula.ShowImageBox = false;
            this.tsDoorOtherFormula.Size = new System.Drawing.Size(240, 25);
            this.tsDoorOtherFormula.TabIndex = 52;
            this.tsDoorOtherFormula.Text = "";
            this.tsDoorOtherFormula.WordWrap = true;
            // 
            // tsDoorBoardQty
            // 
            this.tsDoorBoardQty.AlwaysPromptItemModel = false;
            this.tsDoorBoardQty.CanBeEmpty = true;
            this.tsDoorBoardQty.Caption = "";
            this.tsDoorBoardQty.FormatString = "0";
            this.tsDoorBoardQty.IncludeNCodeForbidden = false;
            this.tsDoorBoardQty.Location = new System.Drawing.Point(638, 74);
            this.tsDoorBoardQty.Name = "tsDoorBoardFormula";
            this.tsDoorBoardQty.NCodeClassID = 0;
            this.tsDoorBoardQty.PromptBizObjID = 0;
            this.tsDoorBoardQty.ResetInputPromptDataNextTime = false;
            this.tsDoorBoardQty.SelectionStart = 0;
            this.tsDoorBoardQty.ShowImageBox = false;
            this.tsDoorBoardQty.Size = new System.Drawing.Size(244, 25);
            this.tsDoorBoardQty.TabIndex = 51;
            this.tsDoorBoardQty.Text = "";
            this.tsDoorBoardQty.WordWrap = true;
            // 
            // tsDoorGlassFormula
            // 
            this.tsDoorGlassFormula.AlwaysPromptItemModel = false;
            this.tsDoorGlassFormula.CanBeEmpty = true;
            this.tsDoorGlassFormula.Caption = "";
            this.tsDoorGlassFormula.FormatString = "0";
            this.tsDoorGlassFormula.IncludeNCodeForbidden = false;
            this.tsDoorGlassFormula.Location = new System.Drawing.Point(300, 74);
            this.tsDoorGlassFormula.Name = "tsDoorGlassFormula";
            this.tsDoorGlassFormula.NCodeClassID = 0;
            this.tsDoorGlassFormula.PromptBizObjID = 0;
            this.tsDoorGlassFormula.ResetInputPromptDataNextTime = false;
            this.tsDoorGlassFormula.SelectionStart = 0;
            this.tsDoorGlassFormula.ShowImageBox = false;
            this.tsDoorGlassFormula.Size = new System.Drawing.Size(240, 25);
            this.tsDoorGlassFormula.TabIndex = 50;
            this.tsDoorGlassFormula.Text = "";
            this.tsDoorGlassFormula.WordWrap = true;
            // 
            // tsDoorFittingFormula
            // 
            this.tsDoorFittingFormula.AlwaysPromptItemModel = false;
            this.tsDoorFittingFormula.CanBeEmpty = true;
            this.tsDoorFittingFormula.Caption = "";
            this.tsDoorFittingFormula.FormatString = "0";
            this.tsDoorFittingFormula.IncludeNCodeForbidden = false;
            this.tsDoorFittingFormula.Location = new System.Drawing.Point(638, 47);
            this.tsDoorFittingFormula.Name = "tsDoorFittingFormula";
            this.tsDoorFittingFormula.NCodeClassID = 0;
            this.tsDoorFittingFormula.PromptBizObjID = 0;
            this.tsDoorFittingFormula.ResetInputPromptDataNextTime = false;
            this.tsDoorFittingFormula.SelectionStart = 0;
            this.tsDoorFittingFormula.ShowImageBox = false;
            this.tsDoorFittingFormula.Size = new System.Drawing.Size(244, 25);
            this.tsDoorFittingFormula.TabIndex = 49;
            this.tsDoorFittingFormula.Text = "";
            this.tsDoorFittingFormula.WordWrap = true;
            // 
            // tsDoorWaistQty
            // 
            this.tsDoorWaistQty.AlwaysPromptItemModel = false;
            this.tsDoorWaistQty.CanBeEmpty = true;
            this.tsDoorWaistQty.Caption = "";
            this.tsDoorWaistQty.FormatString = "0";
            this.tsDoorWaistQty.IncludeNCodeForbidden = false;
            this.tsDoorWaistQty.Location = new System.Drawing.Point(300, 47);
            this.tsDoorWaistQty.Name = "tsDoorWaistFormula";
            this.tsDoorWaistQty.NCodeClassID = 0;
            this.tsDoorWaistQty.PromptBizObjID = 0;
            this.tsDoorWaistQty.ResetInputPromptDataNextTime = false;
            this.tsDoorWaistQty.SelectionStart = 0;
            this.tsDoorWaistQty.ShowImageBox = false;
            this.tsDoorWaistQty.Size = new System.Drawing.Size(240, 25);
            this.tsDoorWaistQty.TabIndex = 48;
            this.tsDoorWaistQty.Text = "";
            this.tsDoorWaistQty.WordWrap = true;
            // 
            // tsDoorFrameCountFormula
            // 
            this.tsDoorFrameCountFormula.AlwaysPromptItemModel = false;
            this.tsDoorFrameCountFormula.CanBeEmpty = true;
            this.tsDoorFrameCountFormula.Caption = "";
            this.tsDoorFrameCountFormula.FormatString = "0";
            this.tsDoorFrameCountFormula.IncludeNCodeForbidden = false;
            this.tsDoorFrameCountFormula.Location = new System.Drawing.Point(300, 17);
            this.tsDoorFrameCountFormula.Name = "DoorFrameCountFormula";
            this.tsDoorFrameCountFormula.NCodeClassID = 0;
            this.tsDoorFrameCountFormula.PromptBizObjID = 0;
            this.tsDoorFrameCountFormula.ResetInputPromptDataNextTime = false;
            this.tsDoorFrameCountFormula.SelectionStart = 0;
            this.tsDoorFrameCountFormula.ShowImageBox = false;
            this.tsDoorFrameCountFormula.Size = new System.Drawing.Size(240, 25);
            this.tsDoorFrameCountFormula.TabIndex = 46;
            this.tsDoorFrameCountFormula.Text = "";
            this.tsDoorFrameCountFormula.WordWrap = true;
            // 
            // tsDoorFanCountFormula
            // 
            this.tsDoorFanCountFormula.AlwaysPromptItemModel = false;
            this.tsDoorFanCountFormula.CanBeEmpty = true;
            this.tsDoorFanCountFormula.Caption = "";
            this.tsDoorFanCountFormula.FormatString = "0";
            this.tsDoorFanCountFormula.IncludeNCodeForbidden = false;
            this.tsDoorFanCountFormula.Location = new System.Drawing.Point(638, 17);
            this.tsDoorFanCountFormula.Name = "tsDoorFanCountFormula";
            this.tsDoorFanCountFormula.NCodeClassID = 0;
            this.tsDoorFanCountFormula.PromptBizObjID = 0;
            this.tsDoorFanCountFormula.ResetInputPromptDataNextTime = false;
            this.tsDoorFanCountFormula.SelectionStart = 0;
            this.tsDoorFanCountFormula.ShowImageBox = false;
            this.tsDoorFanCountFormula.Size = new System.Drawing.Size(244, 25);
            this.tsDoorFanCountFormula.TabIndex = 47;
            this.tsDoorFanCountFormula.Text = "";
            this.tsDoorFanCountFormula.WordWrap = true;
            // 
            // gbProduct
            // 
            this.gbProduct.Controls.Add(this.txtSNProgramSQLID);
            this.gbProduct.Controls.Add(this.txtLimitTime);
            this.gbProduct.Controls.Add(this.txtUOM);
            this.gbProduct.Controls.Add(this.txtDoorPriceQtyFormula);
            this.gbProduct.Controls.Add(this.txtDescription);
            this.gbProduct.Controls.Add(this.txtWorkRoute);
            this.gbProduct.Controls.Add(this.chkUnNeedArrange);
            this.gbProduct.Controls.Add(this.chbAutoArrange);
            this.gbProduct.Controls.Add(this.txtDoorComputePriceMinArea);
            this.gbProduct.Controls.Add(this.txtDoorComputePriceMethod);
            this.gbProduct.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbProduct.Location = new System.Drawing.Point(0, 0);
            this.gbProduct.Name = "gbProduct";
            this.gbProduct.Size = new System.Drawing.Size(974, 109);
            this.gbProduct.TabIndex = 0;
            this.gbProduct.TabStop = false;
            this.gbProduct.Text = "";
            // 
            // txtLimitTime
            // 
            this.txtLimitTime.AlwaysPromptItemModel = false;
            this.txtLimitTime.CanBeEmpty = true;
            this.txtLimitTime.Caption = "";
            this.txtLimitTime.IncludeNCodeForbidden = false;
            this.txtLimitTime.Location = new System.Drawing.Point(232, 56);
            this.txtLimitTime.Name = "txtLimitTime";
            this.txtLimitTime.NCodeClassID = 0;
            this.txtLimitTime.PromptBizObjID = 0;
            this.txtLimitTime.ResetInputPromptDataNextTime = false;
            this.txtLimitTime.SelectionStart = 0;
            this.txtLimitTime.ShowImageBox = false;
            this.txtLimitTime.Size = new System.Drawing.Size(183, 25);
            this.txtLimitTime.TabIndex = 47;
            this.txtLimitTime.Text = "";
            this.txtLimitTime.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.Integer;
            this.txtLimitTime.WordWrap = true;
            // 
            // txtUOM
            // 
            this.txtUOM.AlwaysPromptItemModel = false;
            this.txtUOM.Caption = "";
            this.txtUOM.IncludeNCodeForbidden = false;
            this.txtUOM.Location = new System.Drawing.Point(829, 20);
            this.txtUOM.Name = "txtUOM";
            this.txtUOM.NCodeClassID = 0;
            this.txtUOM.PromptBizObjID = 0;
            this.txtUOM.ResetInputPromptDataNextTime = false;
            this.txtUOM.SelectionStart = 0;
            this.txtUOM.ShowImageBox = false;
            this.txtUOM.Size = new System.Drawing.Size(139, 25);
            this.txtUOM.TabIndex = 46;
            this.txtUOM.Text = "";
            this.txtUOM.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.Text;
            this.txtUOM.WordWrap = true;
            // 
            // txtDoorPriceQtyFormula
            // 
            this.txtDoorPriceQtyFormula.AlwaysPromptItemModel = false;
            this.txtDoorPriceQtyFormula.CanBeEmpty = true;
            this.txtDoorPriceQtyFormula.Caption = "";
            this.txtDoorPriceQtyFormula.FormatString = "0";
            this.txtDoorPriceQtyFormula.IncludeNCodeForbidden = false;
            this.txtDoorPriceQtyFormula.Location = new System.Drawing.Point(232, 20);
            this.txtDoorPriceQtyFormula.Name = "txtDoorPriceQtyFormula";
            this.txtDoorPriceQtyFormula.NCodeClassID = 0;
            this.txtDoorPriceQtyFormula.PromptBizObjID = 0;
            this.txtDoorPriceQtyFormula.ResetInputPromptDataNextTime = false;
            this.txtDoorPriceQtyFormula.SelectionStart = 0;
            this.txtDoorPriceQtyFormula.ShowImageBox = false;
            this.txtDoorPriceQtyFormula.Size = new System.Drawing.Size(395, 25);
            this.txtDoorPriceQtyFormula.TabIndex = 45;
            this.txtDoorPriceQtyFormula.Text = "";
            this.txtDoorPriceQtyFormula.WordWrap = true;
            // 
            // txtDescription
            // 
            this.txtDescription.AlwaysPromptItemModel = false;
            this.txtDescription.CanBeEmpty = true;
            this.txtDescription.Caption = "";
            this.txtDescription.IncludeNCodeForbidden = false;
            this.txtDescription.Location = new System.Drawing.Point(421, 56);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.NCodeClassID = 0;
            this.txtDescription.PromptBizObjID = 0;
            this.txtDescription.ResetInputPromptDataNextTime = false;
            this.txtDescription.SelectionStart = 0;
            this.txtDescription.ShowImageBox = false;
            this.txtDescription.Size = new System.Drawing.Size(547, 25);
            this.txtDescription.TabIndex = 44;
            this.txtDescription.Text = "";
            this.txtDescription.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.Text;
            this.txtDescription.WordWrap = true;
            // 
            // txtWorkRoute
            // 
            this.txtWorkRoute.AlwaysPromptItemModel = false;
            this.txtWorkRoute.CaculateCanEdit = false;
            this.txtWorkRoute.CanBeEmpty = true;
            this.txtWorkRoute.Caption = "";
            this.txtWorkRoute.CaptionForeColor = System.Drawing.Color.Black;
            this.txtWorkRoute.CodeColumnName = "NCode";
            this.txtWorkRoute.fTVNCodeClassID = 2024;
            this.txtWorkRoute.IDColumnName = "fTVItemID";
            this.txtWorkRoute.IncludeNCodeForbidden = false;
            this.txtWorkRoute.Location = new System.Drawing.Point(11, 51);
            this.txtWorkRoute.Name = "txtWorkRoute";
            this.txtWorkRoute.NCodeClassID = 0;
            this.txtWorkRoute.PromptBizObjID = 981;
            this.txtWorkRoute.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.Popup;
            this.txtWorkRoute.ResetInputPromptDataNextTime = false;
            this.txtWorkRoute.SelectionStart = 0;
            this.txtWorkRoute.ShowImageBox = false;
            this.txtWorkRoute.Size = new System.Drawing.Size(202, 25);
            this.txtWorkRoute.TabIndex = 43;
            this.txtWorkRoute.Text = "";
            this.txtWorkRoute.TextColumnName = "fTVItemName";
            this.txtWorkRoute.TSEditorStyle = ZalveZa.Enums.EditorStyle.ByID;
            this.txtWorkRoute.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.Integer;
            this.txtWorkRoute.WordWrap = true;
            // 
            // chkUnNeedArrange
            // 
            this.chkUnNeedArrange.Caption = "";
            this.chkUnNeedArrange.CaptionForeColor = System.Drawing.SystemColors.ControlText;
            this.chkUnNeedArrange.CaptionValidation = "";
            this.chkUnNeedArrange.Checked = false;
            this.chkUnNeedArrange.Location = new System.Drawing.Point(11, 85);
            this.chkUnNeedArrange.Name = "chbAutoArrange";
            this.chkUnNeedArrange.ReadOnly = false;
            this.chkUnNeedArrange.Size = new System.Drawing.Size(148, 18);
            this.chkUnNeedArrange.TabIndex = 42;
            this.chkUnNeedArrange.Value4DB = 0;
            // 
            // chbAutoArrange
            // 
            this.chbAutoArrange.Caption = "";
            this.chbAutoArrange.CaptionForeColor = System.Drawing.SystemColors.ControlText;
            this.chbAutoArrange.CaptionValidation = "";
            this.chbAutoArrange.Checked = false;
            this.chbAutoArrange.Location = new System.Drawing.Point(232, 85);
            this.chbAutoArrange.Name = "chkAutoCalculate";
            this.chbAutoArrange.ReadOnly = false;
            this.chbAutoArrange.Size = new System.Drawing.Size(140, 18);
            this.chbAutoArrange.TabIndex = 41;
            this.chbAutoArrange.Value4DB = 0;
            // 
            // txtDoorComputePriceMinArea
            // 
            this.txtDoorComputePriceMinArea.AlwaysPromptItemModel = false;
            this.txtDoorComputePriceMinArea.CanBeEmpty = true;
            this.txtDoorComputePriceMinArea.Caption = "";
            this.txtDoorComputePriceMinArea.FormatString = "0.0000";
            this.txtDoorComputePriceMinArea.IncludeNCodeForbidden = false;
            this.txtDoorComputePriceMinArea.Location = new System.Drawing.Point(633, 20);
            this.txtDoorComputePriceMinArea.Name = "txtDoorComputePriceMinArea";
            this.txtDoorComputePriceMinArea.NCodeClassID = 0;
            this.txtDoorComputePriceMinArea.PromptBizObjID = 0;
            this.txtDoorComputePriceMinArea.ResetInputPromptDataNextTime = false;
            this.txtDoorComputePriceMinArea.SelectionStart = 0;
            this.txtDoorComputePriceMinArea.ShowImageBox = false;
            this.txtDoorComputePriceMinArea.Size = new System.Drawing.Size(190, 25);
            this.txtDoorComputePriceMinArea.TabIndex = 40;
            this.txtDoorComputePriceMinArea.Text = "";
            this.txtDoorComputePriceMinArea.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.Integer;
            this.txtDoorComputePriceMinArea.WordWrap = true;
            // 
            // txtDoorComputePriceMethod
            // 
            this.txtDoorComputePriceMethod.AlwaysPromptItemModel = false;
            this.txtDoorComputePriceMethod.Caption = "";
            this.txtDoorComputePriceMethod.CodeColumnName = "ConstText";
            this.txtDoorComputePriceMethod.IDColumnName = "ConstValue";
            this.txtDoorComputePriceMethod.IncludeNCodeForbidden = false;
            this.txtDoorComputePriceMethod.Location = new System.Drawing.Point(11, 20);
            this.txtDoorComputePriceMethod.Name = "txtDoorComputePriceMethod";
            this.txtDoorComputePriceMethod.NCodeClassID = 0;
            this.txtDoorComputePriceMethod.PromptBizObjID = 0;
            this.txtDoorComputePriceMethod.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.Popup;
            this.txtDoorComputePriceMethod.ResetInputPromptDataNextTime = false;
            this.txtDoorComputePriceMethod.SelectionStart = 0;
            this.txtDoorComputePriceMethod.ShowImageBox = false;
            this.txtDoorComputePriceMethod.Size = new System.Drawing.Size(202, 25);
            this.txtDoorComputePriceMethod.TabIndex = 39;
            this.txtDoorComputePriceMethod.Text = "";
            this.txtDoorComputePriceMethod.TextColumnName = "ConstText";
            this.txtDoorComputePriceMethod.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.Text;
            this.txtDoorComputePriceMethod.WordWrap = true;
            // 
            // txtSNProgramSQLID
            // 
            this.txtSNProgramSQLID.AlwaysPromptItemModel = false;
            this.txtSNProgramSQLID.CanBeEmpty = true;
            this.txtSNProgramSQLID.Caption = "";
            this.txtSNProgramSQLID.CodeColumnName = "ProgramName";
            this.txtSNProgramSQLID.IDColumnName = "ProgramID";
            this.txtSNProgramSQLID.IncludeNCodeForbidden = false;
            this.txtSNProgramSQLID.Location = new System.Drawing.Point(421, 84);
            this.txtSNProgramSQLID.Name = "txtSNProgramSQLID";
            this.txtSNProgramSQLID.NCodeClassID = 0;
            this.txtSNProgramSQLID.PromptBizObjID = 19915;
            this.txtSNProgramSQLID.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.Popup;
            this.txtSNProgramSQLID.ResetInputPromptDataNextTime = false;
            this.txtSNProgramSQLID.SelectionStart = 0;
            this.txtSNProgramSQLID.ShowImageBox = false;
            this.txtSNProgramSQLID.Size = new System.Drawing.Size(206, 25);
            this.txtSNProgramSQLID.TabIndex = 48;
            this.txtSNProgramSQLID.Text = "";
            this.txtSNProgramSQLID.TextColumnName = "ProgramName";
            this.txtSNProgramSQLID.WordWrap = true;
            // 
            // SMItemParmSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlAll);
            this.Name = "SMItemParmSetting";
            this.Size = new System.Drawing.Size(974, 616);
            this.pnlAll.ResumeLayout(false);
            this.gbCal.ResumeLayout(false);
            this.pnlCLPrice.ResumeLayout(false);
            this.group.ResumeLayout(false);
            this.gbProduct.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
