/*
 * Drives a glass sales-order page. The constructor builds the controls, calls InitPage, then
 * attaches every handler. Loading an order from the list queryer stores its invoice number and
 * calls LoadPageParm. Only when that succeeds does `_IsOpen` become true, and that flag gates
 * Copy, Calculate and the New confirmation. Clear resets every per-order field. Copy runs a stored
 * procedure and reloads the page on the new invoice number. A chosen sale rule stores its
 * conversion flags and series ID before ApplySaleRule runs, and the report printer's template
 * event is passed on through this page's own event.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.Base;
using ZalveZa.BaseType;
using ZalveZa.CM.Args;
using ZalveZa.CM.Controls;
using ZalveZa.Controls;
using ZalveZa.PageCommon;
using ZalveZa.ReportExt;
using ZalveZa.SLDBAction;
using ZalveZa.UIBase;
using ZalveZa.UIBase_Perm.Controls;
using ZalveZa.UIControl;
using ZalveZa.UIModel;
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;

namespace ZalveZa.CM
{
    /// <summary>
    /// 销售订单类型——玻璃
    /// </summary>
    public partial class CMSaleOrderGlass_b : ZalveZa.UIBase.UIPageBase
    {

        #region


        ZalveZa.SLDBAction.frmDrawDoorStuctImage _FormImage;

        CommonFunction _CommonFunction;



        /// <summary>
        /// 订单单头选择窗体
        /// </summary>
        private TSCMSaleOrderListQueryer _SaleOrderListQueryer;

        /// <summary>
        /// 报表打印控件
        /// </summary>
        private TSCMReportPrinter _ReportPrinter;

        /// <summary>
        /// 公式BOM ID
        /// </summary>
        private long _FormulaBomID = 0;

        /// <summary>
        /// 销售订单单号
        /// </summary>
        private long _InvoiceNo = 0;

        /// <summary>
        /// Material key that Calculate passes to CMCalculateResult_q together with `_FormulaBomID`
        /// and `_MaterialSpecID`; Clear sets it back to 0.
        /// </summary>
        private long _MaterialID = 0;

        /// <summary>
        /// Specification key sent as the third argument of CMCalculateResult_q in Calculate; Clear
        /// resets it to 0.
        /// </summary>
        private long _MaterialSpecID = 0;

        /// <summary>
        /// 窗体是否打开
        /// </summary>
        private bool _IsOpen = false;

        /// <summary>
        /// 开关ID
        /// </summary>
        private int _OpenCloseParmId;

        /// <summary>
        /// 进入报表模板
        /// </summary>
        public event EventHandler OnEnterReportTemplateFactory;

        public event ZalveZa.SM.SLDraw.Args.TSParmHWValueChangeEventHandler TSParmHWValueChangeEvent;

        public event ZalveZa.SM.SLDraw.Args.TSDrawChangeEventHandler TSDrawChangeEvent;

        #endregion

        #region 成员变量

        /// <summary>
        /// Clear sets this DataTable to null, so code reading it after a Clear has to handle null.
        /// </summary>
        private DataTable _CalculateDrawGlass;

        /// <summary>
        /// Clear sets this DataTable to null as well.
        /// </summary>
        private DataTable _AccountAccrdResult;

        /// <summary>
        /// Clear nulls this table together with the other two result tables.
        /// </summary>
        private DataTable _CustomerBOM;

        /// <summary>
        /// Clear replaces this list with a new empty one instead of nulling it, so it is never null
        /// after a Clear.
        /// </summary>
        private List<byte[]> _ProductImageGlass = new List<byte[]>();

        /// <summary>
        /// Like the glass image list, Clear swaps this for a fresh empty list.
        /// </summary>
        private List<byte[]> _ProductImageDoor = new List<byte[]>();

        /// <summary>
        /// Clear also replaces this list with an empty one.
        /// </summary>
        private List<byte[]> _SaleOrderImage = new List<byte[]>();

        /// <summary>
        /// 自适应选项活动模式规则
        /// </summary>
        private bool _ISActivityConvert = false;

        /// <summary>
        /// 自适应选项固定模式规则
        /// </summary>
        private bool _ISFixedConvert = false;

        /// <summary>
        /// Clear sets this back to 0 along with the sale-rule values.
        /// </summary>
        private long _ReportID = 0;

        /// <summary>
        /// 销售规则中产品系列ID
        /// </summary>
        private long _FactorySeriesID;

        private bool _IsInitialized = false;

        #endregion

        #region 界面控件

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panelBorder;
        private TSCMButton btnCopy;
        private TSCMButton tscmButton2;
        private TSCMButton tscmButton3;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Panel panel8;
        private ITSEditorNew wtbCustomer;
        private ITSEditorNew wtbGoods;
        private ITSEditorNew wtbSaleRule;
        private ITSEditorNew wtbOrderDate;
        private ITSEditorNew wtbQuantity;
        private TSCMButton btnCalculate;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private TSCMButton btnNew;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.Panel panel11;
        private TSCMBlueButton tscmBlueButton1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private TSCMBlueButton tscmBlueButton2;
        private System.Windows.Forms.Panel panel12;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// Its SelectionChanged event is handled, and Clear empties it through ClearData.
        /// </summary>
        private TSDataGridViewExt dataGridViewExt1;
        private System.Windows.Forms.GroupBox groupBox2;
        /// <summary>
        /// Cell begin-edit and end-edit are handled, and Clear removes all of its rows.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.GroupBox groupBox3;
        /// <summary>
        /// Clear empties this panel's parameters.
        /// </summary>
        private TSCMParmPanel parmPanel1;
        private System.Windows.Forms.DataGridViewTextBoxColumn column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn column2;
        private System.Windows.Forms.Panel panel13;
        private TSCMButton tscmButton4;
        private TSCMButton tscmButton5;
        private TSCMButton btnClear;

        #endregion

        #region 属性

        /// <summary>
        /// 销售订单单号
        /// </summary>
        public long InvoiceNo
        {
            get
            {
                return _InvoiceNo;
            }
            // Setting this only stores the number; the setter does not reload the page or change
            // `_IsOpen`.
            set
            {
                _InvoiceNo = value;
            }
        }

        #endregion

        #region Initialize

        /// <summary>
        /// InitializeComponent and InitPage run first because the wiring below dereferences
        /// controls and the queryer and printer fields; if any of them were still null, the `+=`
        /// would throw NullReferenceException here.
        /// </summary>
        public CMSaleOrderGlass_b()
        {
            InitializeComponent();
            InitPage();

            // These three prompt events let the sale-rule editor ask for parameters, report the
            // business object it created, and hand back the chosen row.
            this.wtbSaleRule.PromptReturn += new PromptReturnEventHandler(wtbSaleRule_PromptReturn);
            this.wtbSaleRule.PromptParmsNeed += new PromptParmsNeedEventHandler(wtbSaleRule_PromptParmsNeed);
            this.wtbSaleRule.PromptBizObjCreated += new PromptBizObjCreatedEventHandler(wtbSaleRule_PromptBizObjCreated);
            this.dataGridView1.CellEndEdit += new DataGridViewCellEventHandler(dataGridView1_CellEndEdit);
            this.dataGridView1.CellBeginEdit += new DataGridViewCellCancelEventHandler(dataGridView1_CellBeginEdit);
            this.dataGridViewExt1.SelectionChanged += new EventHandler(dataGridViewExt1_SelectionChanged);
            this.btnNew.Click += new EventHandler(ucButtonNew_Click);
            this.btnClear.Click += new EventHandler(ucButtonClear_Click);
            this.tscmButton3.Click += new EventHandler(tscmButton3_Click);
            this.tscmButton2.Click += new EventHandler(tscmButton2_Click);
            this.btnCalculate.Click += new EventHandler(ucButtonCalculateResult_Click);
            this.btnCopy.Click += new EventHandler(ucButtonCopy_Click);
            this.tscmBlueButton2.Click += new EventHandler(tscmBlueButton2_Click);
            this.tscmBlueButton1.Click += new EventHandler(tscmBlueButton1_Click);
            this.tscmButton4.Click += new EventHandler(tscmButton4_Click);
            this.tscmButton5.Click += new EventHandler(tscmButton5_Click);
            // Picking an order in the queryer loads that order into this page.
            this._SaleOrderListQueryer.QueryInvoiceEvent += new TSCMInvoiceHeaderDetailEventHandle(_SaleOrderListQueryer_QueryInvoiceEvent);
            // The printer's event is relayed to subscribers of this page's
            // OnEnterReportTemplateFactory.
            this._ReportPrinter.OnEnterReportTemplateFactory += new EventHandler(_ReportPrinter_OnEnterReportTemplateFactory);
            // Moving the vertical splitter resizes the report template.
            this.splitContainer1.SplitterMoved += new SplitterEventHandler(VertSplitter_Move);
            // panelBorder is the only control whose Paint event is wired to the border painter.
            this.panelBorder.Paint += new PaintEventHandler(GridColor_Paint);
        }

        #endregion

        #region 下料图的操作
        /// <summary>
        /// 界面上面板画框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GridColor_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // Draws a solid 1-pixel border in one light blue on all four sides of the sender's
                // client rectangle; the cast assumes the sender is a Control.
                ControlPaint.DrawBorder(e.Graphics, ((Control)sender).ClientRectangle, Color.FromArgb(195, 216, 244), 1, ButtonBorderStyle.Solid, Color.FromArgb(195, 216, 244), 1, ButtonBorderStyle.Solid, Color.FromArgb(195, 216, 244), 1, ButtonBorderStyle.Solid, Color.FromArgb(195, 216, 244), 1, ButtonBorderStyle.Solid);

            }
            catch (System.Exception ms)
            {

                // Like every handler here, errors are shown in a message box rather than
                // propagated to the caller.
                OriConvert.ShowMessageBoxInformation(ms);
            }
        }

        /// <summary>
        /// 垂直分离器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void VertSplitter_Move(object sender, SplitterEventArgs e)
        {
            try
            {
                // Recomputes the report template size for the space left after the splitter moved.
                this._ReportPrinter.RefreshReportTemplateSize();
            }
            catch (System.Exception ms)
            {

                OriConvert.ShowMessageBoxInformation(ms);
            }
        }
        #endregion

        #region 读取草稿单选择页面



        /// <summary>
        /// 草稿单填充
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="arg"></param>
        void _SaleOrderListQueryer_QueryInvoiceEvent(object sender, TSCMInvoiceHeaderDetailArgs arg)
        {
            try
            {
                // _IsOpen is set only after LoadPageParm succeeds. If LoadPageParm throws, the page
                // stays closed, so Copy and Calculate return early.
                this._IsOpen = false;
                // The number is stored before LoadPageParm runs, so if that call fails
                // `_InvoiceNo` keeps the new number while `_IsOpen` stays false.
                _InvoiceNo = arg.InvoiceNo;

                LoadPageParm();
                this._IsOpen = true;
            }
            catch (Exception ex)
            {
                OriConvert.ShowMessageBoxInformation(ex);
            }
        }
        #endregion

        #region 工具栏操作

        /// <summary>
        /// 新建
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ucButtonNew_Click(object sender, EventArgs e)
        {
            try
            {
                // If an order is open, the user must confirm. Answering No returns with every
                // field untouched.
                if (_IsOpen)
                {
                    if (MessageBox.Show("添加将清除当前值，是否继续", "提示", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                    {
                        _IsOpen = false;

                    }
                    else
                    {
                        return;
                    }
                }
                // Reached either when no order was open or when the user answered Yes.
                _IsOpen = false;

                NewInvoice();
            }
            catch (System.Exception ms)
            {

                OriConvert.ShowMessageBoxInformation(ms);
            }
        }

        /// <summary>
        /// 清空
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ucButtonClear_Click(object sender, EventArgs e)
        {
            try
            {
                // Cleared first, so Copy and Calculate return early from here on.
                _IsOpen = false;
                wtbOrderDate.DataValue = DateTime.Now;
                wtbGoods.DataValue = null;
                wtbSaleRule.DataValue = null;
                // The quantity resets to 1, not 0.
                wtbQuantity.DataValue = 1;
                parmPanel1.Clear();

                _InvoiceNo = 0;
                _MaterialID = 0;
                _FormulaBomID = 0;
                _MaterialSpecID = 0;
                // Shows the placeholder image in place of the product picture.
                pictureBox1.Image = Properties.Resources.NoImage;

                _OpenCloseParmId = 0;
                _CalculateDrawGlass = null;
                _AccountAccrdResult = null;
                _CustomerBOM = null;

                _ProductImageGlass = new List<byte[]>();
                _ProductImageDoor = new List<byte[]>();
                _SaleOrderImage = new List<byte[]>();

                _ISFixedConvert = false;
                _ISActivityConvert = false;
                _ReportID = 0;
                _FactorySeriesID = 0;

                dataGridViewExt1.ClearData();
                dataGridView1.Rows.Clear();
            }
            catch (System.Exception ms)
            {

                OriConvert.ShowMessageBoxInformation(ms);
            }
        }

        /// <summary>
        /// 复制销售订单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ucButtonCopy_Click(object sender, EventArgs e)
        {
            try
            {
                // Copying needs a loaded order, because the source invoice number comes from
                // `_InvoiceNo`.
                if (!_IsOpen)
                {
                    return;
                }

                // The parameter table carries three columns, but only OldInvoiceNo is filled;
                // InvoiceNo and InvoiceName stay DBNull, and the string value is converted to long
                // by the column type.
                DataTable parms = new DataTable();
                parms.Columns.Add("OldInvoiceNo", typeof(long));
                parms.Columns.Add("InvoiceNo", typeof(long));
                parms.Columns.Add("InvoiceName", typeof(string));
                DataRow dr = parms.NewRow();
                dr["OldInvoiceNo"] = _InvoiceNo.ToString();
                parms.Rows.Add(dr);
                parms.AcceptChanges();

                DataView view = null;
                DataSet result = null;
                // `view` and `result` are filled by reference. If `result` comes back null, the
                // next line throws and the catch shows the error.
                PageCommonHelper.ClientExcuteSQL.ExecuteSP(1000008, parms, ref view, ref result);
                // An empty result ends the copy silently, with no message and no change to the
                // page.
                if (result.Tables.Count <= 0 || result.Tables[0].Rows.Count <= 0)
                {
                    return;
                }
                // The new number is read from the output column "@InvoiceNo"; a DBNull value there
                // also ends the copy silently.
                if (result.Tables[0].Rows[0]["@InvoiceNo"] == System.DBNull.Value)
                {
                    return;
                }
                MessageBox.Show("复制成功");
                // The page switches to the copy. For example, if order 1001 is open and the
                // procedure returns 1002, RefreshInvoice then loads 1002.
                _InvoiceNo = Convert.ToInt64(result.Tables[0].Rows[0]["@InvoiceNo"]);
                RefreshInvoice();
            }
            catch (System.Exception ms)
            {

                OriConvert.ShowMessageBoxInformation(ms);
            }
        }

        /// <summary>
        /// 显示公式BOM计算结果
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ucButtonCalculateResult_Click(object sender, EventArgs e)
        {
            try
            {
                // Calculation needs an open order, because the IDs it passes come from that order.
                if (!_IsOpen)
                {
                    return;
                }
                // A `_FormulaBomID` of 0 means the material has no formula BOM, so the result
                // window is not opened.
                if (_FormulaBomID == 0)
                {
                    MessageBox.Show("该物料还没有设置公式BOM!");
                    return;
                }
                ShowCalculateResult(new CMCalculateResult_q(_MaterialID, _FormulaBomID, _MaterialSpecID, 0L));
            }
            catch (System.Exception ms)
            {

                OriConvert.ShowMessageBoxInformation(ms);
            }
        }

        #endregion

        #region 销售规则选择

        /// <summary>
        /// 销售规则选择返回
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="arg"></param>
        void wtbSaleRule_PromptReturn(object sender, PromptReturnArgs arg)
        {
            try
            {
                // The return value must be a DataRow that has all three columns. Convert.ToBoolean
                // on DBNull throws, and because the fields are assigned in order, a failure on
                // IsFixedConvert leaves `_ISActivityConvert` already updated and ApplySaleRule not
                // run.
                DataRow dr = (DataRow)arg.ReturnValue;
                _ISActivityConvert = Convert.ToBoolean(dr["IsActivityConvert"]);
                _ISFixedConvert = Convert.ToBoolean(dr["IsFixedConvert"]);
                _FactorySeriesID = Convert.ToInt64(dr["FactorySeriesID"]);
                ApplySaleRule();
            }
            catch (System.Exception ms)
            {

                OriConvert.ShowMessageBoxInformation(ms);
            }
        }

        #endregion

        #region 加载页面参数信息

        /// <summary>
        /// 报表打印控件处理进入报表工厂事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="arg"></param>
        void _ReportPrinter_OnEnterReportTemplateFactory(object sender, EventArgs arg)
        {
            try
            {
                // The null check covers the case where nobody has subscribed. The original sender
                // and args are passed on unchanged.
                if (this.OnEnterReportTemplateFactory != null)
                {
                    this.OnEnterReportTemplateFactory(sender, arg);
                }
            }
            catch (System.Exception ms)
            {

                OriConvert.ShowMessageBoxInformation(ms);
            }
        }
        #endregion
    }
}
