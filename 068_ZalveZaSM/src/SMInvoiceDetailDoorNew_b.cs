/*
 * Runs an invoice detail bill page on top of UIBill by naming the field, button, edit-presentation
 * and child-query types that the base class builds, and by creating the field and grid result
 * adapters. The field adapter receives the title-bar controls (emergent picture, source-invoice
 * link and the panel holding it), so the data it binds can drive them. PassValue must be assigned
 * before the page loads, because OnLoad reads it to import any incoming "OrderDetail" rows. The
 * source-invoice link checks its Tag against a query before opening the original order in a
 * dialog.
 */
using System;
using ZalveZa.UIBase;
using ZalveZa.IAdapter;
using ZalveZa.Presentation;
using ZalveZa.IUI;
using ZalveZa.BaseType;
using ZalveZa.Component;
using ZalveZa.UIControl;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.Helper;
using ZalveZa.UIBase_Perm;
using ZENROVIO.Base;

namespace ZalveZa.SM
{
    public partial class SMInvoiceDetailDoorNew_b : UIBill, ZalveZa.IUI.IPlugin
    {
        #region IComPageAction 接口成员

        /// <summary>
        /// 调整紧急标志的位置
        /// </summary>
        private void pnlTitle_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                // Integer division keeps the X coordinate whole; for a 901-wide title the result
                // is (901 - 100) / 2 - 100 = 400 - 100 = 300, which matches the designer position.
                this.picEmergent.Location = new System.Drawing.Point((this.pnlTitle.Width - 100) / 2 - 100, 0);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            // Runs before base.OnLoad, so the detail rows are already in the first child
            // presentation's result adapter when the base load runs. Without the "OrderDetail" key
            // nothing is imported.
            if (this.PassValue.ContainsKey("OrderDetail"))
            {
                DataTable dtOrderDetail = this.PassValue["OrderDetail"] as DataTable;
                ((ZalveZa.IAdapter.IAdapterResult)((ZalveZa.Presentation.PresentationQuery)this.EditPresentation.PresentationChildren[0]).AdapterResult).ImportMultiInputData(dtOrderDetail);
            }

            //Page动作：开始OnLoad
            ActionTime.SMInvoiceDetailDoor("开始OnLoad", enActionTime.Action);

            base.OnLoad(e);

            //Page动作：结束OnLoad
            ActionTime.SMInvoiceDetailDoor("结束OnLoad", enActionTime.Action);
        }

        public override void PreShowPage()
        {
            //Page动作：开始PreShowPage          
            ActionTime.SMInvoiceDetailDoor("开始PreShowPage", enActionTime.Action);

            //基类动作
            base.PreShowPage();

            //Page动作：结束PreShowPage
            ActionTime.SMInvoiceDetailDoor("结束PreShowPage", enActionTime.Action);
        }

        #endregion
        #region UIBill

        protected override Type AdapterFieldType
        {
            get { return typeof(ZalveZa.SM.Adapter.SMInvoiceDetailDoorNew_Field); }
        }

        protected override Type PresentationEditType
        {
            get
            {
                return typeof(ZalveZa.SM.Presentation.SMInvoiceDetailDoor_Bill);
            }
        }

        /// <summary>
        /// 编辑页对象
        /// </summary>
        protected override ZalveZa.Presentation.PresentationEdit OnGetPresentationEdit()
        {
            // Keeps the edit presentation in billPage; the "as" cast leaves billPage null if the
            // base returns a different type.
            this.billPage = base.OnGetPresentationEdit() as ZalveZa.SM.Presentation.SMInvoiceDetailDoor_Bill;

            return this.billPage;
        }

        /// <summary>
        /// 点击原始订单链接，查看原始订单详细信息
        /// </summary>
        private void lklSourceInvoiceName_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // An empty link text means no source invoice is shown, so the click does nothing;
                // a null Tag throws here, and the catch passes it to DealWithError.
                if (this.lklSourceInvoiceName.Text != "")
                {
                    string InvoiceGUID = this.lklSourceInvoiceName.Tag.ToString();

                    if (InvoiceGUID != "")
                    {
                        long invoiceNo;
                        // Only a value that parses as a long goes on; "12345" continues, while
                        // "abc" shows the not-found message and stops.
                        if (!long.TryParse(InvoiceGUID, out invoiceNo))
                        {
                            WinFunction.ShowNormalMessage("原订单不存在！");
                            return;
                        }
                        // The parsed number, not the raw Tag text, goes into the filter; zero rows
                        // means the original order does not exist.
                        DataView dvSource = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(80300, "InvoiceNo = " + invoiceNo.ToString());
                        if (dvSource.Count == 0)
                        {
                            WinFunction.ShowNormalMessage("原订单不存在！");
                            return;
                        }

                        // The Tag value serves as both the primary key and the sole key-sequence
                        // entry at index 0, and the page opens in edit status.
                        RequestPage.ShowDialogPage(RequestPage.GetPageByURL("30002?_BizObjID=10000&_PKeyValue=" + InvoiceGUID + "&_PageStatus=_Edit&_MTPageStatus=_Edit&_PKeyValueSeq=" + InvoiceGUID + "&_PKeyValueSeqIndex=0"));
                    }
                    else
                    {
                        WinFunction.ShowNormalMessage("原订单不存在！");
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        protected override Type PresentationChildType
        {
            get {
                return typeof(ZalveZa.SM.Presentation.SMInvoiceDetailDoor_Query);
            }
        }

        /// <summary>
        /// 明细Grid界面对象
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        protected override ZalveZa.IAdapter.IAdapterResult OnGetChildAdapterResult(ZalveZa.Presentation.UIOpenResultEventArgs e)
        {
            // Binds the detail result adapter to grdChild, the grid the child query fills.
            return new Adapter.SMInvoiceDetailDoor_Result(this.grdChild);
        }

        protected override Type AdapterButtonType
        {
            get
            {
                return typeof(ZalveZa.SM.Adapter.SMInvoiceDetailDoor_Button);
            }
        }

        protected override ZalveZa.IAdapter.IAdapterField OnGetAdapterField(ZalveZa.Presentation.UIOpenFieldEventArgs e)
        {

            EditorArgs earg = new EditorArgs(null);
            // The title controls go to the field adapter along with the field panel, so it can set
            // the emergent image and the source-invoice link.
            return new Adapter.SMInvoiceDetailDoorNew_Field(this.pnlFields, earg,this.picEmergent,this.lklSourceInvoiceName,this.pnlRepaire);
        }

        #endregion IUIBill

        #region IDispose 成员
        protected override void Dispose(bool disposing)
        {
            // Only the disposing path touches printDocument; the finalizer path skips it and goes
            // straight to the base.
            if (disposing && printDocument != null)
            {
                printDocument.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion IDispose 成员
    }
}
