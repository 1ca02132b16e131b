/*
 * Backs a WinForms result grid of invoice detail rows on which outgoing shipments are planned and
 * recorded. It checks quantity edits, keeps row selection and an all-planned flag in step, and
 * collects the serial-number (SN) codes picked for each row. The cell-change handlers
 * OnGridValueChanged and OnGridValueChanged4SN detach themselves while they write back to the
 * grid, so their own writes do not re-enter them. Popups that SNManager opens from the
 * ButtonAction cell report back through OnGridSNChoosed or OnGridSNQtyChoosed. Shared state lives
 * in each row's Tag (its SN list), in mDicCellButtonSNCodeInfo (SN lists by InvoiceDetailID) and
 * in mDicNotOutStockCurrentQty (per-part planned quantities by InvoiceDetailID, filled by
 * DalChangePlanOutStockCell). OnGridSetDataSource sets the view mode and a one-shot repaint after
 * each bind, and GetPlanOutStockSN later reads the selected rows' Tags to build the final SN list
 * or detail table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using ZalveZa;
using ZalveZa.Presentation;
using ZalveZa.Adapter;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.AppConfig;
using ZalveZa.AppShop;
using ZalveZa.UIControl;
using ZalveZa.Data;
using ZalveZa.BaseType;
using ZalveZa.UIBase_Perm;
using ZalveZa.PageCommon;
using ZalveZa.SM.SNForm;
using ZalveZa.SM.Controls;
using CYSAREX.Data.Contants;

namespace ZalveZa.SM.Adapter
{
    public partial class SMInvoiceHeader4OutStock_Result : ZalveZa.Adapter.ItemAttribQueryPage_PermResult
    {
        /// <summary>
        /// Hands the grid straight to the base result page; the body is empty, so the dictionaries
        /// below keep their null start values until a handler or a property setter assigns them.
        /// </summary>
        public SMInvoiceHeader4OutStock_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
        /// <summary>
        /// 是否视图模式--发货
        /// </summary>
        bool mIsViewMode4OutStock = false;
        /// <summary>
        /// When false, OnGridCellFormatting grays every cell and makes all but Z_Select read-only.
        /// OnGridSetDataSource sets it after every bind to the opposite of the customer list view's
        /// IsAllBill.
        /// </summary>
        internal bool IsViewMode4OutStock
        {
            get { return mIsViewMode4OutStock; }
            set { mIsViewMode4OutStock = value; }
        }
        /// <summary>
        /// 选项卡控件 用于设置当前选项卡不可用
        /// </summary>
        AppTabControl mTabControl = null;
        /// <summary>
        /// Exposes the tab control through a getter only, so callers can read the reference but not
        /// replace it.
        /// </summary>
        internal AppTabControl AppTabControl
        {
            get { return mTabControl; }
        }

        /// <summary>
        /// 数据源重新绑定后需要刷新网格
        /// </summary>
        bool mIsNeedInvalidate = false;

        /// <summary>
        /// 客户选择框
        /// </summary>
        CustomerListView mCustomerListView = null;

        /// <summary>
        /// 计划发货时的标签出库方式
        /// </summary>
        long mSNOutStockMode = 0;

        /// <summary>
        /// 查询结果数据
        /// </summary>
        DataView mDVResult = null;

        /// <summary>
        /// OnGridSetDataSource replaces this with a fresh empty dictionary on every data bind, so
        /// nothing stored here outlives a re-query.
        /// </summary>
        Dictionary<long, List<string>> mDicSNCodeInfo = null;

        /// <summary>
        /// Keyed by InvoiceDetailID. Each inner map holds the Current...OutStockPlanQty column
        /// names that DalChangePlanOutStockCell filled for that row, with the value written, e.g.
        /// CurrentFramOutStockPlanQty mapped to 3. An entry is removed when its row is deselected
        /// or its all-planned flag is cleared.
        /// </summary>
        Dictionary<long, Dictionary<string, decimal>> mDicNotOutStockCurrentQty = null;//用于备份非计划发货时的数据，以备切换至计划发货时使用
        /// <summary>
        /// Lets callers swap in a whole dictionary. OnGridPlanQtyChoosed does the same with the one
        /// a popup returns, so the field can be an instance shared with a popup rather than one
        /// this class created.
        /// </summary>
        internal Dictionary<long, Dictionary<string, decimal>> DicNotOutStockCurrentQty
        {
            get { return mDicNotOutStockCurrentQty; }
            set { mDicNotOutStockCurrentQty = value; }
        }
        /// <summary>
        /// 标签编号SN编号编辑集合--用于打开编辑-字典mDicCellButtonSNCodeInfo内保存信息
        /// </summary>
        Dictionary<long, List<string>> mDicCellButtonSNCodeInfo = null;
        /// <summary>
        /// 标签编号SN编号编辑集合
        /// </summary>
        public Dictionary<long, List<string>> DicCellButtonSNCodeInfo
        {
            // Keyed by InvoiceDetailID. OnGridValueChanged4SN stores the row's own Tag list here,
            // so the dictionary and the row can share one List instance, and clearing one empties
            // the other. SNManager and OnGridCellFormatting call ContainsKey on it, so it has to
            // be assigned before they run.
            get { return mDicCellButtonSNCodeInfo; }
            set { mDicCellButtonSNCodeInfo = value; }
        }
        /// <summary>
        ///处理客户选择时，选择框的传过来的条件--用于客户信息多次选择时，条件保存，并叼起选择框时，将条件带去-仅做为追加使用
        /// </summary>
        string StrCustomerListViewCriteria = "";
        /// <summary>
        ///处理客户选择时，选择框的传过来的条件--用于客户信息多次选择时，条件保存，并叼起选择框时，将条件带去-仅做为追加使用
        /// </summary>
        public string CustomerListViewCriteria
        {
            // Falls back to the customer list view's CriterialFilterString only while the stored
            // criteria is exactly the empty string, so a null passed to the setter comes back as
            // null. The fallback needs mCustomerListView to be assigned by then.
            get
            {
                if (StrCustomerListViewCriteria == "") return (string)mCustomerListView.CriterialFilterString;
                return StrCustomerListViewCriteria;
            }
            set { StrCustomerListViewCriteria = value; }
        }

        /// <summary>
        /// 网格中实际发货数量改变后，检查实际发货数量值是否大于0；预处理计划发货数；自动选择改行
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        void OnGridValueChanged(object e, DataGridViewCellEventArgs o)
        {
            // DV and Ds exist only to satisfy the ref parameters of ExecuteSP in the
            // OutStockDescription case.
            DataView DV = null;
            DataSet Ds = null;
            try
            {
                // The handler stays detached for the whole call and is reattached in finally. The
                // many cell writes below (status flags, Z_Select, cleared quantities, recomputed
                // totals) therefore do not re-enter it, and the reattach also runs on every early
                // return and on exceptions.
                grdMain.CellValueChanged -= new DataGridViewCellEventHandler(OnGridValueChanged);
                // DataGridView reports -1 for header cells, so clicks on headers are ignored here.
                if (o.RowIndex < 0 || o.ColumnIndex < 0) return;
                // The ButtonAction cell shows the row's planned count. It is read with as, so tc
                // is null if that column uses another cell type.
                TSDataGridViewTextBoxCell tc = grdMain["ButtonAction", o.RowIndex] as TSDataGridViewTextBoxCell;
                // Every quantity read in this handler uses the same pattern. DBNull, or text that
                // is empty after TrimEnd with an empty char array (which trims white space),
                // becomes 0; anything else goes through Convert.ToDecimal, so non-numeric text
                // throws and the catch block reports it. SNQty is the label total that caps every
                // planned sum below.
                decimal TotalSNQty = Convert.ToDecimal(grdMain["SNQty", o.RowIndex].Value == DBNull.Value ||
                    grdMain["SNQty", o.RowIndex].Value.ToString().TrimEnd(new char[] { }) == ""
                    ? "0" : grdMain["SNQty", o.RowIndex].Value.ToString().TrimEnd(new char[] { }));//标签总数量
                decimal CurrOutStockPlanQty = 0;//重新计算本次计划发货总数
                decimal CurrFramOutStockPlanQty = 0;//重新计算本次门框计划发货数
                decimal CurrFanOutStockPlanQty = 0;//重新计算本次门扇计划发货数
                decimal CurrGlassOutStockPlanQty = 0;//重新计算本次玻璃计划发货数
                decimal CurrBoardOutStockPlanQty = 0;//重新计算本次板材计划发货数
                decimal CurrWaistOutStockPlanQty = 0;//重新计算本次腰头计划发货数
                decimal CurrFittingOutStockPlanQty = 0;//重新计算本次配件计划发货数
                decimal CurrOtherOutStockPlanQty = 0;//重新计算本次其他计划发货数
                decimal OutStockPlanQty = 0;//总体计划发货数
                decimal FramOutStockPlanQty = 0;//门框累计计划发货数
                decimal FanOutStockPlanQty = 0;//门扇累计计划发货数
                decimal GlassOutStockPlanQty = 0;//玻璃累计计划发货数
                decimal BoardOutStockPlanQty = 0;//板材累计计划发货数
                decimal WaistOutStockPlanQty = 0;//腰头累计计划发货数
                decimal FittingOutStockPlanQty = 0;//配件累计计划发货数
                decimal OtherOutStockPlanQty = 0;//其他累计计划发货数
                decimal OutStockFactQty = 0;//总体实际发货数
                decimal FramOutStockFactQty = 0;//门框累计实际发货数
                decimal FanOutStockFactQty = 0;//门扇累计实际发货数
                decimal GlassOutStockFactQty = 0;//玻璃累计实际发货数
                decimal BoardOutStockFactQty = 0;//板材累计实际发货数
                decimal WaistOutStockFactQty = 0;//腰头累计实际发货数
                decimal FittingOutStockFactQty = 0;//配件累计实际发货数
                decimal OtherOutStockFactQty = 0;//其他累计实际发货数
                // A row without an InvoiceDetailID yields 0, which the description, all-planned
                // and Z_Select cases treat as a reason to stop before saving or recomputing.
                long InvoiceDetailID = grdMain["InvoiceDetailID", o.RowIndex].Value == DBNull.Value ? 0 : Convert.ToInt32(grdMain["InvoiceDetailID", o.RowIndex].Value);
                // Columns are matched by Name here, while SNManager and OnGridCellFormatting match
                // on DataPropertyName.
                string ColumnName = (string)grdMain.Columns[o.ColumnIndex].Name;//编辑列ID
                switch (ColumnName)
                {
                    // The three status flags behave like a radio group: checking any one clears
                    // the other two and selects the row. Because the handler is detached, writing
                    // the edited flag again and clearing the others raises no further calls into
                    // it.
                    case "IsUnOutStock":
                        grdMain["IsUnOutStock", o.RowIndex].Value = true;
                        grdMain["IsPartOutStock", o.RowIndex].Value = false;
                        grdMain["IsOutStocked", o.RowIndex].Value = false;
                        grdMain["Z_Select", o.RowIndex].Value = true;
                        break;
                    case "IsPartOutStock":
                        grdMain["IsUnOutStock", o.RowIndex].Value = false;
                        grdMain["IsPartOutStock", o.RowIndex].Value = true;
                        grdMain["IsOutStocked", o.RowIndex].Value = false;
                        grdMain["Z_Select", o.RowIndex].Value = true;
                        break;
                    case "IsOutStocked":
                        grdMain["IsUnOutStock", o.RowIndex].Value = false;
                        grdMain["IsPartOutStock", o.RowIndex].Value = false;
                        grdMain["IsOutStocked", o.RowIndex].Value = true;
                        grdMain["Z_Select", o.RowIndex].Value = true;
                        break;
                    case "CurrentOutStockedQty":
                        {
                            // Editing the shipped quantity selects the row first; the rejection
                            // path below undoes that selection.
                            grdMain["Z_Select", o.RowIndex].Value = true;
                            decimal CurrentOutStockedQty = Convert.ToDecimal(grdMain["CurrentOutStockedQty", o.RowIndex].Value == DBNull.Value ||
                    grdMain["CurrentOutStockedQty", o.RowIndex].Value.ToString().TrimEnd(new char[] { }) == ""
                    ? "0" : grdMain["CurrentOutStockedQty", o.RowIndex].Value.ToString().TrimEnd(new char[] { }));//本次发货总数
                            decimal OutStockedQty =
                                Convert.ToDecimal(grdMain["OutStockedQty", o.RowIndex].Value == DBNull.Value ||
                    grdMain["OutStockedQty", o.RowIndex].Value.ToString().TrimEnd(new char[] { }) == ""
                    ? "0" : grdMain["OutStockedQty", o.RowIndex].Value.ToString().TrimEnd(new char[] { }));//已发货总数
                            // Only the sum with the quantity already shipped is checked, so a
                            // negative correction is accepted as long as the sum stays at zero or
                            // above. With OutStockedQty 10, entering -4 passes (6), but -12 gives
                            // -2, so the cell is cleared and the row deselected.
                            if ((CurrentOutStockedQty + OutStockedQty) < 0)
                            {
                                WinFunction.ShowErrorMessage("本次发货总数与已发货数的和不能少于0，请重新输入！");
                                grdMain["CurrentOutStockedQty", o.RowIndex].Value = DBNull.Value;
                                grdMain["Z_Select", o.RowIndex].Value = false;
                                return;
                            }
                        }
                        break;
                    // All seven per-part plan columns share this branch. The row is selected, each
                    // part's current, cumulative planned and cumulative actual value is read
                    // again, and the edit is checked against both the row totals and every part.
                    case "CurrentFramOutStockPlanQty":
                    case "CurrentFanOutStockPlanQty":
                    case "CurrentGlassOutStockPlanQty":
                    case "CurrentBoardOutStockPlanQty":
                    case "CurrentWaistOutStockPlanQty":
                    case "CurrentFittingOutStockPlanQty":
                    case "CurrentOtherOutStockPlanQty":
                        grdMain["Z_Select", o.RowIndex].Value = true;
                        CurrFramOutStockPlanQty = Convert.ToDecimal(grdMain["CurrentFramOutStockPlanQty", o.RowIndex].Value == DBNull.Value ||
                    grdMain["CurrentFramOutStockPlanQty", o.RowIndex].Value.ToString().TrimEnd(new char[] { }) == ""
                    ? "0" : grdMain["CurrentFramOutStockPlanQty", o.RowIndex].Value.ToString().TrimEnd(new char[] { }));//重新计算本次门框计划发货数
                        CurrFanOutStockPlanQty = Convert.ToDecimal(grdMain["CurrentFanOutStockPlanQty", o.RowIndex].Value == DBNull.Value ||
                    grdMain["CurrentFanOutStockPlanQty", o.RowIndex].Value.ToString().TrimEnd(new char[] { }) == ""
                    ? "0" : grdMain["CurrentFanOutStockPlanQty", o.RowIndex].Value.ToString().TrimEnd(new char[] { }));//重新计算本次门扇计划发货数
                        CurrGlassOutStockPlanQty = Convert.ToDecimal(grdMain["CurrentGlassOutStockPlanQty", o.RowIndex].Value == DBNull.Value ||
                    grdMain["CurrentGlassOutStockPlanQty", o.RowIndex].Value.ToString().TrimEnd(new char[] { }) == ""
                    ? "0" : grdMain["CurrentGlassOutStockPlanQty", o.RowIndex].Value.ToString().TrimEnd(new char[] { }));//重新计算本次玻璃计划发货数
                        CurrBoardOutStockPlanQty = Convert.ToDecimal(grdMain["CurrentBoardOutStockPlanQty", o.RowIndex].Value == DBNull.Value ||
                    grdMain["CurrentBoardOutStockPlanQty", o.RowIndex].Value.ToString().TrimEnd(new char[] { }) == ""
                    ? "0" : grdMain["CurrentBoardOutStockPlanQty", o.RowIndex].Value.ToString().TrimEnd(new char[] { }));//重新计算本次板材计划发货数
                        CurrWaistOutStockPlanQty = Convert.ToDecimal(grdMain["CurrentWaistOutStockPlanQty", o.RowIndex].Value == DBNull.Value ||
                    grdMain["CurrentWaistOutStockPlanQty", o.RowIndex].Value.ToString().TrimEnd(new char[] { }) == ""
                    ? "0" : grdMain["CurrentWaistOutStockPlanQty", o.RowIndex].Value.ToString().TrimEnd(new char[] { }));//重新计算本次腰头计划发货数
                        CurrFittingOutStockPlanQty = Convert.ToDecimal(grdMain["CurrentFittingOutStockPlanQty", o.RowIndex].Value == DBNull.Value ||
                    grdMain["CurrentFittingOutStockPlanQty", o.RowIndex].Value.ToString().TrimEnd(new char[] { }) == ""
                    ? "0" : grdMain["CurrentFittingOutStockPlanQty", o.RowIndex].Value.ToString().TrimEnd(new char[] { }));//重新计算本次配件计划发货数
                        CurrOtherOutStockPlanQty = Convert.ToDecimal(grdMain["CurrentOtherOutStockPlanQty", o.RowIndex].Value == DBNull.Value ||
                    grdMain["CurrentOtherOutStockPlanQty", o.RowIndex].Value.ToString().TrimEnd(new char[] { }) == ""
                    ? "0" : grdMain["CurrentOtherOutStockPlanQty", o.RowIndex].Value.ToString().TrimEnd(new char[] { }));//重新计算本次其他计划发货数

                        // Cumulative planned quantity per part, already saved before this edit;
                        // the part checks below add this run's part value to it.
                        FramOutStockPlanQty = Convert.ToDecimal(grdMain["FramOutStockPlanQty", o.RowIndex].Value == DBNull.Value ||
                    grdMain["FramOutStockPlanQty", o.RowIndex].Value.ToString().TrimEnd(new char[] { }) == ""
                    ? "0" : grdMain["FramOutStockPlanQty", o.RowIndex].Value.ToString().TrimEnd(new char[] { }));//门框累计计划发货数
                        FanOutStockPlanQty = Convert.ToDecimal(grdMain["FanOutStockPlanQty", o.RowIndex].Value == DBNull.Value ||
                    grdMain["FanOutStockPlanQty", o.RowIndex].Value.ToString().TrimEnd(new char[] { }) == ""
                    ? "0" : grdMain["FanOutStockPlanQty", o.RowIndex].Value.ToString().TrimEnd(new char[] { }));//门扇累计计划发货数
                        GlassOutStockPlanQty = Convert.ToDecimal(grdMain["GlassOutStockPlanQty", o.RowIndex].Value == DBNull.Value ||
                    grdMain["GlassOutStockPlanQty", o.RowIndex].Value.ToString().TrimEnd(new char[] { }) == ""
                    ? "0" : grdMain["GlassOutStockPlanQty", o.RowIndex].Value.ToString().TrimEnd(new char[] { }));//玻璃累计计划发货数
                        BoardOutStockPlanQty = Convert.ToDecimal(grdMain["BoardOutStockPlanQty", o.RowIndex].Value == DBNull.Value ||
                    grdMain["BoardOutStockPlanQty", o.RowIndex].Value.ToString().TrimEnd(new char[] { }) == ""
                    ? "0" : grdMain["BoardOutStockPlanQty", o.RowIndex].Value.ToString().TrimEnd(new char[] { }));//板材累计计划发货数
                        WaistOutStockPlanQty = Convert.ToDecimal(grdMain["WaistOutStockPlanQty", o.RowIndex].Value == DBNull.Value ||
                    grdMain["WaistOutStockPlanQty", o.RowIndex].Value.ToString().TrimEnd(new char[] { }) == ""
                    ? "0" : grdMain["WaistOutStockPlanQty", o.RowIndex].Value.ToString().TrimEnd(new char[] { }));//腰头累计计划发货数
                        FittingOutStockPlanQty = Convert.ToDecimal(grdMain["FittingOutStockPlanQty", o.RowIndex].Value == DBNull.Value ||
                    grdMain["FittingOutStockPlanQty", o.RowIndex].Value.ToString().TrimEnd(new char[] { }) == ""
                    ? "0" : grdMain["FittingOutStockPlanQty", o.RowIndex].Value.ToString().TrimEnd(new char[] { }));//配件累计计划发货数
                        OtherOutStockPlanQty = Convert.ToDecimal(grdMain["OtherOutStockPlanQty", o.RowIndex].Value == DBNull.Value ||
                    grdMain["OtherOutStockPlanQty", o.RowIndex].Value.ToString().TrimEnd(new char[] { }) == ""
                    ? "0" : grdMain["OtherOutStockPlanQty", o.RowIndex].Value.ToString().TrimEnd(new char[] { }));//其他累计计划发货数

                        // Cumulative actual shipped quantity per part. Each part's cumulative plan
                        // plus this run's plan may not fall below it.
                        FramOutStockFactQty = Convert.ToDecimal(grdMain["FramOutStockFactQty", o.RowIndex].Value == DBNull.Value ||
                    grdMain["FramOutStockFactQty", o.RowIndex].Value.ToString().TrimEnd(new char[] { }) == ""
                    ? "0" : grdMain["FramOutStockFactQty", o.RowIndex].Value.ToString().TrimEnd(new char[] { }));//门框累计实际发货数
                        FanOutStockFactQty = Convert.ToDecimal(grdMain["FanOutStockFactQty", o.RowIndex].Value == DBNull.Value ||
                    grdMain["FanOutStockFactQty", o.RowIndex].Value.ToString().TrimEnd(new char[] { }) == ""
                    ? "0" : grdMain["FanOutStockFactQty", o.RowIndex].Value.ToString().TrimEnd(new char[] { }));//门扇累计实际发货数
                        GlassOutStockFactQty = Convert.ToDecimal(grdMain["GlassOutStockFactQty", o.RowIndex].Value == DBNull.Value ||
                    grdMain["GlassOutStockFactQty", o.RowIndex].Value.ToString().TrimEnd(new char[] { }) == ""
                    ? "0" : grdMain["GlassOutStockFactQty", o.RowIndex].Value.ToString().TrimEnd(new char[] { }));//玻璃累计实际发货数
                        BoardOutStockFactQty = Convert.ToDecimal(grdMain["BoardOutStockFactQty", o.RowIndex].Value == DBNull.Value ||
                    grdMain["BoardOutStockFactQty", o.RowIndex].Value.ToString().TrimEnd(new char[] { }) == ""
                    ? "0" : grdMain["BoardOutStockFactQty", o.RowIndex].Value.ToString().TrimEnd(new char[] { }));//板材累计实际发货数
                        WaistOutStockFactQty = Convert.ToDecimal(grdMain["WaistOutStockFactQty", o.RowIndex].Value == DBNull.Value ||
                    grdMain["WaistOutStockFactQty", o.RowIndex].Value.ToString().TrimEnd(new char[] { }) == ""
                    ? "0" : grdMain["WaistOutStockFactQty", o.RowIndex].Value.ToString().TrimEnd(new char[] { }));//腰头累计实际发货数
                        FittingOutStockFactQty = Convert.ToDecimal(grdMain["FittingOutStockFactQty", o.RowIndex].Value == DBNull.Value ||
                    grdMain["FittingOutStockFactQty", o.RowIndex].Value.ToString().TrimEnd(new char[] { }) == ""
                    ? "0" : grdMain["FittingOutStockFactQty", o.RowIndex].Value.ToString().TrimEnd(new char[] { }));//配件累计实际发货数
                        OtherOutStockFactQty = Convert.ToDecimal(grdMain["OtherOutStockFactQty", o.RowIndex].Value == DBNull.Value ||
                    grdMain["OtherOutStockFactQty", o.RowIndex].Value.ToString().TrimEnd(new char[] { }) == ""
                    ? "0" : grdMain["OtherOutStockFactQty", o.RowIndex].Value.ToString().TrimEnd(new char[] { }));//其他累计实际发货数

                        // The row's total for this run is always rebuilt from all seven part
                        // cells, whichever one was edited. The sum without the edited cell is
                        // written before validation and the full sum after every check passes,
                        // so a rejected edit leaves a total that matches the cleared cell.
                        CurrOutStockPlanQty = CurrFramOutStockPlanQty
                            + CurrFanOutStockPlanQty + CurrGlassOutStockPlanQty
                            + CurrBoardOutStockPlanQty + CurrWaistOutStockPlanQty
                            + CurrFittingOutStockPlanQty + CurrOtherOutStockPlanQty;//重新计算本次计划发货总数
                        // Example: Fram 4 and Fan 6, with Fan just edited, give a total of 10, so
                        // 4 is written here and is replaced by 10 only once every check below
                        // passes.
                        grdMain["CurrentOutStockPlanQty", o.RowIndex].Value = CurrOutStockPlanQty - Convert.ToDecimal(grdMain[ColumnName, o.RowIndex].Value == DBNull.Value ||
                    grdMain[ColumnName, o.RowIndex].Value.ToString().TrimEnd(new char[] { }) == ""
                    ? "0" : grdMain[ColumnName, o.RowIndex].Value.ToString().TrimEnd(new char[] { }));
                        #region 计算总体计划发货数 必须大于等于 即将发货数
                        OutStockPlanQty = Convert.ToDecimal(grdMain["OutStockPlanQty", o.RowIndex].Value == DBNull.Value ||
                    grdMain["OutStockPlanQty", o.RowIndex].Value.ToString().TrimEnd(new char[] { }) == ""
                    ? "0" : grdMain["OutStockPlanQty", o.RowIndex].Value.ToString().TrimEnd(new char[] { }));//总体计划发货数
                        OutStockFactQty = Convert.ToDecimal(grdMain["OutStockFactQty", o.RowIndex].Value == DBNull.Value ||
                    grdMain["OutStockFactQty", o.RowIndex].Value.ToString().TrimEnd(new char[] { }) == ""
                    ? "0" : grdMain["OutStockFactQty", o.RowIndex].Value.ToString().TrimEnd(new char[] { }));//总体实际发货数
                        // Row-level bounds: the cumulative plan plus this run's plan must lie
                        // between what has actually shipped and SNQty. With SNQty 20,
                        // OutStockPlanQty 8 and OutStockFactQty 5, a run total from -3 to 12 is
                        // accepted, while 13 gives 21 and is rejected.
                        if ((OutStockPlanQty + CurrOutStockPlanQty) < OutStockFactQty)
                        {
                            WinFunction.ShowErrorMessage("本次计划发货总数与累计计划发货总数的和不能少于累计实际发货总数，请重新输入！");
                            // Only the edited cell is cleared and the row deselected. The other
                            // part cells keep their values, and CurrentOutStockPlanQty keeps the
                            // reduced sum written before the checks.
                            grdMain[ColumnName, o.RowIndex].Value = DBNull.Value;
                            grdMain["Z_Select", o.RowIndex].Value = false;
                            return;
                        }
                        if ((OutStockPlanQty + CurrOutStockPlanQty) > TotalSNQty)
                        {
                            WinFunction.ShowErrorMessage("本次计划发货总数与累计计划发货总数的和不能大于标签数，请重新输入！");
                            grdMain[ColumnName, o.RowIndex].Value = DBNull.Value;
                            grdMain["Z_Select", o.RowIndex].Value = false;
                            return;
                        }
                        #endregion
                        #region 计算门框计划发货数 必须大于等于 门框即将发货数
                        // Each part is then checked on its own: its plan must cover its actual
                        // shipments, and its upper bound is the row's SNQty, not a per-part
                        // figure. Any failing part clears the edited cell, even when another part
                        // was edited; e.g. FramOutStockFactQty 3 with FramOutStockPlanQty 1
                        // rejects a CurrentFramOutStockPlanQty below 2.
                        if ((CurrFramOutStockPlanQty + FramOutStockPlanQty) < FramOutStockFactQty)
                        {
                            WinFunction.ShowErrorMessage("本次门框计划发货数与累计门框计划发货数的和不能少于累计门框实际发货数，请重新输入！");
                            grdMain[ColumnName, o.RowIndex].Value = DBNull.Value;
                            grdMain["Z_Select", o.RowIndex].Value = false;
                            return;
                        }
                        if ((CurrFramOutStockPlanQty + FramOutStockPlanQty) > TotalSNQty)
                        {
                            WinFunction.ShowErrorMessage("本次门框计划发货数与累计门框计划发货数的和不能大于标签数，请重新输入！");
                            grdMain[ColumnName, o.RowIndex].Value = DBNull.Value;
                            grdMain["Z_Select", o.RowIndex].Value = false;
                            return;
                        }
                        #endregion
                        #region 计算门扇计划发货数 必须大于等于 门扇即将发货数
                        if ((CurrFanOutStockPlanQty + FanOutStockPlanQty) < FanOutStockFactQty)
                        {
                            WinFunction.ShowErrorMessage("本次门扇计划发货数与累计门扇计划发货数的和不能少于累计门扇实际发货数，请重新输入！");
                            grdMain[ColumnName, o.RowIndex].Value = DBNull.Value;
                            grdMain["Z_Select", o.RowIndex].Value = false;
                            return;
                        }
                        if ((CurrFanOutStockPlanQty + FanOutStockPlanQty) > TotalSNQty)
                        {
                            WinFunction.ShowErrorMessage("本次门扇计划发货数与累计门扇计划发货数的和不能大于标签数，请重新输入！");
                            grdMain[ColumnName, o.RowIndex].Value = DBNull.Value;
                            grdMain["Z_Select", o.RowIndex].Value = false;
                            return;
                        }
                        #endregion
                        #region 计算玻璃计划发货数 必须大于等于 玻璃即将发货数
                        if ((CurrGlassOutStockPlanQty + GlassOutStockPlanQty) < GlassOutStockFactQty)
                        {
                            WinFunction.ShowErrorMessage("本次玻璃计划发货数与累计玻璃计划发货数的和不能少于累计玻璃实际发货数，请重新输入！");
                            grdMain[ColumnName, o.RowIndex].Value = DBNull.Value;
                            grdMain["Z_Select", o.RowIndex].Value = false;
                            return;
                        }
                        if ((CurrGlassOutStockPlanQty + GlassOutStockPlanQty) > TotalSNQty)
                        {
                            WinFunction.ShowErrorMessage("本次玻璃计划发货数与累计玻璃计划发货数的和不能大于标签数，请重新输入！");
                            grdMain[ColumnName, o.RowIndex].Value = DBNull.Value;
                            grdMain["Z_Select", o.RowIndex].Value = false;
                            return;
                        }
                        #endregion
                        #region 计算板材计划发货数 必须大于等于 板材即将发货数
                        if ((CurrBoardOutStockPlanQty + BoardOutStockPlanQty) < BoardOutStockFactQty)
                        {
                            WinFunction.ShowErrorMessage("本次板材计划发货数与累计板材计划发货数的和不能少于累计板材实际发货数，请重新输入！");
                            grdMain[ColumnName, o.RowIndex].Value = DBNull.Value;
                            grdMain["Z_Select", o.RowIndex].Value = false;
                            return;
                        }
                        if ((CurrBoardOutStockPlanQty + BoardOutStockPlanQty) > TotalSNQty)
                        {
                            WinFunction.ShowErrorMessage("本次板材计划发货数与累计板材计划发货数的和不能大于标签数，请重新输入！");
                            grdMain[ColumnName, o.RowIndex].Value = DBNull.Value;
                            grdMain["Z_Select", o.RowIndex].Value = false;
                            return;
                        }
                        #endregion
                        #region 计算腰头计划发货数 必须大于等于 腰头即将发货数
                        if ((CurrWaistOutStockPlanQty + WaistOutStockPlanQty) < WaistOutStockFactQty)
                        {
                            WinFunction.ShowErrorMessage("本次腰头计划发货数与累计腰头计划发货数的和不能少于累计腰头实际发货数，请重新输入！");
                            grdMain[ColumnName, o.RowIndex].Value = DBNull.Value;
                            grdMain["Z_Select", o.RowIndex].Value = false;
                            return;
                        }
                        if ((CurrWaistOutStockPlanQty + WaistOutStockPlanQty) > TotalSNQty)
                        {
                            WinFunction.ShowErrorMessage("本次腰头计划发货数与累计腰头计划发货数的和不能大于标签数，请重新输入！");
                            grdMain[ColumnName, o.RowIndex].Value = DBNull.Value;
                            grdMain["Z_Select", o.RowIndex].Value = false;
                            return;
                        }
                        #endregion
                        #region 计算配件计划发货数 必须大于等于 配件即将发货数
                        if ((CurrFittingOutStockPlanQty + FittingOutStockPlanQty) < FittingOutStockFactQty)
                        {
                            WinFunction.ShowErrorMessage("本次配件计划发货数与累计配件计划发货数的和不能少于累计配件实际发货数，请重新输入！");
                            grdMain[ColumnName, o.RowIndex].Value = DBNull.Value;
                            grdMain["Z_Select", o.RowIndex].Value = false;
                            return;
                        }
                        if ((CurrFittingOutStockPlanQty + FittingOutStockPlanQty) > TotalSNQty)
                        {
                            WinFunction.ShowErrorMessage("本次配件计划发货数与累计配件计划发货数的和不能大于标签数，请重新输入！");
                            grdMain[ColumnName, o.RowIndex].Value = DBNull.Value;
                            grdMain["Z_Select", o.RowIndex].Value = false;
                            return;
                        }
                        #endregion
                        #region 计算其他计划发货数 必须大于等于 其他即将发货数
                        if ((CurrOtherOutStockPlanQty + OtherOutStockPlanQty) < OtherOutStockFactQty)
                        {
                            WinFunction.ShowErrorMessage("本次其他计划发货数与累计其他计划发货数的和不能少于累计其他实际发货数，请重新输入！");
                            grdMain[ColumnName, o.RowIndex].Value = DBNull.Value;
                            grdMain["Z_Select", o.RowIndex].Value = false;
                            return;
                        }
                        if ((CurrOtherOutStockPlanQty + OtherOutStockPlanQty) > TotalSNQty)
                        {
                            WinFunction.ShowErrorMessage("本次其他计划发货数与累计其他计划发货数的和不能大于标签数，请重新输入！");
                            grdMain[ColumnName, o.RowIndex].Value = DBNull.Value;
                            grdMain["Z_Select", o.RowIndex].Value = false;
                            return;
                        }
                        #endregion
                        // Reached only when every check passes: the full total, now including the
                        // edited cell, replaces the provisional one written earlier.
                        grdMain["CurrentOutStockPlanQty", o.RowIndex].Value = CurrOutStockPlanQty;
                        break;
                    // A direct edit of this run's total is checked only against the row totals.
                    // The seven part cells are neither read again nor adjusted, so they can differ
                    // from this total afterwards.
                    case "CurrentOutStockPlanQty":
                        grdMain["Z_Select", o.RowIndex].Value = true;
                        CurrOutStockPlanQty = Convert.ToDecimal(grdMain["CurrentOutStockPlanQty", o.RowIndex].Value == DBNull.Value ||
                    grdMain["CurrentOutStockPlanQty", o.RowIndex].Value.ToString().TrimEnd(new char[] { }) == ""
                    ? "0" : grdMain["CurrentOutStockPlanQty", o.RowIndex].Value.ToString().TrimEnd(new char[] { }));//本次计划发货总数
                        OutStockPlanQty = Convert.ToDecimal(grdMain["OutStockPlanQty", o.RowIndex].Value == DBNull.Value ||
                    grdMain["OutStockPlanQty", o.RowIndex].Value.ToString().TrimEnd(new char[] { }) == ""
                    ? "0" : grdMain["OutStockPlanQty", o.RowIndex].Value.ToString().TrimEnd(new char[] { }));//总体计划发货数
                        OutStockFactQty = Convert.ToDecimal(grdMain["OutStockFactQty", o.RowIndex].Value == DBNull.Value ||
                    grdMain["OutStockFactQty", o.RowIndex].Value.ToString().TrimEnd(new char[] { }) == ""
                    ? "0" : grdMain["OutStockFactQty", o.RowIndex].Value.ToString().TrimEnd(new char[] { }));//总体实际发货数
                        if ((OutStockPlanQty + CurrOutStockPlanQty) < OutStockFactQty)
                        {
                            WinFunction.ShowErrorMessage("本次计划发货总数与累计计划发货总数的和不能少于累计实际发货总数，请重新输入！");
                            grdMain[ColumnName, o.RowIndex].Value = DBNull.Value;
                            grdMain["Z_Select", o.RowIndex].Value = false;
                            return;
                        }
                        if ((OutStockPlanQty + CurrOutStockPlanQty) > TotalSNQty)
                        {
                            WinFunction.ShowErrorMessage("本次计划发货总数与累计计划发货总数的和不能大于标签数，请重新输入！");
                            grdMain[ColumnName, o.RowIndex].Value = DBNull.Value;
                            grdMain["Z_Select", o.RowIndex].Value = false;
                            return;
                        }
                        break;
                    // The note is saved at once rather than with the rest of the grid. A one-row
                    // table with session id, login name, detail id and text is sent through
                    // ExecuteSP, and rows without an InvoiceDetailID are skipped.
                    case "OutStockDescription":
                        if (InvoiceDetailID == 0) return;
                        string OutStockDescription = grdMain["OutStockDescription", o.RowIndex].Value == DBNull.Value ? ""
                            : grdMain["OutStockDescription", o.RowIndex].Value.ToString();
                        System.Data.DataTable DTDescription = new DataTable();
                        DTDescription.Columns.Add("SessionID", typeof(Int64));
                        DTDescription.Columns.Add("LoginName", typeof(string));
                        DTDescription.Columns.Add("InvoiceDetailID", typeof(Int64));
                        DTDescription.Columns.Add("OutStockDescription", typeof(string));
                        System.Data.DataRow drDescription = DTDescription.NewRow();
                        drDescription["SessionID"] = Settings.SessionID;
                        drDescription["LoginName"] = Settings.LoginName;
                        drDescription["InvoiceDetailID"] = InvoiceDetailID;
                        drDescription["OutStockDescription"] = OutStockDescription;
                        DTDescription.Rows.Add(drDescription);
                        // AcceptChanges marks the single row as unchanged before the table is
                        // handed to ExecuteSP.
                        DTDescription.AcceptChanges();
                        ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1000138, DTDescription, ref DV, ref Ds);
                        break;
                    // Checking the all-planned flag selects the row and lets
                    // DalChangePlanOutStockCell fill each part's current plan from actual minus
                    // already planned; the returned total becomes the button text and the button
                    // becomes editable. Clearing the flag drops the cached per-part entry, shows 0
                    // on a locked button and deselects the row.
                    case "IsPlanOutStockAll":
                        if (InvoiceDetailID == 0) return;
                        DataGridViewRow Editrow = ((DataGridViewRow)grdMain.Rows[o.RowIndex]);
                        bool bPlanOutStockAll = grdMain["IsPlanOutStockAll", o.RowIndex].Value != DBNull.Value &&
                            Convert.ToBoolean(grdMain["IsPlanOutStockAll", o.RowIndex].Value);
                        if (bPlanOutStockAll)
                        {
                            grdMain["Z_Select", o.RowIndex].Value = 1;
                            if (Editrow.Cells["InvoiceDetailID"].Value == DBNull.Value) break;
                            // The dictionary is created here on first use because
                            // DalChangePlanOutStockCell writes into it without a null check. All
                            // three branches end in the same state: an entry for this
                            // InvoiceDetailID holding freshly computed values.
                            if (this.mDicNotOutStockCurrentQty == null ||
                                this.mDicNotOutStockCurrentQty.Count == 0)//说明第一次打开计划发货数全选
                            {
                                this.mDicNotOutStockCurrentQty = new Dictionary<long, Dictionary<string, decimal>>();
                                decimal d0;
                                DalChangePlanOutStockCell(ref Editrow, InvoiceDetailID, out d0);
                                tc.CellButtonText = d0.ToString("0");
                                tc.ReadOnly = false;
                                grdMain.InvalidateRow(o.RowIndex);
                            }
                            else if (this.mDicNotOutStockCurrentQty.ContainsKey(InvoiceDetailID))//说明改明细行的发货数量还未计算
                            {
                                // The removed entry is added straight back by the recompute that
                                // follows, so the result matches the other two branches.
                                this.mDicNotOutStockCurrentQty.Remove(InvoiceDetailID);
                                decimal dPart0;
                                DalChangePlanOutStockCell(ref Editrow, InvoiceDetailID, out dPart0);
                                tc.CellButtonText = dPart0.ToString("0");
                                tc.ReadOnly = false;
                                grdMain.InvalidateRow(o.RowIndex);
                            }
                            else
                            {
                                decimal d0;
                                DalChangePlanOutStockCell(ref Editrow, InvoiceDetailID, out d0);
                                tc.CellButtonText = d0.ToString("0");
                                tc.ReadOnly = false;
                                grdMain.InvalidateRow(o.RowIndex);
                            }
                        }
                        else
                        {
                            if (this.mDicNotOutStockCurrentQty != null && this.mDicNotOutStockCurrentQty.ContainsKey(InvoiceDetailID))//说明已经进行过计算
                            {
                                this.mDicNotOutStockCurrentQty.Remove(InvoiceDetailID);
                            }
                            // Shows zero planned and locks the button; OnGridCellFormatting also
                            // locks it on every repaint while Z_Select is false.
                            tc.CellButtonText = "0";
                            tc.ReadOnly = true;
                            grdMain["Z_Select", o.RowIndex].Value = 0;
                            grdMain.InvalidateRow(o.RowIndex);
                        }
                        break;
                    // Z_Select holds either a bool or 1/0, depending on which handler wrote it,
                    // and Convert.ToBoolean accepts both. A DBNull here throws instead and is
                    // reported by the catch block.
                    case "Z_Select":
                        bool curr_zselect = Convert.ToBoolean(grdMain["Z_Select", o.RowIndex].Value);
                        // The handler is detached, so this write does not run the
                        // IsPlanOutStockAll case. Reading the flag back below always yields true,
                        // so selecting a row always recomputes its plan and deselecting always
                        // takes the else branch.
                        grdMain["IsPlanOutStockAll", o.RowIndex].Value = 1;
                        // The button lock follows the selection and is applied even when the row
                        // has no InvoiceDetailID and the method returns on the next check.
                        tc.ReadOnly = !curr_zselect;
                        grdMain.InvalidateRow(o.RowIndex);
                        if (InvoiceDetailID == 0) return;
                        DataGridViewRow currrow = ((DataGridViewRow)grdMain.Rows[o.RowIndex]);
                        bool bCurrPlanOutStockAll = grdMain["IsPlanOutStockAll", o.RowIndex].Value != DBNull.Value &&
                            Convert.ToBoolean(grdMain["IsPlanOutStockAll", o.RowIndex].Value);
                        if (curr_zselect & bCurrPlanOutStockAll)
                        {
                            grdMain["Z_Select", o.RowIndex].Value = 1;
                            if (currrow.Cells["InvoiceDetailID"].Value != DBNull.Value)
                            {
                                if (this.mDicNotOutStockCurrentQty == null ||
                                this.mDicNotOutStockCurrentQty.Count == 0)//说明第一次打开计划发货数全选
                                {
                                    this.mDicNotOutStockCurrentQty = new Dictionary<long, Dictionary<string, decimal>>();
                                    decimal d0;
                                    DalChangePlanOutStockCell(ref currrow, InvoiceDetailID, out d0);
                                    tc.CellButtonText = d0.ToString("0");
                                    tc.ReadOnly = false;
                                    grdMain.InvalidateRow(o.RowIndex);
                                }
                                else if (this.mDicNotOutStockCurrentQty.ContainsKey(InvoiceDetailID))//说明改明细行的发货数量还未计算
                                {
                                    this.mDicNotOutStockCurrentQty.Remove(InvoiceDetailID);
                                    decimal dPart0;
                                    DalChangePlanOutStockCell(ref currrow, InvoiceDetailID, out dPart0);
                                    tc.CellButtonText = dPart0.ToString("0");
                                    tc.ReadOnly = false;
                                    grdMain.InvalidateRow(o.RowIndex);
                                }
                                else
                                {
                                    decimal d0;
                                    DalChangePlanOutStockCell(ref currrow, InvoiceDetailID, out d0);
                                    tc.CellButtonText = d0.ToString("0");
                                    tc.ReadOnly = false;
                                    grdMain.InvalidateRow(o.RowIndex);
                                }
                            }
                        }
                        else
                        {
                            if (this.mDicNotOutStockCurrentQty != null && this.mDicNotOutStockCurrentQty.ContainsKey(InvoiceDetailID))//说明已经进行过计算
                            {
                                this.mDicNotOutStockCurrentQty.Remove(InvoiceDetailID);
                            }
                            tc.CellButtonText = "0";
                            tc.ReadOnly = true;
                            grdMain["Z_Select", o.RowIndex].Value = 0;
                            // On deselection the flag forced to 1 above goes back to 0, together
                            // with the zeroed and locked button.
                            grdMain["IsPlanOutStockAll", o.RowIndex].Value = 0;
                            grdMain.InvalidateRow(o.RowIndex);
                        }
                        break;
                }
                return;
            }
            catch (Exception Oe)
            {
                // Any conversion or grid error ends up here, including non-numeric text in a
                // quantity cell. Cells written before the failure keep their new values.
                WinFunction.DealWithError(Oe);
            }
            finally
            {
                grdMain.CellValueChanged += new DataGridViewCellEventHandler(OnGridValueChanged);
            }
        }
        /// <summary>
        /// 获取计划发货SN
        /// </summary>
        /// <param name="lstSN">标签SN码</param>
        /// <param name="bolIsContinue">是否继续</param>
        public void GetPlanOutStockSN(out List<string> lstSN, out bool bolIsContinue)
        {
            // Collects the SN codes from the Tag of each selected row with an InvoiceDetailID, in
            // grid order, keeping duplicates across rows. A row without a Tag prompts the user:
            // Yes skips it, No sets bolIsContinue to false and returns with only the codes
            // gathered so far.
            lstSN = new List<string>();
            bolIsContinue = true;
            foreach (DataGridViewRow sm in grdMain.Rows)
            {
                // The test is on the value's text, so only Z_Select values that print as "1"
                // count; a bool true prints as "True" and that row is not collected. A DBNull
                // InvoiceDetailID prints as an empty string and is excluded.
                if (sm.Cells["Z_Select"].Value.ToString() == "1" &&
                    sm.Cells["InvoiceDetailID"].Value.ToString() != "")
                {
                    string CustomBrand = sm.Cells["CustomBrand"].Value.ToString();
                    if (sm.Tag == null)
                    {
                        if (WinFunction.ShowConfirmMessage(@"生产单[" + CustomBrand + "]未安排计划发货数！是否忽略该明细行？") == DialogResult.Yes)
                        {
                            continue;
                        }
                        else
                        {
                            bolIsContinue = false;
                            return;
                        }
                    }
                    // Tag is read with as List<string>, which matches the lists SNManager and
                    // OnGridValueChanged4SN place there.
                    foreach (string s in (sm.Tag as List<string>))
                    {
                        lstSN.Add(s);
                    }
                }
            }
        }
        /// <summary>
        /// 获取计划发货SN
        /// </summary>
        /// <param name="DTDetail">标签SN码</param>
        /// <param name="bolIsContinue">是否继续</param>
        public void GetPlanOutStockSN(ref System.Data.DataTable DTDetail, out bool bolIsContinue)
        {
            // Adds one row to DTDetail for each selected row with an InvoiceDetailID, so DTDetail
            // must already define InvoiceDetailID, SNCodeStr, CustomerNCodeName, InvoiceName and
            // InvoiceNo. A row without a Tag prompts: Yes still adds a row but leaves SNCodeStr
            // unset, No stops the loop with bolIsContinue false.
            bolIsContinue = true;
            DataRow dr = null;
            foreach (DataGridViewRow sm in grdMain.Rows)
            {
                string CodeSN = "";
                // Unlike the list overload, DBNull is tested explicitly before the text check on
                // InvoiceDetailID.
                if (sm.Cells["Z_Select"].Value.ToString() == "1" &&
                    sm.Cells["InvoiceDetailID"].Value != DBNull.Value &&
                    sm.Cells["InvoiceDetailID"].Value.ToString() != "")
                {
                    // The new row is created before the checks and is added only on the success
                    // and ignore paths; when the loop breaks, it is dropped.
                    dr = DTDetail.NewRow();
                    System.Int64 InvoiceDetailID = Convert.ToInt64(sm.Cells["InvoiceDetailID"].Value);
                    string CustomBrand = sm.Cells["CustomBrand"].Value.ToString();
                    if (sm.Tag == null)
                    {
                        DialogResult IsIgnoreNotPlanQTYOrder = ZalveZa.Helper.WinFunction.ShowConfirmMessage(@"生产单[" + CustomBrand + "]未安排计划发货数！是否忽略该明细行？");
                        if (IsIgnoreNotPlanQTYOrder != DialogResult.Yes)
                        {
                            bolIsContinue = false;
                            break;
                        }
                        else
                        {
                            dr["InvoiceDetailID"] = InvoiceDetailID;
                            dr["CustomerNCodeName"] = sm.Cells["CustomerNCodeName"].Value;
                            dr["InvoiceName"] = sm.Cells["InvoiceName"].Value;
                            dr["InvoiceNo"] = sm.Cells["InvoiceNo"].Value;
                            DTDetail.Rows.Add(dr);
                            continue;
                        }
                    }
                    List<string> lstSN = (sm.Tag as List<string>);
                    // An empty SN list stops the whole build with a message instead of skipping
                    // the row. Clearing the all-planned flag in OnGridValueChanged4SN empties the
                    // Tag list in place, which leads here.
                    if (lstSN.Count == 0)
                    {
                        WinFunction.ShowNormalMessage(@"生产单[" + CustomBrand + "]未安排计划发货数,生成失败！");
                        bolIsContinue = false;
                        break;
                    }
                    // SNCodeStr becomes a comma-separated list of single-quoted codes in list
                    // order; codes A1 and B2 give 'A1','B2'.
                    foreach (string s in lstSN)
                    {
                        if (CodeSN != "")
                        {
                            CodeSN += ",";
                        }
                        CodeSN += @"'" + s + "'";
                    }
                    dr["InvoiceDetailID"] = InvoiceDetailID;
                    dr["SNCodeStr"] = CodeSN;
                    dr["CustomerNCodeName"] = sm.Cells["CustomerNCodeName"].Value;
                    dr["InvoiceName"] = sm.Cells["InvoiceName"].Value;
                    dr["InvoiceNo"] = sm.Cells["InvoiceNo"].Value;
                    DTDetail.Rows.Add(dr);
                }
            }
            // AcceptChanges also runs after a break, so rows added before the stop stay in
            // DTDetail and are marked unchanged; bolIsContinue tells the caller whether the table
            // is complete.
            DTDetail.AcceptChanges();
        }

        /// <summary>
        /// 显示子明细标签
        /// </summary>
        /// <param name="e">s</param>
        /// <param name="o">e</param>
        void SNManager(object e, DataGridViewCellEventArgs o)
        {
            try
            {
                // Cell formatting is suspended while the popup is built and reattached in finally,
                // so OnGridCellFormatting does not run during this setup.
                grdMain.CellFormatting -= new DataGridViewCellFormattingEventHandler(OnGridCellFormatting);
                // The ButtonAction column is matched by DataPropertyName, and only rows with a
                // positive InvoiceDetailID open a popup.
                string ColumnName = (string)grdMain.Columns[o.ColumnIndex].DataPropertyName;
                long lInvoiceDetailID = grdMain["InvoiceDetailID", o.RowIndex].Value == DBNull.Value ? 0 : Convert.ToInt64(grdMain["InvoiceDetailID", o.RowIndex].Value);
                if (lInvoiceDetailID > 0 && ColumnName.Equals("ButtonAction"))
                {
                    long InStockOrderIsToSend = 0;
                    Settings.GetConfigValue("SMNotInStockOrderIsToSend", ref InStockOrderIsToSend);
                    List<string> curr_lstSN;
                    DataGridViewRow sm = ((DataGridViewRow)grdMain.Rows[o.RowIndex]);
                    // The first open of a row seeds its Tag from mDicCellButtonSNCodeInfo, reusing
                    // the stored List instance, or from a new empty list. Later opens reuse the
                    // Tag, so the popup always receives the same list that GetPlanOutStockSN
                    // reads.
                    if (sm.Tag == null)
                    {
                        curr_lstSN = new List<string>();
                        if (mDicCellButtonSNCodeInfo.ContainsKey(lInvoiceDetailID))
                        {
                            curr_lstSN = mDicCellButtonSNCodeInfo[lInvoiceDetailID];
                        }
                        sm.Tag = curr_lstSN;
                    }
                    else
                    {
                        curr_lstSN = (sm.Tag as List<string>);
                    }
                    TSDataGridViewTextBoxCell tc = (TSDataGridViewTextBoxCell)grdMain[o.ColumnIndex, o.RowIndex];
                    TSPopupContainer popup = null;
                    System.Drawing.Point mlocation;
                    // With SN management permission, SNOutStockPlan is used and reports through
                    // OnGridSNChoosed. Otherwise SNOutStockPlanNew also receives
                    // mDicNotOutStockCurrentQty and reports quantities through OnGridSNQtyChoosed.
                    if (ZalveZa.AppShop.ApplicationPermission.App_SNManager)
                    {
                        mlocation = grdMain.Parent.PointToScreen(new Point(grdMain.Location.X, grdMain.Location.Y));
                        SNOutStockPlan sp = new SNOutStockPlan(lInvoiceDetailID, curr_lstSN, tc,
                            (DataGridViewRow)grdMain.Rows[o.RowIndex]);
                        sp.TSItemChecked += new TSObjectEventHandle(OnGridSNChoosed);
                        popup = new TSPopupContainer(grdMain, sp);
                        sp.mPopup = popup;
                    }
                    else
                    {
                        mlocation = grdMain.Parent.PointToScreen(new Point(grdMain.Location.X, grdMain.Location.Y));
                        SNOutStockPlanNew sp = new SNOutStockPlanNew(lInvoiceDetailID, curr_lstSN, tc,
                            (DataGridViewRow)grdMain.Rows[o.RowIndex], mDicNotOutStockCurrentQty);
                        sp.TSOutStockSNQtyChanged += new TSOutStockSNQtyEventHandle(OnGridSNQtyChoosed);
                        popup = new TSPopupContainer(grdMain, sp);
                        sp.mPopup = popup;
                    }
                    // The popup opens just right of the clicked cell: the grid's origin in screen
                    // coordinates plus the cell's X and width across, and plus the cell's Y down.
                    // A grid origin of (200,150) and a cell rectangle with X 300, Y 40 and width
                    // 60 give (560,190).
                    int WidthDelta = grdMain.GetCellDisplayRectangle(o.ColumnIndex, o.RowIndex, false).X;
                    int HeightDelta = grdMain.GetCellDisplayRectangle(o.ColumnIndex, o.RowIndex, false).Y;
                    popup.Show(new System.Drawing.Point(mlocation.X + WidthDelta + grdMain.GetCellDisplayRectangle(o.ColumnIndex, o.RowIndex, false).Width,
                        mlocation.Y + HeightDelta));
                }
                return;
            }
            catch (Exception Oe)
            {
                WinFunction.DealWithError(Oe);
            }
            finally
            {
                grdMain.CellFormatting += new DataGridViewCellFormattingEventHandler(OnGridCellFormatting);
            }
        }
        /// <summary>
        /// 保存标签的SN信息数量，用于行上数量改变，
        /// 同时控制该明细行是否选择表示该明细行已经处理过SN
        /// </summary>
        /// <param name="e">关联按钮单元格</param>
        /// <param name="o">标签数量</param>
        void OnGridSNQtyChoosed(object e, TSOutStockSNQtyEventArgs o)
        {
            // OnGridValueChanged is detached before the writes, so setting Z_Select and
            // IsPlanOutStockAll from the popup result does not rerun selection handling or plan
            // recomputation; finally reattaches it.
            grdMain.CellValueChanged -= new DataGridViewCellEventHandler(OnGridValueChanged);
            try
            {
                o.CurrentRow.Cells["Z_Select"].Value = 1;
                o.CurrentRow.Cells["IsPlanOutStockAll"].Value = o.SelectAll;
                o.CurrentCell.CellButtonText = o.TotalSNQty.ToString();
                // The whole grid is invalidated, not just this row, so every visible cell repaints
                // with the new selection and button text.
                grdMain.Invalidate();
                return;
            }
            catch (Exception Oe)
            {
                WinFunction.DealWithError(Oe);
            }
            finally
            {
                grdMain.CellValueChanged += new DataGridViewCellEventHandler(OnGridValueChanged);
            }
        }

        /// <summary>
        /// 保存计划发货数的计算结果，同时控制该明细行是否全部计划发货
        /// </summary>
        /// <param name="e">s</param>
        /// <param name="o">e</param>
        void OnGridPlanQtyChoosed(object e, TSObjectEventArgs o)
        {
            try
            {
                // ReturnObject1 is the edited row and ReturnObject2 the all-planned result.
                // ReturnObject3 replaces the whole per-part cache as given, and the as cast leaves
                // the field null when it is null or of another type.
                DataGridViewRow Editrow = o.ReturnObject1 as DataGridViewRow;
                mDicNotOutStockCurrentQty = o.ReturnObject3 as Dictionary<long, Dictionary<string, decimal>>;
                // This write comes before any detach, so if OnGridValueChanged is attached it runs
                // its Z_Select case for the row; only the IsPlanOutStockAll writes below are
                // shielded from it.
                Editrow.Cells["Z_Select"].Value = 1;
                if (Convert.ToBoolean(o.ReturnObject2))
                {
                    grdMain.CellValueChanged -= new DataGridViewCellEventHandler(OnGridValueChanged);
                    Editrow.Cells["IsPlanOutStockAll"].Value = 1;
                    grdMain.CellValueChanged += new DataGridViewCellEventHandler(OnGridValueChanged);
                }
                else
                {
                    grdMain.CellValueChanged -= new DataGridViewCellEventHandler(OnGridValueChanged);
                    Editrow.Cells["IsPlanOutStockAll"].Value = 0;
                    grdMain.CellValueChanged += new DataGridViewCellEventHandler(OnGridValueChanged);
                }
            }
            catch (Exception Oe)
            {
                WinFunction.DealWithError(Oe);
            }
        }

        /// <summary>
        /// 保存标签的SN信息和数量，用于行上数量改变，
        /// 同时控制该明细行是否选择表示该明细行已经处理过SN
        /// </summary>
        /// <param name="e">s</param>
        /// <param name="o">e</param>
        void OnGridSNChoosed(object e, TSObjectEventArgs o)
        {
            try
            {
                // The row is always selected, and IsPlanOutStockAll follows ReturnObject2.
                // OnGridValueChanged4SN is detached around these writes so they do not rerun its
                // SN query or clear the row's list.
                DataGridViewRow Editrow = o.ReturnObject1 as DataGridViewRow;
                if (Convert.ToBoolean(o.ReturnObject2))
                {
                    grdMain.CellValueChanged -= new DataGridViewCellEventHandler(OnGridValueChanged4SN);
                    Editrow.Cells["IsPlanOutStockAll"].Value = 1;
                    Editrow.Cells["Z_Select"].Value = 1;
                    grdMain.CellValueChanged += new DataGridViewCellEventHandler(OnGridValueChanged4SN);
                }
                else
                {
                    grdMain.CellValueChanged -= new DataGridViewCellEventHandler(OnGridValueChanged4SN);
                    Editrow.Cells["IsPlanOutStockAll"].Value = 0;
                    Editrow.Cells["Z_Select"].Value = 1;
                    grdMain.CellValueChanged += new DataGridViewCellEventHandler(OnGridValueChanged4SN);
                }
                grdMain.Invalidate();
                // A row without an id maps to key 0 in the SN dictionary.
                long InvoiceDetailID = Editrow.Cells["InvoiceDetailID"].Value == DBNull.Value ? 0 : Convert.ToInt64(Editrow.Cells["InvoiceDetailID"].Value);
                if (mDicCellButtonSNCodeInfo == null)
                {
                    mDicCellButtonSNCodeInfo = new Dictionary<long, List<string>>();
                }
                // A null ReturnObject3 never overwrites or adds an entry, so the row's earlier
                // list is kept. The row's Tag is not touched here.
                if (mDicCellButtonSNCodeInfo.ContainsKey(InvoiceDetailID))
                {
                    if (o.ReturnObject3 != null)
                    {
                        mDicCellButtonSNCodeInfo[InvoiceDetailID] = (List<string>)o.ReturnObject3;
                    }
                }
                else if (o.ReturnObject3 != null)
                {
                    mDicCellButtonSNCodeInfo.Add(InvoiceDetailID, (List<string>)o.ReturnObject3);
                }
            }
            catch (Exception Oe)
            {
                WinFunction.DealWithError(Oe);
            }
        }

        /// <summary>
        /// 网格中全部计划发货、选择、发货备注改变后，处理标签SN及计划发货数
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        void OnGridValueChanged4SN(object e, DataGridViewCellEventArgs o)
        {
            DataView DV = null;
            DataSet Ds = null;
            try
            {
                // Unlike OnGridValueChanged, this handler detaches itself only around specific
                // writes, and rows without an InvoiceDetailID are ignored for every column.
                if (o.RowIndex < 0 || o.ColumnIndex < 0) return;
                long InvoiceDetailID = grdMain["InvoiceDetailID", o.RowIndex].Value == DBNull.Value ? 0 : Convert.ToInt32(grdMain["InvoiceDetailID", o.RowIndex].Value);
                if (InvoiceDetailID == 0) return;
                string ColumnName = (string)grdMain.Columns[o.ColumnIndex].Name;
                TSDataGridViewTextBoxCell tc = grdMain["ButtonAction", o.RowIndex] as TSDataGridViewTextBoxCell;
                // Checking the flag loads the row's SNs from the query and merges them into the
                // row's list; clearing it empties that list in place.
                if (ColumnName == "IsPlanOutStockAll")
                {
                    DataGridViewRow Editrow = ((DataGridViewRow)grdMain.Rows[o.RowIndex]);
                    bool bPlanOutStockAll = grdMain["IsPlanOutStockAll", o.RowIndex].Value != DBNull.Value &&
                        Convert.ToBoolean(grdMain["IsPlanOutStockAll", o.RowIndex].Value);
                    try
                    {
                        grdMain.CellValueChanged -= new DataGridViewCellEventHandler(OnGridValueChanged4SN);
                        List<string> curr_lstSN;
                        if (Editrow.Tag == null)
                        {
                            curr_lstSN = new List<string>();
                            Editrow.Tag = curr_lstSN;
                        }
                        else
                        {
                            curr_lstSN = (Editrow.Tag as List<string>);
                        }
                        if (bPlanOutStockAll)
                        {
                            grdMain["Z_Select", o.RowIndex].Value = 1;
                            string strFilter = string.Empty;
                            // With mSNOutStockMode 3 the query also requires SNStatus above 2;
                            // with any other mode only SNOuStockStatus and the detail id are
                            // tested. For detail 42 in another mode the filter is
                            // SNOuStockStatus=0 and InvoiceDetailID=42.
                            if (mSNOutStockMode == 3)
                            {
                                strFilter = "SNStatus > 2 and SNOuStockStatus=0 and InvoiceDetailID=" + InvoiceDetailID;
                            }
                            else
                            {
                                strFilter = "SNOuStockStatus=0 and InvoiceDetailID=" + InvoiceDetailID;
                            }
                            // Codes already in the list are skipped, so checking the flag again
                            // adds no duplicates, and codes added earlier through the popup stay.
                            foreach (DataRowView drv in ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1013300, strFilter))
                            {
                                if (curr_lstSN.Contains(drv["SNCode"].ToString())) continue;
                                curr_lstSN.Add(drv["SNCode"].ToString());
                            }
                            // The dictionary stores the very list held in the row's Tag, so a
                            // later clear or popup edit on one is seen through the other.
                            if (mDicCellButtonSNCodeInfo.ContainsKey(InvoiceDetailID))
                            {
                                mDicCellButtonSNCodeInfo[InvoiceDetailID] = curr_lstSN;
                            }
                            else
                            {
                                mDicCellButtonSNCodeInfo.Add(InvoiceDetailID, curr_lstSN);
                            }
                            // The button shows the number of codes now in the list.
                            tc.CellButtonText = curr_lstSN.Count.ToString("0");
                            tc.ReadOnly = false;
                            grdMain.InvalidateRow(o.RowIndex);
                        }
                        else
                        {
                            // Clear works on the shared list, so the matching
                            // mDicCellButtonSNCodeInfo entry becomes empty rather than being
                            // removed; the DataTable overload of GetPlanOutStockSN then stops on
                            // this row as having no planned SNs.
                            curr_lstSN.Clear();
                            tc.CellButtonText = "0";
                            tc.ReadOnly = true;
                            grdMain.InvalidateRow(o.RowIndex);
                        }
                    }
                    finally
                    {
                        grdMain.CellValueChanged += new DataGridViewCellEventHandler(OnGridValueChanged4SN);
                    }
                }
                else if (ColumnName == "Z_Select")
                {
                    bool curr_zselect = Convert.ToBoolean(grdMain["Z_Select", o.RowIndex].Value);
                    // As in OnGridValueChanged, forcing IsPlanOutStockAll to 1 means the branch
                    // depends only on Z_Select. When the row is deselected, this handler is
                    // detached around the write so it does not run again for that column.
                    if (!curr_zselect) grdMain.CellValueChanged -= new DataGridViewCellEventHandler(OnGridValueChanged4SN);
                    // When the row is being selected, the handler stays attached during this
                    // write, so the write can run the IsPlanOutStockAll branch above for this row
                    // and load its SNs.
                    grdMain["IsPlanOutStockAll", o.RowIndex].Value = 1;
                    if (!curr_zselect) grdMain.CellValueChanged += new DataGridViewCellEventHandler(OnGridValueChanged4SN);
                    tc.ReadOnly = !curr_zselect;
                    grdMain.InvalidateRow(o.RowIndex);
                    DataGridViewRow currrow = ((DataGridViewRow)grdMain.Rows[o.RowIndex]);
                    bool bCurrPlanOutStockAll = grdMain["IsPlanOutStockAll", o.RowIndex].Value != DBNull.Value &&
                        Convert.ToBoolean(grdMain["IsPlanOutStockAll", o.RowIndex].Value);
                    // A selected row gets its per-part plan recomputed through
                    // DalChangePlanOutStockCell, with the dictionary created first if needed. A
                    // deselected row has its cached entry dropped.
                    if (curr_zselect & bCurrPlanOutStockAll)
                    {
                        if (currrow.Cells["InvoiceDetailID"].Value == DBNull.Value) return;
                        if (this.mDicNotOutStockCurrentQty == null ||
                            this.mDicNotOutStockCurrentQty.Count == 0)//说明第一次打开计划发货数全选
                        {
                            this.mDicNotOutStockCurrentQty = new Dictionary<long, Dictionary<string, decimal>>();
                            decimal d0;
                            DalChangePlanOutStockCell(ref currrow, InvoiceDetailID, out d0);
                            tc.CellButtonText = d0.ToString("0");
                            tc.ReadOnly = false;
                            grdMain.InvalidateRow(o.RowIndex);
                        }
                        else if (this.mDicNotOutStockCurrentQty.ContainsKey(InvoiceDetailID))//说明改明细行的发货数量还未计算
                        {
                            this.mDicNotOutStockCurrentQty.Remove(InvoiceDetailID);
                            decimal dPart0;
                            DalChangePlanOutStockCell(ref currrow, InvoiceDetailID, out dPart0);
                            tc.CellButtonText = dPart0.ToString("0");
                            tc.ReadOnly = false;
                            grdMain.InvalidateRow(o.RowIndex);
                        }
                        else
                        {
                            decimal d0;
                            DalChangePlanOutStockCell(ref currrow, InvoiceDetailID, out d0);
                            tc.CellButtonText = d0.ToString("0");
                            tc.ReadOnly = false;
                            grdMain.InvalidateRow(o.RowIndex);
                        }
                    }
                    else
                    {
                        if (this.mDicNotOutStockCurrentQty != null && this.mDicNotOutStockCurrentQty.ContainsKey(InvoiceDetailID))//说明已经进行过计算
                        {
                            this.mDicNotOutStockCurrentQty.Remove(InvoiceDetailID);
                        }
                        // Deselection zeroes and locks the button but, unlike OnGridValueChanged,
                        // leaves IsPlanOutStockAll at 1.
                        tc.CellButtonText = "0";
                        tc.ReadOnly = true;
                        grdMain.InvalidateRow(o.RowIndex);
                    }
                }
                else if (ColumnName == "OutStockDescription")
                {
                    // The same immediate note save as in OnGridValueChanged. The zero-id check at
                    // the top of this handler already covers rows without a detail id.
                    string OutStockDescription = grdMain["OutStockDescription", o.RowIndex].Value == DBNull.Value ? ""
                        : grdMain["OutStockDescription", o.RowIndex].Value.ToString();
                    System.Data.DataTable DTDescription = new DataTable();
                    DTDescription.Columns.Add("SessionID", typeof(Int64));
                    DTDescription.Columns.Add("LoginName", typeof(string));
                    DTDescription.Columns.Add("InvoiceDetailID", typeof(Int64));
                    DTDescription.Columns.Add("OutStockDescription", typeof(string));
                    System.Data.DataRow drDescription = DTDescription.NewRow();
                    drDescription["SessionID"] = Settings.SessionID;
                    drDescription["LoginName"] = Settings.LoginName;
                    drDescription["InvoiceDetailID"] = InvoiceDetailID;
                    drDescription["OutStockDescription"] = OutStockDescription;
                    DTDescription.Rows.Add(drDescription);
                    DTDescription.AcceptChanges();
                    ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1000138, DTDescription, ref DV, ref Ds);
                }
            }
            catch (Exception Oe)
            {
                WinFunction.DealWithError(Oe);
            }
        }

        /// <summary>
        /// 设置单元格的其他属性
        /// </summary>
        /// <param name="e">s</param>
        /// <param name="o">e</param>
        void OnGridCellFormatting(object e, DataGridViewCellFormattingEventArgs o)
        {
            try
            {
                // Runs for every painted cell, so everything here must be cheap and safe to
                // repeat. Progress columns are switched to process display with a whole-number
                // format.
                string GridColumnName = (string)grdMain.Columns[o.ColumnIndex].DataPropertyName;
                if (GridColumnName.Equals("InStockProcess") || GridColumnName.Equals("OutStockProcess"))
                {
                    TSDataGridViewProcessCell ProcessCell = grdMain.Rows[o.RowIndex].Cells[o.ColumnIndex] as TSDataGridViewProcessCell;
                    if (ProcessCell != null)
                    {
                        ProcessCell.IsDisplayProcess = true;
                        ProcessCell.FormatString = "0";
                    }
                }
                // Outside view mode every cell is grayed and locked except Z_Select, so rows can
                // still be selected. This ReadOnly write comes before the highlight test below.
                if (!mIsViewMode4OutStock)
                {
                    o.CellStyle.ForeColor = System.Drawing.Color.Gray;
                    if (GridColumnName != "Z_Select")
                    {
                        grdMain[o.ColumnIndex, o.RowIndex].ReadOnly = true;
                    }
                }
                // Editable cells get the subtotal color. Since the lock above comes first, outside
                // view mode only Z_Select can be highlighted.
                if (!grdMain[o.ColumnIndex, o.RowIndex].ReadOnly)
                {
                    o.CellStyle.BackColor = ZalveZa.Styles.Sheet.ColorGridSubTotal;
                }
                if (GridColumnName.Equals("RequireProcess"))
                {
                    TSDataGridViewProcessCell RequireCell = grdMain.Rows[o.RowIndex].Cells[o.ColumnIndex] as TSDataGridViewProcessCell;
                    if (RequireCell != null)
                    {
                        RequireCell.IsDisplayProcess = true;
                        RequireCell.FormatString = "0";
                        // Removing before adding keeps exactly one subscription per cell, even
                        // though formatting runs on every repaint.
                        RequireCell.TSProcessPainting -= new TSDataGridViewProcessCell.TSProcessPaintEventHandler(OnRequireProcessPainting);
                        RequireCell.TSProcessPainting += new TSDataGridViewProcessCell.TSProcessPaintEventHandler(OnRequireProcessPainting);
                    }
                }
                TSDataGridViewTextBoxCell tc = grdMain["ButtonAction", o.RowIndex] as TSDataGridViewTextBoxCell;
                bool IsSelected = grdMain["Z_Select", o.RowIndex].Value != DBNull.Value && Convert.ToBoolean(grdMain["Z_Select", o.RowIndex].Value);
                // An unselected row always has its button locked, whatever an earlier handler set.
                if (!IsSelected)
                {
                    tc.ReadOnly = true;
                }
                else if (ZalveZa.AppShop.ApplicationPermission.App_SNManager)
                {
                    // With SN management permission, the button text is rebuilt on every paint
                    // from the count of the stored SN list. With no list stored but a per-part
                    // cache present it is set to 0; otherwise the text is left as it was.
                    DataGridViewRow currrow = (DataGridViewRow)grdMain.Rows[o.RowIndex];
                    long InvoiceDetailID = currrow.Cells["InvoiceDetailID"].Value == DBNull.Value ? 0 : Convert.ToInt64(currrow.Cells["InvoiceDetailID"].Value);
                    if (mDicCellButtonSNCodeInfo.ContainsKey(InvoiceDetailID))
                    {
                        tc.CellButtonText = mDicCellButtonSNCodeInfo[InvoiceDetailID].Count.ToString("0");
                    }
                    else if (mDicNotOutStockCurrentQty != null)
                    {
                        decimal CurrentPlanQty = 0;
                        tc.CellButtonText = CurrentPlanQty.ToString("0");
                    }
                }
                // One-shot repaint requested by OnGridSetDataSource after a rebind: the first
                // formatted cell invalidates the grid and clears the flag.
                if (mIsNeedInvalidate)
                {
                    grdMain.Invalidate();
                    mIsNeedInvalidate = false;
                }
            }
            catch (Exception Oe)
            {
                WinFunction.DealWithError(Oe);
            }
        }

        /// <summary>
        /// 绘制要求进度的剩余或超出天数
        /// </summary>
        /// <param name="e">s</param>
        /// <param name="o">e</param>
        void OnRequireProcessPainting(object e, TSProcessPaintArgs o)
        {
            try
            {
                // The text states the difference between the cell's two numbers in whole days, cut
                // toward zero by the int cast. 12 and 10 give 超2天, 7.6 and 10 give 剩2天, and equal
                // values give 剩0天.
                decimal Number1 = o.Number1;
                decimal Number2 = o.Number2;
                if (Number1 > Number2)
                {
                    o.CellProcessRightText = "超" + (int)(Number1 - Number2) + "天";
                }
                else
                {
                    o.CellProcessRightText = "剩" + (int)(Number2 - Number1) + "天";
                }
            }
            catch (Exception Oe)
            {
                WinFunction.DealWithError(Oe);
            }
        }

        /// <summary>
        /// 选择改变时
        /// </summary>
        /// <param name="e">s</param>
        /// <param name="o">e</param>
        void OnGridCurrentCellChanged(object e, EventArgs o)
        {
            try
            {
                DataGridViewCell CurrentCell = grdMain.CurrentCell;
            }
            catch (Exception Oe)
            {
                WinFunction.DealWithError(Oe);
            }
        }

        /// <summary>
        /// 打开生产单
        /// </summary>
        /// <param name="e">s</param>
        /// <param name="o">e</param>
        void OnGridCellDoubleClick(object e, DataGridViewCellEventArgs o)
        {
            try
            {
                // Header clicks report -1 and are ignored. An empty InvoiceNo, which includes
                // DBNull printing as an empty string, also stops here before the permission call.
                if (o.ColumnIndex < 0) return;
                if (o.RowIndex < 0) return;
                string InvoiceNo = grdMain["InvoiceNo", o.RowIndex].Value.ToString().TrimEnd(new char[] { });
                if (InvoiceNo == "") return;
                PerformVerifyPermission.VerifyPermissionDirect(10000, "OpenView");
                string InvoiceNoSeq = "";
                int InvoiceNoSeqIndex = 0;
                List<string> lstInvoiceNo = new List<string>();
                int InvoiceIndex = 0;
                int RowCount = grdMain.Rows.Count;
                // Builds a de-duplicated, comma-separated list of invoice numbers in grid order,
                // plus the clicked invoice's position in it; they are passed as _PKeyValueSeq and
                // _PKeyValueSeqIndex. Rows A, B, A, C with the third row clicked give A,B,C and
                // index 0.
                for (int i = 0; i < RowCount; i++)
                {
                    string CurrInvoiceNo = grdMain["InvoiceNo", i].Value.ToString().TrimEnd(new char[] { });
                    if (CurrInvoiceNo == "" || lstInvoiceNo.Contains(CurrInvoiceNo)) continue;
                    lstInvoiceNo.Add(CurrInvoiceNo);
                    if (InvoiceNoSeq != "")
                    {
                        InvoiceNoSeq += ",";
                    }
                    InvoiceNoSeq += CurrInvoiceNo;
                    if (InvoiceNo.Equals(CurrInvoiceNo))
                    {
                        InvoiceNoSeqIndex = InvoiceIndex;
                    }
                    InvoiceIndex++;
                }
                string PreferenceBill = grdMain["PreferenceBill", o.RowIndex].Value.ToString().TrimEnd(new char[] { });
                string BizObjID = "10000";
                // PageParms is cast directly to Dictionary<string,string>; _ModuleLog is forwarded
                // when present and sent as an empty value otherwise.
                Dictionary<string, string> DicPageParms = (Dictionary<string, string>)this.PageParms;
                string ModuleLog = DicPageParms.ContainsKey("_ModuleLog") ? DicPageParms["_ModuleLog"] : "";
                // Opens the invoice page in edit mode for the clicked InvoiceNo, with the
                // sequence, index, PreferenceBill and module log as query parameters.
                ZalveZa.IUI.IPageApp page = (ZalveZa.IUI.IPageApp)RequestPage.GetPageByURL(string.Concat(new string[] {
                    "30002?_BizObjID=", BizObjID,
                    "&_PKeyValue=", InvoiceNo,
                    "&_PageStatus=_Edit&_MTPageStatus=_Edit&_PKeyValueSeq=", InvoiceNoSeq,
                    "&_PKeyValueSeqIndex=", InvoiceNoSeqIndex.ToString(),
                    "&PreferenceBill=", PreferenceBill,
                    "&_ModuleLog=", ModuleLog }));
                RequestPage.ShowDialogPage(page);
                // Only a page that reports changed data triggers a new query on this result page.
                if (page.IsDataDirty)
                {
                    ((ZalveZa.Presentation.PresentationQuery)this.Presentation).PerformQuery();
                }
            }
            catch (Exception Oe)
            {
                WinFunction.DealWithError(Oe);
            }
        }

        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            // The view is kept before the base class binds it.
            mDVResult = dvResult;
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
            // bFirstRuning is cleared here, so the customer list view is built from the first
            // result table only; later queries do not rebuild it.
            if (bFirstRuning)
            {
                mCustomerListView.CustomerInfo = dvResult.Table;
                mCustomerListView.BuildListView();
                bFirstRuning = false;
            }
            // View mode is worked out again on every bind: it is on unless the customer list view
            // reports IsAllBill, and OnGridCellFormatting locks the grid while it is off.
            IsViewMode4OutStock = !mCustomerListView.IsAllBill;
            // Only this dictionary is reset per bind. mDicCellButtonSNCodeInfo and
            // mDicNotOutStockCurrentQty are not touched and carry over to the new rows by
            // InvoiceDetailID.
            mDicSNCodeInfo = new Dictionary<long, List<string>>();
            PrepareDataSource(ref dvResult);
            // Sets the one-shot flag, so the next formatting pass repaints the whole grid once.
            mIsNeedInvalidate = true;
        }

        void PrepareDataSource(ref DataView dvResult)
        {
        }

        /// <summary>
        /// 获取客户选择框的数据及显示列
        /// </summary>
        /// <param name="dtCustomer">客户数据</param>
        /// <returns>显示列</returns>
        List<Controls.CustomerListViewModel.ListViewColumns> GetCustomerListViewColumns(out DataTable dtCustomer)
        {
            // Loads customers whose NCodeForbidden is 0, narrowed by data permissions when that
            // feature is on, and returns the two columns for the customer picker.
            string strCriteria = "";
            if (ZalveZa.AppShop.ApplicationPermission.App_CustomerDataPermission)
            {
                string strEmployeeIDs = "";
                string strFilter = string.Empty;
                string strCustomerIDs = null;
                bool IsAllCustomer = false;
                bool IsAllEmployee = false;
                CustomerDataPermission.CDP4CustomerData_Get(default(DataPermissionType), out strCustomerIDs, out IsAllCustomer);
                EmployeeDataPermission.CDP4EmployeeData_Get(out strEmployeeIDs, out IsAllEmployee);
                // Customer and employee limits apply only when the permission call reports a
                // partial scope with a non-empty id list, and the two are joined with and.
                // Customer ids 1,2 and employee id 7 give NCodeItemID in (1,2) and
                // CustomerEmpNCodeID in (7).
                if (!IsAllCustomer && strCustomerIDs != "")
                {
                    if (strFilter != "")
                    {
                        strFilter = "(" + strFilter + ") and ";
                    }
                    strFilter = strFilter + "NCodeItemID in (" + strCustomerIDs + ")";
                }
                if (!IsAllEmployee && strEmployeeIDs != "")
                {
                    if (strFilter != "")
                    {
                        strFilter += " and ";
                    }
                    strFilter = strFilter + " CustomerEmpNCodeID in (" + strEmployeeIDs + ")";
                }
                if (!string.IsNullOrWhiteSpace(strFilter))
                {
                    strCriteria = strFilter;
                }
            }
            int iReturn = 0;
            enDataProxyError DataProxyError = default(enDataProxyError);
            string strErrMsg = "";
            string strWhere = "NCodeForbidden = 0";
            // The where clause always starts with NCodeForbidden = 0, and the permission filter is
            // appended after an and; with no permission filter, only the forbidden flag limits the
            // result.
            if (strCriteria != "")
            {
                if (strWhere != "")
                {
                    strWhere += " and ";
                }
                strWhere += strCriteria;
            }
            // GetOnePage reports its outcome through iReturn, DataProxyError and strErrMsg, which
            // go to ParseDBReturn before the view is copied into dtCustomer.
            DataView dvCustomer = WSSynCaller.GetOnePage(false, 31100, strWhere, ref iReturn, ref DataProxyError, ref strErrMsg);
            WinFunction.ParseDBReturn(iReturn, DataProxyError, strErrMsg);
            dtCustomer = dvCustomer.ToTable();
            List<Controls.CustomerListViewModel.ListViewColumns> lstColumns = new List<Controls.CustomerListViewModel.ListViewColumns>();
            // The columns are keyed by data field (RegionNCodeName, then NCodeName), with fixed
            // widths of 75 and 100 and left alignment.
            Controls.CustomerListViewModel.ListViewColumns column = new Controls.CustomerListViewModel.ListViewColumns("RegionNCodeName");
            column.ColumnName = "客户区域";
            column.Width = 75;
            column.Alignment = HorizontalAlignment.Left;
            lstColumns.Add(column);
            column = new Controls.CustomerListViewModel.ListViewColumns("NCodeName");
            column.ColumnName = "客户";
            column.Width = 100;
            column.Alignment = HorizontalAlignment.Left;
            lstColumns.Add(column);
            return lstColumns;
        }

        protected override void OnGridColumnBuilt()
        {
            // Process columns get TSDataGridViewProcessCell templates, so OnGridCellFormatting
            // finds process cells there and can attach OnRequireProcessPainting.
            base.OnGridColumnBuilt();
            if (grdMain.Columns.Contains("InStockProcess"))
            {
                grdMain.Columns["InStockProcess"].CellTemplate = new TSDataGridViewProcessCell();
            }
            if (grdMain.Columns.Contains("OutStockProcess"))
            {
                grdMain.Columns["OutStockProcess"].CellTemplate = new TSDataGridViewProcessCell();
            }
            if (grdMain.Columns.Contains("RequireProcess"))
            {
                grdMain.Columns["RequireProcess"].CellTemplate = new TSDataGridViewProcessCell();
            }
            // AllowProduceTime2 is hidden for users without PMC manager permission.
            if (grdMain.Columns.Contains("AllowProduceTime2") && !ZalveZa.AppShop.ApplicationPermission.App_PMCManager)
            {
                grdMain.Columns["AllowProduceTime2"].Visible = false;
            }
            long InOutStockType = 0;
            Settings.GetConfigValue("SMInvoiceDetailInOutStockType", ref InOutStockType);
            // With SN management permission the loop below is skipped, and column visibility stays
            // as the base class built it.
            if (ZalveZa.AppShop.ApplicationPermission.App_SNManager) return;
            int ColumnCount = grdMain.Columns.Count;
            // Only TSDataGridViewTextBoxColumn columns are considered, matched by
            // DataPropertyName. With SMInvoiceDetailInOutStockType 0 the in/out status flags are
            // shown and the quantity and plan columns hidden; any other value does the reverse.
            for (int i = 0; i < ColumnCount; i++)
            {
                TSDataGridViewTextBoxColumn column = grdMain.Columns[i] as TSDataGridViewTextBoxColumn;
                if (column == null) continue;
                switch (column.DataPropertyName)
                {
                    case "IsUnOutStock":
                    case "IsPartOutStock":
                    case "IsOutStocked":
                    case "IsInStocked":
                    case "IsUnInStock":
                    case "IsPartInStock":
                        column.Visible = InOutStockType == 0;
                        break;
                    case "SNQty":
                    case "OutStockPlanQty":
                    case "OutStockedQty":
                    case "NoOutStockedQty":
                    case "InStockedQty":
                    case "CurrentOutStockPlanQty":
                    case "FramOutStockPlanQty":
                    case "FanOutStockPlanQty":
                    case "GlassOutStockPlanQty":
                    case "BoardOutStockPlanQty":
                    case "WaistOutStockPlanQty":
                    case "FittingOutStockPlanQty":
                    case "OtherOutStockPlanQty":
                    case "CurrentFramOutStockPlanQty":
                    case "CurrentFanOutStockPlanQty":
                    case "CurrentGlassOutStockPlanQty":
                    case "CurrentBoardOutStockPlanQty":
                    case "CurrentWaistOutStockPlanQty":
                    case "CurrentFittingOutStockPlanQty":
                    case "CurrentOtherOutStockPlanQty":
                        column.Visible = InOutStockType != 0;
                        break;
                }
            }
        }

        void OnPresentationRefreshed(object e, EventArgs o)
        {
        }

        /// <summary>
        /// 计算明细发货汇总
        /// </summary>
        /// <param name="drCurrent">用于计算发货汇总的明细行</param>
        /// <param name="InvoiceDetailID">明细编号</param>
        /// <param name="CurrentPlanQty">out 发货汇总</param>
        void DalChangePlanOutStockCell(ref DataGridViewRow drCurrent, long InvoiceDetailID, out decimal CurrentPlanQty)
        {
            // Each key names a part, and the actual, plan and current column names are built from
            // it; Fram gives FactFramSNQty, FramOutStockPlanQty and CurrentFramOutStockPlanQty.
            Dictionary<string, string> dicColumnPrefix = new Dictionary<string, string>();
            dicColumnPrefix.Add("Fram", "门框");
            dicColumnPrefix.Add("Fan", "门扇");
            dicColumnPrefix.Add("Glass", "玻璃");
            dicColumnPrefix.Add("Board", "板材");
            dicColumnPrefix.Add("Waist", "腰头");
            dicColumnPrefix.Add("Fitting", "配件");
            dicColumnPrefix.Add("Other", "其它");
            Dictionary<string, decimal> dicColumnCurrArgs = new Dictionary<string, decimal>();
            CurrentPlanQty = 0;
            decimal d0 = 0;
            foreach (string s in dicColumnPrefix.Keys)
            {
                string FactColumnName = "Fact" + s + "SNQty";
                string PlanColumnName = s + "OutStockPlanQty";
                decimal FactQty = drCurrent.Cells[FactColumnName].Value == DBNull.Value ? 0 : Convert.ToDecimal(drCurrent.Cells[FactColumnName].Value);
                decimal PlanQty = drCurrent.Cells[PlanColumnName].Value == DBNull.Value ? 0 : Convert.ToDecimal(drCurrent.Cells[PlanColumnName].Value);
                // A part with no actual quantity is skipped: its current cell keeps its value and
                // it adds nothing to the map or the total. Otherwise its current plan is actual
                // minus already planned, floored at 0. Fram actual 5 and planned 2 gives 3, Fan
                // actual 2 and planned 4 gives 0, Glass actual 0 is skipped, so CurrentPlanQty is
                // 3.
                if (FactQty > 0)
                {
                    d0 = (FactQty - PlanQty) < 0 ? 0 : FactQty - PlanQty;
                    drCurrent.Cells["Current" + PlanColumnName].Value = d0;
                    dicColumnCurrArgs.Add("Current" + PlanColumnName, d0);
                    CurrentPlanQty = CurrentPlanQty + d0;
                }
            }
            // EndEdit commits any cell edit still in progress on the grid once the part cells have
            // been written.
            grdMain.EndEdit();
            // mDicNotOutStockCurrentQty must be non-null here, and every caller creates it first
            // when it is null or empty. The entry for this id is replaced as a whole by the new
            // map.
            if (this.mDicNotOutStockCurrentQty.ContainsKey(InvoiceDetailID))
            {
                this.mDicNotOutStockCurrentQty[InvoiceDetailID] = dicColumnCurrArgs;
            }
            else
            {
                this.mDicNotOutStockCurrentQty.Add(InvoiceDetailID, dicColumnCurrArgs);
            }
        }
    }
}
