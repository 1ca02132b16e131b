using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.Data;
using ZalveZa.IUI;
using ZalveZa.PM;
using WS = CYSAREX.DWPUB.ServiceBase.WSParam.WSType;

namespace Tests.Client
{
    /// <summary>
    /// PM's purchase order list (page 39007) opened by its URL as IM's stock bill manager opens it, through 064's
    /// PageRouter as the module loader joins it (PM's AssemblyStart). The server is a fake behind WSSynCaller's
    /// Transport seam: the page builds from its business object's configuration. RP's first built page likewise.
    /// </summary>
    public class PMPurchaseOrderListPageTests : System.IDisposable
    {
        private readonly List<int> wsTypes = new List<int>();

        public PMPurchaseOrderListPageTests()
        {
            WSSynCaller.Transport = Serve;
            ZalveZa.ConfigData.RequestBizObjData.ClearCache();
        }

        public void Dispose()
        {
            WSSynCaller.Transport = null;
        }

        private byte[] Serve(string sessionID, int wsType, byte[] command, out enDataProxyError errorDataProxy,
            out int errorDataBase, out string errorDescription, out int errorRowIndex)
        {
            wsTypes.Add(wsType);
            errorDataProxy = enDataProxyError.None;
            errorDataBase = 0;
            errorDescription = "";
            errorRowIndex = 0;
            DataSet answer = new DataSet("OUT");
            DataTable result = answer.Tables.Add("Result");
            DataTable parms = WSSynCaller.UnpackDataSet(command).Tables["Parms"];
            string configTable = wsType == WS.WS_BizObjConfig ? System.Convert.ToString(parms.Rows[0]["TableName"]) : "";
            if (configTable.Contains("Button") || configTable == "_Shortcut")
            {
                // the object's toolbar buttons and shortcuts: none configured
                foreach (string column in "MTButtonAction MTButtonText ButtonCall MTButtonParent ButtonGroupText ImageResName KeyOther KeyAccess".Split(' '))
                    result.Columns.Add(column, typeof(string));
                foreach (string column in "MTButtonSeq Visible Visibility Enabled BizMTButtonID MTButtonType Visible_Edit Enabled_Edit".Split(' '))
                    result.Columns.Add(column, typeof(int));
                foreach (string column in "KeyAlt KeyControl KeyShift".Split(' '))
                    result.Columns.Add(column, typeof(bool));
            }
            return WSSynCaller.PackDataSet(answer);
        }

        [Fact]
        public void PageUrl39007BuildsThePurchaseOrderList()
        {
            ZalveZa.MainForm.ModuleLoader.Load();

            IPageApp page = RequestPage.GetPageByURL("39007?_BizObjID=10170&_ModuleLog=IM&NCodeItemIDstr=5,7");
            using ((Control)page)
            {
                Assert.IsType<PurchaseOrderList_q>(page);
                Assert.Contains(WS.WS_BizObjConfig, wsTypes);
            }
        }

        /// <summary>PM's purchase order headers (page 39001): its designer page with the grid hosted in its dock container.</summary>
        [Fact]
        public void PageUrl39001BuildsThePurchaseOrderHeaders()
        {
            ZalveZa.MainForm.ModuleLoader.Load();

            IPageApp page = RequestPage.GetPageByURL("39001?_BizObjID=10170");
            using (Form host = new Form())
            {
                host.Controls.Add((Control)page);
                host.Show();
                Assert.IsType<PurchaseOrderHeader_q>(page);
                Control grid = ((Control)page).Controls.Find("grdMain", true)[0];
                Assert.IsType<ZalveZa.Jalnelia.Public.Docking.DockContainer>(grid.Parent.Parent);
            }
        }

