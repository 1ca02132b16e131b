/*
 * Shows the picture passed to the constructor in a viewer that fills the control, with a small
 * close image in the top-right corner. The constructor builds the child controls, hands the string
 * to the viewer through Value4DBSet and wires hover and click handlers on the close image.
 * Clicking it hides the control.
 */
using System;
using System.Windows.Forms;
using System.ServiceModel;

namespace ZalveZa.CM.Controls
{
    public class TSBigItemPicture : UserControl
    {
        private System.ComponentModel.IContainer components;
        private ZalveZa.UIControl.TSPicture tsPictureZoomer1;
        private System.Windows.Forms.PictureBox pBoxClose;

        /// <summary>
        /// InitializeComponent must run first, since it creates the viewer and close-box fields
        /// that the following lines use.
        /// </summary>
        public TSBigItemPicture(string strPictDB)
        {
            InitializeComponent();

            tsPictureZoomer1.Value4DBSet(strPictDB);
            pBoxClose.Cursor = Cursors.Hand;
            pBoxClose.MouseEnter += new EventHandler(pBoxClose_MouseEnter);
            pBoxClose.MouseLeave += new EventHandler(pBoxClose_MouseLeave);
            pBoxClose.Click += new EventHandler(pBoxClose_Click);
        }

        void pBoxClose_Click(object sender, EventArgs e)
        {
            try
            {
                // Hide keeps the control and its picture alive, so the owner can show it again.
                this.Hide();
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        void pBoxClose_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                pBoxClose.Image = ZalveZa.Properties.Resources.bp;
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Entering swaps in bq, and leaving restores bp (the startup image), giving a hover
        /// effect.
        /// </summary>
        void pBoxClose_MouseEnter(object sender, EventArgs e)
        {
            try
            {
                pBoxClose.Image = ZalveZa.Properties.Resources.bq;
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The close box at x 400, 23 wide, ends at 423 inside the 426-wide control. It is added to
        /// Controls before the docked viewer, so it stays in front of it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tsPictureZoomer1 = new ZalveZa.UIControl.TSPicture();
            this.pBoxClose = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.tsPictureZoomer1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pBoxClose)).BeginInit();
            this.SuspendLayout();

            tsPictureZoomer1.BorderStyle = BorderStyle.FixedSingle;
            tsPictureZoomer1.DeleteButtonVisible = true;
            tsPictureZoomer1.Dock = System.Windows.Forms.DockStyle.Fill;
            tsPictureZoomer1.DoubleClickViewPicture = false;
            tsPictureZoomer1.Image = null;
            tsPictureZoomer1.ImageName = "";
            tsPictureZoomer1.LeftButton4Select = false;
            tsPictureZoomer1.LoadButtonVisible = true;
            tsPictureZoomer1.Location = new System.Drawing.Point(0, 0);
            tsPictureZoomer1.Name = "tsPicItem";
            tsPictureZoomer1.SaveButtonVisible = true;
            tsPictureZoomer1.SaveFileDefaultName = "";
            tsPictureZoomer1.Size = new System.Drawing.Size(426, 389);
            tsPictureZoomer1.TabIndex = 9;
            tsPictureZoomer1.TabStop = false;
            tsPictureZoomer1.ZoomPercent = 100;

            pBoxClose.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            pBoxClose.ErrorImage = ZalveZa.Properties.Resources.bp;
            pBoxClose.InitialImage = ZalveZa.Properties.Resources.bp;
            pBoxClose.Image = ZalveZa.Properties.Resources.bp;
            pBoxClose.Location = new System.Drawing.Point(400, 3);
            pBoxClose.Name = "picClose";
            pBoxClose.Size = new System.Drawing.Size(23, 21);
            pBoxClose.TabIndex = 10;
            pBoxClose.TabStop = false;

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(pBoxClose);
            this.Controls.Add(tsPictureZoomer1);
            this.Name = "TSBigItemPicture";
            this.Size = new System.Drawing.Size(426, 389);
            ((System.ComponentModel.ISupportInitialize)(this.tsPictureZoomer1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pBoxClose)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
