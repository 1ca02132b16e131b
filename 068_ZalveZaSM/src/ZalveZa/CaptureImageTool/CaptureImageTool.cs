// The screen-capture dialog the item image pane (ItemImageConfig, "截取图片") opens: written from its caller, in the
// namespace it names beside the capture tool's colour table and styles (074): the screen as it was when opened, shown
// full-screen; the rectangle the user drags is the captured Image (OK); Escape or a click without a drag cancels.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZalveZa.CaptureImageTool
{
    public class CaptureImageTool : Form
    {
        private readonly Bitmap screen;
        private Point start;
        private Rectangle selection = Rectangle.Empty;
        private bool dragging;

        /// <summary>The cursor shown before the drag starts.</summary>
        public Cursor SelectCursor { get; set; }
        /// <summary>The cursor shown while dragging.</summary>
        public Cursor DrawCursor { get; set; }
        /// <summary>The part of the screen chosen (null until one is).</summary>
        public Image Image { get; private set; }

        public CaptureImageTool()
        {
            Rectangle bounds = SystemInformation.VirtualScreen;
            screen = new Bitmap(bounds.Width, bounds.Height);
            using (Graphics g = Graphics.FromImage(screen))
                g.CopyFromScreen(bounds.Location, Point.Empty, bounds.Size);
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            Bounds = bounds;
            TopMost = true;
            ShowInTaskbar = false;
            DoubleBuffered = true;
            KeyPreview = true;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (SelectCursor != null)
                Cursor = SelectCursor;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Escape)
                DialogResult = DialogResult.Cancel;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left)
                return;
            dragging = true;
            start = e.Location;
            selection = new Rectangle(start, Size.Empty);
            if (DrawCursor != null)
                Cursor = DrawCursor;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!dragging)
                return;
            selection = Rectangle.FromLTRB(Math.Min(start.X, e.X), Math.Min(start.Y, e.Y), Math.Max(start.X, e.X), Math.Max(start.Y, e.Y));
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (!dragging)
                return;
            dragging = false;
            selection.Intersect(new Rectangle(Point.Empty, screen.Size));
            if (selection.Width <= 0 || selection.Height <= 0)
            {
                DialogResult = DialogResult.Cancel;
                return;
            }
            Image = screen.Clone(selection, screen.PixelFormat);
            DialogResult = DialogResult.OK;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.DrawImage(screen, Point.Empty);
            if (selection.Width > 0 && selection.Height > 0)
            {
                using (Pen pen = new Pen(Color.Red, 1))
                    e.Graphics.DrawRectangle(pen, selection);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                screen.Dispose();
            base.Dispose(disposing);
        }
    }
}
