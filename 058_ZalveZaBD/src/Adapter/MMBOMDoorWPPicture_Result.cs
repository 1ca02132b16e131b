/*
 * Binds an operator lookup list to certain columns of a result grid once its columns are built.
 * After the base class builds the columns, one page of lookup rows for the field "ParmOperator" is
 * fetched through WSSynCaller. That same DataView is then set as the data source of every text box
 * column whose bound property name contains "_Operator". CreateGridColumn only passes through to
 * the base class.
 */
using System;
using System.Windows.Forms;
using System.Data;
using TSBizObjExt = ZalveZa.BizObjExt;
using ZalveZa.Presentation;
using ZalveZa.Adapter;
using ZalveZa.IAdapter;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.UIControl;
using ZalveZa.WP;
using ZalveZa.Data;
using ZalveZa.StyleResource;
using ZalveZa.Report;
using ZalveZa.Constants;
using CYSAREX.Data.Contants;
using ZalveZa.CM;

namespace ZalveZa.BD.Adapter
{
    public class MMBOMDoorWPPicture_Result : AdapterResultGrid
    {
        public MMBOMDoorWPPicture_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }

        public override void CreateGridColumn(IAdapterResultCreateColumnArgs args)
        {
            base.CreateGridColumn(args);
        }

        protected override void OnGridColumnBuilt()
        {
            base.OnGridColumnBuilt();
            // The lookup is fetched once per column build, and that one DataView is shared by
            // every matching column.
            DataView dvOperator = GetBaseDataSource("ParmOperator");

            int rowColumnCount = grdMain.Columns.Count;
            for (int i = 0; i < rowColumnCount; i++)
            {
                // The `as` cast yields null for columns of any other type, so those columns are
                // skipped.
                TSDataGridViewTextBoxColumn col = grdMain.Columns[i] as TSDataGridViewTextBoxColumn;
                if (col != null)
                {
                    // This is a case-sensitive substring test on the bound property name, so both
                    // "Qty_Operator" and "_OperatorCode" match, while "qty_operator" does not.
                    if (col.DataPropertyName.Contains("_Operator"))
                    {
                        col.DataSource = dvOperator;
                    }
                }
            }
        }

        /// <summary>
        /// Builds a criteria string by quoting the field name. For example, "ParmOperator" gives
        /// FieldName = 'ParmOperator'. That string is passed to GetOnePage along with a fixed first
        /// argument and ID.
        /// </summary>
        private DataView GetBaseDataSource(string FieldName)
        {
            int iPageTotalCount = 0;
            enDataProxyError eDataProxyErrorType = 0;
            String strMsg;
            string strCriteria = "";
            DataView dv;

            strMsg = "";
            strCriteria = "FieldName = '" + FieldName + "'";
            // The page count, error type and message come back through the ref parameters and are
            // handed on to ParseDBReturn.
            dv = WSSynCaller.GetOnePage(false, 18700, strCriteria, ref iPageTotalCount, ref eDataProxyErrorType, ref strMsg);

            // The view is returned only after ParseDBReturn has processed the status values from
            // the call.
            WinFunction.ParseDBReturn(iPageTotalCount, eDataProxyErrorType, strMsg);
            return dv;
        }
    }
}
