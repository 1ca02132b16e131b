/*
 * Partial UIBill form piece that owns a components container: InitializeComponent creates it with
 * font-based scaling, and Dispose releases it before base disposal when disposing is true.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.PERef;
using ZalveZa.Presentation;
using ZalveZa.UIBase;
using ZalveZa.Report;
using ZalveZa.WP;
using ZalveZa.SLDBAction;

namespace ZalveZa.SM
{
    public partial class MMBOMDoorFormula_b : UIBill
    {
        #region 清理资源
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 系统绘制
        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();//自动生成
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion

    }
}
