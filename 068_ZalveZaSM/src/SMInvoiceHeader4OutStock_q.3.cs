/*
 * Switches a query form between several shipping views, each shown as a tab, and builds each
 * view's query object lazily on first use. Tab changes run the Open handler. It hides the old
 * panel, matches the selected tab's caption, sets the shared list view model's type and data
 * source, and creates the tab's query once, guarded by a per-view flag. It then sets the buttons,
 * toolbar and grid layout and shows the new panel. Filter handlers supply default empty criteria
 * when a query has none yet. GetOutStockList limits a table's default view to contract IDs taken
 * from planned records fetched through WSSynCaller.
 */
using System;
using System.Windows.Forms;
using System.Data;

using ZalveZa.Controls;
using ZalveZa.UIBase;
using ZalveZa.UIBase_Perm;
using ZalveZa.Presentation;
using ZalveZa.BaseType;
using ZalveZa.Adapter;
using ZalveZa.AppShop;
using CYSAREX.Data.Contants;
using ZalveZa.Data;
using ZalveZa.SM.Adapter;
using ZalveZa.SM.Presentation;
using ZalveZa.SM.Controls;


namespace ZalveZa.SM
{
    public partial class SMInvoiceHeader4OutStock_q : UIQueryPerm
    {
        /// <summary>
        /// Handles a tab switch by matching the selected tab's caption to a view; any exception in
        /// the body is caught and recorded rather than thrown.
        /// </summary>
        private void SMInvoiceHeader4OutStock_q_Open(Object sender, EventArgs e)
        {
            try
            {
                // The panel from the previous tab is hidden first, so only the panel picked below
                // is visible once the switch ends.
                if (mCurrentPanel != null)
                {
                    Control oldControl = GetPanelControl(mCurrentPanel);
                    if (oldControl != null)
                    {
                        HideControl(oldControl);
                    }
                }

                // Passed unchanged to every SetButtonState call below.
                Boolean resetLayout = true;
                TabPage tp = this.tabControl1.SelectedTab;

                // Branches compare the tab caption, so renaming a tab's text makes that tab fall
                // through every branch and only the shared steps after them run.
                if (tp.Text == "订单可发货清单")
                {
                    SetViewType(mListViewModel, Controls.CustomerListViewModel.CustomerListViewType.OutStock);
                    // A null source leaves whatever was bound to the view model earlier in place.
                    if (mEntiretySource != null)
                    {
                        BindSource(mListViewModel, mEntiretySource);
                    }
                    mCurrentPanel = mPanelEntirety;

                    // The first tab gets button state true and toolbar mode 0; all other views
                    // pass false and mode 1 or 2.
                    SetButtonState(true, resetLayout);
                    SetToolbarMode(0);
                    if (GetGridView(this.grdMain) != null)
                    {
                        // The layout comes from grdMain's own grid view, while the other tabs take
                        // theirs from their query display control.
                        ApplyLayout(mListViewModel, GetLayout(GetGridView(this.grdMain)));
                        RefreshView(mListViewModel);
                    }
                }
                else if (tp.Text == "计划发货清单")
                {
                    SetViewType(mListViewModel, Controls.CustomerListViewModel.CustomerListViewType.OutStockPlan);
                    mCurrentPanel = mPanelPlan;

                    // The business object ID depends on ApplicationPermission.App_SNManager; the
                    // ID is read only on the first visit because the query is built once.
                    string planBizObjID = "10041";
                    if (ApplicationPermission.App_SNManager)
                    {
                        planBizObjID = "10136";
                    }

                    // The plan query is created only on the first visit; later visits reuse it, so
                    // a change to App_SNManager after that has no effect on it.
                    if (!mPlanInited)
                    {
                        StringDict dict = new StringDict();

                        dict.Add("_BizObjID", planBizObjID);

                        this.mbtnOutStockPlan = new SMInvoiceHeader4OutStockPlan_Query(dict, this.Controls);
                        // The new query is also stored on mqOrder, which SetOrderMode receives at
                        // the end of this handler.
                        mqOrder.mPlanQuery = this.mbtnOutStockPlan;

                        // Open and filter handlers are attached before InitQuery runs on the new
                        // query.
                        AttachOpenHandler(this.mbtnOutStockPlan, new UIOpenResultEventHandler(mbtnOutStockPlan_Open));
                        AttachFilterHandler(this.mbtnOutStockPlan, new UIOpenFilterEventHandler(mbtnOutStockPlan_Filter));
                        if (HasDisplayControl())
                        {
                            // mcbtnOutStockPlan becomes the display control only when
                            // HasDisplayControl returns true; the layout step below still reads
                            // its grid view.
                            SetDisplayControl(this.mbtnOutStockPlan, new Control[] { mcbtnOutStockPlan });
                        }
                        InitQuery(this.mbtnOutStockPlan);
                        // Set only after InitQuery returns, so if construction or InitQuery
                        // throws, the next visit to this tab tries again.
                        mPlanInited = true;
                    }

                    SetButtonState(false, resetLayout);
                    SetToolbarMode(1);
                    if (GetGridView(this.grdMain) != null)
                    {
                        ApplyLayout(mListViewModel, GetLayout(GetGridView(mcbtnOutStockPlan)));
                        RefreshView(mListViewModel);
                    }
                }
                else if (tp.Text == "货场收货确认")
                {
                    // This tab binds mFactSource before looking at the tab name, so both of its
                    // variants below start from the same source.
                    if (mFactSource != null)
                    {
                        BindSource(mListViewModel, mFactSource);
                    }

                    // The tab name selects between two variants that share one caption. A tab with
                    // an empty name gets the fact query, and one named "OutStockFactNew" gets the
                    // list-type query. Any other name changes neither the view type nor the
                    // current panel.
                    if (tp.Name == "")
                    {
                        SetViewType(mListViewModel, Controls.CustomerListViewModel.CustomerListViewType.OutStockFact);
                        mCurrentPanel = mPanelFact;

                        // Chosen the same way as the plan ID above: App_SNManager swaps the
                        // default ID for a second one.
                        string factBizObjID = "10042";
                        if (ApplicationPermission.App_SNManager)
                        {
                            factBizObjID = "10137";
                        }

                        if (!mFactInited)
                        {
                            StringDict dict = new StringDict();

                            dict.Add("_BizObjID", factBizObjID);

                            this.mbtnOutStockFact = new SMInvoiceHeader4OutStockFact_Query(dict, this.Controls);
                            mqOrder.mFactQuery = this.mbtnOutStockFact;

                            AttachOpenHandler(this.mbtnOutStockFact, new UIOpenResultEventHandler(mbtnOutStockFact_Open));
                            AttachFilterHandler(this.mbtnOutStockFact, new UIOpenFilterEventHandler(mbtnOutStockFact_Filter));
                            if (HasDisplayControl())
                            {
                                SetDisplayControl(this.mbtnOutStockFact, new Control[] { mcbtnOutStockFact });
                            }
                            InitQuery(this.mbtnOutStockFact);
                            mFactInited = true;
                        }

                        SetButtonState(false, resetLayout);
                        SetToolbarMode(2);
                        if (GetGridView(this.grdMain) != null)
                        {
                            ApplyLayout(mListViewModel, GetLayout(GetGridView(mcbtnOutStockFact)));
                            RefreshView(mListViewModel);
                        }
                    }
                    else if (tp.Name == "OutStockFactNew")
                    {
                        SetViewType(mListViewModel, Controls.CustomerListViewModel.CustomerListViewType.OutStockFactNew);
                        mCurrentPanel = mPanelFactNew;

                        // This variant has one fixed ID and no permission check.
                        string factNewBizObjID = "10224";

                        if (!mFactNewInited)
                        {
                            StringDict dict = new StringDict();

                            dict.Add("_BizObjID", factNewBizObjID);

                            // Uses the same query class as the shipping-list tab and is stored in
                            // the same mqOrder.mListQuery slot, so whichever of the two was built
                            // last occupies that slot.
                            this.mbtnOutStockFactNew = new SMInvoiceHeader4OutStockList_Query(dict, this.Controls);
                            mqOrder.mListQuery = this.mbtnOutStockFactNew;

                            // Unlike the plan and fact queries, the list-type queries also get a
                            // button handler.
                            AttachButtonHandler(this.mbtnOutStockFactNew, new UIOpenButtonEventHandler(mbtnOutStockFactNew_Button));
                            AttachOpenHandler(this.mbtnOutStockFactNew, new UIOpenResultEventHandler(mbtnOutStockFactNew_Open));
                            AttachFilterHandler(this.mbtnOutStockFactNew, new UIOpenFilterEventHandler(mbtnOutStockFactNew_Filter));
                            if (HasDisplayControl())
                            {
                                SetDisplayControl(this.mbtnOutStockFactNew, new Control[] { mcbtnOutStockFactNew });
                            }
                            InitQuery(this.mbtnOutStockFactNew);
                            mFactNewInited = true;
                        }

                        SetButtonState(false, resetLayout);
                        SetToolbarMode(2);
                        if (GetGridView(this.grdMain) != null)
                        {
                            ApplyLayout(mListViewModel, GetLayout(GetGridView(mcbtnOutStockFactNew)));
                            RefreshView(mListViewModel);
                        }
                    }
                }
                else if (tp.Text == "发货单清单")
                {
                    // This branch sets the view type and toolbar mode but applies no grid layout
                    // and calls no RefreshView.
                    SetViewType(mListViewModel, Controls.CustomerListViewModel.CustomerListViewType.OutStockList);
                    if (mListSource != null)
                    {
                        BindSource(mListViewModel, mListSource);
                    }

                    string listBizObjID = "10222";
                    mCurrentPanel = mPanelList;

                    // Built once, like the other tabs, with its own flag mListInited.
                    if (!mListInited)
                    {
                        StringDict dict = new StringDict();

                        dict.Add("_BizObjID", listBizObjID);

                        this.mbtnOutStockList = new SMInvoiceHeader4OutStockList_Query(dict, this.Controls);
                        mqOrder.mListQuery = this.mbtnOutStockList;

                        AttachButtonHandler(this.mbtnOutStockList, new UIOpenButtonEventHandler(mbtnOutStockList_Button));
                        AttachOpenHandler(this.mbtnOutStockList, new UIOpenResultEventHandler(mbtnOutStockList_Open));
                        AttachFilterHandler(this.mbtnOutStockList, new UIOpenFilterEventHandler(mbtnOutStockList_Filter));
                        if (HasDisplayControl())
                        {
                            SetDisplayControl(this.mbtnOutStockList, new Control[] { mcbtnOutStockList });
                        }
                        InitQuery(this.mbtnOutStockList);
                        mListInited = true;
                    }

                    SetButtonState(false, resetLayout);
                    SetToolbarMode(1);
                }

                // Runs for every tab, including unmatched captions, and receives the raw caption
                // text.
                SetOrderMode(mqOrder, tp.Text);

                // mCurrentPanel still holds the previous panel when no branch assigned a new one,
                // so that panel is shown again.
                if (mCurrentPanel != null)
                {
                    Control newControl = GetPanelControl(mCurrentPanel);
                    if (newControl != null)
                    {
                        ShowControl(newControl);
                    }
                }

                // Called last, after the new panel is visible.
                RefreshDisplay();
            }
            catch (System.Exception exc)
            {
                // The exception is stored in excLastException; the tab stays selected, with
                // whatever steps ran before the failure.
                excLastException.SetException(exc);
            }
        }

