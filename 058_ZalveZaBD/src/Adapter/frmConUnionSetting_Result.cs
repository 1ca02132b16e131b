/*
 * Filters the lookup prompt opened from a result grid's ItemNCode column to the criterion
 * ItemType=1. The filter is set when the cell prompt's business object is created, and prompts
 * from other columns are left unchanged.
 */
using System;
using System.Windows.Forms;

using ZalveZa.Adapter;
using ZalveZa.UIControl;
using ZalveZa.TF;
using ZalveZa.PageCommon;
using ZalveZa.Controls;
using ZalveZa.Helper;

namespace ZalveZa.BD.Adapter
{
    public class frmConUnionSetting_Result : AdapterResultGrid
    {
        public frmConUnionSetting_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }

        #region 增删改查特殊处理

        /// <summary>
        /// 表单业务对象创建后
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdMain_CellPromptBizObjCreated(object sender, CellPromptBizObjCreatedArgs e)
        {
            try
            {
                if (e.ColumnIndex > -1)
                {
                    // A row or column index of -1 means a header cell, so the filter is set only
                    // for data cells in the ItemNCode column.
                    if (e.RowIndex > -1 && grdMain.Columns["ItemNCode"].Index == e.ColumnIndex)
                    {
                        e.CriteriaCustomer = "ItemType=1";
                    }
                }
            }
            catch (Exception error)
            {
                WinFunction.DealWithError(error);
            }
        }

        #endregion
    }
}
