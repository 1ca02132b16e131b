/*
 * Builds a sales-amount result grid page: once its columns are built, it takes the item-sales
 * criteria from the page's query presentation and uses the criteria's amount, quantity and area
 * flags to hide or size columns and set number formats. After data binding, a separate handler
 * walks the grid rows and gives rows whose label field contains the total marker their own
 * background. The criteria is cached in a field on the first column build and reused afterwards.
 * Column formatting runs only when that criteria is an ItemSalesAmount4Month_Criteria.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using ZalveZa.UIBase;
using ZalveZa.UIControl;
using ZalveZa.DataBase.KeyProvider;
using CYSAREX.DWPUB.Contants;
using ZalveZa.UI;
using ZalveZa.BaseType;
using ZalveZa.PageCommon.Adapter;
using ZalveZa.AM.PageModel;
using ZalveZa.AM.Adapter;
using ZalveZa.MoneyFormat;
using ZalveZa.Styles;
using ZalveZa.Presentation;
using ZalveZa.Helper;
using ZalveZa.AppShop;

namespace SalesGridPages
{
    partial class SalesAmountGridPage : ZalveZa.PageCommon.Adapter.ItemWithAttributePage_Result
    {
        public SalesAmountGridPage(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }

        #region 界面事件
        protected override void OnChangeStatusByParent(ChangeStatusByParentEventArgs e)
        {
            base.OnChangeStatusByParent(e);
            // This is set after the base call so the parent's status handling cannot leave the row
            // headers hidden.
            this.grdMain.RowHeadersVisible = true;
        }

        #endregion

        #region 重载父类方法

        protected override void OnGridSetDataSource(DataView _dataView, int _shownColCount, int _totalColCount, List<DataColumn> _columnsIntoDataView)
        {
            // Passes straight through to the base binding with no extra work.
            base.OnGridSetDataSource(_dataView, _shownColCount, _totalColCount, _columnsIntoDataView);
        }

        /// <summary>
        /// 列创建后设置列显示、列宽及格式
        /// </summary>
        protected override void OnGridColumnBuilt()
        {
            base.OnGridColumnBuilt();
            // The criteria is looked up once and cached, so later column builds reuse the stored
            // value.
            if (this.itemSalesCriteria == null)
            {
                // The direct cast throws if Presentation is not a PresentationQuery. The as-cast
                // leaves the field null when the criteria is some other type, which skips column
                // formatting below.
                this.itemSalesCriteria = ((PresentationQuery)this.Presentation).AdapterCriteria as ItemSalesAmount4Month_Criteria;
            }
            if (this.itemSalesCriteria != null)
            {
                this.SetGridColumnWidthBeforBound();
            }
        }

        /// <summary>
        /// 绑定行数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ResultGrid_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            try
            {
                string strField = "";
                // A label field is chosen only for business object 10051: state 3 uses
                // ItemPropertyName01 and any other state uses ItemNCodeName. In every other case
                // strField stays empty.
                int iUnitState = this.intBizObjID;
                if (iUnitState == 10051)
                {
                    iUnitState = this.intStateID;//状态值
                    if (iUnitState == 3)
                    {
                        strField = "ItemPropertyName01";
                    }
                    else
                    {
                        strField = "ItemNCodeName";
                    }
                }
                // 循环处理行数据
                for (int i = 0; i < this.grdMain.Rows.Count; i++)
                {
                    // 取得表格行对象
                    var row = grdMain.Rows[i];
                    // Rows with no bound DataRowView, such as the new-row placeholder, are skipped
                    // rather than colored.
                    if (row == null)
                        continue;
                    // 取得绑定到该行的DataRow
                    var drv = row.DataBoundItem as DataRowView;
                    if (drv == null)
                        continue;

                    DataRow dr = drv.Row;
                    if (dr == null)
                        continue;

                    // 绘制前后色(双色）
                    if (dr[strField].ToString().TrimEnd().Contains("合计"))
                    {
                        // Trailing spaces are trimmed before the check, so a label like "合计  "
                        // still marks a total row. Every other row is reset to the normal
                        // background, which clears shading left from an earlier binding.
                        row.DefaultCellStyle.BackColor = Sheet.ColorGridBookPeriod;
                    }
                    else
                    {
                        row.DefaultCellStyle.BackColor = Sheet.ColorGridBackground;
                    }
                    
                }
            }
            catch (Exception e1)
            {
                // The try wraps the whole loop, so the first row that throws stops coloring for
                // all later rows and the error goes to the shared handler.
                WinFunction.DealWithError(e1);
            }
        }
        #endregion
        #region 自定义方法

        #region 列表格式处理
        /// <summary>
        /// 列表格式处理
        /// </summary>
        private void SetGridColumnWidthBeforBound()
        {
            string strShowAmount, strShowQty, strShowArea;
            int iCount;
            TSDataGridViewTextBoxColumn col;
            // This is a .NET custom numeric format with group separators and two to eight
            // decimals: 1234.5 shows as 1,234.50 and 1234.123456789 shows as 1,234.12345679.
            string strFormat = "###,###,###,##0.00######";

            strShowAmount = this.itemSalesCriteria.ItemSalesShowAmount;
            strShowQty = this.itemSalesCriteria.ItemSalesShowQty;
            strShowArea = this.itemSalesCriteria.ShowItemArea;
            iCount = this.grdMain.Columns.Count;
            for (int ii = 0; ii < iCount; ii++)
            {
                // Columns that are not text columns fail the as-cast and are left untouched.
                col = this.grdMain.Columns[ii] as TSDataGridViewTextBoxColumn; // 是文本列
                if (col == null)
                    continue;
                // Each of the three flags hides matching columns when it is "0" and shows them at
                // width 80 when it is "1". Any other value leaves visibility and width as they
                // were.
                var fieldName = col.DataPropertyName;

                //金额
                if (strShowAmount == "0")
                {
                    if (fieldName.Contains(""))
                    {
                        col.Visible = false;
                    }
                }
                else if (strShowAmount == "1")
                {
                    if (fieldName.Contains(""))
                    {
                        col.Visible = true;
                        col.Width = 80;
                    }
                }

                //数量
                if (strShowQty == "0")
                {
                    if (fieldName.Contains(""))
                    {
                        col.Visible = false;
                    }
                }
                else if (strShowQty == "1")
                {
                    if (fieldName.Contains(""))
                    {
                        col.Visible = true;
                        // A shown quantity column with format "0" displays 12.6 as 13.
                        col.Format = "0";
                        col.Width = 80;
                    }
                }

                //区域
                if (strShowArea == "0")
                {
                    if (fieldName.Contains(""))
                    {
                        col.Visible = false;
                    }
                }
                else if (strShowArea == "1")
                {
                    if (fieldName.Contains(""))
                    {
                        col.Visible = true;
                        col.Width = 80;
                    }
                }

                //格式处理
                if (fieldName.Contains(""))
                {
                    // This runs after the visibility steps, so whenever a branch here matches, its
                    // format replaces the "0" quantity format set above for the same column.
                    col.Format = strFormat;
                }
                else if (fieldName.Contains(""))
                {
                    col.Format = strFormat;
                }
                else if (fieldName.Contains(""))
                {
                    col.Format = strFormat;
                }
            }//end for
        }
        #endregion

        #endregion
    }
}
