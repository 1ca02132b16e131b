// What TSDrawWindowCal (the window drawing control CM/SM sale orders open) uses and no file holds, written
// from its two pieces: its lost designer piece (InitializeComponent building the panels, tool strip and
// grids its code declares; the picture canvas TSPicCanvas and the design control SelfControl), the
// order-detail template rows and the glass criteria step ApplyParmCriteria calls (whose body is lost as
// the other bodies of its designer piece are), and the small types its fields and code name.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ZalveZa.Controls;
using ZalveZa.DoorDesign;

namespace ZalveZa.WP.Controls.DrawWindow
{
    public partial class TSDrawWindowCal
    {
        /// <summary>The canvas the window's picture is drawn on.</summary>
        private TSPicCanvas TSPicCanvas;

        /// <summary>The design control holding the window's page.</summary>
        private DoorDesigner SelfControl;

        /// <summary>The product's order-detail template rows (one a part), read for the default glass.</summary>
        internal OrderDetailTempTable orderDetailTempRows;

        /// <summary>Applies the glass criteria of one part (the body is lost with the designer piece).</summary>
        internal void ApplyGlassParmCriteria(int engineeringType, long windowTypeID, string productSubNcodeName, long productTypeID,
            bool isBalcony, decimal windPressCalResult, bool isTypholoonTest, decimal windSpeed,
            long partOrderDetailTempID, long glassTypeID, int index, bool setParmDefaultGlass)
        {
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlTop = new Panel();
            this.pnlBottom = new Panel();
            this.pnlLeft = new Panel();
            this.pnlCenter = new Panel();
            this.pnlRight = new Panel();
            this.pnlCanvas = new Panel();
            this.splitterLeft = new Splitter();
            this.splitterRight = new Splitter();
            this.splitterBottom = new Splitter();
            this.splitterTop = new Splitter();
            this.splitterGrid = new Splitter();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.btnReset = new Button();
            this.btnSave = new Button();
            this.btnCalculate = new Button();
            this.btnSelectSeries = new Button();
            this.btnSelectCustomerNCode = new Button();
            this.txtItemNCode = new TSEditor();
            this.txtTotalArea = new TSEditor();
            this.txtFrameSize = new TSEditor();
            this.txtWidth = new TSEditor();
            this.txtHeight = new TSEditor();
            this.txtColor = new TSEditor();
            this.txtGlass = new TSEditor();
            this.txtDoorInstallType = new TSEditor();
            this.tsDraw = new ToolStrip();
            this.tsbSelect = new ToolStripButton();
            this.tscbScale = new ToolStripComboBox();
            this.tsbZoomIn = new ToolStripButton();
            this.tsbZoomOut = new ToolStripButton();
            this.tsbUndo = new ToolStripButton();
            this.tsbRedo = new ToolStripButton();
            this.tsbDelete = new ToolStripButton();
            this.tsbSplit = new ToolStripButton();
            this.tsbTopView = new ToolStripButton();
            this.tsbClear = new ToolStripButton();
            this.tsbLock = new ToolStripButton();
            this.tsbImport = new ToolStripButton();
            this.tsbExport = new ToolStripButton();
            this.tssbFrame = new ToolStripSplitButton();
            this.tssbSash = new ToolStripSplitButton();
            this.tssbMullion = new ToolStripSplitButton();
            this.tsmiFrame = new ToolStripMenuItem();
            this.pnlPartGrid = new Panel();
            this.lblPartTitle = new Label();
            this.dgvParts = new TSDataGridViewExt();
            this.pnlSplitView = new Panel();
            this.dgvSplitParts = new TSDataGridViewExt();
            this.pnlFitting = new Panel();
            this.billPutMode = new ZalveZa.WP.Controls.WPFitting.WPBillPutMode();
            this.flpProperties = new FlowLayoutPanel();
            this.pnlProperties = new Panel();
            this.pnlSize = new Panel();
            this.pnlPreview = new Panel();
            this.picPreview = new PictureBox();
            this.pnlViewType = new Panel();
            this.lblViewType = new Label();
            this.lblSeries = new Label();
            this.rbOutside = new RadioButton();
            this.rbInside = new RadioButton();
            this.pnlCustomer = new Panel();
            this.lblCustomerNCode = new Label();
            this.lblCustomerNCodeName = new Label();
            this.pnlTopView = new Panel();
            this.pnlColor = new Panel();
            this.rbSingleColor = new RadioButton();
            this.rbDoubleColor = new RadioButton();
            this.rbSingleGlass = new RadioButton();
            this.rbDoubleGlass = new RadioButton();
            this.pnlImage = new Panel();
            this.picImage = new PictureBox();
            this.lblDoorSource = new Label();
            this.chkLock = new CheckBox();
            this.TSPicCanvas = new TSPicCanvas();
            this.SelfControl = new DoorDesigner();
            this.SuspendLayout();
            // tool strip
            this.tssbFrame.DropDownItems.Add(this.tsmiFrame);
            this.tsDraw.Items.AddRange(new ToolStripItem[] {
                this.tsbSelect, this.tscbScale, this.tsbZoomIn, this.tsbZoomOut, this.tsbUndo, this.tsbRedo,
                this.tssbFrame, this.tssbSash, this.tssbMullion, this.tsbSplit, this.tsbDelete, this.tsbClear,
                this.tsbTopView, this.tsbLock, this.tsbImport, this.tsbExport });
            this.tsDraw.Name = "tsDraw";
            // canvas and design control
            this.TSPicCanvas.Dock = DockStyle.Fill;
            this.TSPicCanvas.Name = "TSPicCanvas";
            this.SelfControl.Dock = DockStyle.Fill;
            this.SelfControl.Name = "SelfControl";
            this.SelfControl.Visible = false;
            this.pnlCanvas.Dock = DockStyle.Fill;
            this.pnlCanvas.Controls.Add(this.TSPicCanvas);
            this.pnlCanvas.Controls.Add(this.SelfControl);
            this.pnlCanvas.Name = "pnlCanvas";
            this.pnlCenter.Dock = DockStyle.Fill;
            this.pnlCenter.Controls.Add(this.pnlCanvas);
            this.pnlCenter.Controls.Add(this.tsDraw);
            this.pnlCenter.Name = "pnlCenter";
            // top: item code, series, customer code, sizes
            this.txtItemNCode.Name = "txtItemNCode";
            this.lblSeries.AutoSize = true;
            this.lblSeries.Name = "lblSeries";
            this.btnSelectSeries.Name = "btnSelectSeries";
            this.btnSelectSeries.Text = "...";
            this.lblCustomerNCode.AutoSize = true;
            this.lblCustomerNCode.Name = "lblCustomerNCode";
            this.lblCustomerNCodeName.AutoSize = true;
            this.lblCustomerNCodeName.Name = "lblCustomerNCodeName";
            this.btnSelectCustomerNCode.Name = "btnSelectCustomerNCode";
            this.btnSelectCustomerNCode.Text = "...";
            this.pnlCustomer.Controls.AddRange(new Control[] { this.lblCustomerNCode, this.lblCustomerNCodeName, this.btnSelectCustomerNCode });
            this.pnlCustomer.Dock = DockStyle.Right;
            this.pnlCustomer.Name = "pnlCustomer";
            this.pnlTop.Controls.AddRange(new Control[] { this.txtItemNCode, this.lblSeries, this.btnSelectSeries, this.pnlCustomer });
            this.pnlTop.Dock = DockStyle.Top;
            this.pnlTop.Height = 32;
            this.pnlTop.Name = "pnlTop";
            this.splitterTop.Dock = DockStyle.Top;
            // left: view type, colour and glass choice, preview and image
            this.rbOutside.Name = "rbOutside";
            this.rbInside.Name = "rbInside";
            this.lblViewType.Name = "lblViewType";
            this.pnlViewType.Controls.AddRange(new Control[] { this.lblViewType, this.rbOutside, this.rbInside });
            this.pnlViewType.Dock = DockStyle.Top;
            this.pnlViewType.Name = "pnlViewType";
            this.rbSingleColor.Name = "rbSingleColor";
            this.rbDoubleColor.Name = "rbDoubleColor";
            this.rbSingleGlass.Name = "rbSingleGlass";
            this.rbDoubleGlass.Name = "rbDoubleGlass";
            this.pnlColor.Controls.AddRange(new Control[] { this.rbSingleColor, this.rbDoubleColor, this.rbSingleGlass, this.rbDoubleGlass });
            this.pnlColor.Dock = DockStyle.Top;
            this.pnlColor.Name = "pnlColor";
            this.picPreview.Dock = DockStyle.Fill;
            this.picPreview.SizeMode = PictureBoxSizeMode.Zoom;
            this.picPreview.Name = "picPreview";
            this.pnlPreview.Controls.Add(this.picPreview);
            this.pnlPreview.Dock = DockStyle.Fill;
            this.pnlPreview.Name = "pnlPreview";
            this.picImage.Dock = DockStyle.Fill;
            this.picImage.SizeMode = PictureBoxSizeMode.Zoom;
            this.picImage.Name = "picImage";
            this.pnlImage.Controls.Add(this.picImage);
            this.pnlImage.Dock = DockStyle.Bottom;
            this.pnlImage.Name = "pnlImage";
            this.pnlLeft.Controls.AddRange(new Control[] { this.pnlPreview, this.pnlImage, this.pnlColor, this.pnlViewType });
            this.pnlLeft.Dock = DockStyle.Left;
            this.pnlLeft.Width = 200;
            this.pnlLeft.Name = "pnlLeft";
            this.splitterLeft.Dock = DockStyle.Left;
            // right: sizes, properties, fittings
            this.txtTotalArea.Name = "txtTotalArea";
            this.txtFrameSize.Name = "txtFrameSize";
            this.txtWidth.Name = "txtWidth";
            this.txtHeight.Name = "txtHeight";
            this.txtColor.Name = "txtColor";
            this.txtGlass.Name = "txtGlass";
            this.txtDoorInstallType.Name = "txtDoorInstallType";
            this.chkLock.Name = "chkLock";
            this.flpProperties.Controls.AddRange(new Control[] { this.txtWidth, this.txtHeight, this.txtFrameSize, this.txtTotalArea,
                this.txtColor, this.txtGlass, this.txtDoorInstallType, this.chkLock });
            this.flpProperties.Dock = DockStyle.Fill;
            this.flpProperties.Name = "flpProperties";
            this.pnlProperties.Controls.Add(this.flpProperties);
            this.pnlProperties.Dock = DockStyle.Fill;
            this.pnlProperties.Name = "pnlProperties";
            this.pnlSize.Dock = DockStyle.Top;
            this.pnlSize.Name = "pnlSize";
            this.billPutMode.Dock = DockStyle.Fill;
            this.billPutMode.Name = "billPutMode";
            this.pnlFitting.Controls.Add(this.billPutMode);
            this.pnlFitting.Dock = DockStyle.Bottom;
            this.pnlFitting.Name = "pnlFitting";
            this.pnlTopView.Dock = DockStyle.Top;
            this.pnlTopView.Name = "pnlTopView";
            this.pnlRight.Controls.AddRange(new Control[] { this.pnlProperties, this.pnlFitting, this.pnlSize, this.pnlTopView });
            this.pnlRight.Dock = DockStyle.Right;
            this.pnlRight.Width = 220;
            this.pnlRight.Name = "pnlRight";
            this.splitterRight.Dock = DockStyle.Right;
            // bottom: part grid, split parts, door source, buttons
            this.lblPartTitle.Dock = DockStyle.Top;
            this.lblPartTitle.Name = "lblPartTitle";
            this.dgvParts.Dock = DockStyle.Fill;
            this.dgvParts.Name = "dgvParts";
            this.dgvSplitParts.Dock = DockStyle.Fill;
            this.dgvSplitParts.Name = "dgvSplitParts";
            this.pnlSplitView.Controls.Add(this.dgvSplitParts);
            this.pnlSplitView.Dock = DockStyle.Right;
            this.pnlSplitView.Name = "pnlSplitView";
            this.splitterGrid.Dock = DockStyle.Right;
            this.lblDoorSource.Dock = DockStyle.Bottom;
            this.lblDoorSource.Name = "lblDoorSource";
            this.pnlPartGrid.Controls.AddRange(new Control[] { this.dgvParts, this.splitterGrid, this.pnlSplitView, this.lblPartTitle, this.lblDoorSource });
            this.pnlPartGrid.Dock = DockStyle.Bottom;
            this.pnlPartGrid.Height = 160;
            this.pnlPartGrid.Name = "pnlPartGrid";
            this.splitterBottom.Dock = DockStyle.Bottom;
            this.btnOK.Name = "btnOK";
            this.btnCancel.Name = "btnCancel";
            this.btnReset.Name = "btnReset";
            this.btnSave.Name = "btnSave";
            this.btnCalculate.Name = "btnCalculate";
            this.pnlBottom.Controls.AddRange(new Control[] { this.btnCalculate, this.btnSave, this.btnReset, this.btnOK, this.btnCancel });
            this.pnlBottom.Dock = DockStyle.Bottom;
            this.pnlBottom.Height = 32;
            this.pnlBottom.Name = "pnlBottom";
            // the control
            this.Controls.Add(this.pnlCenter);
            this.Controls.Add(this.splitterRight);
            this.Controls.Add(this.pnlRight);
            this.Controls.Add(this.splitterLeft);
            this.Controls.Add(this.pnlLeft);
            this.Controls.Add(this.splitterBottom);
            this.Controls.Add(this.pnlPartGrid);
            this.Controls.Add(this.splitterTop);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.pnlBottom);
            this.Name = "TSDrawWindowCal";
            this.Size = new Size(900, 600);
            this.ResumeLayout(false);
        }
    }

    /// <summary>How the canvas draws: the vertical (elevation) view.</summary>
    public enum TSPDrawType { DrawVertical }

    /// <summary>The canvas's drawing settings.</summary>
    public class TSPicCanvasUtility
    {
        public TSPDrawType DrawType { get; set; }
    }

    /// <summary>
    /// The window's picture canvas: the elevation image (its bytes), shown as it is when used as an image.
    /// </summary>
    public class TSPicCanvas : Panel
    {
        private byte[] verticalViewImage;

        public TSPicCanvas()
        {
            Utility = new TSPicCanvasUtility();
            BackgroundImageLayout = ImageLayout.Zoom;
        }

        public TSPicCanvasUtility Utility { get; private set; }

        public bool UseAsImage { get; set; }

        public byte[] VerticalViewImage
        {
            get { return verticalViewImage; }
            set
            {
                verticalViewImage = value;
                BackgroundImage = value == null || value.Length == 0 ? null : Image.FromStream(new MemoryStream(value));
            }
        }

        /// <summary>Sizes the canvas to the image it shows, when it shows one.</summary>
        public void CalSize()
        {
            if (UseAsImage && BackgroundImage != null && Dock == DockStyle.None)
            {
                Size = BackgroundImage.Size;
            }
        }
    }

    /// <summary>The product's order-detail template: the template row the control reads its aluminium size from.</summary>
    public class TSDoorStruct
    {
        /// <summary>The template row by its ID. The template table is in no file nor the schema: nothing is
        /// found, the row's values stay empty.</summary>
        public AppOrderDetailTemp GetAppOrderDetailTempOne(long appOrderDetailTempID)
        {
            return new AppOrderDetailTemp();
        }
    }

    public class AppOrderDetailTemp
    {
        public int? INT32_1 { get; set; }
    }

    /// <summary>The order-detail template rows of a product; Count is the number of rows.</summary>
    public class OrderDetailTempTable : DataTable
    {
        public int Count { get { return Rows.Count; } }
    }

    /// <summary>A door (product) of the window, by its WPDoor name.</summary>
    public class WPDoor
    {
    }

    /// <summary>Drawing parameters of one WPDoor.</summary>
    public class TSDrawWindowParm
    {
    }

    /// <summary>The fan lock editor and the frame cover the control holds (no member used).</summary>
    public class TSFanLock : UserControl
    {
    }

    public class TSDrawFrameCover : UserControl
    {
    }

    /// <summary>Unit the control measures sizes in.</summary>
    public enum enMeasurementUnit { }

    /// <summary>Entries of the control's right-click menu.</summary>
    public enum enMouseMenu { }

    /// <summary>Curve of a window (none: straight).</summary>
    public enum enWinCurved { None }

    /// <summary>Opening direction of a window.</summary>
    public enum WindOpenFact { OutOpen }

    /// <summary>Kinds of opening a drawing is read for.</summary>
    public enum DrawHoleType { Window }

    /// <summary>NCode text of an ID: the code value as it is stored in the item rows (its number).</summary>
    public static class TDItemParm_GetStringForID
    {
        public static string GetNCodeInfo(object id)
        {
            return Convert.ToInt64(id).ToString();
        }
    }

    /// <summary>The item rows of a window page, by the kind of opening.</summary>
    public static class WindowUtils
    {
        /// <summary>The data rows of the page's window items (for DrawHoleType.Window), in a view.</summary>
        public static DataView GetItemWindowDraw(DoorPage page, DrawHoleType type)
        {
            var items = new List<DoorItem>();
            page.CollectAllChildItems(ref items);
            DataTable table = null;
            foreach (DoorItem item in items)
            {
                if (item.DataRow is PageItemWindow.PageItemWindowPart)
                {
                    if (table == null) table = item.DataRow.Table.Clone();
                    table.ImportRow(item.DataRow);
                }
            }
            return table == null ? null : table.DefaultView;
        }
    }

    /// <summary>The rows of a page's window items: a row is a PageItemWindowPart.</summary>
    public class PageItemWindow : DataTable
    {
        public PageItemWindow()
        {
            Columns.Add(PageItemWindowPart.WPLockType, typeof(string));
            Columns.Add(PageItemWindowPart.ItemWinFrameUnitUWF, typeof(object));
            Columns.Add(PageItemWindowPart.WinCurved, typeof(int));
            Columns.Add(PageItemWindowPart.ItemOpenFact, typeof(string));
        }

        protected override Type GetRowType() { return typeof(PageItemWindowPart); }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new PageItemWindowPart(builder); }

        public class PageItemWindowPart : DataRow
        {
            public const string WPLockType = "WPLockType";
            public const string ItemWinFrameUnitUWF = "ItemWinFrameUnitUWF";
            public const string WinCurved = "WinCurved";
            public const string ItemOpenFact = "ItemOpenFact";

            internal PageItemWindowPart(DataRowBuilder builder) : base(builder) { }
        }
    }

    /// <summary>The rows of a window's glass pins: a row is a PageItemGlassPinPart.</summary>
    public class PageItemGlassPin : DataTable
    {
        public PageItemGlassPin()
        {
            Columns.Add(PageItemGlassPinPart.ItemNCodeID, typeof(long));
        }

        protected override Type GetRowType() { return typeof(PageItemGlassPinPart); }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new PageItemGlassPinPart(builder); }

        public class PageItemGlassPinPart : DataRow
        {
            public const string ItemNCodeID = "ItemNCodeID";

            internal PageItemGlassPinPart(DataRowBuilder builder) : base(builder) { }
        }
    }

    /// <summary>The rows of a window's glass: a row is a PageItemGlassPart.</summary>
    public class PageItemGlass : DataTable
    {
        protected override Type GetRowType() { return typeof(PageItemGlassPart); }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new PageItemGlassPart(builder); }

        public class PageItemGlassPart : DataRow
        {
            internal PageItemGlassPart(DataRowBuilder builder) : base(builder) { }
        }
    }
}

namespace ZalveZa.WP.WindPressure
{
    /// <summary>The wind pressure condition window the drawing control keeps (no member used).</summary>
    public class frmWindPressureCondition : Form
    {
    }
}
