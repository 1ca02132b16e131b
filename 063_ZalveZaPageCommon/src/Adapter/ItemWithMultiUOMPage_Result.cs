/*
 * Extends the attribute-aware item grid adapter with per-row price, discount, tax and amount
 * arithmetic, multi-unit quantity conversion, and an F12 prompt that fills grid rows from a
 * selection dialog. A derived page supplies the protected column-name properties and the
 * ComputePriceAmount and ComputeUOM switches. The cell-changed handler first hands unit-rate and
 * quantity work to UOMFormula, then recomputes dependent cells of the same row, converting
 * original-currency figures to local currency through the inherited ExchangeRate and ConvertMode.
 * IsFromCellEndEdit is shared state, raised while the handler writes cells so the change events
 * those writes cause return at once. ConvertPriceAndAmount sets the rate and mode that later edits
 * use.
 */
using System;
using System.Collections.Generic;
using ZalveZa.BaseType;
using ZalveZa.IAdapter;
using System.Windows.Forms;
using System.Data;
using ZalveZa.Helper;
using ZalveZa.UIControl;
using ZalveZa.Controls;
using ZalveZa.IUI;
using ZalveZa.Adapter;
using ZalveZa.Presentation;

namespace ZalveZa.PageCommon.Adapter
{
    /// <summary>
    /// 带多计量单位商品资料Adapter
    /// </summary>
    public class ItemWithMultiUOMPage_Result : ItemWithAttributePage_Result
    {
        /// <summary>
        /// Hands the grid to the base adapter and does nothing else. Every column-name property
        /// here starts as null and both switches start as false until a derived page assigns them.
        /// </summary>
        public ItemWithMultiUOMPage_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
        #region 属性
        /// <summary>
        /// 数量字段
        /// </summary>
        protected string QtyFieldName1 { get; set; }

        /// <summary>
        /// 原币单价字段
        /// </summary>
        protected string OriginalBillPriceFieldName { get; set; }

        /// <summary>
        /// 含税原币单价字段
        /// </summary>
        protected string OriginalBillPrice4TaxFieldName { get; set; }

        /// <summary>
        /// 折扣率字段
        /// </summary>
        protected string DiscountRateFieldName { get; set; }

        /// <summary>
        /// 折扣后含税单价字段
        /// </summary>
        protected string OriginalRealBillPrice4TaxFieldName { get; set; }

        /// <summary>
        /// 原币金额字段
        /// </summary>
        protected string OriginalTotalAmountFieldName { get; set; }

        /// <summary>
        /// 本币金额字段
        /// </summary>
        protected string TotalAmountFieldName { get; set; }

        /// <summary>
        /// 原币整单折扣额字段
        /// </summary>
        protected string OriginalDiscountAmountFieldName { get; set; }

        /// <summary>
        /// 本币整单折扣额字段
        /// </summary>
        protected string DiscountAmountFieldName { get; set; }

        /// <summary>
        /// 税率字段
        /// </summary>
        protected string TaxRateFieldName { get; set; }

        /// <summary>
        /// 原币销项(进项)税额字段
        /// </summary>
        protected string OriginalTaxAmountFieldName { get; set; }

        /// <summary>
        /// 本币销项(进项)税额字段
        /// </summary>
        protected string TaxAmountFieldName { get; set; }

        /// <summary>
        /// 原币价税合计字段
        /// </summary>
        protected string OriginalTotalAmount4TaxFieldName { get; set; }

        /// <summary>
        /// 本币价格合计字段
        /// </summary>
        protected string TotalAmount4TaxFieldName { get; set; }

        /// <summary>
        /// 本币单价字段
        /// </summary>
        protected string BillPriceFieldName { get; set; }

        /// <summary>
        /// 本币含税单价字段
        /// </summary>
        protected string BillPrice4TaxFieldName { get; set; }

        /// <summary>
        /// 本币折扣后含税单价字段
        /// </summary>
        protected string RealBillPrice4TaxFieldName { get; set; }

        /// <summary>
        /// 数量字段2
        /// </summary>
        protected string QtyFieldName2 { get; set; }

        /// <summary>
        /// 数量字段3
        /// </summary>
        protected string QtyFieldName3 { get; set; }

        /// <summary>
        /// 数量字段4
        /// </summary>
        protected string QtyFieldName4 { get; set; }

        /// <summary>
        /// 加工单价字段
        /// </summary>
        protected string MachiningPriceFieldName { get; set; }

        /// <summary>
        /// 加工金额字段
        /// </summary>
        protected string MachiningAmountFieldName { get; set; }

        /// <summary>
        /// 物料单价字段
        /// </summary>
        protected string MateriaPriceFieldName { get; set; }

        /// <summary>
        /// 物料金额字段
        /// </summary>
        protected string MateriaAmountFieldName { get; set; }

        /// <summary>
        /// 销售单价字段
        /// </summary>
        protected string SalePriceFieldName { get; set; }

        /// <summary>
        /// 销售金额字段
        /// </summary>
        protected string SaleAmountFieldName { get; set; }

        /// <summary>
        /// 是否正在由程序回写单元格(防止重复计算)
        /// </summary>
        protected bool IsFromCellEndEdit { get; set; }
        #endregion

        #region Init
        /// <summary>
        /// 页面初始化接口    
        /// </summary>
        /// <param name="args">初始化参数</param>
        public override void Init(IAdapterResultInitArgs args)
        {
            // The cast to PresentationQuery throws if the presentation is of another type. Each
            // call adds one more ShortcutEvent subscription, so calling Init twice would open the
            // F12 dialog twice per key press.
            base.Init(args);

            ((PresentationQuery)this.Presentation).ShortcutEvent += new KeyEventHandler(this.pagePresentation_ShortcutEvent);
        }

        /// <summary>
        /// 单元格变化时是否计算价格及金额
        /// </summary>
        protected bool ComputePriceAmount { get; set; }

        /// <summary>
        /// 是否进行多单位数量换算
        /// </summary>
        protected bool ComputeUOM { get; set; }

        #endregion

        #region 换算数量域

        /// <summary>
        /// 取单元格的数值，空值时为零
        /// </summary>
        private static decimal GetCellDecimal(DataGridViewRow dvr, string fieldName)
        {
            // Only DBNull is mapped to zero. Other values go through Convert.ToDecimal, which
            // throws FormatException or InvalidCastException for text that is not a number. Those
            // exceptions reach the catch block of the calling handler. A name that matches no
            // column makes the Cells indexer throw.
            return dvr.Cells[fieldName].Value != System.DBNull.Value ? Convert.ToDecimal(dvr.Cells[fieldName].Value) : decimal.Zero;
        }

        /// <summary>
        /// 按汇率及转换方式换算为本币
        /// </summary>
        private decimal ConvertByExchangeRate(decimal value)
        {
            // Mode 1 multiplies and every other mode divides. With a rate of 7 and a value of 100,
            // mode 1 gives 700 and any other mode gives 14.2857…. Every caller in this class first
            // checks that ExchangeRate is not zero, which keeps the division from throwing.
            return this.ConvertMode == 1 ? value * this.ExchangeRate : value / this.ExchangeRate;
        }

