/*
 * Payment-bill query tab built on the UIQuery base. It names the criteria, button, result and
 * presentation types that the base builds, keeps the presentation object it creates, and passes
 * the owning header's calls (PerformQuery, PerformAction, OpenCriterialPage) on to that object.
 * When the presentation raises its threaded query event, the tab packs the filter's select target
 * and field criteria into a one-row table, runs a stored procedure, and fills the handed-over list
 * view with region and name per returned row. Edit pages opened from the results are watched, so
 * closing one with changed data re-runs the query. The presentation must exist before
 * PaymentManagerFilter is set, and FilterListView must be set before a query runs.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using ZalveZa.Helper;
using ZalveZa.Adapter;
using ZalveZa.Presentation;
using ZalveZa.PageCommon;
using ZalveZa.BaseObject;
using ZalveZa.UITool;
using ZalveZa.BaseType;
using ZalveZa.IUI;
using ZalveZa.UIBase;

namespace ZalveZa.RP
{
    /// <summary>
    /// 付款单查询TAB UI
    /// </summary>
    public partial class RPInvoiceHeader_q : UIQuery
    {
        // Lost fields and members, declared from their use here and in RPPaymentManagerHeader: the header
        // hands over the supplier list (FilterListView) that the threaded query fills, and turns that filling
        // off (IsAdvanceGenerated = false) while it queries one supplier's bills.
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Set by OnGetPresentationQuery from the object the base creates, and every forwarding
        /// method below uses it without a null check.
        /// </summary>
        private Presentation.RPInvoiceHeader_Query presentationQuery;
        private ZalveZa.RP.Controls.RPPaymentManagerFilter paymentManagerFilter;
        private ListView resultListView;
        /// <summary>
        /// Starts true, so the threaded query fills the list until the header sets
        /// IsAdvanceGenerated to false.
        /// </summary>
        private bool canQuery = true;

        public RPInvoiceHeader_q(StringDict pageParms)
            : base(pageParms)
        {
        }

        public ListView FilterListView
        {
            // This property is write-only. The threaded query clears and refills this list and
            // stores the full result table in its Tag.
            set { resultListView = value; }
        }

        public bool IsAdvanceGenerated
        {
            get { return canQuery; }
            set { canQuery = value; }
        }

        public ZalveZa.RP.Controls.RPPaymentManagerFilter PaymentManagerFilter
        {
            set
            {
                paymentManagerFilter = value;
                // The filter is also pushed into the presentation, so this setter throws
                // NullReferenceException if it is called before OnGetPresentationQuery has stored
                // presentationQuery.
                presentationQuery.PaymentManagerFilter = value;
            }
           
        }
        public void PerformAction(string strAction)
        {
            presentationQuery.PerformAction(strAction);            
        }
        public void PerformQuery()
        {
            presentationQuery.PerformQuery();           
            
        }
        public void PerformQuery(string strFilter)
        {
            // 执行查询,根据当前的FilterTAB选择设定查询字段条件为FilterHeader

            #region 根据不同的FilterHear设置不同的查询条件
            presentationQuery.CustomCriteria = strFilter;
                
            presentationQuery.PerformQuery();
            // Cleared right after the run so that a later PerformQuery() without arguments does
            // not reuse this filter.
            presentationQuery.CustomCriteria = "";           
            #endregion 
        }

        public void OpenCriterialPage()
        {
            presentationQuery.PerformAction("btnFilter");            
        }

        #region 重载QueryPage中的方法，定义Query中的UI显示以及关联的Adaptor类型

        /// <summary>
        /// 查询部分的查询条件在RPInvoiceHeader_Criteria中定义
        /// </summary>
        protected override Type AdapterCriteriaType
        {
            get
            {
                return typeof(ZalveZa.RP.Adapter.RPInvoiceHeader_Criteria);
            }
        }
        /// <summary>
        /// 查询显示的Adaptor定义
        /// </summary>
        protected override Type PresentationQueryType
        {
            get
            {
                return typeof(ZalveZa.RP.Presentation.RPInvoiceHeader_Query);
            }
        }


        /// <summary>
        /// 设置查询区的按钮
        /// </summary>
        protected override Type AdapterButtonType
        {
            get
            {
                return typeof(ZalveZa.RP.Adapter.RPInvoiceHeader_Button);
            }
        }
        /// <summary>
        /// 设置Result结果集定义
        /// </summary>
        protected override Type AdapterResultType
        {
            get
            {
                return typeof(ZalveZa.RP.Adapter.RPInvoiceHeader_Result);
            }
        }       
        #endregion Query事件

        #region 重载QueryPage中的方法
        protected override PresentationQuery OnGetPresentationQuery()
        {
            // 增加查询进程事件

            presentationQuery = base.OnGetPresentationQuery() as Presentation.RPInvoiceHeader_Query;            
            // The "as" cast gives null if the base returns any type other than
            // RPInvoiceHeader_Query, and this subscription would then throw
            // NullReferenceException.
            this.presentationQuery.QueryInThreadEvent += new QueryInThreadEventHandler(m_oPresentationQuery_QueryInThreadEvent);
            //UI显示编辑界面
            this.presentationQuery.UIShowEdit += new UIShowEditEventHandler(m_oPresentationQuery_UIShowEdit);
                      
            return presentationQuery;
        }

        /// <summary>
        /// 查询界面接受编辑界面状态的改变事件
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        void m_oPresentationQuery_UIShowEdit(object e, UIShowEditEventArgs o)
        {
            // Hooks each edit page opened from the results, so the tab can follow several open
            // edit pages at once.
            o.EditPage.PageDataDirty += this.OnPageDataDownDirty;
            o.EditPage.SWClosePage += this.OnPageDataDownClose;
        }

        /// <summary>
        /// 关闭编辑界面事件
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void OnPageDataDownClose(object e, EventArgs o)
        {
            // 通知查询界面重新检索 
            if (e is IPageApp && ((IPageApp)e).IsDataDirty)
            {
                // Refreshes only when the closing sender is an IPageApp reporting dirty data, so
                // closing an unchanged page leaves the results as they are.
                this.presentationQuery.PerformQuery4Refresh();
            }
        }
        /// <summary>
        /// 编辑界面状态发生改变
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void OnPageDataDownDirty(object e, EventArgs o)
        {
            
        }

        /// <summary>
        /// 异步执行查询
        /// </summary>
        /// <param name="e"></param>
        private void m_oPresentationQuery_QueryInThreadEvent(QueryInThreadEventArgs e)
        {
            try
            {
                // Returning here skips the list view entirely, so its items and Tag keep their
                // previous contents.
                if (false == canQuery)
                    return;

                #region 重新构造参数
                DataTable dt = new DataTable();
                dt.Columns.Add("ID");
                dt.Columns.Add("UseCriteria", typeof(bool));
                dt.Columns.Add("SelectTarget", typeof(string));
                dt.Columns.Add("Criteria", typeof(string));

                // Without a filter, the row is added with all four columns DBNull, so UseCriteria
                // is DBNull rather than false; ID is never set in either case.
                DataRow dr = dt.NewRow();

                if (paymentManagerFilter != null)
                {
                    dr["UseCriteria"] = true;
                    // The select target comes from the filter, chosen by the query's SelectType,
                    // while Criteria carries the field criteria text from the query parameters.
                    dr["SelectTarget"] = paymentManagerFilter.GetSelectTarget(e.Parms.SelectType);
                    dr["Criteria"] = e.Parms.FieldsCriteria;
                }

                dt.Rows.Add(dr);
                // AcceptChanges marks the single row Unchanged before the table is passed on.
                dt.AcceptChanges();
                #endregion

                // dv and ds are filled by reference in ExecuteSP; if dv comes back null, ToTable
                // below throws and the catch reports it.
                DataView dv = null;

                DataSet ds = null;
                // 执行查询
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1020609, dt, ref dv, ref ds);

                // Tag holds a table copy of the whole result, including the rows skipped below for
                // lacking NCodeItemID.
                this.resultListView.Tag = dv.ToTable();

                // Clearing first means each run replaces the list rather than appending to it.
                resultListView.Items.Clear();

                foreach (DataRowView o in dv)
                {
                    // Rows with no NCodeItemID get no list entry.
                    if (o["NCodeItemID"] == System.DBNull.Value)
                        continue;

                    if (o["NCodeItemID"] == null)
                        continue;

                    String strNCodeValue = o["RegionNCodeName"].ToString();

                    String strNCodeName = o["NCodeName"].ToString();

                    // For example, a row with RegionNCodeName "North" and NCodeName "A" shows
                    // "North" in the first column and "A" in the second, and the item's Tag keeps
                    // its DataRow.
                    ListViewItem item = new ListViewItem(strNCodeValue);
                    item.SubItems.Add(strNCodeName);
                    item.Tag = o.Row;

                    this.resultListView.Items.Add(item);
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as an unset list view or a null result, goes to
                // WinFunction.DealWithError and does not propagate out of the event handler.
                WinFunction.DealWithError(ex);
            }
        }
        #endregion Query相关事件      

        #region Query界面的字段选择改变事件        
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // components is created only by InitializeComponent, so it can still be null here.
                if (components != null)
                    components.Dispose();
            }
           
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion
        #endregion Query界面的字段选择改变事件       
    }
}
