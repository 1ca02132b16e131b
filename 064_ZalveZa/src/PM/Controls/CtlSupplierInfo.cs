/*
 * Shows one supplier's name, address, phone and purchase-bill counts, and opens a per-category
 * purchase summary beside whichever link is clicked. LoadSupplier fills the labels from a DataRow
 * and keeps that row; each click handler later passes the kept row and a category to a new
 * CtlSupplierInfoChild shown inside a TSPopupContainer. Errors raised while building a popup go to
 * WinFunction.DealWithError instead of reaching the caller, while LoadSupplier catches nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.UIControl;
using ZalveZa.Helper;
using System.Data;
namespace ZalveZa.PM.Controls
{
    public partial class CtlSupplierInfo : UserControl
    {
        /// <summary>
        /// Set only by LoadSupplier for a row with a non-blank name and read by all four click
        /// handlers; it stays null until such a row is loaded.
        /// </summary>
        private DataRow SupplierRow;
        /// <summary>
        /// 构造函数
        /// </summary>
        public CtlSupplierInfo()
        {
            Bootstrap.BootstrapHelper.Initialize();
            InitializeInstance(this);
            InitializeComponent();
            TSStyleChanged();
            // Handlers are attached after InitializeComponent because the link fields are null
            // until it runs.
            lnkBoard.Click += new EventHandler(lnkBoard_Click);
            lnkFitting.Click += new EventHandler(lnkFitting_Click);
            lnkGlass.Click += new EventHandler(lnkGlass_Click);
            lnkMeterial.Click += new EventHandler(lnkMeterial_Click);
        }
        /// <summary>
        /// 型材单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lnkMeterial_Click(object sender, EventArgs e)
        {
            try
            {
                // A new child and popup are built on every click, and the child is filled with the
                // summary before the popup is created around it.
                CtlSupplierInfoChild ctlChild = new CtlSupplierInfoChild();
                ctlChild.ShowPurchaseSummary(this.SupplierRow, Purchasing.PopupTarget.Meterial);
                TSPopupContainer tsp = new TSPopupContainer(this.lnkMeterial, ctlChild);
                // This control's Location is converted as a point in the link's client space, then
                // moved right by the link's width; e.g. Location (0,0), link client origin at
                // screen (300,200) and width 39 give a popup at (339,200).
                Point point = this.lnkMeterial.PointToScreen(this.Location);
                tsp.Show(new Point(point.X + lnkMeterial.Width, point.Y));
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// 玻璃单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lnkGlass_Click(object sender, EventArgs e)
        {
            try
            {
                CtlSupplierInfoChild ctlChild = new CtlSupplierInfoChild();
                // Same steps as the Meterial handler; only the PopupTarget and the anchoring link
                // differ.
                ctlChild.ShowPurchaseSummary(this.SupplierRow, Purchasing.PopupTarget.Glass);
                TSPopupContainer tsp =new TSPopupContainer(this.lnkGlass, ctlChild);
                Point point = this.lnkGlass.PointToScreen(this.Location);
                tsp.Show(new Point(point.X + lnkGlass.Width, point.Y));
            }
            catch (Exception ex) 
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// 五金事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lnkFitting_Click(object sender, EventArgs e)
        {
            try
            {
                CtlSupplierInfoChild ctlChild = new CtlSupplierInfoChild();
                // Same steps as the Meterial handler, with the Fitting target and link.
                ctlChild.ShowPurchaseSummary(this.SupplierRow, Purchasing.PopupTarget.Fitting);
                TSPopupContainer tsp = new TSPopupContainer(this.lnkFitting, ctlChild);
                Point point = this.lnkFitting.PointToScreen(this.Location);
                tsp.Show(new Point(point.X + lnkFitting.Width, point.Y));
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// 板材单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lnkBoard_Click(object sender, EventArgs e)
        {
            try
            {
                CtlSupplierInfoChild ctlChild = new CtlSupplierInfoChild();
                // Same steps as the Meterial handler, with the Board target and link.
                ctlChild.ShowPurchaseSummary(this.SupplierRow, Purchasing.PopupTarget.Board);
                TSPopupContainer tsp = new TSPopupContainer(this.lnkBoard, ctlChild);
                Point point = this.lnkBoard.PointToScreen(this.Location);
                tsp.Show(new Point(point.X + lnkBoard.Width, point.Y));
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// 样式改动
        /// </summary>
        public void TSStyleChanged()
        {
            // The colour is read from the shared style on each call, so calling this again after
            // the style changes repaints the background.
            Color co = Styles.CustomStyle.ColorAppBack;
            this.BackColor = co;
        }
        /// <summary>
        /// 刷新
        /// </summary>
        /// <param name="row"></param>
        internal void LoadSupplier(DataRow row)
        {
            // TrimEnd with an empty array trims trailing white space, and DBNull gives an empty
            // string, so a missing or all-space name counts as blank; the links are then disabled
            // and the method returns before SupplierRow or any label changes, leaving the previous
            // supplier's text on screen.
            if (row["SupplierNCodeName"].ToString().TrimEnd(new char[] { }) == "")
            {
                lnkBoard.Enabled = false;
                lnkFitting.Enabled = false;
                lnkGlass.Enabled = false;
                lnkMeterial.Enabled = false;
                return;
            }
            lnkBoard.Enabled = true;
            lnkFitting.Enabled = true;
            lnkGlass.Enabled = true;
            lnkMeterial.Enabled = true;

            this.SupplierRow = row;
            lblSupplierName.Text = "供应商名称：" + (row["SupplierNCodeName"].ToString().TrimEnd(new char[] { }));
            lblAddress.Text = "供应商地址：" + (row["Address"].ToString().TrimEnd(new char[] { }));
            lblPhoneCall.Text = "联系电话：" + (row["MobilePhoneNo"].ToString().TrimEnd(new char[] { }));

            // Convert.ToDecimal throws on DBNull, so every count column must hold a value; the "0"
            // format shows a whole number, e.g. 12.6 becomes "13".
            lblTotalBillNum.Text = "采购单总数：" + Convert.ToDecimal(row["PurchaseBillNum"]).ToString("0") + "张";
            lblMeterialBillNum.Text = "型材采购单总数：" + Convert.ToDecimal(row["MeterialBillNum"]).ToString("0") + "张";
            lblBoardBillNum.Text = "板材采购单总数：" + Convert.ToDecimal(row["BoardBillNum"]).ToString("0") + "张";
            lblGlassBillNum.Text = "玻璃采购单总数：" + Convert.ToDecimal(row["GlassBillNum"]).ToString("0") + "张";
            lblFittingBillNum.Text = "配件采购单总数：" + Convert.ToDecimal(row["FittingBillNum"]).ToString("0") + "张";
        }
    }
}
