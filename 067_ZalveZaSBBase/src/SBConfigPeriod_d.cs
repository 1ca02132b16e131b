/*
 * A define screen whose shown part disposes the components container on disposal and then always
 * calls the base Dispose.
 */
using System.Windows.Forms;
using TSDWP;

namespace ZalveZa.SBBase
{
    public partial class SBConfigPeriod_d : ZalveZa.UIBase.UIDefine
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// UIDefine 主要負責圖層介面與布局的雛形 : 請固化此區
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The field is read once into a local, and that same reference is then checked and
                // disposed.
                System.ComponentModel.IContainer container = this.components;
                if (container != null)
                {
                    container.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
