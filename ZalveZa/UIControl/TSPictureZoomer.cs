// The picture viewer under 073's TSPicture: a tool bar over a scrolling picture that can be shown at its own size,
// fitted, or zoomed in steps; loads and saves the picture as a file. Written from TSPicture's use.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace ZalveZa.UIControl
{
    public class TSPictureZoomer : UserControl, System.ComponentModel.ISupportInitialize
    {
        private const float ZoomStep = 1.25f;
        private readonly ToolStrip toolBar = new ToolStrip();
        private readonly Panel viewPort = new Panel();
        private readonly PictureBox picture = new PictureBox();
        private float zoom = 1f;
        private bool fit = true;

        public TSPictureZoomer()
        {
            toolBar.Dock = DockStyle.Top;
            toolBar.GripStyle = ToolStripGripStyle.Hidden;
            viewPort.Dock = DockStyle.Fill;
            viewPort.AutoScroll = true;
            picture.SizeMode = PictureBoxSizeMode.Zoom;
            picture.DoubleClick += (s, e) => OnDoubleClick(e);
            viewPort.Controls.Add(picture);
            viewPort.Resize += (s, e) => Arrange();
            Controls.Add(viewPort);
            Controls.Add(toolBar);
        }

        /// <summary>The tool bar the picture's buttons sit on.</summary>
        protected ToolStrip ToolBar { get { return toolBar; } }

        /// <summary>Name suggested when the picture is saved.</summary>
        public string ImageName { get; set; } = "";

        /// <summary>True: a double click does not open the full view.</summary>
        public bool DoubleClickViewPicture { get; set; }

        public Image Image
        {
            get { return picture.Image; }
            set { picture.Image = value; Arrange(); if (ImageChanged != null) ImageChanged(this, EventArgs.Empty); }
        }

        /// <summary>The picture as its database value: the image file bytes in Base64, "" when there is no picture.</summary>
        public string Value4DBGet()
        {
            if (Image == null)
                return "";
            using (MemoryStream ms = new MemoryStream())
            {
                Image.Save(ms, ImageFormat.Png);
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        /// <summary>Shows the picture of a database value (Base64 image bytes); an empty value clears it.</summary>
        public void Value4DBSet(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                Image = null;
                return;
            }
            using (MemoryStream ms = new MemoryStream(Convert.FromBase64String(value)))
                Image = new Bitmap(Image.FromStream(ms));
        }

        /// <summary>Whether the left button selects on the picture (the pages set it; the viewer keeps it).</summary>
        public bool LeftButton4Select { get; set; }

        /// <summary>The zoom in percent of the picture's own size.</summary>
        public int ZoomPercent
        {
            get { return (int)Math.Round(zoom * 100); }
            set { fit = false; zoom = value / 100f; Arrange(); }
        }

        public void ZoomOriginal() { fit = false; zoom = 1f; Arrange(); }

        public void ZoomFit() { fit = true; Arrange(); }

        public void ZoomPlus() { fit = false; zoom *= ZoomStep; Arrange(); }

        public void ZoomMinus() { fit = false; zoom /= ZoomStep; Arrange(); }

        /// <summary>Asks for a picture file and loads it.</summary>
        public void LoadFile()
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "Images|*.bmp;*.jpg;*.jpeg;*.png;*.gif|All files|*.*";
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    LoadFile(dialog.FileName);
            }
        }

        /// <summary>Loads the picture from the file (read into memory, so the file is not kept open).</summary>
        public void LoadFile(string fileName)
        {
            using (MemoryStream ms = new MemoryStream(File.ReadAllBytes(fileName)))
                Image = new Bitmap(Image.FromStream(ms));
        }

        /// <summary>Writes the picture to the file, as a bitmap.</summary>
        public void SaveFile(string fileName)
        {
            if (Image != null)
                Image.Save(fileName, ImageFormat.Bmp);
        }

        /// <summary>Asks where to save the picture, suggesting the name, and saves it there.</summary>
        public void SaveFileWithName(string defaultName)
        {
            if (Image == null)
                return;
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.FileName = defaultName ?? "";
                dialog.Filter = "Bitmap|*.bmp|All files|*.*";
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    SaveFile(dialog.FileName);
            }
        }

        private void Arrange()
        {
            if (picture.Image == null || fit)
            {
                picture.Dock = DockStyle.Fill;
                return;
            }
            picture.Dock = DockStyle.None;
            picture.Size = new Size((int)(picture.Image.Width * zoom), (int)(picture.Image.Height * zoom));
        }

        /// <summary>Raised after the picture is set: loaded, cleared or set from its database value (059/058 code-image panels save it then).</summary>
        public event EventHandler ImageChanged;

        /// <summary>The size limit of a loaded file that the screens set (0 in every designer); nothing in the files reads it.</summary>
        public int LoadFilePromptSize { get; set; }

        /// <summary>How the picture box shows its image (058's SLFactoryItem sets it: stretched in its designer, its own size when filled).</summary>
        public PictureBoxSizeMode SizeMode
        {
            get { return picture.SizeMode; }
            set { picture.SizeMode = value; }
        }

        /// <summary>The designer brackets the picture's initialisation (063 ImagePage_d); nothing is deferred.</summary>
        public void BeginInit() { }

        public void EndInit() { }
    }

    /// <summary>A window showing a picture at the size of the screen area it gets (073 TSPicture's full view).</summary>
    public class frmFullPictureViewer : Form
    {
        public frmFullPictureViewer(Image image, string name)
        {
            Text = name ?? "";
            WindowState = FormWindowState.Maximized;
            PictureBox box = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom, Image = image };
            Controls.Add(box);
        }
    }
}
