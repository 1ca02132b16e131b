/*
 * Edits the pricing of one order line in a WinForms control: unit price, pricing quantity,
 * material discount, add/minus amount, repair fee, order quantity, set discount, manual adjustment
 * and rounding, and shows the resulting sales price and discounted amount. Every value lives in an
 * editor's Value4DB, and the properties parse it back into numbers. The host sets PageParam and
 * GbParent, then loads a line through ItemInfo or SetFieldsValue; both index PageParam, so it must
 * be set first. Load reads the decimal-place setting, builds the layout and attaches the change
 * handlers. Each edit leads to AutoCalculateByPriceQty: sales price = unit price × pricing
 * quantity × material discount% + add/minus + repair fee; amount = sales price × order quantity ×
 * discount% + adjustment, both rounded through chkRoundAmount. AutoCalculateByParm first turns a
 * height and width into a pricing quantity according to DoorComputePriceMethod.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using ZalveZa.AppConfig;
using ZalveZa.AppShop;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.SM.ModifyBill;
using ZalveZa.UIBase_Perm;
using ZalveZa.UIControl;
using ZalveZa.Helper;
using ZalveZa.PageCommon.PageCommonHelper;

namespace ZalveZa.SM.Controls
{
    /// <summary>
    /// 订单产品计价信息编辑器
    /// </summary>
    public class TSItemInfo : UserControl
    {
        /// <summary>
        /// InitializeComponent must run first, because every editor referenced below is created
        /// there. The constructor then hooks the repair-principal prompt and the Load event, and
        /// shows or hides the special-standard checkbox from configuration.
        /// </summary>
        public TSItemInfo()
        {
            InitializeComponent();

            // The collections are created here so that ChangeEdiotrStyleByModify and LstEditor
            // have instances even if they are used before Load runs BuildPageLayout.
            colFieldList = new Dictionary<string, Control>();
            colEditorList = new List<Control>();

            // The repair-principal prompt raises PromptBizObjCreated when it builds its lookup
            // object, and the handler narrows the rows that lookup offers.
            this.txtRepairPrincipal.PromptBizObjCreated += new PromptBizObjCreatedEventHandler(txtRepairPrinciple_OnPromptBizObjCreatedEvent);
            this.Load += new EventHandler(TSItemInfo_Load);

            //特殊生产标准是否手工算料，决定是否显示特殊标准选项
            bool bolSpecialBillIsCalculateMaterial = true;
            // The local starts as true and is passed by ref, so the value it holds after the call
            // decides whether chkIsSpecial is visible.
            Settings.GetConfigValue("SpecialBillIsCalculateMaterial", ref bolSpecialBillIsCalculateMaterial);
            this.chkIsSpecial.Visible = bolSpecialBillIsCalculateMaterial;
        }

        /// <summary>
        /// Runs once when the control loads, in this order: read the decimal places, format the
        /// pricing quantity, build the layout, attach the value handlers, then hook the
        /// price-history and rounding events.
        /// </summary>
        private void TSItemInfo_Load(object sender, EventArgs e)
        {
            try
            {
                // lngDecimalCount keeps its default of 4 unless the configuration call changes it.
                // It drives both the display format set below and the rounding in DecimalRound, so
                // the two stay in step.
                Settings.GetConfigValue("DoorComputePriceQtyRound", ref this.lngDecimalCount);

                //按计价数量的小数位数设置显示格式
                this.txtProductCount.FormatString = "0.";
                // Appends one "0" per decimal place: 4 places give "0.0000" and 2 places give
                // "0.00".
                for (int i = 0; i < lngDecimalCount; i++)
                {
                    this.txtProductCount.FormatString = this.txtProductCount.FormatString + "0";
                }

                // BuildPageLayout reads PageParam, so a host that sets PageParam before the
                // control loads gets the repair layout here when PreferenceBill is "2".
                BuildPageLayout();

                // Attaches the recalculation handlers. The flag inside BeginTextChangeEventHandler
                // keeps a later SetFieldsValue from attaching them a second time.
                BeginTextChangeEventHandler(true);

                // The drop-down list of the repair-principal prompt shows only the ConstText
                // column, which the designer also uses as its code and text column.
                this.txtRepairPrincipal.TextBox.ListColumns.Clear();
                this.txtRepairPrincipal.TextBox.ListColumns.Add("ConstText");

                // Price-history requests from the unit-price editor are re-raised through this
                // control's DisplayHistoryPrice event. Toggling rounding recalculates through the
                // full price branch.
                this.txtAreaPrice.DisplayHistoryPrice += new TSHistoryPriceEditor.DisplayHistoryPriceEventHandler(txtAreaPrice_DisplayHistoryPrice);
                this.chkRoundAmount.TSTSRoundAmountCheckChanged += new EventHandler(chkRoundAmount_CheckChanged);
            }
            catch (Exception ex)
            {
                // Any exception from the configuration read, the layout or the hookups goes to
                // WinFunction.DealWithError and does not escape the Load event.
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// The criteria string limits the prompt's lookup object to rows whose FieldName is
        /// RepairPrincipal.
        /// </summary>
        private void txtRepairPrinciple_OnPromptBizObjCreatedEvent(object sender, PromptBizObjCreatedArgs e)
        {
            try
            {
                e.CriteriaCustomer = "FieldName='RepairPrincipal'";
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void txtRepairPrinciple_OnPromptButtonClick(object sender, EventArgs e)
        {
            ((DataView)this.txtRepairPrincipal.DataSource).RowFilter="FieldName='RepairPrincipal'";
        }

        #region 字段改变事件

        /// <summary>
        /// 注册或注销编辑器的值改变事件
        /// </summary>
        public void BeginTextChangeEventHandler(bool bolIsAdd)
        {
            // With true, handlers are attached only if the flag shows they are not attached yet.
            // With false, they are detached only if they are attached. For example, two calls with
            // true attach each handler once, and a following false removes them all. Removing with
            // a newly created delegate works because delegates compare equal by target and method.
            if (bolIsAdd)
            {
                if (!bolTextChangeRegistered)
                {
                    // The unit price recalculates when focus leaves its editor, not on each edit.
                    // All the other editors recalculate through ValueChangedByEdit.
                    this.txtAreaPrice.LostFocus += new EventHandler(txtAreaPrice_LostFocus);
                    this.txtProductCount.ValueChangedByEdit += new EventHandler(txtProductCount_ValueChangedByEdit);
                    this.txtOrderQty.ValueChangedByEdit += new EventHandler(txtOrderQty_ValueChangedByEdit);
                    this.txtDiscount.ValueChangedByEdit += new EventHandler(txtDiscount_ValueChangedByEdit);
                    this.txtDoorPriceAdjust.ValueChangedByEdit += new EventHandler(txtDoorPriceAdjust_ValueChangedByEdit);
                    this.txtAddPriceAmount.ValueChangedByEdit += new EventHandler(txtAddPriceAmount_ValueChangedByEdit);
                    this.txtMeterialDiscount.ValueChangedByEdit += new EventHandler(txtMeterialDiscount_ValueChangedByEdit);
                    this.txtRepairPrice.ValueChangedByEdit += new EventHandler(txtRepairPrice_ValueChangedByEdit);
                }
            }
            else if (bolTextChangeRegistered)
            {
                this.txtAreaPrice.LostFocus -= new EventHandler(txtAreaPrice_LostFocus);
                this.txtProductCount.ValueChangedByEdit -= new EventHandler(txtProductCount_ValueChangedByEdit);
                this.txtOrderQty.ValueChangedByEdit -= new EventHandler(txtOrderQty_ValueChangedByEdit);
                this.txtDiscount.ValueChangedByEdit -= new EventHandler(txtDiscount_ValueChangedByEdit);
                this.txtDoorPriceAdjust.ValueChangedByEdit -= new EventHandler(txtDoorPriceAdjust_ValueChangedByEdit);
                this.txtAddPriceAmount.ValueChangedByEdit -= new EventHandler(txtAddPriceAmount_ValueChangedByEdit);
                this.txtMeterialDiscount.ValueChangedByEdit -= new EventHandler(txtMeterialDiscount_ValueChangedByEdit);
                this.txtRepairPrice.ValueChangedByEdit -= new EventHandler(txtRepairPrice_ValueChangedByEdit);
            }

            // The flag always ends up equal to the argument, so the next call knows whether there
            // is anything to attach or detach.
            bolTextChangeRegistered = bolIsAdd;
        }

        /// <summary>
        /// Rounding affects both the price and the amount. The DoorPriceAddMinus type selects the
        /// branch of AutoCalculateByPriceQty that recomputes both.
        /// </summary>
        private void chkRoundAmount_CheckChanged(object sender, EventArgs e)
        {
            try
            {
                AutoCalculateByPriceQty(enPriceItemType.DoorPriceAddMinus);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// The material discount is a factor of the sales price, so the full price branch runs.
        /// </summary>
        private void txtMeterialDiscount_ValueChangedByEdit(object sender, EventArgs e)
        {
            try
            {
                AutoCalculateByPriceQty(enPriceItemType.MeterialDiscount);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// A changed unit price feeds the sales price formula, so the price and the amount are both
        /// recomputed.
        /// </summary>
        private void txtAreaPrice_LostFocus(object sender, EventArgs e)
        {
            try
            {
                AutoCalculateByPriceQty(enPriceItemType.AreaPrice);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// A directly typed add/minus total is added into the sales price, so the full branch runs.
        /// </summary>
        private void txtAddPriceAmount_ValueChangedByEdit(object sender, EventArgs e)
        {
            try
            {
                AutoCalculateByPriceQty(enPriceItemType.DoorPriceAddMinus);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// IsManualChangePrice is set only after the recalculation succeeds.
        /// AutoCalculateByParm(string, string) clears it again when the size changes.
        /// </summary>
        private void txtProductCount_ValueChangedByEdit(object sender, EventArgs e)
        {
            try
            {
                AutoCalculateByPriceQty(enPriceItemType.PriceQty);
                IsManualChangePrice = true;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void txtAreaPrice_ValueChangedByEdit(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The manual adjustment is added after quantity and discount, so only the amount branch
        /// runs and the unit price is kept as it is.
        /// </summary>
        private void txtDoorPriceAdjust_ValueChangedByEdit(object sender, EventArgs e)
        {
            try
            {
                AutoCalculateByPriceQty(enPriceItemType.DoorPriceAdjust);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// The set discount applies only to the amount, so the amount-only branch runs.
        /// </summary>
        private void txtDiscount_ValueChangedByEdit(object sender, EventArgs e)
        {
            try
            {
                AutoCalculateByPriceQty(enPriceItemType.Discount);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// txtOrderQty backs the InvoiceQty property. Order quantity multiplies only the amount, so
        /// the unit price is left unchanged.
        /// </summary>
        private void txtOrderQty_ValueChangedByEdit(object sender, EventArgs e)
        {
            try
            {
                AutoCalculateByPriceQty(enPriceItemType.InvoiceQty);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// The repair fee is a term of the sales price, so the full branch recomputes the price and
        /// the amount.
        /// </summary>
        private void txtRepairPrice_ValueChangedByEdit(object sender, EventArgs e)
        {
            try
            {
                AutoCalculateByPriceQty(enPriceItemType.RepairPrice);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        #endregion 字段改变事件

        #region  DisplayHistoryPrice 编辑器事件

        /// <summary>
        /// Signature of the history-price notification this control raises. Its arguments come
        /// unchanged from the unit-price editor.
        /// </summary>
        public delegate void DisplayHistoryPriceEventHandler(object sender, InvoiceInfoArgs e);

        /// <summary>
        /// Raised with this control as the sender whenever the unit-price editor asks for its price
        /// history.
        /// </summary>
        public event DisplayHistoryPriceEventHandler DisplayHistoryPrice;

        /// <summary>
        /// Forwards the editor's request so that subscribers see this control, not the inner
        /// editor, as the source.
        /// </summary>
        private void txtAreaPrice_DisplayHistoryPrice(object sender, InvoiceInfoArgs e)
        {
            try
            {
                this.OnDisplayHistoryPriceEventHandler(e);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Skips the call when nothing has subscribed. The method is virtual so a derived control
        /// can intercept the notification.
        /// </summary>
        protected virtual void OnDisplayHistoryPriceEventHandler(InvoiceInfoArgs e)
        {
            if (DisplayHistoryPrice != null)
            {
                this.DisplayHistoryPrice(this, e);
            }
        }

        #endregion  DisplayHistoryPrice 编辑器事件

        #region 物辅加价计算方法

        /// <summary>
        /// 按加减价项目计算加减价总额及说明，并重新计算单价
        /// </summary>
        public void AutoCalculateByDoorPriceAddMinus
            (string ParmDoorPriceAddMinusName1, string ParmDoorPriceAddMinusName2, string ParmDoorPriceAddMinusName3, string ParmDoorPriceAddMinusName4,
             string ParmDoorPriceAddMinusValue1, string ParmDoorPriceAddMinusValue2, string ParmDoorPriceAddMinusValue3, string ParmDoorPriceAddMinusValue4
             )
        {
            // Example: values "30", "", "-10" and "abc" parse to 30, 0, -10 and 0. The total is
            // 20, and the description lists only the first and third items, as
            // "name1:30;name3:-10".
            decimal decDoorPriceAddMinus1 = 0;
            decimal decDoorPriceAddMinus2 = 0;
            decimal decDoorPriceAddMinus3 = 0;
            decimal decDoorPriceAddMinus4 = 0;

            // TryParse sets its out value to 0 when it fails, so a blank or non-numeric item
            // counts as zero. Parsing uses the current culture.
            decimal.TryParse(ParmDoorPriceAddMinusValue1, out decDoorPriceAddMinus1);
            decimal.TryParse(ParmDoorPriceAddMinusValue2, out decDoorPriceAddMinus2);
            decimal.TryParse(ParmDoorPriceAddMinusValue3, out decDoorPriceAddMinus3);
            decimal.TryParse(ParmDoorPriceAddMinusValue4, out decDoorPriceAddMinus4);

            // The sum is written to the add/minus editor through the DoorPriceAddMinus setter,
            // which does not recalculate by itself.
            this.DoorPriceAddMinus = decDoorPriceAddMinus1 + decDoorPriceAddMinus2 + decDoorPriceAddMinus3 + decDoorPriceAddMinus4;

            string DoorPriceAddMinus_Tip = "";

            // Only non-zero items enter the description. A semicolon is placed between entries,
            // but never before the first one.
            if (decDoorPriceAddMinus1 != 0)
                DoorPriceAddMinus_Tip += DoorPriceAddMinus_Tip == "" ? ParmDoorPriceAddMinusName1 + ":" + decDoorPriceAddMinus1.ToString() : ";" + ParmDoorPriceAddMinusName1 + ":" + decDoorPriceAddMinus1.ToString();
            if (decDoorPriceAddMinus2 != 0)
                DoorPriceAddMinus_Tip += DoorPriceAddMinus_Tip == "" ? ParmDoorPriceAddMinusName2 + ":" + decDoorPriceAddMinus2.ToString() : ";" + ParmDoorPriceAddMinusName2 + ":" + decDoorPriceAddMinus2.ToString();
            if (decDoorPriceAddMinus3 != 0)
                DoorPriceAddMinus_Tip += DoorPriceAddMinus_Tip == "" ? ParmDoorPriceAddMinusName3 + ":" + decDoorPriceAddMinus3.ToString() : ";" + ParmDoorPriceAddMinusName3 + ":" + decDoorPriceAddMinus3.ToString();
            if (decDoorPriceAddMinus4 != 0)
                DoorPriceAddMinus_Tip += DoorPriceAddMinus_Tip == "" ? ParmDoorPriceAddMinusName4 + ":" + decDoorPriceAddMinus4.ToString() : ";" + ParmDoorPriceAddMinusName4 + ":" + decDoorPriceAddMinus4.ToString();

            // The description is stored before the recalculation, and the recalculation then reads
            // the new total back from the editor.
            this.DoorPriceAddMinusDesc = DoorPriceAddMinus_Tip;
            AutoCalculateByPriceQty(enPriceItemType.DoorPriceAddMinus);
        }

        #endregion

        /// <summary>
        /// 设置加减价说明及加减价总额，并重新计算单价
        /// </summary>
        public void AdjustPriceItem(string strAddPriceDesc, decimal decAddPriceAmount, bool IsForbidEditPrice)
        {
            // IsForbidEditPrice locks only the unit-price editor. SetAreaPriceAndAddReadOnly is
            // the method that locks both the unit price and the add/minus total.
            this.DoorPriceAddMinusDesc = strAddPriceDesc;
            this.DoorPriceAddMinus = decAddPriceAmount;
            this.txtAreaPrice.ReadOnly = IsForbidEditPrice;
            AutoCalculateByPriceQty(enPriceItemType.DoorPriceAddMinus);
        }

        /// <summary>
        /// 按改变的计价项目自动计算单价及折后金额
        /// </summary>
        private void AutoCalculateByPriceQty(enPriceItemType intPriceItemType)
        {
            decimal decBillPrice;
            decimal decInvoiceAmount;
            decimal decDiscount;
            int intRoundFlag;

            // Quantity, discount and adjustment do not enter the unit price, so the stored price
            // is only re-rounded and the amount is recomputed. Example: price 374, quantity 2,
            // discount 95 give 374 × 2 × 0.95 = 710.6, and an adjustment of 10 makes 720.6 before
            // GetRoundAmount. Any type not listed in either branch changes nothing.
            if (intPriceItemType == enPriceItemType.InvoiceQty ||
                intPriceItemType == enPriceItemType.Discount ||
                intPriceItemType == enPriceItemType.DoorPriceAdjust)
            {
                //单价不变，只重新计算金额
                this.chkRoundAmount.GetRoundPrice(this.BillPrice, out decBillPrice, out intRoundFlag);
                this.BillPrice = decBillPrice;

                // The discount is entered as a percentage. A blank discount reads as 100, which
                // gives a factor of 1.
                decDiscount = this.Discount / 100;
                this.chkRoundAmount.GetRoundAmount(decBillPrice * this.InvoiceQty * decDiscount + this.DoorPriceAdjust, out decInvoiceAmount, out intRoundFlag);
                this.InvoiceAmount = decInvoiceAmount;
            }
            else if (intPriceItemType == enPriceItemType.AreaPrice ||
                     intPriceItemType == enPriceItemType.DoorPriceAddMinus ||
                     intPriceItemType == enPriceItemType.PriceQty ||
                     intPriceItemType == enPriceItemType.MeterialDiscount ||
                     intPriceItemType == enPriceItemType.RepairPrice)
            {
                // Example: unit price 200, quantity 1.8, material discount 90% and add/minus 50
                // with no repair fee give 200 × 1.8 × 0.9 + 50 = 374 before rounding. A blank
                // material discount reads as 0, so the whole area term drops out.
                decimal decMeterialDiscount = this.MeterialDiscount / 100;       //材料折扣
                decimal decAreaPrice = this.AreaPrice;                           //面积单价
                decimal decPriceQty = this.PriceQty;                             //计价数量
                decimal decDoorPriceAddMinus = this.DoorPriceAddMinus;           //加减价总额

                //销售单价 = 单价 * 计价数量 * 材料折扣 + 加减价 + 返修费用
                this.BillPrice = decAreaPrice * decPriceQty * decMeterialDiscount + decDoorPriceAddMinus + this.RepairPrice;

                // The price is rounded first and written back, and the amount is computed from
                // that rounded price. The amount therefore always derives from the displayed sales
                // price.
                this.chkRoundAmount.GetRoundPrice(this.BillPrice, out decBillPrice, out intRoundFlag);
                this.BillPrice = decBillPrice;

                //折后金额 = 单价 * 订货数 * 整套折扣 + 手工调价
                decDiscount = this.Discount / 100;
                this.chkRoundAmount.GetRoundAmount(this.BillPrice * this.InvoiceQty * decDiscount + this.DoorPriceAdjust, out decInvoiceAmount, out intRoundFlag);
                this.InvoiceAmount = decInvoiceAmount;
            }
        }

        /// <summary>
        /// 根据输入的【高度-宽度】(毫米)计算出计价数量
        /// </summary>
        /// <param name="strHeightValue"></param>
        /// <param name="strWidthValue"></param>
        public void AutoCalculateByParm(string strHeightValue, string strWidthValue)
        {
            // A blank string counts as 0. Non-numeric text makes Convert.ToDecimal throw a
            // FormatException, which reaches the caller.
            decimal decHeight;
            decimal decWidth;
            decimal decPriceQty;

            if (strHeightValue != "")
                decHeight = Convert.ToDecimal(strHeightValue);
            else
                decHeight = 0;

            if (strWidthValue != "")
                decWidth = Convert.ToDecimal(strWidthValue);
            else
                decWidth = 0;

            //尺寸未改变，不需重新计算
            if (Math.Round(decHeight, 2) == Math.Round(decTotalHeight, 2) && Math.Round(decWidth, 2) == Math.Round(decTotalWidth, 2))
                return;

            // The check above compares sizes to two decimals, so 2000.004 against a stored 2000
            // returns without recalculating. SetTotalSize sets these same fields, so priming them
            // there also suppresses the next recalculation for the same size.
            decTotalHeight = decHeight;
            decTotalWidth = decWidth;
            // A new size replaces any hand-entered pricing quantity, so the manual flag is
            // cleared.
            IsManualChangePrice = false;

            decPriceQty = 0;

            // Sizes are in millimetres. Each method turns them into square metres or metres and
            // then raises the result to the minimum pricing area.
            switch (DoorComputePriceMethod)
            {
                // Method 0 prices per piece. It sets the minimum area to 1 through its setter,
                // which also refreshes the group caption, and uses a quantity of 1.
                case 0:
                    DoorComputePriceMinArea = 1;
                    decPriceQty = 1;
                    break;
                // Area: height 2000 and width 900 give 2000 × 900 / 1000000 = 1.8. With a minimum
                // of 2, the quantity becomes 2.
                case 1:
                    decPriceQty = decHeight * decWidth / 1000000;
                    if (DoorComputePriceMinArea > decPriceQty)
                        decPriceQty = DoorComputePriceMinArea;
                    break;
                // Height only: 2000 mm gives 2.0 m.
                case 2:
                    decPriceQty = decHeight / 1000;
                    if (DoorComputePriceMinArea > decPriceQty)
                        decPriceQty = DoorComputePriceMinArea;
                    break;
                // Perimeter: (2000 + 900) × 2 / 1000 = 5.8 m.
                case 3:
                    decPriceQty = (decHeight + decWidth) * 2 / 1000;
                    if (DoorComputePriceMinArea > decPriceQty)
                        decPriceQty = DoorComputePriceMinArea;
                    break;
                // Two heights plus one width: (4000 + 900) / 1000 = 4.9 m.
                case 4:
                    decPriceQty = (decHeight * 2 + decWidth) / 1000;
                    if (DoorComputePriceMinArea > decPriceQty)
                        decPriceQty = DoorComputePriceMinArea;
                    break;
                // Keeps the quantity already in the editor and only raises it to the minimum.
                case 5:
                    decPriceQty = PriceQty;
                    if (DoorComputePriceMinArea > decPriceQty)
                        decPriceQty = DoorComputePriceMinArea;
                    break;
            }

            // For a method value outside 0 to 5, the quantity stays 0. The overload then lifts it
            // to the minimum area.
            AutoCalculateByParm(decPriceQty);
        }

        /// <summary>
        /// 根据计价数量计算销售单价及折后金额
        /// </summary>
        /// <param name="decPriceQty"></param>
        public void AutoCalculateByParm(decimal decPriceQty)
        {
            decimal decBillPrice;
            decimal decInvoiceAmount;
            int intRoundFlag;

            // The minimum applies here to every method except 5. For example, minimum 2 and
            // quantity 1.8 give 2. When this overload is called directly with method 5, a quantity
            // below the minimum is kept.
            if (DoorComputePriceMethod != 5 && DoorComputePriceMinArea > decPriceQty)
            {
                decPriceQty = DoorComputePriceMinArea;
            }

            // Only a special production standard uses the computed quantity. Otherwise the pricing
            // quantity is fixed at 1. The PriceQty setter rounds to lngDecimalCount, and the value
            // is read back already rounded.
            if (bolIsUnCommon)
            {
                PriceQty = decPriceQty;
            }
            else
            {
                PriceQty = 1;
            }

            decimal decMeterialDiscount = MeterialDiscount / 100;
            decimal decAreaPrice = AreaPrice;
            decimal decQty = PriceQty;
            decimal decDoorPriceAddMinus = DoorPriceAddMinus;

            // This is the same formula as the full branch of AutoCalculateByPriceQty. A change to
            // the pricing rule has to be made in both places.
            BillPrice = decAreaPrice * decQty * decMeterialDiscount + decDoorPriceAddMinus + RepairPrice;

            this.chkRoundAmount.GetRoundPrice(BillPrice, out decBillPrice, out intRoundFlag);
            BillPrice = decBillPrice;

            decimal decDiscount = Discount / 100;
            this.chkRoundAmount.GetRoundAmount(BillPrice * InvoiceQty * decDiscount + DoorPriceAdjust, out decInvoiceAmount, out intRoundFlag);
            InvoiceAmount = decInvoiceAmount;
        }

        /// <summary>
        /// 按价格权限设置单价、销售单价、金额是否显示
        /// </summary>
        private void SetPriceVisibleByPermission()
        {
            // Hides the unit price, sales price and amount together. The calculations still run
            // and still write to the hidden editors.
            bool bolVisible = PerformVerifyPermission.HasPAPermisson;
            this.txtAreaPrice.Visible = bolVisible;
            this.txtSalesPrice.Visible = bolVisible;
            this.txtAmount.Visible = bolVisible;
        }

        /// <summary>
        /// 订单修改状态
        /// </summary>
        public void BillStateChanged()
        {
            // The layout depends on PreferenceBill in PageParam, so changing bill state rebuilds
            // it. The editor lists are cleared and refilled in the process.
            BuildPageLayout();
        }

        /// <summary>
        /// 是否特殊生产标准
        /// </summary>
        public bool IsUnCommon
        {
            get
            {
                return this.bolIsUnCommon;
            }
            set
            {
                // The flag is stored before RefreshByDoorComputePriceMethod runs, because that
                // method reads IsUnCommon to decide whether the pricing quantity is editable.
                this.bolIsUnCommon = value;
                RefreshByDoorComputePriceMethod(DoorComputePriceMethod);

                // Turning the flag off clears the stored size, so the next AutoCalculateByParm
                // call with any size recalculates instead of returning early. With the flag off,
                // AutoCalculateByParm(1) sets the quantity to 1.
                if (value == false)
                {
                    decTotalHeight = decTotalWidth = 0;
                    AutoCalculateByParm(1);
                }
            }
        }

        /// <summary>
        /// 订货数量
        /// </summary>
        public decimal InvoiceQty
        {
            get
            {
                // A blank editor, including DBNull, whose ToString is empty, reads as 0.
                // Non-numeric text shows a message and returns 0 without changing the editor.
                decimal decData = 0;

                if (this.txtOrderQty.Value4DB.ToString() != "")
                {
                    if (decimal.TryParse(this.txtOrderQty.Value4DB.ToString(), out decData) == false)
                    {
                        WinFunction.ShowNormalMessage("输入格式不正确！");
                        return 0;
                    }
                }

                if (this.txtOrderQty.Value4DB.ToString() == "")
                    return 0;

                return Convert.ToDecimal(this.txtOrderQty.Value4DB);
            }
            set
            {
                // Writing the quantity does not recalculate. Callers run AutoCalculateByPriceQty
                // themselves if they need the amount updated.
                this.txtOrderQty.Value4DB = value;
            }
        }

        /// <summary>
        /// 单价
        /// </summary>
        public decimal AreaPrice
        {
            get
            {
                // Same parsing as InvoiceQty, except that unparseable text also resets the editor
                // to 0 so the bad value is not read again.
                decimal decData = 0;

                if (this.txtAreaPrice.Value4DB.ToString() != "")
                {
                    if (decimal.TryParse(this.txtAreaPrice.Value4DB.ToString(), out decData) == false)
                    {
                        WinFunction.ShowNormalMessage("输入格式不正确！");
                        this.txtAreaPrice.Value4DB = 0;
                        return 0;
                    }
                }

                if (this.txtAreaPrice.Value4DB.ToString() == "")
                    return 0;

                return Convert.ToDecimal(this.txtAreaPrice.Value4DB);
            }
            set
            {
                // Writing the unit price recalculates at once. That is why the default price
                // assigned in ItemInfo already produces a sales price and an amount.
                this.txtAreaPrice.Value4DB = value;
                AutoCalculateByPriceQty(enPriceItemType.AreaPrice);
            }
        }

        #region 计价数量

        /// <summary>
        /// 计价数量属性
        /// </summary>
        public decimal PriceQty
        {
            get
            {
                // Returns the value rounded to lngDecimalCount places, so every formula sees the
                // same precision that is displayed.
                decimal decData = 0;

                if (this.txtProductCount.Value4DB.ToString() != "")
                {
                    if (decimal.TryParse(this.txtProductCount.Value4DB.ToString(), out decData) == false)
                    {
                        WinFunction.ShowNormalMessage("输入格式不正确！");
                        this.txtProductCount.Value4DB = 0;
                        return 0;
                    }
                }

                if (this.txtProductCount.Value4DB.ToString() == "")
                    return 0;

                return DecimalRound(Convert.ToDecimal(this.txtProductCount.Value4DB));
            }
            set
            {
                // With 4 places, 1.234567 is stored as 1.2346.
                this.txtProductCount.Value4DB = DecimalRound(value);
            }
        }

        /// <summary>
        /// 按系统参数的小数位数取舍
        /// </summary>
        private decimal DecimalRound(decimal Dec)
        {
            // Math.Round on a decimal rounds half to even: 1.00005 becomes 1.0000 and 1.00015
            // becomes 1.0002. A setting above 28 places makes Math.Round throw
            // ArgumentOutOfRangeException.
            return (Math.Round(Dec, (int)lngDecimalCount));
        }

        #endregion 计价数量

        /// <summary>
        /// 材料折扣
        /// </summary>
        public decimal MeterialDiscount
        {
            get
            {
                // A blank material discount reads as 0, unlike Discount, which reads blank as 100.
                // With a blank material discount, the area term of the sales price is 0.
                decimal decData = 0;

                if (this.txtMeterialDiscount.Value4DB.ToString() != "")
                {
                    if (decimal.TryParse(this.txtMeterialDiscount.Value4DB.ToString(), out decData) == false)
                    {
                        WinFunction.ShowNormalMessage("输入格式不正确！");
                        this.txtMeterialDiscount.Value4DB = 100;
                        return 0;
                    }
                }

                if (this.txtMeterialDiscount.Value4DB.ToString() == "")
                    return 0;

                return Convert.ToDecimal(this.txtMeterialDiscount.Value4DB);
            }
            // No recalculation happens on write. ItemInfo relies on the AreaPrice assignment that
            // follows it to recompute.
            set { this.txtMeterialDiscount.Value4DB = value; }
        }

        #region 加减价

        /// <summary>
        /// 加减价总额属性
        /// </summary>
        public decimal DoorPriceAddMinus
        {
            get
            {
                // Blank reads as 0, and unparseable text resets the editor to 0 after showing a
                // message.
                decimal decData;
                decData = 0;

                if (this.txtAddPriceAmount.Value4DB.ToString() != "")
                {
                    if (decimal.TryParse(this.txtAddPriceAmount.Value4DB.ToString(), out decData) == false)
                    {
                        WinFunction.ShowNormalMessage("输入格式不正确！");
                        this.txtAddPriceAmount.Value4DB = 0;
                        return 0;
                    }
                }

                if (this.txtAddPriceAmount.Value4DB.ToString() == "")
                    return 0;

                return Convert.ToDecimal(this.txtAddPriceAmount.Value4DB);
            }
            set
            {
                // Writing the total does not recalculate. AutoCalculateByDoorPriceAddMinus and
                // AdjustPriceItem call AutoCalculateByPriceQty right after writing it.
                this.txtAddPriceAmount.Value4DB = value;
            }
        }

        /// <summary>
        /// 加减价说明属性
        /// </summary>
        public string DoorPriceAddMinusDesc
        {
            set
            {
                this.txtAddPriceDesc.Value4DB = value;
            }
            get
            {
                // Trailing spaces are trimmed on read, and DBNull reads as an empty string.
                return txtAddPriceDesc.Value4DB.ToString().TrimEnd();
            }
        }

        #endregion 加减价

        /// <summary>
        /// 最小计价面积
        /// </summary>
        public decimal DoorComputePriceMinArea
        {
            get
            {
                // Unparseable text shows a message and returns 0. A DBNull value also returns 0.
                decimal decData;
                decData = 0;

                if (this.txtDoorComputePriceMinArea.Value4DB.ToString() != "")
                {
                    if (decimal.TryParse(this.txtDoorComputePriceMinArea.Value4DB.ToString(), out decData) == false)
                    {
                        WinFunction.ShowNormalMessage("输入格式不正确！");
                        return 0;
                    }
                }

                if (this.txtDoorComputePriceMinArea.Value4DB != DBNull.Value)
                {
                    return Convert.ToDecimal(this.txtDoorComputePriceMinArea.Value4DB);
                }

                return 0;
            }
            set
            {
                // The caption on the host group box is rebuilt only once GbParent has supplied it.
                // It shows the minimum to four decimals and the material price to two.
                this.txtDoorComputePriceMinArea.Value4DB = value;

                //如果有相关的显示信息，则刷新
                if (!(this.gbBillInfo == null))
                    this.gbBillInfo.Text = "第三步：产品计价   (最小计价面积:" +
                                           this.DoorComputePriceMinArea.ToString("0.0000") +
                                           ")   (材料价:" + this.MaterialAmount.ToString("0.00") +
                                           ")";
            }
        }

        /// <summary>
        /// 材料价
        /// </summary>
        public decimal MaterialAmount
        {
            // The material price is stored in a field and shown only in the group caption. It
            // takes no part in the price formulas.
            get { return _MaterialAmount; }
            set
            {
                this._MaterialAmount = value;

                //如果有相关的显示信息，则刷新
                if (!(this.gbBillInfo == null))
                    this.gbBillInfo.Text = "第三步：产品计价   (最小计价面积:" +
                                           this.DoorComputePriceMinArea.ToString("0.0000") +
                                           ")   (材料价:" + this.MaterialAmount.ToString("0.00") +
                                           ")";
            }
        }

        /// <summary>
        /// 计价方式
        /// </summary>
        public int DoorComputePriceMethod
        {
            get
            {
                // Read by AutoCalculateByParm, ChangeStatusByDoorComputePriceMethod and the
                // FactDoorComputePriceQty caption. Setting it alone does not refresh captions or
                // editability.
                return this.intDoorComputePriceMethod;
            }
            set
            {
                this.intDoorComputePriceMethod = value;
            }
        }

        /// <summary>
        /// 折扣
        /// </summary>
        public decimal Discount
        {
            get
            {
                // A blank editor means 100%, that is, no discount.
                if (this.txtDiscount.Value4DB.ToString() == "")
                    return 100;

                return Convert.ToDecimal(this.txtDiscount.Value4DB);
            }
            set
            {
                this.txtDiscount.Value4DB = value;
            }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string Description
        {
            // Description and UOM trim trailing spaces on read. Neither setter triggers a
            // recalculation.
            set { this.txtDescription.Value4DB = value; }
            get
            {
                return txtDescription.Value4DB.ToString().TrimEnd();
            }
        }

        /// <summary>
        /// 单位
        /// </summary>
        public string UOM
        {
            set { this.txtUOM.Value4DB = value; }
            get
            {
                return txtUOM.Value4DB.ToString().TrimEnd();
            }
        }

        /// <summary>
        /// 销售单价
        /// </summary>
        public decimal BillPrice
        {
            get
            {
                // A blank sales price reads as 0. The setter only writes the editor, and the
                // calculations round the value before writing it.
                if (this.txtSalesPrice.Value4DB.ToString() == "")
                    return 0;

                return Convert.ToDecimal(this.txtSalesPrice.Value4DB);
            }
            set
            {
                this.txtSalesPrice.Value4DB = value;
            }
        }

        #region 尾差

        /// <summary>
        /// 尾差 - 金额
        /// </summary>
        public decimal RoundAmount
        {
            get
            {
                // Both rounding values are held by chkRoundAmount. SetFieldsValue loads them from
                // the order row, and ItemInfo resets them.
                return this.chkRoundAmount.RoundAmount;
            }
            set
            {
                this.chkRoundAmount.RoundAmount = value;
            }
        }

        /// <summary>
        /// 尾差 - 单价
        /// </summary>
        public decimal RoundPrice
        {
            get
            {
                return this.chkRoundAmount.RoundPrice;
            }
            set
            {
                this.chkRoundAmount.RoundPrice = value;
            }
        }

        #endregion 尾差

        /// <summary>
        /// 折后金额
        /// </summary>
        public decimal InvoiceAmount
        {
            // The discounted amount is written by the calculations. A blank editor reads as 0.
            set { this.txtAmount.Value4DB = value; }
            get
            {
                if (this.txtAmount.Value4DB.ToString() == "")
                    return new decimal();

                return Convert.ToDecimal(this.txtAmount.Value4DB);
            }
        }

        /// <summary>
        /// 是否含特殊标准
        /// </summary>
        public bool IsSpecial
        {
            // Maps directly to the checkbox. It may be hidden by the configuration read in the
            // constructor.
            set { this.chkIsSpecial.Checked = value; }
            get { return this.chkIsSpecial.Checked; }
        }

        /// <summary>
        /// 订单条目行号
        /// </summary>
        public int DetailIndex
        {
            // Position of this line in the order. SetFieldsValue loads it, and a DBNull value
            // becomes 0.
            set { this.intDetailIndex = value; }
            get { return this.intDetailIndex; }
        }

        #region DoorPriceAdjust -手工调价

        /// <summary>
        /// 手工调价
        /// </summary>
        public decimal DoorPriceAdjust
        {
            get
            {
                // Read-only property. Blank or non-numeric text returns 0 without any message.
                // DBNull also ends up as 0, because its empty string fails TryParse.
                decimal decData;
                decData = 0;

                if (decimal.TryParse(this.txtDoorPriceAdjust.Value4DB.ToString(), out decData) == false)
                {
                    return 0;
                }

                if (this.txtDoorPriceAdjust.Value4DB == DBNull.Value)
                {
                    return 0;
                }

                return Convert.ToDecimal(this.txtDoorPriceAdjust.Value4DB);
            }
        }

        #endregion DoorPriceAdjust -手工调价

        /// <summary>
        /// 实际计算计价面积
        /// </summary>
        public decimal FactDoorComputePriceQty
        {
            get
            {
                return decFactDoorComputePriceQty;
            }
            set
            {
                // The stored actual quantity is shown in the caption only for methods other than
                // 0.
                decFactDoorComputePriceQty = value;

                //如果有相关的显示信息，则刷新
                if (this.gbBillInfo != null)
                {
                    // Method 0 shows only the minimum area. Method 1 adds the actual area. Every
                    // other method shows minimum and actual lengths.
                    if (DoorComputePriceMethod == 0)
                    {
                        this.gbBillInfo.Text = "第三步：产品计价   (最小计价面积:" + this.DoorComputePriceMinArea.ToString("0.0000") + ")   (材料价:" +
                                               this.MaterialAmount.ToString("0.00") + ")";
                    }
                    else if (DoorComputePriceMethod == 1)
                    {
                        this.gbBillInfo.Text = "第三步：产品计价   (最小计价面积:" + this.DoorComputePriceMinArea.ToString("0.0000") + "    实际计算面积:" +
                                               decFactDoorComputePriceQty.ToString("0.0000") + ")   (材料价:" + this.MaterialAmount.ToString("0.00") + ")";
                    }
                    else
                    {
                        this.gbBillInfo.Text = "第三步：产品计价   (最小计价长度:" + this.DoorComputePriceMinArea.ToString("0.0000") + "    实际计算长度:" +
                                               decFactDoorComputePriceQty.ToString("0.0000") + ")   (材料价:" + this.MaterialAmount.ToString("0.00") + ")";
                    }
                }

                // The actual quantity is one of the two thresholds for the red caption, so the
                // colour is re-evaluated.
                RefreshPriceQtyCaptionColor();
            }
        }

        /// <summary>
        /// 返修费用
        /// </summary>
        public decimal RepairPrice
        {
            get
            {
                // A blank repair fee reads as 0, so it adds nothing to the sales price.
                if (this.txtRepairPrice.Value4DB.ToString() == "")
                    return new decimal();

                return Convert.ToDecimal(this.txtRepairPrice.Value4DB);
            }
            set
            {
                this.txtRepairPrice.Value4DB = value;
            }
        }

        /// <summary>
        /// 返修原因
        /// </summary>
        public string RepairResion
        {
            get
            {
                // Unlike Description, the repair strings are returned untrimmed. DBNull reads as
                // an empty string.
                return this.txtRepairResion.Value4DB.ToString();
            }
            set
            {
                this.txtRepairResion.Value4DB = value;
            }
        }

        /// <summary>
        /// 返修责任方
        /// </summary>
        public string RepairPrincipal
        {
            get
            {
                return this.txtRepairPrincipal.Value4DB.ToString();
            }
            set
            {
                this.txtRepairPrincipal.Value4DB = value;
            }
        }

        /// <summary>
        /// 修改单编辑器集合
        /// </summary>
        public List<Control> LstEditor
        {
            // Returns the same list instance for the life of the control. BuildPageLayout clears
            // and refills it in place, so a reference kept by a caller always sees the current
            // editors.
            get { return colEditorList; }
        }

        /// <summary>
        /// 页面参数集合
        /// </summary>
        public StringDict PageParam
        {
            // The code casts this to Dictionary<string, string>. ItemInfo and SetFieldsValue index
            // "_PageStatus" without checking, so the key must exist before either is used.
            get { return this.pageParam; }
            set { this.pageParam = value; }
        }

        /// <summary>
        /// 计价信息显示控件的GroupBox父控件
        /// </summary>
        public GroupBox GbParent
        {
            // Write-only. Until it is set, the caption refreshes in the MinArea, MaterialAmount
            // and FactDoorComputePriceQty setters are skipped.
            set { this.gbBillInfo = value; }
        }

        /// <summary>
        /// 产品信息
        /// </summary>
        public ItemInfoArgs ItemInfo
        {
            get { return itemInfo; }
            set
            {
                // Assigning a product resets rounding, applies price permissions, then enables and
                // fills the editors from the product row or disables them.
                itemInfo = value;

                // A null product is stored, but no editor is changed.
                if (itemInfo == null)
                {
                    return;
                }

                // Rounding is reset before any value is written, so the recalculation triggered by
                // AreaPrice below starts from a cleared rounding state.
                this.chkRoundAmount.ResetRound();

                SetPriceVisibleByPermission();

                //新增时按页面参数设置材料折扣
                if (((Dictionary<string, string>)PageParam)["_PageStatus"] == "_Add" &&
                    ((Dictionary<string, string>)pageParam).ContainsKey("MeterialDiscountRate"))
                {
                    // On a new bill, the material discount comes from the page parameter before
                    // the unit price is assigned, so the recalculation uses it. A non-numeric
                    // parameter makes Convert.ToDecimal throw.
                    MeterialDiscount = Convert.ToDecimal(((Dictionary<string, string>)pageParam)["MeterialDiscountRate"]);
                }

                // A product without a data row leaves every editor disabled.
                if (itemInfo.DRItem != null)
                {
                    SetEditorEnabled(true);

                    // The minimum area goes through its setter, which refreshes the group caption.
                    // A DBNull column becomes 0.
                    DoorComputePriceMinArea = itemInfo.DRItem["DoorComputePriceMinArea"] == DBNull.Value
                                                  ? 0
                                                  : Convert.ToDecimal(itemInfo.DRItem["DoorComputePriceMinArea"]);

                    // The default price is assigned last because its setter recalculates the price
                    // and the amount from all the values set above.
                    if (itemInfo.DRItem["DefaultDoorPricePolicy"] != DBNull.Value)
                        AreaPrice = Convert.ToDecimal(itemInfo.DRItem["DefaultDoorPricePolicy"]);
                }
                else
                {
                    // With no product row, every direct child of the control, the panel holding
                    // all editors, is disabled.
                    SetEditorEnabled(false);
                }
            }
        }

        /// <summary>
        /// 转换为数值，空值为0
        /// </summary>
        private decimal ToDecimalValue(object objValue)
        {
            // Null, empty or whitespace-only values become 0. Any other non-numeric text makes
            // Convert.ToDecimal throw.
            if (objValue == null || objValue.ToString().TrimEnd() == "")
                return 0;

            return Convert.ToDecimal(objValue);
        }

        /// <summary>
        /// 根据计价方式改变编辑器的显示风格
        /// </summary>
        /// <param name="objItemNCodeID"></param>
        public void ChangeStatusByDoorComputePriceMethod(object objItemNCodeID)
        {
            // Looks up the pricing method for a product and then sets the pricing quantity's
            // editability and the editor captions to match.
            DataTable dtDoorComputePrice;
            DataRow drDoorComputePrice;

            // Without a product ID, or without a matching row below, the current method and
            // captions are left as they are.
            if (objItemNCodeID == null)
                return;

            dtDoorComputePrice = this.GetDoorComputePriceMethodFromServer(objItemNCodeID);

            drDoorComputePrice = null;
            // Only the first returned row is used.
            if (dtDoorComputePrice.Rows.Count > 0)
                drDoorComputePrice = dtDoorComputePrice.Rows[0];

            if (drDoorComputePrice == null)
                return;

            // The method is reset to 0 before the column is read, so a DBNull column means
            // per-piece pricing.
            DoorComputePriceMethod = 0;

            //如果材料本身设置了计价方式，则按材料
            if (drDoorComputePrice["DoorComputePriceMethod"] != DBNull.Value)
            {
                DoorComputePriceMethod = Convert.ToInt32(drDoorComputePrice["DoorComputePriceMethod"]);
            }

            // Editability is refreshed with the new method before the captions change. That may
            // reset the pricing quantity to 1.
            RefreshByDoorComputePriceMethod(DoorComputePriceMethod);

            #region 改变编辑器的显示风格

            // Method 2 and any unlisted value fall through to the default length captions.
            switch (DoorComputePriceMethod)
            {
                case 0:
                    this.txtAreaPrice.Caption = "单价";
                    this.txtProductCount.Caption = "* 平方数";
                    break;
                case 1:
                    this.txtAreaPrice.Caption = "平方单价";
                    this.txtProductCount.Caption = "* 平方数";
                    break;
                case 3:
                case 4:
                    this.txtAreaPrice.Caption = "长度单价";
                    this.txtProductCount.Caption = "* 总长";
                    break;
                case 5:
                    this.txtAreaPrice.Caption = "单价";
                    this.txtProductCount.Caption = "* 计价数量";
                    break;
                default:
                    this.txtAreaPrice.Caption = "长度单价";
                    this.txtProductCount.Caption = "* 长度值";
                    break;
            }

            #endregion 改变编辑器的显示风格
        }

        /// <summary>
        /// 根据计价方式设置计价数量是否可编辑
        /// </summary>
        private void RefreshByDoorComputePriceMethod(int dDoorComputePriceMethod)
        {
            // Example: a special standard with method 1 makes the quantity editable. A non-special
            // line, or method 0, locks it at 1. The value is written straight to the editor, so it
            // is neither rounded nor recalculated.
            if (IsUnCommon && dDoorComputePriceMethod != 0)
            {
                this.txtProductCount.ReadOnly = false;
            }
            else
            {
                //非特殊生产标准或按平方计价，计价数量固定为1
                this.txtProductCount.ReadOnly = true;
                this.txtProductCount.Value4DB = 1;
            }
        }

        /// <summary>
        /// 根据品名从数据库中取计价方式数据
        /// </summary>
        /// <param name="objItemNCodeID"></param>
        /// <returns></returns>
        private DataTable GetDoorComputePriceMethodFromServer(object objItemNCodeID)
        {
            decimal decItemNCodeID;
            // A product ID that does not parse as a decimal becomes 0.
            decimal.TryParse(Convert.ToString(objItemNCodeID), out decItemNCodeID);

            // Formatting with InvariantCulture keeps the decimal point as "." whatever the UI
            // culture is. Only the parsed number, never the raw input text, goes into the filter.
            return ClientExcuteSQL.ExecuteViewQuery(30800,
                                                    "DoorComputePriceMethod",
                                                    "NCodeItemID=" + decItemNCodeID.ToString(CultureInfo.InvariantCulture)).Table;
        }

        /// <summary>
        /// 配合算料验证正确性
        /// </summary>
        public void VerifyEditorValue()
        {
            // A DBNull order quantity passes. A quantity of 0 or less throws, and the message text
            // is what the caller reports.
            if (this.txtOrderQty.Value4DB != DBNull.Value)
            {
                if (Convert.ToDecimal(this.txtOrderQty.Value4DB) <= 0)
                    throw new Exception("<订货数>必须大于0！");
            }
        }

        /// <summary>
        /// 设置页面布局及编辑器列表
        /// </summary>
        private void BuildPageLayout()
        {
            // Clears the panel's items and controls before placing them again, so repeated calls
            // do not stack controls.
            this.pnlAuItemInfo.Items.Clear();
            this.pnlAuItemInfo.Controls.Clear();

            // A new dictionary is created because Add throws ArgumentException on duplicate keys
            // when the layout is rebuilt. The editor list is cleared in place instead, so
            // references handed out by LstEditor stay valid.
            this.colFieldList = new Dictionary<string, Control>();

            if (this.colEditorList != null)
                this.colEditorList.Clear();

            // If PageParam is null or has no PreferenceBill entry, strPreferenceBill keeps its
            // previous value, which starts as an empty string.
            if (PageParam != null && ((Dictionary<string, string>)PageParam).ContainsKey("PreferenceBill"))
            {
                strPreferenceBill = ((Dictionary<string, string>)PageParam)["PreferenceBill"];
            }

            // A value of "2" selects the repair layout: repair fee, sets and fee on the first row,
            // then principal, reason and description.
            if (strPreferenceBill == "2")
            {
                //返修单
                this.txtOrderQty.Caption = " * 返修套数";
                this.txtAmount.Caption = " = 返修费用";

                this.pnlAuItemInfo.SetControl(this.txtRepairPrice, 0, 0, 1, 1);
                this.pnlAuItemInfo.SetControl(this.txtOrderQty, 0, 1, 1, 1);
                this.pnlAuItemInfo.SetControl(this.txtAmount, 0, 2, 1, 1);
                this.pnlAuItemInfo.SetControl(this.txtRepairPrincipal, 1, 0, 1, 1);
                this.pnlAuItemInfo.SetControl(this.txtRepairResion, 1, 1, 4, 1);
                this.pnlAuItemInfo.SetControl(this.txtDescription, 2, 0, 5, 2);

                // The repair layout has three rows, so the control is shortened. The other branch
                // leaves the height unchanged.
                this.Height = 80;
            }
            else
            {
                // The standard layout is four rows: the price build-up, the amount build-up,
                // unit/description/special flag, and the multi-line description.
                this.pnlAuItemInfo.SetControl(this.txtAreaPrice, 0, 0, 1, 1);
                this.pnlAuItemInfo.SetControl(this.txtProductCount, 0, 1, 1, 1);
                this.pnlAuItemInfo.SetControl(this.txtMeterialDiscount, 0, 2, 1, 1);
                this.pnlAuItemInfo.SetControl(this.txtAddPriceAmount, 0, 3, 1, 1);
                this.pnlAuItemInfo.SetControl(this.txtSalesPrice, 0, 4, 1, 1);

                this.pnlAuItemInfo.SetControl(this.txtOrderQty, 1, 0, 1, 1);
                this.pnlAuItemInfo.SetControl(this.txtDiscount, 1, 1, 1, 1);
                this.pnlAuItemInfo.SetControl(this.txtDoorPriceAdjust, 1, 2, 1, 1);
                this.pnlAuItemInfo.SetControl(this.chkRoundAmount, 1, 3, 1, 1);
                this.pnlAuItemInfo.SetControl(this.txtAmount, 1, 4, 1, 1);

                this.pnlAuItemInfo.SetControl(this.txtUOM, 2, 0, 1, 1);
                this.pnlAuItemInfo.SetControl(this.txtAddPriceDesc, 2, 1, 3, 1);
                this.pnlAuItemInfo.SetControl(this.chkIsSpecial, 2, 4, 1, 1);

                this.pnlAuItemInfo.SetControl(this.txtDescription, 3, 0, 5, 2);
            }

            //页面编辑器字段映射
            this.colFieldList.Add("InvoiceQty", this.txtOrderQty);
            // The keys are order-row column names. ChangeEdiotrStyleByModify matches modify-record
            // FieldName values against them. Both layouts register the same keys, including price
            // editors that the repair layout does not place, and no repair editor is mapped.
            this.colFieldList.Add("MeterialDiscountRate", this.txtMeterialDiscount);
            this.colFieldList.Add("DoorPricePolicy", this.txtAreaPrice);
            this.colFieldList.Add("DoorPriceQtyFormula", this.txtDoorPriceQtyFormula);
            this.colFieldList.Add("DoorComputePriceMinArea", this.txtDoorComputePriceMinArea);
            this.colFieldList.Add("DiscountRate", this.txtDiscount);
            this.colFieldList.Add("BillPrice", this.txtSalesPrice);
            this.colFieldList.Add("DoorPriceAddMinusDesc", this.txtAddPriceDesc);
            this.colFieldList.Add("DoorPriceAddMinus", this.txtAddPriceAmount);
            this.colFieldList.Add("TotalAmount", this.txtAmount);
            this.colFieldList.Add("Description", this.txtDescription);
            this.colFieldList.Add("IsSpecial", this.chkIsSpecial);
            this.colFieldList.Add("DoorComputePriceQty", this.txtProductCount);
            this.colFieldList.Add("DoorPriceAdjust", this.txtDoorPriceAdjust);
            this.colFieldList.Add("UOM", this.txtUOM);
            this.colFieldList.Add("RoundAmount", this.chkRoundAmount);

            //修改单编辑器
            this.colEditorList.Add(this.txtProductCount);
            // This is the list exposed as LstEditor. It holds the price editors, but neither
            // txtDoorPriceQtyFormula nor any repair editor.
            this.colEditorList.Add(this.txtOrderQty);
            this.colEditorList.Add(this.txtMeterialDiscount);
            this.colEditorList.Add(this.txtAreaPrice);
            this.colEditorList.Add(this.txtDoorComputePriceMinArea);
            this.colEditorList.Add(this.txtDiscount);
            this.colEditorList.Add(this.txtSalesPrice);
            this.colEditorList.Add(this.txtAddPriceDesc);
            this.colEditorList.Add(this.txtAddPriceAmount);
            this.colEditorList.Add(this.txtAmount);
            this.colEditorList.Add(this.txtDescription);
            this.colEditorList.Add(this.chkIsSpecial);
            this.colEditorList.Add(this.txtDoorPriceAdjust);
            this.colEditorList.Add(this.txtUOM);
            this.colEditorList.Add(this.chkRoundAmount);

            // The panel arranges the items only after all placements are made.
            this.pnlAuItemInfo.AdustItems();
        }

        /// <summary>
        /// 按订单数据设置编辑器的值及编辑状态
        /// </summary>
        public void SetFieldsValue(DataRow drInvoice)
        {
            // The handlers are detached while values are loaded, so the assignments do not start
            // recalculations. If a conversion below throws, the method exits before the last line,
            // and the handlers stay detached until BeginTextChangeEventHandler(true) is called
            // again.
            BeginTextChangeEventHandler(false);

            if (drInvoice != null)
            {
                // The row must contain every column read here. Otherwise the DataRow indexer
                // throws ArgumentException.
                this.txtOrderQty.Value4DB = drInvoice["InvoiceQty"];
                this.txtMeterialDiscount.Value4DB = drInvoice["MeterialDiscountRate"];
                this.txtAreaPrice.Value4DB = drInvoice["DoorPricePolicy"];
                this.txtDoorPriceQtyFormula.Value4DB = drInvoice["DoorPriceQtyFormula"];
                this.txtDoorComputePriceMinArea.Value4DB = drInvoice["DoorComputePriceMinArea"];
                this.txtDiscount.Value4DB = drInvoice["DiscountRate"];
                this.txtSalesPrice.Value4DB = drInvoice["BillPrice"];
                this.txtAddPriceDesc.Value4DB = drInvoice["DoorPriceAddMinusDesc"];
                this.txtAddPriceAmount.Value4DB = drInvoice["DoorPriceAddMinus"];
                this.txtAmount.Value4DB = drInvoice["TotalAmount"];
                this.txtDescription.Value4DB = drInvoice["Description"];
                // DBNull counts as not special.
                this.chkIsSpecial.Checked = drInvoice["IsSpecial"] != DBNull.Value && Convert.ToBoolean(drInvoice["IsSpecial"]);
                this.txtProductCount.Value4DB = drInvoice["DoorComputePriceQty"];
                this.txtDoorPriceAdjust.Value4DB = drInvoice["DoorPriceAdjust"];
                this.txtUOM.Value4DB = drInvoice["UOM"];
                this.chkRoundAmount.RoundAmount = drInvoice["RoundAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(drInvoice["RoundAmount"]);
                this.chkRoundAmount.RoundPrice = drInvoice["RoundPrice"] == DBNull.Value ? 0 : Convert.ToDecimal(drInvoice["RoundPrice"]);
                this.txtRepairPrincipal.Value4DB = drInvoice["RepairPrincipal"];
                // A DBNull reason becomes an empty string through ToString.
                this.txtRepairResion.Value4DB = drInvoice["RepairResion"].ToString().TrimEnd();
                this.txtRepairPrice.Value4DB = drInvoice["RepairPrice"] == DBNull.Value
                                                   ? 0m
                                                   : Convert.ToDecimal(drInvoice["RepairPrice"].ToString().TrimEnd());
                // This column has no DBNull guard, and Convert.ToInt32 throws InvalidCastException
                // on DBNull. The method is set before FactDoorComputePriceQty so that setter picks
                // the matching caption wording.
                this.DoorComputePriceMethod = Convert.ToInt32(drInvoice["DoorComputePriceMethod"]);
                this.DetailIndex = Convert.ToInt32(drInvoice["DetailIndex"] == DBNull.Value ? (object)0 : drInvoice["DetailIndex"]);
                this.FactDoorComputePriceQty = drInvoice["FactDoorComputePriceQty"] == DBNull.Value ? 0 : Convert.ToDecimal(drInvoice["FactDoorComputePriceQty"]);
                this.MaterialAmount = drInvoice["MaterialAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(drInvoice["MaterialAmount"]);

                // The caption colour is evaluated after the quantity, minimum and actual quantity
                // are all loaded.
                RefreshPriceQtyCaptionColor();
            }
            else
            {
                // A new line starts with quantity 1, both discounts at 100, and zero price,
                // add/minus, amount, repair fee and rounding.
                this.txtOrderQty.Value4DB = 1;
                this.txtAreaPrice.Value4DB = "";
                this.txtDoorPriceQtyFormula.Value4DB = DBNull.Value;
                this.txtDoorComputePriceMinArea.Value4DB = DBNull.Value;
                this.txtDiscount.Value4DB = 100;
                this.txtMeterialDiscount.Value4DB = 100;
                this.txtSalesPrice.Value4DB = 0.0;
                this.txtAddPriceDesc.Value4DB = DBNull.Value;
                this.txtAddPriceAmount.Value4DB = 0.0;
                this.txtAmount.Value4DB = 0.0;
                this.txtDescription.Value4DB = DBNull.Value;
                this.chkIsSpecial.Checked = false;
                this.txtProductCount.Value4DB = DBNull.Value;
                this.txtDoorPriceAdjust.Value4DB = DBNull.Value;
                this.txtUOM.Value4DB = DBNull.Value;
                this.txtRepairPrincipal.Value4DB = DBNull.Value;
                this.txtRepairResion.Value4DB = DBNull.Value;
                this.txtRepairPrice.Value4DB = 0;
                this.chkRoundAmount.RoundAmount = 0;
                this.chkRoundAmount.RoundPrice = 0;
                this.FactDoorComputePriceQty = 0;
                this.MaterialAmount = 0;
            }

            // Without a BillModifyStatus parameter, modifyStatus keeps whatever value it had
            // before.
            if (((Dictionary<string, string>)pageParam).ContainsKey("BillModifyStatus"))
            {
                modifyStatus = ModifgBillConfig.GetModifyStatus(((Dictionary<string, string>)pageParam)["BillModifyStatus"]);
            }

            //新增、编辑、开始修改或多级审批的版本完成状态下可以编辑
            bool bolEditable = ((Dictionary<string, string>)PageParam)["_PageStatus"] == "_Add" ||
                               ((Dictionary<string, string>)PageParam)["_PageStatus"] == "_Edit" ||
                               modifyStatus == ModifyStatus.BeginModify ||
                               (ApplicationPermission.App_MultiApprove &&
                                ((Dictionary<string, string>)PageParam)["_PageStatus"] == "_VersionDone");

            // Editable in the add and edit page states, when modification has begun, or at
            // version-done when multi-level approval is enabled. The editable branch leaves
            // txtAmount and txtSalesPrice untouched, so they keep the read-only state set by the
            // designer.
            if (bolEditable)
            {
                this.txtOrderQty.ReadOnly = false;
                this.txtMeterialDiscount.ReadOnly = false;
                this.txtAreaPrice.ReadOnly = false;
                this.txtDiscount.ReadOnly = false;
                this.txtAddPriceDesc.ReadOnly = false;
                this.txtAddPriceAmount.ReadOnly = false;
                this.txtUOM.ReadOnly = false;
                this.txtDescription.ReadOnly = false;
                this.chkIsSpecial.ReadOnly = false;
                this.txtProductCount.ReadOnly = false;
                this.txtDoorPriceAdjust.ReadOnly = false;
                this.txtRepairPrincipal.ReadOnly = false;
                this.txtRepairResion.ReadOnly = false;
                this.txtRepairPrice.ReadOnly = false;
            }
            else
            {
                // The read-only branch also locks txtAmount, which the editable branch never
                // unlocks.
                this.txtUOM.ReadOnly = true;
                this.txtMeterialDiscount.ReadOnly = true;
                this.txtOrderQty.ReadOnly = true;
                this.txtAreaPrice.ReadOnly = true;
                this.txtDiscount.ReadOnly = true;
                this.txtAddPriceDesc.ReadOnly = true;
                this.txtAddPriceAmount.ReadOnly = true;
                this.txtDescription.ReadOnly = true;
                this.chkIsSpecial.ReadOnly = true;
                this.txtProductCount.ReadOnly = true;
                this.txtDoorPriceAdjust.ReadOnly = true;
                this.txtAmount.ReadOnly = true;
                this.txtRepairPrincipal.ReadOnly = true;
                this.txtRepairResion.ReadOnly = true;
                this.txtRepairPrice.ReadOnly = true;
            }

            // Handlers are reattached only after every value and read-only flag is in place.
            BeginTextChangeEventHandler(true);
        }

        /// <summary>
        /// 更改字段的状态
        /// </summary>
        /// <param name="bolReadOnly"></param>
        public void SetEditorReadOnly(bool bolReadOnly)
        {
            // Sets the same flag on the editors regardless of page status or modify status.
            // txtSalesPrice and txtDoorComputePriceMinArea are not touched.
            this.txtMeterialDiscount.ReadOnly = bolReadOnly;
            this.txtOrderQty.ReadOnly = bolReadOnly;
            this.txtAreaPrice.ReadOnly = bolReadOnly;
            this.txtDiscount.ReadOnly = bolReadOnly;
            this.txtAddPriceDesc.ReadOnly = bolReadOnly;
            this.txtAddPriceAmount.ReadOnly = bolReadOnly;
            this.txtDescription.ReadOnly = bolReadOnly;
            this.chkIsSpecial.ReadOnly = bolReadOnly;
            this.txtProductCount.ReadOnly = bolReadOnly;
            this.txtDoorPriceAdjust.ReadOnly = bolReadOnly;
            this.txtAmount.ReadOnly = bolReadOnly;
            this.txtUOM.ReadOnly = bolReadOnly;
            this.txtRepairPrincipal.ReadOnly = bolReadOnly;
            this.txtRepairResion.ReadOnly = bolReadOnly;
            this.txtRepairPrice.ReadOnly = bolReadOnly;
        }

        /// <summary>
        /// 设置编辑器是否可用，不可用时清空编辑器的值
        /// </summary>
        private void SetEditorEnabled(bool bolEnabled)
        {
            // Walks only the direct children of this control. InitializeComponent adds
            // pnlAuItemInfo as the direct child, and disabling a WinForms parent also disables the
            // controls inside it.
            foreach (Control ctr in this.Controls)
            {
                ctr.Enabled = bolEnabled;

                if (!bolEnabled && ctr is TSEditor)
                {
                    ((TSEditor)ctr).Value4DB = DBNull.Value;
                }
            }
        }

        /// <summary>
        /// 计价数量小于最小计价面积或实际计算面积时，标题显示为红色
        /// </summary>
        private void RefreshPriceQtyCaptionColor()
        {
            // All three values are cut to four decimals through string formatting before they are
            // compared. Example: quantity 1.5 with minimum 2 turns the caption red. Quantity 1.8
            // with minimum 1 and actual 1.8 leaves it black.
            decimal decPriceQty = Convert.ToDecimal(PriceQty.ToString("0.0000"));

            if (decPriceQty < Convert.ToDecimal(DoorComputePriceMinArea.ToString("0.0000")) ||
                decPriceQty < Convert.ToDecimal(FactDoorComputePriceQty.ToString("0.0000")))
            {
                this.txtProductCount.CaptionForeColor = Color.Red;
            }
            else
            {
                this.txtProductCount.CaptionForeColor = Color.Black;
            }
        }

        /// <summary>
        /// 设置单价及加减价总额是否只读
        /// </summary>
        public void SetAreaPriceAndAddReadOnly(bool IsReadOnly)
        {
            // Locks or unlocks the unit price and the add/minus total together, for callers that
            // set the price from elsewhere.
            this.txtAreaPrice.ReadOnly = IsReadOnly;
            this.txtAddPriceAmount.ReadOnly = IsReadOnly;
        }

        /// <summary>
        /// 按修改单状态设置编辑器显示样式
        /// </summary>
        public void ChangeEdiotrStyleByModify(DataTable dtModify)
        {
            // A table marks modified fields red. Null resets every mapped editor to black.
            if (dtModify != null)
            {
                //设置修改过的字段样式
                foreach (DataRow dr in dtModify.Rows)
                {
                    // FieldName is trimmed before the lookup. Names that are not in the field map
                    // are skipped.
                    string strFieldName = (string)dr["FieldName"].ToString().TrimEnd();

                    if (!this.colFieldList.ContainsKey(strFieldName))
                        continue;

                    // Only turns editors red. Editors marked by an earlier call stay red until the
                    // method is called with null.
                    this.colFieldList[strFieldName].ForeColor = Color.Red;
                }
            }
            else
            {
                //清除所有设置
                foreach (Control ctr in this.colFieldList.Values)
                {
                    // Resets every editor in the field map, including those the repair layout does
                    // not show.
                    ctr.ForeColor = Color.Black;
                }
            }
        }

        /// <summary>
        /// 设置总尺寸（宽、高）
        /// </summary>
        public void SetTotalSize(SizeF totalSize)
        {
            // Stores the size that AutoCalculateByParm compares against, so a later call with the
            // same size returns without recalculating. Casting a NaN, infinite or very large float
            // to decimal throws OverflowException.
            decTotalWidth = (decimal)totalSize.Width;
            decTotalHeight = (decimal)totalSize.Height;
        }

        /// <summary>
        /// Disposes the designer's component container when it exists, then lets the base class
        /// dispose the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private DataRowView drvItem;

        /// <summary>
        /// The product last assigned through ItemInfo. Its DRItem decides whether the editors are
        /// enabled and supplies the minimum area and default price.
        /// </summary>
        private ItemInfoArgs itemInfo;

        /// <summary>
        /// 页面参数
        /// </summary>
        private StringDict pageParam;

        /// <summary>
        /// 修改单编辑器集合
        /// </summary>
        private List<Control> colEditorList;

        /// <summary>
        /// 计价信息显示控件的父控件
        /// </summary>
        private GroupBox gbBillInfo;

        /// <summary>
        /// 实际计算计价面积
        /// </summary>
        private decimal decFactDoorComputePriceQty;

        /// <summary>
        /// 计价方式
        /// </summary>
        private int intDoorComputePriceMethod;

        /// <summary>
        /// 值改变事件是否已注册
        /// </summary>
        private bool bolTextChangeRegistered;

        /// <summary>
        /// 订单修改状态
        /// </summary>
        private ModifyStatus modifyStatus;

        /// <summary>
        /// 页面编辑器字段映射集合
        /// </summary>
        private Dictionary<string, Control> colFieldList;

        /// <summary>
        /// When set to "2", BuildPageLayout shows the repair layout. It is refreshed from PageParam
        /// on each layout build.
        /// </summary>
        private string strPreferenceBill = "";

        /// <summary>
        /// 是否特殊生产标准
        /// </summary>
        private bool bolIsUnCommon = true;

        /// <summary>
        /// 计价数量小数位数
        /// </summary>
        private long lngDecimalCount = 4;

        /// <summary>
        /// 总宽度
        /// </summary>
        private decimal decTotalWidth;

        /// <summary>
        /// 总高度
        /// </summary>
        private decimal decTotalHeight;

        /// <summary>
        /// 材料金额
        /// </summary>
        private decimal _MaterialAmount;

        /// <summary>
        /// 是否手工修改了计价数量
        /// </summary>
        public bool IsManualChangePrice;

        /// <summary>
        /// 订单条目行号
        /// </summary>
        private int intDetailIndex;

        /// <summary>
        /// 容器
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 布局面板
        /// </summary>
        private AutoPanel pnlAuItemInfo;

        /// <summary>
        /// 备注
        /// </summary>
        private ZalveZa.Controls.TSEditor txtDescription;

        /// <summary>
        /// 整套折扣
        /// </summary>
        private ZalveZa.Controls.TSEditor txtDiscount;

        /// <summary>
        /// 加减价总额
        /// </summary>
        private ZalveZa.Controls.TSEditor txtAddPriceAmount;

        /// <summary>
        /// 订货数
        /// </summary>
        private ZalveZa.Controls.TSEditor txtOrderQty;

        /// <summary>
        /// 加减价及调价说明
        /// </summary>
        private ZalveZa.Controls.TSEditor txtAddPriceDesc;

        /// <summary>
        /// 折后金额
        /// </summary>
        private ZalveZa.Controls.TSEditor txtAmount;

        /// <summary>
        /// 平方数公式
        /// </summary>
        private ZalveZa.Controls.TSEditor txtDoorPriceQtyFormula;

        /// <summary>
        /// 销售单价
        /// </summary>
        private ZalveZa.Controls.TSEditor txtSalesPrice;

        /// <summary>
        /// 计价数量
        /// </summary>
        private ZalveZa.Controls.TSEditor txtProductCount;

        /// <summary>
        /// 最小计价面积
        /// </summary>
        private ZalveZa.Controls.TSEditor txtDoorComputePriceMinArea;

        /// <summary>
        /// 特殊生产标准
        /// </summary>
        private ZalveZa.UIControl.TSCheckBox chkIsSpecial;

        /// <summary>
        /// 手工调价
        /// </summary>
        private ZalveZa.Controls.TSEditor txtDoorPriceAdjust;

        /// <summary>
        /// 单价
        /// </summary>
        private TSHistoryPriceEditor txtAreaPrice;

        /// <summary>
        /// 材料折扣
        /// </summary>
        private ZalveZa.Controls.TSEditor txtMeterialDiscount;

        /// <summary>
        /// 单位
        /// </summary>
        private ZalveZa.Controls.TSEditor txtUOM;

        /// <summary>
        /// 尾差
        /// </summary>
        private TSRoundAmount chkRoundAmount;

        /// <summary>
        /// 返修原因
        /// </summary>
        private ZalveZa.Controls.TSEditor txtRepairResion;

        /// <summary>
        /// 返修责任方
        /// </summary>
        private ZalveZa.Controls.TSEditor txtRepairPrincipal;

        /// <summary>
        /// 返修费用
        /// </summary>
        private ZalveZa.Controls.TSEditor txtRepairPrice;

        #region Component Designer generated code

        /// <summary>
        /// Creates every editor and adds it to pnlAuItemInfo, which fills the control. Designer
        /// defaults such as quantity "1" and discounts "100.00" apply until Load or SetFieldsValue
        /// overwrites them.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TSItemInfo));
            this.pnlAuItemInfo = new AutoPanel();
            this.txtRepairPrice = new ZalveZa.Controls.TSEditor();
            this.txtRepairPrincipal = new ZalveZa.Controls.TSEditor();
            this.txtRepairResion = new ZalveZa.Controls.TSEditor();
            this.chkRoundAmount = new TSRoundAmount();
            this.txtUOM = new ZalveZa.Controls.TSEditor();
            this.txtMeterialDiscount = new ZalveZa.Controls.TSEditor();
            this.txtAreaPrice = new TSHistoryPriceEditor();
            this.txtDoorPriceAdjust = new ZalveZa.Controls.TSEditor();
            this.txtDescription = new ZalveZa.Controls.TSEditor();
            this.chkIsSpecial = new ZalveZa.UIControl.TSCheckBox();
            this.txtDiscount = new ZalveZa.Controls.TSEditor();
            this.txtAddPriceAmount = new ZalveZa.Controls.TSEditor();
            this.txtOrderQty = new ZalveZa.Controls.TSEditor();
            this.txtAddPriceDesc = new ZalveZa.Controls.TSEditor();
            this.txtAmount = new ZalveZa.Controls.TSEditor();
            this.txtDoorPriceQtyFormula = new ZalveZa.Controls.TSEditor();
            this.txtSalesPrice = new ZalveZa.Controls.TSEditor();
            this.txtProductCount = new ZalveZa.Controls.TSEditor();
            this.txtDoorComputePriceMinArea = new ZalveZa.Controls.TSEditor();
            this.pnlAuItemInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlAuItemInfo
            // 
            this.pnlAuItemInfo.Controls.Add(this.txtRepairPrice);
            this.pnlAuItemInfo.Controls.Add(this.txtRepairPrincipal);
            this.pnlAuItemInfo.Controls.Add(this.txtRepairResion);
            this.pnlAuItemInfo.Controls.Add(this.chkRoundAmount);
            this.pnlAuItemInfo.Controls.Add(this.txtUOM);
            this.pnlAuItemInfo.Controls.Add(this.txtMeterialDiscount);
            this.pnlAuItemInfo.Controls.Add(this.txtAreaPrice);
            this.pnlAuItemInfo.Controls.Add(this.txtDoorPriceAdjust);
            this.pnlAuItemInfo.Controls.Add(this.txtDescription);
            this.pnlAuItemInfo.Controls.Add(this.chkIsSpecial);
            this.pnlAuItemInfo.Controls.Add(this.txtDiscount);
            this.pnlAuItemInfo.Controls.Add(this.txtAddPriceAmount);
            this.pnlAuItemInfo.Controls.Add(this.txtOrderQty);
            this.pnlAuItemInfo.Controls.Add(this.txtAddPriceDesc);
            this.pnlAuItemInfo.Controls.Add(this.txtAmount);
            this.pnlAuItemInfo.Controls.Add(this.txtDoorPriceQtyFormula);
            this.pnlAuItemInfo.Controls.Add(this.txtSalesPrice);
            this.pnlAuItemInfo.Controls.Add(this.txtProductCount);
            this.pnlAuItemInfo.Controls.Add(this.txtDoorComputePriceMinArea);
            this.pnlAuItemInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAuItemInfo.Location = new System.Drawing.Point(0, 0);
            this.pnlAuItemInfo.Name = "pnlAuItemInfo";
            this.pnlAuItemInfo.Size = new System.Drawing.Size(1114, 164);
            this.pnlAuItemInfo.TabIndex = 20;
            // 
            // txtRepairPrice
            // 
            this.txtRepairPrice.BorderColor = System.Drawing.SystemColors.Desktop;
            this.txtRepairPrice.CanBeEmpty = true;
            this.txtRepairPrice.Caption = "单套返修费用";
            this.txtRepairPrice.ForeColor = System.Drawing.Color.Black;
            this.txtRepairPrice.FormatString = "0.00";
            this.txtRepairPrice.IncludeNCodeForbidden = false;
            this.txtRepairPrice.Location = new System.Drawing.Point(793, 60);
            this.txtRepairPrice.Name = "txtRepairPrice";
            this.txtRepairPrice.NCodeClassID = 0;
            this.txtRepairPrice.PromptBizObjID = 0;
            this.txtRepairPrice.ResetInputPromptDataNextTime = false;
            this.txtRepairPrice.SelectionStart = 0;
            this.txtRepairPrice.ShowImageBox = false;
            this.txtRepairPrice.Size = new System.Drawing.Size(127, 25);
            this.txtRepairPrice.TabIndex = 39;
            this.txtRepairPrice.Text = "0.00";
            this.txtRepairPrice.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.DecType;
            this.txtRepairPrice.WordWrap = true;
            // 
            // txtRepairPrincipal
            // 
            this.txtRepairPrincipal.CanBeEmpty = true;
            this.txtRepairPrincipal.Caption = "责任方";
            this.txtRepairPrincipal.CodeColumnName = "ConstText";
            this.txtRepairPrincipal.IDColumnName = "ConstValue";
            this.txtRepairPrincipal.IncludeNCodeForbidden = false;
            this.txtRepairPrincipal.Location = new System.Drawing.Point(793, 29);
            this.txtRepairPrincipal.Name = "txtRepairPrincipal";
            this.txtRepairPrincipal.NCodeClassID = 0;
            this.txtRepairPrincipal.PromptBizObjID = 187;
            this.txtRepairPrincipal.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.DropDown;
            this.txtRepairPrincipal.ResetInputPromptDataNextTime = false;
            this.txtRepairPrincipal.SelectionStart = 0;
            this.txtRepairPrincipal.ShowImageBox = false;
            this.txtRepairPrincipal.Size = new System.Drawing.Size(181, 25);
            this.txtRepairPrincipal.TabIndex = 38;
            this.txtRepairPrincipal.Text = "";
            this.txtRepairPrincipal.TextColumnName = "ConstText";
            this.txtRepairPrincipal.WordWrap = true;
            // 
            // txtRepairResion
            // 
            this.txtRepairResion.CanBeEmpty = true;
            this.txtRepairResion.Caption = "返修原因";
            this.txtRepairResion.IncludeNCodeForbidden = false;
            this.txtRepairResion.Location = new System.Drawing.Point(793, 3);
            this.txtRepairResion.Name = "txtRepairResion";
            this.txtRepairResion.NCodeClassID = 0;
            this.txtRepairResion.PromptBizObjID = 0;
            this.txtRepairResion.ResetInputPromptDataNextTime = false;
            this.txtRepairResion.SelectionStart = 0;
            this.txtRepairResion.ShowImageBox = false;
            this.txtRepairResion.Size = new System.Drawing.Size(181, 25);
            this.txtRepairResion.TabIndex = 37;
            this.txtRepairResion.Text = "";
            this.txtRepairResion.WordWrap = true;
            // 
            // chkRoundAmount
            // 
            this.chkRoundAmount.Location = new System.Drawing.Point(481, 56);
            this.chkRoundAmount.Name = "chkRoundAmount";
            this.chkRoundAmount.Size = new System.Drawing.Size(148, 20);
            this.chkRoundAmount.TabIndex = 36;
            // 
            // txtUOM
            // 
            this.txtUOM.CanBeEmpty = true;
            this.txtUOM.Caption = "单位";
            this.txtUOM.IncludeNCodeForbidden = false;
            this.txtUOM.Location = new System.Drawing.Point(5, 65);
            this.txtUOM.Name = "txtUOM";
            this.txtUOM.NCodeClassID = 0;
            this.txtUOM.PromptBizObjID = 0;
            this.txtUOM.ResetInputPromptDataNextTime = false;
            this.txtUOM.SelectionStart = 0;
            this.txtUOM.ShowImageBox = false;
            this.txtUOM.Size = new System.Drawing.Size(128, 25);
            this.txtUOM.TabIndex = 35;
            this.txtUOM.Text = "";
            this.txtUOM.WordWrap = true;
            // 
            // txtMeterialDiscount
            // 
            this.txtMeterialDiscount.CanBeEmpty = true;
            this.txtMeterialDiscount.Caption = "* 材料打折(%)";
            this.txtMeterialDiscount.FormatString = "0.00";
            this.txtMeterialDiscount.IncludeNCodeForbidden = false;
            this.txtMeterialDiscount.Location = new System.Drawing.Point(320, 3);
            this.txtMeterialDiscount.Name = "txtMeterialDiscount";
            this.txtMeterialDiscount.NCodeClassID = 0;
            this.txtMeterialDiscount.PromptBizObjID = 0;
            this.txtMeterialDiscount.ResetInputPromptDataNextTime = false;
            this.txtMeterialDiscount.SelectionStart = 0;
            this.txtMeterialDiscount.ShowImageBox = false;
            this.txtMeterialDiscount.Size = new System.Drawing.Size(158, 25);
            this.txtMeterialDiscount.TabIndex = 33;
            this.txtMeterialDiscount.Text = "100.00";
            this.txtMeterialDiscount.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.DecType;
            this.txtMeterialDiscount.WordWrap = true;
            // 
            // txtAreaPrice
            // 
            this.txtAreaPrice.Caption = "平方价";
            this.txtAreaPrice.Location = new System.Drawing.Point(5, 3);
            this.txtAreaPrice.Name = "txtAreaPrice";
            this.txtAreaPrice.PriceEditorVisible = true;
            this.txtAreaPrice.ReadOnly = false;
            this.txtAreaPrice.Size = new System.Drawing.Size(181, 25);
            this.txtAreaPrice.TabIndex = 32;
            this.txtAreaPrice.Value4DB = resources.GetObject("txtAreaPrice.Value4DB");
            // 
            // txtDoorPriceAdjust
            // 
            this.txtDoorPriceAdjust.CanBeEmpty = true;
            this.txtDoorPriceAdjust.Caption = "+ 手工调价";
            this.txtDoorPriceAdjust.FormatString = "0.00";
            this.txtDoorPriceAdjust.IncludeNCodeForbidden = false;
            this.txtDoorPriceAdjust.Location = new System.Drawing.Point(348, 65);
            this.txtDoorPriceAdjust.Name = "txtDoorPriceAdjust";
            this.txtDoorPriceAdjust.NCodeClassID = 0;
            this.txtDoorPriceAdjust.PromptBizObjID = 0;
            this.txtDoorPriceAdjust.ResetInputPromptDataNextTime = false;
            this.txtDoorPriceAdjust.SelectionStart = 0;
            this.txtDoorPriceAdjust.ShowImageBox = false;
            this.txtDoorPriceAdjust.Size = new System.Drawing.Size(201, 25);
            this.txtDoorPriceAdjust.TabIndex = 31;
            this.txtDoorPriceAdjust.Text = "";
            this.txtDoorPriceAdjust.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.DecType;
            this.txtDoorPriceAdjust.WordWrap = true;
            // 
            // txtDescription
            // 
            this.txtDescription.BorderSides = ZalveZa.UIControl.enBorderSides.None;
            this.txtDescription.CanBeEmpty = true;
            this.txtDescription.Caption = "备注";
            this.txtDescription.IncludeNCodeForbidden = false;
            this.txtDescription.Location = new System.Drawing.Point(5, 96);
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.NCodeClassID = 0;
            this.txtDescription.PromptBizObjID = 0;
            this.txtDescription.ResetInputPromptDataNextTime = false;
            this.txtDescription.SelectionStart = 0;
            this.txtDescription.ShowImageBox = false;
            this.txtDescription.Size = new System.Drawing.Size(847, 65);
            this.txtDescription.TabIndex = 29;
            this.txtDescription.Text = "";
            this.txtDescription.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.Text;
            this.txtDescription.WordWrap = false;
            // 
            // chkIsSpecial
            // 
            this.chkIsSpecial.Caption = "特殊生产单需手工算料";
            this.chkIsSpecial.CaptionForeColor = System.Drawing.SystemColors.ControlText;
            this.chkIsSpecial.CaptionValidation = "";
            this.chkIsSpecial.Checked = false;
            this.chkIsSpecial.Location = new System.Drawing.Point(1000, 34);
            this.chkIsSpecial.Name = "txtSpecial";
            this.chkIsSpecial.ReadOnly = false;
            this.chkIsSpecial.Size = new System.Drawing.Size(62, 25);
            this.chkIsSpecial.TabIndex = 30;
            this.chkIsSpecial.Value4DB = 0;
            // 
            // txtDiscount
            // 
            this.txtDiscount.CanBeEmpty = true;
            this.txtDiscount.Caption = "* 整套门折扣(%)";
            this.txtDiscount.FormatString = "0.00";
            this.txtDiscount.IncludeNCodeForbidden = false;
            this.txtDiscount.Location = new System.Drawing.Point(150, 34);
            this.txtDiscount.Name = "txtDiscount";
            this.txtDiscount.NCodeClassID = 0;
            this.txtDiscount.PromptBizObjID = 0;
            this.txtDiscount.ResetInputPromptDataNextTime = false;
            this.txtDiscount.SelectionStart = 0;
            this.txtDiscount.ShowImageBox = false;
            this.txtDiscount.Size = new System.Drawing.Size(244, 25);
            this.txtDiscount.TabIndex = 24;
            this.txtDiscount.Text = "100.00";
            this.txtDiscount.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.DecType;
            this.txtDiscount.WordWrap = true;
            // 
            // txtAddPriceAmount
            // 
            this.txtAddPriceAmount.CanBeEmpty = true;
            this.txtAddPriceAmount.Caption = "+ 加减价总额";
            this.txtAddPriceAmount.FormatString = "0.00";
            this.txtAddPriceAmount.IncludeNCodeForbidden = false;
            this.txtAddPriceAmount.Location = new System.Drawing.Point(484, 0);
            this.txtAddPriceAmount.Name = "txtAddPriceAmount";
            this.txtAddPriceAmount.NCodeClassID = 0;
            this.txtAddPriceAmount.PromptBizObjID = 0;
            this.txtAddPriceAmount.ResetInputPromptDataNextTime = false;
            this.txtAddPriceAmount.SelectionStart = 0;
            this.txtAddPriceAmount.ShowImageBox = false;
            this.txtAddPriceAmount.Size = new System.Drawing.Size(158, 25);
            this.txtAddPriceAmount.TabIndex = 28;
            this.txtAddPriceAmount.Text = "";
            this.txtAddPriceAmount.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.DecType;
            this.txtAddPriceAmount.WordWrap = true;
            // 
            // txtOrderQty
            // 
            this.txtOrderQty.Caption = "订货数";
            this.txtOrderQty.FormatString = "0";
            this.txtOrderQty.IncludeNCodeForbidden = false;
            this.txtOrderQty.Location = new System.Drawing.Point(5, 34);
            this.txtOrderQty.Name = "txtOrderQty";
            this.txtOrderQty.NCodeClassID = 0;
            this.txtOrderQty.PromptBizObjID = 0;
            this.txtOrderQty.ResetInputPromptDataNextTime = false;
            this.txtOrderQty.SelectionStart = 0;
            this.txtOrderQty.ShowImageBox = false;
            this.txtOrderQty.Size = new System.Drawing.Size(128, 25);
            this.txtOrderQty.TabIndex = 19;
            this.txtOrderQty.Text = "1";
            this.txtOrderQty.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.DecType;
            this.txtOrderQty.WordWrap = true;
            // 
            // txtAddPriceDesc
            // 
            this.txtAddPriceDesc.CanBeEmpty = true;
            this.txtAddPriceDesc.Caption = "加减价及调价说明";
            this.txtAddPriceDesc.IncludeNCodeForbidden = false;
            this.txtAddPriceDesc.Location = new System.Drawing.Point(150, 65);
            this.txtAddPriceDesc.Name = "txtAddPriceDesc";
            this.txtAddPriceDesc.NCodeClassID = 0;
            this.txtAddPriceDesc.PromptBizObjID = 0;
            this.txtAddPriceDesc.ResetInputPromptDataNextTime = false;
            this.txtAddPriceDesc.SelectionStart = 0;
            this.txtAddPriceDesc.ShowImageBox = false;
            this.txtAddPriceDesc.Size = new System.Drawing.Size(181, 25);
            this.txtAddPriceDesc.TabIndex = 27;
            this.txtAddPriceDesc.Text = "";
            this.txtAddPriceDesc.WordWrap = true;
            // 
            // txtAmount
            // 
            this.txtAmount.Caption = " ＝ 折后金额";
            this.txtAmount.CaptionForeColor = System.Drawing.Color.FromArgb(90, 90, 90);
            this.txtAmount.FormatString = "0.00";
            this.txtAmount.IncludeNCodeForbidden = false;
            this.txtAmount.Location = new System.Drawing.Point(413, 34);
            this.txtAmount.Name = "txtAmount";
            this.txtAmount.NCodeClassID = 0;
            this.txtAmount.PromptBizObjID = 0;
            this.txtAmount.ReadOnly = true;
            this.txtAmount.ResetInputPromptDataNextTime = false;
            this.txtAmount.SelectionStart = 0;
            this.txtAmount.ShowImageBox = false;
            this.txtAmount.Size = new System.Drawing.Size(201, 25);
            this.txtAmount.TabIndex = 26;
            this.txtAmount.Text = "";
            this.txtAmount.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.DecType;
            this.txtAmount.WordWrap = true;
            // 
            // txtDoorPriceQtyFormula
            // 
            this.txtDoorPriceQtyFormula.CanBeEmpty = true;
            this.txtDoorPriceQtyFormula.Caption = "平方数（公式）";
            this.txtDoorPriceQtyFormula.IncludeNCodeForbidden = false;
            this.txtDoorPriceQtyFormula.Location = new System.Drawing.Point(635, 34);
            this.txtDoorPriceQtyFormula.Name = "txtPriceQtyFormula";
            this.txtDoorPriceQtyFormula.NCodeClassID = 0;
            this.txtDoorPriceQtyFormula.PromptBizObjID = 0;
            this.txtDoorPriceQtyFormula.ResetInputPromptDataNextTime = false;
            this.txtDoorPriceQtyFormula.SelectionStart = 0;
            this.txtDoorPriceQtyFormula.ShowImageBox = false;
            this.txtDoorPriceQtyFormula.Size = new System.Drawing.Size(152, 25);
            this.txtDoorPriceQtyFormula.TabIndex = 23;
            this.txtDoorPriceQtyFormula.Text = "";
            this.txtDoorPriceQtyFormula.WordWrap = true;
            // 
            // txtSalesPrice
            // 
            this.txtSalesPrice.Caption = "＝ 销售单价";
            this.txtSalesPrice.CaptionForeColor = System.Drawing.Color.FromArgb(90, 90, 90);
            this.txtSalesPrice.FormatString = "0.00";
            this.txtSalesPrice.IncludeNCodeForbidden = false;
            this.txtSalesPrice.Location = new System.Drawing.Point(648, 0);
            this.txtSalesPrice.Name = "txtSalesPrice";
            this.txtSalesPrice.NCodeClassID = 0;
            this.txtSalesPrice.PromptBizObjID = 0;
            this.txtSalesPrice.ReadOnly = true;
            this.txtSalesPrice.ResetInputPromptDataNextTime = false;
            this.txtSalesPrice.SelectionStart = 0;
            this.txtSalesPrice.ShowImageBox = false;
            this.txtSalesPrice.Size = new System.Drawing.Size(139, 25);
            this.txtSalesPrice.TabIndex = 25;
            this.txtSalesPrice.Text = "";
            this.txtSalesPrice.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.DecType;
            this.txtSalesPrice.WordWrap = true;
            // 
            // txtProductCount
            // 
            this.txtProductCount.BorderColor = System.Drawing.SystemColors.Desktop;
            this.txtProductCount.CanBeEmpty = true;
            this.txtProductCount.Caption = "* 平方数";
            this.txtProductCount.ForeColor = System.Drawing.Color.Black;
            this.txtProductCount.FormatString = "0.0000";
            this.txtProductCount.IncludeNCodeForbidden = false;
            this.txtProductCount.Location = new System.Drawing.Point(187, 3);
            this.txtProductCount.Name = "txtPriceQty";
            this.txtProductCount.NCodeClassID = 0;
            this.txtProductCount.PromptBizObjID = 0;
            this.txtProductCount.ResetInputPromptDataNextTime = false;
            this.txtProductCount.SelectionStart = 0;
            this.txtProductCount.ShowImageBox = false;
            this.txtProductCount.Size = new System.Drawing.Size(127, 25);
            this.txtProductCount.TabIndex = 22;
            this.txtProductCount.Text = "";
            this.txtProductCount.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.DecType;
            this.txtProductCount.WordWrap = true;
            // 
            // txtDoorComputePriceMinArea
            // 
            this.txtDoorComputePriceMinArea.Caption = "最小计价面积";
            this.txtDoorComputePriceMinArea.CaptionForeColor = System.Drawing.Color.FromArgb(90, 90, 90);
            this.txtDoorComputePriceMinArea.FormatString = "0.00";
            this.txtDoorComputePriceMinArea.IncludeNCodeForbidden = false;
            this.txtDoorComputePriceMinArea.Location = new System.Drawing.Point(635, 65);
            this.txtDoorComputePriceMinArea.Name = "txtDoorComputePriceMinArea";
            this.txtDoorComputePriceMinArea.NCodeClassID = 0;
            this.txtDoorComputePriceMinArea.PromptBizObjID = 0;
            this.txtDoorComputePriceMinArea.ReadOnly = true;
            this.txtDoorComputePriceMinArea.ResetInputPromptDataNextTime = false;
            this.txtDoorComputePriceMinArea.SelectionStart = 0;
            this.txtDoorComputePriceMinArea.ShowImageBox = false;
            this.txtDoorComputePriceMinArea.Size = new System.Drawing.Size(152, 25);
            this.txtDoorComputePriceMinArea.TabIndex = 21;
            this.txtDoorComputePriceMinArea.Text = "";
            this.txtDoorComputePriceMinArea.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.DecType;
            this.txtDoorComputePriceMinArea.WordWrap = true;
            // 
            // TSItemInfo
            // 
            this.Controls.Add(this.pnlAuItemInfo);
            this.Name = "TSItemInfo";
            this.Size = new System.Drawing.Size(1114, 164);
            this.pnlAuItemInfo.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion Component Designer generated code
    }
}
