/*
 * Shows one stored picture filling the whole control, with a small close icon in the top-right
 * corner. The constructor loads the picture from the given string and wires the icon to change
 * image on hover and to hide the control on click.
 */
using ZalveZa.Helper;
using ZalveZa.Properties;
using System;
using System.Windows.Forms;
namespace ZalveZa.SM.Controls
{
    public class TSBigItemPicture : UserControl
    {
        private System.ComponentModel.IContainer components;
        private ZalveZa.UIControl.TSPicture picFile;
        private PictureBox picClose;
        public TSBigItemPicture(string strPictDB)
        {
            InitializeComponent();

            // The string goes straight to the picture control's loader, and this class makes no
            // check on it first.
            this.picFile.Value4DBSet(strPictDB);
            this.picClose.Cursor = System.Windows.Forms.Cursors.Hand;

            // Entering shows one resource image and leaving shows the other, so the icon marks the
            // hover.
            this.picClose.MouseEnter += (e, o) =>
            {
                try
                {
                    this.picClose.Image = Resources.关闭;
                }
                catch (Exception ex)
                {
                    WinFunction.DealWithError(ex);
                }
            };

            this.picClose.MouseLeave += (e, o) =>
            {
                try
                {
                    this.picClose.Image = Resources.返回;
                }
                catch (Exception ex)
                {
                    WinFunction.DealWithError(ex);
                }
            };

            this.picClose.Click += (e, o) =>
            {
                try
                {
                    // Hide only makes the control invisible, so it stays in its parent with its
                    // picture loaded.
                    this.Hide();
                }
                catch (Exception ex)
                {
                    WinFunction.DealWithError(ex);
                }
            };
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #region 组件设计器生成的代码
        /// <summary>
        /// picClose is added to Controls before picFile, which puts it above the fill-docked
        /// picture so it stays visible and clickable.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.picFile = new ZalveZa.UIControl.TSPicture();
            this.picClose = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picClose)).BeginInit();
            this.SuspendLayout();
            // 
            // picFile
            // 
            this.picFile.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picFile.DeleteButtonVisible = true;
            this.picFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picFile.DoubleClickViewPicture = false;
            this.picFile.Image = null;
            this.picFile.ImageName = "";
            this.picFile.LeftButton4Select = false;
            this.picFile.LoadButtonVisible = true;
            this.picFile.Location = new System.Drawing.Point(0, 0);
            this.picFile.Name = "tsPicItem";
            this.picFile.SaveButtonVisible = true;
            this.picFile.SaveFileDefaultName = "";
            this.picFile.Size = new System.Drawing.Size(426, 389);
            this.picFile.TabIndex = 9;
            this.picFile.TabStop = false;
            this.picFile.ZoomPercent = 100;
            // 
            // picClose
            // 
            this.picClose.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.picClose.ErrorImage = ZalveZa.Properties.Resources.返回;
            this.picClose.InitialImage = ZalveZa.Properties.Resources.返回;
            this.picClose.Location = new System.Drawing.Point(400, 3);
            this.picClose.Name = "picClose";
            this.picClose.Size = new System.Drawing.Size(23, 21);
            this.picClose.TabIndex = 10;
            this.picClose.TabStop = false;
            // 
            // TSBigItemPicture
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.picClose);
            this.Controls.Add(this.picFile);
            this.Name = "TSBigItemPicture";
            this.Size = new System.Drawing.Size(426, 389);
            ((System.ComponentModel.ISupportInitialize)(this.picFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picClose)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