        #region 发货单清单 按钮
        /// <summary>
        /// Builds the shipping-list button object on the first call and reuses it afterwards.
        /// </summary>
        private void mbtnOutStockList_Button(object sender, UIOpenButtonEventArgs e)
        {
            ERPToolStrip fStrip = new ERPToolStrip();

            // A new ERPToolStrip is created on every call but passed to the constructor only when
            // mOutStockListButton is null.
            if (mOutStockListButton == null)
            {
                mOutStockListButton = new SMInvoiceHeader4OutStockList_Button(fStrip);
            }

            QueryByButton(e, mOutStockListButton);
        }

        private void mbtnOutStockFactNew_Button(object sender, UIOpenButtonEventArgs e)
        {
            ERPToolStrip fStrip = new ERPToolStrip();

            // Creates a new button object on each call, replacing the previous one in
            // mOutStockFactNewButton.
            mOutStockFactNewButton = new SMInvoiceHeader4OutStockList_Button(fStrip);

            QueryByButton(e, mOutStockFactNewButton);
        }
        #endregion

        #region 查询
        #region 订单可发货清单
        /// <summary>
        /// Each filter handler below follows one pattern: when the sending query has no last
        /// criteria, the event gets an empty UICriteria and grid adapter criteria built from it.
        /// When criteria already exist, the event is left unchanged.
        /// </summary>
        private void mbtnOutStockEntirety_Filter(object sender, UIOpenFilterEventArgs e)
        {
            try
            {
                // The sender is cast with "as", so a sender of another type reaches
                // GetLastCriteria as null.
                if (GetLastCriteria(sender as SMInvoiceHeader4OutStockEntirety_Query) == null)
                {
                    // The new UICriteria is assigned to the event before CreateAdapterCriteria
                    // reads it back from e.UICriteria.
                    e.UICriteria = new UICriteria();
                    SetAdapterCriteria(e, CreateAdapterCriteria(e.UICriteria, typeof(AdapterCriteriaGrid)));
                }
            }
            catch (System.Exception exc)
            {
                excLastException.SetException(exc);
            }
        }
        #endregion

