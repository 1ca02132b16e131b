using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using ZalveZa.PM.Controls;

namespace Tests.Client
{
    /// <summary>
    /// PM (064) purchase orders: the supplier card beside the order list shows the chosen supplier's purchase
    /// totals, and its links open the totals of one product kind.
    /// </summary>
    public class PMSupplierInfoTests
    {
        private const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

        private static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, Any).GetValue(o);
        }

        private static DataRow Supplier(string name)
        {
            DataTable t = new DataTable();
            foreach (string c in new[] { "SupplierNCodeName", "Address", "MobilePhoneNo" }) t.Columns.Add(c, typeof(string));
            foreach (string c in new[] { "PurchaseBillNum", "MeterialBillNum", "BoardBillNum", "GlassBillNum", "FittingBillNum",
                "GlassPurchaseQty", "GlassSndPurchaseQty", "GlassPurchaseAmount" })
                t.Columns.Add(c, typeof(decimal));
            return t.Rows.Add(name, "江门市", "13800000000", 12m, 5m, 3m, 2m, 2m, 40m, 18.456m, 3520.5m);
        }

        [Fact]
        public void SupplierCardShowsTheSuppliersBillCountsAndTheGlassPopupItsTotals()
        {
            using (CtlSupplierInfo card = new CtlSupplierInfo())
            {
                typeof(CtlSupplierInfo).GetMethod("LoadSupplier", Any).Invoke(card, new object[] { Supplier("华南玻璃  ") });

                Assert.Equal("供应商名称：华南玻璃", Field<Label>(card, "lblSupplierName").Text);
                Assert.Equal("采购单总数：12张", Field<Label>(card, "lblTotalBillNum").Text);
                Assert.Equal("玻璃采购单总数：2张", Field<Label>(card, "lblGlassBillNum").Text);
                Assert.True(Field<Control>(card, "lnkGlass").Enabled);
            }

            using (CtlSupplierInfoChild popup = new CtlSupplierInfoChild())
            {
                Type kind = typeof(CtlSupplierInfoChild).Assembly.GetType("Purchasing.PopupTarget");
                typeof(CtlSupplierInfoChild).GetMethod("ShowPurchaseSummary", Any)
                    .Invoke(popup, new object[] { Supplier("华南玻璃"), Enum.Parse(kind, "Glass") });

                Assert.Equal("玻璃采购块数：40块", Field<Label>(popup, "lblPurchaseQty").Text);
                Assert.Equal("玻璃采购方数：18.46平方", Field<Label>(popup, "lblSndPurchaseQty").Text);
                Assert.Equal("玻璃采购总额：3520.50元", Field<Label>(popup, "lblPurchaseAmount").Text);
            }
        }

        [Fact]
        public void BlankSupplierDisablesTheProductLinksAndKeepsTheCard()
        {
            using (CtlSupplierInfo card = new CtlSupplierInfo())
            {
                string before = Field<Label>(card, "lblSupplierName").Text;
                typeof(CtlSupplierInfo).GetMethod("LoadSupplier", Any).Invoke(card, new object[] { Supplier("   ") });

                foreach (string link in new[] { "lnkBoard", "lnkFitting", "lnkGlass", "lnkMeterial" })
                    Assert.False(Field<Control>(card, link).Enabled);
                Assert.Equal(before, Field<Label>(card, "lblSupplierName").Text);
            }
        }
    }
}
