/*
 * Shows and saves a price breakdown for one invoice detail line. A left grid lists pricing lines
 * picked by seven checkboxes, a right grid holds manual add/minus lines, and three read-only boxes
 * show the order price, the add/minus sum and their total. The caller fills DicResult, the
 * template tables and the IDs before the form loads. Load_Me sets the checkboxes from saved or
 * template flags, then BindCalPrice and BindPriceEdit fill both grids and the boxes; checkbox
 * changes and cell edits recompute sums, and TextChanged keeps the total in step. btnGetPrice
 * writes the flags, replaces the stored detail rows through ExecuteSP calls and keeps the total in
 * SinglePrice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using ZalveZa.UIBase;
using ZalveZa.PageCommon;
using ZalveZa.UIControl;
using ZalveZa.Helper;
using CYSAREX.Data.Contants;
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;

namespace ZalveZa.CM
{
    public partial class frmProgramCal : UIPageBase
    {
        /// <summary>
        /// Used only as a schema by BindCalPrice, which clones its columns and none of its rows. It
        /// must hold ProductionPriceName, ProductionPriceType, ProductionPriceQty, ProductionPrice
        /// and ProductionAmount, or the row copies there fail.
        /// </summary>
        public DataTable GetDtProgramList { get; set; }
        /// <summary>
        /// Load_Me reads the seven pricing flags from its first row when it has any rows, and this
        /// takes priority over GetDtTempConfig.
        /// </summary>
        public DataTable GetDtTempPrice { get; set; }
        /// <summary>
        /// Its first row gives the fallback pricing flags in Load_Me and the unit prices and
        /// minimum areas that CalculatePrice reads; when it is null or empty those prices and
        /// minimums stay 0.
        /// </summary>
        public DataTable GetDtTempConfig { get; set; }
        /// <summary>
        /// Searched by GetResultPrice, first match wins, keyed on ProductionPriceType text "0" to
        /// "6"; CalculatePrice returns early with an empty grid when it has no rows.
        /// </summary>
        public DataTable GetDtResult { get; set; }
        public long GetItemNCodeID { get; set; }
        /// <summary>
        /// A value of 0 makes btnGetPrice return at once without saving; otherwise it becomes the
        /// key of the flag row that is saved.
        /// </summary>
        public long InvoiceDetailID { get; set; }
        /// <summary>
        /// The setter also chooses the column names kept in strPriceArea, strPriceAmount and
        /// strAddPriceArea. btnGetPrice reads and resets the backing field _bIsConfig directly, so
        /// that reset does not rerun this choice.
        /// </summary>
        public bool bIsConfig {
            get { return _bIsConfig; }
            set {
                _bIsConfig = value;
                // Example: setting true stores "ProductionPriceArea" here, and setting false
                // stores "ProductionPriceQty".
                strPriceArea = _bIsConfig ? "ProductionPriceArea" : "ProductionPriceQty";
                strPriceAmount = _bIsConfig ? "ProductionPriceAmount" : "ProductionPriceQty";
                strAddPriceArea = _bIsConfig ? "ProductionPriceArea" : "ProductionPriceQty";
            }
        }
        /// <summary>
        /// Links the saved flag row, the delete call and every detail row in btnGetPrice. When
        /// _bIsConfig is true, it is replaced by the value returned in the OUT table of the first
        /// save call.
        /// </summary>
        public long GetProductionPriceResultHeaderID { get; set; }
        /// <summary>
        /// These three read-only getters parse the boxes on each access with Convert.ToDecimal.
        /// Text such as "12.5" gives 12.5, but an empty or non-numeric box throws FormatException.
        /// </summary>
        public decimal GetOrderPrice { get { return Convert.ToDecimal(txtOrderPrice.Text); } }
        public decimal GetAddOrMinus { get { return Convert.ToDecimal(txtAddOrMinusPrice.Text); } }
        public decimal GetTotalPrice { get { return Convert.ToDecimal(txtTotalPrice.Text); } }
        /// <summary>
        /// Maps a price type to its result rows: keys 0 to 6 match the seven checkboxes in
        /// BindCalPrice, and key 99 holds the add/minus lines that BindPriceEdit loads. A missing
        /// key just adds no lines.
        /// </summary>
        public Dictionary<int, DataRow[]> DicResult { get; set; }
        /// <summary>
        /// 订单价格
        /// </summary>
        public decimal SinglePrice { get; set; }
        private string strPriceName = "";
        /// <summary>
        /// Chosen by the bIsConfig setter; the two other setter-driven names below follow the same
        /// true/false rule.
        /// </summary>
        private string strPriceArea = "";
        private string strPriceAmount = "";
        private string strAddPriceArea = "";
        private string strPrice = "";
        private string strAmount = "";
        private string strAddPriceName = "";
        private string strAddAmount = "";
        /// <summary>
        /// Backing field of bIsConfig. btnGetPrice branches on it and sets it to false after the
        /// header row has been created.
        /// </summary>
        private bool _bIsConfig;

        internal DataTable dtTable;

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public frmProgramCal()
        {
            mbIsPageReady = true;
            this.DialogSizeAuto = true;
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();

            this.PageTitle = "价格计算";

            #region 初始化数据列

            // Starts grdMain from an empty column set, so that the four columns built below are
            // its only columns.
            this.grdMain.Columns.Clear();

            // Each column binds by DataPropertyName to a DataTable column of the same name.
            // AutoGenerateColumns is off below, so table columns without a match here are not
            // shown.
            TSDataGridViewTextBoxColumn colProductionPriceName = new TSDataGridViewTextBoxColumn();
            colProductionPriceName.TSValueType = enTSTextBoxValueType.String;
            colProductionPriceName.HeaderText = "";
            colProductionPriceName.Name = "ProductionPriceName";
            colProductionPriceName.DataPropertyName = "ProductionPriceName";
            colProductionPriceName.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            colProductionPriceName.Width = 100;
            this.grdMain.Columns.Add(colProductionPriceName);

            TSDataGridViewTextBoxColumn colProductionPrice = new TSDataGridViewTextBoxColumn();
            colProductionPrice.TSValueType = enTSTextBoxValueType.Decimal;
            // "#0.####" drops trailing zeros and keeps up to four decimals: 3.5000 shows as "3.5",
            // 12.34567 as "12.3457" and 0 as "0".
            colProductionPrice.DefaultCellStyle.Format = "#0.####";
            colProductionPrice.HeaderText = "";
            colProductionPrice.Name = "ProductionPrice";
            colProductionPrice.DataPropertyName = "ProductionPrice";
            colProductionPrice.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            colProductionPrice.Width = 100;
            this.grdMain.Columns.Add(colProductionPrice);

            TSDataGridViewTextBoxColumn colProductionPriceQty = new TSDataGridViewTextBoxColumn();
            colProductionPriceQty.TSValueType = enTSTextBoxValueType.Decimal;
            colProductionPriceQty.DefaultCellStyle.Format = "#0.####";
            colProductionPriceQty.HeaderText = "";
            colProductionPriceQty.Name = "ProductionPriceQty";
            colProductionPriceQty.DataPropertyName = "ProductionPriceQty";
            colProductionPriceQty.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            colProductionPriceQty.Width = 100;
            this.grdMain.Columns.Add(colProductionPriceQty);

            TSDataGridViewTextBoxColumn colProductionPriceTotal = new TSDataGridViewTextBoxColumn();
            colProductionPriceTotal.TSValueType = enTSTextBoxValueType.Decimal;
            colProductionPriceTotal.DefaultCellStyle.Format = "#0.####";
            colProductionPriceTotal.HeaderText = "";
            colProductionPriceTotal.Name = "ProductionAmount";
            colProductionPriceTotal.DataPropertyName = "ProductionAmount";
            colProductionPriceTotal.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            colProductionPriceTotal.Width = 100;
            this.grdMain.Columns.Add(colProductionPriceTotal);

            // These settings run after InitializeComponent, so they override the designer's
            // ReadOnly = true and AllowUserToDeleteRows = false for grdMain.
            this.grdMain.ReadOnly = false;
            this.grdMain.AutoGenerateColumns = false;
            // Keeps the new-row placeholder at the bottom of the edit grid; CellContentClick and
            // BindPriceEdit also add blank rows of their own for new input.
            this.grdMain.AllowUserToAddRows = true;
            this.grdMain.AllowUserToDeleteRows = true;

            this.grdCalPrice.Columns.Clear();

            // New column objects are needed for the second grid because a DataGridViewColumn can
            // belong to only one grid at a time; only the variables are reused.
            colProductionPriceName = new TSDataGridViewTextBoxColumn();
            colProductionPriceName.TSValueType = enTSTextBoxValueType.String;
            colProductionPriceName.HeaderText = "";
            colProductionPriceName.Name = "ProductionPriceName";
            colProductionPriceName.DataPropertyName = "ProductionPriceName";
            colProductionPriceName.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            colProductionPriceName.Width = 100;
            this.grdCalPrice.Columns.Add(colProductionPriceName);

            colProductionPriceQty = new TSDataGridViewTextBoxColumn();
            colProductionPriceQty.TSValueType = enTSTextBoxValueType.String;
            colProductionPriceQty.DefaultCellStyle.Format = "#0.####";
            colProductionPriceQty.HeaderText = "";
            colProductionPriceQty.Name = "ProductionPriceQty";
            colProductionPriceQty.DataPropertyName = "ProductionPriceQty";
            colProductionPriceQty.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            colProductionPriceQty.Width = 100;
            this.grdCalPrice.Columns.Add(colProductionPriceQty);

            // The calculation grid reads left to right as name, quantity, unit, "×", price, "="
            // and amount. BindCalPrice fills the UOM, Multi and Equals columns with fixed text.
            TSDataGridViewTextBoxColumn colUOM = new TSDataGridViewTextBoxColumn();
            colUOM.TSValueType = enTSTextBoxValueType.String;
            colUOM.HeaderText = "";
            colUOM.Name = "UOM";
            colUOM.DataPropertyName = "UOM";
            colUOM.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            colUOM.Width = 40;
            this.grdCalPrice.Columns.Add(colUOM);

            TSDataGridViewTextBoxColumn colMulti = new TSDataGridViewTextBoxColumn();
            colMulti.TSValueType = enTSTextBoxValueType.String;
            colMulti.HeaderText = "";
            colMulti.Name = "Multi";
            colMulti.DataPropertyName = "Multi";
            colMulti.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            // Multi and Equals hold only the fixed symbols, so they are read-only even though the
            // grid itself is editable.
            colMulti.ReadOnly = true;
            colMulti.Width = 40;
            this.grdCalPrice.Columns.Add(colMulti);

            colProductionPrice = new TSDataGridViewTextBoxColumn();
            colProductionPrice.TSValueType = enTSTextBoxValueType.String;
            colProductionPrice.DefaultCellStyle.Format = "#0.####";
            colProductionPrice.HeaderText = "";
            colProductionPrice.Name = "ProductionPrice";
            colProductionPrice.DataPropertyName = "ProductionPrice";
            colProductionPrice.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            colProductionPrice.Width = 100;
            this.grdCalPrice.Columns.Add(colProductionPrice);

            TSDataGridViewTextBoxColumn colEquals = new TSDataGridViewTextBoxColumn();
            colEquals.TSValueType = enTSTextBoxValueType.String;
            colEquals.HeaderText = "";
            colEquals.Name = "Equals";
            colEquals.DataPropertyName = "Equals";
            colEquals.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            colEquals.ReadOnly = true;
            colEquals.Width = 40;
            this.grdCalPrice.Columns.Add(colEquals);

            colProductionPriceTotal = new TSDataGridViewTextBoxColumn();
            colProductionPriceTotal.TSValueType = enTSTextBoxValueType.String;
            colProductionPriceTotal.DefaultCellStyle.Format = "#0.####";
            colProductionPriceTotal.HeaderText = "";
            colProductionPriceTotal.Name = "ProductionAmount";
            colProductionPriceTotal.DataPropertyName = "ProductionAmount";
            colProductionPriceTotal.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            colProductionPriceTotal.Width = 100;
            this.grdCalPrice.Columns.Add(colProductionPriceTotal);

            this.grdCalPrice.ReadOnly = false;
            this.grdCalPrice.AutoGenerateColumns = false;
            // Rows of the calculation grid come only from BindCalPrice, so users cannot add or
            // delete rows here.
            this.grdCalPrice.AllowUserToAddRows = false;
            this.grdCalPrice.AllowUserToDeleteRows = false;
            #endregion

            //数据载入后的响应事件
            this.Load += new EventHandler(Load_Me);

            // All seven pricing checkboxes share one handler, so toggling any of them rebuilds the
            // whole calculation grid from DicResult.
            this.chkTotalAreaMultiPrice.CheckedChanged += new EventHandler(chkPrice_CheckedChanged);
            this.chkAutoFanMultiSingle.CheckedChanged += new EventHandler(chkPrice_CheckedChanged);
            this.chkSingleAutoFanMultiSingle.CheckedChanged += new EventHandler(chkPrice_CheckedChanged);
            this.chkAutoFanTotalPriceMultiAuto.CheckedChanged += new EventHandler(chkPrice_CheckedChanged);
            this.chkConfirmFanMultiSingle.CheckedChanged += new EventHandler(chkPrice_CheckedChanged);
            this.chkSingleConfirmFanMultiSingle.CheckedChanged += new EventHandler(chkPrice_CheckedChanged);
            this.chkConfirmFanTotalPriceMultiConfirm.CheckedChanged += new EventHandler(chkPrice_CheckedChanged);

            // A change in either price box recomputes txtTotalPrice. BindCalPrice and
            // BindPriceEdit therefore update the total just by writing these boxes.
            this.txtOrderPrice.TextChanged += new EventHandler(txtOrderPrice_TextChanged);
            this.txtAddOrMinusPrice.TextChanged += new EventHandler(txtAddOrMinusPrice_TextChanged);

            // Both grids recompute amounts and sums on cell edits. Each handler detaches itself
            // while it writes cells, so its own writes do not re-enter it.
            this.grdCalPrice.CellValueChanged += new DataGridViewCellEventHandler(grdCalPrice_CellValueChanged);
            this.grdMain.CellValueChanged += new DataGridViewCellEventHandler(grdMain_CellValueChanged);
        }
        #endregion

        #region 数据载入事件
        /// <summary>
        /// 数据载入事件,数据显示内部实现方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Load_Me(object sender, EventArgs e)
        {
            try
            {
                #region 根据配置信息约束初始状态

                // Flag source priority: the saved price row first, then the template config, then
                // a default of total area only. Setting Checked fires chkPrice_CheckedChanged for
                // each box whose value changes, so BindCalPrice can already run several times
                // here.
                if (GetDtTempPrice != null && GetDtTempPrice.Rows.Count > 0)
                {
                    DataRow dr = GetDtTempPrice.Rows[0];
                    // Convert.ToBoolean accepts bool or bit values from the row; a DBNull flag
                    // throws and lands in the catch below.
                    chkTotalAreaMultiPrice.Checked = Convert.ToBoolean(dr["IsUseTotalAreaMLYAreaPrice"]);
                    chkAutoFanMultiSingle.Checked = Convert.ToBoolean(dr["IsUseActiveFanQtyMLYSingleFanPrice"]);
                    chkSingleAutoFanMultiSingle.Checked = Convert.ToBoolean(dr["IsUseActiveFanAreaMLYAreaPrice"]);
                    chkAutoFanTotalPriceMultiAuto.Checked = Convert.ToBoolean(dr["IsUseActiveAreaMLYAreaPrice"]);
                    chkConfirmFanMultiSingle.Checked = Convert.ToBoolean(dr["IsUseFixedFanMLYFanPrice"]);
                    chkSingleConfirmFanMultiSingle.Checked = Convert.ToBoolean(dr["IsUseFixedFanAreaMLYAreaPrice"]);
                    chkConfirmFanTotalPriceMultiConfirm.Checked = Convert.ToBoolean(dr["IsUseFixedAreaMLYAreaPrice"]);
                }
                else if (GetDtTempConfig != null && GetDtTempConfig.Rows.Count > 0)
                {
                    DataRow dr = GetDtTempConfig.Rows[0];
                    chkTotalAreaMultiPrice.Checked = Convert.ToBoolean(dr["IsUseTotalAreaMLYAreaPrice"]);
                    chkAutoFanMultiSingle.Checked = Convert.ToBoolean(dr["IsUseActiveFanQtyMLYSingleFanPrice"]);
                    chkSingleAutoFanMultiSingle.Checked = Convert.ToBoolean(dr["IsUseActiveFanAreaMLYAreaPrice"]);
                    chkAutoFanTotalPriceMultiAuto.Checked = Convert.ToBoolean(dr["IsUseActiveAreaMLYAreaPrice"]);
                    chkConfirmFanMultiSingle.Checked = Convert.ToBoolean(dr["IsUseFixedFanMLYFanPrice"]);
                    chkSingleConfirmFanMultiSingle.Checked = Convert.ToBoolean(dr["IsUseFixedFanAreaMLYAreaPrice"]);
                    chkConfirmFanTotalPriceMultiConfirm.Checked = Convert.ToBoolean(dr["IsUseFixedAreaMLYAreaPrice"]);
                }
                else
                {
                    // With no saved or template flags, only the total-area option is on, so just
                    // the DicResult[0] lines are shown.
                    chkTotalAreaMultiPrice.Checked = true;
                }
                #endregion

                // Called explicitly because the flag assignments above fire no event when a box
                // already had the target value, for example when every flag is false.
                BindCalPrice();
                // Fills the add/minus grid and txtAddOrMinusPrice. Until both binds have run, the
                // sum on the next line has no valid text to parse.
                BindPriceEdit();

                // Example: an order price of "300" and an add/minus of "-20" give "280".
                // decimal.Parse throws on empty text, and the catch below shows the full
                // exception.
                txtTotalPrice.Text = (decimal.Parse(txtOrderPrice.Text) + decimal.Parse(txtAddOrMinusPrice.Text)).ToString();
            }
            catch (Exception ex)
            {
                WinFunction.ShowErrorMessage(ex.ToString());
            }
        }
        #endregion

        #region 计价方式选择事件
        /// <summary>
        /// Rebuilds the lines with CalculatePrice when there are result rows. If no line came out,
        /// the order price box is cleared; CalculatePrice leaves grdCalPrice with no DataSource in
        /// that case, so the row count is 0. The six handlers that follow repeat this for the other
        /// checkboxes.
        /// </summary>
        private void chkConfirmFanTotalPriceMultiConfirm_CheckedChanged(object sender, EventArgs e)
        {
            if (GetDtResult.Rows.Count > 0)
            {
                CalculatePrice();
                if (grdCalPrice.Rows.Count < 1)
                {
                    txtOrderPrice.Text = "";
                }
            }
        }

        private void chkSingleConfirmFanMultiSingle_CheckedChanged(object sender, EventArgs e)
        {
            if (GetDtResult.Rows.Count > 0)
            {
                CalculatePrice();
                if (grdCalPrice.Rows.Count < 1)
                {
                    txtOrderPrice.Text = "";
                }
            }
        }

        private void chkConfirmFanMultiSingle_CheckedChanged(object sender, EventArgs e)
        {
            if (GetDtResult.Rows.Count > 0)
            {
                CalculatePrice();
                if (grdCalPrice.Rows.Count < 1)
                {
                    txtOrderPrice.Text = "";
                }
            }
        }

        private void chkAutoFanTotalPriceMultiAuto_CheckedChanged(object sender, EventArgs e)
        {
            if (GetDtResult.Rows.Count > 0)
            {
                CalculatePrice();
                if (grdCalPrice.Rows.Count < 1)
                {
                    txtOrderPrice.Text = "";
                }
            }
        }

        private void chkSingleAutoFanMultiSingle_CheckedChanged(object sender, EventArgs e)
        {
            if (GetDtResult.Rows.Count > 0)
            {
                CalculatePrice();
                if (grdCalPrice.Rows.Count < 1)
                {
                    txtOrderPrice.Text = "";
                }
            }
        }

        private void chkAutoFanMultiSingle_CheckedChanged(object sender, EventArgs e)
        {
            if (GetDtResult.Rows.Count > 0)
            {
                CalculatePrice();
                if (grdCalPrice.Rows.Count < 1)
                {
                    txtOrderPrice.Text = "";
                }
            }
        }

        private void chkTotalAreaMultiPrice_CheckedChanged(object sender, EventArgs e)
        {
            if (GetDtResult.Rows.Count > 0)
            {
                CalculatePrice();
                if (grdCalPrice.Rows.Count < 1)
                {
                    txtOrderPrice.Text = "";
                }
            }
        }

        /// <summary>
        /// The handler shared by all seven checkboxes. BindCalPrice recomputes the lines and
        /// txtOrderPrice, and errors go to DealWithError so that a failed rebind does not stop the
        /// checkbox change.
        /// </summary>
        private void chkPrice_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                BindCalPrice();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion

        #region 价格计算
        /// <summary>
        /// 根据配置计算加工价格
        /// </summary>
        private void CalculatePrice()
        {
            try
            {
                // Unbinding first means that the grid stays empty when no line is produced,
                // because the table is bound again only when it has rows.
                grdCalPrice.DataSource = null;
                decimal dTotal = 0;
                if (GetDtResult.Rows.Count <= 0)
                {
                    return;
                }

                // This table uses ProductionPriceArea / ProductionPriceAmount /
                // ProductionPriceTotal names, and its total column is text. Lines are added in the
                // fixed order 0 to 6, one block per checked box.
                DataTable dt = new DataTable();
                dt.Columns.Add("ProductionPriceName", typeof(string));
                dt.Columns.Add("ProductionPriceArea", typeof(decimal));
                dt.Columns.Add("Multi", typeof(string));
                dt.Columns.Add("ProductionPriceAmount", typeof(decimal));
                dt.Columns.Add("Equals", typeof(string));
                dt.Columns.Add("ProductionPriceTotal", typeof(string));
                dt.Columns.Add("ProductionPriceType", typeof(int));

                string strName;
                decimal dQty;
                bool bExist;
                DataRow dr;

                //总面积
                if (chkTotalAreaMultiPrice.Checked && GetDtResult != null)
                {
                    // Without a template row the unit price and the minimum stay 0, so a found
                    // line is still added but costs 0.
                    decimal dPrice = 0;
                    decimal dMin = 0;
                    if (GetDtTempConfig != null && GetDtTempConfig.Rows.Count > 0)
                    {
                        dPrice = Convert.ToDecimal(GetDtTempConfig.Rows[0]["TotalAreaPrice"]);
                        dMin = Convert.ToDecimal(GetDtTempConfig.Rows[0]["MinTotalArea"]);
                    }
                    // Type 0 is the total-area line. When GetDtResult has no row of that type,
                    // bExist is false and no line is added.
                    GetResultPrice("0", out strName, out dQty, out bExist);
                    if (bExist)
                    {
                        // The minimum area is a floor. Example: a quantity of 1.2 with a minimum
                        // of 1.5 gives an area of 1.5, and at a unit price of 200 the line is
                        // 300.0000; a quantity of 2 gives 400.0000.
                        decimal dArea = dQty < dMin ? dMin : dQty;
                        dr = dt.NewRow();
                        dr["ProductionPriceName"] = strName;
                        // The text "0.0000" form is turned back into a decimal by the decimal
                        // column, while the total column keeps it as text.
                        dr["ProductionPriceArea"] = dArea.ToString("0.0000");
                        dr["Multi"] = "×";
                        dr["ProductionPriceAmount"] = dPrice.ToString("0.0000");
                        dr["Equals"] = "=";
                        dr["ProductionPriceTotal"] = (dArea * dPrice).ToString("0.0000");
                        dr["ProductionPriceType"] = 0;
                        // The running total adds the unrounded product; only the text shown is cut
                        // to four decimals.
                        dTotal += dArea * dPrice;
                        dt.Rows.Add(dr);
                    }
                }

                //活动扇数量
                if (chkAutoFanMultiSingle.Checked && GetDtResult != null)
                {
                    // Lines counted by pieces (types 1 and 4) have no minimum; quantity times unit
                    // price is used as it is.
                    decimal dPrice = 0;
                    if (GetDtTempConfig != null && GetDtTempConfig.Rows.Count > 0)
                    {
                        dPrice = Convert.ToDecimal(GetDtTempConfig.Rows[0]["SingleFanPrice"]);
                    }
                    GetResultPrice("1", out strName, out dQty, out bExist);
                    if (bExist)
                    {
                        dr = dt.NewRow();
                        dr["ProductionPriceName"] = strName;
                        dr["ProductionPriceArea"] = dQty.ToString("0.0000");
                        dr["Multi"] = "×";
                        dr["ProductionPriceAmount"] = dPrice.ToString("0.0000");
                        dr["Equals"] = "=";
                        dr["ProductionPriceTotal"] = (dQty * dPrice).ToString("0.0000");
                        dr["ProductionPriceType"] = 1;
                        dTotal += dQty * dPrice;
                        dt.Rows.Add(dr);
                    }
                }

                //单活动扇面积
                if (chkSingleAutoFanMultiSingle.Checked && GetDtTempConfig != null && GetDtResult != null)
                {
                    decimal dPrice = 0;
                    decimal dMin = 0;
                    if (GetDtTempConfig != null && GetDtTempConfig.Rows.Count > 0)
                    {
                        dPrice = Convert.ToDecimal(GetDtTempConfig.Rows[0]["SingleActiveFanAreaPrice"]);
                        dMin = Convert.ToDecimal(GetDtTempConfig.Rows[0]["MinSingleActiveFanArea"]);
                    }
                    // The loop runs once per result row of type 2 and adds a line each time the
                    // lookup finds one.
                    int iCount = GetDtResult.Rows.Count;
                    for (int i = 0; i < iCount; i++)
                    {
                        if (GetDtResult.Rows[i]["ProductionPriceType"].ToString().Trim() != "2")
                        {
                            continue;
                        }
                        GetResultPrice("2", out strName, out dQty, out bExist);
                        if (bExist)
                        {
                            decimal dArea = dQty < dMin ? dMin : dQty;
                            dr = dt.NewRow();
                            dr["ProductionPriceName"] = strName;
                            dr["ProductionPriceArea"] = dArea.ToString("0.0000");
                            dr["Multi"] = "×";
                            dr["ProductionPriceAmount"] = dPrice.ToString("0.0000");
                            dr["Equals"] = "=";
                            dr["ProductionPriceTotal"] = (dArea * dPrice).ToString("0.0000");
                            dr["ProductionPriceType"] = 2;
                            dTotal += dArea * dPrice;
                            dt.Rows.Add(dr);
                        }
                    }
                }

                //活动扇总面积
                if (chkAutoFanTotalPriceMultiAuto.Checked && GetDtTempConfig != null && GetDtResult != null)
                {
                    decimal dPrice = 0;
                    decimal dMin = 0;
                    if (GetDtTempConfig != null && GetDtTempConfig.Rows.Count > 0)
                    {
                        dPrice = Convert.ToDecimal(GetDtTempConfig.Rows[0]["TotalActiveFanAreaPrice"]);
                        dMin = Convert.ToDecimal(GetDtTempConfig.Rows[0]["MinTotalActiveFanArea"]);
                    }
                    GetResultPrice("3", out strName, out dQty, out bExist);
                    if (bExist)
                    {
                        decimal dArea = dQty < dMin ? dMin : dQty;
                        dr = dt.NewRow();
                        dr["ProductionPriceName"] = strName;
                        dr["ProductionPriceArea"] = dArea.ToString("0.0000");
                        dr["Multi"] = "×";
                        dr["ProductionPriceAmount"] = dPrice.ToString("0.0000");
                        dr["Equals"] = "=";
                        dr["ProductionPriceTotal"] = (dArea * dPrice).ToString("0.0000");
                        dr["ProductionPriceType"] = 3;
                        dTotal += dArea * dPrice;
                        dt.Rows.Add(dr);
                    }
                }

                //固定扇数量
                if (chkConfirmFanMultiSingle.Checked && GetDtTempConfig != null && GetDtResult != null)
                {
                    decimal dPrice = 0;
                    if (GetDtTempConfig != null && GetDtTempConfig.Rows.Count > 0)
                    {
                        dPrice = Convert.ToDecimal(GetDtTempConfig.Rows[0]["SingleFixedFanPrice"]);
                    }
                    GetResultPrice("4", out strName, out dQty, out bExist);
                    if (bExist)
                    {
                        dr = dt.NewRow();
                        dr["ProductionPriceName"] = strName;
                        dr["ProductionPriceArea"] = dQty.ToString("0.0000");
                        dr["Multi"] = "×";
                        dr["ProductionPriceAmount"] = dPrice.ToString("0.0000");
                        dr["Equals"] = "=";
                        dr["ProductionPriceTotal"] = (dQty * dPrice).ToString("0.0000");
                        dr["ProductionPriceType"] = 4;
                        dTotal += dQty * dPrice;
                        dt.Rows.Add(dr);
                    }
                }

                //单固定扇面积
                if (chkSingleConfirmFanMultiSingle.Checked && GetDtTempConfig != null && GetDtResult != null)
                {
                    decimal dPrice = 0;
                    decimal dMin = 0;
                    if (GetDtTempConfig != null && GetDtTempConfig.Rows.Count > 0)
                    {
                        dPrice = Convert.ToDecimal(GetDtTempConfig.Rows[0]["SingleFixedFanAreaPrice"]);
                        dMin = Convert.ToDecimal(GetDtTempConfig.Rows[0]["MinSingleFixedFanArea"]);
                    }
                    // The same per-row loop as type 2, here for type 5 with its own minimum area
                    // and unit price.
                    int iCount = GetDtResult.Rows.Count;
                    for (int i = 0; i < iCount; i++)
                    {
                        if (GetDtResult.Rows[i]["ProductionPriceType"].ToString().Trim() != "5")
                        {
                            continue;
                        }
                        GetResultPrice("5", out strName, out dQty, out bExist);
                        if (bExist)
                        {
                            decimal dArea = dQty < dMin ? dMin : dQty;
                            dr = dt.NewRow();
                            dr["ProductionPriceName"] = strName;
                            dr["ProductionPriceArea"] = dArea.ToString("0.0000");
                            dr["Multi"] = "×";
                            dr["ProductionPriceAmount"] = dPrice.ToString("0.0000");
                            dr["Equals"] = "=";
                            dr["ProductionPriceTotal"] = (dArea * dPrice).ToString("0.0000");
                            dr["ProductionPriceType"] = 5;
                            dTotal += dArea * dPrice;
                            dt.Rows.Add(dr);
                        }
                    }
                }

                //固定扇总面积
                if (chkConfirmFanTotalPriceMultiConfirm.Checked && GetDtTempConfig != null && GetDtResult != null)
                {
                    decimal dPrice = 0;
                    decimal dMin = 0;
                    if (GetDtTempConfig != null && GetDtTempConfig.Rows.Count > 0)
                    {
                        dPrice = Convert.ToDecimal(GetDtTempConfig.Rows[0]["TotalFixedFanAreaPrice"]);
                        dMin = Convert.ToDecimal(GetDtTempConfig.Rows[0]["MinTotalFixedFanArea"]);
                    }
                    GetResultPrice("6", out strName, out dQty, out bExist);
                    if (bExist)
                    {
                        decimal dArea = dQty < dMin ? dMin : dQty;
                        dr = dt.NewRow();
                        dr["ProductionPriceName"] = strName;
                        dr["ProductionPriceArea"] = dArea.ToString("0.0000");
                        dr["Multi"] = "×";
                        dr["ProductionPriceAmount"] = dPrice.ToString("0.0000");
                        dr["Equals"] = "=";
                        dr["ProductionPriceTotal"] = (dArea * dPrice).ToString("0.0000");
                        dr["ProductionPriceType"] = 6;
                        dTotal += dArea * dPrice;
                        dt.Rows.Add(dr);
                    }
                }

                // With no lines the grid stays unbound and txtOrderPrice keeps its previous text;
                // the calling handlers clear it in that case.
                if (dt.Rows.Count > 0)
                {
                    grdCalPrice.DataSource = dt.DefaultView;
                    // Writing the box fires txtOrderPrice_TextChanged, which recomputes
                    // txtTotalPrice.
                    txtOrderPrice.Text = dTotal.ToString("0.0000");
                }
            }
            catch (Exception ex)
            {
                // Failures are shown with their stack trace and leave the grid in whatever state
                // it had reached.
                WinFunction.ShowErrorMessage(ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// 取计算结果中指定类型的名称和数量
        /// </summary>
        private void GetResultPrice(string strPriceType, out string strName, out decimal dQty, out bool bExist)
        {
            // Defaults for "not found": empty name, quantity 0 and bExist false, so callers must
            // check bExist before using the others.
            strName = "";
            dQty = 0;
            bExist = false;
            // Compares the column as text, so a type stored as the number 2 matches "2". It
            // returns on the first match, so later rows of the same type are never read here.
            foreach (DataRow dr in GetDtResult.Rows)
            {
                if (dr["ProductionPriceType"].ToString() == strPriceType)
                {
                    bExist = true;
                    strName = dr["ProductionPriceName"].ToString().Trim();
                    // Convert.ToDecimal throws on a DBNull quantity; the caller's catch handles
                    // that.
                    dQty = Convert.ToDecimal(dr["ProductionPriceQty"]);
                    return;
                }
            }
        }
        #endregion

        #region 价格显示
        private void txtOrderPrice_TextChanged(object sender, EventArgs e)
        {
            if (txtAddOrMinusPrice.Text == "")
            {
                txtAddOrMinusPrice.Text = "";
            }
            // Total = add/minus + order price. Example: "-20" and "300.5" give "280.5". There is
            // no try here, so a FormatException from an empty or non-numeric box escapes this
            // handler.
            txtTotalPrice.Text = (Convert.ToDecimal(txtAddOrMinusPrice.Text) + Convert.ToDecimal(txtOrderPrice.Text)).ToString("#0.####");
        }

        private void txtAddOrMinusPrice_TextChanged(object sender, EventArgs e)
        {
            if (txtOrderPrice.Text == "")
            {
                txtOrderPrice.Text = "";
            }
            // The mirror handler for the add/minus box, with the same sum and the same failure on
            // empty text.
            txtTotalPrice.Text = (Convert.ToDecimal(txtAddOrMinusPrice.Text) + Convert.ToDecimal(txtOrderPrice.Text)).ToString("#0.####");
        }

        private void grdCalPrice_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Negative indices mean header cells, which hold no value to recompute.
                if (e.ColumnIndex > -1 && e.RowIndex > -1)
                {
                    // Detached so that the ProductionAmount write below does not raise this event
                    // again and recurse.
                    grdCalPrice.CellValueChanged -= new DataGridViewCellEventHandler(grdCalPrice_CellValueChanged);

                    // The line amount is recomputed when either quantity or price has text.
                    // Example: price 25 and quantity 4 give "100". Both are converted, so a blank
                    // partner cell makes Convert.ToDecimal throw and DealWithError reports it.
                    if (grdCalPrice["ProductionPriceQty", e.RowIndex].Value.ToString() != ""
                        || grdCalPrice["ProductionPrice", e.RowIndex].Value.ToString() != "")
                    {
                        decimal dPrice = Convert.ToDecimal(grdCalPrice["ProductionPrice", e.RowIndex].Value);
                        decimal dQty = Convert.ToDecimal(grdCalPrice["ProductionPriceQty", e.RowIndex].Value);
                        grdCalPrice["ProductionAmount", e.RowIndex].Value = (dPrice * dQty).ToString("#0.####");
                    }

                    if (grdCalPrice["ProductionAmount", e.RowIndex].Value.ToString() != "")
                    {
                        decimal dTotal = 0;
                        // The order price is rebuilt by summing ProductionAmount over every row of
                        // the bound table, not just the edited row; a DBNull amount in any row
                        // throws.
                        DataTable dt = ((DataView)grdCalPrice.DataSource).Table;
                        int iCount = dt.Rows.Count;
                        for (int i = 0; i < iCount; i++)
                        {
                            dTotal += Convert.ToDecimal(dt.Rows[i]["ProductionAmount"]);
                        }
                        // Writing the box fires its TextChanged handler, which brings
                        // txtTotalPrice up to date.
                        txtOrderPrice.Text = dTotal.ToString("#0.####");
                    }

                    grdCalPrice.CellValueChanged += new DataGridViewCellEventHandler(grdCalPrice_CellValueChanged);
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void grdMain_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.ColumnIndex > -1 && e.RowIndex > -1)
                {
                    // Typing a name into the last row appends a blank row, so that a new entry
                    // line is always at the bottom. AcceptChanges marks the rows Unchanged, which
                    // btnGetPrice does not rely on beyond skipping Deleted rows.
                    if (grdMain.Columns[e.ColumnIndex].DataPropertyName == "ProductionPriceName")
                    {
                        DataTable dt = ((DataView)grdMain.DataSource).Table;
                        if (e.RowIndex == dt.Rows.Count - 1)
                        {
                            DataRow dr = dt.NewRow();
                            dt.Rows.Add(dr);
                            dt.AcceptChanges();
                        }
                    }
                    else
                    {
                        // The amount is computed only when both quantity and price hold values.
                        // The early returns happen before the handler is detached, so it stays
                        // attached.
                        if (grdMain["ProductionPriceQty", e.RowIndex].Value == DBNull.Value
                            || grdMain["ProductionPriceQty", e.RowIndex].Value == "")
                        {
                            return;
                        }
                        if (grdMain["ProductionPrice", e.RowIndex].Value == DBNull.Value
                            || grdMain["ProductionPrice", e.RowIndex].Value == "")
                        {
                            return;
                        }

                        grdMain.CellValueChanged -= new DataGridViewCellEventHandler(grdMain_CellValueChanged);

                        decimal dQty = Convert.ToDecimal(grdMain["ProductionPriceQty", e.RowIndex].Value);
                        decimal dPrice = Convert.ToDecimal(grdMain["ProductionPrice", e.RowIndex].Value);
                        // The amount cell gets the raw decimal product. Example: quantity 2 and
                        // price -15 give -30, which lowers the total.
                        grdMain["ProductionAmount", e.RowIndex].Value = dQty * dPrice;

                        if (grdMain["ProductionAmount", e.RowIndex].Value.ToString() != "")
                        {
                            decimal dTotal = 0;
                            // The add/minus sum runs over every table row but skips rows whose
                            // quantity is DBNull, so blank entry rows do not break the conversion.
                            int iCount = ((DataView)grdMain.DataSource).Table.Rows.Count;
                            for (int i = 0; i < iCount; i++)
                            {
                                if (grdMain["ProductionPriceQty", i].Value != DBNull.Value)
                                {
                                    dTotal += Convert.ToDecimal(grdMain["ProductionAmount", i].Value);
                                }
                            }
                            // Writing this box fires txtAddOrMinusPrice_TextChanged, which updates
                            // txtTotalPrice.
                            txtAddOrMinusPrice.Text = dTotal.ToString("#0.####");
                        }
                    }

                    grdMain.CellValueChanged += new DataGridViewCellEventHandler(grdMain_CellValueChanged);
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void grdMain_KeyDown(object sender, KeyEventArgs e)
        {
            // Runs on every key press: Delete removes the current row first, then the add/minus
            // sum is rebuilt for any key.
            int iRow = grdMain.CurrentCell.RowIndex;
            if (e.KeyCode == Keys.Delete)
            {
                grdMain.DeleteRow(iRow);
            }

            decimal dAmount = 0;
            // The filter keeps only rows whose ProductionAmount is not null, so blank rows add
            // nothing.
            DataRow[] drs = ((DataView)grdMain.DataSource).Table.Select("ProductionAmount is not null");
            for (int i = 0; i < drs.Length; i++)
            {
                DataRow dr = drs[i];
                // In config mode the sum reads ProductionAddAmount instead of ProductionAmount;
                // that column has to exist in the bound table.
                dAmount += bIsConfig ? Convert.ToDecimal(dr["ProductionAddAmount"]) : Convert.ToDecimal(dr["ProductionAmount"]);
            }
            // Example: amounts of 50 and -20 give "30.0000". Writing the box refreshes the total
            // through its TextChanged handler.
            txtAddOrMinusPrice.Text = dAmount.ToString("0.0000");
        }

        private void grdMain_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only a click on the last row can add a new row.
            if (e.RowIndex != grdMain.Rows.Count - 1)
            {
                return;
            }

            if (bIsConfig)
            {
                // A new blank row is added only when the last row has a name and non-zero price,
                // quantity and amount; a zero in any of these, or a blank value that fails to
                // convert, blocks it.
                if (grdMain["ProductionAddPriceName", e.RowIndex].Value.ToString() != ""
                    && Convert.ToDecimal(grdMain["ProductionAddPrice", e.RowIndex].Value) != 0
                    && Convert.ToDecimal(grdMain["ProductionAddPriceQty", e.RowIndex].Value) != 0
                    && Convert.ToDecimal(grdMain["ProductionAddAmount", e.RowIndex].Value) != 0)
                {
                    DataTable dt = ((DataView)grdMain.DataSource).Table;
                    DataRow dr = dt.NewRow();
                    dr["ProductionAddPriceName"] = "";
                    // The zero values are stored as "0.0000" text, which the table converts to its
                    // column types.
                    dr["ProductionAddPrice"] = Convert.ToDecimal("0").ToString("0.0000");
                    dr["ProductionAddPriceQty"] = Convert.ToDecimal("0").ToString("0.0000");
                    dr["ProductionAddAmount"] = Convert.ToDecimal("0").ToString("0.0000");
                    dt.Rows.Add(dr);
                    // Rebinding the DataSource makes the grid show the row that was just added.
                    grdMain.DataSource = dt.DefaultView;
                }
            }
            else
            {
                // The non-config path repeats the same rule on the ProductionPrice* columns that
                // BindPriceEdit creates.
                if (grdMain["ProductionPriceName", e.RowIndex].Value.ToString() != ""
                    && Convert.ToDecimal(grdMain["ProductionPrice", e.RowIndex].Value) != 0
                    && Convert.ToDecimal(grdMain["ProductionPriceQty", e.RowIndex].Value) != 0
                    && Convert.ToDecimal(grdMain["ProductionAmount", e.RowIndex].Value) != 0)
                {
                    DataTable dt = ((DataView)grdMain.DataSource).Table;
                    DataRow dr = dt.NewRow();
                    dr["ProductionPriceName"] = "";
                    dr["ProductionPrice"] = Convert.ToDecimal("0").ToString("0.0000");
                    dr["ProductionPriceQty"] = Convert.ToDecimal("0").ToString("0.0000");
                    dr["ProductionAmount"] = Convert.ToDecimal("0").ToString("0.0000");
                    dt.Rows.Add(dr);
                    grdMain.DataSource = dt.DefaultView;
                }
            }
        }

        /// <summary>
        /// 按选择的计价方式显示价格明细
        /// </summary>
        private void BindCalPrice()
        {
            // Clone copies only the schema, so earlier lines are dropped and the table is rebuilt
            // from DicResult and the checkboxes on each call.
            DataTable dtCal = GetDtProgramList.Clone();
            // The display columns are added only when missing, because the schema may already
            // contain them.
            if (!dtCal.Columns.Contains("Multi"))
            {
                dtCal.Columns.Add("Multi", typeof(string));
            }
            if (!dtCal.Columns.Contains("Equals"))
            {
                dtCal.Columns.Add("Equals", typeof(string));
            }
            if (!dtCal.Columns.Contains("UOM"))
            {
                dtCal.Columns.Add("UOM", typeof(string));
            }

            DataRow dr;
            DataRow[] drs;
            // The order price is the sum of the stored amounts of the copied lines. The amounts
            // are not recomputed from quantity and price here.
            decimal dTotal = 0;

            //总面积
            if (chkTotalAreaMultiPrice.Checked && DicResult.ContainsKey(0))
            {
                drs = DicResult[0];
                for (int i = 0; i < drs.Length; i++)
                {
                    DataRow drItem = drs[i];
                    dr = dtCal.NewRow();
                    dr["ProductionPriceName"] = drItem["ProductionPriceName"];
                    dr["ProductionPriceType"] = drItem["ProductionPriceType"];
                    dr["ProductionPriceQty"] = drItem["ProductionPriceQty"];
                    dr["ProductionPrice"] = drItem["ProductionPrice"];
                    dr["ProductionAmount"] = drItem["ProductionAmount"];
                    // A DBNull amount makes Convert.ToDecimal throw; callers catch this in
                    // Load_Me, chkPrice_CheckedChanged and btnReturnCal_Click.
                    dTotal += Convert.ToDecimal(drItem["ProductionAmount"]);
                    dr["Multi"] = "×";
                    dr["Equals"] = "＝";
                    // Area-based options (types 0, 2, 3, 5, 6) are shown in m², while piece-count
                    // options (types 1 and 4) use the piece unit.
                    dr["UOM"] = "m²";
                    dtCal.Rows.Add(dr);
                }
            }

            //活动扇数量
            if (chkAutoFanMultiSingle.Checked && DicResult.ContainsKey(1))
            {
                drs = DicResult[1];
                for (int i = 0; i < drs.Length; i++)
                {
                    DataRow drItem = drs[i];
                    dr = dtCal.NewRow();
                    dr["ProductionPriceName"] = drItem["ProductionPriceName"];
                    dr["ProductionPriceType"] = drItem["ProductionPriceType"];
                    dr["ProductionPriceQty"] = drItem["ProductionPriceQty"];
                    dr["ProductionPrice"] = drItem["ProductionPrice"];
                    dr["ProductionAmount"] = drItem["ProductionAmount"];
                    dTotal += Convert.ToDecimal(drItem["ProductionAmount"]);
                    dr["Multi"] = "×";
                    dr["Equals"] = "＝";
                    dr["UOM"] = "扇";
                    dtCal.Rows.Add(dr);
                }
            }

            //单活动扇面积
            if (chkSingleAutoFanMultiSingle.Checked && DicResult.ContainsKey(2))
            {
                drs = DicResult[2];
                for (int i = 0; i < drs.Length; i++)
                {
                    DataRow drItem = drs[i];
                    dr = dtCal.NewRow();
                    dr["ProductionPriceName"] = drItem["ProductionPriceName"];
                    dr["ProductionPriceType"] = drItem["ProductionPriceType"];
                    dr["ProductionPriceQty"] = drItem["ProductionPriceQty"];
                    dr["ProductionPrice"] = drItem["ProductionPrice"];
                    dr["ProductionAmount"] = drItem["ProductionAmount"];
                    dTotal += Convert.ToDecimal(drItem["ProductionAmount"]);
                    dr["Multi"] = "×";
                    dr["Equals"] = "＝";
                    dr["UOM"] = "m²";
                    dtCal.Rows.Add(dr);
                }
            }

            //活动扇总面积
            if (chkAutoFanTotalPriceMultiAuto.Checked && DicResult.ContainsKey(3))
            {
                drs = DicResult[3];
                for (int i = 0; i < drs.Length; i++)
                {
                    DataRow drItem = drs[i];
                    dr = dtCal.NewRow();
                    dr["ProductionPriceName"] = drItem["ProductionPriceName"];
                    dr["ProductionPriceType"] = drItem["ProductionPriceType"];
                    dr["ProductionPriceQty"] = drItem["ProductionPriceQty"];
                    dr["ProductionPrice"] = drItem["ProductionPrice"];
                    dr["ProductionAmount"] = drItem["ProductionAmount"];
                    dTotal += Convert.ToDecimal(drItem["ProductionAmount"]);
                    dr["Multi"] = "×";
                    dr["Equals"] = "＝";
                    dr["UOM"] = "m²";
                    dtCal.Rows.Add(dr);
                }
            }

            //固定扇数量
            if (chkConfirmFanMultiSingle.Checked && DicResult.ContainsKey(4))
            {
                drs = DicResult[4];
                for (int i = 0; i < drs.Length; i++)
                {
                    DataRow drItem = drs[i];
                    dr = dtCal.NewRow();
                    dr["ProductionPriceName"] = drItem["ProductionPriceName"];
                    dr["ProductionPriceType"] = drItem["ProductionPriceType"];
                    dr["ProductionPriceQty"] = drItem["ProductionPriceQty"];
                    dr["ProductionPrice"] = drItem["ProductionPrice"];
                    dr["ProductionAmount"] = drItem["ProductionAmount"];
                    dTotal += Convert.ToDecimal(drItem["ProductionAmount"]);
                    dr["Multi"] = "×";
                    dr["Equals"] = "＝";
                    dr["UOM"] = "扇";
                    dtCal.Rows.Add(dr);
                }
            }

            //单固定扇面积
            if (chkSingleConfirmFanMultiSingle.Checked && DicResult.ContainsKey(5))
            {
                drs = DicResult[5];
                for (int i = 0; i < drs.Length; i++)
                {
                    DataRow drItem = drs[i];
                    dr = dtCal.NewRow();
                    dr["ProductionPriceName"] = drItem["ProductionPriceName"];
                    dr["ProductionPriceType"] = drItem["ProductionPriceType"];
                    dr["ProductionPriceQty"] = drItem["ProductionPriceQty"];
                    dr["ProductionPrice"] = drItem["ProductionPrice"];
                    dr["ProductionAmount"] = drItem["ProductionAmount"];
                    dTotal += Convert.ToDecimal(drItem["ProductionAmount"]);
                    dr["Multi"] = "×";
                    dr["Equals"] = "＝";
                    dr["UOM"] = "m²";
                    dtCal.Rows.Add(dr);
                }
            }

            //固定扇总面积
            if (chkConfirmFanTotalPriceMultiConfirm.Checked && DicResult.ContainsKey(6))
            {
                drs = DicResult[6];
                for (int i = 0; i < drs.Length; i++)
                {
                    DataRow drItem = drs[i];
                    dr = dtCal.NewRow();
                    dr["ProductionPriceName"] = drItem["ProductionPriceName"];
                    dr["ProductionPriceType"] = drItem["ProductionPriceType"];
                    dr["ProductionPriceQty"] = drItem["ProductionPriceQty"];
                    dr["ProductionPrice"] = drItem["ProductionPrice"];
                    dr["ProductionAmount"] = drItem["ProductionAmount"];
                    dTotal += Convert.ToDecimal(drItem["ProductionAmount"]);
                    dr["Multi"] = "×";
                    dr["Equals"] = "＝";
                    dr["UOM"] = "m²";
                    dtCal.Rows.Add(dr);
                }
            }

            // AcceptChanges leaves every built row Unchanged before binding.
            dtCal.AcceptChanges();
            // Example: amounts of 300 and 120.5 give "420.5". This write runs even with no lines,
            // giving "0", and it fires the TextChanged recompute of the total.
            txtOrderPrice.Text = dTotal.ToString("#0.####");
            grdCalPrice.DataSource = dtCal.DefaultView;
        }

        /// <summary>
        /// 显示加减价明细
        /// </summary>
        private void BindPriceEdit()
        {
            // The add/minus table is built fresh. ProductionAddPriceID is carried along so that
            // btnGetPrice can save it with each line.
            DataTable dtEdit = new DataTable();
            dtEdit.Columns.Add("ProductionPriceName", typeof(string));
            dtEdit.Columns.Add("ProductionPriceType", typeof(long));
            dtEdit.Columns.Add("ProductionPriceQty", typeof(decimal));
            dtEdit.Columns.Add("ProductionPrice", typeof(decimal));
            dtEdit.Columns.Add("ProductionAmount", typeof(decimal));
            dtEdit.Columns.Add("ProductionAddPriceID", typeof(int));

            DataRow dr;
            decimal dTotal = 0;
            // Key 99 holds the saved add/minus lines. A row is kept when its type or its amount is
            // present, and each kept amount is added to the sum.
            if (DicResult.ContainsKey(99))
            {
                DataRow[] drs = DicResult[99];
                for (int i = 0; i < drs.Length; i++)
                {
                    DataRow drItem = drs[i];
                    if (drItem["ProductionPriceType"] != DBNull.Value || drItem["ProductionAmount"] != DBNull.Value)
                    {
                        dr = dtEdit.NewRow();
                        dr["ProductionPriceName"] = drItem["ProductionPriceName"];
                        dr["ProductionPriceType"] = drItem["ProductionPriceType"];
                        dr["ProductionPriceQty"] = drItem["ProductionPriceQty"];
                        dr["ProductionPrice"] = drItem["ProductionPrice"];
                        dr["ProductionAmount"] = drItem["ProductionAmount"];
                        dr["ProductionAddPriceID"] = drItem["ProductionAddPriceID"];
                        dTotal += Convert.ToDecimal(drItem["ProductionAmount"]);
                        dtEdit.Rows.Add(dr);
                    }
                }
            }

            // A trailing blank row is always appended, so the grid opens with an empty entry line
            // even when no saved lines exist.
            dr = dtEdit.NewRow();
            dtEdit.Rows.Add(dr);
            // Plain ToString keeps the scale of the sum, so 30.0000 stays "30.0000". The
            // TextChanged handler then recomputes the total.
            txtAddOrMinusPrice.Text = dTotal.ToString();
            dtEdit.AcceptChanges();
            grdMain.DataSource = dtEdit.DefaultView;
        }
        #endregion

        #region 按钮事件
        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                // Closing can raise errors from the base page, and these are shown instead of
                // being thrown.
                this.Close();
            }
            catch (Exception ex)
            {
                WinFunction.ShowErrorMessage(ex.Message + ex.StackTrace);
            }
        }

        private void btnReturnCal_Click(object sender, EventArgs e)
        {
            try
            {
                // After SortedResult(true), both grids and the order and add/minus boxes are
                // rebuilt from DicResult and the current checkboxes.
                SortedResult(true);
                BindCalPrice();
                BindPriceEdit();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnGetPrice_Click(object sender, EventArgs e)
        {
            int iReturn = 0;
            enDataProxyError enError = enDataProxyError.None;
            string strError = "";
            DataSet ds = null;
            int iSPID;

            // Without an invoice detail ID nothing is saved and no message is shown.
            if (InvoiceDetailID == 0)
            {
                return;
            }

            // The checkbox states are captured once so that the flag row matches what the user
            // sees when saving.
            bool bTotalArea = chkTotalAreaMultiPrice.Checked;
            bool bActiveFanQty = chkAutoFanMultiSingle.Checked;
            bool bActiveFanArea = chkSingleAutoFanMultiSingle.Checked;
            bool bActiveArea = chkAutoFanTotalPriceMultiAuto.Checked;
            bool bFixedFan = chkConfirmFanMultiSingle.Checked;
            bool bFixedFanArea = chkSingleConfirmFanMultiSingle.Checked;
            bool bFixedArea = chkConfirmFanTotalPriceMultiConfirm.Checked;

            //保存计价方式
            DataTable dtConfig = new DataTable();
            dtConfig.Columns.Add("InvoiceDetailID", typeof(long));
            dtConfig.Columns.Add("IsUseTotalAreaMLYAreaPrice", typeof(bool));
            dtConfig.Columns.Add("IsUseActiveFanQtyMLYSingleFanPrice", typeof(bool));
            dtConfig.Columns.Add("IsUseActiveFanAreaMLYAreaPrice", typeof(bool));
            dtConfig.Columns.Add("IsUseActiveAreaMLYAreaPrice", typeof(bool));
            dtConfig.Columns.Add("IsUseFixedFanMLYFanPrice", typeof(bool));
            dtConfig.Columns.Add("IsUseFixedFanAreaMLYAreaPrice", typeof(bool));
            dtConfig.Columns.Add("IsUseFixedAreaMLYAreaPrice", typeof(bool));
            DataRow drConfig = dtConfig.NewRow();
            drConfig["InvoiceDetailID"] = InvoiceDetailID;
            drConfig["IsUseTotalAreaMLYAreaPrice"] = bTotalArea;
            drConfig["IsUseActiveFanQtyMLYSingleFanPrice"] = bActiveFanQty;
            drConfig["IsUseActiveFanAreaMLYAreaPrice"] = bActiveFanArea;
            drConfig["IsUseActiveAreaMLYAreaPrice"] = bActiveArea;
            drConfig["IsUseFixedFanMLYFanPrice"] = bFixedFan;
            drConfig["IsUseFixedFanAreaMLYAreaPrice"] = bFixedFanArea;
            drConfig["IsUseFixedAreaMLYAreaPrice"] = bFixedArea;
            dtConfig.Rows.Add(drConfig);
            dtConfig.AcceptChanges();

            DataView dv = null;
            // In config mode the first call takes only the flags. Otherwise the existing header ID
            // is added as an extra column and a different procedure ID is used.
            if (_bIsConfig)
            {
                iSPID = 255300;
            }
            else
            {
                dtConfig.Columns.Add("ProductionPriceResultHeaderID", typeof(long));
                dtConfig.Rows[0]["ProductionPriceResultHeaderID"] = GetProductionPriceResultHeaderID;
                dtConfig.AcceptChanges();
                iSPID = 255301;
            }
            // ds and dv are passed by ref and are filled by the call; ds is read straight after
            // for the header ID.
            PageCommonHelper.ClientExcuteSQL.ExecuteSP(iSPID, dtConfig, ref dv, ref ds);

            // Only the config call returns a new header ID, read from row 0 of the "OUT" table.
            // _bIsConfig is then set to false, so the row-copy steps below use the
            // ProductionPrice* columns on this pass.
            if (iSPID == 255300)
            {
                _bIsConfig = false;
                GetProductionPriceResultHeaderID = Convert.ToInt32(ds.Tables["OUT"].Rows[0]["@ProductionPriceResultHeaderID"]);
            }

            //清除原有明细
            DataTable dtIn = new DataTable("IN");
            dtIn.Columns.Add("ProductionPriceResultHeaderID", typeof(long));
            DataRow drIn = dtIn.NewRow();
            drIn["ProductionPriceResultHeaderID"] = GetProductionPriceResultHeaderID;
            dtIn.Rows.Add(drIn);
            iSPID = 255401;
            PageCommonHelper.ClientExcuteSQL.ExecuteSP(iSPID, dtIn, ref dv, ref ds);

            //保存价格明细
            DataTable dtResult = new DataTable();
            dtResult.Columns.Add("ProductionPriceResultHeaderID", typeof(long));
            dtResult.Columns.Add("ProductionPriceName", typeof(string));
            dtResult.Columns.Add("ProductionPriceType", typeof(long));
            dtResult.Columns.Add("ProductionPriceQty", typeof(decimal));
            dtResult.Columns.Add("ProductionPrice", typeof(decimal));
            dtResult.Columns.Add("ProductionAmount", typeof(decimal));
            dtResult.Columns.Add("ProductionAddPriceID", typeof(int));

            // Every line of the calculation grid is saved. Because _bIsConfig was reset above, the
            // false branches on these lines are the ones taken once a header has been created.
            foreach (DataRow drCal in ((DataView)grdCalPrice.DataSource).Table.Rows)
            {
                DataRow drResult = dtResult.NewRow();
                drResult["ProductionPriceResultHeaderID"] = GetProductionPriceResultHeaderID;
                drResult["ProductionPriceName"] = drCal["ProductionPriceName"];
                drResult["ProductionPriceType"] = drCal["ProductionPriceType"];
                drResult["ProductionPriceQty"] = _bIsConfig ? drCal["ProductionPriceArea"] : drCal["ProductionPriceQty"];
                drResult["ProductionPrice"] = _bIsConfig ? drCal["ProductionPriceAmount"] : drCal["ProductionPrice"];
                drResult["ProductionAmount"] = _bIsConfig ? drCal["ProductionPriceTotal"] : drCal["ProductionAmount"];
                dtResult.Rows.Add(drResult);
            }

            decimal dAddAmount = 0;
            DataTable dtMain = ((DataView)grdMain.DataSource).Table;
            if (dtMain.Rows.Count > 0)
            {
                int iCount = dtMain.Rows.Count;
                for (int i = 0; i < iCount; i++)
                {
                    DataRow drMain = dtMain.Rows[i];
                    DataRow drResult = dtResult.NewRow();
                    if (_bIsConfig)
                    {
                        // Rows marked Deleted are skipped because reading a column of a deleted
                        // DataRow throws.
                        if (drMain.RowState == DataRowState.Deleted)
                        {
                            continue;
                        }
                        // Rows without a name, such as the trailing blank entry row, are not
                        // saved.
                        if (drMain["ProductionAddPriceName"].ToString() == "")
                        {
                            continue;
                        }
                        drResult["ProductionPriceResultHeaderID"] = GetProductionPriceResultHeaderID;
                        drResult["ProductionPriceName"] = drMain["ProductionAddPriceName"];
                        // Config-mode add/minus lines are always saved with type 99, the key that
                        // BindPriceEdit reads back.
                        drResult["ProductionPriceType"] = 99;
                        drResult["ProductionPriceQty"] = drMain["ProductionAddPriceQty"];
                        drResult["ProductionPrice"] = drMain["ProductionAddPrice"];
                        drResult["ProductionAmount"] = drMain["ProductionAddAmount"];
                        drResult["ProductionAddPriceID"] = drMain["ProductionAddPriceID"];
                    }
                    else
                    {
                        if (drMain.RowState == DataRowState.Deleted)
                        {
                            continue;
                        }
                        // Both the DBNull check and the empty-text check are needed: blank rows
                        // can hold either.
                        if (drMain["ProductionPriceName"] == DBNull.Value)
                        {
                            continue;
                        }
                        if (drMain["ProductionPriceName"].ToString() == "")
                        {
                            continue;
                        }
                        drResult["ProductionPriceResultHeaderID"] = GetProductionPriceResultHeaderID;
                        drResult["ProductionPriceName"] = drMain["ProductionPriceName"];
                        // Lines added by hand have no type, so they are saved as 99 and come back
                        // under DicResult[99].
                        drResult["ProductionPriceType"] = drMain["ProductionPriceType"].ToString() == "" ? (object)99 : drMain["ProductionPriceType"];
                        drResult["ProductionPriceQty"] = drMain["ProductionPriceQty"];
                        drResult["ProductionPrice"] = drMain["ProductionPrice"];
                        drResult["ProductionAmount"] = drMain["ProductionAmount"];
                        drResult["ProductionAddPriceID"] = drMain["ProductionAddPriceID"];
                    }
                    // A null amount counts as 0. Example: saved add/minus lines of 50 and -20 give
                    // dAddAmount 30.
                    dAddAmount += drResult["ProductionAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(drResult["ProductionAmount"]);
                    dtResult.Rows.Add(drResult);
                }
                // Writing the box triggers the total recompute before SinglePrice reads
                // txtTotalPrice below.
                txtAddOrMinusPrice.Text = dAddAmount.ToString("0.0000");
            }

            dtResult.AcceptChanges();
            iSPID = 255400;
            // The rebuilt detail rows, the calculation lines first and then the add/minus lines,
            // are written under the header ID.
            PageCommonHelper.ClientExcuteSQL.ExecuteSP(iSPID, dtResult, ref dv, ref ds);
            WinFunction.ParseDBReturn(iReturn, enError, strError);
            WinFunction.ShowNormalMessage("保存成功。");
            // SinglePrice takes the final total, that is the order price plus add/minus, as the
            // text shows it after the updates above.
            SinglePrice = Convert.ToDecimal(txtTotalPrice.Text);
        }
        #endregion

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Only on an explicit Dispose are the designer components released; the base class
            // then releases the rest.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
         #region 窗体组件
        //
        // 设计器支持所需的成员
        //
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds the controls. pnlTop (buttons) and pnlCal (price boxes) dock at the top,
        /// gbPriceEdit with grdMain takes the right side, gbCalPrice holds the seven checkboxes
        /// above grdCalPrice, and grdCalPrice fills the space left. Button clicks and grdMain's
        /// click and key handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlTop = new System.Windows.Forms.Panel();
            this.btnReturnCal = new System.Windows.Forms.Button();
            this.btnGetPrice = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.pnlCal = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtTotalPrice = new System.Windows.Forms.TextBox();
            this.txtAddOrMinusPrice = new System.Windows.Forms.TextBox();
            this.txtOrderPrice = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.gbPriceEdit = new System.Windows.Forms.GroupBox();
            this.grdMain = new ZalveZa.Controls.TSDataGridViewExt();
            this.gbCalPrice = new System.Windows.Forms.GroupBox();
            this.chkConfirmFanTotalPriceMultiConfirm = new System.Windows.Forms.CheckBox();
            this.chkSingleConfirmFanMultiSingle = new System.Windows.Forms.CheckBox();
            this.chkConfirmFanMultiSingle = new System.Windows.Forms.CheckBox();
            this.chkAutoFanTotalPriceMultiAuto = new System.Windows.Forms.CheckBox();
            this.chkSingleAutoFanMultiSingle = new System.Windows.Forms.CheckBox();
            this.chkAutoFanMultiSingle = new System.Windows.Forms.CheckBox();
            this.chkTotalAreaMultiPrice = new System.Windows.Forms.CheckBox();
            this.grdCalPrice = new ZalveZa.Controls.TSDataGridViewExt();
            this.pnlTop.SuspendLayout();
            this.pnlCal.SuspendLayout();
            this.gbPriceEdit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
            this.gbCalPrice.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdCalPrice)).BeginInit();
            this.SuspendLayout();
            //
            // pnlTop
            //
            this.pnlTop.Controls.Add(this.btnReturnCal);
            this.pnlTop.Controls.Add(this.btnGetPrice);
            this.pnlTop.Controls.Add(this.btnClose);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(1080, 38);
            this.pnlTop.TabIndex = 1;
            //
            // btnReturnCal
            //
            this.btnReturnCal.Location = new System.Drawing.Point(183, 7);
            this.btnReturnCal.Name = "btnReturnCal";
            this.btnReturnCal.Size = new System.Drawing.Size(75, 23);
            this.btnReturnCal.TabIndex = 1;
            this.btnReturnCal.Text = "";
            this.btnReturnCal.UseVisualStyleBackColor = true;
            this.btnReturnCal.Click += new System.EventHandler(this.btnReturnCal_Click);
            //
            // btnGetPrice
            //
            this.btnGetPrice.Location = new System.Drawing.Point(102, 7);
            this.btnGetPrice.Name = "btnGetPrice";
            this.btnGetPrice.Size = new System.Drawing.Size(75, 23);
            this.btnGetPrice.TabIndex = 1;
            this.btnGetPrice.Text = "";
            this.btnGetPrice.UseVisualStyleBackColor = true;
            this.btnGetPrice.Click += new System.EventHandler(this.btnGetPrice_Click);
            //
            // btnClose
            //
            this.btnClose.Location = new System.Drawing.Point(21, 7);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            //
            // pnlCal
            //
            this.pnlCal.Controls.Add(this.label3);
            this.pnlCal.Controls.Add(this.label2);
            this.pnlCal.Controls.Add(this.txtTotalPrice);
            this.pnlCal.Controls.Add(this.txtAddOrMinusPrice);
            this.pnlCal.Controls.Add(this.txtOrderPrice);
            this.pnlCal.Controls.Add(this.label1);
            this.pnlCal.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCal.Location = new System.Drawing.Point(0, 38);
            this.pnlCal.Name = "pnlCal";
            this.pnlCal.Size = new System.Drawing.Size(1080, 38);
            this.pnlCal.TabIndex = 2;
            //
            // label3
            //
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(426, 13);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(59, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "";
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(205, 13);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(83, 12);
            this.label2.TabIndex = 4;
            this.label2.Text = "";
            //
            // txtTotalPrice
            //
            this.txtTotalPrice.Location = new System.Drawing.Point(491, 10);
            this.txtTotalPrice.Name = "txtTotalPrice";
            this.txtTotalPrice.ReadOnly = true;
            this.txtTotalPrice.Size = new System.Drawing.Size(110, 21);
            this.txtTotalPrice.TabIndex = 3;
            //
            // txtAddOrMinusPrice
            //
            this.txtAddOrMinusPrice.Location = new System.Drawing.Point(294, 10);
            this.txtAddOrMinusPrice.Name = "txtAddOrMinusPrice";
            this.txtAddOrMinusPrice.ReadOnly = true;
            this.txtAddOrMinusPrice.Size = new System.Drawing.Size(110, 21);
            this.txtAddOrMinusPrice.TabIndex = 3;
            //
            // txtOrderPrice
            //
            this.txtOrderPrice.Location = new System.Drawing.Point(78, 10);
            this.txtOrderPrice.Name = "txtOrderPrice";
            this.txtOrderPrice.ReadOnly = true;
            this.txtOrderPrice.Size = new System.Drawing.Size(110, 21);
            this.txtOrderPrice.TabIndex = 3;
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(19, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "";
            //
            // gbPriceEdit
            //
            this.gbPriceEdit.Controls.Add(this.grdMain);
            this.gbPriceEdit.Dock = System.Windows.Forms.DockStyle.Right;
            this.gbPriceEdit.Location = new System.Drawing.Point(631, 76);
            this.gbPriceEdit.Name = "gbPriceEdit";
            this.gbPriceEdit.Size = new System.Drawing.Size(449, 464);
            this.gbPriceEdit.TabIndex = 3;
            this.gbPriceEdit.TabStop = false;
            this.gbPriceEdit.Text = "";
            //
            // grdMain
            //
            this.grdMain.AllowUserToAddRows = true;
            this.grdMain.AllowUserToDeleteRows = false;
            this.grdMain.AllowUserToOrderColumns = true;
            this.grdMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdMain.IncludeNCodeForbidden = false;
            this.grdMain.Location = new System.Drawing.Point(3, 17);
            this.grdMain.Name = "grdMain";
            this.grdMain.ReadOnly = true;
            this.grdMain.RowTemplate.Height = 23;
            this.grdMain.Size = new System.Drawing.Size(443, 444);
            this.grdMain.TabIndex = 27;
            this.grdMain.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdMain_CellContentClick);
            this.grdMain.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grdMain_KeyDown);
            //
            // gbCalPrice
            //
            this.gbCalPrice.Controls.Add(this.chkConfirmFanTotalPriceMultiConfirm);
            this.gbCalPrice.Controls.Add(this.chkSingleConfirmFanMultiSingle);
            this.gbCalPrice.Controls.Add(this.chkConfirmFanMultiSingle);
            this.gbCalPrice.Controls.Add(this.chkAutoFanTotalPriceMultiAuto);
            this.gbCalPrice.Controls.Add(this.chkSingleAutoFanMultiSingle);
            this.gbCalPrice.Controls.Add(this.chkAutoFanMultiSingle);
            this.gbCalPrice.Controls.Add(this.chkTotalAreaMultiPrice);
            this.gbCalPrice.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbCalPrice.Location = new System.Drawing.Point(0, 76);
            this.gbCalPrice.Name = "gbCalPrice";
            this.gbCalPrice.Size = new System.Drawing.Size(631, 233);
            this.gbCalPrice.TabIndex = 4;
            this.gbCalPrice.TabStop = false;
            this.gbCalPrice.Text = "";
            //
            // chkConfirmFanTotalPriceMultiConfirm
            //
            this.chkConfirmFanTotalPriceMultiConfirm.AutoSize = true;
            this.chkConfirmFanTotalPriceMultiConfirm.Location = new System.Drawing.Point(21, 196);
            this.chkConfirmFanTotalPriceMultiConfirm.Name = "chkConfirmFanTotalPriceMultiConfirm";
            this.chkConfirmFanTotalPriceMultiConfirm.Size = new System.Drawing.Size(186, 16);
            this.chkConfirmFanTotalPriceMultiConfirm.TabIndex = 0;
            this.chkConfirmFanTotalPriceMultiConfirm.Text = "";
            this.chkConfirmFanTotalPriceMultiConfirm.UseVisualStyleBackColor = true;
            //
            // chkSingleConfirmFanMultiSingle
            //
            this.chkSingleConfirmFanMultiSingle.AutoSize = true;
            this.chkSingleConfirmFanMultiSingle.Location = new System.Drawing.Point(21, 166);
            this.chkSingleConfirmFanMultiSingle.Name = "chkSingleConfirmFanMultiSingle";
            this.chkSingleConfirmFanMultiSingle.Size = new System.Drawing.Size(270, 16);
            this.chkSingleConfirmFanMultiSingle.TabIndex = 0;
            this.chkSingleConfirmFanMultiSingle.Text = "";
            this.chkSingleConfirmFanMultiSingle.UseVisualStyleBackColor = true;
            //
            // chkConfirmFanMultiSingle
            //
            this.chkConfirmFanMultiSingle.AutoSize = true;
            this.chkConfirmFanMultiSingle.Location = new System.Drawing.Point(21, 137);
            this.chkConfirmFanMultiSingle.Name = "chkConfirmFanMultiSingle";
            this.chkConfirmFanMultiSingle.Size = new System.Drawing.Size(222, 16);
            this.chkConfirmFanMultiSingle.TabIndex = 0;
            this.chkConfirmFanMultiSingle.Text = "";
            this.chkConfirmFanMultiSingle.UseVisualStyleBackColor = true;
            //
            // chkAutoFanTotalPriceMultiAuto
            //
            this.chkAutoFanTotalPriceMultiAuto.AutoSize = true;
            this.chkAutoFanTotalPriceMultiAuto.Location = new System.Drawing.Point(21, 108);
            this.chkAutoFanTotalPriceMultiAuto.Name = "chkAutoFanTotalPriceMultiAuto";
            this.chkAutoFanTotalPriceMultiAuto.Size = new System.Drawing.Size(186, 16);
            this.chkAutoFanTotalPriceMultiAuto.TabIndex = 0;
            this.chkAutoFanTotalPriceMultiAuto.Text = "";
            this.chkAutoFanTotalPriceMultiAuto.UseVisualStyleBackColor = true;
            //
            // chkSingleAutoFanMultiSingle
            //
            this.chkSingleAutoFanMultiSingle.AutoSize = true;
            this.chkSingleAutoFanMultiSingle.Location = new System.Drawing.Point(21, 80);
            this.chkSingleAutoFanMultiSingle.Name = "chkSingleAutoFanMultiSingle";
            this.chkSingleAutoFanMultiSingle.Size = new System.Drawing.Size(270, 16);
            this.chkSingleAutoFanMultiSingle.TabIndex = 0;
            this.chkSingleAutoFanMultiSingle.Text = "";
            this.chkSingleAutoFanMultiSingle.UseVisualStyleBackColor = true;
            //
            // chkAutoFanMultiSingle
            //
            this.chkAutoFanMultiSingle.AutoSize = true;
            this.chkAutoFanMultiSingle.Location = new System.Drawing.Point(21, 52);
            this.chkAutoFanMultiSingle.Name = "chkAutoFanMultiSingle";
            this.chkAutoFanMultiSingle.Size = new System.Drawing.Size(222, 16);
            this.chkAutoFanMultiSingle.TabIndex = 0;
            this.chkAutoFanMultiSingle.Text = "";
            this.chkAutoFanMultiSingle.UseVisualStyleBackColor = true;
            //
            // chkTotalAreaMultiPrice
            //
            this.chkTotalAreaMultiPrice.AutoSize = true;
            this.chkTotalAreaMultiPrice.Location = new System.Drawing.Point(21, 24);
            this.chkTotalAreaMultiPrice.Name = "chkTotalAreaMultiPrice";
            this.chkTotalAreaMultiPrice.Size = new System.Drawing.Size(114, 16);
            this.chkTotalAreaMultiPrice.TabIndex = 0;
            this.chkTotalAreaMultiPrice.Text = "";
            this.chkTotalAreaMultiPrice.UseVisualStyleBackColor = true;
            //
            // grdCalPrice
            //
            this.grdCalPrice.AllowUserToDeleteRows = false;
            this.grdCalPrice.AllowUserToOrderColumns = true;
            this.grdCalPrice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdCalPrice.IncludeNCodeForbidden = false;
            this.grdCalPrice.Location = new System.Drawing.Point(0, 309);
            this.grdCalPrice.Name = "grdCalPrice";
            this.grdCalPrice.ReadOnly = true;
            this.grdCalPrice.RowTemplate.Height = 23;
            this.grdCalPrice.Size = new System.Drawing.Size(631, 231);
            this.grdCalPrice.TabIndex = 28;
            //
            // frmProgramCal
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(243, 243, 243);
            this.Controls.Add(this.grdCalPrice);
            this.Controls.Add(this.gbCalPrice);
            this.Controls.Add(this.gbPriceEdit);
            this.Controls.Add(this.pnlCal);
            this.Controls.Add(this.pnlTop);
            this.Name = "frmProgramCal";
            this.Size = new System.Drawing.Size(1080, 540);
            this.pnlTop.ResumeLayout(false);
            this.pnlCal.ResumeLayout(false);
            this.pnlCal.PerformLayout();
            this.gbPriceEdit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
            this.gbCalPrice.ResumeLayout(false);
            this.gbCalPrice.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdCalPrice)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 顶部按钮面板
        /// </summary>
        private System.Windows.Forms.Panel pnlTop;
        /// <summary>
        /// 获取价格 按钮
        /// </summary>
        private System.Windows.Forms.Button btnGetPrice;
        private System.Windows.Forms.Button btnReturnCal;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Panel pnlCal;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// These three boxes are read-only and filled only by code: order price from BindCalPrice
        /// or the grid edits, add/minus from BindPriceEdit or grdMain, and the total from the two
        /// TextChanged handlers.
        /// </summary>
        private System.Windows.Forms.TextBox txtAddOrMinusPrice;
        private System.Windows.Forms.TextBox txtOrderPrice;
        /// <summary>
        /// GetTotalPrice and btnGetPrice read this box, so it has to hold numeric text whenever
        /// they run.
        /// </summary>
        private System.Windows.Forms.TextBox txtTotalPrice; 
        /// <summary>
        /// 右侧的加减价编辑区域
        /// </summary>
        private System.Windows.Forms.GroupBox gbPriceEdit;
        /// <summary>
        /// 加减价明细
        /// </summary>
        private ZalveZa.Controls.TSDataGridViewExt grdMain;

        #endregion

        /// <summary>
        /// 计价方式复选框区域
        /// </summary>
        private System.Windows.Forms.GroupBox gbCalPrice;
        /// <summary>
        /// 单活动扇面积×面积单价
        /// </summary>
        private System.Windows.Forms.CheckBox chkSingleAutoFanMultiSingle;
        /// <summary>
        /// 单固定扇面积×面积单价
        /// </summary>
        private System.Windows.Forms.CheckBox chkSingleConfirmFanMultiSingle;
        /// <summary>
        /// 活动扇数量×单扇价格
        /// </summary>
        private System.Windows.Forms.CheckBox chkAutoFanMultiSingle;
        /// <summary>
        /// 固定扇数量×单扇价格
        /// </summary>
        private System.Windows.Forms.CheckBox chkConfirmFanMultiSingle;
        /// <summary>
        /// 活动扇总面积×面积单价
        /// </summary>
        private System.Windows.Forms.CheckBox chkAutoFanTotalPriceMultiAuto;
        /// <summary>
        /// 固定扇总面积×面积单价
        /// </summary>
        private System.Windows.Forms.CheckBox chkConfirmFanTotalPriceMultiConfirm;
        /// <summary>
        /// 总面积×面积单价
        /// </summary>
        private System.Windows.Forms.CheckBox chkTotalAreaMultiPrice;
        /// <summary>
        /// 左下角的加工项显示区域
        /// </summary>
        private ZalveZa.Controls.TSDataGridViewExt grdCalPrice;
        
    }
}
