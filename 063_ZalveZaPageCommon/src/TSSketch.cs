/*
 * A WinForms panel that shows a sketch image with editable numeric points laid over it, and
 * renders the sketch and its values to new bitmaps. Setting Image or ImageValueDB stores mImage
 * and copies it into the panel background. RefreshInput rebuilds one SketchTextBox per TSPoint at
 * that point's position, and pointMap links each box's name back to its point. Edits are parsed
 * back into the point's Value and raise ValueChanged. The three Create methods each paint the
 * background and then one string per point, taken from the value, the code or a DataTable row; the
 * boxes are rebuilt only through RefreshInput, so it must be called after Points changes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Data;

namespace ZalveZa.PageCommon
{
	public partial class TSSketch : Panel
    {
        
        private TSPoints points;
        private List<SketchTextBox> textBoxes;
        /// <summary>
        /// Keyed by the generated box name ("pointtexbox" plus the point's index), so a box's edits
        /// can be routed back to its point.
        /// </summary>
        private Dictionary<string, TSPoint> pointMap;
        /// <summary>
        /// Holds the image as given, while the background holds a private copy made by
        /// SetBackgroundImage.
        /// </summary>
        public System.Drawing.Image mImage;
        private System.Drawing.Font sketchFont;
        
        public event System.EventHandler ValueChanged;

        public System.Drawing.Font TSSketchFont
		{
			get
			{
				return sketchFont;
			}
			set
			{
				sketchFont = value;
			}
		}

		public TSPoints Points
        {
            get
            {
                // Created on first read, so Points never returns null and the bitmap methods work
                // before any point is added.
                if (points == null)
                    points = new TSPoints();
                return points;
            }
		}

		public TSSketch()
        {
            InitializeComponent();
            pointMap = new Dictionary<string, TSPoint>();
            textBoxes = new List<SketchTextBox>();
            BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;

            this.Size = new System.Drawing.Size(170, 160);
        }

        /// <summary>
        /// Only the getter is overridden, and it always reports Center whatever value was assigned.
        /// </summary>
        public override System.Windows.Forms.ImageLayout BackgroundImageLayout
        {
            get
            {
                return System.Windows.Forms.ImageLayout.Center;
            }
        }
        
        /// <summary>
        /// Draws the image into a new bitmap of the same size, so the background owns its own copy
        /// and the old one can be disposed without touching the caller's image. A null image clears
        /// the background, and AutoSize makes the panel take the image's size.
        /// </summary>
        public void SetBackgroundImage(System.Drawing.Image image)
        {
            System.Drawing.Bitmap bitmap = null;
			if (image != null)
			{
				bitmap = new System.Drawing.Bitmap(image.Width, image.Height);
				System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap);
				graphics.DrawImage(image, new System.Drawing.Rectangle(0, 0, bitmap.Width, bitmap.Height));
				graphics.Dispose();
				if (this.AutoSize == true)
				{
					this.Size = image.Size;
				}
			}
            // The new background is set before the old one is disposed, so the panel never refers
            // to a disposed image.
            System.Drawing.Image oldBackground = this.BackgroundImage;
            this.BackgroundImage = bitmap;
            if (oldBackground != null) oldBackground.Dispose();
        }

        public System.Drawing.Image Image
        {
            get
            {
                return mImage;
            }
            set
            {
                this.mImage = value;
                SetBackgroundImage(mImage);
            }
        }

        public string ImageValueDB
        {
            get
            {
                return ZalveZa.UIControl.CommonFuntion.GetValue4DBFromImage(mImage);
            }
            set 
            {
                this.Image = (System.Drawing.Image)ZalveZa.UIControl.CommonFuntion.GetImageFromValue4DB(value);
            }
        }

        /// <summary>
        /// Removes the previous boxes first, so repeated rebuilds neither stack controls nor hit
        /// duplicate keys in pointMap.
        /// </summary>
        private void ResetPoints()
        {
            pointMap.Clear();
            foreach (SketchTextBox textBox in textBoxes)
            {
                this.Controls.Remove(textBox);
            }
            textBoxes.Clear();

            // Example: a point at X=30, Y=40 with Width 0 gets a box at left 30, top 40, width 20;
            // a non-positive Height leaves the box's default height.
            for (int i = 0; i < Points.Count; i++)
            {
                TSPoint p = Points[i];
                SketchTextBox textBox = new SketchTextBox();
                textBox.Name = "pointtexbox" + i;
                textBox.Top = p.Y;
                textBox.Left = p.X;
                if (p.Width > 0)
                {
                    textBox.Width = p.Width;
                }
                else
                {
                    textBox.Width = 20;
                }
                if (p.Height > 0)
                {
                    textBox.Height = p.Height;
                }
                textBox.Text = p.Value.ToString();
                textBox.EnterPressed += new EventHandler(PointTextBox_EnterPressed);
                textBox.ValueChanged += new EventHandler(Points_PointTextBoxFormated);
                pointMap.Add(textBox.Name, p);
                textBoxes.Add(textBox);
                this.Controls.Add(textBox);
            }
        }

        private void PointTextBox_EnterPressed(object sender, EventArgs e)
        {
            SketchTextBox textBox = sender as SketchTextBox;
            if (textBox != null)
            {
                GetTextBoxNext(textBox).Focus();
            }
        }

        /// <summary>
        /// Returns the box after r in list order and wraps from the last box to the first, so with
        /// three boxes Enter on the third focuses the first. Returns null when r is not in the
        /// list.
        /// </summary>
        internal SketchTextBox GetTextBoxNext(SketchTextBox r)
        {
            SketchTextBox o = null;
            for (int s = 0; s < textBoxes.Count; s++)
            {
                if (textBoxes[s] == r)
                {
                    if (s + 1 == textBoxes.Count)
                    {
                        o = textBoxes[0];
                        break;
                    }
                    o = textBoxes[s + 1];
                    break;
                }
            }
			return o;
        }
        
        /// <summary>
        /// Fills the whole panel WhiteSmoke, then draws the background at the top-left at its own
        /// size over a white rectangle.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
			base.OnPaintBackground(e);
			e.Graphics.FillRectangle(Brushes.WhiteSmoke, new Rectangle(0, 0, this.Width, this.Height));
			if (BackgroundImage != null)
			{
				e.Graphics.FillRectangle(Brushes.White, new Rectangle(0, 0, BackgroundImage.Width, BackgroundImage.Height));
				e.Graphics.DrawImage(BackgroundImage, new Rectangle(0, 0, BackgroundImage.Width, BackgroundImage.Height));
			}
		}
		
		/// <summary>
		/// The bitmap takes the background's size, or the panel's size when there is none. The
		/// caller owns the returned bitmap.
		/// </summary>
		public Bitmap CreateBitmap()
        {
            Bitmap bitmap = null;
            Graphics g = null;
            Font font2 = null;
			if (BackgroundImage != null)
			{
				bitmap = new Bitmap(BackgroundImage.Width, BackgroundImage.Height);
			}
			else
			{
				bitmap = new Bitmap(this.Width, this.Height);
			}
			g = Graphics.FromImage(bitmap);
            g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;//高清晰
			g.FillRectangle(Brushes.White, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
            if (BackgroundImage != null) g.DrawImage(BackgroundImage, new Rectangle(0, 0, BackgroundImage.Width, BackgroundImage.Height));
            if (TSSketchFont == null)
                font2 = new Font(this.Font.FontFamily, 10f, FontStyle.Bold, GraphicsUnit.Point);
            else
                font2 = TSSketchFont;
            foreach (TSPoint p in this.Points)
            {
                // Points whose Value is -9999 or lower are left unlabeled.
                if (p.Value > -9999)
                {
                    g.DrawString(p.Value.ToString(), font2, Brushes.Black, new PointF(p.X, p.Y));
                }
            }
            g.Dispose();
            if (font2 != TSSketchFont) font2.Dispose();
			return bitmap;
        }

        /// <summary>
        /// Labels every point with its Code in the panel's Font and skips no point.
        /// </summary>
        public Bitmap CreateBitmapCode()
        {
            Bitmap w; Graphics g;
            if (BackgroundImage != null)
            {
                w = new Bitmap(BackgroundImage.Width, BackgroundImage.Height);
            }
            else
            {
                w = new Bitmap(this.Width, this.Height);
            }
            g = Graphics.FromImage(w);
            g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            g.FillRectangle(Brushes.White, new Rectangle(0, 0, w.Width, w.Height));
			if (BackgroundImage != null)
			{
				g.DrawImage(BackgroundImage, new Rectangle(0, 0, BackgroundImage.Width, BackgroundImage.Height));
			}
            foreach (TSPoint p in this.Points)
            {
				g.DrawString(p.Code, Font, Brushes.Black, new PointF(p.X, p.Y));
            }
            g.Dispose();
            return w;
        }

        public Bitmap CreateBitmapFromTable(DataTable dataTable)
        {

            Bitmap w;
            Graphics g;
            if (BackgroundImage != null)
            {
                w = new Bitmap(BackgroundImage.Width, BackgroundImage.Height);
            }
            else
            {
                w = new Bitmap(this.Width, this.Height);
            }
            g = Graphics.FromImage(w);
			g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
			g.FillRectangle(Brushes.White, new Rectangle(0, 0, w.Width, w.Height));
			if (BackgroundImage != null)
			{
				g.DrawImage(BackgroundImage, new Rectangle(0, 0, BackgroundImage.Width, BackgroundImage.Height));
			}

            DataView dv = (DataView)dataTable.DefaultView;
			foreach (TSPoint p in this.Points)
            {
                decimal iCol = p.Value;
                string sValue = "";

				// Apostrophes are doubled so that a code containing one stays inside the filter's
				// string literal.
				dv.RowFilter = "SteelImageLenCode='" + (p.Code ?? string.Empty).Replace("'", "''") + "'";
				// Only a single matching row with a non-null value overrides the point's own
				// Value; no match or several matches keep p.Value. A failed parse sets iCol to 0.
				if (dv.Count == 1 && dv[0]["SteelImageLenValue"] != DBNull.Value)
				{
					decimal.TryParse(dv[0]["SteelImageLenValue"].ToString(), out iCol);
				}
				// Convert.ToInt64 rounds, so the two sides match only for whole numbers: 12.0
				// prints "12", 12.5 prints "12.5", 12.34567 prints "12.346".
				if (iCol == (decimal)Convert.ToInt64(iCol))
				{
					sValue = iCol.ToString("0");
				}
				else
				{
					sValue = iCol.ToString("0.###");
				}
				// A "0" result, from a failed parse or a tiny value such as 0.0001, falls back to
				// the point's own Value.
				if (sValue == "0")
				{
					int value = p.Value;
					sValue = value.ToString();
				}
                g.DrawString(sValue, Font, Brushes.Black, new PointF(p.X, p.Y));
			}
            g.Dispose();
            return w;
        }

        public void RefreshInput()
        {
            ResetPoints();
        }


        /// <summary>
        /// Handles a box's ValueChanged. Text that is not an integer parses as 0, so "abc" sets the
        /// point to 0.
        /// </summary>
        private void Points_PointTextBoxFormated(object sender, EventArgs e)
        {
            SketchTextBox r = sender as SketchTextBox;
            if (r == null)
            {
                return;
            }
            TSPoint p = pointMap[r.Name];
            int value = 0;
            int.TryParse(r.Text, out value);
            // Raises ValueChanged only on a real change, so re-entering the same number raises
            // nothing.
            if (p.Value != value)
            {
                p.Value = value;
                if (ValueChanged != null)
                {
                    ValueChanged(this, e);
                }
            }
		}
    }
}
