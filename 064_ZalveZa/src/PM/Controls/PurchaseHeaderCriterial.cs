/*
 * Collects purchase-order search conditions from the editors and check boxes laid out in the
 * designer part and turns them into a SQL WHERE fragment, which it hands to subscribers of
 * QueryCirterialEvent. The constructor wires prompt filters and list columns, and OnLoad fills in
 * a default bill-date range. The filter button checks the type boxes, then builds the string
 * through GetCriteria and GetQueryWhere. Each condition is appended only when its input is
 * non-empty and is joined to earlier ones with " and ", so an all-empty form with no type boxes
 * checked yields an empty string. The clear button resets six of the inputs to DBNull.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CYSAREX.DWPUB.Contants;
using ZalveZa.Controls;
using ZalveZa.Enums;
using ZalveZa.Helper;
using ZalveZa.PM.IEventArgs;
using ZalveZa.Styles;
using ZalveZa.UIBase_Perm.Controls;
using ZalveZa.UIControl;

namespace ZalveZa.PM.Controls
{
    public partial class PurchaseHeaderCriterial : UserControl
    {
        /// <summary>
        /// 查询条件变化事件
        /// </summary>
        public event QueryCirterialEventHendler QueryCirterialEvent;
        /// <summary>
        /// 构造
        /// </summary>
        public PurchaseHeaderCriterial()
        {
            InitializeComponent();

            // Applies the application background color once the controls exist; being public,
            // TSStyleChanged can also be called later to reapply it.
            TSStyleChanged();

            // Overrides the designer setting, which shows the manage button on the supplier
            // editor.
            this.txtSupplier.PopupManageButtonVisible = false;

            // The bill-status and in-transit editors share the same prompt object ID, so this
            // criterion narrows the prompt rows to those whose FieldName is PurchaseStatus.
            this.txtBillStatus.PromptBizObjCreated += delegate(object sender, PromptBizObjCreatedArgs e)
            {
                try
                {
                    e.CriteriaCustomer = "FieldName = 'PurchaseStatus'";
                }
                catch (Exception ex)
                {
                    WinFunction.DealWithError(ex);
                }
            };

            // Before the supplier prompt opens, forces NCodeClassID to 7 and TreeType to 0. Each
            // key is added when missing and overwritten otherwise, so any earlier value in
            // PageParms is replaced.
            this.txtSupplier.PromptParmsNeed += delegate(object sender, PromptParmsNeedArgs e)
            {
                try
                {
                    if (e.PageParms.ContainsKey("NCodeClassID") == false)
                    {
                        e.PageParms.Add("NCodeClassID", "7");

                    }
                    else
                    {
                        e.PageParms["NCodeClassID"] = "7";
                    }
                    if (e.PageParms.ContainsKey("TreeType") == false)
                    {
                        e.PageParms.Add("TreeType", "0");
                    }
                    else
                    {
                        e.PageParms["TreeType"] = "0";
                    }
                }
                catch (Exception ex)
                {
                    WinFunction.DealWithError(ex);
                }

            };

            ((ITSEditorNew)this.txtBillStatus).ListColumns.Clear();
            ((ITSEditorNew)this.txtBillStatus).ListColumns.Add("ConstText");

            this.txtIsInTransit.PromptBizObjCreated += delegate(object sender, PromptBizObjCreatedArgs e)
            {
                try
                {
                    e.CriteriaCustomer = "FieldName = 'IsInTransit'";
                }
                catch (Exception ex)
                {
                    WinFunction.DealWithError(ex);
                }
            };

            ((ITSEditorNew)this.txtIsInTransit).ListColumns.Clear();
            ((ITSEditorNew)this.txtIsInTransit).ListColumns.Add("ConstText");
            // Preselects the row at index 1 of the in-transit list as the default choice.
            this.txtIsInTransit.SelectedIndex = 1;

            ((ITSEditorNew)this.txtSupplier).ListColumns.Clear();
            ((ITSEditorNew)this.txtSupplier).ListColumns.Add("NCode");
            ((ITSEditorNew)this.txtSupplier).ListColumns.Add("NCodeName");
        }

        /// <summary>
        /// 获取查询条件
        /// </summary>
        internal string GetCriteria()
        {
            // Gives other code in the assembly the same WHERE fragment the filter button builds,
            // without raising the event.
            return this.GetQueryWhere();
        }


        #region 事件触发函数部分

        #region 控件事件触发函数
        /// <summary>
        /// 加载时设置默认日期和单据状态
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Defaults the bill-date range to the current month so far: From is the first day of
            // this month and To is today. GetQueryWhere later turns To into an exclusive bound on
            // the following day.
            this.txtBillDateFrom.Text = DateTime.Now.ToString("yyyy-MM") + "-01";
            this.txtBillDateTo.Text = DateTime.Now.ToString("yyyy-MM-dd");
            // The status is preset only when the editor already has a data source; otherwise it
            // stays empty and no status condition is built.
            if (this.txtBillStatus.DataSource != null)
            {
                this.txtBillStatus.SelectedID = 0;
            }
        }


        /// <summary>
        /// 尺寸变化事件
        /// </summary>
        protected override void OnClientSizeChanged(EventArgs e)
        {
            base.OnClientSizeChanged(e);
        }

        #region 查询条件初始化部分
        /// <summary>
        /// 点击搜索按钮
        /// </summary>
        private void OnBtnFilterClick(object sender, EventArgs e)
        {
            // If no purchase type is checked, CheckBillTypeSelectd throws and the exception goes
            // to WinFunction.DealWithError, so the event is not raised.
            try
            {
                //检查单据类型，原材单，批量单，五金/辅料单至少要勾选一个
                this.CheckBillTypeSelectd();

                // Copies the delegate to a local so that an unsubscribe between the null check and
                // the call cannot leave it null.
                QueryCirterialEventHendler queryHandler = this.QueryCirterialEvent;

                QueryCirterialEventArgs eventArgs = new QueryCirterialEventArgs(this.GetCriteria());
                //如果注册了查询条件改变事件的事件处理函数则设置显示
                if (queryHandler != null)
                {
                    queryHandler(this, eventArgs);
                }

            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void OnBtnClearFilterClick(object sender, EventArgs e)
        {
            try
            {
                // Setting Value4DB to DBNull makes each editor's Value4DB.ToString() return an
                // empty string, which GetQueryWhere treats as no condition. The order-number
                // editor, the in-transit editor and the type check boxes keep their values.
                this.txtBillStatus.Value4DB = DBNull.Value;
                this.txtApproveTimeFrom.Value4DB = DBNull.Value;
                this.txtApproveTimeTo.Value4DB = DBNull.Value;
                this.txtBillDateFrom.Value4DB = DBNull.Value;
                this.txtBillDateTo.Value4DB = DBNull.Value;
                this.txtSupplier.Value4DB = DBNull.Value;

            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }

        }

        #endregion
        #endregion

        #region 内部函数
        /// <summary>
        /// 获取查询条件
        /// </summary>
        /// <returns></returns>
        private string GetQueryWhere()
        {
            System.Text.StringBuilder sbWhere = new System.Text.StringBuilder();

            //订单单号
            if (this.txtPurchaseOrderCoding.Value4DB != null)
            {
                if (this.txtPurchaseOrderCoding.Value4DB.ToString() != "")
                {
                    if (sbWhere.Length > 0)
                    {
                        sbWhere.Append(" and ");
                    }
                    // Doubling single quotes keeps a quote typed in the order number inside the
                    // SQL literal; the value is matched as a substring anywhere in
                    // PurchaseOrderCoding.
                    sbWhere.Append(" PurchaseOrderCoding like '%" + this.txtPurchaseOrderCoding.Value4DB.ToString().Replace("'", "''") + "%' ");
                }
            }

            //供应单位
            if (this.txtSupplier.Value4DB != null)
            {
                if (this.txtSupplier.Value4DB.ToString() != "")
                {
                    if (sbWhere.Length > 0)
                    {
                        sbWhere.Append(" and ");
                    }
                    // The emptiness test reads Value4DB, but the condition uses the editor's
                    // SelectedID as the supplier code ID.
                    sbWhere.Append(" SupplierNCodeID = " + this.txtSupplier.SelectedID);
                }
            }

            //单据日期
            //起始时间
            if (this.txtBillDateFrom.Value4DB.ToString() != "")
            {
                if (sbWhere.Length > 0)
                {
                    sbWhere.Append(" and ");
                }
                // Bounds are formatted as yyyy-MM-dd strings, which drops any time part, so the
                // start bound covers the whole first day.
                sbWhere.Append(" BillDate >= '" + Convert.ToDateTime(this.txtBillDateFrom.Value4DB).ToString("yyyy-MM-dd") + "' ");
            }

            //截止时间
            if (this.txtBillDateTo.Value4DB.ToString() != "")
            {
                if (sbWhere.Length > 0)
                {
                    sbWhere.Append(" and ");
                }
                // The end bound is made exclusive on the next day: a To value of day N gives
                // BillDate < day N+1, which keeps records timed anywhere within day N. The
                // approve-time range below follows the same pattern.
                DateTime Date = Convert.ToDateTime(this.txtBillDateTo.Value4DB.ToString());
                Date = Date.AddDays(1);
                sbWhere.Append(" BillDate < '" + Date.ToString("yyyy-MM-dd") + "' ");
            }

            //审核日期
            if (this.txtApproveTimeFrom.Value4DB.ToString() != "")
            {
                if (sbWhere.Length > 0)
                {
                    sbWhere.Append(" and ");
                }
                sbWhere.Append(" ApproveTime >= '" + Convert.ToDateTime(this.txtApproveTimeFrom.Value4DB).ToString("yyyy-MM-dd") + "' ");
            }

            if (this.txtApproveTimeTo.Value4DB.ToString() != "")
            {
                if (sbWhere.Length > 0)
                {
                    sbWhere.Append(" and ");
                }
                DateTime Date = Convert.ToDateTime(this.txtApproveTimeTo.Value4DB.ToString());
                Date = Date.AddDays(1);
                sbWhere.Append(" ApproveTime < '" + Date.ToString("yyyy-MM-dd") + "' ");
            }

            //单据状态
            if (this.txtBillStatus.Value4DB.ToString() != "")
            {
                // The converted value is discarded. The call only throws when the status is not a
                // valid Int16, which stops the build before the raw value is placed unquoted into
                // the condition.
                Convert.ToInt16(this.txtBillStatus.Value4DB);
                if (sbWhere.Length > 0)
                {
                    sbWhere.Append(" and ");
                }
                sbWhere.Append(" PurchaseStatus = " + this.txtBillStatus.Value4DB + " ");
            }

            //采购单类型
            if (((CheckBox)this.chkDisplayMeterial).Checked || ((CheckBox)this.chkDisplayGlass).Checked || ((CheckBox)this.chkDisplayFitting).Checked)
            {
                string str = "";
                // Builds a comma-separated list of type codes, adding a comma only once str is
                // non-empty. With the first and third boxes checked, str goes from "" to "1",
                // stays "1", then becomes "1,3", giving PurchaseBillType in (1,3). The outer test
                // ensures str is never empty here.
                str += ((CheckBox)this.chkDisplayMeterial).Checked == true ? ((str != "" ? "," : "") + "1") : "";
                str += ((CheckBox)this.chkDisplayGlass).Checked == true ? ((str != "" ? "," : "") + "2") : "";
                str += ((CheckBox)this.chkDisplayFitting).Checked == true ? ((str != "" ? "," : "") + "3") : "";

                if (sbWhere.Length > 0)
                {
                    sbWhere.Append(" and ");
                }
                sbWhere.Append(" PurchaseBillType in (" + str + ")");
            }

            //在途入库
            if (this.txtIsInTransit.SelectedID != null)
            {
                // Has the same effect as the Length checks above, since every piece appended
                // earlier contains non-space text.
                if (!System.String.IsNullOrWhiteSpace(sbWhere.ToString()))
                {
                    sbWhere.Append(" and ");
                }
                // Value 1 selects detail lines still in transit and excludes completed or
                // line-closed ones; any other value selects lines not in transit.
                if (this.txtIsInTransit.SelectedID.ToString() == "1")
                {
                    //在途登记单不显示已经关闭或完成的采购单下的明细
                    sbWhere.Append("DetailIsInTransit=1 and IsCompleted<>1 and IsLineClosed<>1");
                }
                else
                {
                    sbWhere.Append("DetailIsInTransit=0");
                }
            }
            return sbWhere.ToString();
        }
        /// <summary>
        /// 检查单据类型，原材单，批量单，五金/辅料单至少要勾选一个
        /// </summary>
        private void CheckBillTypeSelectd()
        {
            // Throws only when all three type boxes are unchecked; OnBtnFilterClick catches the
            // exception and passes it to WinFunction.DealWithError.
            if (this.chkDisplayMeterial.Checked == false)
            {
                if (this.chkDisplayGlass.Checked == false)
                {
                    if (this.chkDisplayFitting.Checked == false)
                    {
                        throw new Exception("请勾选其中一个采购单类型！");
                    }
                }
            }
        }
        #endregion

        #endregion


        /// <summary>
        /// Sets the control's background to CustomStyle.ColorAppBack.
        /// </summary>
        public void TSStyleChanged()
        {
            Color color = CustomStyle.ColorAppBack;
            this.BackColor = color;
        }
    }
}
