/*
 * Draws a text label centred over a PictureBox and repaints whenever the text, font or colour
 * changes. The constructor turns on user painting, double buffering and transparent back colour.
 * One SolidBrush is owned throughout: OnPaint draws with it, LabelColor replaces it and Dispose
 * releases it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Reflection;
using System.Windows.Forms;

namespace ZalveZa.CM.Controls
{
    public class TSCMPictureLabel : PictureBox
    {
        private Brush LabelBrush;
        private System.ComponentModel.IContainer components;
        public TSCMPictureLabel()
            : base()
        {
                this.SetStyle(ControlStyles.UserPaint, true);
                this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
                // DoubleBuffered is protected on Control, so it is found with NonPublic binding
                // flags and set by reflection.
                typeof(Control).GetProperty("DoubleBuffered",
                    BindingFlags.NonPublic | BindingFlags.Instance).SetValue(
                        this, true, null);
           
           
            InitializeComponent();
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            // The initial colour is black, and the LabelColor getter casts this brush to
            // SolidBrush, so it must stay a SolidBrush.
            LabelBrush = new SolidBrush(Color.Black);
        }
        [Browsable(true)]
        public string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                // Refresh repaints at once, so the drawn text follows the new value.
                this.Refresh();
            }
        }
        [Browsable(true)]
        public Font Font
        {
            get { return base.Font; }
            set
            {
                base.Font = value;
                this.Refresh();
            }
        }
        [Browsable(true), Description("字体颜色")]
        public Color LabelColor
        {
            get
            {
                return ((SolidBrush)LabelBrush).Color;
            }
            set
            {
                // A fresh brush per colour change; the earlier one is disposed here.
                Brush oldBrush = LabelBrush;
                LabelBrush = new SolidBrush(value);
                if (oldBrush != null)
                    oldBrush.Dispose();
                this.Refresh();
            }
        }
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            SizeF stringSize = new SizeF();
            Point stringPoint = new Point();
            stringSize = pe.Graphics.MeasureString(Text, Font);
            // The text is centred on the control. For a 95x24 control and a 40x12 measured string,
            // this gives (28, 6), because Math.Round turns 27.5 into 28.
            stringPoint = new Point((int)Math.Round((Width - stringSize.Width) / 2),
                (int)Math.Round((Height - stringSize.Height) / 2));
            pe.Graphics.DrawString(Text, Font, LabelBrush, new RectangleF(stringPoint, stringSize));
        }
        protected override void Dispose(bool disposing)
        {
            if (components != null && disposing)
                components.Dispose();
            // The brush is released only on explicit disposal and not on the finalizer path.
            if (disposing && LabelBrush != null)
                LabelBrush.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TSCMPictureLabel
            // 
            this.Name = "TSCMBlueButton";
            this.Size = new System.Drawing.Size(95, 24);
            this.ResumeLayout(false);
 		}

    }
}
