/*
 * Hosts a filter control docked on the left and, in panel1, one of two query pages, chosen by the
 * invoice type the filter reports through TSSelectPaymentType. Each page is built on the first
 * selection of its type, given the filter and its list view, docked to fill, and afterwards only
 * shown or hidden, so it keeps its state. Toolbar clicks and filter events are passed on as action
 * names or query calls, mostly to the page matching currentInvoiceType, while purchase-only
 * buttons always go to paymentInStockPage. A page exists only after its type has been selected, so
 * every other handler relies on that event having come first. Each handler sends any exception to
 * WinFunction.DealWithError.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.Helper;
using ZalveZa.UIBase;
using ZalveZa.Controls;
using ZalveZa.RP.Controls;
using ZalveZa.RP.Args;

namespace ZalveZa.RP
{
    public partial class RPPaymentManagerHeader : UIPageBase
    {
        private bool stateFlag;
        /// <summary>
        /// Written only by the type-selection handler and read by most dispatchers to pick a page;
        /// it holds the enum's default value until the first selection.
        /// </summary>
        private RPInvoiceType currentInvoiceType;
        // Lost fields, declared from their use: the two pages the header shows in turn.
        private RPPaymentInStock_q paymentInStockPage;
        /// <summary>
        /// Built on the first selection of any type other than RPPurchase; paymentInStockPage is
        /// built only for RPPurchase.
        /// </summary>
        private RPInvoiceHeader_q invoiceHeaderPage;
        private string strPara1 = "";
        private string strPara2 = "";
        private string strPara3 = "";
        private string strPara4 = "";

        #region 构造函数

        /// <summary>
        /// Wires the filter's four events and a Click handler for each of the 17 image buttons the
        /// designer creates; btnAddOtherPayment goes to btnOtherPayment_Click, and the
        /// btnRPInvoice* buttons go to btnApprove_Click, btnCancel_Click and the like.
        /// </summary>
        public RPPaymentManagerHeader()
        {
            // Must come first: the designer fields used by the subscriptions below are null until
            // this runs.
            InitializeComponent();
            PageTitle = "";

            // Filter events drive page switching, queries and criteria; button clicks below only
            // forward commands.
            this.ctlPaymentFilter.TSPerformCirterial +=
                new EventHandler(ctlPaymentFilter_TSPerformCirterial);
            this.ctlPaymentFilter.TSPerformQuickQuery +=
                new EventHandler(ctlPaymentFilter_TSPerformQuickQuery);
            this.ctlPaymentFilter.TSAfterListViewSelect +=
                new RP.Args.TSAfterListViewSelectHandler(ctlPaymentFilter_TSAfterListViewSelect);
            this.ctlPaymentFilter.TSSelectPaymentType +=
                new RP.Args.TSSelectPaymentTypeHandler(TSPaymentFilter_TSSelectPaymentType);
            this.btnRefreshNew.Click +=
                 new EventHandler(btnRefreshNew_Click);
            this.btnPaymentList.Click +=
                 new EventHandler(btnPaymentList_Click);
            this.btnUnApprovePrice.Click +=
                 new EventHandler(btnUnApprovePrice_Click);
            this.btnApprovePrice.Click +=
                 new EventHandler(btnApprovePrice_Click);
            this.btnAddPayment.Click +=
                 new EventHandler(btnAddPayment_Click);
            this.btnFieldShow.Click +=
                 new EventHandler(btnFieldShow_Click);
            this.btnBillTaxis.Click +=
                 new EventHandler(btnBillTaxis_Click);
            this.btnAddAdvancePayment.Click +=
                 new EventHandler(btnAddAdvancePayment_Click);
            this.btnOtherPaymentList.Click +=
                 new EventHandler(btnOtherPaymentList_Click);
            this.btnAddOtherPayment.Click +=
                 new EventHandler(btnOtherPayment_Click);
            this.btnGenAdvancePayment.Click +=
                 new EventHandler(btnGenAdvancePayment_Click);
            this.btnRPInvoiceApprove.Click +=
                 new EventHandler(btnApprove_Click);
            this.btnRPInvoiceUnApprove.Click +=
                 new EventHandler(btnUnApprove_Click);
            this.btnRPInvoiceCancel.Click +=
                 new EventHandler(btnCancel_Click);
            this.btnRPInvoiceUnCancel.Click +=
                 new EventHandler(btnUnCancel_Click);
            this.btnRPInvoiceDelete.Click +=
                 new EventHandler(btnDelete_Click);
            this.btnAddRPPayment.Click +=
                 new EventHandler(btnAddRPPayment_Click);
        }

        #endregion

        //窗体的事件
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }


        /// <summary>
        /// Like the other invoice handlers below, it passes a fixed action name to
        /// invoiceHeaderPage, whose buttons sit in pnlButtonRPInvoice, which is shown only while a
        /// non-purchase type is selected.
        /// </summary>
        void btnUnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                invoiceHeaderPage.PerformAction("btnUnCancel");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                invoiceHeaderPage.PerformAction("btnCancel");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        //弃审 
        void btnUnApprove_Click(object sender, EventArgs e)
        {
            try
            {
                invoiceHeaderPage.PerformAction("btnUnApprove");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        //审批 
        void btnApprove_Click(object sender, EventArgs e)
        {
            try
            {
                invoiceHeaderPage.PerformAction("btnApprove");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        //删除
        void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                invoiceHeaderPage.PerformAction("btnDelete");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Handles btnAddRPPayment, which sits in the same invoice-only button panel.
        /// </summary>
        void btnAddRPPayment_Click(object sender, EventArgs e)
        {
            try
            {
                invoiceHeaderPage.PerformAction("btnAddRPPayment");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// 需要切换Filter和List
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void TSPaymentFilter_TSSelectPaymentType(object sender, SelectPaymentTypeArgs e)
        {
            StringDict lDic = null;
            StringDict iaDic = null;

            try
            {
                // Recorded before the pages are touched, so later dispatchers target the new type
                // even if building its page throws below.
                currentInvoiceType = e.ERPInvoiceType;

                if (e.ERPInvoiceType == RPInvoiceType.RPPurchase)
                {
                    pnlButtonRPInvoice.Visible = false;
                    // Both variable button groups are moved to x = 444, just right of
                    // pnlBillOperate (148 + 294 = 442, leaving a 2-pixel gap). In purchase mode
                    // stock sits at 444 and other payments stay at their designer x of 598; in
                    // invoice mode the invoice panel moves from its designer x of 798 into the
                    // slot left by the hidden stock panel.
                    pnlButtonStock.Location = new Point(444, 3);
                    pnlButtonStock.Visible = true;
                    pnlButtonOtherPayment.Visible = true;

                    // Hides the other page first so only one fill-docked page is visible in
                    // panel1.
                    if (invoiceHeaderPage != null)
                    {
                        invoiceHeaderPage.Visible = false;
                    }
                    // Created once; later selections of this type only set Visible, keeping the
                    // page's loaded data.
                    if (paymentInStockPage == null)
                    {
                        lDic = new StringDict();
                        lDic.Add("_BizObjID", "10200");
                        lDic.Add("_PageStatus", "_Add");
                        lDic.Add("_ModuleLog", "供应链_应付管理_物料采购应付");
                        // This page gets the filter both in its constructor and through the
                        // property; the invoice page gets it only through the property.
                        paymentInStockPage = new RPPaymentInStock_q(lDic, ctlPaymentFilter);
                        paymentInStockPage.PaymentManagerFilter = ctlPaymentFilter;
                        // A direct cast, so an InvalidCastException is thrown if GetListView
                        // returns anything other than a ListView.
                        paymentInStockPage.FilterListView = (ListView)ctlPaymentFilter.GetListView();
                        panel1.Controls.Add(paymentInStockPage);
                        paymentInStockPage.Dock = DockStyle.Fill;
                        // BringToFront puts the page first in panel1's z-order, which WinForms
                        // docks last, so Fill takes only the space left beside the filter docked
                        // on the left.
                        paymentInStockPage.BringToFront();
                        // Called after the page is parented and docked, and only on creation, not
                        // when it is merely shown again.
                        paymentInStockPage.PreShowPage();
                    }
                    else
                    {
                        paymentInStockPage.Visible = true;
                    }
                }
                else
                {
                    pnlButtonStock.Visible = false;
                    pnlButtonOtherPayment.Visible = false;
                    // Takes the x = 444 slot that the hidden stock panel held in purchase mode.
                    pnlButtonRPInvoice.Location = new Point(444, 3);
                    pnlButtonRPInvoice.Visible = true;

                    if (paymentInStockPage != null)
                    {
                        paymentInStockPage.Visible = false;
                    }
                    if (invoiceHeaderPage == null)
                    {
                        iaDic = new StringDict();
                        iaDic.Add("_BizObjID", "10206");
                        iaDic.Add("_PageStatus", "_Add");
                        iaDic.Add("_ModuleLog", "供应链_应付管理_其他费用单");
                        // Only the invoice page receives a bill class entry; all dictionary values
                        // are passed as strings.
                        iaDic.Add("BDBillClassID", "201");
                        invoiceHeaderPage = new RPInvoiceHeader_q(iaDic);
                        invoiceHeaderPage.PaymentManagerFilter = ctlPaymentFilter;
                        invoiceHeaderPage.FilterListView = (ListView)ctlPaymentFilter.GetListView();
                        panel1.Controls.Add(invoiceHeaderPage);
                        invoiceHeaderPage.Dock = System.Windows.Forms.DockStyle.Fill;
                        invoiceHeaderPage.BringToFront();
                        invoiceHeaderPage.PreShowPage();
                    }
                    else
                    {
                        invoiceHeaderPage.Visible = true;
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        //选择对应的供应商记录
        void ctlPaymentFilter_TSAfterListViewSelect(object sender, AfterListViewSelectArgs e)
        {
            // Each string is built only in its own branch; either way the query text has the same
            // form.
            string strPara = "", strRPIPara = "";
            try
            {
                // A SupplierNCodeID of zero or less runs no query and leaves both pages as they
                // are.
                if (e.SupplierNCodeID > 0)
                {
                    if (currentInvoiceType == RPInvoiceType.RPPurchase)
                    {
                        // For SupplierNCodeID 42 this yields "SupplierNCodeID=42", which is passed
                        // to PerformQuery.
                        strPara = "SupplierNCodeID=" + e.SupplierNCodeID;
                        // The flag is false only while the supplier query runs. If PerformQuery
                        // throws, control jumps to the catch before the reset, so the flag stays
                        // false.
                        paymentInStockPage.IsAdvanceGenerated = false;
                        paymentInStockPage.PerformQuery
                             (strPara);
                        paymentInStockPage.IsAdvanceGenerated = true;
                    }
                    else
                    {
                        strRPIPara = "SupplierNCodeID=" + e.SupplierNCodeID;
                        invoiceHeaderPage.IsAdvanceGenerated = false;
                        invoiceHeaderPage.PerformQuery(strRPIPara);
                        invoiceHeaderPage.IsAdvanceGenerated = true;
                    }

                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Opens the criteria page of whichever page matches the current type.
        /// </summary>
        void ctlPaymentFilter_TSPerformCirterial(object sender, EventArgs e)
        {
            try
            {
                if (currentInvoiceType == RPInvoiceType.RPPurchase)
                {
                    paymentInStockPage.OpenCriterialPage();
                }
                else
                {
                    invoiceHeaderPage.OpenCriterialPage();
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Quick query and the refresh button below both run the page's query with no parameter
        /// string.
        /// </summary>
        void ctlPaymentFilter_TSPerformQuickQuery(object sender, EventArgs e)
        {
            try
            {
                if (currentInvoiceType == RPInvoiceType.RPPurchase)
                {
                    paymentInStockPage.PerformQuery();
                }
                else
                {
                    invoiceHeaderPage.PerformQuery();
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        void btnRefreshNew_Click(object sender, EventArgs e)
        {
            try
            {
                if (currentInvoiceType == RPInvoiceType.RPPurchase)
                {
                    paymentInStockPage.PerformQuery();
                }
                else
                {
                    invoiceHeaderPage.PerformQuery();
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// btnPaymentList, btnAddAdvancePayment and btnGenAdvancePayment sit in pnlBillOperate,
        /// which no shown code hides, yet their handlers always target paymentInStockPage whatever
        /// type is selected.
        /// </summary>
        void btnPaymentList_Click(object sender, EventArgs e)
        {
            try
            {
                paymentInStockPage.PerformAction
                    ("btnPaymentList");

            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        //反审价
        void btnUnApprovePrice_Click(object sender, EventArgs e)
        {
            try
            {
                // The price buttons sit in pnlButtonStock, which is visible only in purchase mode.
                paymentInStockPage.PerformAction
                    ("btnUnApprovePrice");

            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        //审价
        void btnApprovePrice_Click(object sender, EventArgs e)
        {
            try
            {
                paymentInStockPage.PerformAction
                    ("btnApprovePrice");

            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        //付款
        void btnAddPayment_Click(object sender, EventArgs e)
        {
            try
            {
                // Unlike the other dispatchers, this one branches on the filter's own InvoiceType
                // rather than on currentInvoiceType.
                if (ctlPaymentFilter.InvoiceType == RPInvoiceType.RPPurchase)
                {
                    paymentInStockPage.PerformAction
                         ("btnAddPayment");
                }
                else
                {
                    invoiceHeaderPage.PerformAction
                        ("btnAddPayment");
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        //字段显示
        void btnFieldShow_Click(object sender, EventArgs e)
        {
            try
            {
                // Field display and the bill-order button below are both routed by
                // currentInvoiceType, so both pages must understand these action names.
                if (currentInvoiceType == RPInvoiceType.RPPurchase)
                {
                    paymentInStockPage.PerformAction
                         ("btnFieldShow");
                }
                else
                {
                    invoiceHeaderPage.PerformAction
                        ("btnFieldShow");

                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        void btnBillTaxis_Click(object sender, EventArgs e)
        {
            try
            {
                if (currentInvoiceType == RPInvoiceType.RPPurchase)
                {
                    paymentInStockPage.PerformAction
                         ("btnBillTaxis");
                }
                else
                {
                    invoiceHeaderPage.PerformAction
                        ("btnBillTaxis");

                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        void btnAddAdvancePayment_Click(object sender, EventArgs e)
        {
            try
            {
                paymentInStockPage.PerformAction
                    ("btnAddAdvancePayment");

            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        void btnOtherPaymentList_Click(object sender, EventArgs e)
        {
            try
            {
                // Both other-payment buttons sit in pnlButtonOtherPayment, shown only in purchase
                // mode, and go to paymentInStockPage.
                paymentInStockPage.PerformAction
                    ("btnOtherPaymentList");

            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        void btnOtherPayment_Click(object sender, EventArgs e)
        {
            try
            {
                paymentInStockPage.PerformAction
                    ("btnOtherPayment");

            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        //生成预付款
        void btnGenAdvancePayment_Click(object sender, EventArgs e)
        {
            try
            {
                // The action name "btnGenAdvancePayment" is passed to the page as it stands.
                paymentInStockPage.PerformAction
                    ("btnGenAdvancePayment");

            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Disposes the designer's component container when it exists; child controls, including
        /// pages added to panel1, are left to the base Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        public override void PreShowPage()
        {
            base.PreShowPage();
            // After the base preparation, a fresh UIReadyEventArgs is raised through OnPageReady
            // to signal that the header is ready.
            UIReadyEventArgs e = new UIReadyEventArgs();
            OnPageReady(e);
        }
    }
}
