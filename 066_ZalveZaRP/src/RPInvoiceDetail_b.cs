/*
 * Disposes the RPInvoiceDetail_b bill screen. Its designer component container is released only on
 * explicit disposal, and UIBill's disposal always runs afterwards.
 */
using System.Windows.Forms;


using ZalveZa.UIBase;
using ZalveZa.UIControl;
using ZalveZa.Presentation;
using ZalveZa.BaseType;

namespace ZalveZa.RP
{
    public partial class RPInvoiceDetail_b : UIBill
    {
        #region 构造函数
        #region 构建方法
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Guards against a container that was never created.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion //构建方法
        #endregion //构造函数
    }
}