        #region 货场收货确认 查询
        private void mbtnOutStockFact_Filter(object sender, UIOpenFilterEventArgs e)
        {
            try
            {
                if (GetLastCriteria(sender as SMInvoiceHeader4OutStockFact_Query) == null)
                {
                    e.UICriteria = new UICriteria();
                    SetAdapterCriteria(e, CreateAdapterCriteria(e.UICriteria, typeof(AdapterCriteriaGrid)));
                }
            }
            catch (System.Exception exc)
            {
                excLastException.SetException(exc);
            }
        }
        #endregion

        #region 计划发货清单 查询
        private void mbtnOutStockPlan_Filter(object sender, UIOpenFilterEventArgs e)
        {
            try
            {
                if (GetLastCriteria(sender as SMInvoiceHeader4OutStockPlan_Query) == null)
                {
                    e.UICriteria = new UICriteria();
                    SetAdapterCriteria(e, CreateAdapterCriteria(e.UICriteria, typeof(AdapterCriteriaGrid)));
                }
            }
            catch (System.Exception exc)
            {
                excLastException.SetException(exc);
            }
        }
        #endregion

        #region 发货单清单 查询
        private void mbtnOutStockList_Filter(object sender, UIOpenFilterEventArgs e)
        {
            try
            {
                if (GetLastCriteria(sender as SMInvoiceHeader4OutStockList_Query) == null)
                {
                    e.UICriteria = new UICriteria();
                    SetAdapterCriteria(e, CreateAdapterCriteria(e.UICriteria, typeof(AdapterCriteriaGrid)));
                }
            }
            catch (System.Exception exc)
            {
                excLastException.SetException(exc);
            }
        }
        #endregion

