// A stand-in for the formula purchase dialog (frmFormulaWeiXinBuy, in no file) that frmFormulaBuyQty opens with the
// quantity and amount to pay: the payment went to the vendor's paid service, which is not rebuilt. This dialog takes
// no payment and says so; the purchase stays unpaid (mbIsSuccess false), so its caller reports the purchase failed.
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.UIBase;

namespace ZalveZa.CM.SeriesUpdate
{
    public class frmFormulaWeiXinBuy : UIPageBase
    {
        /// <summary>The number of formulas to buy.</summary>
        public int miBuyQty;
        /// <summary>The amount to pay.</summary>
        public double mdBuyAmount;
        /// <summary>Whether the purchase was paid: never here.</summary>
        public bool mbIsSuccess;

        public frmFormulaWeiXinBuy()
        {
            Label lblMessage = new Label();
            lblMessage.Dock = DockStyle.Fill;
            lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            lblMessage.Text = "支付服务不可用，未购买任何公式。";
            this.Controls.Add(lblMessage);
            this.Size = new System.Drawing.Size(320, 90);
            this.PageTitle = "购买公式";
            this.DialogSizeAuto = true;
        }

        public override void PreShowPage()
        {
            base.PreShowPage();
            OnPageReady(new UIReadyEventArgs());
        }
    }
}
