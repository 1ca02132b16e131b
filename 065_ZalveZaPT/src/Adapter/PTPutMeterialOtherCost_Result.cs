/*
 * Adapter for a grid of other-cost rows that lets each row edit either quantity and unit price or
 * a management percentage, depending on its cost type. It blocks edits to the columns that do not
 * apply to that type. When the type changes, it clears those columns. Change detection is skipped
 * when the query presentation's dfo value is "btnCloseGet".
 */
using System.Windows.Forms;
using System;
using ZalveZa.Helper;
using ZalveZa.PT.Presentation;
using ZalveZa.Adapter;

namespace ZalveZa.PT.Adapter
{
    public partial class PTPutMeterialOtherCost_Result : AdapterResultGrid
    {
        /// <summary>
        /// Set from Presentation on every IsInputChanged call, so it always reflects the current
        /// presentation.
        /// </summary>
        private PTPutMeterialOtherCost_Query presentation;

        //自定义事件方法
        //费用类型为1时不允许修改数量和单价，否则不允许修改管理费率
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            try
            {
                string ColumnName;
                // Negative indexes come from header cells, which carry no row data to check.
                if (e.RowIndex < 0) return;
                if (e.ColumnIndex < 0) return;
                else
                {
                    ColumnName = this.grdMain.Columns[e.ColumnIndex].DataPropertyName;
                    // The cost type is compared as text, so a numeric 1 and the string "1" both
                    // match.
                    string strPutMeterialCostType = this.grdMain["PutMeterialCostType", e.RowIndex].Value.ToString();
                    // Example: on a type "1" row, editing CostQty is cancelled but
                    // CostManagePercent stays editable; on a type "2" row, the reverse applies.
                    if ((ColumnName == "CostQty" || ColumnName == "CostPrice") && strPutMeterialCostType == "1")
                    {
                        e.Cancel = true;
                    }
                    else if (ColumnName == "CostManagePercent" && strPutMeterialCostType != "1")
                    {
                        e.Cancel = true;
                    }
                }
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }
        }

        private void grdMain_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Header-row changes have no cost type to read.
                if (e.RowIndex < 0) return;
                //费用类型改变时清空不适用的列
                if (e.ColumnIndex >= 0 &&
                    this.grdMain.Columns[e.ColumnIndex].DataPropertyName.Equals("PutMeterialCostType"))
                {
                    if (this.grdMain["PutMeterialCostType", e.RowIndex].Value.ToString().Equals("1"))
                    {
                        // DBNull.Value is used rather than null so the bound data source stores an
                        // empty database value.
                        this.grdMain["CostQty", e.RowIndex].Value = DBNull.Value;
                        this.grdMain["CostPrice", e.RowIndex].Value = DBNull.Value;
                    }
                    else
                    {
                        this.grdMain["CostManagePercent", e.RowIndex].Value = DBNull.Value;
                    }
                }
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }
        }
        public override bool IsInputChanged()
        {
            this.presentation = this.Presentation as PTPutMeterialOtherCost_Query;
            //是否由btnCloseGet按钮触发
            if (this.presentation.dfo == "btnCloseGet")
            {
                return false;
            }
            else
            {
                return base.IsInputChanged();
            }
        }
    }
}
