/*
 * A query screen that tells its base class which presentation query type to use and releases its
 * components on disposal. It also holds a fixed 486 by 295 layout with font-based scaling and
 * DialogSizeAuto turned on.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using TSDWP;

namespace ZalveZa.SBBase
{
    public partial class SBConfigPOSManagerSettlement : ZalveZa.UIBase.UIQuery
    {
        private System.ComponentModel.IContainer components = null;

        #region PresentationQueryType
        protected override Type PresentationQueryType
        {
            get { return typeof(ZalveZa.SBBase.Presentation.SBConfigPOSManagerSettlement_Query); }
        }
        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            // The null check skips disposal when no components container was created. The base is
            // still disposed in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 固化 > 業別業態區分用

        private void WindowsFormsApplication1_Form1_New()
        {
            this.SuspendLayout();
            this.pnlTitle.Size = new System.Drawing.Size(486, 44);
            this.pnlButton.Size = new System.Drawing.Size(486, 40);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            // This flag is set before the final size and the resume, so it is already in place
            // when layout resumes.
            this.DialogSizeAuto = true;
            this.Name = "SBConfigPOSManagerSettlement";
            this.Size = new System.Drawing.Size(486, 295);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
