/*
 * Lets the user pick a planned start date for a set of invoice detail rows and records it through
 * the shared logging routine. The constructor keeps a copy of the caller's table and presets the
 * date to now. Confirm turns each copied row plus the chosen date into one row of a log table and
 * passes it, along with fixed log labels and a field-caption map, to
 * ExecuteProgress.ExecuteNewLog. The dialog then closes. Cancel only closes, and both handlers
 * send exceptions to WinFunction.DealWithError.
 */
using System;
using ZalveZa.BaseType;
using CYSAREX.DWPUB.Contants;
using ZalveZa.Helper;
using ZalveZa.UIBase;
using System.Data;

namespace ZalveZa.SM
{
    public partial class frmSetStartPlanTime : UIPageBase
    {
        /// <summary>
        /// Holds a snapshot of the rows the dialog was opened with. Confirm reads its rows by
        /// column name, so it must contain every source column used there.
        /// </summary>
        DataTable dtResult = null;

        public frmSetStartPlanTime(DataTable dt)
        {
            // DataTable.Copy copies both structure and data, so later edits to the caller's table
            // do not change what gets logged.
            dtResult = dt.Copy();
            InitializeComponent();
            this.DialogSizeAuto = true;
            txtPlanStartWorkingDate.Value4DB = DateTime.Now;

        }


        public override void PreShowPage()
        {
            base.PreShowPage();

            UIReadyEventArgs eventArgs = new UIReadyEventArgs();

            OnPageReady(eventArgs);

        }


        private void btnConfirm_Click(object sender, EventArgs e)
        {
            try
            {
                DateTime dtStartTime = (DateTime)txtPlanStartWorkingDate.Value4DB;

                DataTable dt4BizLog = new DataTable();
                dt4BizLog.Columns.Add("PlanStartWorkingDate", typeof(DateTime));
                dt4BizLog.Columns.Add("CustomBrand", typeof(string));
                dt4BizLog.Columns.Add("CustomerNCodeID", typeof(long));
                dt4BizLog.Columns.Add("ItemNCodeID", typeof(long));
                dt4BizLog.Columns.Add("InvoiceDetailID", typeof(long));
                dt4BizLog.Columns.Add("InvoiceNo", typeof(long));
                dt4BizLog.Columns.Add("Description", typeof(string));
                dt4BizLog.Columns.Add("InvoiceQty", typeof(decimal));
                dt4BizLog.Columns.Add("BOMHeaderID", typeof(long));


                // One log row per source row. An empty source table sends an empty log table to
                // ExecuteNewLog.
                foreach (DataRow drIterator in dtResult.Rows)
                {
                    DataRow dr4BizLog = dt4BizLog.NewRow();

                    dr4BizLog["CustomerNCodeID"] = drIterator["CustomerNCodeID"];

                    dr4BizLog["InvoiceDetailID"] = drIterator["InvoiceDetailID"];
                    dr4BizLog["InvoiceNo"] = drIterator["InvoiceNo"];
                    // A null quantity is logged as 0 rather than left as DBNull.
                    dr4BizLog["InvoiceQty"] = Convert.ToDecimal(drIterator["InvoiceQty"] == DBNull.Value ? 0 : drIterator["InvoiceQty"]);
                    // DBNull.ToString gives an empty string, so a missing description or brand
                    // becomes "" rather than null.
                    dr4BizLog["Description"] = drIterator["DetailDescription"].ToString();
                    dr4BizLog["BOMHeaderID"] = drIterator["BOMHeaderID"];
                    dr4BizLog["CustomBrand"] = drIterator["CustomBrand"].ToString();
                    dr4BizLog["ItemNCodeID"] = drIterator["ItemNCodeID"];
                    dt4BizLog.Rows.Add(dr4BizLog);

                    // The row is already in the table, but setting the column here still updates
                    // it because dr4BizLog refers to that same row.
                    dr4BizLog["PlanStartWorkingDate"] = dtStartTime;
                }
                // Marks every added row as Unchanged before the table is handed on.
                dt4BizLog.AcceptChanges();

                string strLogTypeName = "订单流程";
                string strLogGroup = "算料派单_派单";
                // The three names listed here match the FieldName rows built below, which give
                // each one its display caption.
                string strSummaryField = "CustomerNCodeName,InvoiceName,BillDate";
                string strMainID = "InvoiceNo";
                DataTable dt4Name = new DataTable();
                dt4Name.Columns.Add("FieldName", typeof(string));
                dt4Name.Columns.Add("FieldCaption", typeof(string));
                DataRow drLogName = dt4Name.NewRow();
                drLogName["FieldName"] = "CustomerNCodeName";
                drLogName["FieldCaption"] = "客户名称";
                dt4Name.Rows.Add(drLogName);
                drLogName = dt4Name.NewRow();
                drLogName["FieldName"] = "InvoiceName";
                drLogName["FieldCaption"] = "订单编号";
                dt4Name.Rows.Add(drLogName);
                drLogName = dt4Name.NewRow();
                drLogName["FieldName"] = "BillDate";
                drLogName["FieldCaption"] = "单据日期";
                dt4Name.Rows.Add(drLogName);

                DataSet ds4Out = null;
                DataView dv4Confirm = null;
                ZalveZa.PageCommon.ExecuteProgress.ExecuteNewLog(10006,
                                          1000601,
                                          dt4BizLog,
                                          "",
                                          "",
                                          strLogTypeName,
                                          strLogGroup,
                                          strSummaryField,
                                          dt4Name,
                                          strMainID,
                                          out ds4Out,
                                          out dv4Confirm);
                // Reached only if ExecuteNewLog returns normally. If it throws, control goes to
                // the catch block and the dialog stays open.
                this.Close();

            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }




        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

    }
}