        #region 可发货汇总清单 查询
        private void mbtnOutStockFactNew_Filter(object sender, UIOpenFilterEventArgs e)
        {
            try
            {
                // Casts to the list query type because the factNew tab builds an
                // SMInvoiceHeader4OutStockList_Query.
                if (GetLastCriteria(sender as SMInvoiceHeader4OutStockList_Query) == null)
                {
                    e.UICriteria = new UICriteria();
                    SetAdapterCriteria(e, CreateAdapterCriteria(e.UICriteria, typeof(AdapterCriteriaGrid)));
                }
            }
            catch (System.Exception exc)
            {
                excLastException.SetException(exc);
            }
        }
        #endregion

        #region 查询适配器
        /// <summary>
        /// Fetches planned records, gathers their customer contract IDs and sets a row filter on
        /// the given table's default view that keeps only rows whose NCodeItemID is among them.
        /// </summary>
        private DataTable GetOutStockList(DataTable dt)
        {
            int from = 0;
            CYSAREX.Data.Contants.enDataProxyError ProxyError = 0;
            string message = "";
            string str_condition = "";
            // Selection condition passed to GetOnePage; only planned records are requested.
            str_condition = " IsPlanned = 1 ";

            DataView dataView = WSSynCaller.GetOnePage(false, 1000000, str_condition, ref from, ref ProxyError, ref message);
            // The result codes go to DataResultHandling before the returned view's table is read.
            DataResultHandling(from, ProxyError, message);
            DataTable planTable = dataView.Table;

            DataView view = dt.DefaultView;
            // Accumulates a comma-separated ID list, for example rows "12", DBNull and " 7 " give
            // "12,7".
            string strcixids = "";
            int rowscount = planTable.Rows.Count;
            for (int i = 0; i < rowscount; i++)
            {
                DataRow dr = planTable.Rows[i];
                // DBNull and whitespace-only IDs are skipped, so they never produce an empty entry
                // such as "12,,7".
                if (dr["CustomerNCodeID"] != DBNull.Value && dr["CustomerNCodeID"].ToString().Trim() != "")
                {
                    if (strcixids != "")
                    {
                        strcixids += ",";
                    }
                    strcixids += dr["CustomerNCodeID"].ToString().Trim();
                }
            }

            //限制发货契约
            if (strcixids != "")
            {
                // IDs are inserted without quotes, so "12,7" becomes the expression "NCodeItemID
                // in (12,7)" and each entry is parsed as a literal.
                view.RowFilter = "NCodeItemID in (" + strcixids + ")";
            }
            else
            {
                // With no IDs, an always-false condition makes the view show no rows instead of
                // all rows.
                view.RowFilter = "1=2";
            }

            dt = view.Table;
            return dt;
        }
        #endregion
        #endregion
    }
}