        /// <summary>PM's purchase order bill (page 39002) shown: the page creates its toolbar adapter with its toolbar.</summary>
        [Fact]
        public void PageUrl39002ShownCreatesItsToolbarAdapter()
        {
            ZalveZa.MainForm.ModuleLoader.Load();

            IPageApp page = RequestPage.GetPageByURL("39002?_BizObjID=10170");
            using (Form host = new Form())
            {
                host.Controls.Add((Control)page);
                host.Show();
                page.PreShowPage();
                Assert.IsType<ZalveZa.PM.Adapter.PurchaseOrderDetail_Button>(((ZalveZa.UIBase.UIBill)page).EditPresentation.AdapterButton);
            }
        }

        /// <summary>RP's invoice query (page 41005) through 066's PageRequestRouter, joined by RP's AssemblyStart.</summary>
        [Fact]
        public void PageUrl41005BuildsTheInvoiceQuery()
        {
            ZalveZa.MainForm.ModuleLoader.Load();

            IPageApp page = RequestPage.GetPageByURL("41005?_BizObjID=10150");
            using ((Control)page)
            {
                Assert.IsType<ZalveZa.RP.RPInvoiceHeader_q>(page);
                Assert.Contains(WS.WS_BizObjConfig, wsTypes);
            }
        }
    
        /// <summary>PM's bill pages (the purchase order by item kind, the purchase application) from its router.</summary>
        [Fact]
        public void PMPageUrlsBuildTheirPages()
        {
            ZalveZa.MainForm.ModuleLoader.Load();

            var pages = new Dictionary<string, System.Type>
            {
                { "39002?_BizObjID=10170", typeof(PurchaseOrderDetail_b) },
                { "39003?_BizObjID=10171", typeof(PurchaseOrderDetailMeterial_b) },
                { "39004?_BizObjID=10172", typeof(PurchaseOrderDetailGlass_b) },
                { "39005?_BizObjID=10173", typeof(PurchaseOrderDetailFitting_b) },
                { "39008?_BizObjID=10170", typeof(PMPurchaseOrderHeader4SOLRELIA_q) },
                { "39009?_BizObjID=20101", typeof(PMApplicationHeader_q) },
                { "39010?_BizObjID=20102", typeof(PMApplicationDetail_b) },
            };
            foreach (var entry in pages)
            {
                IPageApp page = RequestPage.GetPageByURL(entry.Key);
                using ((Control)page)
                {
                    Assert.IsType(entry.Value, page);
                }
            }
        }

        /// <summary>RP's other pages, from the same router: each code opens its own page class.</summary>
        [Fact]
        public void RPPageUrlsBuildTheirPages()
        {
            ZalveZa.MainForm.ModuleLoader.Load();

            var pages = new Dictionary<string, System.Type>
            {
                { "41001?_BizObjID=10151", typeof(ZalveZa.RP.PaymentDetail_b) },
                { "41002", typeof(ZalveZa.RP.RPPaymentManagerHeader) },
                { "41003?_BizObjID=10151", typeof(ZalveZa.RP.RPPaymentHeader_q) },
                { "41004?_BizObjID=10150", typeof(ZalveZa.RP.RPInvoiceDetail_b) },
                { "41006?_BizObjID=11096", typeof(ZalveZa.RP.RPOtherReceiveHeader_b) },
                { "41007?_BizObjID=11096", typeof(ZalveZa.RP.RPOtherReceiveHeaderDetail_q) },
                { "41008?_BizObjID=11097", typeof(ZalveZa.RP.RPOtherPaymentHeader_b) },
                { "41009?_BizObjID=11097", typeof(ZalveZa.RP.RPOtherPaymentHeaderDetail_q) },
                { "41010?_BizObjID=11099", typeof(ZalveZa.RP.RPSupplierAdvancePayment_d) },
                { "41011?_BizObjID=1255", typeof(ZalveZa.RP.FundBook_q) },
                { "41012?_BizObjID=1255", typeof(ZalveZa.RP.FundBookEdit_d) },
            };
            foreach (var entry in pages)
            {
                IPageApp page = RequestPage.GetPageByURL(entry.Key);
                using ((Control)page)
                {
                    Assert.IsType(entry.Value, page);
                }
            }
        }
    }
}
