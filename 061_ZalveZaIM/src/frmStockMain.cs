/*
 * Shows stock for whichever of MeterialItem, GlassItem or FittingsItem is selected, with a
 * criteria panel on top and a result grid below, in single or twain layout according to
 * EDimenType. Assigning SelectedItemButtonType clears the criteria, builds that type's grid and
 * query object through its Load method, then re-lays the panel and restores the criteria last
 * saved for that type. The query button copies editor values into the query filters, calls the
 * Load method again and saves the values in a StockMainControlsInfo snapshot per type. Each Load
 * method only opens its query on the first call and runs it from the second call on; the result
 * adapters created in the UIOpenResult handlers are what GetSelectedItem reads. The clear-zero,
 * delete, hide and hide-list buttons pass the item type or the selected rows to server procedures
 * or a dialog page, and all but clear-zero then re-run the query.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.UIControl;
using ZalveZa.UIBase;
using ZalveZa.Presentation;
using ZalveZa.Controls;
using ZalveZa.BaseType;
using ZalveZa.Adapter;
using ZalveZa.IAdapter;
using ZalveZa.IUI;
using ZalveZa.Styles;
using ZalveZa.IM.Presentation;
using ZalveZa.IM.Adapter;
using ZalveZa.IM.Enums;
using ZalveZa.Data;
using CYSAREX.Data.Contants;
using ZalveZa.Helper;
using ZalveZa.IM.IEventArgs;
using ZalveZa.AppShop;

namespace ZalveZa.IM
{
    public partial class frmStockMain : Form
    {
        #region 事件定义
        /// <summary>
        /// 表格选择项更改时发生
        /// </summary>
        public event EventHandler GrdSelectionChanged;

        /// <summary>
        /// 表格单元格格式化时发生
        /// </summary>
        public event DataGridViewCellFormattingEventHandler GrdCellFormatting;
        #endregion

        #region 属性定义
        /// <summary>
        /// Public result grids are created lazily by LoadMeterialData, LoadGlassData and
        /// LoadFittingData and stay null until then, which is why SwitchDisplayType checks each one
        /// before using it.
        /// </summary>
        public TSDataGridViewExt grdMeterialSingle;
        public TSDataGridViewExt grdMeterialTwain;
        public TSDataGridViewExt grdGlassSingle;
        /// <summary>
        /// Handed to the twain glass result adapter in GlassTwainQuery_UIOpenResult;
        /// SwitchDisplayType only sends it back when it is not null.
        /// </summary>
        private TSDataGridViewExt grdGlassTwain;
        public TSDataGridViewExt grdFittingSingle;
        // 型材查询是否已打开
        private bool mbMeterialQueryOpened;
        // 玻璃查询是否已打开
        private bool mbGlassQueryOpened;
        // 配件查询是否已打开
        private bool mbFittingQueryOpened;
        // 是否第一次加载 型材表格
        public bool mbMeretialFristLoad;
        // 是否第一次加载 玻璃表格
        public bool mbGlassFirstLoad = true;
        // 是否第一次加载 配件表格
        public bool mbFittingFirstLoad = true;
        // 上次选择的单品
        private ItemButtonType? mPreItemType = null;
        // 上次查询的数据类型
        StockMainControlsInfo mMeterialInfo;
        /// <summary>
        /// Per-type snapshots of the criteria used by the last query button press, saved by
        /// mPerformBtnQuery. RestoreQueryValues writes them back into the editors and
        /// GetSelectedItem passes their StockStatus on. Each stays null until its type has been
        /// queried once.
        /// </summary>
        StockMainControlsInfo mGlassInfo;
        StockMainControlsInfo mFittingInfo;
        // 选中的类型 型材、玻璃、配件
        private ItemButtonType mEItemButtonType;

        /// <summary>
        /// Current item type. Assigning it clears criteria when the type differs from the current
        /// one, loads data when it differs from the previous assignment, and re-lays the criteria
        /// panel on every assignment, even of the same value.
        /// </summary>
        internal ItemButtonType SelectedItemButtonType
        {
            get { return mEItemButtonType; }
            set
            {
                // 清空查询条件
                this.ClearQueryControls(value);
                // ClearQueryControls compares its argument with SelectedItemButtonType, so it has
                // to run while the field still holds the old type; with these two steps swapped it
                // would see no change and clear nothing.
                this.mEItemButtonType = value;
                // 是否切换了单品
                bool bChanged = this.mEItemButtonType != this.mPreItemType;

                // 型材
                if (this.mEItemButtonType == ItemButtonType.MeterialItem && bChanged)
                {
                    // Reached only on a real switch; mPreItemType starts null, so the very first
                    // assignment always lands here. The captions of the three shared editors are
                    // blanked before the type's data is loaded.
                    this.tseMeterialSeriesNCode.Caption = "";
                    this.tItemNCode.Caption = "";
                    this.tItemNCodeName.Caption = "";
                    // bChanged is true here, so LoadMeterialData skips PerformQuery and only
                    // builds or opens what is missing; the grid keeps its previous results until
                    // the query button runs.
                    this.LoadMeterialData(bChanged);
                }
                // 玻璃
                else if (this.mEItemButtonType == ItemButtonType.GlassItem && bChanged)
                {
                    this.tseMeterialSeriesNCode.Caption = "";
                    this.tItemNCode.Caption = "";
                    this.tItemNCodeName.Caption = "";
                    this.LoadGlassData(bChanged);
                }
                // 配件
                else if (this.mEItemButtonType == ItemButtonType.FittingsItem && bChanged)
                {
                    this.tseMeterialSeriesNCode.Caption = "";
                    this.tItemNCode.Caption = "";
                    this.tItemNCodeName.Caption = "";
                    this.LoadFittingData(bChanged);
                }

                // Runs on every assignment, changed or not, and through LayoutQueryControls also
                // restores the saved criteria for the new type.
                this.LayoutQueryControls();
                // Recorded last so the next assignment compares against this value;
                // RefreshSelectedItemButtonType relies on it to re-lay the panel without
                // reloading.
                mPreItemType = value;
            }
        }


        /// <summary>
        /// Single or twain layout. Setting it rebuilds nothing by itself; the Load methods,
        /// SwitchDisplayType, SwitchDisplayData, GetSelectedItem and LayoutQueryControls read it
        /// when they next run.
        /// </summary>
        private DimenType mEDimenType;
        /// <summary>
        /// 查询类型
        /// </summary>
        public DimenType EDimenType
        {
            get { return mEDimenType; }
            set { mEDimenType = value; }
        }
        /// <summary>
        /// Read only by SwitchDisplayData, which hands it to the twain result adapters; single
        /// layouts ignore it.
        /// </summary>
        private CellValueType mCellValueType;
        /// <summary>
        /// 数量类型
        /// </summary>
        public CellValueType ECellValueType
        {
            get { return mCellValueType; }
            set { mCellValueType = value; }
        }

        #endregion
        #region 主控区
        /// <summary>
        /// 初始化物料名称下拉列
        /// </summary>
        private void InitControlsForMetial()
        {
            (this.tItemNCodeName.ListColumns as List<string>).Clear();
            // Leaves NCodeName as the only list column of the item-name prompt; the cast expects
            // ListColumns to be a List<string>.
            this.tItemNCodeName.ListColumns.Add("NCodeName");
        }

        /// <summary>
        /// 设置色号筛选数据
        /// </summary>
        /// <param name="strStockStatus"></param>
        /// <returns></returns>
        private DataView GetCodeData(string strStockStatus)
        {
            // Runs server view query 18700 filtered on FieldName. Single quotes are doubled so the
            // value stays inside the literal: a'b becomes FieldName='a''b'. A null status is
            // treated as an empty value.
            return (System.Data.DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(18700, "FieldName='" + (strStockStatus ?? "").Replace("'", "''") + "'");
        }

        /// <summary>
        /// Builds the designer controls, applies the style, sets the list columns of the prompt
        /// editors and hooks the filters that narrow the series and warehouse prompt lists to the
        /// current item type.
        /// </summary>
        public frmStockMain()
        {
            this.InitializeComponent();
            // Applies the application background colour on top of the designer settings.
            this.TSStyleChanged();

            (this.tseMeterialSeriesNCode.ListColumns as List<string>).Clear();
            // Clearing first leaves exactly one list column in each prompt: fTVItemName for the
            // series, ConstText for the stock status.
            this.tseMeterialSeriesNCode.ListColumns.Add("fTVItemName");
            (this.tseStockStatus.ListColumns as List<string>).Clear();
            this.tseStockStatus.ListColumns.Add("ConstText");

            // Each time the series prompt opens, its DataView is narrowed to leaf rows of the
            // class for the current item type plus rows whose class id is null; for any other type
            // the previous filter stays. A DataSource that is not a DataView makes the cast yield
            // null, and the resulting exception goes to DealWithError.
            this.tseMeterialSeriesNCode.PromptClick += (sender, e) =>
            {
                try
                {
                    if (this.tseMeterialSeriesNCode.DataSource != null)
                    {
                        if (this.SelectedItemButtonType == ItemButtonType.MeterialItem)
                        {
                            (this.tseMeterialSeriesNCode.DataSource as DataView).RowFilter = "(NCodeIsLeaf = 1 and fTVNCodeClassID=2061) or fTVNCodeClassID is null";
                        }
                        else if (this.SelectedItemButtonType == ItemButtonType.GlassItem)
                        {
                            (this.tseMeterialSeriesNCode.DataSource as DataView).RowFilter = "(NCodeIsLeaf = 1 and fTVNCodeClassID=2068) or fTVNCodeClassID is null";
                        }
                        else if (this.SelectedItemButtonType == ItemButtonType.FittingsItem)
                        {
                            (this.tseMeterialSeriesNCode.DataSource as DataView).RowFilter = "(NCodeIsLeaf = 1 and fTVNCodeClassID=2067) or fTVNCodeClassID is null";
                        }
                    }
                }
                catch (Exception ex)
                {
                    WinFunction.DealWithError(ex);
                }
            };

            (tseWarehouse.ListColumns as List<string>).Clear();
            this.tseWarehouse.ListColumns.Add("NCodeName");
            // Warehouse rows are limited by WarehouseItemType: 0 for MeterialItem, 1 for
            // GlassItem, 2 for FittingsItem, always keeping rows with a null NCodeItemID. The
            // filter is applied when the prompt's business object is created.
            tseWarehouse.PromptBizObjCreated += (sender, e) =>
            {
                try
                {
                    if (this.tseWarehouse.DataSource != null)
                    {
                        if (this.SelectedItemButtonType == ItemButtonType.MeterialItem)
                        {
                            (this.tseWarehouse.DataSource as DataView).RowFilter = "WarehouseItemType=0 or NCodeItemID is null";
                        }
                        else if (this.SelectedItemButtonType == ItemButtonType.GlassItem)
                        {
                            (this.tseWarehouse.DataSource as DataView).RowFilter = "WarehouseItemType=1 or NCodeItemID is null";
                        }
                        else if (this.SelectedItemButtonType == ItemButtonType.FittingsItem)
                        {
                            (this.tseWarehouse.DataSource as DataView).RowFilter = "WarehouseItemType=2 or NCodeItemID is null";
                        }
                    }
                }
                catch (Exception ex)
                {
                    WinFunction.DealWithError(ex);
                }
            };
            // The same filter is applied again to each new DataSource; without this, a freshly
            // assigned DataView would list warehouses of every type.
            this.tseWarehouse.DataSourceChanged += (sender, e) =>
            {
                try
                {
                    if (this.tseWarehouse.DataSource != null)
                    {
                        if (this.SelectedItemButtonType == ItemButtonType.MeterialItem)
                        {
                            (this.tseWarehouse.DataSource as DataView).RowFilter = "WarehouseItemType=0 or NCodeItemID is null";
                        }
                        else if (this.SelectedItemButtonType == ItemButtonType.GlassItem)
                        {
                            (this.tseWarehouse.DataSource as DataView).RowFilter = "WarehouseItemType=1 or NCodeItemID is null";
                        }
                        else if (this.SelectedItemButtonType == ItemButtonType.FittingsItem)
                        {
                            (this.tseWarehouse.DataSource as DataView).RowFilter = "WarehouseItemType=2 or NCodeItemID is null";
                        }
                    }
                }
                catch (Exception ex)
                {
                    WinFunction.DealWithError(ex);
                }
            };

            // 简易版不显示库存状态
            if (ApplicationPermission.App_SimpleBill)
            {
                this.tseStockStatus.Visible = false;
            }
        }

        /// <summary>
        /// 界面样式改变
        /// </summary>
        public void TSStyleChanged()
        {
            // Also callable from outside after the style changes; it only sets the form's
            // background from CustomStyle.ColorAppBack.
            Color artColor = CustomStyle.ColorAppBack;
            this.BackColor = artColor;
        }

        /// <summary>
        /// 重新应用当前单品
        /// </summary>
        internal void RefreshSelectedItemButtonType()
        {
            // Reassigning the current value runs the setter. Once a type has been set there is no
            // clearing and no reload, because the value equals both the current type and
            // mPreItemType, but the panel is re-laid and the saved criteria restored.
            this.SelectedItemButtonType = this.mEItemButtonType;
        }
        #endregion

        #region 数据加载
        /// <summary>
        /// 加载型材数据，切换单品时beItemButtonType为true，此时不重新查询单向数据
        /// </summary>
        public void LoadMeterialData(bool beItemButtonType = false)
        {
            // Called with true from the type setter and with false from mPerformBtnQuery.
            StringDict sDict;
            // 单向表格
            if (null == this.grdMeterialSingle && this.EDimenType == DimenType.SingleDimenType)
            {
                // Grids are created only for the active layout, so the twain grid stays null until
                // a load runs in twain layout. Both grids relay MouseUp as a selection change and
                // forward CellFormatting to the form's public events.
                this.grdMeterialSingle = new TSDataGridViewExt();
                this.grdMeterialSingle.MouseUp += new MouseEventHandler(this.OnGrdSelectionChanged);
                this.grdMeterialSingle.CellFormatting += new DataGridViewCellFormattingEventHandler(this.OnGrdCellFormatting);
            }
            // 双向表格
            if (null == this.grdMeterialTwain && this.EDimenType == DimenType.TwainDimenType)
            {
                this.grdMeterialTwain = new TSDataGridViewExt();
                this.grdMeterialTwain.MouseUp += new MouseEventHandler(this.OnGrdSelectionChanged);
                this.grdMeterialTwain.CellFormatting += new DataGridViewCellFormattingEventHandler(this.OnGrdCellFormatting);
            }

            // sDict is rebuilt before each query is created, so the two queries never share keys.
            sDict = new StringDict();
            // The single query is built once, in single layout only, with business object id 10145
            // and page status _Add, and is bound to this form's Controls.
            if (null == mMeterialQuery && this.EDimenType == DimenType.SingleDimenType)
            {
                sDict.Add("_BizObjID", "10145");
                sDict.Add("_PageStatus", "_Add");
                mMeterialQuery = new IMStockBillManagerMeterial_Query(sDict, this.Controls);
                // Seeded from the checkbox, which starts checked; refreshed again before every
                // later run.
                mMeterialQuery.DisplayZeroStock = this.chbDisplayZeroStock.Checked;
                // 绑定查询结果事件
                mMeterialQuery.UIOpenResult += (sender, e) =>
                {
                    try
                    {
                        // The result adapter is bound to grdMeterialSingle and kept in
                        // mMeterialQuery1, which GetSelectedItem and GetSelectedItems read.
                        mMeterialQuery1 = new IMStockBillManagerMeterial_Result(this.grdMeterialSingle);
                        e.ResultAdapter = mMeterialQuery1;
                    }
                    catch (System.Exception exc)
                    {
                        WinFunction.DealWithError(exc);
                    }
                };
                mMeterialQuery.UIOpenFilter += (sender, e) =>
                {
                    try
                    {
                        // A criteria page with a grid adapter is supplied only while the query has
                        // none, so reopening the filter reuses the existing criteria.
                        if ((sender as IMStockBillManagerMeterial_Query).AdapterCriteria == null)
                        {
                            e.CriteriaPage = new UICriteria();
                            e.CriteriaAdapter = (IAdapterCriteria)e.CriteriaPage.CreateAdapter(typeof(AdapterCriteriaGrid));
                        }
                    }
                    catch (System.Exception exc)
                    {
                        WinFunction.DealWithError(exc);
                    }
                };
                // With developer configuration enabled, a config menu is attached to the single
                // grid.
                if (ZalveZa.AppConfig.Settings.AllowDevConfig)
                {
                    mMeterialQuery.CreateDevConfigMenu(new Control[] { this.grdMeterialSingle });
                }
                // mbMeretialFristLoad starts false, unlike the glass and fitting flags, so the
                // series filter is preset to "0" here only if a caller sets the public flag first;
                // it is cleared after one use.
                if (mbMeretialFristLoad)
                {
                    mMeterialQuery.MeterialSeriesNCodeNameFilter = "0";
                    mbMeretialFristLoad = false;
                }
                // Opens the query with the preset filters; because of the early return below, the
                // first call never reaches PerformQuery.
                mMeterialQuery.OpenByConfig();
            }

            // Twain query, id 10146, created once in twain layout. It takes its DVDataSource from
            // the single query's DTDataSource, so the single query has to exist already, which is
            // the case when an earlier load ran in single layout.
            if (null == mMeterialTwainQuery && this.EDimenType == DimenType.TwainDimenType)
            {
                sDict = new StringDict();
                sDict.Add("_BizObjID", "10146");
                sDict.Add("_PageStatus", "_Add");
                mMeterialTwainQuery = new IMStockBillManagerMeterialTwain_Query(sDict, this.Controls);
                mMeterialTwainQuery.DisplayZeroStock = this.chbDisplayZeroStock.Checked;
                mMeterialTwainQuery.DVDataSource = (DataView)this.mMeterialQuery.DTDataSource;
                // 绑定查询结果事件
                mMeterialTwainQuery.UIOpenResult += (sender, e) =>
                {
                    try
                    {
                        mTwainQuery = new IMStockBillManagerMeterialTwain_Result(this.grdMeterialTwain);
                        e.ResultAdapter = mTwainQuery;
                    }
                    catch (System.Exception exc)
                    {
                        WinFunction.DealWithError(exc);
                    }
                };
                if (ZalveZa.AppConfig.Settings.AllowDevConfig)
                {
                    mMeterialTwainQuery.CreateDevConfigMenu(new Control[] { this.grdMeterialTwain });
                }
                // Opened in the same call that creates it.
                mMeterialTwainQuery.OpenByConfig();
            }

            // 第一次只打开查询
            if (!mbMeterialQueryOpened)
            {
                // The first call in the form's life only opens the query; later calls refresh
                // DisplayZeroStock and run it. Example: selecting MeterialItem opens it, and the
                // first query button press then reaches PerformQuery.
                mbMeterialQueryOpened = true;
                return;
            }

            mMeterialQuery.DisplayZeroStock = this.chbDisplayZeroStock.Checked;
            // Skipped when called during a type switch, so the grid keeps its last results.
            if (!beItemButtonType)
            {
                mMeterialQuery.PerformQuery();
            }
            if (mMeterialTwainQuery != null && this.EDimenType == DimenType.TwainDimenType)
            {
                // Before each twain run, the twain query is pointed at the single query's current
                // data, its zero-stock flag is refreshed and its series filter is set to "0",
                // replacing whatever mPerformBtnQuery copied in. This also runs during a type
                // switch.
                mMeterialTwainQuery.DVDataSource = (DataView)this.mMeterialQuery.DTDataSource;
                mMeterialTwainQuery.DisplayZeroStock = this.chbDisplayZeroStock.Checked;
                mMeterialTwainQuery.MeterialSeriesNCodeNameFilter = "0";
                mMeterialTwainQuery.PerformQuery();
            }
        }

        /// <summary>
        /// 显示选择的玻璃数据 显示零 没库的数据
        /// </summary>
        /// <param name="beItemButtonType"></param>
        private void LoadGlassData(bool beItemButtonType = false)
        {
            StringDict sDict;
            // Glass always uses a single grid, whatever EDimenType is.
            if (null == this.grdGlassSingle)
            {
                this.grdGlassSingle = new TSDataGridViewExt();
                this.grdGlassSingle.MouseUp += new MouseEventHandler(this.OnGrdSelectionChanged);
                this.grdGlassSingle.CellFormatting += new DataGridViewCellFormattingEventHandler(this.OnGrdCellFormatting);
            }

            sDict = new StringDict();
            // Built once with id 10153, with the same wiring as the single MeterialItem query:
            // result adapter kept in mGlassQuery1, a criteria page only when none exists, and an
            // optional dev-config menu.
            if (null == mGlassQuery)
            {
                sDict.Add("_BizObjID", "10153");
                sDict.Add("_PageStatus", "_Add");
                mGlassQuery = new IMStockBillManagerGlass_Query(sDict, this.Controls);
                mGlassQuery.DisplayZeroStock = this.chbDisplayZeroStock.Checked;
                // 绑定查询结果事件
                mGlassQuery.UIOpenResult += (sender, e) =>
                {
                    try
                    {
                        mGlassQuery1 = new IMStockBillManagerGlass_Result(this.grdGlassSingle);
                        e.ResultAdapter = mGlassQuery1;
                    }
                    catch (System.Exception exc)
                    {
                        WinFunction.DealWithError(exc);
                    }
                };
                mGlassQuery.UIOpenFilter += (sender, e) =>
                {
                    try
                    {
                        IMStockBillManagerGlass_Query adap = (sender as IMStockBillManagerGlass_Query);
                        if (adap.AdapterCriteria == null)
                        {
                            e.CriteriaPage = new UICriteria();
                            e.CriteriaAdapter = (IAdapterCriteria)e.CriteriaPage.CreateAdapter(typeof(AdapterCriteriaGrid));
                        }
                    }
                    catch (System.Exception exc)
                    {
                        WinFunction.DealWithError(exc);
                    }
                };
                if (ZalveZa.AppConfig.Settings.AllowDevConfig)
                {
                    mGlassQuery.CreateDevConfigMenu(new Control[] { this.grdGlassSingle });
                }
                // The glass flag starts true, so the first build presets the series filter to "0"
                // and clears the flag.
                if (mbGlassFirstLoad)
                {
                    mGlassQuery.MeterialSeriesNCodeNameFilter = "0";
                    mbGlassFirstLoad = false;
                }
                mGlassQuery.OpenByConfig();
            }

            // 第一次只打开查询
            if (!mbGlassQueryOpened)
            {
                // Same open-first, query-later rule as LoadMeterialData, tracked by its own flag.
                mbGlassQueryOpened = true;
                return;
            }

            mGlassQuery.DisplayZeroStock = this.chbDisplayZeroStock.Checked;
            if (!beItemButtonType)
            {
                mGlassQuery.PerformQuery();
            }
        }

        /// <summary>
        /// 双向玻璃查询结果
        /// </summary>
        private void GlassTwainQuery_UIOpenResult(object sender, UIOpenResultEventArgs e)
        {
            try
            {
                // Binds the twain glass result adapter to grdGlassTwain and stores it in
                // mGlassTwainQuery1, the adapter that SwitchDisplayData and GetSelectedItem use
                // for GlassItem in twain layout. Errors are reported, not thrown back to the
                // query.
                mGlassTwainQuery1 = new IMStockBillManagerGlassTwain_Result(this.grdGlassTwain);
                e.ResultAdapter = mGlassTwainQuery1;
            }
            catch (System.Exception exc)
            {
                WinFunction.DealWithError(exc);
            }
        }

        /// <summary>
        /// 显示选择的配件数据
        /// </summary>
        /// <param name="beItemButtonType"></param>
        private void LoadFittingData(bool beItemButtonType = false)
        {
            StringDict sDict;
            // Fittings only have a single grid.
            if (null == this.grdFittingSingle)
            {
                this.grdFittingSingle = new TSDataGridViewExt();
                this.grdFittingSingle.MouseUp += new MouseEventHandler(this.OnGrdSelectionChanged);
                this.grdFittingSingle.CellFormatting += new DataGridViewCellFormattingEventHandler(this.OnGrdCellFormatting);
            }

            sDict = new StringDict();
            // Built once with id 10163; its result adapter goes into mProQuery2, which
            // GetSelectedItem uses for every FittingsItem selection.
            if (mFittingQuery == null)
            {
                sDict.Add("_BizObjID", "10163");
                sDict.Add("_PageStatus", "_Add");
                mFittingQuery = new IMStockBillManagerFitting_Query(sDict, this.Controls);
                mFittingQuery.DisplayZeroStock = this.chbDisplayZeroStock.Checked;
                // 绑定查询结果事件
                mFittingQuery.UIOpenResult += (sender, e) =>
                {
                    try
                    {
                        mProQuery2 = new IMStockBillManagerFitting_Result(this.grdFittingSingle);
                        e.ResultAdapter = mProQuery2;
                    }
                    catch (System.Exception exc)
                    {
                        WinFunction.DealWithError(exc);
                    }
                };

                mFittingQuery.UIOpenFilter += (sender, e) =>
                {
                    try
                    {
                        IMStockBillManagerFitting_Query adap = (sender as IMStockBillManagerFitting_Query);
                        if (adap.AdapterCriteria == null)
                        {
                            e.CriteriaPage = new UICriteria();
                            e.CriteriaAdapter = (IAdapterCriteria)e.CriteriaPage.CreateAdapter(typeof(AdapterCriteriaGrid));
                        }
                    }
                    catch (System.Exception exc)
                    {
                        WinFunction.DealWithError(exc);
                    }
                };
                if (ZalveZa.AppConfig.Settings.AllowDevConfig)
                {
                    mFittingQuery.CreateDevConfigMenu(new Control[] { this.grdFittingSingle });
                }
                if (mbFittingFirstLoad)
                {
                    mFittingQuery.MeterialSeriesNCodeNameFilter = "0";
                    mbFittingFirstLoad = false;
                }
                mFittingQuery.OpenByConfig();
            }

            // 第一次只打开查询
            if (!mbFittingQueryOpened)
            {
                // Same open-first rule as the other loads, with its own flag.
                mbFittingQueryOpened = true;
                return;
            }

            this.mFittingQuery.DisplayZeroStock = this.chbDisplayZeroStock.Checked;
            if (!beItemButtonType)
            {
                mFittingQuery.PerformQuery();
            }
        }
        #endregion

        #region 绑定表格
        /// <summary>
        /// 表格单元格格式化事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnGrdCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                // Forwards every cell of every result grid to the public GrdCellFormatting event;
                // an exception in a subscriber is shown through DealWithError instead of escaping
                // the grid's formatting.
                if (this.GrdCellFormatting != null)
                {
                    this.GrdCellFormatting(sender, e);
                }
            }
            catch (System.Exception exc)
            {
                WinFunction.DealWithError(exc);
            }
        }

        /// <summary>
        /// 表格选择项更改事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnGrdSelectionChanged(object sender, MouseEventArgs e)
        {
            try
            {
                // Fires on MouseUp over a grid, not on an actual selection change, so it also
                // fires on clicks that leave the selection unchanged.
                if (this.GrdSelectionChanged != null)
                {
                    // Subscribers receive null EventArgs, so they can take nothing from e and have
                    // to query the selection themselves.
                    this.GrdSelectionChanged(sender, null);
                }
            }
            catch (System.Exception exc)
            {
                WinFunction.DealWithError(exc);
            }
        }
        #endregion
        #region 主控区控制
        /// <summary>
        /// 切换显示单双向表格
        /// </summary>
        public void SwitchDisplayType()
        {
            // 型材
            if (this.SelectedItemButtonType == ItemButtonType.MeterialItem)
            {
                // For MeterialItem, every grid of the other types is sent back before the chosen
                // one is raised. The checkbox text is blanked in each branch.
                this.chbDisplayZeroStock.Text = "";
                if (this.grdGlassSingle != null)
                {
                    this.grdGlassSingle.SendToBack();
                }
                if (this.grdGlassTwain != null)
                {
                    this.grdGlassTwain.SendToBack();
                }
                if (this.grdFittingSingle != null)
                {
                    this.grdFittingSingle.SendToBack();
                }

                // 单向
                if (this.EDimenType == DimenType.SingleDimenType)
                {
                    if (this.grdMeterialSingle != null)
                    {
                        // 如果表格不存在于当前界面控件
                        if (!this.Controls.Contains(this.grdMeterialSingle))
                        {
                            // A grid joins the form's Controls only on first display and is docked
                            // Fill; later calls only change the z-order.
                            this.Controls.Add(this.grdMeterialSingle);
                            this.grdMeterialSingle.Dock = DockStyle.Fill;
                        }
                        if (this.grdMeterialTwain != null)
                        {
                            this.grdMeterialTwain.SendToBack();
                        }
                        // Bringing the grid to the front puts it above the other grids. Because
                        // WinForms docks in reverse z-order, it also makes the grid fill the space
                        // left under the top-docked panel1.
                        this.grdMeterialSingle.BringToFront();
                    }
                }
                // 双向
                else
                {
                    // Twain layout mirrors the single case: the twain grid is added if needed and
                    // the single grid is sent back.
                    if (this.grdMeterialTwain != null)
                    {
                        // 如果表格不存在于当前界面控件
                        if (!this.Controls.Contains(this.grdMeterialTwain))
                        {
                            this.Controls.Add(this.grdMeterialTwain);
                            this.grdMeterialTwain.Dock = DockStyle.Fill;
                        }
                        if (this.grdMeterialSingle != null)
                        {
                            this.grdMeterialSingle.SendToBack();
                        }
                        this.grdMeterialTwain.BringToFront();
                    }
                }
            }
            // 玻璃
            else if (this.SelectedItemButtonType == ItemButtonType.GlassItem)
            {
                this.chbDisplayZeroStock.Text = "";
                if (this.grdMeterialSingle != null)
                {
                    this.grdMeterialSingle.SendToBack();
                }
                if (this.grdMeterialTwain != null)
                {
                    this.grdMeterialTwain.SendToBack();
                }
                if (this.grdFittingSingle != null)
                {
                    this.grdFittingSingle.SendToBack();
                }
                // Glass always shows its single grid here, even in twain layout; grdGlassTwain is
                // only sent back.
                if (this.grdGlassSingle != null)
                {
                    // 如果表格不存在于当前界面控件
                    if (!this.Controls.Contains(this.grdGlassSingle))
                    {
                        this.Controls.Add(this.grdGlassSingle);
                        this.grdGlassSingle.Dock = DockStyle.Fill;
                    }
                    if (this.grdGlassTwain != null)
                    {
                        this.grdGlassTwain.SendToBack();
                    }
                    this.grdGlassSingle.BringToFront();
                }
            }
            // 配件
            else if (this.SelectedItemButtonType == ItemButtonType.FittingsItem)
            {
                this.chbDisplayZeroStock.Text = "";
                if (this.grdMeterialSingle != null)
                {
                    this.grdMeterialSingle.SendToBack();
                }
                if (this.grdMeterialTwain != null)
                {
                    this.grdMeterialTwain.SendToBack();
                }
                if (this.grdGlassSingle != null)
                {
                    this.grdGlassSingle.SendToBack();
                }
                // Fittings have one grid, so nothing of their own needs sending back.
                if (this.grdFittingSingle != null)
                {
                    // 如果表格不存在于当前界面控件
                    if (!this.Controls.Contains(this.grdFittingSingle))
                    {
                        this.Controls.Add(this.grdFittingSingle);
                        this.grdFittingSingle.Dock = DockStyle.Fill;
                    }
                    this.grdFittingSingle.BringToFront();
                }
            }
        }

        /// <summary>
        /// 切换显示数据
        /// </summary>
        public void SwitchDisplayData()
        {
            // 双向
            if (this.EDimenType == DimenType.TwainDimenType)
            {
                // 型材
                if (this.SelectedItemButtonType == ItemButtonType.MeterialItem)
                {
                    // Only twain layouts react: the MeterialItem and GlassItem twain result
                    // adapters re-render their cells for ECellValueType. FittingsItem and single
                    // layouts only get the panel re-laid.
                    mTwainQuery.ChangeCellValueType(ECellValueType);
                }
                // 玻璃
                else if (this.SelectedItemButtonType == ItemButtonType.GlassItem)
                {
                    mGlassTwainQuery1.ChangeCellValueType(ECellValueType);
                }
            }
            // Re-laying also restores the saved criteria for the current type.
            this.LayoutQueryControls();
        }

        /// <summary>
        /// 获取选择的物料信息 
        /// </summary>
        /// <param name="selectInfo"></param>
        public void GetSelectedItem(out SelectionItemInfoArgs selectInfo)
        {
            // Starts from an empty SelectionItemInfoArgs, which is what the caller gets when no
            // type matches.
            selectInfo = new SelectionItemInfoArgs();
            // 型材
            if (this.SelectedItemButtonType == ItemButtonType.MeterialItem)
            {
                // 双向
                if (this.EDimenType == DimenType.TwainDimenType)
                {
                    mTwainQuery.GetSelectedItem(out selectInfo);
                }
                // 单向
                else
                {
                    // Single-layout adapters also take the stock status from the last query.
                    // Before any query of this type the snapshot is null and an empty string is
                    // passed.
                    mMeterialQuery1.GetSelectedItem(out selectInfo, mMeterialInfo == null ? "" : mMeterialInfo.StockStatus);
                }
            }
            else if (this.SelectedItemButtonType == ItemButtonType.GlassItem)
            {
                // 双向
                if (this.EDimenType == DimenType.TwainDimenType)
                {
                    // Twain adapters take no stock status.
                    mGlassTwainQuery1.GetSelectedItem(out selectInfo);
                }
                // 单向
                else
                {
                    mGlassQuery1.GetSelectedItem(out selectInfo, mGlassInfo == null ? "" : mGlassInfo.StockStatus);
                }
            }
            else if (this.SelectedItemButtonType == ItemButtonType.FittingsItem)
            {
                // 单向
                mProQuery2.GetSelectedItem(out selectInfo, mFittingInfo == null ? "" : mFittingInfo.StockStatus);
            }
        }

        /// <summary>
        /// 获取选中的物料
        /// </summary>
        /// <param name="selectInfo"></param>
        public void GetSelectedItems(out SelectionItemInfoArgs selectInfo)
        {
            selectInfo = new SelectionItemInfoArgs();
            // Always reads the single MeterialItem result adapter, whatever type is selected.
            mMeterialQuery1.GetSelectedItems(out selectInfo);
        }
        #endregion

        #region 界面操作
        /// <summary>
        /// 查询按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnQuery_Click(object sender, EventArgs e)
        {
            try
            {
                // Any failure while copying filters or running the query is reported by
                // DealWithError.
                this.mPerformBtnQuery();

            }
            catch (System.Exception exc)
            {
                WinFunction.DealWithError(exc);
            }
        }

        /// <summary>
        /// 查询
        /// </summary>
        private void mPerformBtnQuery()
        {
            // 型材
            if (this.SelectedItemButtonType == ItemButtonType.MeterialItem)
            {
                // 双向查询条件
                if (this.mMeterialTwainQuery != null)
                {
                    // The twain filters are copied from the same editors. TrimEnd with an empty
                    // array removes trailing white space, so "6063  " becomes "6063". An empty
                    // editor gives DBNull, whose ToString is an empty string.
                    this.mMeterialTwainQuery.ItemNCodeNameFilter = this.tItemNCodeName.Value4DB.ToString().TrimEnd(new char[0]);
                    this.mMeterialTwainQuery.ItemAttrib1Filter = this.tItemAttrib1.Value4DB.ToString().TrimEnd(new char[0]);
                    this.mMeterialTwainQuery.ItemAttrib4Filter = this.tItemAttrib4.Value4DB.ToString().TrimEnd(new char[0]);
                    this.mMeterialTwainQuery.ItemNCodeFilter = this.tItemNCode.Value4DB.ToString().TrimEnd(new char[0]);
                    this.mMeterialTwainQuery.MeterialSeriesNCodeNameFilter = this.tseMeterialSeriesNCode.Value4DB.ToString();
                    this.mMeterialTwainQuery.StockStatusFilter = this.tseStockStatus.Value4DB.ToString();
                    this.mMeterialQuery.WarehouseNCodeIDFilter = this.tseWarehouse.Value4DB.ToString();
                }
                // 单向查询条件
                if (this.mMeterialQuery != null)
                {
                    // The single query gets the same values; series and stock status are passed
                    // untrimmed here but trimmed in the snapshot below.
                    this.mMeterialQuery.ItemNCodeNameFilter = this.tItemNCodeName.Value4DB.ToString().TrimEnd(new char[0]);
                    this.mMeterialQuery.ItemAttrib1Filter = this.tItemAttrib1.Value4DB.ToString().TrimEnd(new char[0]);
                    this.mMeterialQuery.ItemAttrib4Filter = this.tItemAttrib4.Value4DB.ToString().TrimEnd(new char[0]);
                    this.mMeterialQuery.ItemNCodeFilter = this.tItemNCode.Value4DB.ToString().TrimEnd(new char[0]);
                    this.mMeterialQuery.MeterialSeriesNCodeNameFilter = this.tseMeterialSeriesNCode.Value4DB.ToString();
                    this.mMeterialQuery.StockStatusFilter = this.tseStockStatus.Value4DB.ToString();
                    this.mMeterialQuery.WarehouseNCodeIDFilter = this.tseWarehouse.Value4DB.ToString();
                }
                // Passing false makes the load run PerformQuery, except on the very first load,
                // which only opens the query.
                this.LoadMeterialData(false);
                // The snapshot is taken after the query. It stores both the value and the display
                // text of the prompt editors, so RestoreQueryValues can show them again without a
                // lookup.
                mMeterialInfo = new StockMainControlsInfo()
                {
                    ItemNCodeName = this.tItemNCodeName.Value4DB.ToString().TrimEnd(new char[0]),
                    ItemAttrib1 = this.tItemAttrib1.Value4DB.ToString().TrimEnd(new char[0]),
                    ItemAttrib4 = this.tItemAttrib4.Value4DB.ToString().TrimEnd(new char[0]),
                    MeterialSeriesNCodeID = this.tseMeterialSeriesNCode.Value4DB.ToString().TrimEnd(new char[0]),
                    ItemNCode = this.tItemNCode.Value4DB.ToString().TrimEnd(new char[0]),
                    StockStatus = this.tseStockStatus.Value4DB.ToString().TrimEnd(new char[0]),
                    StockStatusText = this.tseStockStatus.Text.ToString().TrimEnd(new char[0]),
                    WarehouseNCodeID = this.tseWarehouse.Value4DB.ToString().TrimEnd(new char[0]),
                    WarehouseNCodeIDText = this.tseWarehouse.Text.ToString().TrimEnd(new char[0]),
                    DisplayZeroStock = chbDisplayZeroStock.Checked
                };
            }
            else if (this.SelectedItemButtonType == ItemButtonType.GlassItem)
            {
                // Glass has no warehouse filter and uses attributes 1, 2, 3 and 6 instead of 1 and
                // 4. mGlassQuery is used directly, so a prior LoadGlassData has to have built it.
                this.mGlassQuery.ItemNCodeNameFilter = this.tItemNCodeName.Value4DB.ToString().TrimEnd(new char[0]);
                this.mGlassQuery.ItemAttrib1Filter = this.tItemAttrib1.Value4DB.ToString().TrimEnd(new char[0]);
                this.mGlassQuery.ItemAttrib2Filter = this.tItemAttrib2.Value4DB.ToString().TrimEnd(new char[0]);
                this.mGlassQuery.ItemAttrib3Filter = this.tItemAttrib3.Value4DB.ToString().TrimEnd(new char[0]);
                this.mGlassQuery.ItemAttrib6Filter = this.tItemAttrib6.Value4DB.ToString().TrimEnd(new char[0]);
                this.mGlassQuery.ItemNCodeFilter = this.tItemNCode.Value4DB.ToString().TrimEnd(new char[0]);
                this.mGlassQuery.MeterialSeriesNCodeNameFilter = this.tseMeterialSeriesNCode.Value4DB.ToString();
                this.mGlassQuery.StockStatusFilter = this.tseStockStatus.Value4DB.ToString();
                this.LoadGlassData(false);
                // Saved for RestoreQueryValues and for the stock status passed to GetSelectedItem.
                mGlassInfo = new StockMainControlsInfo()
                {
                    ItemNCodeName = this.tItemNCodeName.Value4DB.ToString().TrimEnd(new char[0]),
                    ItemAttrib1 = this.tItemAttrib1.Value4DB.ToString().TrimEnd(new char[0]),
                    ItemAttrib2 = this.tItemAttrib2.Value4DB.ToString().TrimEnd(new char[0]),
                    ItemAttrib3 = this.tItemAttrib3.Value4DB.ToString().TrimEnd(new char[0]),
                    ItemAttrib6 = this.tItemAttrib6.Value4DB.ToString().TrimEnd(new char[0]),
                    ItemNCode = this.tItemNCode.Value4DB.ToString().TrimEnd(new char[0]),
                    MeterialSeriesNCodeID = this.tseMeterialSeriesNCode.Value4DB.ToString().TrimEnd(new char[0]),
                    StockStatus = this.tseStockStatus.Value4DB.ToString().TrimEnd(new char[0]),
                    StockStatusText = this.tseStockStatus.Text.ToString().TrimEnd(new char[0]),
                    DisplayZeroStock = chbDisplayZeroStock.Checked
                };
            }
            else if (this.SelectedItemButtonType == ItemButtonType.FittingsItem)
            {
                // Fittings filter on name, code and model plus series and stock status.
                this.mFittingQuery.ItemNCodeNameFilter = this.tItemNCodeName.Value4DB.ToString().TrimEnd(new char[0]);
                this.mFittingQuery.ItemNCodeFilter = this.tItemNCode.Value4DB.ToString().TrimEnd(new char[0]);
                this.mFittingQuery.ItemModelFilter = this.tItemModel.Value4DB.ToString().TrimEnd(new char[0]);
                this.mFittingQuery.MeterialSeriesNCodeNameFilter = this.tseMeterialSeriesNCode.Value4DB.ToString();
                this.mFittingQuery.StockStatusFilter = this.tseStockStatus.Value4DB.ToString();
                this.LoadFittingData(false);
                mFittingInfo = new StockMainControlsInfo()
                {
                    ItemNCodeName = this.tItemNCodeName.Value4DB.ToString().TrimEnd(new char[0]),
                    ItemNCode = this.tItemNCode.Value4DB.ToString().TrimEnd(new char[0]),
                    ItemModel = this.tItemModel.Value4DB.ToString().TrimEnd(new char[0]),
                    MeterialSeriesNCodeID = this.tseMeterialSeriesNCode.Value4DB.ToString().TrimEnd(new char[0]),
                    StockStatus = this.tseStockStatus.Value4DB.ToString().TrimEnd(new char[0]),
                    StockStatusText = this.tseStockStatus.Text.ToString().TrimEnd(new char[0]),
                    DisplayZeroStock = chbDisplayZeroStock.Checked
                };
            }
        }

        /// <summary>
        /// 排列查询条件控件
        /// </summary>
        private void LayoutQueryControls()
        {
            // Both the layout items and the child controls are emptied, so nothing from the
            // previous type's layout is left; everything visible is placed again below.
            this.panel1.Items.Clear();
            this.panel1.Controls.Clear();
            // The series, item code and item name editors are placed with the same coordinates for
            // every type.
            this.panel1.SetControl(this.tseMeterialSeriesNCode, 0, 0, 2, 1);
            this.panel1.SetControl(this.tItemNCode, 0, 2, 2, 1);
            this.panel1.SetControl(this.tItemNCodeName, 0, 4, 2, 1);

            // 型材
            if (this.SelectedItemButtonType == ItemButtonType.MeterialItem)
            {
                // MeterialItem adds attributes 1 and 4, the warehouse, stock status, the
                // zero-stock checkbox, and the clear-zero and delete buttons.
                this.panel1.SetControl(this.tItemAttrib1, 1, 0, 2, 1);
                this.panel1.SetControl(this.tItemAttrib4, 1, 2, 2, 1);
                this.panel1.SetControl(this.tseWarehouse, 1, 4, 2, 1);
                this.panel1.SetControl(this.tseStockStatus, 2, 0, 2, 1);
                this.panel1.SetControl(this.chbDisplayZeroStock, 2, 2, 2, 1);
                this.panel1.SetControl(this.btnClearZero, 3, 5, 1, 1);
                this.panel1.SetControl(this.btnDelete, 3, 4, 1, 1);
                this.RestoreQueryValues();
            }
            // 玻璃
            else if (this.SelectedItemButtonType == ItemButtonType.GlassItem)
            {
                // GlassItem fits four attribute editors where MeterialItem has two, and it has no
                // warehouse editor.
                this.panel1.SetControl(this.tItemAttrib1, 1, 0, 1, 1);
                this.panel1.SetControl(this.tItemAttrib2, 1, 1, 1, 1);
                this.panel1.SetControl(this.tItemAttrib3, 1, 2, 1, 1);
                this.panel1.SetControl(this.tItemAttrib6, 1, 3, 2, 1);
                this.panel1.SetControl(this.tseStockStatus, 2, 0, 2, 1);
                this.panel1.SetControl(this.chbDisplayZeroStock, 2, 2, 2, 1);
                this.panel1.SetControl(this.btnClearZero, 3, 5, 1, 1);
                this.panel1.SetControl(this.btnDelete, 3, 4, 1, 1);
                this.RestoreQueryValues();
            }
            else
            {
                // Any other type, FittingsItem included, places only delete, stock status and the
                // checkbox; clear-zero is not placed.
                this.panel1.SetControl(this.btnDelete, 3, 5, 1, 1);
                this.panel1.SetControl(this.tseStockStatus, 1, 0, 2, 1);
                this.panel1.SetControl(this.chbDisplayZeroStock, 1, 2, 2, 1);
                this.RestoreQueryValues();
            }

            // The query, hide and hide-list buttons are placed for every type before AdustItems
            // arranges the panel.
            this.panel1.SetControl(this.btnQuery, 2, 5, 1, 1);
            this.panel1.SetControl(this.btnHide, 3, 2, 1, 1);
            this.panel1.SetControl(this.btnHideList, 3, 3, 1, 1);
            this.panel1.AdustItems();

            // 型材双向不显示操作按钮
            if (this.EDimenType == DimenType.TwainDimenType && this.SelectedItemButtonType == ItemButtonType.MeterialItem)
            {
                // Hide, hide-list and delete are hidden for MeterialItem in twain layout and shown
                // in every other case, so their visibility always follows the current type and
                // layout.
                this.btnHide.Visible = false;
                this.btnHideList.Visible = false;
                this.btnDelete.Visible = false;
            }
            else
            {
                this.btnHide.Visible = true;
                this.btnHideList.Visible = true;
                this.btnDelete.Visible = true;
            }
        }

        /// <summary>
        /// 切换单品时清空查询条件并设置可用状态
        /// </summary>
        /// <param name="eItemType"></param>
        private void ClearQueryControls(ItemButtonType eItemType)
        {
            // 型材
            if (eItemType != this.SelectedItemButtonType && eItemType == ItemButtonType.MeterialItem)
            {
                // Acts only when the new type differs from the current one. MeterialItem:
                // attributes 1 and 4 are enabled, attributes 2, 3 and 6 are cleared and disabled,
                // and stock status and warehouse are cleared; item code and name keep their
                // values.
                this.tseMeterialSeriesNCode.Value4DB = DBNull.Value;
                this.tItemAttrib1.Enabled = true;
                this.tItemAttrib4.Enabled = true;
                this.tItemAttrib1.Value4DB = DBNull.Value;
                this.tItemAttrib4.Value4DB = DBNull.Value;
                this.tItemAttrib2.Value4DB = DBNull.Value;
                this.tItemAttrib3.Value4DB = DBNull.Value;
                this.tItemAttrib6.Value4DB = DBNull.Value;
                this.tItemAttrib2.Enabled = false;
                this.tItemAttrib3.Enabled = false;
                this.tItemAttrib6.Enabled = false;
                this.tseStockStatus.Value4DB = DBNull.Value;
                this.tseWarehouse.Value4DB = DBNull.Value;
            }
            // 玻璃
            else if (eItemType != this.SelectedItemButtonType && eItemType == ItemButtonType.GlassItem)
            {
                // GlassItem: attributes 1, 2, 3 and 6 are enabled, attribute 4 is cleared and
                // disabled, and item code, series, stock status and warehouse are cleared.
                this.tseMeterialSeriesNCode.Value4DB = DBNull.Value;
                this.tItemAttrib1.Enabled = true;
                this.tItemAttrib2.Enabled = true;
                this.tItemAttrib3.Enabled = true;
                this.tItemAttrib6.Enabled = true;
                this.tItemNCode.Value4DB = DBNull.Value;
                this.tItemAttrib4.Value4DB = DBNull.Value;
                this.tItemAttrib4.Enabled = false;
                this.tseStockStatus.Value4DB = DBNull.Value;
                this.tseWarehouse.Value4DB = DBNull.Value;
            }
            // 配件
            else if (eItemType != this.SelectedItemButtonType && eItemType == ItemButtonType.FittingsItem)
            {
                // FittingsItem: every attribute editor is cleared and disabled, along with series,
                // item code, stock status and warehouse.
                this.tseMeterialSeriesNCode.Value4DB = DBNull.Value;
                this.tItemNCode.Value4DB = DBNull.Value;
                this.tItemAttrib1.Value4DB = DBNull.Value;
                this.tItemAttrib2.Value4DB = DBNull.Value;
                this.tItemAttrib3.Value4DB = DBNull.Value;
                this.tItemAttrib4.Value4DB = DBNull.Value;
                this.tItemAttrib6.Value4DB = DBNull.Value;
                this.tItemAttrib1.Enabled = false;
                this.tItemAttrib2.Enabled = false;
                this.tItemAttrib3.Enabled = false;
                this.tItemAttrib4.Enabled = false;
                this.tItemAttrib6.Enabled = false;
                this.tseStockStatus.Value4DB = DBNull.Value;
                this.tseWarehouse.Value4DB = DBNull.Value;
            }
        }

        /// <summary>
        /// 恢复上次查询条件
        /// </summary>
        private void RestoreQueryValues()
        {
            // Writes the current type's saved snapshot back into the editors; with no snapshot,
            // the editors keep what ClearQueryControls left.
            switch (this.SelectedItemButtonType)
            {
                case ItemButtonType.MeterialItem:
                    if (this.mMeterialInfo != null)
                    {
                        this.tItemNCodeName.Value4DB = this.mMeterialInfo.ItemNCodeName;
                        this.tItemAttrib1.Value4DB = this.mMeterialInfo.ItemAttrib1;
                        this.tItemAttrib4.Value4DB = this.mMeterialInfo.ItemAttrib4;
                        this.tseMeterialSeriesNCode.Value4DB = this.mMeterialInfo.MeterialSeriesNCodeID;
                        // The series editor's Text is set to the saved value as well, since the
                        // snapshot holds only that value and no separate text.
                        this.tseMeterialSeriesNCode.Text = this.mMeterialInfo.MeterialSeriesNCodeID;
                        this.tItemNCode.Value4DB = this.mMeterialInfo.ItemNCode;
                        this.tseStockStatus.Value4DB = this.mMeterialInfo.StockStatus;
                        this.tseStockStatus.Text = this.mMeterialInfo.StockStatusText;
                        this.tseWarehouse.Value4DB = this.mMeterialInfo.WarehouseNCodeID;
                        this.tseWarehouse.Text = this.mMeterialInfo.WarehouseNCodeIDText;
                        this.chbDisplayZeroStock.Checked = this.mMeterialInfo.DisplayZeroStock;
                    }
                    // 默认型材仓
                    if (this.tseWarehouse.Value4DB == DBNull.Value)
                    {
                        // When the warehouse is still empty after restoring, the warehouse found
                        // by name becomes the default. A result of 0 means none was found, and the
                        // editor stays empty.
                        long warehouseID = this.GetMeterialWarehouseID();
                        if (warehouseID > 0L)
                        {
                            this.tseWarehouse.Value4DB = warehouseID;
                        }
                    }
                    break;
                case ItemButtonType.GlassItem:
                    if (this.mGlassInfo != null)
                    {
                        this.tItemNCodeName.Value4DB = this.mGlassInfo.ItemNCodeName;
                        this.tItemAttrib1.Value4DB = this.mGlassInfo.ItemAttrib1;
                        this.tItemAttrib2.Value4DB = this.mGlassInfo.ItemAttrib2;
                        this.tItemAttrib3.Value4DB = this.mGlassInfo.ItemAttrib3;
                        this.tItemAttrib6.Value4DB = this.mGlassInfo.ItemAttrib6;
                        this.tItemNCode.Value4DB = this.mGlassInfo.ItemNCode;
                        this.tseMeterialSeriesNCode.Value4DB = this.mGlassInfo.MeterialSeriesNCodeID;
                        this.tseMeterialSeriesNCode.Text = this.mGlassInfo.MeterialSeriesNCodeID;
                        this.tseStockStatus.Value4DB = this.mGlassInfo.StockStatus;
                        this.tseStockStatus.Text = this.mGlassInfo.StockStatusText;
                        this.chbDisplayZeroStock.Checked = this.mGlassInfo.DisplayZeroStock;
                    }
                    break;
                case ItemButtonType.FittingsItem:
                    if (this.mFittingInfo != null)
                    {
                        this.tItemNCodeName.Value4DB = this.mFittingInfo.ItemNCodeName;
                        this.tItemNCode.Value4DB = this.mFittingInfo.ItemNCode;
                        this.tItemModel.Value4DB = this.mFittingInfo.ItemModel;
                        this.tseMeterialSeriesNCode.Value4DB = this.mFittingInfo.MeterialSeriesNCodeID;
                        this.tseMeterialSeriesNCode.Text = this.mFittingInfo.MeterialSeriesNCodeID;
                        this.tseStockStatus.Value4DB = this.mFittingInfo.StockStatus;
                        this.tseStockStatus.Text = this.mFittingInfo.StockStatusText;
                        this.chbDisplayZeroStock.Checked = this.mFittingInfo.DisplayZeroStock;
                    }
                    break;
            }
        }

        /// <summary>
        /// 获取型材仓的仓库ID
        /// </summary>
        /// <returns></returns>
        private long GetMeterialWarehouseID()
        {
            // These locals receive the ref results of DirectQuery.
            int pageCount = 0;
            enDataProxyError dataProxyError = default(enDataProxyError);
            string errorMsg = "";
            int num = 0;
            // Looks up the warehouse whose NCodeName equals the literal name written in the SQL;
            // because the name is fixed there, renaming that warehouse makes the lookup return no
            // row.
            DataView dvWarehouse = WSSynCaller.DirectQuery(" \r\nselect NCodeItemID\r\nfrom IMWarehouse w where NCodeName = '型材仓' ", "", ref pageCount, ref dataProxyError, ref errorMsg, ref num);
            // The call status is handed to ParseDBReturn before the view is read.
            WinFunction.ParseDBReturn(pageCount, dataProxyError, errorMsg);
            // Only the first returned row counts, and no row or a null id returns 0. Example: if
            // rows with ids 5 and 9 come back in that order, 5 is returned.
            if (dvWarehouse.Count > 0 && dvWarehouse[0]["NCodeItemID"] != DBNull.Value)
            {
                return Convert.ToInt64(dvWarehouse[0]["NCodeItemID"]);
            }
            return 0L;
        }

        /// <summary>
        /// 清零按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClearZero_Click(object sender, EventArgs e)
        {
            DataRow drNew = null;
            DataView dataView = null;
            DataSet dataSet = null;
            try
            {
                // One-row parameter table whose only column tells the procedure which item type to
                // clear.
                DataTable dtParams = new DataTable();
                dtParams.Columns.Add("ItemType", typeof(int));
                drNew = dtParams.NewRow();
                // Each type asks for confirmation first, and declining returns before anything is
                // sent. ItemType is 1, 2 or 3 for MeterialItem, GlassItem and FittingsItem. Any
                // other type shows no prompt, and the row is sent with ItemType null.
                switch (this.SelectedItemButtonType)
                {
                    // 型材
                    case ItemButtonType.MeterialItem:
                        if (WinFunction.ShowConfirmMessage("将清空【型材仓】所有不存在【出入库单】【盘点表】的即时库存数据\n\n是否确认？") != DialogResult.Yes)
                        {
                            return;
                        }
                        drNew["ItemType"] = 1;
                        break;
                    // 玻璃
                    case ItemButtonType.GlassItem:
                        if (WinFunction.ShowConfirmMessage("将清空【玻璃仓】所有不存在【出入库单】【盘点表】的即时库存数据\n\n是否确认？") != DialogResult.Yes)
                        {
                            return;
                        }
                        drNew["ItemType"] = 2;
                        break;
                    // 配件
                    case ItemButtonType.FittingsItem:
                        if (WinFunction.ShowConfirmMessage("将清空【配件仓】所有不存在【出入库单】【盘点表】的即时库存数据\n\n是否确认？") != DialogResult.Yes)
                        {
                            return;
                        }
                        drNew["ItemType"] = 3;
                        break;
                }
                dtParams.Rows.Add(drNew);
                // Procedure 1014314 receives the parameter table; its returned view and data set
                // are not used here.
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1014314, dtParams, ref dataView, ref dataSet);
                // Shown only when the procedure call returns without throwing; a thrown error goes
                // to DealWithError instead.
                WinFunction.ShowNormalMessage("校对完成");
            }
            catch (System.Exception exc)
            {
                WinFunction.DealWithError(exc);
            }
        }

        /// <summary>
        /// 删除按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            DataView dataView = null;
            DataSet dataSet = null;
            try
            {
                // 获取选中数据
                SelectionItemInfoArgs selectInfo;
                // Reads the selection from the adapter that matches the current type and layout.
                GetSelectedItem(out selectInfo);
                // With a null item list nothing is sent and no message is shown.
                if (selectInfo.LstItemInfo != null)
                {
                    // 存储删除数据信息
                    DataTable dtConvert = new DataTable();
                    // Column set passed to procedure 41001: attributes 1 to 3 are decimal, 4 to 6
                    // are text.
                    dtConvert.Columns.Add("ItemNCodeID", typeof(int));
                    dtConvert.Columns.Add("ItemAttrib1", typeof(decimal));
                    dtConvert.Columns.Add("ItemAttrib2", typeof(decimal));
                    dtConvert.Columns.Add("ItemAttrib3", typeof(decimal));
                    dtConvert.Columns.Add("ItemAttrib4", typeof(string));
                    dtConvert.Columns.Add("ItemAttrib5", typeof(string));
                    dtConvert.Columns.Add("ItemAttrib6", typeof(string));
                    dtConvert.Columns.Add("Qty", typeof(decimal));
                    DataRow drNew = null;
                    foreach (ItemInfo dr in selectInfo.LstItemInfo)
                    {
                        drNew = dtConvert.NewRow();
                        drNew["ItemNCodeID"] = dr.ItemNCodeID;

                        //判断数据是否为空
                        if (dr.ItemAttrib1 != "")
                        {
                            // Empty attribute text leaves the cell DBNull rather than 0. Text that
                            // is not a number throws, which ends the delete before anything is
                            // sent. Example: "1200" becomes 1200m.
                            drNew["ItemAttrib1"] = Convert.ToDecimal(dr.ItemAttrib1);
                        }

                        //判断数据是否为空
                        if (dr.ItemAttrib2 != "")
                        {
                            drNew["ItemAttrib2"] = Convert.ToDecimal(dr.ItemAttrib2);
                        }

                        //判断数据是否为空
                        if (dr.ItemAttrib3 != "")
                        {
                            drNew["ItemAttrib3"] = Convert.ToDecimal(dr.ItemAttrib3);
                        }
                        drNew["ItemAttrib4"] = dr.ItemAttrib4;
                        drNew["ItemAttrib5"] = dr.ItemAttrib5;
                        drNew["ItemAttrib6"] = dr.ItemAttrib6;
                        drNew["Qty"] = dr.Qty;
                        dtConvert.Rows.Add(drNew);
                    }
                    // Rows are marked unchanged before the table is passed to the procedure.
                    dtConvert.AcceptChanges();
                    ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(41001, dtConvert, ref dataView, ref dataSet);
                    WinFunction.ShowNormalMessage("删除完成");
                    // Re-runs the query with the current editor values, so the grid shows the data
                    // as it stands after the delete.
                    this.mPerformBtnQuery();
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 将选中物料写入物料公司表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnHide_Click(object sender, EventArgs e)
        {
            DataTable dtParams = null;
            DataRow drNew = null;
            // Procedure id used for both calls made for each item.
            int bizObjID = 1014503;
            // Defaults to 1 when the selected type matches none of the three.
            int itemType = 1;
            SelectionItemInfoArgs selectInfo;
            int pageCount;
            enDataProxyError dataProxyError;
            string errorMsg;
            int num;
            DataView dataView;
            DataSet dataSet;

            if (this.SelectedItemButtonType == ItemButtonType.MeterialItem)
            {
                itemType = 1;
            }
            else if (this.SelectedItemButtonType == ItemButtonType.GlassItem)
            {
                itemType = 2;
            }
            else if (this.SelectedItemButtonType == ItemButtonType.FittingsItem)
            {
                itemType = 3;
            }

            GetSelectedItem(out selectInfo);
            // Table named IN. One row is sent per selected item, and the table is cleared before
            // each item.
            dtParams = new DataTable("IN");
            dtParams.Columns.Add("ItemNCodeID", typeof(int));
            dtParams.Columns.Add("ItemType", typeof(byte));
            dtParams.Columns.Add("ItemAttrib1", typeof(decimal));
            dtParams.Columns.Add("ItemAttrib2", typeof(decimal));
            dtParams.Columns.Add("ItemAttrib3", typeof(decimal));
            dtParams.Columns.Add("ItemAttrib4", typeof(string));
            dtParams.Columns.Add("ItemAttrib5", typeof(string));
            dtParams.Columns.Add("ItemAttrib6", typeof(string));
            dtParams.Columns.Add("TableName", typeof(string));
            if (selectInfo.LstItemInfo != null)
            {
                foreach (ItemInfo item in selectInfo.LstItemInfo)
                {
                    // Ref outputs are reset for each item, so the error text and data set checked
                    // below belong to this call.
                    dtParams.Clear();
                    pageCount = 0;
                    dataProxyError = default(enDataProxyError);
                    errorMsg = "";
                    num = 0;
                    dataView = null;
                    dataSet = null;

                    drNew = dtParams.NewRow();
                    drNew["ItemNCodeID"] = item.ItemNCodeID;
                    drNew["ItemType"] = itemType.ToString();
                    // Empty attributes become 0 here, unlike the delete button, which leaves them
                    // null. Example: "" gives 0 and "12.5" gives 12.5m; decimal.Parse uses the
                    // current culture.
                    drNew["ItemAttrib1"] = item.ItemAttrib1 == "" ? decimal.Zero : decimal.Parse(item.ItemAttrib1);
                    drNew["ItemAttrib2"] = item.ItemAttrib2 == "" ? decimal.Zero : decimal.Parse(item.ItemAttrib2);
                    drNew["ItemAttrib3"] = item.ItemAttrib3 == "" ? decimal.Zero : decimal.Parse(item.ItemAttrib3);
                    drNew["ItemAttrib4"] = item.ItemAttrib4;
                    drNew["ItemAttrib5"] = item.ItemAttrib5;
                    drNew["ItemAttrib6"] = item.ItemAttrib6;
                    // The first call names the target table.
                    drNew["TableName"] = "dbo.MMItemCompany";
                    dtParams.Rows.Add(drNew);
                    dtParams.AcceptChanges();

                    WSSynCaller.Execute(bizObjID, dtParams, "", ref dataView, ref dataSet, ref pageCount, ref dataProxyError, ref errorMsg, ref num);
                    // An error message skips the second call for this item and moves on to the
                    // next item.
                    if (errorMsg != "")
                    {
                        WinFunction.ShowErrorMessage(errorMsg);
                        continue;
                    }

                    // 不存在时再次写入
                    if (int.Parse(dataSet.Tables[0].Rows[0]["@counts"].ToString()) == 0)
                    {
                        // When the first call reports @counts of 0, the same row is sent again
                        // with TableName blank; an error from this second call is shown and the
                        // loop continues.
                        dtParams.Rows[0]["TableName"] = "";
                        dtParams.AcceptChanges();
                        WSSynCaller.Execute(bizObjID, dtParams, "", ref dataView, ref dataSet, ref pageCount, ref dataProxyError, ref errorMsg, ref num);
                        if (errorMsg != "")
                        {
                            WinFunction.ShowErrorMessage(errorMsg);
                        }
                    }
                }
                // The query is re-run once after all items, not once per item.
                this.mPerformBtnQuery();
            }
        }

        /// <summary>
        /// 打开仓库管理页面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnHideList_Click(object sender, EventArgs e)
        {
            int itemType = 0;
            try
            {
                // These defaults match MeterialItem, so an unmatched type opens the same page as
                // MeterialItem.
                string strModuleLog = "供应链_仓库管理";
                string strBizObjID = "11126";
                itemType = 1;
                if (this.SelectedItemButtonType == ItemButtonType.MeterialItem)
                {
                    // Appending an empty string leaves the module log text the same for every
                    // type; only the business object id and ItemType differ.
                    strModuleLog = strModuleLog + "";
                    strBizObjID = "11126";
                    itemType = 1;
                }
                else if (this.SelectedItemButtonType == ItemButtonType.GlassItem)
                {
                    strModuleLog = strModuleLog + "";
                    strBizObjID = "11127";
                    itemType = 2;
                }
                else if (this.SelectedItemButtonType == ItemButtonType.FittingsItem)
                {
                    strModuleLog = strModuleLog + "";
                    strBizObjID = "11128";
                    itemType = 3;
                }
                // The page is looked up by URL parameters, 38020 first and then the name/value
                // pairs _BizObjID, _ModuleLog and ItemType, and is shown as a dialog.
                RequestPage.ShowDialogPage((IPageApp)RequestPage.GetPageByURLParams(new string[] { 38020.ToString(), "_BizObjID", strBizObjID, "_ModuleLog", strModuleLog, "ItemType", itemType.ToString() }));
                // The current query runs again once ShowDialogPage returns.
                this.mPerformBtnQuery();
            }
            catch (System.Exception exc)
            {
                WinFunction.DealWithError(exc);
            }
        }

        /// <summary>
        /// 库存状态下拉数据过滤
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tseStockStatus_PromptBizObjCreated(object sender, PromptBizObjCreatedArgs e)
        {
            // Sets a customer criteria on the stock status prompt so its list holds only rows
            // whose FieldName is IMStockStatusFilter; hooked up in InitializeComponent.
            e.CriteriaCustomer = "FieldName='IMStockStatusFilter'";
        }

        private void chbDisplayZeroStock_CheckedChanged(object sender, EventArgs e)
        {
        }
        #endregion

        /// <summary>
        /// 执行当前查询对象的操作
        /// </summary>
        public void PerformAction(string strAction)
        {
            // Forwards the action to the single query of the current type only, and twain queries
            // never receive it. That query has to have been built by a prior Load.
            switch (this.SelectedItemButtonType)
            {
                case ItemButtonType.MeterialItem:
                    this.mMeterialQuery.PerformAction(strAction);
                    break;
                case ItemButtonType.GlassItem:
                    this.mGlassQuery.PerformAction(strAction);
                    break;
                case ItemButtonType.FittingsItem:
                    this.mFittingQuery.PerformAction(strAction);
                    break;
            }
        }

        #region 窗体设计
        /// <summary>
        /// Never assigned in InitializeComponent, so Dispose only reaches base.Dispose here.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Criteria panel; LayoutQueryControls rebuilds its contents on every type or display
        /// switch.
        /// </summary>
        private AutoPanel panel1;
        private TSEditor tItemNCodeName;
        private TSEditor tItemAttrib1;
        private TSEditor tItemAttrib2;
        private TSEditor tItemAttrib4;
        private Button btnQuery;
        private TSEditor tItemNCode;
        private TSEditor tItemAttrib6;
        private TSEditor tItemAttrib3;
        private TSEditor tseMeterialSeriesNCode;
        private TSEditor tItemModel;
        /// <summary>
        /// Starts checked. Its state is read whenever a query is built or run, and it is saved in
        /// each snapshot.
        /// </summary>
        private CheckBox chbDisplayZeroStock;
        private Button btnClearZero;
        private Button btnDelete;
        private Button btnHide;
        private Button btnHideList;
        private TSEditor tseStockStatus;
        private TSEditor tseWarehouse;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup: panel1 is docked to the top with all criteria editors and buttons as
        /// children, and the form itself is borderless. Prompt editors get their business object
        /// ids and id and text column names here; the item code and name editors use popup prompts,
        /// the others drop-downs. tseWarehouse has CanBeEmpty set twice and ends with false, and
        /// the zero-stock checkbox starts checked.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new AutoPanel();
            this.tseStockStatus = new TSEditor();
            this.btnHideList = new Button();
            this.btnHide = new Button();
            this.btnDelete = new Button();
            this.btnClearZero = new Button();
            this.chbDisplayZeroStock = new CheckBox();
            this.tItemModel = new TSEditor();
            this.tseMeterialSeriesNCode = new TSEditor();
            this.tItemAttrib3 = new TSEditor();
            this.tItemAttrib6 = new TSEditor();
            this.tItemNCode = new TSEditor();
            this.btnQuery = new Button();
            this.tItemAttrib4 = new TSEditor();
            this.tItemAttrib2 = new TSEditor();
            this.tItemAttrib1 = new TSEditor();
            this.tItemNCodeName = new TSEditor();
            this.tseWarehouse = new TSEditor();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tseStockStatus);
            this.panel1.Controls.Add(this.btnHideList);
            this.panel1.Controls.Add(this.btnHide);
            this.panel1.Controls.Add(this.btnDelete);
            this.panel1.Controls.Add(this.btnClearZero);
            this.panel1.Controls.Add(this.chbDisplayZeroStock);
            this.panel1.Controls.Add(this.tItemModel);
            this.panel1.Controls.Add(this.tseMeterialSeriesNCode);
            this.panel1.Controls.Add(this.tItemAttrib3);
            this.panel1.Controls.Add(this.tItemAttrib6);
            this.panel1.Controls.Add(this.tItemNCode);
            this.panel1.Controls.Add(this.btnQuery);
            this.panel1.Controls.Add(this.tItemAttrib4);
            this.panel1.Controls.Add(this.tItemAttrib2);
            this.panel1.Controls.Add(this.tItemAttrib1);
            this.panel1.Controls.Add(this.tItemNCodeName);
            this.panel1.Controls.Add(this.tseWarehouse);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(807, 112);
            this.panel1.TabIndex = 0;
            // 
            // tseStockStatus
            // 
            this.tseStockStatus.CanBeEmpty = true;
            this.tseStockStatus.Caption = "";
            this.tseStockStatus.GetFocusMember = enTSTextBoxMemberType.Text;
            this.tseStockStatus.IDColumnName = "ConstValue";
            this.tseStockStatus.IncludeNCodeForbidden = false;
            this.tseStockStatus.Location = new Point(12, 84);
            this.tseStockStatus.Name = "txtStockStatus";
            this.tseStockStatus.NCodeClassID = 0;
            this.tseStockStatus.PromptBizObjID = 187;
            this.tseStockStatus.PromptButtonType = enPromptButtonType.DropDown;
            this.tseStockStatus.PromptReturnField = "ConstText";
            this.tseStockStatus.ResetInputPromptDataNextTime = false;
            this.tseStockStatus.SelectionStart = 0;
            this.tseStockStatus.ShowImageBox = false;
            this.tseStockStatus.Size = new Size(189, 25);
            this.tseStockStatus.TabIndex = 35;
            this.tseStockStatus.Text = "";
            this.tseStockStatus.TextColumnName = "ConstText";
            this.tseStockStatus.WordWrap = true;
            this.tseStockStatus.PromptBizObjCreated += new PromptBizObjCreatedEventHandler(this.tseStockStatus_PromptBizObjCreated);
            // 
            // btnHideList
            // 
            this.btnHideList.Location = new Point(283, 59);
            this.btnHideList.Name = "btnHideList";
            this.btnHideList.Size = new Size(75, 23);
            this.btnHideList.TabIndex = 34;
            this.btnHideList.Text = "";
            this.btnHideList.UseVisualStyleBackColor = true;
            this.btnHideList.Click += new EventHandler(this.btnHideList_Click);
            // 
            // btnHide
            // 
            this.btnHide.Location = new Point(202, 59);
            this.btnHide.Name = "btnHide";
            this.btnHide.Size = new Size(75, 23);
            this.btnHide.TabIndex = 33;
            this.btnHide.Text = "";
            this.btnHide.UseVisualStyleBackColor = true;
            this.btnHide.Click += new EventHandler(this.btnHide_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new Point(121, 59);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new Size(75, 23);
            this.btnDelete.TabIndex = 32;
            this.btnDelete.Text = "";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            // 
            // btnClearZero
            // 
            this.btnClearZero.Location = new Point(21, 59);
            this.btnClearZero.Name = "btnClearZero";
            this.btnClearZero.Size = new Size(75, 23);
            this.btnClearZero.TabIndex = 31;
            this.btnClearZero.Text = "";
            this.btnClearZero.UseVisualStyleBackColor = true;
            this.btnClearZero.Click += new EventHandler(this.btnClearZero_Click);
            // 
            // chbDisplayZeroStock
            // 
            this.chbDisplayZeroStock.AutoSize = true;
            this.chbDisplayZeroStock.Checked = true;
            this.chbDisplayZeroStock.CheckState = CheckState.Checked;
            this.chbDisplayZeroStock.Location = new Point(568, 3);
            this.chbDisplayZeroStock.Name = "cbDisplayZeroStock";
            this.chbDisplayZeroStock.Size = new Size(120, 16);
            this.chbDisplayZeroStock.TabIndex = 1;
            this.chbDisplayZeroStock.Text = "";
            this.chbDisplayZeroStock.UseVisualStyleBackColor = true;
            this.chbDisplayZeroStock.CheckedChanged += new EventHandler(this.chbDisplayZeroStock_CheckedChanged);
            // 
            // tItemModel
            // 
            this.tItemModel.CanBeEmpty = true;
            this.tItemModel.Caption = "";
            this.tItemModel.IncludeNCodeForbidden = false;
            this.tItemModel.Location = new Point(634, 31);
            this.tItemModel.Name = "txtItemModel";
            this.tItemModel.NCodeClassID = 0;
            this.tItemModel.PromptBizObjID = 0;
            this.tItemModel.ResetInputPromptDataNextTime = false;
            this.tItemModel.SelectionStart = 0;
            this.tItemModel.ShowImageBox = false;
            this.tItemModel.Size = new Size(144, 25);
            this.tItemModel.TabIndex = 30;
            this.tItemModel.Text = "";
            this.tItemModel.ValueMember = enTSTextBoxMemberType.Text;
            this.tItemModel.WordWrap = true;
            // 
            // tseMeterialSeriesNCode
            // 
            this.tseMeterialSeriesNCode.CanBeEmpty = true;
            this.tseMeterialSeriesNCode.Caption = "";
            this.tseMeterialSeriesNCode.CodeColumnName = "fTVItemName";
            this.tseMeterialSeriesNCode.IDColumnName = "NCodeItemID";
            this.tseMeterialSeriesNCode.IncludeNCodeForbidden = false;
            this.tseMeterialSeriesNCode.Location = new Point(12, 6);
            this.tseMeterialSeriesNCode.Name = "txtMeterialSeriesNCodeID";
            this.tseMeterialSeriesNCode.NCodeClassID = 0;
            this.tseMeterialSeriesNCode.PromptBizObjID = 10066;
            this.tseMeterialSeriesNCode.PromptButtonType = enPromptButtonType.DropDown;
            this.tseMeterialSeriesNCode.PromptReturnField = "fTVItemName";
            this.tseMeterialSeriesNCode.ResetInputPromptDataNextTime = false;
            this.tseMeterialSeriesNCode.SelectionStart = 0;
            this.tseMeterialSeriesNCode.ShowImageBox = false;
            this.tseMeterialSeriesNCode.Size = new Size(208, 25);
            this.tseMeterialSeriesNCode.TabIndex = 29;
            this.tseMeterialSeriesNCode.Text = "";
            this.tseMeterialSeriesNCode.TextColumnName = "fTVItemName";
            this.tseMeterialSeriesNCode.ValueMember = enTSTextBoxMemberType.Text;
            this.tseMeterialSeriesNCode.WordWrap = true;
            // 
            // tItemAttrib3
            // 
            this.tItemAttrib3.CanBeEmpty = true;
            this.tItemAttrib3.Caption = "";
            this.tItemAttrib3.IncludeNCodeForbidden = false;
            this.tItemAttrib3.Location = new Point(236, 30);
            this.tItemAttrib3.Name = "txtItemAttrib3";
            this.tItemAttrib3.NCodeClassID = 0;
            this.tItemAttrib3.PromptBizObjID = 0;
            this.tItemAttrib3.ResetInputPromptDataNextTime = false;
            this.tItemAttrib3.SelectionStart = 0;
            this.tItemAttrib3.ShowImageBox = false;
            this.tItemAttrib3.Size = new Size(99, 25);
            this.tItemAttrib3.TabIndex = 28;
            this.tItemAttrib3.Text = "";
            this.tItemAttrib3.ValueMember = enTSTextBoxMemberType.Text;
            this.tItemAttrib3.WordWrap = true;
            // 
            // tItemAttrib6
            // 
            this.tItemAttrib6.CanBeEmpty = true;
            this.tItemAttrib6.Caption = "";
            this.tItemAttrib6.IncludeNCodeForbidden = false;
            this.tItemAttrib6.Location = new Point(484, 30);
            this.tItemAttrib6.Name = "txtItemAttrib6";
            this.tItemAttrib6.NCodeClassID = 0;
            this.tItemAttrib6.PromptBizObjID = 0;
            this.tItemAttrib6.ResetInputPromptDataNextTime = false;
            this.tItemAttrib6.SelectionStart = 0;
            this.tItemAttrib6.ShowImageBox = false;
            this.tItemAttrib6.Size = new Size(144, 25);
            this.tItemAttrib6.TabIndex = 27;
            this.tItemAttrib6.Text = "";
            this.tItemAttrib6.ValueMember = enTSTextBoxMemberType.Text;
            this.tItemAttrib6.WordWrap = true;
            // 
            // tItemNCode
            // 
            this.tItemNCode.CanBeEmpty = true;
            this.tItemNCode.Caption = "";
            this.tItemNCode.CodeColumnName = "NCode";
            this.tItemNCode.GetFocusMember = enTSTextBoxMemberType.Text;
            this.tItemNCode.IDColumnName = "NCodeItemID";
            this.tItemNCode.IncludeNCodeForbidden = false;
            this.tItemNCode.ListColumns.Add("NCode");
            this.tItemNCode.Location = new Point(236, 3);
            this.tItemNCode.Name = "txtItemNCode";
            this.tItemNCode.NCodeClassID = 3;
            this.tItemNCode.PopupManageButtonVisible = true;
            this.tItemNCode.PromptBizObjID = 308;
            this.tItemNCode.PromptButtonType = enPromptButtonType.Popup;
            this.tItemNCode.PromptStepAllowNotExists = true;
            this.tItemNCode.ResetInputPromptDataNextTime = false;
            this.tItemNCode.SelectionStart = 0;
            this.tItemNCode.ShowImageBox = false;
            this.tItemNCode.Size = new Size(229, 25);
            this.tItemNCode.TabIndex = 26;
            this.tItemNCode.Text = "";
            this.tItemNCode.TextColumnName = "NCode";
            this.tItemNCode.ValueMember = enTSTextBoxMemberType.Text;
            this.tItemNCode.WordWrap = true;
            // 
            // btnQuery
            // 
            this.btnQuery.Location = new Point(720, 6);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new Size(75, 23);
            this.btnQuery.TabIndex = 25;
            this.btnQuery.Text = "";
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new EventHandler(this.btnQuery_Click);
            // 
            // tItemAttrib4
            // 
            this.tItemAttrib4.CanBeEmpty = true;
            this.tItemAttrib4.Caption = "";
            this.tItemAttrib4.IncludeNCodeForbidden = false;
            this.tItemAttrib4.Location = new Point(346, 30);
            this.tItemAttrib4.Name = "txtItemAttrib4";
            this.tItemAttrib4.NCodeClassID = 0;
            this.tItemAttrib4.PromptBizObjID = 0;
            this.tItemAttrib4.ResetInputPromptDataNextTime = false;
            this.tItemAttrib4.SelectionStart = 0;
            this.tItemAttrib4.ShowImageBox = false;
            this.tItemAttrib4.Size = new Size(119, 25);
            this.tItemAttrib4.TabIndex = 24;
            this.tItemAttrib4.Text = "";
            this.tItemAttrib4.ValueMember = enTSTextBoxMemberType.Text;
            this.tItemAttrib4.WordWrap = true;
            // 
            // tItemAttrib2
            // 
            this.tItemAttrib2.CanBeEmpty = true;
            this.tItemAttrib2.Caption = "";
            this.tItemAttrib2.IncludeNCodeForbidden = false;
            this.tItemAttrib2.Location = new Point(121, 30);
            this.tItemAttrib2.Name = "txtItemAttrib2";
            this.tItemAttrib2.NCodeClassID = 0;
            this.tItemAttrib2.PromptBizObjID = 0;
            this.tItemAttrib2.ResetInputPromptDataNextTime = false;
            this.tItemAttrib2.SelectionStart = 0;
            this.tItemAttrib2.ShowImageBox = false;
            this.tItemAttrib2.Size = new Size(99, 25);
            this.tItemAttrib2.TabIndex = 23;
            this.tItemAttrib2.Text = "";
            this.tItemAttrib2.ValueMember = enTSTextBoxMemberType.Text;
            this.tItemAttrib2.WordWrap = true;
            // 
            // tItemAttrib1
            // 
            this.tItemAttrib1.CanBeEmpty = true;
            this.tItemAttrib1.Caption = "";
            this.tItemAttrib1.IncludeNCodeForbidden = false;
            this.tItemAttrib1.Location = new Point(12, 30);
            this.tItemAttrib1.Name = "txtItemAttrib1";
            this.tItemAttrib1.NCodeClassID = 0;
            this.tItemAttrib1.PromptBizObjID = 0;
            this.tItemAttrib1.ResetInputPromptDataNextTime = false;
            this.tItemAttrib1.SelectionStart = 0;
            this.tItemAttrib1.ShowImageBox = false;
            this.tItemAttrib1.Size = new Size(99, 25);
            this.tItemAttrib1.TabIndex = 22;
            this.tItemAttrib1.Text = "";
            this.tItemAttrib1.ValueMember = enTSTextBoxMemberType.Text;
            this.tItemAttrib1.WordWrap = true;
            // 
            // tItemNCodeName
            // 
            this.tItemNCodeName.CanBeEmpty = true;
            this.tItemNCodeName.Caption = "";
            this.tItemNCodeName.CodeColumnName = "NCode";
            this.tItemNCodeName.GetFocusMember = enTSTextBoxMemberType.Text;
            this.tItemNCodeName.IDColumnName = "NCodeItemID";
            this.tItemNCodeName.IncludeNCodeForbidden = false;
            this.tItemNCodeName.ListColumns.Add("NCodeName");
            this.tItemNCodeName.Location = new Point(484, 6);
            this.tItemNCodeName.Name = "txtItemNCodeName";
            this.tItemNCodeName.NCodeClassID = 3;
            this.tItemNCodeName.PopupManageButtonVisible = true;
            this.tItemNCodeName.PromptBizObjID = 308;
            this.tItemNCodeName.PromptButtonType = enPromptButtonType.Popup;
            this.tItemNCodeName.PromptStepAllowNotExists = true;
            this.tItemNCodeName.ResetInputPromptDataNextTime = false;
            this.tItemNCodeName.SelectionStart = 0;
            this.tItemNCodeName.ShowImageBox = false;
            this.tItemNCodeName.Size = new Size(225, 25);
            this.tItemNCodeName.TabIndex = 21;
            this.tItemNCodeName.Text = "";
            this.tItemNCodeName.TextColumnName = "NCodeName";
            this.tItemNCodeName.ValueMember = enTSTextBoxMemberType.Text;
            this.tItemNCodeName.WordWrap = true;
            // 
            // tseWarehouse
            // 
            this.tseWarehouse.CanBeEmpty = true;
            this.tseWarehouse.Caption = "";
            this.tseWarehouse.GetFocusMember = enTSTextBoxMemberType.Text;
            this.tseWarehouse.IDColumnName = "NCodeItemID";
            this.tseWarehouse.IncludeNCodeForbidden = false;
            this.tseWarehouse.Location = new Point(484, 59);
            this.tseWarehouse.Name = "txtWarehouseNCodeID";
            this.tseWarehouse.NCodeClassID = 0;
            this.tseWarehouse.PromptBizObjID = 304;
            this.tseWarehouse.PromptButtonType = enPromptButtonType.DropDown;
            this.tseWarehouse.PromptReturnField = "NCodeName";
            this.tseWarehouse.ResetInputPromptDataNextTime = false;
            this.tseWarehouse.SelectionStart = 0;
            this.tseWarehouse.ShowImageBox = false;
            this.tseWarehouse.Size = new Size(189, 25);
            this.tseWarehouse.TabIndex = 35;
            this.tseWarehouse.Text = "";
            this.tseWarehouse.TextColumnName = "NCodeName";
            this.tseWarehouse.WordWrap = true;
            this.tseWarehouse.CanBeEmpty = false;
            // 
            // frmStockMain
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(807, 592);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "frmStockMain";
            this.Text = "";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }

}
