/*
 * Editing page for the glass items of a sales order detail. The constructor builds the controls,
 * creates a 10 ms timer, keeps the page parameters, sizes the page to the screen and wires the
 * editor and grid events. When a price or quantity cell in dgvItems changes, that row's
 * TotalAmount is recomputed and every row is summed into itemInfo.TotalAmount. Toggling
 * IsContainConvert hands the row's shape index name and flag to commonFunction together with
 * picDraw, then raises TSDrawChangeEvent with the picture's current image. OnLoad initializes the
 * controls, binds data, loads the detail and loads the drawing, in that order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.AppShop;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.SLDBAction;
using ZalveZa.SM.Controls;
using ZalveZa.SM.SLDraw;
using ZalveZa.UIBase;
using ZalveZa.UIBase_Perm.Controls;
using ZalveZa.UIControl;

namespace ZalveZa.SM
{
    public partial class SMSalesOrderDetailGlassItem_b : UIPageBase
    {
        private frmDrawDoorStuctImage drawImageForm;
        private CommonFunction commonFunction;
        private int currentIndex;
        private DataTable dtItem;
        private DataTable dtItemParm;
        private DataTable dtItemShape;
        private List<byte[]> imageData1 = new List<byte[]>();
        private List<byte[]> imageData2 = new List<byte[]>();
        private List<byte[]> imageData3 = new List<byte[]>();
        private bool isLoading;
        private bool isChanged;
        private long orderID;
        private long detailID;
        private long itemID;
        private long parentID;
        private StringDict pageParms;
        private long doorTypeID;
        private long shapeID;
        private bool isEditMode;
        private long glassItemID;
        private DataRow currentRow;
        private Timer timer;
        private int tickCount;
        private StringDict pageParmsInfo;
        private long selectedID;
        private int selectedColumnIndex;
        private string focusIndexName;
        private DataTable dtParmValue;
        private System.ComponentModel.IContainer components;
        private ERPToolButtonPerm btnTool1;
        private ToolStripSeparator toolStripSeparator1;
        private ERPToolButtonPerm btnTool2;
        private ERPToolButtonPerm btnTool3;
        private ERPToolButtonPerm btnTool4;
        private ERPToolButtonPerm btnTool5;
        private ToolStripSeparator toolStripSeparator2;
        private ERPToolButtonPerm btnTool6;
        private ERPToolButtonPerm btnTool7;
        private ToolStripSeparator toolStripSeparator3;
        private GroupBox groupBox1;
        private TSItemInfo itemInfo;
        private Label label1;
        private TSEditor txtAmount;
        private Panel panel1;
        private GroupBox groupBox2;
        private Panel panel2;
        private ITSEditorNew itsEditorNew;
        private Button button1;
        private Button button2;
        private PictureBox picDraw;
        private Panel panel3;
        private GroupBox groupBox3;
        private GroupBox groupBox4;
        private DataGridView dataGridView1;
        private GroupBox groupBox5;
        private TSDataGridViewExt dgvItems;
        private TSSMParmPanel parmPanel;
        private ERPToolButtonPerm btnTool8;
        private Panel panel4;
        private DataGridViewTextBoxColumn column1;
        private DataGridViewTextBoxColumn column2;
        private GroupBox groupBox6;
        private TSPicture tsPicture1;
        private Panel panel5;
        private TSEditor txtAAvgArea;
        private TSEditor txtFTotalArea;
        private TSEditor txtATotalArea;
        private TSEditor txtFAvgArea;
        private ERPToolButtonPerm btnAdjustPrice;
        private Panel panel6;
        private ERPToolButtonPerm btnTool9;
        protected ERPToolStrip toolStrip1;

        public event TSParmHWValueChangeEventHandler TSParmHWValueChangeEvent;

        /// <summary>
        /// Raised by RaiseDrawChange after a convert flag changes; it carries picDraw's current
        /// image.
        /// </summary>
        public event TSDrawChangeEventHandler TSDrawChangeEvent;

        public SMSalesOrderDetailGlassItem_b(StringDict pageParms)
        {
            InitializeComponent();
            timer = new Timer();
            // The constructor only creates and wires the timer; nothing here starts it.
            timer.Interval = 10;
            timer.Tick += new EventHandler(timer_Tick);
            InitializePage();
            // The same StringDict reference is kept in three places: itemInfo.PageParms,
            // pageParmsInfo and pageParms.
            itemInfo.PageParms = pageParms;
            pageParmsInfo = pageParms;
            DoubleBuffered = true;
            btnAdjustPrice.PermissionID = ApplicationPermission.App_AdjustPriceItem;
            this.pageParms = pageParms;
            // The size follows the primary screen's working area, less 50 px in width and 200 px
            // in height. For example, a 1920x1040 working area gives an 1870x840 page.
            Width = Screen.PrimaryScreen.WorkingArea.Width - 50;
            Height = Screen.PrimaryScreen.WorkingArea.Height - 200;
            itsEditorNew.PromptReturn += new PromptReturnEventHandler(itsEditorNew_PromptReturn);
            itsEditorNew.PromptParmsNeed += new PromptParmsNeedEventHandler(itsEditorNew_PromptParmsNeed);
            itsEditorNew.PromptBizObjCreated += new PromptBizObjCreatedEventHandler(itsEditorNew_PromptBizObjCreated);
            dataGridView1.CellValueChanged += new DataGridViewCellEventHandler(dataGridView1_CellValueChanged);
            dataGridView1.CellBeginEdit += new DataGridViewCellCancelEventHandler(dataGridView1_CellBeginEdit);
            dgvItems.CurrentCellDirtyStateChanged += new EventHandler(dgvItems_CurrentCellDirtyStateChanged);
            dgvItems.CellValueChanged += new DataGridViewCellEventHandler(dgvItems_CellValueChanged);
            dgvItems.CellPromptBizObjCreated += new CellPromptBizObjCreatedEventHandler(dgvItems_CellPromptBizObjCreated);
        }

        private void dgvItems_CellPromptBizObjCreated(object sender, CellPromptBizObjCreatedArgs e)
        {
            try
            {
                // Only the lookup on the GlassItemNCodeID column is narrowed, to ItemType=2.
                // Prompts on other columns keep whatever filter they arrive with.
                if (dgvItems.Columns[e.ColumnIndex].Name == "GlassItemNCodeID")
                {
                    e.Filter = "ItemType=2";
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.Show(ex);
            }
        }

        private void dgvItems_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Header cells report an index of -1, and they have no row cells to read.
                if (e.ColumnIndex < 0 || e.RowIndex < 0)
                    return;

                string dataPropertyName = dgvItems.Columns[e.ColumnIndex].DataPropertyName;
                // Price and quantity are matched by DataPropertyName, while the convert column
                // below is matched by column Name.
                if (dataPropertyName == "DoorComputePrice" || dataPropertyName == "SndPureQty")
                {
                    object priceValue = dgvItems["DoorComputePrice", e.RowIndex].Value;
                    // A DBNull price or quantity counts as zero, so the row total becomes 0 until
                    // both are filled. For example, 12.5 × 4 gives 50.
                    decimal price = priceValue == DBNull.Value ? decimal.Zero : Convert.ToDecimal(priceValue);
                    object qtyValue = dgvItems["SndPureQty", e.RowIndex].Value;
                    decimal qty = qtyValue == DBNull.Value ? decimal.Zero : Convert.ToDecimal(qtyValue);
                    dgvItems["TotalAmount", e.RowIndex].Value = price * qty;
                    CalcTotalAmount();
                }
                else if (dgvItems.Columns[e.ColumnIndex].Name == "IsContainConvert")
                {
                    string indexName = dgvItems["BOMDoorShapeIndexName", e.RowIndex].Value.ToString();
                    // A blank cell counts as false, and any other text goes through
                    // Convert.ToBoolean. If the conversion throws, the catch below shows the
                    // error.
                    bool isContainConvert = dgvItems["IsContainConvert", e.RowIndex].Value.ToString().Trim() == ""
                        ? false
                        : Convert.ToBoolean(dgvItems["IsContainConvert", e.RowIndex].Value);
                    Dictionary<string, string> parmValues = new Dictionary<string, string>();
                    // The dictionary holds one entry, keyed by the row's shape index name, with
                    // the value "True" or "False".
                    parmValues.Add(indexName, isContainConvert.ToString());
                    ConvertChange(indexName, parmValues);
                    // The event is raised after ConvertChange, so subscribers receive the image as
                    // it stands once the conversion has run.
                    RaiseDrawChange();
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.Show(ex);
            }
        }

        private void RaiseDrawChange()
        {
            // The arguments are built even when nobody is subscribed, and picDraw.Image may be
            // null.
            TSDrawChangeEventArgs args = new TSDrawChangeEventArgs((Image)picDraw.Image);
            if (TSDrawChangeEvent != null)
            {
                TSDrawChangeEvent(this, args);
            }
        }

        public void ConvertChange(string strFocusIndexName, Dictionary<string, string> dictParmValue)
        {
            // This public entry point only forwards the values, the focused index name and picDraw
            // to commonFunction, which holds the conversion logic.
            commonFunction.OnConvertChange(dictParmValue, picDraw, strFocusIndexName);
        }

        private void CalcTotalAmount()
        {
            // The sum covers every grid row, with DBNull cells counted as zero. The result
            // replaces itemInfo.TotalAmount rather than adding to it.
            decimal totalAmount = default(decimal);
            foreach (DataGridViewRow row in dgvItems.Rows)
            {
                object value = row.Cells["TotalAmount"].Value;
                totalAmount += value == DBNull.Value ? decimal.Zero : Convert.ToDecimal(value);
            }
            itemInfo.TotalAmount = totalAmount;
        }

        private void CalcArea()
        {
            decimal fTotalArea = default(decimal);
            decimal aTotalArea = default(decimal);
            int fCount = 0;
            int aCount = 0;
            foreach (DataGridViewRow row in dgvItems.Rows)
            {
                // Rows are grouped by their trimmed shape index name. Only "F" and "A" rows are
                // counted, and all other rows leave the totals and counts unchanged.
                string shapeIndexName = row.Cells["BOMDoorShapeIndexName"].Value.ToString().Trim();
                object areaValue = row.Cells["ActualArea"].Value;
                if (shapeIndexName == "F")
                {
                    fTotalArea += Convert.ToDecimal(areaValue == DBNull.Value ? (object)0 : areaValue);
                    fCount++;
                }
                else if (shapeIndexName == "A")
                {
                    aTotalArea += Convert.ToDecimal(areaValue == DBNull.Value ? (object)0 : areaValue);
                    aCount++;
                }
            }
            // Totals are rounded to two decimals, but the averages below are not. For example, F
            // areas of 1.234 and 2.1 show a total of 3.33 and an average of 1.667.
            txtFTotalArea.Text = Math.Round(fTotalArea, 2).ToString();
            txtATotalArea.Text = Math.Round(aTotalArea, 2).ToString();
            // A zero count divides by 1 instead, so a group with no rows shows an average of 0
            // rather than throwing.
            txtFAvgArea.Text = (fTotalArea / Convert.ToDecimal(fCount == 0 ? 1 : fCount)).ToString();
            txtAAvgArea.Text = (aTotalArea / Convert.ToDecimal(aCount == 0 ? 1 : aCount)).ToString();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // This keeps the amount box 50 px in from the page's right edge at its current width,
            // with its vertical position unchanged.
            txtAmount.Location = new Point(Width - txtAmount.Width - 50, txtAmount.Location.Y);
            // The order matters: controls are set up before data is bound, and the detail is
            // loaded before the drawing that depends on it.
            InitPageControls();
            BindData();
            LoadDetail();
            LoadDrawing();
        }

        public override void TSStyleChanged()
        {
            base.TSStyleChanged();
            // The tool strip and the page take the style's page background colour, so they stay
            // consistent when the style changes.
            Color backColor = TSStyle.PageBackColor;
            toolStrip1.BackColor = backColor;
            BackColor = backColor;
        }

        public override void PreShowPage()
        {
            base.PreShowPage();
            // UI-ready is signalled after the base pre-show step and before the page is displayed.
            UIReadyEventArgs args = new UIReadyEventArgs();
            OnUIReady(args);
        }
    }
}
