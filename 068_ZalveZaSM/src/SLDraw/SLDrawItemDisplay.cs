/*
 * Shows a door-structure drawing in a single picture box on a small, always-on-top window. Setting
 * BOMDoorStructHeaderID above zero creates a CommonFunction and draws that ID into the picture
 * box, while zero or less clears the image. ReDrawImage, FocusDoorLocation and GetDrawImage reuse
 * that same CommonFunction, so they act only after a positive ID has been set. Closing hides the
 * form unless IsClose is true, which lets one instance be shown again.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.SLDBAction;
namespace ZalveZa.SM.SLDraw
{
    public class SLDrawItemDisplay : Form
    {
        CommonFunction cf = null;
        long _BOMDoorStructHeaderID = 0;
        bool _IsDoorProduce = false;

        public SLDrawItemDisplay()
        {
            InitializeComponent();
            this.Icon = ZalveZa.Styles.Sheet.AppIcon;
        }

        public bool IsDoorProduce
        {
            get { return _IsDoorProduce; }
            set { _IsDoorProduce = false; }
        }

        System.Threading.Thread th;

        public bool IsClose = false;

        /// <summary>
        /// While IsClose is false the close is cancelled and the form is only hidden. Callers set
        /// IsClose to true first to really close it.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            e.Cancel = !IsClose;
            if (!IsClose)
                this.Hide();
        }

        /// <summary>
        /// Returns null while no positive ID is set, even if the picture box still holds an image.
        /// </summary>
        public Image TSItemImage
        {
            get
            {
                if (_BOMDoorStructHeaderID == 0)
                    return null;
                else
                    return pb_drawImage.Image;
            }
        }

        public long BOMDoorStructHeaderID
        {
            get { return _BOMDoorStructHeaderID; }
            // Each positive value builds a new CommonFunction. A non-positive value clears the
            // image but keeps the old cf, which the ID checks in the other methods then stop from
            // being used.
            set
            {
                _BOMDoorStructHeaderID = value;
                if (value > 0)
                {
                    cf = new CommonFunction();
                    cf.DrawPicture(value, this.pb_drawImage);
                }
                else
                {
                    pb_drawImage.Image = null;
                }
            }
        }

        /// <summary>
        /// Applies parameter values, then frame colour, then glass style, all to the same picture
        /// box. Without cf or a positive ID, the image is cleared instead.
        /// </summary>
        public void ReDrawImage(string strBOMParmCode, string strFrameColor, string strGlassStyle, Dictionary<string, string> dictParmValue)
        {
            if (cf != null)
            {
                if (_BOMDoorStructHeaderID > 0)
                {
                    cf.OnNoteValueChanged(strBOMParmCode, dictParmValue, pb_drawImage);
                    cf.NoteColorChanged(strFrameColor, pb_drawImage);
                    cf.GlassTypeChanged(strGlassStyle, pb_drawImage);
                }
                else
                    pb_drawImage.Image = null;
            }
            else
                pb_drawImage.Image = null;
        }

        /// <summary>
        /// Does nothing when no drawing has been loaded.
        /// </summary>
        public void FocusDoorLocation(string strCurrentParamCode, Dictionary<string, string> dictParmValue, string strFrameColor, string strGlassStyle)
        {
            if (cf != null && _BOMDoorStructHeaderID > 0)
            {
                cf.OnNoteValueChanged(dictParmValue, pb_drawImage, strCurrentParamCode, "");
            }
        }

        /// <summary>
        /// Takes the image from cf rather than from the picture box, and returns null when no
        /// drawing is loaded.
        /// </summary>
        public Image GetDrawImage()
        {
            if (cf != null && _BOMDoorStructHeaderID > 0)
                return cf.GetWindowPic();
            return null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pb_drawImage = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pb_drawImage)).BeginInit();
            this.SuspendLayout();
            // 
            // pb_drawImage
            // 
            this.pb_drawImage.Location = new System.Drawing.Point(2, 2);
            this.pb_drawImage.Name = "pictureBox1";
            this.pb_drawImage.Size = new System.Drawing.Size(297, 274);
            this.pb_drawImage.TabIndex = 0;
            this.pb_drawImage.TabStop = false;
            // 
            // SLDrawItemDisplay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(300, 276);
            this.Controls.Add(this.pb_drawImage);
            this.Name = "SLDrawItemDisplay";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.pb_drawImage)).EndInit();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox pb_drawImage;
    }

}
