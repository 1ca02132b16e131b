/*
 * Releases the designer component container of the PaymentDetail_b bill screen on disposal, then
 * passes disposal on to UIBill.
 */
using System.Windows.Forms;


using ZalveZa.UIBase;
using ZalveZa.UIControl;
using ZalveZa.Presentation;
using ZalveZa.BaseType;


namespace ZalveZa.RP
{
    public partial class PaymentDetail_b : UIBill
    {
        #region 构造函数
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Runs whether or not disposing is true, so UIBill can release its own resources.
            base.Dispose(disposing);
        }
        #endregion //构造函数
    }


}
