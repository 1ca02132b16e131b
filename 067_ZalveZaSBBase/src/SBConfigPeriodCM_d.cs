/*
 * A define screen whose shown part releases the components container on disposal. That container
 * is created in its layout method.
 */
using System.Windows.Forms;

namespace ZalveZa.SBBase
{
    public partial class SBConfigPeriodCM_d : ZalveZa.UIBase.UIDefine
    {
        #region 固定設定

        /// <summary>
        /// UIDefine 主要負責圖層介面與布局的雛形 : 請固化此區
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
