/*
 * Opens a sales out-stock bill's detail page from the result grid, and runs the list query with
 * the criteria raised by the filter bar at the top. The filter's QueryFilterEvent stores the
 * criteria string and starts a query, and FixedFilter hands that string back, falling back to the
 * filter control's own value when none is stored. A detail page opened from the grid has its
 * PageDataDirty event wired back to a refresh query, so edits made there show up in this list.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using ZalveZa.Adapter;
using ZalveZa.UIBase;
using ZalveZa.Helper;
using ZalveZa.Presentation;
using ZalveZa.PageCommon;
using ZalveZa.PageCommon.Controls;
using ZalveZa.BaseType;

namespace ZalveZa.IM.Adapter
{
    /// <summary>
    /// 物料销售出库单列表结果适配器
    /// </summary>
    public partial class IMMaterialOutStockBill_Result : ZalveZa.Adapter.ItemAttribQueryPage_PermResult
    {
        /// <summary>
        /// 固定查询条件
        /// </summary>
        private string m_sFixedFilter;

        #region 列表事件处理
        /// <summary>
        /// 打开页面事件
        /// </summary>
        /// <param name="e"></param>
        /// <param name="m"></param>
        private void onGrdQueryResultCellDoubleClick(object e, EventArgs m)
        {
            // Errors from reading the row or opening the page are passed to
            // WinFunction.DealWithError, so a double-click never throws out of the event handler.
            try
            {
                //判断是否为空行
                if (this.CurrentRow != null && this.CurrentRow["StockBillNo"] != System.DBNull.Value)
                {
                    // A missing or DBNull StockBillType stays 0, which falls through the type
                    // check below, so no page opens for that row.
                    int iStockBillType = 0;
                    if (this.CurrentRow != null && this.CurrentRow["StockBillType"] != System.DBNull.Value)
                    {
                        iStockBillType = Convert.ToInt32(this.CurrentRow["StockBillType"]);
                    }
                    Int64 n64StockBillNo = Convert.ToInt64(this.CurrentRow["StockBillNo"]);
                    // Only rows with StockBillType 3 open a page; double-clicking any other row
                    // does nothing.
                    if (iStockBillType == 3)
                    {
                        var o = RequestPage.GetPageByURLParams(new string[] { (38005).ToString(),  //根据枚举值获取对应的页面详细信息                              
                                    "_PageStatus", "_Edit", //参数：页面参数如状态、业务单据功能点ID等   
                                    "_BizObjID" , "11105"
                                    ,"_PKeyValue" , n64StockBillNo.ToString()
                                    ,"ItemType", "3"
                                });
                        // Subscribing before the page is shown means that when the opened page
                        // marks its data dirty, onApp_NeedRefreshQuery re-runs this list's query.
                        o.PageDataDirty += new EventHandler(onApp_NeedRefreshQuery);
                        SettingHelper.ShowPage4TabApp(o);
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
    
        /// <summary>
        /// 执行查询动作
        /// </summary>
        /// <param name="e"></param>
        /// <param name="m"></param>
        private void onApp_NeedRefreshQuery(object e, EventArgs m)
        {
            this.Presentation.PerformQuery4Refresh();
        }

        /// <summary>
        /// 单元格着色的事件处理
        /// </summary>
        /// <param name="e"></param>
        /// <param name="m"></param>
        private void grdQueryResult_CellFormatting(object e, DataGridViewCellFormattingEventArgs m)
		{
            try
            {
                // The check reads the filter control's state, not the row, so while CanOperate is
                // true every cell in every row is drawn dark gray.
                if (this.materialSellFilter.CanOperate)
                {
                    m.CellStyle.ForeColor = Color.DarkGray;
                }

            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion

        #region 界面通讯事件处理
        /// <summary>
        /// 查询窗口的查询事件
        /// </summary>
        /// <param name="e"></param>
        /// <param name="m"></param>
        private void onQueryPartner_QueryFilterEvent(object e, CirterialArgs m)
        {
            try
            {
                
                // The criteria string is stored before PerformQuery runs so that FixedFilter
                // returns it while the query is built.
                this.m_sFixedFilter = m.CirterialFilterString;
                this.Presentation.PerformQuery();
                
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        #endregion

        /// <summary>
        /// 由过滤条件布局控件生成的固定查询条件，设计为以下内容
        /// 若不需要任何动态可配置的查询条件，以下重载即可（不用再声明QueryFilterEventHandle类型的public方法等）
        /// string FixedFilter //固定查询条件
        /// </summary>
        public string FixedFilter
        {
            get
            {
                // A null, empty or whitespace-only stored filter is replaced by the filter
                // control's FixedFilter and cached. So before any filter event, the first read
                // takes the control's default.
                if (string.IsNullOrWhiteSpace(this.m_sFixedFilter))
                {
                    this.m_sFixedFilter = this.materialSellFilter.FixedFilter;
                }
                return this.m_sFixedFilter;
            }
        }
    }
}