        /// <summary>
        /// 修改单元格的值
        /// 多单位换算，并根据修改的栏位计算单价、折扣、税额及金额
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdMain_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // The whole handler runs inside one try. If a step fails, the catch block clears the
            // re-entry flag so that later edits are not ignored for good.
            try
            {
                // Header cells raise the event with a row or column index of -1, and there is no
                // data row behind them.
                if (e.RowIndex < 0 || e.ColumnIndex < 0)
                {
                    return;
                }

                // While this handler writes derived cells, each write raises CellValueChanged
                // again. This guard makes those nested calls return, so one user edit is computed
                // exactly once and the handler never recurses.
                if (this.IsFromCellEndEdit)
                {
                    return;
                }

                // All branches below compare this bound property name against the configured
                // column-name properties. A column that is not data-bound matches none of them.
                string strPropertyName = this.grdMain.Columns[e.ColumnIndex].DataPropertyName;
                DataRowView drv = null;
                // Any exception while reading the bound item, for example for a row that has no
                // data item yet, ends the handler silently instead of reporting an error.
                try
                {
                    drv = this.grdMain.Rows[e.RowIndex].DataBoundItem as DataRowView;
                }
                catch
                {
                    return;
                }

                // This runs whatever the values of ComputeUOM and ComputePriceAmount. When
                // UOMFormula reports that the secondary unit rate changed, the expression columns
                // that depend on SndUOMRate are recalculated for this row only.
                if (drv != null && UOMFormula.ComputeSndUOMRate(drv.Row, strPropertyName, this.grdMain.Rows[e.RowIndex]))
                {
                    this.CalColumnExpressionOneRow(this.grdMain, "SndUOMRate", e.RowIndex);
                }

                // Quantity conversion runs only when the row view has a pending edit. Values
                // written into rows that are not in edit mode do not trigger conversion here.
                if (this.ComputeUOM && drv != null && drv.IsEdit)
                {
                    // The secondary quantity is derived from its formula first. Only then are the
                    // four quantity columns converted between units, so the conversion sees the
                    // value the formula produced.
                    UOMFormula.ComputeSndQtyByFormula(drv.Row, strPropertyName, this.grdMain.Rows[e.RowIndex]);
                    UOMFormula.ConvertUOMQty(drv.Row, strPropertyName, this.grdMain.Rows[e.RowIndex], this.QtyFieldName1, this.QtyFieldName2, this.QtyFieldName3, this.QtyFieldName4);
                }

                // Unit conversion above has already run, so switching off price arithmetic keeps
                // quantity conversion working.
                if (!this.ComputePriceAmount)
                {
                    return;
                }

                // The rest of the handler works on grid cells rather than the DataRow, so it reads
                // values as the grid currently shows them.
                DataGridViewRow dvr = this.grdMain.Rows[e.RowIndex];
                if (dvr == null)
                {
                    return;
                }

                // This is the original-currency chain. It fires for quantity, net or tax-inclusive
                // price, total, discount rate or tax rate. Because the chain is else-if, only the
                // first matching branch runs. For a quantity edit, the local-only branch below is
                // reached only when OriginalBillPriceFieldName is an empty string.
                if ((strPropertyName == this.QtyFieldName1
                    || strPropertyName == this.OriginalBillPriceFieldName
                    || strPropertyName == this.OriginalBillPrice4TaxFieldName
                    || strPropertyName == this.OriginalTotalAmountFieldName
                    || strPropertyName == this.DiscountRateFieldName
                    || strPropertyName == this.TaxRateFieldName)
                    && this.OriginalBillPriceFieldName != "")
                {
                    // The flag is raised before the first cell write, because every write below
                    // raises CellValueChanged again.
                    this.IsFromCellEndEdit = true;

                    // These inputs are read once, before any cell is written. The total amount
                    // used when backing out the price is therefore the value the user typed.
                    decimal decQty = GetCellDecimal(dvr, this.QtyFieldName1);
                    decimal decOriginalBillPrice4Tax = GetCellDecimal(dvr, this.OriginalBillPrice4TaxFieldName);
                    decimal decDiscountRate = GetCellDecimal(dvr, this.DiscountRateFieldName);
                    decimal decTaxRate = GetCellDecimal(dvr, this.TaxRateFieldName);
                    decimal decOriginalTotalAmount = GetCellDecimal(dvr, this.OriginalTotalAmountFieldName);

                    // Either a tax-inclusive price or a tax rate was edited, so the net price is
                    // recovered from the tax-inclusive one. For example, 113 at 13% becomes 113 /
                    // 1.13 = 100. A tax rate of -100 divides by zero, and the catch block handles
                    // it.
                    if (strPropertyName == this.OriginalBillPrice4TaxFieldName || strPropertyName == this.TaxRateFieldName)
                    {
                        dvr.Cells[this.OriginalBillPriceFieldName].Value = decOriginalBillPrice4Tax / (decimal.One + decTaxRate / 100);
                    }
                    else if (strPropertyName == this.OriginalTotalAmountFieldName && decQty != decimal.Zero && decimal.One - decDiscountRate / 100 != decimal.Zero)
                    {
                        dvr.Cells[this.OriginalBillPriceFieldName].Value = decOriginalTotalAmount / (decimal.One - decDiscountRate / 100) / decQty;
                    }

                    // The net price is read back after the possible write above. Every other
                    // original-currency cell is derived from it. For example, a price of 100, a
                    // quantity of 2, a 10% discount and 13% tax give 113 tax-inclusive, 101.7
                    // discounted tax-inclusive, a total of 180, a discount of 22.6, tax of 23.4
                    // and 203.4 including tax.
                    decimal decOriginalBillPrice = GetCellDecimal(dvr, this.OriginalBillPriceFieldName);
                    dvr.Cells[this.OriginalBillPrice4TaxFieldName].Value = decOriginalBillPrice * (decimal.One + decTaxRate / 100);
                    dvr.Cells[this.OriginalRealBillPrice4TaxFieldName].Value = decOriginalBillPrice * (decimal.One + decTaxRate / 100) * (decimal.One - decDiscountRate / 100);
                    dvr.Cells[this.OriginalTotalAmountFieldName].Value = decOriginalBillPrice * decQty * (decimal.One - decDiscountRate / 100);
                    dvr.Cells[this.OriginalDiscountAmountFieldName].Value = decOriginalBillPrice * (decimal.One + decTaxRate / 100) * decQty * (decDiscountRate / 100);
                    dvr.Cells[this.OriginalTaxAmountFieldName].Value = decOriginalBillPrice * decQty * (decimal.One - decDiscountRate / 100) * (decTaxRate / 100);
                    dvr.Cells[this.OriginalTotalAmount4TaxFieldName].Value = decOriginalBillPrice * decQty * (decimal.One - decDiscountRate / 100) * (decimal.One + decTaxRate / 100);

                    // With no exchange rate set, the local-currency cells keep their previous
                    // values and only the original-currency side changes.
                    if (this.ExchangeRate != decimal.Zero)
                    {
                        // Reads back the values written just above, then converts each one with
                        // the same rate and mode.
                        decOriginalBillPrice = GetCellDecimal(dvr, this.OriginalBillPriceFieldName);
                        decOriginalBillPrice4Tax = GetCellDecimal(dvr, this.OriginalBillPrice4TaxFieldName);
                        decimal decOriginalRealBillPrice4Tax = GetCellDecimal(dvr, this.OriginalRealBillPrice4TaxFieldName);
                        decOriginalTotalAmount = GetCellDecimal(dvr, this.OriginalTotalAmountFieldName);
                        decimal decOriginalDiscountAmount = GetCellDecimal(dvr, this.OriginalDiscountAmountFieldName);
                        decimal decOriginalTaxAmount = GetCellDecimal(dvr, this.OriginalTaxAmountFieldName);
                        decimal decOriginalTotalAmount4Tax = GetCellDecimal(dvr, this.OriginalTotalAmount4TaxFieldName);

                        dvr.Cells[this.BillPriceFieldName].Value = this.ConvertByExchangeRate(decOriginalBillPrice);
                        dvr.Cells[this.BillPrice4TaxFieldName].Value = this.ConvertByExchangeRate(decOriginalBillPrice4Tax);
                        dvr.Cells[this.RealBillPrice4TaxFieldName].Value = this.ConvertByExchangeRate(decOriginalRealBillPrice4Tax);
                        dvr.Cells[this.TotalAmountFieldName].Value = this.ConvertByExchangeRate(decOriginalTotalAmount);
                        dvr.Cells[this.DiscountAmountFieldName].Value = this.ConvertByExchangeRate(decOriginalDiscountAmount);
                        dvr.Cells[this.TaxAmountFieldName].Value = this.ConvertByExchangeRate(decOriginalTaxAmount);
                        dvr.Cells[this.TotalAmount4TaxFieldName].Value = this.ConvertByExchangeRate(decOriginalTotalAmount4Tax);
                    }

                    // The flag is cleared only on the success path. If a step above throws, the
                    // catch block clears it instead.
                    this.IsFromCellEndEdit = false;
                }
                else if ((strPropertyName == this.QtyFieldName1
                    || strPropertyName == this.BillPriceFieldName
                    || strPropertyName == this.TotalAmountFieldName)
                    && !string.IsNullOrEmpty(this.QtyFieldName1) && !string.IsNullOrEmpty(this.BillPriceFieldName) && !string.IsNullOrEmpty(this.TotalAmountFieldName))
                {
                    // This is the local-currency chain. It is reached for edits to quantity, local
                    // price or local total when the first branch did not match, and it requires
                    // all three of those column names to be non-empty.
                    this.IsFromCellEndEdit = true;

                    decimal decQty = GetCellDecimal(dvr, this.QtyFieldName1);
                    decimal decTotalAmount = GetCellDecimal(dvr, this.TotalAmountFieldName);

                    if (strPropertyName == this.TotalAmountFieldName && decQty != decimal.Zero)    // 当数量不为零时，需要计算单价
                    {
                        // For example, a total of 50 with a quantity of 4 sets the price to 12.5.
                        dvr.Cells[this.BillPriceFieldName].Value = decTotalAmount / decQty;
                    }

                    // The total is always rewritten as price × quantity, including when the user
                    // typed the total, so both cells stay consistent.
                    decimal decBillPrice = GetCellDecimal(dvr, this.BillPriceFieldName);
                    dvr.Cells[this.TotalAmountFieldName].Value = decBillPrice * decQty;

                    // When all four machining and material column names are set, the total becomes
                    // the machining amount plus the material amount, replacing price × quantity.
                    // For example, a machining price of 5, a quantity of 10 and a material amount
                    // of 30 give a machining amount of 50, a total of 80 and a unit price of 8.
                    if (!string.IsNullOrEmpty(this.MachiningPriceFieldName) && !string.IsNullOrEmpty(this.MachiningAmountFieldName)
                        && !string.IsNullOrEmpty(this.MateriaPriceFieldName) && !string.IsNullOrEmpty(this.MateriaAmountFieldName))
                    {
                        decimal decMachiningPrice = GetCellDecimal(dvr, this.MachiningPriceFieldName);
                        decimal decMateriaAmount = GetCellDecimal(dvr, this.MateriaAmountFieldName);

                        dvr.Cells[this.MachiningAmountFieldName].Value = decMachiningPrice * decQty;
                        dvr.Cells[this.TotalAmountFieldName].Value = decMachiningPrice * decQty + decMateriaAmount;

                        // With a quantity of zero the unit price is left unchanged, because it
                        // cannot be derived.
                        if (decQty != decimal.Zero)
                        {
                            dvr.Cells[this.BillPriceFieldName].Value = (decMachiningPrice * decQty + decMateriaAmount) / decQty;
                        }
                    }

                    // The sale amount follows the quantity only when both sale column names are
                    // configured.
                    if (!string.IsNullOrEmpty(this.SalePriceFieldName) && !string.IsNullOrEmpty(this.SaleAmountFieldName))
                    {
                        decimal decSalePrice = GetCellDecimal(dvr, this.SalePriceFieldName);
                        dvr.Cells[this.SaleAmountFieldName].Value = decSalePrice * decQty;
                    }

                    this.IsFromCellEndEdit = false;
                }
                else if (strPropertyName == this.OriginalTaxAmountFieldName)
                {
                    // A typed tax amount is trusted as entered. The total including tax becomes
                    // total + tax, for example 180 + 23.4 = 203.4. Only the local tax and the
                    // local total including tax are refreshed.
                    this.IsFromCellEndEdit = true;

                    decimal decOriginalTaxAmount = GetCellDecimal(dvr, this.OriginalTaxAmountFieldName);
                    decimal decOriginalTotalAmount = GetCellDecimal(dvr, this.OriginalTotalAmountFieldName);
                    dvr.Cells[this.OriginalTotalAmount4TaxFieldName].Value = decOriginalTotalAmount + decOriginalTaxAmount;

                    if (this.ExchangeRate != decimal.Zero)
                    {
                        decOriginalTaxAmount = GetCellDecimal(dvr, this.OriginalTaxAmountFieldName);
                        decimal decOriginalTotalAmount4Tax = GetCellDecimal(dvr, this.OriginalTotalAmount4TaxFieldName);
                        dvr.Cells[this.TaxAmountFieldName].Value = this.ConvertByExchangeRate(decOriginalTaxAmount);
                        dvr.Cells[this.TotalAmount4TaxFieldName].Value = this.ConvertByExchangeRate(decOriginalTotalAmount4Tax);
                    }

                    this.IsFromCellEndEdit = false;
                }
                else if (strPropertyName == this.MachiningPriceFieldName)
                {
                    this.IsFromCellEndEdit = true;

                    // Quantity and material amount are read from the row as they stand, so the new
                    // machining price alone drives the amount, total and unit price.
                    decimal decQty = GetCellDecimal(dvr, this.QtyFieldName1);
                    decimal decMachiningPrice = GetCellDecimal(dvr, this.MachiningPriceFieldName);
                    decimal decMateriaAmount = GetCellDecimal(dvr, this.MateriaAmountFieldName);

                    dvr.Cells[this.MachiningAmountFieldName].Value = decMachiningPrice * decQty;
                    dvr.Cells[this.TotalAmountFieldName].Value = decMachiningPrice * decQty + decMateriaAmount;

                    if (decQty != decimal.Zero)
                    {
                        dvr.Cells[this.BillPriceFieldName].Value = (decMachiningPrice * decQty + decMateriaAmount) / decQty;
                    }

                    this.IsFromCellEndEdit = false;
                }
                else if (strPropertyName == this.MachiningAmountFieldName)
                {
                    // This is the reverse of the machining-price branch. For example, an amount of
                    // 50 over a quantity of 10 gives a machining price of 5. The total is still
                    // updated when the quantity is zero, but neither price is.
                    this.IsFromCellEndEdit = true;

                    decimal decQty = GetCellDecimal(dvr, this.QtyFieldName1);
                    decimal decMachiningAmount = GetCellDecimal(dvr, this.MachiningAmountFieldName);
                    decimal decMateriaAmount = GetCellDecimal(dvr, this.MateriaAmountFieldName);

                    if (decQty != decimal.Zero)
                    {
                        dvr.Cells[this.MachiningPriceFieldName].Value = decMachiningAmount / decQty;
                    }

                    dvr.Cells[this.TotalAmountFieldName].Value = decMachiningAmount + decMateriaAmount;

                    if (decQty != decimal.Zero)
                    {
                        dvr.Cells[this.BillPriceFieldName].Value = (decMachiningAmount + decMateriaAmount) / decQty;
                    }

                    this.IsFromCellEndEdit = false;
                }
                else if (strPropertyName == this.MateriaPriceFieldName)
                {
                    // This mirrors the machining-price branch. The material amount is price ×
                    // quantity, and the total adds the existing machining amount.
                    this.IsFromCellEndEdit = true;

                    decimal decQty = GetCellDecimal(dvr, this.QtyFieldName1);
                    decimal decMateriaPrice = GetCellDecimal(dvr, this.MateriaPriceFieldName);
                    decimal decMachiningAmount = GetCellDecimal(dvr, this.MachiningAmountFieldName);

                    dvr.Cells[this.MateriaAmountFieldName].Value = decMateriaPrice * decQty;
                    dvr.Cells[this.TotalAmountFieldName].Value = decMateriaPrice * decQty + decMachiningAmount;

                    if (decQty != decimal.Zero)
                    {
                        dvr.Cells[this.BillPriceFieldName].Value = (decMateriaPrice * decQty + decMachiningAmount) / decQty;
                    }

                    this.IsFromCellEndEdit = false;
                }
                else if (strPropertyName == this.MateriaAmountFieldName)
                {
                    // This mirrors the machining-amount branch. The material price is derived only
                    // when the quantity is not zero, and the total is always machining amount plus
                    // material amount.
                    this.IsFromCellEndEdit = true;

                    decimal decQty = GetCellDecimal(dvr, this.QtyFieldName1);
                    decimal decMateriaAmount = GetCellDecimal(dvr, this.MateriaAmountFieldName);
                    decimal decMachiningAmount = GetCellDecimal(dvr, this.MachiningAmountFieldName);

                    if (decQty != decimal.Zero)
                    {
                        dvr.Cells[this.MateriaPriceFieldName].Value = decMateriaAmount / decQty;
                    }

                    dvr.Cells[this.TotalAmountFieldName].Value = decMachiningAmount + decMateriaAmount;

                    if (decQty != decimal.Zero)
                    {
                        dvr.Cells[this.BillPriceFieldName].Value = (decMachiningAmount + decMateriaAmount) / decQty;
                    }

                    this.IsFromCellEndEdit = false;
                }
                else if (strPropertyName == this.SalePriceFieldName)
                {
                    this.IsFromCellEndEdit = true;

                    // Only the sale amount changes. Totals and other prices are not touched by a
                    // sale-price edit.
                    decimal decQty = GetCellDecimal(dvr, this.QtyFieldName1);
                    decimal decSalePrice = GetCellDecimal(dvr, this.SalePriceFieldName);
                    dvr.Cells[this.SaleAmountFieldName].Value = decSalePrice * decQty;

                    this.IsFromCellEndEdit = false;
                }

                // This chain runs after the one above, not instead of it, and only when
                // QtyFieldName1 holds exactly "1". Within it, the first matching column wins. An
                // empty-string test on a column name is how these branches decide whether the page
                // has that column.
                if (this.QtyFieldName1 == "1")
                {
                    if (strPropertyName == this.OriginalBillPriceFieldName || strPropertyName == this.OriginalBillPrice4TaxFieldName)
                    {
                        this.IsFromCellEndEdit = true;

                        decimal decQty = GetCellDecimal(dvr, this.QtyFieldName1);

                        // When a tax-inclusive price was typed and a tax column exists, the net
                        // price is recovered from it, provided the divisor 1 + rate/100 is not
                        // zero.
                        if (strPropertyName == this.OriginalBillPrice4TaxFieldName)
                        {
                            decimal decOriginalBillPrice4Tax = GetCellDecimal(dvr, this.OriginalBillPrice4TaxFieldName);
                            if (this.TaxRateFieldName != "")
                            {
                                decimal decTaxRate = GetCellDecimal(dvr, this.TaxRateFieldName);
                                if (decimal.One + decTaxRate / 100 != decimal.Zero)
                                {
                                    dvr.Cells[this.OriginalBillPriceFieldName].Value = decOriginalBillPrice4Tax / (decimal.One + decTaxRate / 100);
                                }
                            }
                        }

                        // The net price is read back after the possible write above. Every amount
                        // below is derived from this single value.
                        decimal decOriginalBillPrice = GetCellDecimal(dvr, this.OriginalBillPriceFieldName);

                        if (this.DiscountRateFieldName != "")
                        {
                            decimal decDiscountRate = GetCellDecimal(dvr, this.DiscountRateFieldName);

                            dvr.Cells[this.OriginalRealBillPrice4TaxFieldName].Value = decOriginalBillPrice * (decimal.One - decDiscountRate / 100);
                            dvr.Cells[this.OriginalDiscountAmountFieldName].Value = decOriginalBillPrice * decQty * (decDiscountRate / 100);
                            dvr.Cells[this.OriginalTotalAmountFieldName].Value = decOriginalBillPrice * decQty * (decimal.One - decDiscountRate / 100);

                            // With no tax column, the total including tax equals the discounted
                            // total.
                            if (this.TaxRateFieldName == "")
                            {
                                dvr.Cells[this.OriginalTotalAmount4TaxFieldName].Value = decOriginalBillPrice * decQty * (decimal.One - decDiscountRate / 100);
                            }
                        }
                        else
                        {
                            dvr.Cells[this.OriginalTotalAmountFieldName].Value = decOriginalBillPrice * decQty;
                        }

                        // With no discount column, the total including tax is the net amount plus
                        // tax, for example 100 × 2 × 1.13 = 226.
                        if (this.TaxRateFieldName != "")
                        {
                            decimal decTaxRate = GetCellDecimal(dvr, this.TaxRateFieldName);

                            dvr.Cells[this.OriginalBillPrice4TaxFieldName].Value = decOriginalBillPrice * (decimal.One + decTaxRate / 100);
                            dvr.Cells[this.OriginalTaxAmountFieldName].Value = decOriginalBillPrice * decQty * (decTaxRate / 100);

                            if (this.DiscountRateFieldName == "")
                            {
                                dvr.Cells[this.OriginalTotalAmount4TaxFieldName].Value = decOriginalBillPrice * decQty * (decimal.One + decTaxRate / 100);
                            }
                        }

                        // When both rate columns exist, this overwrites the totals written above.
                        // For example, a price of 100, a quantity of 2, 13% tax and a 10% discount
                        // give 200 × 1.03 = 206.
                        if (this.DiscountRateFieldName != "" && this.TaxRateFieldName != "")
                        {
                            decimal decDiscountRate = GetCellDecimal(dvr, this.DiscountRateFieldName);
                            decimal decTaxRate = GetCellDecimal(dvr, this.TaxRateFieldName);

                            dvr.Cells[this.OriginalTotalAmount4TaxFieldName].Value = decOriginalBillPrice * decQty * (decimal.One + (decTaxRate - decDiscountRate) / 100);
                        }

                        // Only the local cells whose original-currency counterparts exist on this
                        // page are converted. The discount and tax groups depend on their rate
                        // columns.
                        if (this.ExchangeRate != decimal.Zero)
                        {
                            dvr.Cells[this.BillPriceFieldName].Value = this.ConvertByExchangeRate(decOriginalBillPrice);
                            dvr.Cells[this.TotalAmountFieldName].Value = this.ConvertByExchangeRate(GetCellDecimal(dvr, this.OriginalTotalAmountFieldName));

                            if (this.DiscountRateFieldName != "")
                            {
                                dvr.Cells[this.RealBillPrice4TaxFieldName].Value = this.ConvertByExchangeRate(GetCellDecimal(dvr, this.OriginalRealBillPrice4TaxFieldName));
                                dvr.Cells[this.DiscountAmountFieldName].Value = this.ConvertByExchangeRate(GetCellDecimal(dvr, this.OriginalDiscountAmountFieldName));
                            }

                            if (this.TaxRateFieldName != "")
                            {
                                dvr.Cells[this.BillPrice4TaxFieldName].Value = this.ConvertByExchangeRate(GetCellDecimal(dvr, this.OriginalBillPrice4TaxFieldName));
                                dvr.Cells[this.TaxAmountFieldName].Value = this.ConvertByExchangeRate(GetCellDecimal(dvr, this.OriginalTaxAmountFieldName));
                            }

                            // The local total including tax is converted only when both
                            // total-including-tax column names are non-empty.
                            if (this.OriginalTotalAmount4TaxFieldName != "" && this.TotalAmount4TaxFieldName != "")
                            {
                                dvr.Cells[this.TotalAmount4TaxFieldName].Value = this.ConvertByExchangeRate(GetCellDecimal(dvr, this.OriginalTotalAmount4TaxFieldName));
                            }
                        }

                        this.IsFromCellEndEdit = false;
                    }
                    else if (strPropertyName == this.DiscountRateFieldName)
                    {
                        this.IsFromCellEndEdit = true;

                        // A discount edit keeps the net price and recomputes from it. For example,
                        // a price of 100, a quantity of 2 and a 10% discount give a discount of 20
                        // and a total of 180.
                        decimal decQty = GetCellDecimal(dvr, this.QtyFieldName1);
                        decimal decOriginalBillPrice = GetCellDecimal(dvr, this.OriginalBillPriceFieldName);
                        decimal decDiscountRate = GetCellDecimal(dvr, this.DiscountRateFieldName);

                        dvr.Cells[this.OriginalRealBillPrice4TaxFieldName].Value = decOriginalBillPrice * (decimal.One - decDiscountRate / 100);
                        dvr.Cells[this.OriginalDiscountAmountFieldName].Value = decOriginalBillPrice * decQty * (decDiscountRate / 100);
                        dvr.Cells[this.OriginalTotalAmountFieldName].Value = decOriginalBillPrice * decQty * (decimal.One - decDiscountRate / 100);

                        // With a tax column, the total including tax uses tax minus discount as
                        // one combined rate. For example, 13% tax and a 10% discount on 200 give
                        // 206. Without a tax column, the total including tax is the discounted
                        // total.
                        if (this.TaxRateFieldName != "")
                        {
                            decimal decTaxRate = GetCellDecimal(dvr, this.TaxRateFieldName);
                            dvr.Cells[this.OriginalTotalAmount4TaxFieldName].Value = decOriginalBillPrice * decQty * (decimal.One + (decTaxRate - decDiscountRate) / 100);
                        }
                        else
                        {
                            dvr.Cells[this.OriginalTotalAmount4TaxFieldName].Value = decOriginalBillPrice * decQty * (decimal.One - decDiscountRate / 100);
                        }

                        // Converts the price, total, discounted price and discount to local
                        // currency. The tax columns are not refreshed by a discount edit.
                        if (this.ExchangeRate != decimal.Zero)
                        {
                            dvr.Cells[this.BillPriceFieldName].Value = this.ConvertByExchangeRate(decOriginalBillPrice);
                            dvr.Cells[this.TotalAmountFieldName].Value = this.ConvertByExchangeRate(GetCellDecimal(dvr, this.OriginalTotalAmountFieldName));
                            dvr.Cells[this.RealBillPrice4TaxFieldName].Value = this.ConvertByExchangeRate(GetCellDecimal(dvr, this.OriginalRealBillPrice4TaxFieldName));
                            dvr.Cells[this.DiscountAmountFieldName].Value = this.ConvertByExchangeRate(GetCellDecimal(dvr, this.OriginalDiscountAmountFieldName));

                            if (this.OriginalTotalAmount4TaxFieldName != "" && this.TotalAmount4TaxFieldName != "")
                            {
                                dvr.Cells[this.TotalAmount4TaxFieldName].Value = this.ConvertByExchangeRate(GetCellDecimal(dvr, this.OriginalTotalAmount4TaxFieldName));
                            }
                        }

                        this.IsFromCellEndEdit = false;
                    }
                    else if (strPropertyName == this.TaxRateFieldName)
                    {
                        this.IsFromCellEndEdit = true;

                        decimal decQty = GetCellDecimal(dvr, this.QtyFieldName1);
                        decimal decOriginalBillPrice4Tax = GetCellDecimal(dvr, this.OriginalBillPrice4TaxFieldName);
                        decimal decTaxRate = GetCellDecimal(dvr, this.TaxRateFieldName);

                        dvr.Cells[this.OriginalBillPriceFieldName].Value = decOriginalBillPrice4Tax * (decimal.One - decTaxRate / 100);
                        dvr.Cells[this.OriginalTaxAmountFieldName].Value = decOriginalBillPrice4Tax * decQty * (decTaxRate / 100);

                        if (this.DiscountRateFieldName != "")
                        {
                            decimal decOriginalRealBillPrice4Tax = GetCellDecimal(dvr, this.OriginalRealBillPrice4TaxFieldName);
                            dvr.Cells[this.OriginalTotalAmountFieldName].Value = decOriginalRealBillPrice4Tax * decQty * (decimal.One - decTaxRate / 100);
                        }
                        else
                        {
                            dvr.Cells[this.OriginalTotalAmountFieldName].Value = decOriginalBillPrice4Tax * decQty * (decimal.One - decTaxRate / 100);
                        }

                        if (this.ExchangeRate != decimal.Zero)
                        {
                            dvr.Cells[this.BillPriceFieldName].Value = this.ConvertByExchangeRate(GetCellDecimal(dvr, this.OriginalBillPriceFieldName));
                            dvr.Cells[this.TotalAmountFieldName].Value = this.ConvertByExchangeRate(GetCellDecimal(dvr, this.OriginalTotalAmountFieldName));
                            dvr.Cells[this.DiscountAmountFieldName].Value = this.ConvertByExchangeRate(GetCellDecimal(dvr, this.OriginalDiscountAmountFieldName));
                        }

                        this.IsFromCellEndEdit = false;
                    }
                    else if (strPropertyName == this.OriginalTotalAmountFieldName)
                    {
                        // A typed original total is grossed up for tax when a tax column exists.
                        // For example, 180 at 13% gives 203.4. Without a tax column, the total
                        // including tax equals the total.
                        this.IsFromCellEndEdit = true;

                        decimal decOriginalTotalAmount = GetCellDecimal(dvr, this.OriginalTotalAmountFieldName);

                        if (this.TaxRateFieldName != "")
                        {
                            decimal decTaxRate = GetCellDecimal(dvr, this.TaxRateFieldName);
                            dvr.Cells[this.OriginalTotalAmount4TaxFieldName].Value = decOriginalTotalAmount * (decimal.One + decTaxRate / 100);
                        }
                        else
                        {
                            dvr.Cells[this.OriginalTotalAmount4TaxFieldName].Value = decOriginalTotalAmount;
                        }

                        if (this.ExchangeRate != decimal.Zero)
                        {
                            dvr.Cells[this.TotalAmountFieldName].Value = this.ConvertByExchangeRate(decOriginalTotalAmount);

                            if (this.OriginalTotalAmount4TaxFieldName != "" && this.TotalAmount4TaxFieldName != "")
                            {
                                dvr.Cells[this.TotalAmount4TaxFieldName].Value = this.ConvertByExchangeRate(GetCellDecimal(dvr, this.OriginalTotalAmount4TaxFieldName));
                            }
                        }

                        this.IsFromCellEndEdit = false;
                    }
                    else if (strPropertyName == this.MachiningPriceFieldName)
                    {
                        this.IsFromCellEndEdit = true;

                        // In this chain, machining and material edits only keep the matching price
                        // and amount pair in step. The row total and unit price are not
                        // recalculated here.
                        decimal decQty = GetCellDecimal(dvr, this.QtyFieldName1);
                        decimal decMachiningPrice = GetCellDecimal(dvr, this.MachiningPriceFieldName);
                        dvr.Cells[this.MachiningAmountFieldName].Value = decMachiningPrice * decQty;

                        this.IsFromCellEndEdit = false;
                    }
                    else if (strPropertyName == this.MachiningAmountFieldName)
                    {
                        this.IsFromCellEndEdit = true;

                        decimal decQty = GetCellDecimal(dvr, this.QtyFieldName1);
                        decimal decMachiningAmount = GetCellDecimal(dvr, this.MachiningAmountFieldName);
                        // With a quantity of zero, the machining price keeps its old value.
                        if (decQty != decimal.Zero)
                        {
                            dvr.Cells[this.MachiningPriceFieldName].Value = decMachiningAmount / decQty;
                        }

                        this.IsFromCellEndEdit = false;
                    }
                    else if (strPropertyName == this.MateriaPriceFieldName)
                    {
                        this.IsFromCellEndEdit = true;

                        decimal decQty = GetCellDecimal(dvr, this.QtyFieldName1);
                        decimal decMateriaPrice = GetCellDecimal(dvr, this.MateriaPriceFieldName);
                        dvr.Cells[this.MateriaAmountFieldName].Value = decMateriaPrice * decQty;

                        this.IsFromCellEndEdit = false;
                    }
                    else if (strPropertyName == this.MateriaAmountFieldName)
                    {
                        this.IsFromCellEndEdit = true;

                        decimal decQty = GetCellDecimal(dvr, this.QtyFieldName1);
                        decimal decMateriaAmount = GetCellDecimal(dvr, this.MateriaAmountFieldName);
                        // With a quantity of zero, the material price keeps its old value.
                        if (decQty != decimal.Zero)
                        {
                            dvr.Cells[this.MateriaPriceFieldName].Value = decMateriaAmount / decQty;
                        }

                        this.IsFromCellEndEdit = false;
                    }
                }
                else if (this.QtyFieldName1 == "2")
                {
                    // When QtyFieldName1 is "2", edits are computed from the original total amount
                    // rather than from price × quantity.
                    if (strPropertyName == this.DiscountRateFieldName)
                    {
                        this.IsFromCellEndEdit = true;

                        // The total is read before it is overwritten. The discount and the total
                        // including tax below are both computed from that earlier value.
                        decimal decDiscountRate = GetCellDecimal(dvr, this.DiscountRateFieldName);
                        decimal decOriginalTotalAmount = GetCellDecimal(dvr, this.OriginalTotalAmountFieldName);

                        dvr.Cells[this.OriginalDiscountAmountFieldName].Value = decOriginalTotalAmount * (decDiscountRate / 100);
                        dvr.Cells[this.OriginalTotalAmountFieldName].Value = decOriginalTotalAmount * (decimal.One - decDiscountRate / 100);

                        // With a tax column, the total including tax uses tax minus discount as
                        // one combined rate. Otherwise it is the total after discount.
                        if (this.TaxRateFieldName != "")
                        {
                            decimal decTaxRate = GetCellDecimal(dvr, this.TaxRateFieldName);
                            dvr.Cells[this.OriginalTotalAmount4TaxFieldName].Value = decOriginalTotalAmount * (decimal.One + (decTaxRate - decDiscountRate) / 100);
                        }
                        else
                        {
                            dvr.Cells[this.OriginalTotalAmount4TaxFieldName].Value = decOriginalTotalAmount * (decimal.One - decDiscountRate / 100);
                        }

                        if (this.ExchangeRate != decimal.Zero)
                        {
                            dvr.Cells[this.TotalAmountFieldName].Value = this.ConvertByExchangeRate(decOriginalTotalAmount);
                            dvr.Cells[this.DiscountAmountFieldName].Value = this.ConvertByExchangeRate(GetCellDecimal(dvr, this.OriginalDiscountAmountFieldName));

                            if (this.OriginalTotalAmount4TaxFieldName != "" && this.TotalAmount4TaxFieldName != "")
                            {
                                dvr.Cells[this.TotalAmount4TaxFieldName].Value = this.ConvertByExchangeRate(GetCellDecimal(dvr, this.OriginalTotalAmount4TaxFieldName));
                            }
                        }

                        this.IsFromCellEndEdit = false;
                    }
                    else if (strPropertyName == this.TaxRateFieldName)
                    {
                        this.IsFromCellEndEdit = true;

                        decimal decOriginalTotalAmount = GetCellDecimal(dvr, this.OriginalTotalAmountFieldName);
                        decimal decTaxRate = GetCellDecimal(dvr, this.TaxRateFieldName);

                        dvr.Cells[this.OriginalTaxAmountFieldName].Value = decOriginalTotalAmount * (decTaxRate / 100);
                        dvr.Cells[this.OriginalTotalAmountFieldName].Value = decOriginalTotalAmount * (decimal.One - decTaxRate / 100);

                        if (this.ExchangeRate != decimal.Zero)
                        {
                            dvr.Cells[this.TotalAmountFieldName].Value = this.ConvertByExchangeRate(decOriginalTotalAmount);
                            dvr.Cells[this.DiscountAmountFieldName].Value = this.ConvertByExchangeRate(GetCellDecimal(dvr, this.OriginalDiscountAmountFieldName));
                        }

                        this.IsFromCellEndEdit = false;
                    }
                    else if (strPropertyName == this.OriginalTotalAmountFieldName)
                    {
                        this.IsFromCellEndEdit = true;

                        // The total including tax is chosen by which rate columns exist. For
                        // example, on a total of 200: both columns (13% tax, 10% discount) give
                        // 206, discount only (10%) gives 180, tax only (13%) gives 226, and
                        // neither gives 200.
                        decimal decOriginalTotalAmount = GetCellDecimal(dvr, this.OriginalTotalAmountFieldName);

                        if (this.DiscountRateFieldName != "" && this.TaxRateFieldName != "")
                        {
                            decimal decDiscountRate = GetCellDecimal(dvr, this.DiscountRateFieldName);
                            decimal decTaxRate = GetCellDecimal(dvr, this.TaxRateFieldName);
                            dvr.Cells[this.OriginalTotalAmount4TaxFieldName].Value = decOriginalTotalAmount * (decimal.One + (decTaxRate - decDiscountRate) / 100);
                        }
                        else if (this.DiscountRateFieldName != "")
                        {
                            decimal decDiscountRate = GetCellDecimal(dvr, this.DiscountRateFieldName);
                            dvr.Cells[this.OriginalTotalAmount4TaxFieldName].Value = decOriginalTotalAmount * (decimal.One - decDiscountRate / 100);
                        }
                        else if (this.TaxRateFieldName != "")
                        {
                            decimal decTaxRate = GetCellDecimal(dvr, this.TaxRateFieldName);
                            dvr.Cells[this.OriginalTotalAmount4TaxFieldName].Value = decOriginalTotalAmount * (decimal.One + decTaxRate / 100);
                        }
                        else
                        {
                            dvr.Cells[this.OriginalTotalAmount4TaxFieldName].Value = decOriginalTotalAmount;
                        }

                        // Converts the total, and the total including tax when both of its column
                        // names are set, to local currency.
                        if (this.ExchangeRate != decimal.Zero)
                        {
                            dvr.Cells[this.TotalAmountFieldName].Value = this.ConvertByExchangeRate(decOriginalTotalAmount);

                            if (this.OriginalTotalAmount4TaxFieldName != "" && this.TotalAmount4TaxFieldName != "")
                            {
                                dvr.Cells[this.TotalAmount4TaxFieldName].Value = this.ConvertByExchangeRate(GetCellDecimal(dvr, this.OriginalTotalAmount4TaxFieldName));
                            }
                        }

                        this.IsFromCellEndEdit = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Clears the re-entry flag so that a failure inside a branch does not make every
                // later edit return early at the guard near the top.
                this.IsFromCellEndEdit = false;
                // Exceptions are handed to WinFunction.DealWithError instead of propagating out of
                // the grid event.
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 勾选类栏位的开始编辑事件
        /// 未设置发货单位时不允许修改锁定换算率
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdMain_BoolCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0 || e.ColumnIndex < 0)
                {
                    return;
                }

                // Pages whose grid has no SndUOMID column skip this rule entirely, and the
                // checkbox stays editable.
                if (!this.grdMain.Columns.Contains("SndUOMID"))
                {
                    return;
                }

                string strPropertyName = this.grdMain.Columns[e.ColumnIndex].DataPropertyName;
                // Only the IsLockRate checkbox is guarded. Every other boolean column can always
                // be edited.
                if (strPropertyName == "IsLockRate")
                {
                    DataRowView drv = this.grdMain.Rows[e.RowIndex].DataBoundItem as DataRowView;
                    // Cancelling keeps the checkbox unchanged when the row has no secondary unit,
                    // or when it is not bound to a DataRowView.
                    if (drv == null || drv["SndUOMID"] == System.DBNull.Value)
                    {
                        e.Cancel = true;
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 在原表显示的Grid的CellBeginEdit事件
        /// 未设置发货单位时不允许修改发货数量类栏位
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0 || e.ColumnIndex < 0)
                {
                    return;
                }

                // As in the checkbox handler, the rule applies only to grids that show a SndUOMID
                // column.
                if (!this.grdMain.Columns.Contains("SndUOMID"))
                {
                    return;
                }

                string strPropertyName = this.grdMain.Columns[e.ColumnIndex].DataPropertyName;
                // Only the secondary-unit quantity and rate columns listed here are locked when no
                // secondary unit is set. Every other column can be edited normally.
                switch (strPropertyName)
                {
                    case "SndApplyQty":
                    case "SndOrderQty":
                    case "SndInvoiceQty":
                    case "SndPlanProductionQty":
                    case "SndStockCheckQty":
                    case "SndPurchaseQty":
                    case "SndAdvanceQty":
                    case "SndChildItemQty":
                    case "SndOriginalQty":
                    case "SndUOMRate":
                    case "SndPureQty":
                    case "SndMustQty":
                    case "SndStockDiffQty":
                        DataRowView drv = this.grdMain.Rows[e.RowIndex].DataBoundItem as DataRowView;
                        if (drv == null || drv["SndUOMID"] == System.DBNull.Value)
                        {
                            e.Cancel = true;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 在原表显示的Grid的CellEndEdit事件
        /// 对单据行中的数量进行多单位换算
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0 || e.ColumnIndex < 0)
                {
                    return;
                }

                // Conversion runs again once the edit is committed. Unlike the cell-changed path,
                // it does not require the row to be in edit state and does not check the re-entry
                // flag.
                if (this.ComputeUOM)
                {
                    DataRowView drv = null;
                    try
                    {
                        drv = this.grdMain.Rows[e.RowIndex].DataBoundItem as DataRowView;
                    }
                    catch
                    {
                        return;
                    }

                    // The bound property name tells UOMFormula which quantity column was edited,
                    // so it can convert the other three from it.
                    string strPropertyName = this.grdMain.Columns[e.ColumnIndex].DataPropertyName;
                    if (drv != null)
                    {
                        UOMFormula.ConvertUOMQty(drv.Row, strPropertyName, this.grdMain.Rows[e.RowIndex], this.QtyFieldName1, this.QtyFieldName2, this.QtyFieldName3, this.QtyFieldName4);
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 快捷键事件，F12打开多单位选择窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pagePresentation_ShortcutEvent(object sender, KeyEventArgs e)
        {
            // The shortcut event fires for every key, so anything other than F12 is ignored.
            if (e.KeyCode != Keys.F12)
            {
                return;
            }

            // With no current row there is nothing to fill, so no dialog is opened.
            if (this.grdMain.CurrentRow == null)
            {
                return;
            }

            string strItemAttrib1 = "";
            string strItemAttrib2 = "";
            string strItemAttrib3 = "";
            string strItemAttrib4 = "";
            string strItemAttrib5 = "";
            string strItemAttrib6 = "";
            string strItemBatch = "";
            string strItemModel = "";

            // This handler has no try block. An unbound current row, a PageParms value that is not
            // a string dictionary, or a missing ItemType key throws to the event's raiser.
            DataRow dr = ((DataRowView)this.grdMain.CurrentRow.DataBoundItem).Row;
            string itemType = ((Dictionary<string, string>)this.PageParms)["ItemType"];

            // Item types other than "1", "2" and "3" fall back to the first business-object id.
            string strBizObjID3 = "10145";
            if (itemType == "1")
                strBizObjID3 = "10145";
            else if (itemType == "2")
                strBizObjID3 = "10153";
            else if (itemType == "3")
                strBizObjID3 = "10163";

            string strItemNCode = "";
            // The current item's code and attributes are passed as filters only when the row has
            // an item code and a cell editor with non-empty text is open. Otherwise every filter
            // is sent empty. Attribute columns missing from the table also stay empty.
            if (dr != null && dr["ItemNCode"] != System.DBNull.Value
                && this.grdMain.EditingControl != null && this.grdMain.EditingControl.Text != "")
            {
                strItemNCode = dr["ItemNCode"].ToString().TrimEnd();
                if (dr.Table.Columns.Contains("ItemAttrib1"))
                    strItemAttrib1 = dr["ItemAttrib1"].ToString().TrimEnd();
                if (dr.Table.Columns.Contains("ItemAttrib2"))
                    strItemAttrib2 = dr["ItemAttrib2"].ToString().TrimEnd();
                if (dr.Table.Columns.Contains("ItemAttrib3"))
                    strItemAttrib3 = dr["ItemAttrib3"].ToString().TrimEnd();
                if (dr.Table.Columns.Contains("ItemAttrib4"))
                    strItemAttrib4 = dr["ItemAttrib4"].ToString().TrimEnd();
                if (dr.Table.Columns.Contains("ItemAttrib5"))
                    strItemAttrib5 = dr["ItemAttrib5"].ToString().TrimEnd();
                if (dr.Table.Columns.Contains("ItemAttrib6"))
                    strItemAttrib6 = dr["ItemAttrib6"].ToString().TrimEnd();
                if (dr.Table.Columns.Contains("ItemBatch"))
                    strItemBatch = dr["ItemBatch"].ToString().TrimEnd();
                if (dr.Table.Columns.Contains("ItemModel"))
                    strItemModel = dr["ItemModel"].ToString().TrimEnd();
            }

            // After its first element, the array alternates names and values. FromBillF12 and
            // _MultiPromptMode are passed as "1".
            object obj = RequestPage.GetPageByURLParams(new string[] { "38021", "_BizObjID", strBizObjID3, "_MultiPromptMode", "1", "ItemNCode", strItemNCode,
                "ItemAttrib1", strItemAttrib1, "ItemAttrib2", strItemAttrib2, "ItemAttrib3", strItemAttrib3,
                "ItemAttrib4", strItemAttrib4, "ItemAttrib5", strItemAttrib5, "ItemAttrib6", strItemAttrib6,
                "ItemBatch", strItemBatch, "ItemModel", strItemModel, "FromBillF12", "1", "ItemType", itemType });

            ((ITSPromptForm)obj).PromptReturn += new PromptReturnEventHandler(this.grdMain_PromptReturn);
            // The return handler is attached on the line before this call so that a selection made
            // in the dialog reaches grdMain_PromptReturn.
            RequestPage.ShowDialogPage((IPageApp)obj);
        }

        /// <summary>
        /// 多单位选择返回，将选中的数据带入单据行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdMain_PromptReturn(object sender, PromptReturnArgs e)
        {
            // A multi-select result arrives as a table. A single selection arrives as one row,
            // whose whole table is used here only for the column and count checks.
            DataTable dt = (DataTable)e.DTMultiSelect;
            if (dt == null && e.SelectedDataRow != null)
            {
                dt = ((DataRow)e.SelectedDataRow).Table;
            }

            if (dt == null || dt.Rows.Count <= 0)
            {
                return;
            }

            // Adds the rate column to the prompt's table so that FillRowFromPrompt can store a
            // computed rate in it. Until then it holds DBNull, which is also what gets copied when
            // no rate can be computed.
            if (!dt.Columns.Contains("SndUOMRate"))
            {
                dt.Columns.Add("SndUOMRate", typeof(decimal));
            }

            if (e.DTMultiSelect != null)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow dr = dt.Rows[i];
                    // Balance quantities are moved into the quantity columns before copying, so
                    // the grid row receives the open quantity.
                    this.SetQtyFromBalance(dr);

                    // The first selected row replaces the current grid row. Each later row goes
                    // into the row after the last non-empty one.
                    if (i == 0)
                    {
                        this.FillRowFromPrompt(this.grdMain.CurrentRow, dr);
                    }
                    else
                    {
                        int intLast = this.grdMain.GetLastNotEmptyRowIndex();
                        // Keeps spare rows below the filled ones. For example, with 5 rows and row
                        // 2 as the last filled, 2 + 3 > 5 is false, so nothing is added and row 3
                        // is filled. With row 3 last filled, AddNewRow is called before row 4 is
                        // filled.
                        if (intLast + 3 > this.grdMain.RowCount)
                        {
                            this.grdMain.AddNewRow();
                        }
                        this.FillRowFromPrompt(this.grdMain.Rows[intLast + 1], dr);
                    }
                }
            }
            else
            {
                // In single-select mode only the selected row is used, even if its table holds
                // other rows.
                DataRow selectedRow = (DataRow)e.SelectedDataRow;
                this.SetQtyFromBalance(selectedRow);
                this.FillRowFromPrompt(this.grdMain.CurrentRow, selectedRow);
            }
        }

        /// <summary>
        /// 计算发货换算率并将选中行的数据写入单据行，然后带出价格
        /// </summary>
        /// <param name="dvr">单据行</param>
        /// <param name="sourceRow">选中的数据行</param>
        private void FillRowFromPrompt(DataGridViewRow dvr, DataRow sourceRow)
        {
            // The grid row must be bound to a DataRowView. Otherwise the cast throws.
            DataRow targetRow = ((DataRowView)dvr.DataBoundItem).Row;
            DataTable sourceTable = sourceRow.Table;

            // A secondary unit rate is computed only when the source carries a secondary unit and
            // both pure quantities, and has a conversion-direction column.
            if (sourceTable.Columns.Contains("SndUOMID") && sourceRow["SndUOMID"] != System.DBNull.Value
                && sourceTable.Columns.Contains("SndPureQty") && sourceRow["SndPureQty"] != System.DBNull.Value
                && sourceTable.Columns.Contains("PureQty") && sourceRow["PureQty"] != System.DBNull.Value
                && sourceTable.Columns.Contains("ConvertRateDirect"))
            {
                decimal decPureQty = Convert.ToDecimal(sourceRow["PureQty"]);
                decimal decSndPureQty = Convert.ToDecimal(sourceRow["SndPureQty"]);
                // A DBNull direction counts as 0.
                byte bytConvertRateDirect = 0;
                if (sourceRow["ConvertRateDirect"] != System.DBNull.Value)
                {
                    bytConvertRateDirect = Convert.ToByte(sourceRow["ConvertRateDirect"]);
                }

                // Direction 0 stores secondary ÷ base and direction 1 stores base ÷ secondary. For
                // example, 24 base and 2 secondary give 0.0833… or 12. A zero divisor or any other
                // direction leaves the rate as it was.
                if (decPureQty != decimal.Zero && bytConvertRateDirect == 0)
                {
                    sourceRow["SndUOMRate"] = decSndPureQty / decPureQty;
                }
                else if (decSndPureQty != decimal.Zero && bytConvertRateDirect == 1)
                {
                    sourceRow["SndUOMRate"] = decPureQty / decSndPureQty;
                }
            }

            // Copies every source column whose name also exists in the target and is not read-only
            // there. Values must fit the target column's type, or the assignment throws.
            int columnCount = sourceTable.Columns.Count;
            for (int i = 0; i < columnCount; i++)
            {
                string columnName = sourceTable.Columns[i].ColumnName;

                if (targetRow.Table.Columns.Contains(columnName) && !targetRow.Table.Columns[columnName].ReadOnly)
                {
                    targetRow[columnName] = sourceRow[i];
                }

                // Location id and name are also copied into the output-location columns when the
                // target has them, in addition to the normal same-name copy.
                if (columnName == "LocationNCodeID" && targetRow.Table.Columns.Contains("OutputLocationNCodeID"))
                {
                    targetRow["OutputLocationNCodeID"] = sourceRow[i];
                }

                if (columnName == "LocationNCodeName" && targetRow.Table.Columns.Contains("OutputLocationNCodeName"))
                {
                    targetRow["OutputLocationNCodeName"] = sourceRow[i];
                }
            }

            // Prices are read only after all columns are copied, so the lookup sees the new item,
            // attributes and quantities.
            this.RowReadPrice(dvr.Index);
        }

        /// <summary>
        /// 以未结数量作为数量
        /// </summary>
        /// <param name="dr"></param>
        private void SetQtyFromBalance(DataRow dr)
        {
            // Copies the open base quantity into QtyFieldName1, adding that column to the prompt's
            // table if it is missing. A zero or negative balance becomes 0.
            if (dr.Table.Columns.Contains("PureQtyBal"))
            {
                if (!dr.Table.Columns.Contains(this.QtyFieldName1))
                {
                    dr.Table.Columns.Add(this.QtyFieldName1, typeof(decimal));
                }

                if (Convert.ToDecimal(dr["PureQtyBal"]) > decimal.Zero)
                {
                    dr[this.QtyFieldName1] = dr["PureQtyBal"];
                }
                else
                {
                    dr[this.QtyFieldName1] = 0;
                }
            }

            // Without a secondary balance column, the secondary quantity is left alone.
            if (!dr.Table.Columns.Contains("SndPureQtyBal"))
            {
                return;
            }

            if (!dr.Table.Columns.Contains(this.QtyFieldName2))
            {
                dr.Table.Columns.Add(this.QtyFieldName2, typeof(decimal));
            }

            // A DBNull secondary balance stays DBNull, a positive balance is copied, and zero or
            // negative balances become 0.
            if (dr["SndPureQtyBal"] == System.DBNull.Value)
            {
                dr[this.QtyFieldName2] = System.DBNull.Value;
            }
            else if (Convert.ToDecimal(dr["SndPureQtyBal"]) > decimal.Zero)
            {
                dr[this.QtyFieldName2] = dr["SndPureQtyBal"];
            }
            else
            {
                dr[this.QtyFieldName2] = 0;
            }
        }
        #endregion

        /// <summary>
        /// 按汇率由本币单价换算原币单价
        /// </summary>
        /// <param name="decExchangeRate">汇率</param>
        /// <param name="bytConvertMode">转换方式</param>
        protected void ConvertPriceAndAmount(decimal decExchangeRate, byte bytConvertMode)
        {
            // The rate and mode are stored for every later cell edit. A mode of 0 is treated as 1,
            // so ConvertByExchangeRate never receives 0 from here.
            this.ExchangeRate = decExchangeRate;
            if (bytConvertMode == 0)
            {
                bytConvertMode = 1;
            }
            this.ConvertMode = bytConvertMode;

            // Covers every grid row, and skips rows whose local price is DBNull. Only the original
            // net price is written. Amounts and tax cells are not recalculated here.
            for (int i = 0; i < this.grdMain.Rows.Count; i++)
            {
                DataGridViewRow dvr = this.grdMain.Rows[i];
                if (dvr.Cells[this.BillPriceFieldName].Value != System.DBNull.Value)
                {
                    decimal decBillPrice = Convert.ToDecimal(dvr.Cells[this.BillPriceFieldName].Value);
                    // Works in the opposite direction from ConvertByExchangeRate. With a rate of 7
                    // in mode 1, a local price of 700 becomes 100, and converting 100 back gives
                    // 700. A rate of zero in mode 1 throws DivideByZeroException, and this method
                    // does not catch it.
                    dvr.Cells[this.OriginalBillPriceFieldName].Value = bytConvertMode == 1 ? decBillPrice / decExchangeRate : decBillPrice * decExchangeRate;
                }
            }

            // Repaints the grid so the rewritten prices are shown.
            this.grdMain.Refresh();
        }
    }
}
