/*
 * Hides the BillPrice and TotalAmount columns of a sales order grid when the application lacks the
 * App_AdjustPriceItem permission.
 */
using System;
using ZalveZa.AppShop;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.Adapter;

namespace ZalveZa.CM.Adapter
{
    /// <summary>
    /// 销售订单Grid的Adapter
    /// </summary>
    public partial class CMSaleOrderList_Result : AdapterResultGrid
    {
        #region 重构权限
        /// <summary>
        /// 重构-重构权限
        /// </summary>
        protected override void OnGridColumnBuilt()
        {
            base.OnGridColumnBuilt();
            // This runs after the base has built the columns. Columns are looked up by name, and
            // the Contains guards skip any column this grid doesn't have.
            if (!ApplicationPermission.App_AdjustPriceItem)
            {
                if (grdMain.Columns.Contains("BillPrice"))
                {
                    grdMain.Columns["BillPrice"].Visible = false;
                }

                if (grdMain.Columns.Contains("TotalAmount"))
                {
                    grdMain.Columns["TotalAmount"].Visible = false;
                }
            }
        }
        #endregion
    }
}
