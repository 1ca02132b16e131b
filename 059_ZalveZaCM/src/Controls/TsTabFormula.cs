/*
 * Shows a tab strip of formula grids for one BOM door header or BOM header, and loads each grid
 * lazily through a PresentationQuery. Each query gets a string dictionary holding a
 * business-object id, a page status and the header IDs. The constructor picks the id set and the
 * steel-image control from the view-material flag, derives read or edit status from BillStatus,
 * and removes tabs. InitFoumula then starts a 100 ms timer that loads one grid per tick. Selecting
 * a tab loads its grid if the timer has not done so yet, and per-grid flags stop any second load
 * until InitFoumula clears them. Callers then save, re-query or recalculate through those flags,
 * and cell moves are raised as TabFormulaCurrentCellChanged carrying the row's BOMDoorStructID.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using T = ZalveZa.CM.Presentation;
using t = ZalveZa.CM.Adapter;
using I = ZalveZa.CM.Args;
using X = ZalveZa.CM.SteelImage;
using ZalveZa.Presentation;
using ZalveZa.UIBase_Perm;
using CYSAREX.DWPUB.Contants;
using ZalveZa.Helper;
using ZalveZa.Controls;


namespace ZalveZa.CM.Controls
{
    /// <summary>
    /// 
    /// </summary>
    public class TSTabFormula : UserControl
    {
        #region 变量
        /// <summary>
        /// 
        /// </summary>
        private X.BOMSteelImageList _bomSteelImage;
        /// <summary>
        /// 
        /// </summary>
        private ZalveZa.BLSteel.BLSteelImageResult _blSteelImageResult = null;
        /// <summary>
        /// 
        /// </summary>
        private long mdBOMDoorHeaderID = 0;//门表头iD
        /// <summary>
        /// 
        /// </summary>
        private long mdBOMHeaderID = 0;
        /// <summary>
        /// 
        /// </summary>
        private FormulaPageMode _FormulaPageMode = FormulaPageMode.ViewMode;
        /// <summary>
        /// 
        /// </summary>
        private bool mbIsViewMeterial = false;//是否显示材料公式
        /// <summary>
        /// 
        /// </summary>
        private bool mbIsLoadMeterial = false;//是否已查询加载材料公式
        /// <summary>
        /// Each mbIsLoad* flag becomes true only at the end of its Query method, after OpenByConfig
        /// returns. MultiSubmitDetail, PerformAllQuery, SwitchPageMode and the *QueryList getters
        /// act on a grid only while its flag is true, so the matching _ppQuery* field has been
        /// assigned by then.
        /// </summary>
        private bool mbIsLoadGlass = false;//是否已查询加载玻璃公式
        private bool mbIsLoadOther = false;//是否已查询加载其他公式
        private bool mbIsLoadPiece = false;//是否已查询加载型材切割公式
        /// <summary>
        /// Set only by QueryFomulaPiece2. Unlike the other load flags, InitFoumula does not clear
        /// it.
        /// </summary>
        private bool mbIsLoadPiece2 = false;
        private bool mbIsLoadSpecial = false;//是否已查询加载特殊公式
        private bool mbIsLoadGTFormula = false;
        /// <summary>
        /// Becomes true only when the steel-image tab is selected. PerformAllQuery is its only
        /// reader.
        /// </summary>
        private bool mbIsLoadSteelImage = false;
        /// <summary>
        /// The constructor fills these from one of two fixed sets chosen by IsViewMeterial, and
        /// each Query method sends them as _BizObjID. mBizObjID_Special stays empty outside view
        /// mode, where the constructor also removes tpSpecial.
        /// </summary>
        private String mBizObjID_Meterial = "";
        private String mBizObjID_Glass = "";
        private String mBizObjID_Other = "";
        private String mBizObjID_Special = "";
        private String mBizObjID_GTFormula = "";
        /// <summary>
        /// 材料、玻璃、其他、型材计算结果选择框状态变更事件
        /// </summary>
        public event EventHandler CalculateResultSelectedIndexChanged;

        /// <summary>
        /// 当前单元格变更事件
        /// </summary>
        public event I.TabFormulaCurrentCellHandler TabFormulaCurrentCellChanged;

        /// <summary>
        /// Drives the stepped first load: each tick runs the one step selected by mLoadingIndex.
        /// </summary>
        private System.Windows.Forms.Timer TmrDelayLoad;//书签延迟查询
        /// <summary>
        /// Step counter for TmrDelayLoad_Tick. Steps 0 to 5 load grids, 6 applies the page mode and
        /// 7 stops the timer. Values above 7 match no case and only increment further.
        /// </summary>
        public int mLoadingIndex = 0;//当前加载的tabpage
        /// <summary>
        /// Backing field for IsApproved, whose setter also pushes the value to the grids.
        /// </summary>
        private bool mIsApproved = false;

        /// <summary>
        /// Each Query method creates a new instance here. MultiSubmitDetail and PerformAllQuery
        /// later drive these instances by action name ("btnSave") or by PerformQuery.
        /// </summary>
        private PresentationQuery _ppQueryMeterial = null;
        private PresentationQuery _ppQueryGlass = null;
        private PresentationQuery _ppQueryOther = null;
        private PresentationQuery _ppQueryPiece = null;
        private PresentationQuery _ppQueryPiece2 = null;
        private PresentationQuery _ppQueryGTFormula = null;
        private PresentationQuery _ppQuerySpecial = null;

        /// <summary>
        /// Assigned only inside the UIOpenResult callbacks, so each one stays null until its query
        /// raises that event. The common-formula adapters carry FormulaIsChanged for
        /// ReBuildCaculate and mFormulaPageMode for SwitchPageMode.
        /// </summary>
        private t.CMCommonFormula_Result mMeterialResult = null;
        private t.CMCommonFormula_Result _uiResultGlass = null;
        private t.CMCommonFormula_Result _uiResultOther = null;
        private t.CMCommonFormula_Result _uiResultGTFormula = null;
        private t.CMPieceFormula_Result _uiResultPiece = null;
        private t.CMFormulaConstantPiece_Result _uiResultPiece2 = null;
        private t.CMSpecialItem_Result _uiResultSpecial = null;

        /// <summary>
        /// Holds "_Completed" or "_Edit" once the constructor finishes, and every query sends it as
        /// _PageStatus.
        /// </summary>
        private String _pageStatus = null;
        #endregion

        #region 构造
        /// <summary>
        /// 
        /// </summary>
        /// <param name="lBOMDoorHeaderID"></param>
        /// <param name="lBOMHeaderID"></param>
        /// <param name="IsViewMeterial"></param>
        /// <param name="eFormulaPageMode"></param>
        /// <param name="pageParm"></param>
        /// <param name="frmType">(1:销售公式，2：订单公式) ，电子下单界面的修改类型为1</param>
        public TSTabFormula(long lBOMDoorHeaderID, long lBOMHeaderID, Boolean IsViewMeterial, FormulaPageMode eFormulaPageMode, ZalveZa.BaseType.StringDict pageParm, int frmType)
        {
            // Stored first because it decides which steel-image control is created and which
            // business-object ids are used here. MultiSubmitDetail and PerformAllQuery later
            // branch on it again.
            this.mbIsViewMeterial = IsViewMeterial;

            InitializeComponent();

            // Created here but enabled only by InitFoumula. A Windows Forms timer ticks on the UI
            // thread, so the query steps can touch the grids directly.
            TmrDelayLoad = new System.Windows.Forms.Timer();
            TmrDelayLoad.Interval = 100;
            TmrDelayLoad.Tick += TmrDelayLoad_Tick;

            // BillStatus is compared with the enum names using case-sensitive Equals. For example,
            // "Completed" or "InStock" gives "_Completed", while any other text, such as
            // "completed" in lower case, gives "_Edit".
            if (pageParm != null)
            {
                if (pageParm.ContainsKey("BillStatus"))
                {
                    String strBillStatus = pageParm["BillStatus"];
                    if (strBillStatus.Equals(BillStatus.Completed.ToString())
                        || strBillStatus.Equals(BillStatus.InStock.ToString())
                        || strBillStatus.Equals(BillStatus.Planned.ToString())
                        || strBillStatus.Equals(BillStatus.OutStock.ToString()))
                    {
                        _pageStatus = "_Completed";
                    }
                    else
                    {
                        _pageStatus = "_Edit";
                    }
                }
            }
            else
            {
                _pageStatus = "_Edit";
            }

            // A non-null pageParm that has no BillStatus key leaves _pageStatus null, so it falls
            // back to "_Edit" here.
            if (_pageStatus == null)
            {
                _pageStatus = "_Edit";
            }

            if (IsViewMeterial == true)
            {
                // Both the application-level picture flag and the operation permission must hold.
                // Otherwise the steel-image page is removed and _blSteelImageResult stays null,
                // which MultiSubmitDetail checks before saving.
                if (ZalveZa.AppShop.ApplicationPermission.App_PictureDefine && PerformVerifyPermission.VerifyHasPermissionByOptCode("M126.M"))
                {
                    _blSteelImageResult = new ZalveZa.BLSteel.BLSteelImageResult();
                    // Starts at header 0. PerformAllQuery assigns the real mdBOMHeaderID once the
                    // steel-image tab has been visited.
                    _blSteelImageResult.BOMHeaderID = 0;
                    _blSteelImageResult.Dock = DockStyle.Fill;
                    _blSteelImageResult.TSShowMaxEvent += BLSteelImageResult_TSShowMaxEvent;
                    this.tbSteelImage.Controls.Add(_blSteelImageResult);
                }
                else
                {
                    this.tbFomulaConstantPart.Controls.Remove(tbSteelImage);
                }

                // Business-object ids for view mode, including the special-formula id that the
                // other branch never sets.
                mBizObjID_Meterial = "10027";
                mBizObjID_Glass = "10028";
                mBizObjID_Other = "10029";
                mBizObjID_Special = "10030";
                mBizObjID_GTFormula = "10112";

                // The SN page is removed in view mode, but tssnFormula still exists. Timer step 5
                // and MultiSubmitDetail still call it.
                this.tbFomulaConstantPart.Controls.Remove(tbSNFormula);
            }
            else
            {
                if (ZalveZa.AppShop.ApplicationPermission.App_PictureDefine && PerformVerifyPermission.VerifyHasPermissionByOptCode("M126.M"))
                {
                    // Outside view mode the list control is used instead. It starts at door header
                    // 0 until PerformAllQuery passes mdBOMDoorHeaderID.
                    _bomSteelImage = new X.BOMSteelImageList();
                    _bomSteelImage.BOMDoorHeaderID = 0;
                    _bomSteelImage.Dock = DockStyle.Fill;
                    this.tbSteelImage.Controls.Add(_bomSteelImage);
                }
                else
                {
                    this.tbFomulaConstantPart.Controls.Remove(tbSteelImage);
                }

                // No special-formula id is set in this branch, matching the removal of tpSpecial
                // just below.
                mBizObjID_Meterial = "10022";
                mBizObjID_Glass = "10023";
                mBizObjID_Other = "10024";
                mBizObjID_GTFormula = "10111";

                //tpSpecial 特殊公式
                this.tbFomulaConstantPart.Controls.Remove(tpSpecial);
            }

            // The setter calls SwitchPageMode, but no load flag is true yet, so nothing changes
            // now. Timer step 6 applies the mode once the grids have loaded.
            this.M_FormulaPageMode = eFormulaPageMode;

            // Both IDs must be set before InitFoumula, which tests mdBOMHeaderID and whose queries
            // read the IDs when they build their dictionaries.
            this.BOMHeaderID = lBOMHeaderID;
            this.BOMDoorHeaderID = lBOMDoorHeaderID;

            InitFoumula();

            // Handlers are wired after InitFoumula. The timer cannot tick before the message loop
            // runs, so the constructor always finishes first.
            this.tbFomulaConstantPart.SelectedIndexChanged += new EventHandler(this.tbFomulaConstantPart_SelectedIndexChanged);
            this.dgvFormula.CurrentCellChanged += new EventHandler(this.dgvFormula_CurrentCellChanged);
            this.grdGlass.CurrentCellChanged += new EventHandler(this.grdGlass_CurrentCellChanged);
            this.grdOther.CurrentCellChanged += new EventHandler(this.grdOther_CurrentCellChanged);
            this.dgvFormula.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(this.dgvFormula_DataBindingComplete);
            this.grdGlass.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(this.grdGlass_DataBindingComplete);
            this.grdOther.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(this.grdOther_DataBindingComplete);
            this.grdFormulaSpecial.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(this.grdFormulaSpecial_DataBindingComplete);
            this.dgvFormulaPiece.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(this.dgvFormulaPiece_DataBindingComplete);
            this.grdGTFormula.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(this.grdGTFormula_DataBindingComplete);

            // frmType 1 removes the glass and other pages. Timer steps 1 and 2 still run
            // QueryGlass and QueryOther, so their flags and adapters are still set.
            if (frmType == 1)
            {
                this.tbFomulaConstantPart.TabPages.Remove(tpGlass);
                this.tbFomulaConstantPart.TabPages.Remove(tpOther);
            }
            // These three pages are removed in every mode. Timer step 4 therefore skips
            // QuerySpecial, and QueryGTFormula and the steel-image flag can only run through tab
            // selection.
            this.tbFomulaConstantPart.TabPages.Remove(tpGTFormula);
            this.tbFomulaConstantPart.TabPages.Remove(tbSteelImage);
            this.tbFomulaConstantPart.TabPages.Remove(tpSpecial);

            // Starts false, so the formula-piece page is kept only when the setting is read as
            // true.
            bool bShowNewFormula = false;
            ZalveZa.AppConfig.Settings.GetConfigValue("MMShowNewFormula", ref bShowNewFormula);
            if (bShowNewFormula == false)
            {
                this.tbFomulaConstantPart.TabPages.Remove(tbFomulaConstantPiece);
            }
        }
        #endregion

        #region 延迟加载页面
        /// <summary>
        /// With the 100 ms interval, the ticks run material, glass, other, piece, special, SN, page
        /// mode and stop, in that order. mLoadingIndex ends at 8. An exception skips the increment,
        /// so the next tick repeats the same step.
        /// </summary>
        void TmrDelayLoad_Tick(object sender, EventArgs e)
        {
            try
            {
                switch (mLoadingIndex)
                {
                    case 0:
                        QueryMeterial();
                        break;
                    case 1:
                        QueryGlass();
                        break;
                    case 2:
                        QueryOther();
                        break;
                    case 3:
                        QueryFomulaPiece();
                        break;
                    case 4:
                        // The page check matters because the constructor removes tpSpecial in
                        // every mode.
                        if (tbFomulaConstantPart.TabPages.Contains(tpSpecial))
                        {
                            QuerySpecial();
                        }
                        break;
                    case 5:
                        // The SN grid is keyed only by the door header ID.
                        tssnFormula.InitSNFormulaQuery_Load(mdBOMDoorHeaderID);
                        break;
                    case 6:
                        // Runs after steps 0 to 3, so the column visibility applies to grids that
                        // are already loaded.
                        SwitchPageMode();
                        break;
                    case 7:
                        // Stops further ticks. The increment after the switch still runs, leaving
                        // mLoadingIndex at 8.
                        TmrDelayLoad.Enabled = false;
                        break;
                }
                mLoadingIndex++;
            }
            catch (Exception r)
            {

                WinFunction.DealWithError(r);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public void InitFoumula()
        {
            // Clearing the flags makes the next Query* call build a new query object.
            // mbIsLoadPiece2 and mLoadingIndex are left as they are, so re-enabling the timer
            // resumes from the current step index.
            mbIsLoadMeterial = false;
            mbIsLoadGlass = false;
            mbIsLoadOther = false;
            mbIsLoadPiece = false;
            mbIsLoadSpecial = false;
            mbIsLoadGTFormula = false;
            mbIsLoadSteelImage = false;

            // With a BOM header ID above 0 the cutting-formula page is hidden. Timer step 3 still
            // calls QueryFomulaPiece, because that step does not check for the page.
            if (mdBOMHeaderID > 0)
            {
                tbFomulaConstantPart.TabPages.Remove(tpFomulaPiece);
            }

            // Enabling the timer starts the step sequence in TmrDelayLoad_Tick.
            TmrDelayLoad.Enabled = true;
        }

        /// <summary>
        /// 
        /// </summary>
        public void CloseTimer()
        {
            // After this call, grids that are still unloaded load only when their tab is selected.
            TmrDelayLoad.Enabled = false;
        }
        #endregion
        #region 属性
        /// <summary>
        /// 书签状态
        /// </summary>
        public FormulaPageMode M_FormulaPageMode
        {
            get
            {
                return _FormulaPageMode;
            }
            set
            {
                // Each assignment reapplies column visibility at once to every grid loaded so far.
                _FormulaPageMode = value;
                SwitchPageMode();
            }
        }
        /// <summary>
        /// 
        /// </summary>
        public long BOMDoorHeaderID
        {
            set
            {
                // Write-only. A query copies the ID into its dictionary when it is built, so a new
                // value affects only queries created afterwards.
                mdBOMDoorHeaderID = value;
            }
        }
        /// <summary>
        /// 
        /// </summary>
        public long BOMHeaderID
        {
            set
            {
                mdBOMHeaderID = value;
            }
        }
        /// <summary>
        /// 获取材料公式选中结果
        /// </summary>
        /// <returns></returns>
        public List<DataRow> MeterialQueryList
        {
            get
            {

                // Returns null both before material is loaded and before its UIOpenResult callback
                // has created the adapter, so callers must handle null rather than an empty list.
                if (mbIsLoadMeterial)
                {
                    if (mMeterialResult != null)
                    {
                        return mMeterialResult.ReadSelectedCheckBox();
                    }
                    return null;
                }
                return null;
            }
        }

        /// <summary>
        /// 获取玻璃公式选中结果
        /// </summary>
        /// <returns></returns>
        public List<DataRow> GlassQueryList
        {
            get
            {
                // Same null rules as MeterialQueryList, for the glass grid.
                if (mbIsLoadGlass)
                {
                    if (_uiResultGlass != null)
                    {
                        return _uiResultGlass.ReadSelectedCheckBox();
                    }
                    return null;
                }
                return null;
            }

        }

        /// <summary>
        /// 获取其他公式选中结果
        /// </summary>
        /// <returns></returns>
        public List<DataRow> OtherQueryList
        {
            get
            {
                // Same null rules as MeterialQueryList, for the other-material grid.
                if (mbIsLoadOther)
                {
                    if (_uiResultOther != null)
                    {
                        return _uiResultOther.ReadSelectedCheckBox();
                    }
                    return null;
                }
                return null;
            }
        }

        /// <summary>
        /// 获取型材计算公式验证选中结果
        /// </summary>
        /// <returns></returns>
        public List<DataRow> PieceQueryList
        {
            get
            {
                // Same null rules as MeterialQueryList, for the cutting-formula grid.
                if (mbIsLoadPiece)
                {
                    if (_uiResultPiece != null)
                    {
                        return _uiResultPiece.ReadSelectedCheckBox();
                    }
                    return null;
                }
                return null;
            }
        }


        #endregion
        #region 事件方法
        /// <summary>
        /// 提交该Tab中所有修改的记录数据
        /// </summary>
        public void MultiSubmitDetail()
        {
            #region 提交材料公式修改信息
            // Saves run in a fixed order: material, glass, other, piece, special, GT, formula
            // block, SN, then steel image. Each one runs only when its tab has been loaded.
            if (mbIsLoadMeterial)
            {
                _ppQueryMeterial.PerformAction("btnSave");
            }
            #endregion
            #region 提交玻璃公式修改信息
            if (mbIsLoadGlass)
            {
                _ppQueryGlass.PerformAction("btnSave");
            }
            #endregion
            #region 提交其他公式修改信息
            if (mbIsLoadOther)
            {
                _ppQueryOther.PerformAction("btnSave");
            }
            #endregion
            #region 提交型材切割公式修改信息
            if (mbIsLoadPiece)
            {
                _ppQueryPiece.PerformAction("btnSave");
            }
            #endregion
            #region 提交特殊公式修改信息
            if (mbIsLoadSpecial)
            {
                _ppQuerySpecial.PerformAction("btnSave");
            }
            #endregion
            #region 提交格条公式修改信息
            if (mbIsLoadGTFormula)
            {
                _ppQueryGTFormula.PerformAction("btnSave");
            }
            #endregion
            #region 提交公式块修改信息
            // The formula block is saved only when it is loaded and its tab is the one currently
            // selected.
            if (mbIsLoadPiece2)
            {
                if (tbFomulaConstantPart.SelectedTab == tbFomulaConstantPiece)
                {
                    _ppQueryPiece2.PerformAction("btnSave");
                }
            }
            #endregion
            #region 提交型材SN公式修改信息
            // Runs every time, whether or not the SN page is still in the tab strip.
            tssnFormula.SubmitSNFormula();
            #endregion

            // Only the application flag is checked here, not the operation permission. The null
            // checks cover the case where the constructor did not create the control.
            if (ZalveZa.AppShop.ApplicationPermission.App_PictureDefine)
            {
                if (mbIsViewMeterial)
                {
                    if (_blSteelImageResult != null)
                    {
                        _blSteelImageResult.PerformMultiSubmit();
                    }
                }
                else
                {
                    if (_bomSteelImage != null)
                    {
                        _bomSteelImage.PerformSave();
                    }
                }
            }

        }

        /// <summary>
        /// 重新查询所有已加载的书签
        /// </summary>
        public void PerformAllQuery()
        {
            // Re-runs the query of every loaded tab. Tabs that were never opened stay unloaded.
            if (mbIsLoadOther)
            {
                _ppQueryOther.PerformQuery();
            }
            if (mbIsLoadGlass)
            {
                _ppQueryGlass.PerformQuery();
            }
            if (mbIsLoadMeterial)
            {
                _ppQueryMeterial.PerformQuery();
            }
            if (mbIsLoadSpecial)
            {
                _ppQuerySpecial.PerformQuery();
            }
            if (mbIsLoadGTFormula)
            {
                _ppQueryGTFormula.PerformQuery();
            }
            if (mbIsLoadPiece)
            {
                _ppQueryPiece.PerformQuery();
            }
            // The steel image is refreshed only after its tab has been selected. View mode
            // refreshes it by assigning BOMHeaderID, and the other mode calls PerformQuery with
            // the door header ID.
            if (mbIsLoadSteelImage)
            {
                if (ZalveZa.AppShop.ApplicationPermission.App_PictureDefine && PerformVerifyPermission.VerifyHasPermissionByOptCode("M126.M"))
                {
                    if (mbIsViewMeterial)
                    {
                        _blSteelImageResult.BOMHeaderID = mdBOMHeaderID;
                    }
                    else
                    {
                        _bomSteelImage.PerformQuery(mdBOMDoorHeaderID);
                    }
                }
            }
            tssnFormula.QuerySNFormula();
            // Runs last so the formula-column visibility follows the current mode after the grids
            // are re-queried.
            SwitchPageMode();
        }

        /// <summary>
        /// 根据书签状态切换公式列的显示
        /// </summary>
        public void SwitchPageMode()
        {
            // EditItemMode hides the formula columns, ViewMode shows them, and any other mode
            // changes nothing. Material uses attributes 1, 4 and 7, glass uses 1, 2, 6 and 7, and
            // other uses 7. Each adapter also receives the mode so it stays in step with the
            // columns.
            if (_FormulaPageMode == FormulaPageMode.EditItemMode)
            {
                if (mbIsLoadMeterial)
                {
                    dgvFormula.Columns["ItemAttrib1Formula"].Visible = false;
                    dgvFormula.Columns["ItemAttrib4Formula"].Visible = false;
                    dgvFormula.Columns["ItemAttrib7Formula"].Visible = false;
                    mMeterialResult.mFormulaPageMode = _FormulaPageMode;
                }
                if (mbIsLoadGlass)
                {
                    grdGlass.Columns["ItemAttrib1Formula"].Visible = false;
                    grdGlass.Columns["ItemAttrib2Formula"].Visible = false;
                    grdGlass.Columns["ItemAttrib6Formula"].Visible = false;
                    grdGlass.Columns["ItemAttrib7Formula"].Visible = false;
                    _uiResultGlass.mFormulaPageMode = _FormulaPageMode;
                }
                if (mbIsLoadOther)
                {
                    grdOther.Columns["ItemAttrib7Formula"].Visible = false;
                    _uiResultOther.mFormulaPageMode = _FormulaPageMode;
                }
            }
            else if (_FormulaPageMode == FormulaPageMode.ViewMode)
            {
                if (mbIsLoadMeterial)
                {
                    dgvFormula.Columns["ItemAttrib1Formula"].Visible = true;
                    dgvFormula.Columns["ItemAttrib4Formula"].Visible = true;
                    dgvFormula.Columns["ItemAttrib7Formula"].Visible = true;
                    mMeterialResult.mFormulaPageMode = _FormulaPageMode;
                }
                if (mbIsLoadGlass)
                {
                    grdGlass.Columns["ItemAttrib1Formula"].Visible = true;
                    grdGlass.Columns["ItemAttrib2Formula"].Visible = true;
                    grdGlass.Columns["ItemAttrib6Formula"].Visible = true;
                    grdGlass.Columns["ItemAttrib7Formula"].Visible = true;
                    _uiResultGlass.mFormulaPageMode = _FormulaPageMode;
                }
                if (mbIsLoadOther)
                {
                    grdOther.Columns["ItemAttrib7Formula"].Visible = true;
                    _uiResultOther.mFormulaPageMode = _FormulaPageMode;
                }
            }
        }

        /// <summary>
        /// 公式有变更时重新计算
        /// </summary>
        public void ReBuildCaculate()
        {
            // Only the material, glass and other adapters are checked. Changes in the GT, piece or
            // special grids do not start a recalculation.
            bool bFormulaIsChanged = (mMeterialResult != null && mMeterialResult.FormulaIsChanged)
                || (_uiResultGlass != null && _uiResultGlass.FormulaIsChanged)
                || (_uiResultOther != null && _uiResultOther.FormulaIsChanged);
            if (!bFormulaIsChanged)
            {
                return;
            }

            // A one-row parameter table in which only BOMDoorHeaderID is filled. SessionID and
            // LoginName stay DBNull in the new row. AcceptChanges marks the row Unchanged before
            // it is sent.
            DataTable dtParam = new DataTable();
            dtParam.Columns.Add("BOMDoorHeaderID", typeof(long));
            dtParam.Columns.Add("SessionID", typeof(long));
            dtParam.Columns.Add("LoginName", typeof(string));
            DataRow drParam = dtParam.NewRow();
            drParam["BOMDoorHeaderID"] = mdBOMDoorHeaderID;
            dtParam.Rows.Add(drParam);
            dtParam.AcceptChanges();

            DataView dvResult = null;
            DataSet dsResult = null;
            // The procedure id is passed as given. dvResult and dsResult are not read afterwards.
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001601, dtParam, ref dvResult, ref dsResult);

            // The flags are cleared only after ExecuteSP returns. An exception leaves them set, so
            // the next call runs the recalculation again.
            if (mMeterialResult != null)
            {
                mMeterialResult.FormulaIsChanged = false;
            }
            if (_uiResultGlass != null)
            {
                _uiResultGlass.FormulaIsChanged = false;
            }
            if (_uiResultOther != null)
            {
                _uiResultOther.FormulaIsChanged = false;
            }
        }
        #endregion
        #region 查询方法
        /// <summary>
        /// Loads the selected tab's grid if it is not loaded yet. The formula-block page has no
        /// branch here, so selecting it loads nothing. It then reapplies the page mode and forwards
        /// the event with the tab control as the sender.
        /// </summary>
        private void tbFomulaConstantPart_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (tbFomulaConstantPart.SelectedTab == tpMeterial)
                {
                    #region 材料公式
                    QueryMeterial();
                    #endregion
                }
                else if (tbFomulaConstantPart.SelectedTab == tpGlass)
                {
                    #region 玻璃公式
                    QueryGlass();
                    #endregion
                }
                else if (tbFomulaConstantPart.SelectedTab == tpOther)
                {
                    #region 其他公式
                    QueryOther();
                    #endregion
                }
                else if (tbFomulaConstantPart.SelectedTab == tpSpecial)
                {
                    #region 特殊公式
                    QuerySpecial();
                    #endregion
                }
                else if (tbFomulaConstantPart.SelectedTab == tpFomulaPiece)
                {
                    #region 型材切割公式
                    QueryFomulaPiece();
                    #endregion
                }
                else if (tbFomulaConstantPart.SelectedTab == tpGTFormula)
                {
                    #region 格条公式
                    QueryGTFormula();
                    #endregion
                }
                else if (tbFomulaConstantPart.SelectedTab == tbSteelImage)
                {
                    // The steel-image control has no query here. Selecting the tab only sets the
                    // flag, which lets PerformAllQuery refresh it.
                    mbIsLoadSteelImage = true;
                }
                SwitchPageMode();
                OnCalculateResultSelectedIndexChanged(sender, e);
            }
            catch (Exception ex)
            {

                WinFunction.DealWithError(ex);
            }
        }

        #region 树和有变更CurrentCell事件的grid

        /// <summary>
        /// 
        /// </summary>
        /// <param name="strTabPageName"></param>
        public void ChangeTabPageIndex(string strTabPageName)
        {
            // Matches exact, case-sensitive literals. Other names are ignored, and a null argument
            // throws at Equals.
            if (strTabPageName.Equals("tpMeterial"))
            {
                this.tbFomulaConstantPart.SelectedTab = this.tpMeterial;
            }
            else if (strTabPageName.Equals("tpGlass"))
            {
                this.tbFomulaConstantPart.SelectedTab = this.tpGlass;
            }
            else if (strTabPageName.Equals("tpOther"))
            {
                this.tbFomulaConstantPart.SelectedTab = this.tpOther;
            }

        }

        /// <summary>
        /// 单击树后dataGridView联动
        /// </summary>
        /// <param name="lBOMDoorStructID"></param>
        public void ChangedCurrentRowByID(Int64 lBOMDoorStructID)
        {
            // Only the material, glass and other grids follow the tree. Any other selected tab
            // returns without change.
            DataGridView grid = null;
            if (tbFomulaConstantPart.SelectedTab == tpMeterial)
            {
                grid = dgvFormula;
            }
            else if (tbFomulaConstantPart.SelectedTab == tpGlass)
            {
                grid = grdGlass;
            }
            else if (tbFomulaConstantPart.SelectedTab == tpOther)
            {
                grid = grdOther;
            }

            if (grid == null)
            {
                return;
            }

            // Example: with row IDs 5, 7 and 5 and lBOMDoorStructID 5, rows 1 and 3 become
            // selected and row 2 is deselected. Rows whose ID is null or DBNull keep their earlier
            // selection state.
            foreach (DataGridViewRow r in grid.Rows)
            {
                object value = r.Cells["BOMDoorStructID"].Value;
                if (value == null || value == DBNull.Value)
                {
                    continue;
                }
                r.Selected = Convert.ToInt64(value) == lBOMDoorStructID;
            }
        }
        /// <summary>
        /// 引发 CalculateResultSelectedIndexChanged事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void OnCalculateResultSelectedIndexChanged(Object sender, EventArgs e)
        {
            // Forwards the sender and args it receives unchanged to subscribers, and does nothing
            // when there are none.
            if (CalculateResultSelectedIndexChanged != null)
            {
                CalculateResultSelectedIndexChanged(sender, e);
            }
        }

        /// <summary>
        /// 引发 TabFormulaCurrentCellChanged事件
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnTabFormulaCurrentCellChanged(I.TabFormulaCurrentCellArgs e)
        {
            // Unlike the selection event, this one always reports this control as the sender.
            if (TabFormulaCurrentCellChanged != null)
            {
                TabFormulaCurrentCellChanged(this, e);
            }
        }

        private void dgvFormula_CurrentCellChanged(object sender, EventArgs e)
        {
            // The three grid handlers share RaiseTabFormulaCurrentCellChanged, so the event
            // payload is the same whichever grid moved.
            RaiseTabFormulaCurrentCellChanged(dgvFormula);
        }

        private void grdGlass_CurrentCellChanged(object sender, EventArgs e)
        {
            RaiseTabFormulaCurrentCellChanged(grdGlass);
        }

        private void grdOther_CurrentCellChanged(object sender, EventArgs e)
        {
            RaiseTabFormulaCurrentCellChanged(grdOther);
        }

        /// <summary>
        /// 根据当前单元格所在行的门结构ID引发当前单元格变更事件
        /// </summary>
        /// <param name="grid"></param>
        private void RaiseTabFormulaCurrentCellChanged(DataGridView grid)
        {
            try
            {
                // Skips the event when no cell is current or the cell's value is null. A move onto
                // an empty cell therefore raises nothing.
                if (grid.CurrentCell == null || grid.CurrentCell.Value == null)
                {
                    return;
                }
                int iRowIndex = grid.CurrentCell.RowIndex;
                long lBOMDoorStructID;
                // A DBNull structure ID is reported as 0. For example, a row with BOMDoorStructID
                // 12 raises args with 12, and a DBNull row raises args with 0.
                if (grid["BOMDoorStructID", iRowIndex].Value == DBNull.Value)
                {
                    lBOMDoorStructID = 0;
                }
                else
                {
                    lBOMDoorStructID = Convert.ToInt64(grid["BOMDoorStructID", iRowIndex].Value);
                }
                OnTabFormulaCurrentCellChanged(new I.TabFormulaCurrentCellArgs(lBOMDoorStructID));
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        #endregion
        #region 书签行数显示
        private void dgvFormula_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // The caption handlers all build "prefix + count + 行)" through SetTabPageRowCount
            // after each rebind.
            SetTabPageRowCount(tpMeterial, dgvFormula, "铝材(型材)-(");
        }

        private void dgvFormulaPiece_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            SetTabPageRowCount(tpFomulaPiece, dgvFormulaPiece, "公式块-(");
        }

        private void grdFormulaSpecial_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            SetTabPageRowCount(tpSpecial, grdFormulaSpecial, "订单特殊物料-(");
        }

        private void grdOther_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            SetTabPageRowCount(tpOther, grdOther, "其他材料-(");
        }

        private void grdGlass_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            SetTabPageRowCount(tpGlass, grdGlass, "玻璃(板材)-(");
        }

        private void grdGTFormula_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            SetTabPageRowCount(tpGTFormula, grdGTFormula, "格条-(");
        }

        private void SetTabPageRowCount(TabPage tabPage, TSDataGridViewExt grid, string strCaption)
        {
            try
            {
                // The count is the last non-empty row index plus one. Index 4 gives "铝材(型材)-(5行)".
                int iLastRowIndex = grid.GetLastNotEmptyRowIndex();
                tabPage.Text = strCaption + (iLastRowIndex + 1).ToString() + "行)";
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion
        #endregion


        #region 材料公式
        /// <summary>
        /// 材料公式查询
        /// </summary>
        private void QueryMeterial()
        {
            // Each Query method builds its dictionary at call time and creates the query over
            // this.Controls. It registers the callback that binds the result adapter to the grid,
            // adds the dev menu when allowed, and opens the query. The flag is set last, so if
            // OpenByConfig throws the flag stays false and the next call rebuilds the query.
            if (mbIsLoadMeterial)
            {
                return;
            }
            ZalveZa.BaseType.StringDict dict = new ZalveZa.BaseType.StringDict();
            dict.Add("_BizObjID", mBizObjID_Meterial);
            dict.Add("_PageStatus", _pageStatus);
            dict.Add("BOMDoorHeaderID", mdBOMDoorHeaderID.ToString());
            dict.Add("BOMHeaderID", mdBOMHeaderID.ToString());
            // BOMDoorFormulaType picks the formula group: 0 here, then 1 for glass, 2 for other, 3
            // for special and 4 for GT.
            dict.Add("BOMDoorFormulaType", "0");
            _ppQueryMeterial = new T.CMCommonFormula_Query(dict, this.Controls);
            _ppQueryMeterial.UIOpenResult += (senders, argss) =>
            {
                try
                {
                    mMeterialResult = new t.CMCommonFormula_Result(dgvFormula);
                    mMeterialResult.mFormulaPageMode = _FormulaPageMode;

                    argss.ResultAdapter = mMeterialResult;
                }
                catch (Exception ex)
                {
                    WinFunction.DealWithError(ex);
                }
            };
            if (ZalveZa.AppConfig.Settings.AllowDevConfig)
            {
                _ppQueryMeterial.CreateDevConfigMenu(new Control[] { dgvFormula });
            }
            _ppQueryMeterial.OpenByConfig();
            mbIsLoadMeterial = true;
        }


        #endregion
        #region 玻璃公式

        /// <summary>
        /// 玻璃公式查询
        /// </summary>
        private void QueryGlass()
        {
            // Same steps as QueryMeterial, with the glass id, type "1" and grdGlass.
            if (mbIsLoadGlass)
            {
                return;
            }
            ZalveZa.BaseType.StringDict dict = new ZalveZa.BaseType.StringDict();
            dict.Add("_BizObjID", mBizObjID_Glass);
            dict.Add("_PageStatus", _pageStatus);
            dict.Add("BOMDoorHeaderID", mdBOMDoorHeaderID.ToString());
            dict.Add("BOMHeaderID", mdBOMHeaderID.ToString());
            dict.Add("BOMDoorFormulaType", "1");
            _ppQueryGlass = new T.CMCommonFormula_Query(dict, this.Controls);
            _ppQueryGlass.UIOpenResult += (senders, argss) =>
            {
                try
                {
                    _uiResultGlass = new t.CMCommonFormula_Result(grdGlass);
                    _uiResultGlass.mFormulaPageMode = _FormulaPageMode;

                    argss.ResultAdapter = _uiResultGlass;
                }
                catch (Exception ex)
                {
                    WinFunction.DealWithError(ex);
                }
            };
            if (ZalveZa.AppConfig.Settings.AllowDevConfig)
            {
                _ppQueryGlass.CreateDevConfigMenu(new Control[] { grdGlass });
            }
            _ppQueryGlass.OpenByConfig();
            mbIsLoadGlass = true;
        }


        #endregion
        #region 其他公式

        /// <summary>
        /// 其他公式查询
        /// </summary>
        private void QueryOther()
        {
            // Same steps as QueryMeterial, with the other-material id, type "2" and grdOther.
            if (mbIsLoadOther)
            {
                return;
            }
            ZalveZa.BaseType.StringDict dict = new ZalveZa.BaseType.StringDict();
            dict.Add("_BizObjID", mBizObjID_Other);
            dict.Add("_PageStatus", _pageStatus);
            dict.Add("BOMDoorHeaderID", mdBOMDoorHeaderID.ToString());
            dict.Add("BOMHeaderID", mdBOMHeaderID.ToString());
            dict.Add("BOMDoorFormulaType", "2");
            _ppQueryOther = new T.CMCommonFormula_Query(dict, this.Controls);
            _ppQueryOther.UIOpenResult += (senders, argss) =>
            {
                try
                {
                    _uiResultOther = new t.CMCommonFormula_Result(grdOther);
                    _uiResultOther.mFormulaPageMode = _FormulaPageMode;

                    argss.ResultAdapter = _uiResultOther;
                }
                catch (Exception ex)
                {
                    WinFunction.DealWithError(ex);
                }
            };
            if (ZalveZa.AppConfig.Settings.AllowDevConfig)
            {
                _ppQueryOther.CreateDevConfigMenu(new Control[] { grdOther });
            }
            _ppQueryOther.OpenByConfig();
            mbIsLoadOther = true;
        }



        #endregion
        #region 特殊公式

        /// <summary>
        /// 特殊公式查询
        /// </summary>
        private void QuerySpecial()
        {
            // Uses the special-item query and adapter. The adapter receives no page mode, and
            // SwitchPageMode never touches this grid.
            if (mbIsLoadSpecial)
            {
                return;
            }
            ZalveZa.BaseType.StringDict dict = new ZalveZa.BaseType.StringDict();
            dict.Add("_BizObjID", mBizObjID_Special);
            dict.Add("_PageStatus", _pageStatus);
            dict.Add("BOMDoorHeaderID", mdBOMDoorHeaderID.ToString());
            dict.Add("BOMHeaderID", mdBOMHeaderID.ToString());
            dict.Add("BOMDoorFormulaType", "3");
            _ppQuerySpecial = new T.CMSpecialItem_Query(dict, this.Controls);
            _ppQuerySpecial.UIOpenResult += (senders, argss) =>
            {
                try
                {
                    _uiResultSpecial = new t.CMSpecialItem_Result(grdFormulaSpecial);
                    argss.ResultAdapter = _uiResultSpecial;
                }
                catch (Exception ex)
                {
                    WinFunction.DealWithError(ex);
                }
            };
            if (ZalveZa.AppConfig.Settings.AllowDevConfig)
            {
                _ppQuerySpecial.CreateDevConfigMenu(new Control[] { grdFormulaSpecial });
            }
            _ppQuerySpecial.OpenByConfig();
            mbIsLoadSpecial = true;
        }




        #endregion

        #region 型材切割公式
        /// <summary>
        /// 查询型材计算公式
        /// </summary>
        private void QueryFomulaPiece()
        {
            // Uses a fixed business-object id and sends only the door header ID, with no
            // BOMHeaderID or formula type.
            if (mbIsLoadPiece)
            {
                return;
            }
            ZalveZa.BaseType.StringDict dict = new ZalveZa.BaseType.StringDict();
            dict.Add("_BizObjID", "10119");
            dict.Add("_PageStatus", _pageStatus);
            dict.Add("BOMDoorHeaderID", mdBOMDoorHeaderID.ToString());
            _ppQueryPiece = new T.CMPieceFormula_Query(dict, this.Controls);
            _ppQueryPiece.UIOpenResult += (senders, argss) =>
            {
                try
                {
                    _uiResultPiece = new t.CMPieceFormula_Result(dgvFormulaPiece);

                    argss.ResultAdapter = _uiResultPiece;
                }
                catch (Exception ex)
                {
                    WinFunction.DealWithError(ex);
                }
            };
            if (ZalveZa.AppConfig.Settings.AllowDevConfig)
            {
                _ppQueryPiece.CreateDevConfigMenu(new Control[] { dgvFormulaPiece });
            }
            _ppQueryPiece.OpenByConfig();
            mbIsLoadPiece = true;
        }

        /// <summary>
        /// 查询公式块
        /// </summary>
        private void QueryFomulaPiece2()
        {
            // The block adapter is given the right panel and its top group box as well as the
            // grid.
            if (mbIsLoadPiece2)
            {
                return;
            }
            ZalveZa.BaseType.StringDict dict = new ZalveZa.BaseType.StringDict();
            dict.Add("_BizObjID", "10272");
            dict.Add("_PageStatus", _pageStatus);
            dict.Add("BOMDoorHeaderID", mdBOMDoorHeaderID.ToString());
            dict.Add("BOMFormulaType", "1");
            _ppQueryPiece2 = new T.CMFormulaConstantPiece_Query(dict, this.Controls);
            _ppQueryPiece2.UIOpenResult += (senders, argss) =>
            {
                try
                {
                    _uiResultPiece2 = new t.CMFormulaConstantPiece_Result(grdFormulaPiece2, pnlRight, gbxMainRightTop);
                    argss.ResultAdapter = _uiResultPiece2;
                }
                catch (Exception ex)
                {
                    WinFunction.DealWithError(ex);
                }
            };
            if (ZalveZa.AppConfig.Settings.AllowDevConfig)
            {
                _ppQueryPiece2.CreateDevConfigMenu(new Control[] { grdFormulaPiece2 });
            }
            _ppQueryPiece2.OpenByConfig();
            mbIsLoadPiece2 = true;
        }
        #endregion
        #region GT公式
        /// <summary>
        /// Same steps as QueryMeterial, with type "4". The adapter receives no page mode, and
        /// SwitchPageMode does not touch grdGTFormula.
        /// </summary>
        private void QueryGTFormula()
        {
            if (mbIsLoadGTFormula)
            {
                return;
            }
            ZalveZa.BaseType.StringDict dict = new ZalveZa.BaseType.StringDict();
            dict.Add("_BizObjID", mBizObjID_GTFormula);
            dict.Add("_PageStatus", _pageStatus);
            dict.Add("BOMDoorHeaderID", mdBOMDoorHeaderID.ToString());
            dict.Add("BOMHeaderID", mdBOMHeaderID.ToString());
            dict.Add("BOMDoorFormulaType", "4");
            _ppQueryGTFormula = new T.CMCommonFormula_Query(dict, this.Controls);
            _ppQueryGTFormula.UIOpenResult += (senders, argss) =>
            {
                try
                {
                    _uiResultGTFormula = new t.CMCommonFormula_Result(this.grdGTFormula);

                    argss.ResultAdapter = _uiResultGTFormula;
                }
                catch (Exception ex)
                {
                    WinFunction.DealWithError(ex);
                }
            };
            if (ZalveZa.AppConfig.Settings.AllowDevConfig)
            {
                _ppQueryGTFormula.CreateDevConfigMenu(new Control[] { grdGTFormula });
            }
            _ppQueryGTFormula.OpenByConfig();
            mbIsLoadGTFormula = true;
        }
        #endregion
        #region 绘型图片
        private void BLSteelImageResult_TSShowMaxEvent(object sender, EventArgs e)
        {
            try
            {
                // ShowDialog blocks until the zoom window closes, and only then does the control
                // go back onto the tab page.
                new X.BLSteelImageValueContainer(_blSteelImageResult).ShowDialog();
                //放大窗口关闭后放回书签页
                tbSteelImage.Controls.Add(_blSteelImageResult);
                // Resets the flag on the control once it is back on the page.
                _blSteelImageResult.HiddenMaxLinkLine = false;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion
        #region 界面查询

        /// <summary>
        /// 
        /// </summary>
        public bool IsApproved
        {
            get
            {
                return mIsApproved;
            }
            set
            {
                // Switches six grids between read-only and editable, then forwards the value to
                // the SN result page and the steel-image list when they exist. grdFormulaPiece2 is
                // not included.
                mIsApproved = value;
                dgvFormula.ReadOnly = mIsApproved;
                grdGlass.ReadOnly = mIsApproved;
                grdOther.ReadOnly = mIsApproved;
                grdFormulaSpecial.ReadOnly = mIsApproved;
                dgvFormulaPiece.ReadOnly = mIsApproved;
                grdGTFormula.ReadOnly = mIsApproved;
                if (tssnFormula.resultPage != null)
                {
                    tssnFormula.resultPage.IsApproved = mIsApproved;
                }
                if (_bomSteelImage != null)
                {
                    _bomSteelImage.IsApproved = mIsApproved;
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public void DisposeGrid()
        {
            // Only sets IsApproved to true, which makes the grids read-only. It does not dispose
            // any control.
            IsApproved = true;
        }

        #endregion

        #region Dispose

        /// <summary>
        /// 
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // components is never assigned in this class, so only base.Dispose runs, and it
            // disposes the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region 代码生成区域 - 初始化组件

        /// <summary>
        /// 初始化组件
        /// </summary>
        private void InitializeComponent()
        {
            this.tbFomulaConstantPart = new System.Windows.Forms.TabControl();
            this.tpMeterial = new System.Windows.Forms.TabPage();
            this.dgvFormula = new ZalveZa.Controls.TSDataGridViewExt();
            this.tpGlass = new System.Windows.Forms.TabPage();
            this.grdGlass = new ZalveZa.Controls.TSDataGridViewExt();
            this.tpOther = new System.Windows.Forms.TabPage();
            this.grdOther = new ZalveZa.Controls.TSDataGridViewExt();
            this.tpGTFormula = new System.Windows.Forms.TabPage();
            this.grdGTFormula = new ZalveZa.Controls.TSDataGridViewExt();
            this.tpSpecial = new System.Windows.Forms.TabPage();
            this.grdFormulaSpecial = new ZalveZa.Controls.TSDataGridViewExt();
            this.tpFomulaPiece = new System.Windows.Forms.TabPage();
            this.dgvFormulaPiece = new ZalveZa.Controls.TSDataGridViewExt();
            this.tbSteelImage = new System.Windows.Forms.TabPage();
            this.tbSNFormula = new System.Windows.Forms.TabPage();
            this.tssnFormula = new TSSNFormula();
            this.tbFomulaConstantPiece = new System.Windows.Forms.TabPage();
            this.grdFormulaPiece2 = new ZalveZa.Controls.TSDataGridViewExt();
            this.pnlRight = new System.Windows.Forms.Panel();
            this.gbxMainRightTop = new System.Windows.Forms.GroupBox();
            this.gBoxInput = new System.Windows.Forms.GroupBox();
            this.txtFormula = new System.Windows.Forms.TextBox();
            this.gBoxFormula = new System.Windows.Forms.GroupBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtElseValue = new System.Windows.Forms.TextBox();
            this.grdFormula = new ZalveZa.Controls.TSDataGridViewExt();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnApplyToOther = new System.Windows.Forms.Button();
            this.tbFomulaConstantPart.SuspendLayout();
            this.tpMeterial.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFormula)).BeginInit();
            this.tpGlass.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdGlass)).BeginInit();
            this.tpOther.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdOther)).BeginInit();
            this.tpGTFormula.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdGTFormula)).BeginInit();
            this.tpSpecial.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdFormulaSpecial)).BeginInit();
            this.tpFomulaPiece.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFormulaPiece)).BeginInit();
            this.tbSNFormula.SuspendLayout();
            this.tbFomulaConstantPiece.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdFormulaPiece2)).BeginInit();
            this.pnlRight.SuspendLayout();
            this.gbxMainRightTop.SuspendLayout();
            this.gBoxInput.SuspendLayout();
            this.gBoxFormula.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdFormula)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbFomulaConstantPart
            // 
            this.tbFomulaConstantPart.AllowDrop = true;
            this.tbFomulaConstantPart.Controls.Add(this.tpMeterial);
            this.tbFomulaConstantPart.Controls.Add(this.tpGlass);
            this.tbFomulaConstantPart.Controls.Add(this.tpOther);
            this.tbFomulaConstantPart.Controls.Add(this.tpGTFormula);
            this.tbFomulaConstantPart.Controls.Add(this.tpSpecial);
            this.tbFomulaConstantPart.Controls.Add(this.tpFomulaPiece);
            this.tbFomulaConstantPart.Controls.Add(this.tbSteelImage);
            this.tbFomulaConstantPart.Controls.Add(this.tbSNFormula);
            this.tbFomulaConstantPart.Controls.Add(this.tbFomulaConstantPiece);
            this.tbFomulaConstantPart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbFomulaConstantPart.Location = new System.Drawing.Point(0, 0);
            this.tbFomulaConstantPart.Name = "tbFormula";
            this.tbFomulaConstantPart.SelectedIndex = 0;
            this.tbFomulaConstantPart.Size = new System.Drawing.Size(828, 288);
            this.tbFomulaConstantPart.TabIndex = 1;
            // 
            // tpMeterial
            // 
            this.tpMeterial.Controls.Add(this.dgvFormula);
            this.tpMeterial.Location = new System.Drawing.Point(4, 22);
            this.tpMeterial.Name = "tpMeterial";
            this.tpMeterial.Padding = new System.Windows.Forms.Padding(3);
            this.tpMeterial.Size = new System.Drawing.Size(820, 262);
            this.tpMeterial.TabIndex = 0;
            this.tpMeterial.Text = "铝材(型材)";
            this.tpMeterial.UseVisualStyleBackColor = true;
            // 
            // dgvFormula
            // 
            this.dgvFormula.AllowUserToDeleteRows = false;
            this.dgvFormula.AllowUserToOrderColumns = true;
            this.dgvFormula.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvFormula.IncludeNCodeForbidden = false;
            this.dgvFormula.Location = new System.Drawing.Point(3, 3);
            this.dgvFormula.Name = "grdMeterial";
            this.dgvFormula.ReadOnly = true;
            this.dgvFormula.RowTemplate.Height = 23;
            this.dgvFormula.Size = new System.Drawing.Size(814, 256);
            this.dgvFormula.TabIndex = 1;
            // 
            // tpGlass
            // 
            this.tpGlass.Controls.Add(this.grdGlass);
            this.tpGlass.Location = new System.Drawing.Point(4, 22);
            this.tpGlass.Name = "tpGlass";
            this.tpGlass.Padding = new System.Windows.Forms.Padding(3);
            this.tpGlass.Size = new System.Drawing.Size(820, 262);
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
            this.grdGlass.Size = new System.Drawing.Size(814, 256);
            this.grdGlass.TabIndex = 2;
            // 
            // tpOther
            // 
            this.tpOther.Controls.Add(this.grdOther);
            this.tpOther.Location = new System.Drawing.Point(4, 22);
            this.tpOther.Name = "tpOther";
            this.tpOther.Size = new System.Drawing.Size(820, 262);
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
            this.grdOther.Size = new System.Drawing.Size(820, 262);
            this.grdOther.TabIndex = 2;
            // 
            // tpGTFormula
            // 
            this.tpGTFormula.Controls.Add(this.grdGTFormula);
            this.tpGTFormula.Location = new System.Drawing.Point(4, 22);
            this.tpGTFormula.Name = "tpGTFormula";
            this.tpGTFormula.Padding = new System.Windows.Forms.Padding(3);
            this.tpGTFormula.Size = new System.Drawing.Size(820, 262);
            this.tpGTFormula.TabIndex = 5;
            this.tpGTFormula.Text = "格条公式";
            this.tpGTFormula.UseVisualStyleBackColor = true;
            // 
            // grdGTFormula
            // 
            this.grdGTFormula.AllowUserToDeleteRows = false;
            this.grdGTFormula.AllowUserToOrderColumns = true;
            this.grdGTFormula.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdGTFormula.IncludeNCodeForbidden = false;
            this.grdGTFormula.Location = new System.Drawing.Point(3, 3);
            this.grdGTFormula.Name = "grdGTFormula";
            this.grdGTFormula.ReadOnly = true;
            this.grdGTFormula.RowTemplate.Height = 23;
            this.grdGTFormula.Size = new System.Drawing.Size(814, 256);
            this.grdGTFormula.TabIndex = 3;
            // 
            // tpSpecial
            // 
            this.tpSpecial.Controls.Add(this.grdFormulaSpecial);
            this.tpSpecial.Location = new System.Drawing.Point(4, 22);
            this.tpSpecial.Name = "tpSpecial";
            this.tpSpecial.Size = new System.Drawing.Size(820, 262);
            this.tpSpecial.TabIndex = 3;
            this.tpSpecial.Text = "特殊公式(综合)";
            this.tpSpecial.UseVisualStyleBackColor = true;
            // 
            // grdFormulaSpecial
            // 
            this.grdFormulaSpecial.AllowUserToDeleteRows = false;
            this.grdFormulaSpecial.AllowUserToOrderColumns = true;
            this.grdFormulaSpecial.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdFormulaSpecial.IncludeNCodeForbidden = false;
            this.grdFormulaSpecial.Location = new System.Drawing.Point(0, 0);
            this.grdFormulaSpecial.Name = "grdSpecial";
            this.grdFormulaSpecial.ReadOnly = true;
            this.grdFormulaSpecial.RowTemplate.Height = 23;
            this.grdFormulaSpecial.Size = new System.Drawing.Size(820, 262);
            this.grdFormulaSpecial.TabIndex = 0;
            // 
            // tpFomulaPiece
            // 
            this.tpFomulaPiece.Controls.Add(this.dgvFormulaPiece);
            this.tpFomulaPiece.Location = new System.Drawing.Point(4, 22);
            this.tpFomulaPiece.Name = "tbFomulaPiece";
            this.tpFomulaPiece.Padding = new System.Windows.Forms.Padding(3);
            this.tpFomulaPiece.Size = new System.Drawing.Size(820, 262);
            this.tpFomulaPiece.TabIndex = 4;
            this.tpFomulaPiece.Text = "铝材(型材)公式块";
            this.tpFomulaPiece.UseVisualStyleBackColor = true;
            // 
            // dgvFormulaPiece
            // 
            this.dgvFormulaPiece.AllowUserToDeleteRows = false;
            this.dgvFormulaPiece.AllowUserToOrderColumns = true;
            this.dgvFormulaPiece.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvFormulaPiece.IncludeNCodeForbidden = false;
            this.dgvFormulaPiece.Location = new System.Drawing.Point(3, 3);
            this.dgvFormulaPiece.Name = "grdFormulaPiece";
            this.dgvFormulaPiece.ReadOnly = true;
            this.dgvFormulaPiece.RowTemplate.Height = 23;
            this.dgvFormulaPiece.Size = new System.Drawing.Size(814, 256);
            this.dgvFormulaPiece.TabIndex = 1;
            // 
            // tbSteelImage
            // 
            this.tbSteelImage.Location = new System.Drawing.Point(4, 22);
            this.tbSteelImage.Name = "tbSteelImage";
            this.tbSteelImage.Padding = new System.Windows.Forms.Padding(3);
            this.tbSteelImage.Size = new System.Drawing.Size(820, 262);
            this.tbSteelImage.TabIndex = 6;
            this.tbSteelImage.Text = "绘型轮廓公式预览";
            this.tbSteelImage.UseVisualStyleBackColor = true;
            // 
            // tbSNFormula
            // 
            this.tbSNFormula.Controls.Add(this.tssnFormula);
            this.tbSNFormula.Location = new System.Drawing.Point(4, 22);
            this.tbSNFormula.Name = "tbSNFormula";
            this.tbSNFormula.Size = new System.Drawing.Size(820, 262);
            this.tbSNFormula.TabIndex = 7;
            this.tbSNFormula.Text = "铝材(型材)SN公式";
            this.tbSNFormula.UseVisualStyleBackColor = true;
            // 
            // tssnFormula
            // 
            this.tssnFormula.Dock = System.Windows.Forms.DockStyle.Left;
            this.tssnFormula.Location = new System.Drawing.Point(0, 0);
            this.tssnFormula.Name = "tssnFormula";
            this.tssnFormula.Size = new System.Drawing.Size(267, 262);
            this.tssnFormula.TabIndex = 1;
            // 
            // tbFomulaConstantPiece
            // 
            this.tbFomulaConstantPiece.Controls.Add(this.grdFormulaPiece2);
            this.tbFomulaConstantPiece.Controls.Add(this.pnlRight);
            this.tbFomulaConstantPiece.Location = new System.Drawing.Point(4, 22);
            this.tbFomulaConstantPiece.Name = "tbFomulaConstantPiece";
            this.tbFomulaConstantPiece.Padding = new System.Windows.Forms.Padding(3);
            this.tbFomulaConstantPiece.Size = new System.Drawing.Size(820, 262);
            this.tbFomulaConstantPiece.TabIndex = 9;
            this.tbFomulaConstantPiece.Text = "";
            this.tbFomulaConstantPiece.UseVisualStyleBackColor = true;
            // 
            // grdFormulaPiece2
            // 
            this.grdFormulaPiece2.AllowUserToDeleteRows = false;
            this.grdFormulaPiece2.AllowUserToOrderColumns = true;
            this.grdFormulaPiece2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdFormulaPiece2.IncludeNCodeForbidden = false;
            this.grdFormulaPiece2.Location = new System.Drawing.Point(3, 3);
            this.grdFormulaPiece2.Name = "grdFormulaPiece2";
            this.grdFormulaPiece2.ReadOnly = true;
            this.grdFormulaPiece2.RowTemplate.Height = 23;
            this.grdFormulaPiece2.Size = new System.Drawing.Size(464, 256);
            this.grdFormulaPiece2.TabIndex = 4;
            // 
            // pnlRight
            // 
            this.pnlRight.Controls.Add(this.gbxMainRightTop);
            this.pnlRight.Controls.Add(this.groupBox1);
            this.pnlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlRight.Location = new System.Drawing.Point(467, 3);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Size = new System.Drawing.Size(350, 256);
            this.pnlRight.TabIndex = 3;
            // 
            // gbxMainRightTop
            // 
            this.gbxMainRightTop.Controls.Add(this.gBoxInput);
            this.gbxMainRightTop.Controls.Add(this.gBoxFormula);
            this.gbxMainRightTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbxMainRightTop.Location = new System.Drawing.Point(0, 0);
            this.gbxMainRightTop.Name = "gbxMainRightTop";
            this.gbxMainRightTop.Size = new System.Drawing.Size(350, 195);
            this.gbxMainRightTop.TabIndex = 1;
            this.gbxMainRightTop.TabStop = false;
            // 
            // gBoxInput
            // 
            this.gBoxInput.Controls.Add(this.txtFormula);
            this.gBoxInput.Location = new System.Drawing.Point(6, 3);
            this.gBoxInput.Name = "gBoxInput";
            this.gBoxInput.Size = new System.Drawing.Size(62, 42);
            this.gBoxInput.TabIndex = 7;
            this.gBoxInput.TabStop = false;
            this.gBoxInput.Text = "";
            this.gBoxInput.Visible = false;
            // 
            // txtFormula
            // 
            this.txtFormula.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtFormula.Location = new System.Drawing.Point(3, 17);
            this.txtFormula.Multiline = true;
            this.txtFormula.Name = "txtFormula";
            this.txtFormula.Size = new System.Drawing.Size(56, 22);
            this.txtFormula.TabIndex = 0;
            // 
            // gBoxFormula
            // 
            this.gBoxFormula.Controls.Add(this.groupBox5);
            this.gBoxFormula.Controls.Add(this.grdFormula);
            this.gBoxFormula.Location = new System.Drawing.Point(82, 20);
            this.gBoxFormula.Name = "gBoxFormula";
            this.gBoxFormula.Size = new System.Drawing.Size(248, 158);
            this.gBoxFormula.TabIndex = 6;
            this.gBoxFormula.TabStop = false;
            this.gBoxFormula.Text = "";
            this.gBoxFormula.Visible = false;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.label1);
            this.groupBox5.Controls.Add(this.txtElseValue);
            this.groupBox5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox5.Location = new System.Drawing.Point(3, 102);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(242, 53);
            this.groupBox5.TabIndex = 6;
            this.groupBox5.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(72, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(137, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "";
            // 
            // txtElseValue
            // 
            this.txtElseValue.Location = new System.Drawing.Point(221, 22);
            this.txtElseValue.Name = "txtElseValue";
            this.txtElseValue.Size = new System.Drawing.Size(100, 21);
            this.txtElseValue.TabIndex = 0;
            // 
            // grdFormula
            // 
            this.grdFormula.AllowUserToDeleteRows = false;
            this.grdFormula.AllowUserToOrderColumns = true;
            this.grdFormula.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdFormula.IncludeNCodeForbidden = false;
            this.grdFormula.Location = new System.Drawing.Point(3, 17);
            this.grdFormula.Name = "grdFormula";
            this.grdFormula.ReadOnly = true;
            this.grdFormula.RowTemplate.Height = 23;
            this.grdFormula.Size = new System.Drawing.Size(242, 138);
            this.grdFormula.TabIndex = 5;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnSave);
            this.groupBox1.Controls.Add(this.btnApplyToOther);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox1.Location = new System.Drawing.Point(0, 195);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(350, 61);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Visible = false;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(173, 19);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(62, 23);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "";
            this.btnSave.UseVisualStyleBackColor = true;
            // 
            // btnApplyToOther
            // 
            this.btnApplyToOther.Location = new System.Drawing.Point(56, 19);
            this.btnApplyToOther.Name = "btnApplyToOther";
            this.btnApplyToOther.Size = new System.Drawing.Size(111, 23);
            this.btnApplyToOther.TabIndex = 1;
            this.btnApplyToOther.Text = "";
            this.btnApplyToOther.UseVisualStyleBackColor = true;
            // 
            // TSTabFormula
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tbFomulaConstantPart);
            this.Name = "TSTabFormula";
            this.Size = new System.Drawing.Size(828, 288);
            this.tbFomulaConstantPart.ResumeLayout(false);
            this.tpMeterial.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvFormula)).EndInit();
            this.tpGlass.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdGlass)).EndInit();
            this.tpOther.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdOther)).EndInit();
            this.tpGTFormula.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdGTFormula)).EndInit();
            this.tpSpecial.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdFormulaSpecial)).EndInit();
            this.tpFomulaPiece.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvFormulaPiece)).EndInit();
            this.tbSNFormula.ResumeLayout(false);
            this.tbFomulaConstantPiece.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdFormulaPiece2)).EndInit();
            this.pnlRight.ResumeLayout(false);
            this.gbxMainRightTop.ResumeLayout(false);
            this.gBoxInput.ResumeLayout(false);
            this.gBoxInput.PerformLayout();
            this.gBoxFormula.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdFormula)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region 代码生成区域 - 组件设计声明
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The TabPages collection of this control decides which tabs exist. The constructor,
        /// InitFoumula and timer step 4 all test or change it.
        /// </summary>
        private System.Windows.Forms.TabControl tbFomulaConstantPart;
        private System.Windows.Forms.TabPage tpMeterial;
        private ZalveZa.Controls.TSDataGridViewExt dgvFormula;
        private System.Windows.Forms.TabPage tpGlass;
        private ZalveZa.Controls.TSDataGridViewExt grdGlass;
        private System.Windows.Forms.TabPage tpOther;
        private ZalveZa.Controls.TSDataGridViewExt grdOther;
        private System.Windows.Forms.TabPage tpGTFormula;
        private ZalveZa.Controls.TSDataGridViewExt grdGTFormula;
        private System.Windows.Forms.TabPage tpSpecial;
        private ZalveZa.Controls.TSDataGridViewExt grdFormulaSpecial;
        private System.Windows.Forms.TabPage tpFomulaPiece;
        private ZalveZa.Controls.TSDataGridViewExt dgvFormulaPiece;
        private System.Windows.Forms.TabPage tbSteelImage;
        private System.Windows.Forms.TabPage tbSNFormula;
        /// <summary>
        /// Owns the SN formula grid. Timer step 5, PerformAllQuery, MultiSubmitDetail and
        /// IsApproved call it directly.
        /// </summary>
        private TSSNFormula tssnFormula;
        private System.Windows.Forms.TabPage tbFomulaConstantPiece;
        /// <summary>
        /// Bound only through QueryFomulaPiece2. It has no caption handler and is not covered by
        /// IsApproved.
        /// </summary>
        private ZalveZa.Controls.TSDataGridViewExt grdFormulaPiece2;
        /// <summary>
        /// Handed to the formula-block adapter together with gbxMainRightTop. The group boxes
        /// inside start hidden.
        /// </summary>
        private System.Windows.Forms.Panel pnlRight;
        private System.Windows.Forms.GroupBox gbxMainRightTop;
        private System.Windows.Forms.GroupBox gBoxInput;
        private System.Windows.Forms.TextBox txtFormula;
        private System.Windows.Forms.GroupBox gBoxFormula;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtElseValue;
        private ZalveZa.Controls.TSDataGridViewExt grdFormula;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnApplyToOther;
        #endregion
    }

}
