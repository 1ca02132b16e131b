/*
 * Provides a control that paints a caption at its top-left corner with a frame below it, and hosts
 * a TSPicture child inside that frame. Setting Caption triggers a repaint and reruns the size
 * logic. That logic measures the caption's height, places the picture one pixel inside the frame,
 * and refits the image to the new area. The public methods pass image values, read-only state and
 * zoom requests through to the picture. RegionRectangle is a plain holder for a position and a
 * row/column pair.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using ZalveZa.Helper;
using ZalveZa.UIControl;

namespace ZalveZa.Controls
{
    public class ParmPictureBox:Control
    {

        /// <summary>
        /// Pen color for the frame drawn in Draw; it is set to CadetBlue in the constructor and has
        /// no setter here.
        /// </summary>
        private Color  customcolor;
        private String custmorder;
        private int  columnspan;
        private int  rowspan;

        /// <summary>
        /// Brush color for the caption text; because it is a public field, assigning it does not
        /// repaint the control by itself.
        /// </summary>
        public Color CaptionColor;


        private Label DisplayLabel;
        /// <summary>
        /// Created in the constructor and added to Controls; the passthrough methods below still
        /// check it for null before use.
        /// </summary>
        private TSPicture DisplayPictureBox;

        public String Caption
        {
            get
            {
                return custmorder;
            }
            set
            {
                custmorder = value;
                Invalidate();
                // Calling the size handler here re-measures the new caption, so the picture moves
                // to stay below it even when the control's size is unchanged.
                OnSizeChanged(EventArgs.Empty);
            }
        }
        public int ColumnSpan
        {
            get
            {
                return columnspan;
            }
            set
            {
                Invalidate();
                columnspan = value;
            }
        }

        public int RowSpan
        {
            get
            {
                return rowspan;
            }
            set
            {
                Invalidate();
                rowspan = value;
            }
        }

        /// <summary>
        /// init
        /// </summary>
        public ParmPictureBox()
        {
            customcolor = Color.CadetBlue;
            columnspan = 1; 
            CaptionColor = Color.Black;
            DisplayPictureBox = new TSPicture();
            rowspan = 1;
            // Only added here; its bounds are set later in OnSizeChanged.
            this.Controls.Add(DisplayPictureBox);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Any exception thrown while drawing is caught and discarded, so it never leaves
            // OnPaint.
            try
            {
                    Draw(e.Graphics);
            }
            catch (System.Exception ex) { }
        }
        /// <summary>
        /// 初始化界面上的各个控件
        /// </summary>
        /// <param name="e">Graphics</param>
        private void CreateComponents(Graphics e)
        {
            if (DisplayLabel == null)
            {

                DisplayLabel = new Label();
                DisplayLabel.TextAlign = ContentAlignment.MiddleLeft;
            }
            if (DisplayPictureBox == null)
            {
                DisplayPictureBox = new TSPicture();

            }

            DisplayPictureBox.BorderStyle = BorderStyle.FixedSingle;
            this.Controls.Add(DisplayLabel);
            this.Controls.Add(DisplayPictureBox);
            DisplayLabel.Height = 13;
            DisplayLabel.Width = this.Width ;
            DisplayLabel.Dock = DockStyle.Top;
            DisplayPictureBox.Dock = DockStyle.Fill;

            DisplayLabel.Text = Caption;

        }

        /// <summary>
        /// Draws the caption at the origin and starts the frame at the caption's measured height.
        /// For a 200x100 control with a 15-pixel caption, the frame is drawn at (0,15) with size
        /// 199x84, which keeps its right and bottom edges inside the client area.
        /// </summary>
        private void Draw(Graphics e)
        {
            using (SolidBrush brush = new SolidBrush(CaptionColor))
                e.DrawString(Caption, this.Font, brush, new PointF(0, 0));

            SizeF size;
            using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap))
                size = e.MeasureString(Caption, Font, new PointF(0, 0), format);

            using (Pen pen = new Pen(customcolor))
                e.DrawRectangle(pen, (new Rectangle(new Point(0, (int)size.Height), new Size(this.Width - 1, Height - 1 - (int)size.Height))));
        }
        /// <summary>
        /// Size Changed
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            try
            {
                // The Graphics object here is only used for measuring.
                SizeF size;
                using (Graphics g = this.CreateGraphics())
                using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap))
                    size = g.MeasureString(Caption, Font, new PointF(0, 0), format);
                Int32 tmpHeight=0;
                Rectangle mr;
                tmpHeight = (int)size.Height;
                
                // Builds the same rectangle that Draw frames. For a 200x100 control with a
                // 15-pixel caption this gives (0,15,199,84), so the picture is placed at (1,16)
                // with size 198x83, just inside the frame line.
                mr = new Rectangle(new Point(0, tmpHeight), new Size(this.Width - 1, Height - 1 - tmpHeight));
                
                DisplayPictureBox.Location = new Point(mr.Location.X + 1, mr.Location.Y+1);
                DisplayPictureBox.Size = new Size(mr.Width-1,mr.Height-1);
                // Refits the image after every resize, so it scales with the control.
                DisplayPictureBox.ZoomFit();
            }
            catch (Exception ex)
            {
                // Errors are passed to WinFunction.DealWithError instead of being rethrown from
                // the size event.
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Sets the picture read only.
        /// </summary>
        /// <param name="bIsReadOnly">if set to <c>true</c> [b is read only].</param>
        public void SetPictureReadOnly(Boolean bIsReadOnly)
        { 
            if(DisplayPictureBox != null)
            {
                // In read-only mode both the delete and load buttons are hidden; otherwise they
                // are shown.
                DisplayPictureBox.DeleteButtonVisible = !bIsReadOnly;
                DisplayPictureBox.LoadButtonVisible = !bIsReadOnly;
            }
        }
        public string Value4DBGet()
        {
            // Returns the picture's stored string form, which is the counterpart to the string
            // SetImage overload.
            return DisplayPictureBox.Value4DBGet();
        }
        public void SetImage(string strImageValue)
        {
            if (DisplayPictureBox != null)
            {
                // The string form is passed through Value4DBSet, so the value that Value4DBGet
                // returns can be loaded back here.
                DisplayPictureBox.Value4DBSet(strImageValue);
            }
        }
        public void SetImage(System.Drawing.Image image)
        {
            if (DisplayPictureBox != null)
            {
                // Assigns the image object directly, without going through the string form.
                DisplayPictureBox.Image = image;
            }
        }

        public void ZoomFit()
        {
            if (DisplayPictureBox != null)
            {
                DisplayPictureBox.ZoomFit();
            }
        }

    }

    /// <summary>
    /// Holds public, mutable X/Y coordinates together with a row and column index; nothing in this
    /// class refers to it.
    /// </summary>
    public class RegionRectangle
    {
        /// <summary>
        /// X
        /// </summary>
        public int X;
        /// <summary>
        /// Y
        /// </summary>
        public int Y;
        /// <summary>
        /// Row
        /// </summary>
        public int Row;
        /// <summary>
        /// Column
        /// </summary>
        public int Column;
        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="X">X</param>
        /// <param name="Y">Y</param>
        /// <param name="iRow">Row</param>
        /// <param name="iColumn">Column</param>
        public RegionRectangle(int X, int Y, int iRow, int iColumn)
        {
            this.X = X;
            this.Y = Y;
            this.Row = iRow;
            Column = iColumn;
        }
    }
}
