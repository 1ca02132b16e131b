/*
 * Shows a supplied image on a page, scaled to fit a picture box that fills the page. The
 * constructor first builds the control through InitializeComponent, then assigns the image and the
 * sizing options. PreShowPage signals readiness once the base preparation is done, and Dispose
 * releases the designer container before the base cleanup.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using ZalveZa.UIBase;
using ZalveZa.BaseType;
namespace ZalveZa.CM
{
    public class CMNCodeImgMax : UIPageBase
    {
        #region Variables

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        // メモ: 以降のプロシージャは Windows フォーム デザイナで必要です。
        // Windows フォーム デザイナを使用して変更できます。  
        // コード エディタを使って変更しないでください。
        private System.Windows.Forms.PictureBox ctlPic;

        #endregion

        /// <summary> 
        /// 初期化
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CMNCodeImgMax(Image img)
        {
            // Must run before the image is assigned, because ctlPic is only created here.
            InitializeComponent();
            
            this.ctlPic.Image = img;
            
            //自動フィットに変更
            this.DialogSizeAuto = true;

            // Zoom keeps the image's aspect ratio while fitting it inside the docked box.
            this.ctlPic.SizeMode = PictureBoxSizeMode.Zoom;
        }
        
        #region その他の関数
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void PreShowPage()
        {
            base.PreShowPage();
            UIReadyEventArgs arg = new UIReadyEventArgs();
            // Raised after base.PreShowPage, so readiness follows the base preparation.
            OnPageReady(arg);
     
        }

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // The null check covers the case where no designer container was created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows フォーム デザイナで生成されたコード

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.ctlPic = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.ctlPic)).BeginInit();
            this.SuspendLayout();
            // 
            // ctlPic
            // 
            this.ctlPic.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlPic.Location = new System.Drawing.Point(0, 0);
            this.ctlPic.Name = "pictureBox1";
            this.ctlPic.Size = new System.Drawing.Size(526, 489);
            this.ctlPic.TabIndex = 0;
            this.ctlPic.TabStop = false;
            // 
            // CMNCodeImgMax
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ctlPic);
            this.Name = "CMNCodeImgMax";
            this.PageTitle = "";
            this.Size = new System.Drawing.Size(526, 489);
            ((System.ComponentModel.ISupportInitialize)(this.ctlPic)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
