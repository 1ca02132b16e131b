/*
 * Fills shipping and production fields into result rows on one specific invoice-detail page, using
 * values held on the grid's ShippingCode combo column.
 */
using System.Collections.Generic;
using System.Data;

using ZalveZa.Adapter;
using ZalveZa.IAdapter;
using ZalveZa.Presentation;

using ZalveZa.ControlBase;
using ZalveZa.PageCommon.BasePageCommon;
using ZalveZa.ControlBase.CommonControl;
using ZalveZa.ControlBase.PopupList;
using ZalveZa.PageCommon.Adapter;
using CYSAREX.DBAccess;
using ZalveZa.LOG;
using ZalveZa.DoorDesign;

using ZalveZa.UIControl.DataGrid.DataGridView;
using ZalveZa.UIControl;

using ZalveZa.PageCommon;

namespace ZalveZa.WP.Adapter
{
    public class SMInvoiceDetailWPSubjectNew_Result : AdapterResultGrid
    {
        /// <summary>
        /// The base binds the view first, and the loop then writes into the same table, so the
        /// edited values reach the grid through that binding. Nothing happens on other pages, or
        /// when the ShippingCode column is missing or is not a DataGridViewComboBoxColumn1929.
        /// </summary>
        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);

            #region 1001874033 
            if ("frmSMInvoiceDetailWPSubjectPage" == strCurrPageName)
            {
                ZalveZa.ControlCollection.Column.DataGridViewComboBoxColumn1929 column = dgrGrid.Columns["ShippingCode"] as ZalveZa.ControlCollection.Column.DataGridViewComboBoxColumn1929;
                if (column == null)
                {
                    return;
                }
                // The table must be a PopupResult_WC; otherwise pr is null and the Clear call
                // throws.
                PopupResult_WC pr = dvResult.Table as PopupResult_WC;
                pr.DataGridViewComboBoxCell1929Items.Clear();
                DataGridViewComboBoxCell1929 cell = column.CellTemplate as DataGridViewComboBoxCell1929;

                // Every row gets the same values: the template cell's value as ShippingCode, and
                // the column's date-picker value as both DOB_ProduceDate and DOB_CreationDateTime.
                foreach (DataRow dr in dvResult.Table.Rows)
                {
                    dr["ShippingCode"] = cell.Value;
                    dr["STR_FactoryCode"] = column.FactoryCode;
                    dr["STR_StoreCode"] = column.StrStoreCode;
                    dr["DOB_ProduceDate"] = column.DateTimePickerCell1929Value;
                    dr["STR_DepartmentCode"] = column.STR_DepartmentCode;
                    dr["STR_DepartmentName"] = column.STR_DepartmentName;
                    dr["DOB_CreationDateTime"] = column.DateTimePickerCell1929Value;
                }
            }  
            #endregion
        }
    }
}
