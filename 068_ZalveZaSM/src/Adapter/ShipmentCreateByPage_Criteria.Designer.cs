using System;
using ZalveZa.Adapter;
using ZalveZa.UIControl;
using ZalveZa.Helper;
using ZalveZa.PageCommon.Adapter;

namespace ZalveZa.SM.Adapter
{
    #region 设计器类
    partial class ShipmentCreateByPage_Criteria
    {
        #region 设计器助手函数

        /// <summary>
        /// 初始化网格输入条件编辑器
        /// </summary>
        protected override void OnEditorCreated()
        {
            base.OnEditorCreated();
            chbAllowOutStockTime = GetEditor("AllowOutStockTime");
            dtpAllowOutStockTimeTo = GetEditor("AllowOutStockTimeTo");
            chbOnlyOutStock = GetEditor("OnlyYetOutStock");
            chbOutStockTime = GetEditor("OutStockTime");
            dtpOutStockTimeTo = GetEditor("OutStockTimeTo");
            chbOnlyOutStock.CheckedChanged += new EventHandler(CheckChanged);
        }

        #endregion 设计器助手函数

        #region 事件

        /// <summary>
        /// 仅显示尚未出货选项改变时发生
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void CheckChanged(object sender, EventArgs e)
        {
            try
            {
                if (chbOnlyOutStock.Checked == true)
                {
                    //出货日期必须输入，允许出货日期可为空
                    chbOutStockTime.CanBeEmpty = false;
                    dtpOutStockTimeTo.CanBeEmpty = false;
                    chbAllowOutStockTime.CanBeEmpty = true;
                    dtpAllowOutStockTimeTo.CanBeEmpty = true;

                    //然后清空已经输入的允许出货日期
                    chbAllowOutStockTime.Value4DB = DBNull.Value;
                    dtpAllowOutStockTimeTo.Value4DB = DBNull.Value;
                }
                else
                {
                    //出货日期可为空
                    chbOutStockTime.CanBeEmpty = true;
                    dtpOutStockTimeTo.CanBeEmpty = true;

                    //然后清空已经输入的出货日期
                    chbOutStockTime.Value4DB = DBNull.Value;
                    dtpOutStockTimeTo.Value4DB = DBNull.Value;

                    //允许出货日期必须输入
                    chbAllowOutStockTime.CanBeEmpty = false;
                    dtpAllowOutStockTimeTo.CanBeEmpty = false;
                }

            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        #endregion 事件

    }
    #endregion 设计器类
}
