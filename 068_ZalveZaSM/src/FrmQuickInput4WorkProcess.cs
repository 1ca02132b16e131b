/*
 * Records progress of a work procedure against one order line. The user picks a line in
 * tsNCodeName, which offers only lines matching the criteria set below. The user then picks a
 * procedure, whose popup list is loaded for that line's ID, and fills in quantity, date and
 * description. Submit checks the three required editors, logs the entry, sends one row to stored
 * procedure 1012303, sets mIsRefresh and clears quantity and description. Enter in the quantity
 * box submits and jumps back to the order editor, so entries can be typed in a loop.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using ZalveZa.Controls;
using ZalveZa.UIControl;
using ZalveZa.UIBase;
using ZalveZa.Helper;
using ZalveZa.BaseType;
using ZalveZa.PageCommon;
using ZalveZa.ConfigData;

namespace ZalveZa.SM
{
    public partial class frmQuickInput4WorkProcess : UIPageBase
    {
        /// <summary>
        /// Public flag that becomes true after a submit reaches the stored procedure; cancel sets
        /// it back to false before closing, even if earlier submits succeeded.
        /// </summary>
        public bool mIsRefresh = false;

        public frmQuickInput4WorkProcess()
        {
            InitializeComponent();
            // Each editor's list columns are replaced here so its dropdown shows only the columns
            // named in this constructor.
            this.tsNCodeName.ListColumns.Clear(); 
            this.tsNCodeName.ListColumns.Add("CustomBrand");

            this.DialogSizeAuto = true;
            this.AutoSize = true;
            this.PageTitle = "";
            
            // Overrides the designer's true, hiding the management button on the order editor.
            this.tsNCodeName.PopupManageButtonVisible = false;
            this.tsNCodeName.PromptBizObjCreated += new PromptBizObjCreatedEventHandler(tsNCodeName_PromptBizObjCreated);
            this.tsQty.KeyDown += new KeyEventHandler(tsQty_KeyDown);

            this.tsNCodeName.PromptClick += new PromptClickEventHandler(tsNCodeName_PromptClick);

            this.tsNCodeName.PopupGetDataSource += new EventHandler(tsNCodeName_PopupGetDataSource);
            this.tsWorkProcedureNCodeName.ListColumns.Clear();
            this.tsWorkProcedureNCodeName.ListColumns.Add("WorkProcedureNCodeName");
           
            this.tsWorkProcedureNCodeName.PopupGetDataSource += new EventHandler(tsWorkProcedureNCodeName_PopupGetDataSource);
            this.tsEmployee.ListColumns.Clear();
            this.tsEmployee.ListColumns.Add("NCodeName");
            this.tsEmployee.ListColumns.Add("NCodeClassID");
            this.tsWorkTeam.ListColumns.Clear();
            this.tsWorkTeam.ListColumns.Add("NCodeName");
            this.btnSubmit.Click += new EventHandler(btnSubmit_Click);
            this.btnCancel.Click += new EventHandler(btnCancel_Click);
            
        }

        protected override void OnLoad(EventArgs e)
        {
            try
            {
                base.OnLoad(e);
                // The date defaults to the current time each time the page loads.
                this.tsEndTime.Value4DB = DateTime.Now;

            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 回车
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void tsQty_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                //回车的直接加载
                if (e.KeyCode == Keys.Return)
                {
                    // Enter submits whether or not validation passes, since btnSubmit_Click
                    // reports its own errors. Focus goes back to the order editor in both cases,
                    // and Handled stops further handling of the key.
                    btnSubmit_Click(sender, new EventArgs());
                    this.tsNCodeName.Focus();
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        void tsNCodeName_PromptBizObjCreated(object sender, PromptBizObjCreatedArgs e)
        {
            try
            {
                // Prompt criteria keep lines with IsPlanned = 1, IsClosed not 1, OutStockStatus
                // below 2 and IsCompleted = 0; isnull makes NULL count as 0 for the first two.
                e.CriteriaCustomer = " isnull(IsPlanned,0) = 1 and isnull(IsClosed,0)=0 and OutStockStatus<2 and IsCompleted=0";
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// The popup path filters the existing DataView more loosely than the prompt, on IsPlanned
        /// and IsClosed only. The cast expects DataSource to be a DataView, and any exception goes
        /// to DealWithError.
        /// </summary>
        void tsNCodeName_PopupGetDataSource(object sender, EventArgs e)
        {
            try
            {

               ((DataView)tsNCodeName.DataSource).RowFilter =  "( isnull(IsPlanned,0) = 1) and isnull(IsClosed,0)=0" ;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        void tsNCodeName_PromptClick(object sender, PromptClickEventArgs e)
        {
            try
            {
                // Every prompt click is marked handled here and no other action is taken.
                e.Handled = true;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        void tsWorkProcedureNCodeName_PopupGetDataSource(object sender, EventArgs e)
        {
            // The order editor's value is its selected InvoiceDetailID. An empty string means none
            // is chosen, so the procedure list is left unchanged and the user is asked to pick an
            // order first.
            string nCodeItemID = tsNCodeName.Value4DB.ToString();
            if (!string.IsNullOrEmpty(nCodeItemID))
            {
                tsWorkProcedureNCodeName.DataSource = GetNCodeDataSource(nCodeItemID);
            }
            else
            {
                WinFunction.ShowNormalMessage("请选择生产单号");
            }
            
        }

        /// <summary>
        /// 提交
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSubmit_Click(object sender, EventArgs e)
        {
            // Quantity stays 0 when the editor is empty (CanBeEmpty), so an empty quantity is
            // saved as 0.
            long mInvoiceDetailID = 0;
            long mWorkProcedureNCodeID = 0;
            int mProcedureCurrentQty = 0;
            try
            {
                string reason = "";

                //生产单号
                tsNCodeName.Validation(out reason);
                // A non-empty reason is thrown so DealWithError shows it; nothing is logged or
                // saved until all three editors pass.
                if (reason != "")
                {
                    throw new Exception(reason);
                }
                //工序名称
                tsWorkProcedureNCodeName.Validation(out reason);
               
                if (reason != "")
                {
                    throw new Exception(reason);
                }
                //数量
                tsQty.Validation(out reason);
                if (reason != "")
                {
                    throw new Exception(reason);
                }

                mInvoiceDetailID = Convert.ToInt64(this.tsNCodeName.Value4DB);
                mWorkProcedureNCodeID = Convert.ToInt64(tsWorkProcedureNCodeName.Value4DB);
                if (tsQty.Value4DB != DBNull.Value)
                {
                    mProcedureCurrentQty = Convert.ToInt32(tsQty.Value4DB);
                }

                string operationName = "操作";
                // The log entry is written before the procedure runs, so it exists even if the
                // save then fails.
                CommonHelper.SysLog("生产跟踪", operationName, "生产链_生产跟踪_快速录入_确定", string.Format("生产链生产跟踪快速录入界面中【生产单号】为{0},【工序名称】为{1},【数量】为{2}的确定信息操作", mInvoiceDetailID, mWorkProcedureNCodeID, mProcedureCurrentQty));
                
                //更新的数据
                System.Data.DataTable dt = new System.Data.DataTable();

                //注意顺序
                dt.Columns.Add("InvoiceDetailID", typeof(long));
                dt.Columns.Add("ActualBeginDate", typeof(DateTime));
                dt.Columns.Add("ActualEndDate", typeof(DateTime));
                dt.Columns.Add("WorkProcedureNCodeID", typeof(long));
                dt.Columns.Add("ProcedureCurrentQty", typeof(int));
                dt.Columns.Add("Description", typeof(string));
                

                DataRow dr = dt.NewRow();
                dr["InvoiceDetailID"] = mInvoiceDetailID;
                dr["WorkProcedureNCodeID"] = mWorkProcedureNCodeID;
                // Begin and end both take the single date editor's value, e.g. the load time if
                // the user left it unchanged.
                dr["ActualBeginDate"] = tsEndTime.Value4DB;
                dr["ActualEndDate"] = tsEndTime.Value4DB;
                dr["ProcedureCurrentQty"] = mProcedureCurrentQty;
                // Description is passed as is and may be DBNull when left empty.
                dr["Description"] = this.tsDescription.Value4DB;

                dt.Rows.Add(dr);
                DataView dView = null;
                DataSet dSet = null;
                // The one-row table is the input to stored procedure 1012303; the returned view
                // and set are not read afterwards.
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1012303, dt, ref dView, ref dSet);
                // Reached only when the call above did not throw.
                mIsRefresh = true;

                //清空数据
                tsQty.Value4DB = System.DBNull.Value;

                //清空备注
                this.tsDescription.Value4DB = System.DBNull.Value;
             
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {

                // Cancel reports no refresh and closes the page.
                mIsRefresh = false;
                this.Close();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }


        /// <summary>
        /// 获取工时的列表，注意根据订单加载已有的数据
        /// </summary>
        /// <returns></returns>
        private DataView GetNCodeDataSource(string filter)
        {
            long invoiceDetailID;
            // A failed parse leaves invoiceDetailID at 0, so the query then filters on
            // InvoiceDetailID = 0.
            long.TryParse(filter, out invoiceDetailID);
            // Runs view query 211000, limited to rows of the chosen order line, and returns its
            // DataView as the procedure popup's data source.
            return ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(211000, "InvoiceDetailID = " + invoiceDetailID);
        }

        public override void PreShowPage()
        {
            base.PreShowPage();

            // Raises the page-ready event after the base preparation has run.
            UIReadyEventArgs e = new UIReadyEventArgs();
            this.OnPageReady(e);
        }


    }
}
