/*
 * Hosts a WinForms user control that pairs a TSTabFormula control, docked into the left group box,
 * with a right-hand tab control of result grids for profiles, glass, other materials, formula
 * pieces and an optional steel-image page. Each grid is filled by a query component that is built
 * once and guarded by a loaded flag; its UIOpenResult handler supplies the result adapter that
 * IsFormulaChange later asks about edits. Selection is kept in step both ways: a row change in a
 * grid moves TSTabFormula to the same structure ID, and TSTabFormula's row and tab events select
 * the matching grid rows and tab. Saving formulas, calculating and refreshing go through
 * stored-procedure calls and PerformAllQuery, with confirm prompts whenever unsaved formula edits
 * are found.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using ZalveZa.AppConfig;
using ZalveZa.AppShop;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.SM.Adapter;
using ZalveZa.SM.Presentation;
using ZalveZa.SM.SteelImage;
using ZalveZa.Presentation;
using ZalveZa.UIBase_Perm;
using ZalveZa.Helper;
using ZalveZa.PageCommon;

namespace ZalveZa.SM.Controls
{
    /// <summary>
    /// 部件算料UserControl主控
    /// </summary>
    public class TSTabFormula4Bill : UserControl
    {
        private bool bHasSteelPermission = false;     //是否有图示标尺权限

        private long lBOMDoorHeaderID = 0;      //BOM门表头ID(外部传值)
        private long lBOMHeaderID = 0;          //BOM表头ID(外部传值)

        /// <summary>
        /// Current page mode; the setter of M_FormulaPageMode stores it and relayouts, and each
        /// result adapter receives the value that holds when the adapter is created.
        /// </summary>
        private FormulaPageMode eFormulaPageMode;
        private bool bIsDetailNoEdit = false;

        /// <summary>
        /// Sent as "_PageStatus" to every query component; the constructor sets it to "_Edit".
        /// </summary>
        private string sLogType;
        /// <summary>
        /// Formula-list control placed inside gbCalculateResult; it is refreshed, rebuilt and saved
        /// through calls from this control and raises the row and tab events handled here.
        /// </summary>
        private TSTabFormula cTabFormula = null;
        /// <summary>
        /// Page parameters from the caller; the calculation handlers read "BOMHeaderID",
        /// "_PKeyValue" and the optional invoice keys from it, and GetModuleLog reads "_ModuleLog".
        /// </summary>
        private StringDict pg_publicParm = null;

        /// <summary>
        /// Result adapters created in the UIOpenResult handlers; they stay null until their query
        /// opens, and IsFormulaChange treats null as unchanged.
        /// </summary>
        private SMCommonFormula_Result mSMCommonFormula_ResultMeterial = null;
        private SMCommonFormula_Result mSMCommonFormula_ResultGlass = null;
        private SMCommonFormula_Result mSMCommonFormula_ResultOther = null;
        private SMPieceFormula_Result mSMPieceFormula_ResultPiece = null;

        /// <summary>
        /// Query components built by the Load*Query methods; PerformAllQuery and
        /// MultiSubmitDetail4Item use one only while its matching loaded flag is true.
        /// </summary>
        private SMCommonFormula_Query mSMCommonFormula_QueryMeterial = null;
        private SMCommonFormula_Query mSMCommonFormula_QueryGlass = null;
        private SMCommonFormula_Query mSMCommonFormula_QueryOther = null;
        private SMPieceFormula_Query mSMPieceFormula_QueryPiece = null;
        private SMCommonFormula_Query mSMCommonFormula_QueryResult = null;

        /// <summary>
        /// Loaded flags make each Load*Query run once; each is set only after OpenByConfig returns,
        /// so a failed open leaves it false and a later call retries.
        /// </summary>
        private bool bMeterialLoaded = false;     //型材组件是否已加载
        private bool bGlassLoaded = false;        //玻璃组件是否已加载
        private bool bOtherLoaded = false;        //其他材料组件是否已加载
        private bool bPieceLoaded = false;        //公式块组件是否已加载
        private bool bResultLoaded = false;
        /// <summary>
        /// Set on the first visit to the steel tab; PerformAllQuery, IsFormulaChange and
        /// MultiSubmitDetail4Item touch bsPictureDesign only while it is true.
        /// </summary>
        private bool bSteelLoaded = false;        //图示标尺是否已加载

        /// <summary>
        /// Business-object IDs passed as "_BizObjID" when each query is built; they must be set
        /// before InitFormulaQuery runs.
        /// </summary>
        private string sMeterialBizObjID = "";
        private string sGlassBizObjID = "";
        private string sOtherBizObjID = "";
        private string sValidateStr = "";

        /// <summary>
        /// Approval state; besides setting the grids, it is copied into bsPictureDesign when that
        /// control is created later.
        /// </summary>
        private bool bIsApproved = false;

        private IContainer components = null;
        private GroupBox gbCalculateResult;
        private Splitter splitter1;
        private GroupBox gbFormula;
        private TabControl tbFormula;
        private TabPage tpMeterial;
        private TSDataGridViewExt grdMeterial;
        private TabPage tpGlass;
        private TSDataGridViewExt grdGlass;
        private TabPage tpOther;
        private TSDataGridViewExt grdOther;
        private TabPage tbFomulaPiece;
        private TSDataGridViewExt grdFormulaPiece;
        private Panel pnlResultButton;
        private Button btnSave;
        private Button btnReCalculate;
        private Panel panel1;
        private Button btnSaveFormula;
        private TabPage tbSteel;
        private Panel panel2;
        private BOMSteelImageList bsPictureDesign;

         /// <summary>
        /// BOM算料组件构造
        /// </summary>
        public TSTabFormula4Bill(long lBOMDoorHeaderID, long lBOMHeaderID, bool IsViewMeterial, FormulaPageMode eFormulaPageMode, StringDict pageParm)
        {
            // Must run first: every event subscription below attaches to controls that the
            // designer code creates.
            InitializeComponent();

            // Assigned before InitFormulaQuery below, which reads them to build the query
            // parameters.
            this.sMeterialBizObjID = "10067";
            this.sGlassBizObjID = "10068";
            this.sOtherBizObjID = "10069";
            this.pg_publicParm = pageParm;
            this.sLogType = "_Edit";

            this.tbFormula.SelectedIndexChanged += new EventHandler(this.tbFormulaOnSelectedIndexChanged);

            // The inner formula control is always created in EditItemMode, whatever mode is passed
            // to this constructor.
            this.cTabFormula = new TSTabFormula(lBOMDoorHeaderID, lBOMHeaderID, IsViewMeterial, FormulaPageMode.EditItemMode, pageParm);
            // Row changes in the formula list select matching result rows, and its result-tab
            // changes switch the tab shown here.
            this.cTabFormula.TabFormulaCurrentCellChanged += new TabFormulaCurrentCellHandler(this.calFormulOnCurrentCellChanged);
            this.cTabFormula.CalculateResultSelectedIndexChanged += new EventHandler(this.calFormulOnResultSelectedIndexChanged);

            // Row changes in the three material grids move the formula list to the same structure,
            // and binding completion updates the row count shown in each tab caption.
            this.grdMeterial.CurrentCellChanged += new EventHandler(this.grdMeterial_CurrentCellChanged);
            this.grdGlass.CurrentCellChanged += new EventHandler(this.grdGlass_CurrentCellChanged);
            this.grdOther.CurrentCellChanged += new EventHandler(this.grdOther_CurrentCellChanged);
            this.grdMeterial.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(this.grdMeterial_DataBindingComplete);
            this.grdGlass.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(this.grdGlass_DataBindingComplete);
            this.grdOther.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(this.grdOther_DataBindingComplete);
            this.grdFormulaPiece.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(this.grdFormulaPiece_DataBindingComplete);

            this.gbCalculateResult.Controls.Add(this.cTabFormula);          //加载公式列表窗口
            // Brought to the front of the z-order so its Fill docking is laid out last and takes
            // only the space left under the button panel docked at the top.
            this.cTabFormula.BringToFront();
            this.cTabFormula.Dock = DockStyle.Fill;

            // The setter already calls SwitchPageMode; it runs again at the end after the queries
            // exist.
            this.M_FormulaPageMode = eFormulaPageMode;            //组件当前模式
            // The field stays 0 here, so the glass and other-material queries built next receive
            // "0" for BOMHeaderID.
            this.BOMHeaderID = 0;
            this.BOMDoorHeaderID = lBOMDoorHeaderID;

            // Opens all four grid queries at once, so the later calls from the tab-change handler
            // find their flags set and return at once.
            this.InitFormulaQuery();
            this.SwitchPageMode();

            this.bHasSteelPermission = PerformVerifyPermission.VerifyHasPermissionByOptCode("M126.M");
            // The steel tab is dropped unless both the application switch and the "M126.M"
            // operation permission allow it; the tab-change handler checks both again before
            // loading it.
            if (!ApplicationPermission.App_PictureDefine || !this.bHasSteelPermission)
            {
                this.tbFormula.Controls.Remove(this.tbSteel);     //无权限时移除图示标尺页签
            }
        }

        /// <summary>
        /// 初始化各算料结果组件
        /// </summary>
        private void InitFormulaQuery()
        {
            // Clearing the flags forces each Load*Query below to build and open a new query
            // component.
            bMeterialLoaded = false;
            bGlassLoaded = false;
            bOtherLoaded = false;
            bPieceLoaded = false;
            bResultLoaded = false;

            this.LoadMeterialQuery();
            this.LoadGlassQuery();
            this.LoadOtherQuery();
            this.LoadFormulaPieceQuery();
        }

        /// <summary>
        /// 当前状态模式
        /// </summary>
        public FormulaPageMode M_FormulaPageMode
        {
            get { return eFormulaPageMode; }
            set
            {
                eFormulaPageMode = value;
                // Applying a mode always reruns SwitchPageMode, which may prompt to save unsaved
                // formula edits.
                this.SwitchPageMode();    //切换模式
            }
        }

        /// <summary>
        /// 当前BOM门表头ID
        /// </summary>
        public long BOMDoorHeaderID
        {
            set { lBOMDoorHeaderID = value; }  //当前BOM门表头ID
        }

        /// <summary>
        /// 当前BOM表头ID
        /// </summary>
        public long BOMHeaderID
        {
            set { lBOMHeaderID = value; }  //当前BOM表头ID
        }

        /// <summary>
        /// 保存已加载的算料结果明细数据
        /// </summary>
        public void MultiSubmitDetail4Item()
        {
            // Each save runs only for a component that was opened, because unopened query fields
            // are still null.
            if (bMeterialLoaded)
            {
                mSMCommonFormula_QueryMeterial.PerformAction("btnSave");
            }
            if (bGlassLoaded)
            {
                mSMCommonFormula_QueryGlass.PerformAction("btnSave");
            }
            if (bOtherLoaded)
            {
                mSMCommonFormula_QueryOther.PerformAction("btnSave");
            }
            if (bPieceLoaded)
            {
                mSMPieceFormula_QueryPiece.PerformAction("btnSave");
            }
            if (bResultLoaded)
            {
                mSMCommonFormula_QueryResult.PerformAction("btnSave");
            }

            if (bSteelLoaded)           //图示标尺是否加载
            {
                // The steel image list is saved only while the application switch still allows
                // picture definitions, even after it has been loaded.
                if (ApplicationPermission.App_PictureDefine)
                {
                    bsPictureDesign.PerformSave();
                }
            }
        }

        /// <summary>
        /// 保存明细数据
        /// </summary>
        public void MultiSubmitDetail()
        {
            this.MultiSubmitDetail4Item();
        }

        /// <summary>
        /// 算料结果Tab切换
        /// </summary>
        private void tbFormulaOnSelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // For the four grid tabs the Load calls return at once after construction; only
                // the steel tab does fresh work on every visit.
                if (this.tbFormula.SelectedTab == tpMeterial)
                {
                    this.LoadMeterialQuery();
                }
                else if (this.tbFormula.SelectedTab == tpGlass)
                {
                    this.LoadGlassQuery();
                }

                if (this.tbFormula.SelectedTab == tpOther)
                {
                    this.LoadOtherQuery();
                }
                if (this.tbFormula.SelectedTab == tbFomulaPiece)
                {
                    this.LoadFormulaPieceQuery();
                }
                if (this.tbFormula.SelectedTab == tbSteel && ApplicationPermission.App_PictureDefine
                    && PerformVerifyPermission.VerifyHasPermissionByOptCode("M126.M"))
                {
                    // The steel image list is created on the first visit and kept; each later
                    // visit only queries it again for the current door header.
                    if (bsPictureDesign == null)
                    {
                        bsPictureDesign = new BOMSteelImageList();
                        bsPictureDesign.Dock = DockStyle.Fill;
                        bsPictureDesign.IsApproved = bIsApproved;
                        this.panel2.Controls.Add(bsPictureDesign);
                    }
                    bSteelLoaded = true;
                    bsPictureDesign.PerformQuery(lBOMDoorHeaderID);
                }

                // Reruns the layout rule, so in EditItemMode a tab change can bring up the
                // unsaved-formula prompt.
                this.SwitchPageMode();

                // Tells the formula list which tab is now shown here, using the tab page's Name.
                cTabFormula.ChangeTabPageIndex(this.tbFormula.SelectedTab.Name);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 公式列表中算料结果页签变更
        /// </summary>
        private void calFormulOnResultSelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The sender is expected to be TSTabFormula's result TabControl; any other sender
                // throws at the cast and is reported by the catch.
                TabControl tabResult = (TabControl)sender;

                // Matching is by page Name, and the names used are those of this control's own tab
                // pages; any other name leaves the selection unchanged.
                if (tabResult.SelectedTab.Name.Equals("tpMeterial"))
                {
                    // Setting SelectedTab to a different page raises SelectedIndexChanged, so
                    // tbFormulaOnSelectedIndexChanged runs and reports the tab back to the formula
                    // list.
                    this.tbFormula.SelectedTab = tpMeterial;
                }
                else if (tabResult.SelectedTab.Name.Equals("tpGlass"))
                {
                    this.tbFormula.SelectedTab = tpGlass;
                }
                else if (tabResult.SelectedTab.Name.Equals("tpOther"))
                {
                    this.tbFormula.SelectedTab = tpOther;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// TSTabFormula当前行切换(选中对应的算料结果行)
        /// </summary>
        private void calFormulOnCurrentCellChanged(object sender, TabFormulaCurrentCellArgs e)
        {
            try
            {
                // Only the three material grids are synced; on the formula-piece or steel tab a
                // row change in the formula list does nothing here.
                if (this.tbFormula.SelectedTab == tpMeterial)
                {
                    this.SelectRowsByStructID(grdMeterial, e.BOMDoorStructNCodeID);
                }
                else if (this.tbFormula.SelectedTab == tpGlass)
                {
                    this.SelectRowsByStructID(grdGlass, e.BOMDoorStructNCodeID);
                }
                else if (this.tbFormula.SelectedTab == tpOther)
                {
                    this.SelectRowsByStructID(grdOther, e.BOMDoorStructNCodeID);
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 按结构ID选中表格中的行
        /// </summary>
        private void SelectRowsByStructID(DataGridView grid, long lBOMDoorStructID)
        {
            // Every row whose ID matches is selected and every other row with an ID is cleared, so
            // several rows can stay selected; rows with a null or DBNull ID keep their state.
            // Example: IDs 5, 7, 5, null with target 5 select rows 0 and 2, clear row 1 and leave
            // row 3 as it was.
            foreach (DataGridViewRow myRow in grid.Rows)
            {
                // Indexing by column name throws when the grid has no "BOMDoorStructID" column;
                // the calling handler reports it.
                object oStructID = myRow.Cells["BOMDoorStructID"].Value;

                if (oStructID != null && oStructID != DBNull.Value)
                {
                    if (Convert.ToInt64(oStructID) == lBOMDoorStructID)
                    {
                        myRow.Selected = true;
                    }
                    else
                    {
                        myRow.Selected = false;
                    }
                }
            }
        }

        /// <summary>
        /// 读取模块日志参数
        /// </summary>
        private string GetModuleLog()
        {
            // An empty string is returned when the page parameters have no "_ModuleLog" key, and
            // that empty value is still sent to the queries.
            string strModuleLog = "";
            if (pg_publicParm.ContainsKey("_ModuleLog"))      //(门窗第三方集成)
            {
                strModuleLog = pg_publicParm["_ModuleLog"];
            }
            return strModuleLog;
        }

        /// <summary>
        /// 加载铝材(型材)组件
        /// </summary>
        private void LoadMeterialQuery()
        {
            // Returns early once opened, so repeated calls neither rebuild the component nor add a
            // second UIOpenResult handler.
            if (bMeterialLoaded)
            {
                return;
            }

            StringDict parm = new StringDict();
            parm.Add("_BizObjID", sMeterialBizObjID);
            parm.Add("_PageStatus", sLogType);
            parm.Add("BOMDoorHeaderID", lBOMDoorHeaderID.ToString());
            // The profile query always sends "0" for BOMHeaderID and uses formula type "0"; glass
            // uses "1" and other materials "2".
            parm.Add("BOMHeaderID", "0");
            parm.Add("BOMDoorFormulaType", "0");
            parm.Add("_ModuleLog", this.GetModuleLog());

            // The query is given this control's Controls collection rather than a single grid; the
            // grid is tied to it only by the result adapter made in the handler.
            mSMCommonFormula_QueryMeterial = new SMCommonFormula_Query(parm, this.Controls);
            // Subscribed before OpenByConfig so the handler is in place if opening raises
            // UIOpenResult.
            mSMCommonFormula_QueryMeterial.UIOpenResult += new UIOpenResultEventHandler(this.MeterialQuery_UIOpenResult);
            if (Settings.AllowDevConfig)
            {
                // With developer configuration allowed, the profile grid gets the query's
                // configuration menu.
                mSMCommonFormula_QueryMeterial.CreateDevConfigMenu(new Control[] { this.grdMeterial });
            }
            mSMCommonFormula_QueryMeterial.OpenByConfig();

            bMeterialLoaded = true;
        }

        private void MeterialQuery_UIOpenResult(object sender, UIOpenResultEventArgs e)
        {
            try
            {
                // The adapter wraps grdMeterial and copies the current page mode; because the enum
                // is copied by value, a later change to M_FormulaPageMode does not reach this
                // adapter.
                mSMCommonFormula_ResultMeterial = new SMCommonFormula_Result(this.grdMeterial);
                mSMCommonFormula_ResultMeterial.mFormulaPageMode = eFormulaPageMode;
                // Handing the adapter back through the event arguments is how the query learns
                // which grid holds its results.
                e.ResultAdapter = mSMCommonFormula_ResultMeterial;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 加载玻璃(板材)组件
        /// </summary>
        private void LoadGlassQuery()
        {
            if (bGlassLoaded)
            {
                return;
            }

            StringDict parm = new StringDict();
            parm.Add("_BizObjID", sGlassBizObjID);
            parm.Add("_PageStatus", sLogType);
            parm.Add("BOMDoorHeaderID", lBOMDoorHeaderID.ToString());
            // Unlike the profile query, glass sends the lBOMHeaderID field, which the constructor
            // leaves at 0.
            parm.Add("BOMHeaderID", lBOMHeaderID.ToString());
            parm.Add("BOMDoorFormulaType", "1");
            parm.Add("_ModuleLog", this.GetModuleLog());

            mSMCommonFormula_QueryGlass = new SMCommonFormula_Query(parm, this.Controls);
            mSMCommonFormula_QueryGlass.UIOpenResult += new UIOpenResultEventHandler(this.GlassQuery_UIOpenResult);
            if (Settings.AllowDevConfig)
            {
                mSMCommonFormula_QueryGlass.CreateDevConfigMenu(new Control[] { this.grdGlass });
            }
            mSMCommonFormula_QueryGlass.OpenByConfig();

            bGlassLoaded = true;
        }

        private void GlassQuery_UIOpenResult(object sender, UIOpenResultEventArgs e)
        {
            try
            {
                // Same pattern as the profile handler, bound to grdGlass.
                mSMCommonFormula_ResultGlass = new SMCommonFormula_Result(this.grdGlass);
                mSMCommonFormula_ResultGlass.mFormulaPageMode = eFormulaPageMode;
                e.ResultAdapter = mSMCommonFormula_ResultGlass;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 加载其他材料组件
        /// </summary>
        private void LoadOtherQuery()
        {
            if (bOtherLoaded)
            {
                return;
            }

            StringDict parm = new StringDict();
            parm.Add("_BizObjID", sOtherBizObjID);
            parm.Add("_PageStatus", sLogType);
            parm.Add("BOMDoorHeaderID", lBOMDoorHeaderID.ToString());
            // Same parameter set as glass, with formula type "2" for other materials.
            parm.Add("BOMHeaderID", lBOMHeaderID.ToString());
            parm.Add("BOMDoorFormulaType", "2");
            parm.Add("_ModuleLog", this.GetModuleLog());

            mSMCommonFormula_QueryOther = new SMCommonFormula_Query(parm, this.Controls);
            mSMCommonFormula_QueryOther.UIOpenResult += new UIOpenResultEventHandler(this.OtherQuery_UIOpenResult);
            if (Settings.AllowDevConfig)
            {
                mSMCommonFormula_QueryOther.CreateDevConfigMenu(new Control[] { this.grdOther });
            }
            mSMCommonFormula_QueryOther.OpenByConfig();

            bOtherLoaded = true;
        }

        private void OtherQuery_UIOpenResult(object sender, UIOpenResultEventArgs e)
        {
            try
            {
                // Same pattern as the profile handler, bound to grdOther.
                mSMCommonFormula_ResultOther = new SMCommonFormula_Result(this.grdOther);
                mSMCommonFormula_ResultOther.mFormulaPageMode = eFormulaPageMode;
                e.ResultAdapter = mSMCommonFormula_ResultOther;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 加载公式块组件
        /// </summary>
        private void LoadFormulaPieceQuery()
        {
            if (bPieceLoaded)
            {
                return;
            }

            // The formula-piece query sends no BOMHeaderID or formula type, only the door header,
            // page status and module log.
            StringDict parm = new StringDict();
            parm.Add("_BizObjID", "10119");
            parm.Add("_PageStatus", sLogType);
            parm.Add("BOMDoorHeaderID", lBOMDoorHeaderID.ToString());
            parm.Add("_ModuleLog", this.GetModuleLog());

            mSMPieceFormula_QueryPiece = new SMPieceFormula_Query(parm, this.Controls);
            mSMPieceFormula_QueryPiece.UIOpenResult += new UIOpenResultEventHandler(this.PieceQuery_UIOpenResult);
            if (Settings.AllowDevConfig)
            {
                mSMPieceFormula_QueryPiece.CreateDevConfigMenu(new Control[] { this.grdFormulaPiece });
            }
            mSMPieceFormula_QueryPiece.OpenByConfig();

            bPieceLoaded = true;
        }

        private void PieceQuery_UIOpenResult(object sender, UIOpenResultEventArgs e)
        {
            try
            {
                // The piece adapter gets no page mode, and IsFormulaChange does not check it.
                mSMPieceFormula_ResultPiece = new SMPieceFormula_Result(this.grdFormulaPiece);
                e.ResultAdapter = mSMPieceFormula_ResultPiece;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 刷新已加载的组件数据
        /// </summary>
        public void PerformAllQuery()
        {
            // Refreshes only opened components, in the order other, glass, profile, result query,
            // then steel.
            if (bOtherLoaded)
            {
                mSMCommonFormula_QueryOther.PerformQuery();
            }
            if (bGlassLoaded)
            {
                mSMCommonFormula_QueryGlass.PerformQuery();
            }
            if (bMeterialLoaded)
            {
                mSMCommonFormula_QueryMeterial.PerformQuery();
            }
            if (bResultLoaded)
            {
                mSMCommonFormula_QueryResult.PerformQuery();
            }
            // The steel list is requeried only while both permission checks still pass at refresh
            // time.
            if (bSteelLoaded && ApplicationPermission.App_PictureDefine
                && PerformVerifyPermission.VerifyHasPermissionByOptCode("M126.M"))
            {
                bsPictureDesign.PerformQuery(lBOMDoorHeaderID);
            }

            // Layout is reapplied after the refresh, then the inner formula list reloads too.
            this.SwitchPageMode();

            cTabFormula.PerformAllQuery();
        }

        /// <summary>
        /// 调整切换模式
        /// </summary>
        public void SwitchPageMode()
        {
            // In EditItemMode the right-hand group and its splitter are hidden, leaving only the
            // formula list, after any unsaved edits are saved or dropped.
            if (eFormulaPageMode == FormulaPageMode.EditItemMode)
            {
                if (this.IsFormulaChange())      //公式修改情况
                {
                    // Yes saves by clicking btnSaveFormula; PerformClick raises Click only while
                    // that button is visible and enabled, so for example nothing is saved after
                    // IsApproved is set true.
                    if (WinFunction.ShowConfirmMessage("公式已修改但未保存，是否保存公式？") == DialogResult.Yes)
                    {
                        //保存
                        this.btnSaveFormula.PerformClick();
                    }
                    else
                    {
                        // No reloads every opened component, which replaces the unsaved edits with
                        // stored data.
                        this.PerformAllQuery();
                    }
                }

                splitter1.Visible = false;
                gbFormula.Visible = false;
            }
            else
            {
                splitter1.Visible = true;
                gbFormula.Visible = true;
                // In other modes the tab group takes half the control's width; at the designer
                // width of 868 that is 434 pixels.
                gbFormula.Width = this.Width / 2;
            }
        }

        /// <summary>
        /// 重新构建计算DataFactory
        /// </summary>
        public void ReBuildCaculate()
        {
            cTabFormula.ReBuildCaculate();
        }

        /// <summary>
        /// 算料前确认公式已经保存
        /// </summary>
        private void SaveCalculateResult()
        {
            //确认公式已经保存
            if (this.IsFormulaChange())
            {
                // Declining only skips the save; the calculation in the caller still goes ahead
                // with the unsaved formulas.
                if (WinFunction.ShowConfirmMessage("公式已修改但未保存，是否先保存公式，然后再算料？") == DialogResult.Yes)
                {
                    //保存
                    this.btnSaveFormula.PerformClick();
                }
            }
        }

        /// <summary>
        /// 公式是否已经修改
        /// </summary>
        private bool IsFormulaChange()
        {
            bool bTemp = false;

            // The first adapter reporting changed input returns true at once; adapters not yet
            // created count as unchanged.
            if (mSMCommonFormula_ResultMeterial != null && mSMCommonFormula_ResultMeterial.IsInputChanged() == true)
            {
                return true;
            }
            if (mSMCommonFormula_ResultGlass != null && mSMCommonFormula_ResultGlass.IsInputChanged() == true)
            {
                return true;
            }
            if (mSMCommonFormula_ResultOther != null && mSMCommonFormula_ResultOther.IsInputChanged() == true)
            {
                return true;
            }

            //若公式图片设计已经修改
            if (bsPictureDesign != null && bSteelLoaded && bsPictureDesign.IsFormulaChanged == true)
            {
                return true;
            }

            return bTemp;
        }

        /// <summary>
        /// 算料前校验(返回提示信息时由用户确认是否继续)
        /// </summary>
        private void CheckCalculateParm(long lBOMHeaderID, out bool bContinue)
        {
            string strReturnMsg = "";
            bContinue = true;

            // The procedure takes one input row with the BOM header ID; the message column is left
            // empty for it to fill.
            DataTable dtInput = new DataTable();
            dtInput.Columns.Add("BOMHeaderID", typeof(long));
            dtInput.Columns.Add("ParmReturnMsg", typeof(string));

            DataRow drInput = dtInput.NewRow();
            drInput["BOMHeaderID"] = lBOMHeaderID;
            dtInput.Rows.Add(drInput);
            dtInput.AcceptChanges();

            DataView viewTable = null;
            DataSet dsData = null;
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1000120, dtInput, ref viewTable, ref dsData);

            // With no returned table or no rows, bContinue stays true and the calculation
            // proceeds.
            if (dsData.Tables.Count > 0 && dsData.Tables[0].Rows.Count > 0)
            {
                // Trailing whitespace is trimmed, so a message of only spaces also counts as empty
                // and asks no question.
                strReturnMsg = dsData.Tables[0].Rows[0]["@ParmReturnMsg"].ToString().TrimEnd();

                if (strReturnMsg != "")
                {
                    // A non-empty message is shown as a yes/no question; only Yes lets the
                    // calculation continue.
                    if (WinFunction.ShowConfirmMessage(strReturnMsg) == DialogResult.Yes)
                    {
                        bContinue = true;
                    }
                    else
                    {
                        bContinue = false;
                    }
                }
            }
        }

        /// <summary>
        /// 保存算料结果(按钮btnSave)
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // If this check throws, the catch reports it and nothing is saved.
                PerformVerifyPermission.VerifyPermissionByOptCode("D10001_btnMeterial");

                // Saves through the inner formula list, not through the grids on this control.
                cTabFormula.MultiSubmitDetail();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 执行算料
        /// </summary>
        private void mnuCalculate_Click(object sender, EventArgs e)
        {
            try
            {
                PerformVerifyPermission.VerifyPermissionByOptCode("D10001_btnCalculate");

                this.SaveCalculateResult();    //确定公式已经保存

                bool bContinue;
                // "BOMHeaderID" must be present and convert to Int32; otherwise the exception goes
                // to the catch below and nothing is calculated.
                this.CheckCalculateParm(Convert.ToInt32(pg_publicParm["BOMHeaderID"]), out bContinue);
                if (!bContinue)
                {
                    return;
                }

                // Input row for the calculation procedure; SessionID, LoginName and the result
                // columns are left empty here.
                DataTable dtInput = new DataTable();
                dtInput.Columns.Add("InvoiceDetailID", typeof(long));
                dtInput.Columns.Add("BOMHeaderID", typeof(long));
                dtInput.Columns.Add("IsReCal", typeof(bool));
                dtInput.Columns.Add("SessionID", typeof(long));
                dtInput.Columns.Add("LoginName", typeof(string));
                dtInput.Columns.Add("IsCalculate", typeof(bool));
                dtInput.Columns.Add("CalculateMsg", typeof(string));

                DataRow drInput = dtInput.NewRow();
                drInput["InvoiceDetailID"] = pg_publicParm["_PKeyValue"];
                drInput["BOMHeaderID"] = pg_publicParm["BOMHeaderID"];
                drInput["IsReCal"] = 1;
                dtInput.Rows.Add(drInput);
                dtInput.AcceptChanges();

                DataView viewTable = null;
                DataSet dsData = null;
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(271505, dtInput, ref viewTable, ref dsData);

                // Only the inner formula list is reloaded afterwards; the grids here keep their
                // previous data.
                cTabFormula.PerformAllQuery();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 执行算料(按钮btnReCalculate)
        /// </summary>
        private void btnReCalculate_Click(object sender, EventArgs e)
        {
            try
            {
                PerformVerifyPermission.VerifyPermissionByOptCode("D10001_btnCalculate");

                this.SaveCalculateResult();    //确定公式已经保存

                bool bContinue;
                // Same pre-check as the calculation menu: unsaved formulas first, then the
                // parameter check, whose No answer stops here.
                this.CheckCalculateParm(Convert.ToInt32(pg_publicParm["BOMHeaderID"]), out bContinue);
                if (!bContinue)
                {
                    return;
                }

                DataTable dtInput = new DataTable();
                dtInput.Columns.Add("InvoiceDetailID", typeof(long));
                dtInput.Columns.Add("BOMHeaderID", typeof(long));
                dtInput.Columns.Add("IsReCal", typeof(bool));
                dtInput.Columns.Add("SessionID", typeof(long));
                dtInput.Columns.Add("LoginName", typeof(string));
                // MoreInfo carries extra calculation data and stays empty unless the invoice
                // door-info key is given.
                dtInput.Columns.Add("MoreInfo", typeof(object));

                DataRow drInput = dtInput.NewRow();
                drInput["InvoiceDetailID"] = pg_publicParm["_PKeyValue"];
                drInput["BOMHeaderID"] = pg_publicParm["BOMHeaderID"];
                drInput["IsReCal"] = 1;

                // Extra data is gathered only when "InvoiceDetailWPDoorInfoID" is present and
                // non-empty.
                if (pg_publicParm.ContainsKey("InvoiceDetailWPDoorInfoID") && pg_publicParm["InvoiceDetailWPDoorInfoID"] != "")
                {
                    long lInvoiceDetailID = 0;
                    // "InvoiceDetailID" takes priority over "_PKeyValue"; with neither key, or an
                    // ID not above 0, MoreInfo stays empty.
                    if (pg_publicParm.ContainsKey("InvoiceDetailID"))
                    {
                        lInvoiceDetailID = Convert.ToInt64(pg_publicParm["InvoiceDetailID"]);
                    }
                    else if (pg_publicParm.ContainsKey("_PKeyValue"))
                    {
                        lInvoiceDetailID = Convert.ToInt64(pg_publicParm["_PKeyValue"]);
                    }

                    if (lInvoiceDetailID > 0)
                    {
                        long lInvoiceDetailWPDoorInfoID = Convert.ToInt64(pg_publicParm["InvoiceDetailWPDoorInfoID"]);
                        WPCulculate wpCulculate = new WPCulculate();
                        drInput["MoreInfo"] = wpCulculate.GetWPCulculateData(lInvoiceDetailID, lInvoiceDetailWPDoorInfoID);
                    }
                }

                dtInput.Rows.Add(drInput);
                dtInput.AcceptChanges();

                string strModuleLog = this.GetModuleLog();
                string strOperationLog = "公式算料_执行算料";
                string strDetailLog = string.Format("订单明细行号[{0}]", pg_publicParm["_PKeyValue"]);
                // Log text joins its parts with carriage returns; for module "M" and key 15 it
                // reads "_ModuleLog=M", "_OperationLog=公式算料_执行算料" and "订单明细行号[15]" on three lines.
                string strLog = "_ModuleLog=" + strModuleLog + "\r_OperationLog=" + strOperationLog + "\r" + strDetailLog;

                DataView viewTable = null;
                DataSet dsData = null;
                // Runs the calculation procedure together with the operation-log text built above.
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP_ByUIBase(0, 0, "", strLog, false, 271506, dtInput, ref viewTable, ref dsData);

                cTabFormula.PerformAllQuery();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 保存公式(按钮btnSaveFormula)
        /// </summary>
        private void mnuCalculateSave_Click(object sender, EventArgs e)
        {
            try
            {
                //权限
                PerformVerifyPermission.VerifyPermissionByOptCode("D10016_btnSave");

                // Read before anything is saved, so the prompt at the end reflects the edits this
                // save is about to store.
                bool bFormualChanged = IsFormulaChange();  //公式是否已经修改

                // Saves every opened grid component and the steel images first, so the steps that
                // follow work on stored formulas.
                this.MultiSubmitDetail4Item();

                // Sets IsGenByBOMDoor for this door header before the calculation data is rebuilt.
                this.UpdateCalculateParm_IsGenByBOMDoor(lBOMDoorHeaderID);

                this.ReBuildCaculate();   //重新构建计算数据工厂

                DataTable dtData = new DataTable();
                dtData.Columns.Add("BOMDoorHeaderID", typeof(long));
                dtData.Columns.Add("SessionID", typeof(long));
                dtData.Columns.Add("LoginName", typeof(string));

                DataRow drNew = dtData.NewRow();
                drNew["BOMDoorHeaderID"] = lBOMDoorHeaderID;
                dtData.Rows.Add(drNew);
                dtData.AcceptChanges();

                DataView viewTable = null;
                DataSet dsData = null;
                // Passes the door header to a further procedure after the rebuild; SessionID and
                // LoginName are left empty.
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001600, dtData, ref viewTable, ref dsData);

                // Reloads all opened components and the inner formula list so they show the saved
                // state.
                this.PerformAllQuery();

                if (bFormualChanged == true)
                {
                    // Yes clicks btnReCalculate, which runs the full calculation handler with its
                    // own permission check and prompts.
                    if (WinFunction.ShowConfirmMessage("公式已修改，是否清空算料结果并重新执行自动算料？") == DialogResult.Yes)
                    {
                        //执行算料
                        this.btnReCalculate.PerformClick();
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 更新门表参数IsGenByBOMDoor
        /// </summary>
        private void UpdateCalculateParm_IsGenByBOMDoor(long lBOMDoorHeaderID)
        {
            DataTable dtMstInput = new DataTable();
            dtMstInput.Columns.Add("BOMDoorHeaderID", typeof(long));
            dtMstInput.Columns.Add("IsGenByBOMDoor", typeof(bool));

            DataRow drMstInput = dtMstInput.NewRow();
            drMstInput["BOMDoorHeaderID"] = lBOMDoorHeaderID;
            // Writes true for the flag; the column is bool and the row holds only this door
            // header.
            drMstInput["IsGenByBOMDoor"] = 1;

            dtMstInput.Rows.Add(drMstInput);
            dtMstInput.AcceptChanges();

            DataView viewTable = null;
            DataSet dsData = null;
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001802, dtMstInput, ref viewTable, ref dsData);
        }

        /// <summary>
        /// 按当前行的结构ID定位公式
        /// </summary>
        private void ChangeFormulaRowByGrid(DataGridView grid)
        {
            // Nothing happens when the grid has no current cell, for example while it is empty.
            if (grid.CurrentCell != null)
            {
                int mCurRowIndex = grid.CurrentCell.RowIndex;
                object mBOMDoorStructID = grid["BOMDoorStructID", mCurRowIndex].Value;

                // A null or DBNull structure ID moves the formula list with ID 0.
                if (mBOMDoorStructID != DBNull.Value && mBOMDoorStructID != null)
                {
                    cTabFormula.ChangedCurrentRowByID(Convert.ToInt64(mBOMDoorStructID));
                }
                else
                {
                    cTabFormula.ChangedCurrentRowByID(0L);
                }
            }
        }

        /// <summary>
        /// 材料="铝材(型材)"当前行切换
        /// </summary>
        private void grdMeterial_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                this.ChangeFormulaRowByGrid(this.grdMeterial);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 其他="其他材料"当前行切换
        /// </summary>
        private void grdOther_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                this.ChangeFormulaRowByGrid(this.grdOther);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 玻璃="玻璃"当前行切换
        /// </summary>
        private void grdGlass_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                this.ChangeFormulaRowByGrid(this.grdGlass);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 材料="铝材(型材)"Sheet名称变更
        /// </summary>
        private void grdMeterial_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            try
            {
                // The caption shows the last non-empty row index plus one; an index of 4 gives
                // "铝材(型材)-(5行)".
                int lastRowInx = this.grdMeterial.GetLastNotEmptyRowIndex();

                this.tpMeterial.Text = "铝材(型材)" + "-(" + (lastRowInx + 1).ToString() + "行)";
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 算料="公式块"Sheet名称变更
        /// </summary>
        private void grdFormulaPiece_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            try
            {
                // Same caption rule for the formula-piece tab: index 2 gives "公式块-(3行)".
                int lastRowInx = this.grdFormulaPiece.GetLastNotEmptyRowIndex();

                this.tbFomulaPiece.Text = "公式块" + "-(" + (lastRowInx + 1).ToString() + "行)";
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 其他="其他材料"Sheet名称变更
        /// </summary>
        private void grdOther_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            try
            {
                // Same caption rule for the other-materials tab.
                int lastRowInx = this.grdOther.GetLastNotEmptyRowIndex();

                this.tpOther.Text = "其他材料" + "-(" + (lastRowInx + 1).ToString() + "行)";
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 玻璃="玻璃"Sheet名称变更
        /// </summary>
        private void grdGlass_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            try
            {
                int lastRowInx = this.grdGlass.GetLastNotEmptyRowIndex();

                // The glass caption keeps the "(板材)" suffix given to the tab at design time.
                this.tpGlass.Text = "玻璃(板材)" + "-(" + (lastRowInx + 1).ToString() + "行)";
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 是否签核
        /// </summary>
        public bool IsApproved
        {
            get { return bIsApproved; }
            set
            {
                bIsApproved = value;

                // The designer makes all four grids read-only; setting false here makes them
                // editable and allows row deletion.
                this.grdMeterial.ReadOnly = bIsApproved;
                this.grdGlass.ReadOnly = bIsApproved;
                this.grdOther.ReadOnly = bIsApproved;
                this.grdFormulaPiece.ReadOnly = bIsApproved;

                this.grdMeterial.AllowUserToDeleteRows = !bIsApproved;
                this.grdGlass.AllowUserToDeleteRows = !bIsApproved;
                this.grdOther.AllowUserToDeleteRows = !bIsApproved;
                this.grdFormulaPiece.AllowUserToDeleteRows = !bIsApproved;

                // Disabling the save button also makes its PerformClick calls elsewhere do
                // nothing.
                this.btnSaveFormula.Enabled = !bIsApproved;   //公式保存按钮

                // When the steel list does not exist yet, it receives the value as it is created
                // on the first visit to its tab.
                if (bsPictureDesign != null)
                {
                    bsPictureDesign.IsApproved = bIsApproved;
                }
            }
        }

        /// <summary>
        /// 释放
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)       //不是由垃圾回收器进行的
            {
                // Only the designer container is disposed here; controls added to the control tree
                // are disposed by the base class.
                if (components != null)       //管理资源删除操作
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);      //无条件删除操作
        }

        #region 组件初始化

        /// <summary>
        /// 初始化布局
        /// </summary>
        private void InitializeComponent()
        {
            this.gbCalculateResult = new System.Windows.Forms.GroupBox();
            this.pnlResultButton = new System.Windows.Forms.Panel();
            this.btnReCalculate = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.gbFormula = new System.Windows.Forms.GroupBox();
            this.tbFormula = new System.Windows.Forms.TabControl();
            this.tpMeterial = new System.Windows.Forms.TabPage();
            this.grdMeterial = new ZalveZa.Controls.TSDataGridViewExt();
            this.tpGlass = new System.Windows.Forms.TabPage();
            this.grdGlass = new ZalveZa.Controls.TSDataGridViewExt();
            this.tpOther = new System.Windows.Forms.TabPage();
            this.grdOther = new ZalveZa.Controls.TSDataGridViewExt();
            this.tbFomulaPiece = new System.Windows.Forms.TabPage();
            this.grdFormulaPiece = new ZalveZa.Controls.TSDataGridViewExt();
            this.tbSteel = new System.Windows.Forms.TabPage();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnSaveFormula = new System.Windows.Forms.Button();
            this.gbCalculateResult.SuspendLayout();
            this.pnlResultButton.SuspendLayout();
            this.gbFormula.SuspendLayout();
            this.tbFormula.SuspendLayout();
            this.tpMeterial.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMeterial)).BeginInit();
            this.tpGlass.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdGlass)).BeginInit();
            this.tpOther.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdOther)).BeginInit();
            this.tbFomulaPiece.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdFormulaPiece)).BeginInit();
            this.tbSteel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbCalculateResult
            // 
            this.gbCalculateResult.Controls.Add(this.pnlResultButton);
            this.gbCalculateResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbCalculateResult.Location = new System.Drawing.Point(0, 0);
            this.gbCalculateResult.Name = "gbCalculateResult";
            this.gbCalculateResult.Size = new System.Drawing.Size(379, 335);
            this.gbCalculateResult.TabIndex = 0;
            this.gbCalculateResult.TabStop = false;
            this.gbCalculateResult.Text = "算料结果清单";
            // 
            // pnlResultButton
            // 
            this.pnlResultButton.Controls.Add(this.btnReCalculate);
            this.pnlResultButton.Controls.Add(this.btnSave);
            this.pnlResultButton.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlResultButton.Location = new System.Drawing.Point(3, 17);
            this.pnlResultButton.Name = "pnlResultButton";
            this.pnlResultButton.Size = new System.Drawing.Size(373, 31);
            this.pnlResultButton.TabIndex = 0;
            // 
            // btnReCalculate
            // 
            this.btnReCalculate.Location = new System.Drawing.Point(104, 5);
            this.btnReCalculate.Name = "btnReCalculate";
            this.btnReCalculate.Size = new System.Drawing.Size(83, 23);
            this.btnReCalculate.TabIndex = 2;
            this.btnReCalculate.Text = "执行算料";
            this.btnReCalculate.UseVisualStyleBackColor = true;
            this.btnReCalculate.Click += new System.EventHandler(this.btnReCalculate_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(13, 5);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(85, 23);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "保存算料结果";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitter1.Location = new System.Drawing.Point(376, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 335);
            this.splitter1.TabIndex = 1;
            this.splitter1.TabStop = false;
            // 
            // gbFormula
            // 
            this.gbFormula.Controls.Add(this.tbFormula);
            this.gbFormula.Controls.Add(this.panel1);
            this.gbFormula.Dock = System.Windows.Forms.DockStyle.Right;
            this.gbFormula.Location = new System.Drawing.Point(379, 0);
            this.gbFormula.Name = "gbFormula";
            this.gbFormula.Size = new System.Drawing.Size(489, 335);
            this.gbFormula.TabIndex = 2;
            this.gbFormula.TabStop = false;
            this.gbFormula.Text = "公式列表";
            // 
            // tbFormula
            // 
            this.tbFormula.Controls.Add(this.tpMeterial);
            this.tbFormula.Controls.Add(this.tpGlass);
            this.tbFormula.Controls.Add(this.tpOther);
            this.tbFormula.Controls.Add(this.tbFomulaPiece);
            this.tbFormula.Controls.Add(this.tbSteel);
            this.tbFormula.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbFormula.Location = new System.Drawing.Point(3, 48);
            this.tbFormula.Name = "tbFormula";
            this.tbFormula.SelectedIndex = 0;
            this.tbFormula.Size = new System.Drawing.Size(483, 284);
            this.tbFormula.TabIndex = 2;
            // 
            // tpMeterial
            // 
            this.tpMeterial.Controls.Add(this.grdMeterial);
            this.tpMeterial.Location = new System.Drawing.Point(4, 22);
            this.tpMeterial.Name = "tpMeterial";
            this.tpMeterial.Padding = new System.Windows.Forms.Padding(3);
            this.tpMeterial.Size = new System.Drawing.Size(475, 258);
            this.tpMeterial.TabIndex = 0;
            this.tpMeterial.Text = "铝材(型材)";
            this.tpMeterial.UseVisualStyleBackColor = true;
            // 
            // grdMeterial
            // 
            this.grdMeterial.AllowUserToDeleteRows = false;
            this.grdMeterial.AllowUserToOrderColumns = true;
            this.grdMeterial.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdMeterial.IncludeNCodeForbidden = false;
            this.grdMeterial.Location = new System.Drawing.Point(3, 3);
            this.grdMeterial.Name = "grdMeterial";
            this.grdMeterial.ReadOnly = true;
            this.grdMeterial.RowTemplate.Height = 23;
            this.grdMeterial.Size = new System.Drawing.Size(469, 252);
            this.grdMeterial.TabIndex = 1;
            // 
            // tpGlass
            // 
            this.tpGlass.Controls.Add(this.grdGlass);
            this.tpGlass.Location = new System.Drawing.Point(4, 22);
            this.tpGlass.Name = "tpGlass";
            this.tpGlass.Padding = new System.Windows.Forms.Padding(3);
            this.tpGlass.Size = new System.Drawing.Size(475, 258);
            this.tpGlass.TabIndex = 1;
            this.tpGlass.Text = "玻璃(板材)";
            this.tpGlass.UseVisualStyleBackColor = true;
            // 
            // grdGlass
            // 
            this.grdGlass.AllowUserToDeleteRows = false;
            this.grdGlass.AllowUserToOrderColumns = true;
            this.grdGlass.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdGlass.IncludeNCodeForbidden = false;
            this.grdGlass.Location = new System.Drawing.Point(3, 3);
            this.grdGlass.Name = "grdGlass";
            this.grdGlass.ReadOnly = true;
            this.grdGlass.RowTemplate.Height = 23;
            this.grdGlass.Size = new System.Drawing.Size(469, 252);
            this.grdGlass.TabIndex = 2;
            // 
            // tpOther
            // 
            this.tpOther.Controls.Add(this.grdOther);
            this.tpOther.Location = new System.Drawing.Point(4, 22);
            this.tpOther.Name = "tpOther";
            this.tpOther.Size = new System.Drawing.Size(475, 258);
            this.tpOther.TabIndex = 2;
            this.tpOther.Text = "其他材料";
            this.tpOther.UseVisualStyleBackColor = true;
            // 
            // grdOther
            // 
            this.grdOther.AllowUserToDeleteRows = false;
            this.grdOther.AllowUserToOrderColumns = true;
            this.grdOther.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdOther.IncludeNCodeForbidden = false;
            this.grdOther.Location = new System.Drawing.Point(0, 0);
            this.grdOther.Name = "grdOther";
            this.grdOther.ReadOnly = true;
            this.grdOther.RowTemplate.Height = 23;
            this.grdOther.Size = new System.Drawing.Size(475, 258);
            this.grdOther.TabIndex = 2;
            // 
            // tbFomulaPiece
            // 
            this.tbFomulaPiece.Controls.Add(this.grdFormulaPiece);
            this.tbFomulaPiece.Location = new System.Drawing.Point(4, 22);
            this.tbFomulaPiece.Name = "tbFomulaPiece";
            this.tbFomulaPiece.Padding = new System.Windows.Forms.Padding(3);
            this.tbFomulaPiece.Size = new System.Drawing.Size(475, 258);
            this.tbFomulaPiece.TabIndex = 4;
            this.tbFomulaPiece.Text = "公式块";
            this.tbFomulaPiece.UseVisualStyleBackColor = true;
            // 
            // grdFormulaPiece
            // 
            this.grdFormulaPiece.AllowUserToDeleteRows = false;
            this.grdFormulaPiece.AllowUserToOrderColumns = true;
            this.grdFormulaPiece.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdFormulaPiece.IncludeNCodeForbidden = false;
            this.grdFormulaPiece.Location = new System.Drawing.Point(3, 3);
            this.grdFormulaPiece.Name = "grdFormulaPiece";
            this.grdFormulaPiece.ReadOnly = true;
            this.grdFormulaPiece.RowTemplate.Height = 23;
            this.grdFormulaPiece.Size = new System.Drawing.Size(469, 252);
            this.grdFormulaPiece.TabIndex = 1;
            // 
            // tbSteel
            // 
            this.tbSteel.Controls.Add(this.panel2);
            this.tbSteel.Location = new System.Drawing.Point(4, 22);
            this.tbSteel.Name = "tbSteel";
            this.tbSteel.Size = new System.Drawing.Size(475, 258);
            this.tbSteel.TabIndex = 5;
            this.tbSteel.Text = "图示标尺";
            this.tbSteel.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            this.panel2.AutoScroll = true;
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(475, 258);
            this.panel2.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnSaveFormula);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(3, 17);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(483, 31);
            this.panel1.TabIndex = 3;
            // 
            // btnSaveFormula
            // 
            this.btnSaveFormula.Location = new System.Drawing.Point(13, 5);
            this.btnSaveFormula.Name = "btnSaveFormula";
            this.btnSaveFormula.Size = new System.Drawing.Size(85, 23);
            this.btnSaveFormula.TabIndex = 0;
            this.btnSaveFormula.Text = "保存公式";
            this.btnSaveFormula.UseVisualStyleBackColor = true;
            this.btnSaveFormula.Click += new System.EventHandler(this.mnuCalculateSave_Click);
            // 
            // TSTabFormula4Bill
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.gbCalculateResult);
            this.Controls.Add(this.gbFormula);
            this.Name = "TSTabFormula4Bill";
            this.Size = new System.Drawing.Size(868, 335);
            this.gbCalculateResult.ResumeLayout(false);
            this.pnlResultButton.ResumeLayout(false);
            this.gbFormula.ResumeLayout(false);
            this.tbFormula.ResumeLayout(false);
            this.tpMeterial.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdMeterial)).EndInit();
            this.tpGlass.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdGlass)).EndInit();
            this.tpOther.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdOther)).EndInit();
            this.tbFomulaPiece.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdFormulaPiece)).EndInit();
            this.tbSteel.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
