/*
 * Shows a dialog for one invoice detail line where a user reviews its door price inputs, edits
 * sub-item amounts in a grid and saves or recalculates the price through numbered server
 * procedures. On load it reads the door info row into the top text boxes, opens the sub-item grid
 * through a query object whose result adapter binds the grid and four of those boxes, and totals
 * material costs from a BOM price view into a formula label. Any text change in the top panel
 * recomputes a quote price locally, and a change to a grid amount refills the add/minus box, which
 * triggers that recompute in turn. Save runs the price procedure, the grid save, the price
 * procedure again and a final save procedure, in that order. Each server call goes through
 * ParseDBReturn, and handlers pass any exception to DealWithError.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.UIBase;
using ZalveZa.BaseType;
using System.Collections.Generic;
using ZalveZa.IAdapter;
using System.Linq;
using ZalveZa.IUI;

namespace ZalveZa.SM
{
    public class SMInvoiceDetailWPSubjectNew : UIPageBase, IPlugin
    {
        /// <summary>
        /// Parsed from the "ProgramID" page parameter if present, otherwise 0; used for the query
        /// parameters and the program page URL.
        /// </summary>
        long lProgramID;

        /// <summary>
        /// Key of the invoice detail line, sent to every query and procedure on this page; stays 0
        /// when the parameter is absent.
        /// </summary>
        long lInvoiceDetailID;
        /// <summary>
        /// Read only by btnReCal_Click, which passes it with the detail ID to GetWPCulculateData.
        /// </summary>
        long lInvoiceDetailWPDoorInfoID;
        /// <summary>
        /// Page parameters from the constructor; later read for "BOMHeaderID" and
        /// "BOMDoorHeaderID", and given a "Formula" entry before the formula dialog opens.
        /// </summary>
        StringDict dictParms;
        /// <summary>
        /// Door info rows for the detail line; row 0 fills the text boxes in LoadDoorInfo and
        /// supplies the unchanged price fields in CulculatePrice.
        /// </summary>
        DataView dvInvoiceDetailWPDoorInfoItem;

        /// <summary>
        /// Becomes true only after a save or rebuild sequence finishes without an exception.
        /// </summary>
        internal bool bSaved;

        /// <summary>
        /// Query object created in InitWPSubjectGrid; the save and rebuild handlers call it, so
        /// they throw (and report) if grid setup failed.
        /// </summary>
        ZalveZa.SM.Presentation.SMInvoiceDetailWPSubjectNew_Query mybll;
        /// <summary>
        /// Result adapter tying the grid to the policy, compute-qty, discount and add/minus boxes;
        /// created when the query reports its result.
        /// </summary>
        ZalveZa.SM.Adapter.SMInvoiceDetailWPSubjectNew_Result mybar;
        
        #region IPlugin Members
        private Dictionary<string, object> _Passvalue;
        /// <summary>
        /// Plain get/set storage for the plugin interface; nothing on this page reads or writes it.
        /// </summary>
        public Dictionary<string, object> PassValue
        {
            get
            {
                return _Passvalue;
            }

            set
            {
                _Passvalue = value;
            }
        }

        #endregion

        /// <summary>
        /// Reads the three IDs from the parameters. Any that are missing stay 0, and any that are
        /// present must convert to Int64, or Convert throws here.
        /// </summary>
        public SMInvoiceDetailWPSubjectNew(StringDict pageParms)
            : base()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
            this.PageTitle = "";
            mbIsPageReady = true;

            dictParms = pageParms;
            if (dictParms.Keys.Contains("ProgramID")) { lProgramID = Convert.ToInt64(dictParms["ProgramID"]); }

            if (dictParms.Keys.Contains("InvoiceDetailID"))
            {
                lInvoiceDetailID = Convert.ToInt64(dictParms["InvoiceDetailID"]);
            }

            if (dictParms.Keys.Contains("InvoiceDetailWPDoorInfoID"))
            {
                lInvoiceDetailWPDoorInfoID = Convert.ToInt64(dictParms["InvoiceDetailWPDoorInfoID"]);
            }
            // The order quantity is shown but not editable here; LoadDoorInfo fills it and
            // RefreshPrice and the quote formula read it.
            txtInvoiceQty.Enabled = false;

            //默认加载的时候，添加两个处理方法
            grdMain.CellValueChanged += new DataGridViewCellEventHandler(grdMain_CellValueChanged);
            // Hooks every TextBox placed directly in pnlTop, so programmatic fills in LoadDoorInfo
            // and the grid total also recompute the quote label.
            pnlTop.Controls.OfType<TextBox>().ToList().ForEach(t => t.TextChanged += new EventHandler(txtPrice_TextChanged));

            btnClose.Image = Styles.Sheet.GetButtonImage("btnClose");
            btnSave.Image = Styles.Sheet.GetButtonImage("btnSave");
            btnReCal.Image = Styles.Sheet.GetButtonImage("btnAddUp");
            btnOpenProgram.Image = Styles.Sheet.GetButtonImage("btnEnterView");
        }

        #region Events
        /// <summary>
        /// Order matters: LoadDoorInfo must fill txtInvoiceQty before RefreshPrice converts it, and
        /// the grid is opened between them.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            LoadDoorInfo();
            InitWPSubjectGrid();
            RefreshPrice();
        }


        void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 保存该门的数据
        /// </summary>
        void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                //先做价格计算
                CulculatePrice();
                mybll.PerformAction("btnSave");
                CulculatePrice();
                ////保存订货数
                SaveWPDoorInfo();
                bSaved = true;


            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }

        }

        /// <summary>
        /// Bound to the toolbar btnReCal button. Runs procedure 1221007 for the detail line and
        /// reloads the grid if no error came back. It then repeats the save sequence of
        /// btnSave_Click: price, grid save, price, door info save.
        /// </summary>
        void opentBOMSpecial_Click(object sender, EventArgs e)
        {
            try
            {
                int iResult = 0;
                CYSAREX.Data.Contants.enDataProxyError enError = 0;
                string sMsg = "";
                int iRecordCount = 0;

                DataView dv = null;
                DataSet dsresult = null;

                DataTable dtIN = new DataTable("IN");
                dtIN.Columns.Add("InvoiceDetailID", typeof(Int64));
                DataRow drIN = dtIN.NewRow();
                drIN["InvoiceDetailID"] = lInvoiceDetailID;
                dtIN.Rows.Add(drIN);

                ZalveZa.Data.WSSynCaller.Execute(1221007, dtIN, "", ref dv, ref dsresult, ref iResult, ref enError, ref sMsg, ref iRecordCount);
                ZalveZa.Helper.WinFunction.ParseDBReturn(iResult, enError, sMsg);
                // Reloads the grid from the server so the price and save steps that follow use
                // what the procedure produced.
                mybll.RefreshGridIfNoErr();

                CulculatePrice();

                mybll.PerformAction("btnSave");
                CulculatePrice();
                SaveWPDoorInfo();
                bSaved = true;

            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Opens the program page as a modal dialog, putting the current lProgramID into the URL
        /// query string.
        /// </summary>
        void btnOpenProgram_Click(object sender, EventArgs e)
        {
            ZalveZa.BaseType.RequestPage.ShowDialogPage(ZalveZa.BaseType.RequestPage.GetPageByURL("47040?_BizObjID=12220&ProgramID=" + lProgramID.ToString()));
        }

        /// <summary>
        /// 算料+消耗
        /// </summary>
        void btnReCal_Click(object sender, EventArgs e)
        {
            try
            {
                if (flag == false)
                {
                    if (ZalveZa.Helper.WinFunction.ShowConfirmMessage("是否执行算料?") != DialogResult.Yes)
                        return;
                }
                // Only InvoiceDetailID, BOMHeaderID, IsReCal and MoreInfo get values; the other
                // columns are left as DBNull.
                DataTable dtIN = new DataTable();

                dtIN.Columns.Add("InvoiceDetailID", typeof(Int64));
                dtIN.Columns.Add("BOMHeaderID", typeof(Int64));
                dtIN.Columns.Add("IsReCal", typeof(bool));
                dtIN.Columns.Add("SessionID", typeof(long));//临时用来做记录参数
                dtIN.Columns.Add("LoginName", typeof(string));
                dtIN.Columns.Add("IsCalculate", typeof(bool));
                dtIN.Columns.Add("CalculateMsg", typeof(string));
                dtIN.Columns.Add("MoreInfo", typeof(object));

                WPCulculate culculate = new WPCulculate();
                DataRow dr = dtIN.NewRow();
                dr["InvoiceDetailID"] = lInvoiceDetailID;//给算料页面传递参数，订货明细ID
                dr["BOMHeaderID"] = dictParms["BOMHeaderID"];
                // The column's bool type turns 1 into true.
                dr["IsReCal"] = 1;

                // Extra input for procedure 271505, built from both the detail ID and the door
                // info ID.
                dr["MoreInfo"] = culculate.GetWPCulculateData(lInvoiceDetailID, lInvoiceDetailWPDoorInfoID);


                dtIN.Rows.Add(dr);
                dtIN.AcceptChanges();

                DataView dv = null;
                DataSet ds = null;
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(271505, dtIN, out dv, out ds);

                RefreshPrice();
                ZalveZa.Helper.WinFunction.ShowNormalMessage("计算完成");
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Header cells (index -1) are ignored. Only edits to the "SubjectAmount" column trigger
        /// the sum, which adds that column across all grid rows. Example: rows holding 10, 5.5 and
        /// -3 set the add/minus box to "12.5", which in turn fires the quote recompute.
        /// </summary>
        void grdMain_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                {
                    string columnName = grdMain.Columns[e.ColumnIndex].Name;
                    if (columnName == "SubjectAmount")
                    {
                        float total = 0f;
                        foreach (DataGridViewRow row in grdMain.Rows)
                        {
                            float amount = 0f;
                            // A cell that doesn't parse counts as 0. A null cell value throws
                            // here; the catch reports it and the box keeps its old text.
                            float.TryParse(row.Cells[columnName].Value.ToString(), out amount);
                            total += amount;
                        }
                        txtDoorPriceAddMinus.Text = total.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        #endregion

        #region  子方法

        /// <summary>
        /// Set by RefreshPrice to whether the BOM price view returned rows; btnReCal_Click skips
        /// its confirmation when this is true. If RefreshPrice throws before the end, the flag
        /// keeps its previous value.
        /// </summary>
        bool flag = false;
        /// <summary>
        /// Loads the BOM price view for the door and BOM header, sums ChildItemEvaluateAmount into
        /// three groups by BOMDoorFormulaType, and writes the formula to lblFormula. Example: skin
        /// 10, feature 5, hardware 2.5 with quantity 4 gives (10 + 5 + 2.5) * 4 = 70.00.
        /// </summary>
        private void RefreshPrice()
        {
            try
            {
                int iAffectedRecords = 0;
                CYSAREX.Data.Contants.enDataProxyError enError = 0;
                string sMsg = "";
                DataView dv = null;
                long lBOMDoorHeaderID = 0;
                // An unparsable ID leaves 0, which is then put straight into the filter text.
                long.TryParse(dictParms["BOMDoorHeaderID"], out lBOMDoorHeaderID);
                long lBOMHeaderID = 0;
                long.TryParse(dictParms["BOMHeaderID"], out lBOMHeaderID);
                String sqlselect = "BOMDoorHeaderID =" + lBOMDoorHeaderID + " and BOMHeaderID =" + lBOMHeaderID;
                dv = ZalveZa.Data.WSSynCaller.GetOnePage(false, 55300, sqlselect, ref iAffectedRecords, ref enError, ref sMsg);
                ZalveZa.Helper.WinFunction.ParseDBReturn(iAffectedRecords, enError, sMsg);

                DataTable dvtable = dv.Table;

                float skin = 0;
                float feature = 0;
                float hardware = 0;
                // Unlike the other parses, this throws on empty or invalid text, for example when
                // LoadDoorInfo failed; the catch reports it and the label is not updated.
                float qty = Convert.ToSingle(txtInvoiceQty.Text);

                foreach (DataRow row in dvtable.Rows)
                {
                    // A DBNull amount counts as 0. Type codes other than 0, 1 and 2 fall to
                    // default and are left out of every group.
                    float amount = Convert.ToSingle(row["ChildItemEvaluateAmount"] != DBNull.Value ? row["ChildItemEvaluateAmount"] : 0);
                    switch (Convert.ToInt16(row["BOMDoorFormulaType"]))
                    {
                        case 0:
                            skin += amount;
                            break;
                        case 1:
                            feature += amount;
                            break;
                        case 2:
                            hardware += amount;
                            break;
                        default:
                            break;
                    }

                }

                float qtyamount = (skin + feature + hardware) * qty;
                this.lblFormula.Text = string.Format("材料参考成本： （型材{0} + 玻璃{1} + 其他/配件{2}) * 订货数{3} = {4}", skin.ToString("0.00"), feature.ToString("0.00"), hardware.ToString("0.00"), qty.ToString("0.00"), qtyamount.ToString("0.00"));

                flag = dv.Count > 0 ? true : false;//行数大于0的话，这个true
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }


        /// <summary>
        /// Bound to btnShowCalResult. Replaces any earlier "Formula" entry with the current label
        /// text, since a second Add with the same key would fail, then opens the formula dialog
        /// with the same parameter dictionary.
        /// </summary>
        void btnReSetPrice_Click(object sender, EventArgs e)
        {
            if (dictParms.ContainsKey("Formula"))
                dictParms.Remove("Formula");
            dictParms.Add("Formula", lblFormula.Text);

            ZalveZa.BaseType.RequestPage.ShowDialogPage(new Controls.TSFormula4DetailWPSubject(dictParms));
        }

        /// <summary>
        /// 加载数据
        /// </summary>
        private void LoadDoorInfo()
        {
            int iResult = 0;
            CYSAREX.Data.Contants.enDataProxyError enError = 0;

            string sMsg = "";
      
            try
            {
                // Only the first returned row is used; if the view has no rows, Rows[0] throws,
                // the catch reports it, and the boxes stay empty.
                dvInvoiceDetailWPDoorInfoItem = ZalveZa.Data.WSSynCaller.GetOnePage(false, 80400, "InvoiceDetailID = " + lInvoiceDetailID, ref iResult, ref enError, ref sMsg);
                DataRow drDoorInfo = dvInvoiceDetailWPDoorInfoItem.Table.Rows[0];
                float invoiceQty = 0f;
                float discountRate = 0f;
                float doorPriceAdjust = 0f;
                float doorPricePolicy = 0f;
                float doorComputePriceQty = 0f;
                float meterialDiscountRate = 0f;
                // Each field that fails to parse (including DBNull, whose string is empty) is
                // shown as 0.00.
                float.TryParse(drDoorInfo["InvoiceQty"].ToString(), out invoiceQty);
                float.TryParse(drDoorInfo["DiscountRate"].ToString(), out discountRate);
                float.TryParse(drDoorInfo["DoorPriceAdjust"].ToString(), out doorPriceAdjust);
                float.TryParse(drDoorInfo["DoorPricePolicy"].ToString(), out doorPricePolicy);
                float.TryParse(drDoorInfo["DoorComputePriceQty"].ToString(), out doorComputePriceQty);
                float.TryParse(drDoorInfo["MeterialDiscountRate"].ToString(), out meterialDiscountRate);
                txtInvoiceQty.Text = invoiceQty.ToString("0.00");
                txtDiscountRate.Text = discountRate.ToString("0.00");
                txtDoorPriceAdjust.Text = doorPriceAdjust.ToString("0.00");
                txtDoorPricePolicy.Text = doorPricePolicy.ToString("0.00");
                txtDoorComputePriceQty.Text = doorComputePriceQty.ToString("0.00");
                // The MeterialDiscountRate column fills txtDoorPriceDiscount, and CulculatePrice
                // sends that box back under both MeterialDiscountRate and DoorPriceDiscount.
                txtDoorPriceDiscount.Text = meterialDiscountRate.ToString("0.00");
            }
            catch (Exception ex)
            {

                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// 加载专项订货的子部件的行数据
        /// </summary>
        private void InitWPSubjectGrid()
        {
            try
            {
                // Parameters for the grid query, including the "_BizObjID" of 12222 and the
                // required "BOMHeaderID" page parameter.
                StringDict _linksParms = new StringDict();
                _linksParms.Add("ProgramID", lProgramID.ToString());
                _linksParms.Add("InvoiceDetailID", lInvoiceDetailID.ToString());
                _linksParms.Add("BOMHeaderID", dictParms["BOMHeaderID"].ToString());
                _linksParms.Add("_BizObjID", "12222");
                mybll = new ZalveZa.SM.Presentation.SMInvoiceDetailWPSubjectNew_Query(_linksParms, this.Controls);
                // Subscribed before OpenByConfig so the handler is in place when the query reports
                // its result.
                mybll.UIOpenResult += new ZalveZa.Presentation.UIOpenResultEventHandler(mybll_UIOpenResult);

                //打开grid后，为grdmain添加右键菜单
                if (ZalveZa.AppConfig.Settings.AllowDevConfig) { mybll.CreateDevConfigMenu(new Control[] { grdMain }); }
                // The development right-click menu on grdMain is attached only when AllowDevConfig
                // is on.
                mybll.OpenByConfig();
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }

        }
        /// <summary>
        /// 数据加载完毕后的做数据绑定
        /// </summary>
        void mybll_UIOpenResult(object sender, ZalveZa.Presentation.UIOpenResultEventArgs e)
        {
            try
            {
                // Builds the adapter that binds query results to grdMain and the four price boxes;
                // handing it back through e.ResultAdapter is what lets the query fill them.
                mybar = new ZalveZa.SM.Adapter.SMInvoiceDetailWPSubjectNew_Result(grdMain, txtDoorPricePolicy, txtDoorComputePriceQty, txtDoorPriceDiscount, txtDoorPriceAddMinus, lInvoiceDetailID);
                e.ResultAdapter = mybar;
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Sends one "IN" row to procedure 1220900. The five user-editable inputs (add/minus,
        /// adjust, policy, compute qty, discount rate) come from the text boxes, each 0 when
        /// unparsable, and the discount box fills both discount columns. All other amounts and
        /// rates are copied unchanged from the first door info row. There is no try/catch here, so
        /// a failure stops the caller's remaining steps.
        /// </summary>
        private void CulculatePrice()
        {
            DataTable dt = new DataTable("IN");
            dt.Columns.Add("InvoiceDetailID", typeof(Int64));
            dt.Columns.Add("BOMHeaderID", typeof(Int64));
            dt.Columns.Add("DoorPriceAddMinus", typeof(decimal));
            dt.Columns.Add("DoorPriceAdjust", typeof(decimal));
            dt.Columns.Add("DoorPricePolicy", typeof(decimal));
            dt.Columns.Add("OriginalBillPrice", typeof(decimal));
            dt.Columns.Add("DoorComputePriceQty", typeof(decimal));
            dt.Columns.Add("DiscountRate", typeof(decimal));
            dt.Columns.Add("TaxRate", typeof(decimal));
            dt.Columns.Add("OriginalBillPrice4Tax", typeof(decimal));
            dt.Columns.Add("OriginalRealBillPrice4Tax", typeof(decimal));
            dt.Columns.Add("OriginalTotalAmount", typeof(decimal));
            dt.Columns.Add("OriginalTaxAmount", typeof(decimal));
            dt.Columns.Add("OriginalDiscountAmount", typeof(decimal));
            dt.Columns.Add("OriginalTotalAmount4Tax", typeof(decimal));
            dt.Columns.Add("BillPrice", typeof(decimal));
            dt.Columns.Add("BillPrice4Tax", typeof(decimal));
            dt.Columns.Add("RealBillPrice4Tax", typeof(decimal));
            dt.Columns.Add("TotalAmount", typeof(decimal));
            dt.Columns.Add("TaxAmount", typeof(decimal));
            dt.Columns.Add("DiscountAmount", typeof(decimal));
            dt.Columns.Add("TotalAmount4Tax", typeof(decimal));
            dt.Columns.Add("DoorPriceDiscount", typeof(decimal));
            dt.Columns.Add("MeterialDiscountRate", typeof(decimal));

            DataRow dr = dt.NewRow();
            // Needs LoadDoorInfo to have filled the view first; otherwise this throws to the
            // caller.
            DataRow drDoorInfo = dvInvoiceDetailWPDoorInfoItem.Table.Rows[0];

            dr["InvoiceDetailID"] = lInvoiceDetailID;
            dr["BOMHeaderID"] = drDoorInfo["BOMHeaderID"];

            float doorPriceAddMinus = 0f;
            float.TryParse(txtDoorPriceAddMinus.Text as string, out doorPriceAddMinus);
            dr["DoorPriceAddMinus"] = doorPriceAddMinus;
            float doorPriceAdjust = 0f;
            float.TryParse(txtDoorPriceAdjust.Text as string, out doorPriceAdjust);
            dr["DoorPriceAdjust"] = doorPriceAdjust;
            float doorPricePolicy = 0f;
            float.TryParse(txtDoorPricePolicy.Text as string, out doorPricePolicy);
            dr["DoorPricePolicy"] = doorPricePolicy;
            dr["OriginalBillPrice"] = drDoorInfo["OriginalBillPrice"];
            float doorComputePriceQty = 0f;
            float.TryParse(txtDoorComputePriceQty.Text as string, out doorComputePriceQty);
            dr["DoorComputePriceQty"] = doorComputePriceQty;
            float discountRate = 0f;
            float.TryParse(txtDiscountRate.Text as string, out discountRate);
            dr["DiscountRate"] = discountRate;
            dr["TaxRate"] = drDoorInfo["TaxRate"];
            dr["OriginalBillPrice4Tax"] = drDoorInfo["OriginalBillPrice4Tax"];
            dr["OriginalRealBillPrice4Tax"] = drDoorInfo["OriginalRealBillPrice4Tax"];
            dr["OriginalTotalAmount"] = drDoorInfo["OriginalTotalAmount"];
            dr["OriginalTaxAmount"] = drDoorInfo["OriginalTaxAmount"];
            dr["OriginalDiscountAmount"] = drDoorInfo["OriginalDiscountAmount"];
            dr["OriginalTotalAmount4Tax"] = drDoorInfo["OriginalTotalAmount4Tax"];
            dr["BillPrice"] = drDoorInfo["BillPrice"];
            dr["BillPrice4Tax"] = drDoorInfo["BillPrice4Tax"];
            dr["RealBillPrice4Tax"] = drDoorInfo["RealBillPrice4Tax"];
            dr["TotalAmount"] = drDoorInfo["TotalAmount"];
            dr["TaxAmount"] = drDoorInfo["TaxAmount"];
            dr["DiscountAmount"] = drDoorInfo["DiscountAmount"];
            dr["TotalAmount4Tax"] = drDoorInfo["TotalAmount4Tax"];
            float doorPriceDiscount = 0f;
            float.TryParse(txtDoorPriceDiscount.Text as string, out doorPriceDiscount);
            dr["MeterialDiscountRate"] = doorPriceDiscount;
            dr["DoorPriceDiscount"] = doorPriceDiscount;

            dt.Rows.Add(dr);
            // Marks the row unchanged before the table is sent to the procedure.
            dt.AcceptChanges();

            int iResult = 0;
            CYSAREX.Data.Contants.enDataProxyError enError = 0;
            string sMsg = "";
            int iRecordCount = 0;
            DataView dv = null;
            DataSet ds = null;

            ZalveZa.Data.WSSynCaller.Execute(1220900, dt, "", ref dv, ref ds, ref iResult, ref enError, ref sMsg, ref iRecordCount);
            // Turns an error result from the procedure into an exception, stopping the save
            // sequence before later steps.
            ZalveZa.Helper.WinFunction.ParseDBReturn(iResult, enError, sMsg);
        }

        /// <summary>
        /// 保存专项门的订货数
        /// </summary>
        private void SaveWPDoorInfo()
        {


            DataTable dt = new DataTable("IN");
            dt.Columns.Add("InvoiceDetailID", typeof(Int64));

            DataRow dr = dt.NewRow();

            dr["InvoiceDetailID"] = lInvoiceDetailID;

            dt.Rows.Add(dr);
            int iResult = 0;
            CYSAREX.Data.Contants.enDataProxyError enError = 0;
            string sMsg = "";
            int iRecordCount = 0;
            DataView dv = null;
            DataSet ds = null;

            ZalveZa.Data.WSSynCaller.Execute(1000150, dt, "", ref dv, ref ds, ref iResult, ref enError, ref sMsg, ref iRecordCount);
            ZalveZa.Helper.WinFunction.ParseDBReturn(iResult, enError, sMsg);
        }
        #endregion

        #region Dim as SingleAbout

        /// <summary>
        /// 计算报价价格
        /// </summary>
        private void txtPrice_TextChanged(object sender, EventArgs e)
        {
            try
            {
                float doorPricePolicy = 0f;
                float.TryParse(txtDoorPricePolicy.Text as string, out doorPricePolicy);
                float doorComputePriceQty = 0f;
                float.TryParse(txtDoorComputePriceQty.Text as string, out doorComputePriceQty);
                float doorPriceDiscount = 0f;
                float.TryParse(txtDoorPriceDiscount.Text as string, out doorPriceDiscount);
                float doorPriceAddMinus = 0f;
                float.TryParse(txtDoorPriceAddMinus.Text as string, out doorPriceAddMinus);
                float invoiceQty = 0f;
                float.TryParse(txtInvoiceQty.Text as string, out invoiceQty);
                float discountRate = 0f;
                float.TryParse(txtDiscountRate.Text as string, out discountRate);
                float doorPriceAdjust = 0f;
                float.TryParse(txtDoorPriceAdjust.Text as string, out doorPriceAdjust);

                float quotePrice = (doorPricePolicy * doorComputePriceQty * doorPriceDiscount / 100f + doorPriceAddMinus) * invoiceQty * discountRate / 100f + doorPriceAdjust;

                // Shown with the default float format, unlike the two-decimal formula label.
                lblQuatoPrice.Text = quotePrice.ToString();
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        #endregion

        /// <summary>
        /// Releases the designer container when present, then lets the base page dispose its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Toolbar btnReCal runs opentBOMSpecial_Click, the panel button btnCalCost runs
        /// btnReCal_Click, and btnShowCalResult runs btnReSetPrice_Click. The grid is read-only and
        /// does not allow row deletion. All seven price boxes are direct children of pnlTop, which
        /// the constructor's TextChanged hookup depends on.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlTop = new System.Windows.Forms.Panel();
            this.btnShowCalResult = new System.Windows.Forms.Button();
            this.btnCalCost = new System.Windows.Forms.Button();
            this.lblFormula = new System.Windows.Forms.Label();
            this.txtDoorPriceAdjust = new System.Windows.Forms.TextBox();
            this.txtDiscountRate = new System.Windows.Forms.TextBox();
            this.txtInvoiceQty = new System.Windows.Forms.TextBox();
            this.txtDoorPriceAddMinus = new System.Windows.Forms.TextBox();
            this.txtDoorPriceDiscount = new System.Windows.Forms.TextBox();
            this.txtDoorComputePriceQty = new System.Windows.Forms.TextBox();
            this.txtDoorPricePolicy = new System.Windows.Forms.TextBox();
            this.lblQuatoPrice = new System.Windows.Forms.Label();
            this.lblQuote = new System.Windows.Forms.Label();
            this.tsButton = new ZalveZa.Controls.ERPToolStrip();
            this.btnClose = new ZalveZa.Controls.ERPToolButton();
            this.btnSave = new ZalveZa.Controls.ERPToolButton();
            this.btnReCal = new ZalveZa.Controls.ERPToolButton();
            this.btnOpenProgram = new ZalveZa.Controls.ERPToolButton();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.grdMain = new ZalveZa.Controls.TSDataGridViewExt();
            this.pnlTop.SuspendLayout();
            this.tsButton.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlTop.Controls.Add(this.btnShowCalResult);
            this.pnlTop.Controls.Add(this.btnCalCost);
            this.pnlTop.Controls.Add(this.lblFormula);
            this.pnlTop.Controls.Add(this.txtDoorPriceAdjust);
            this.pnlTop.Controls.Add(this.txtDiscountRate);
            this.pnlTop.Controls.Add(this.txtInvoiceQty);
            this.pnlTop.Controls.Add(this.txtDoorPriceAddMinus);
            this.pnlTop.Controls.Add(this.txtDoorPriceDiscount);
            this.pnlTop.Controls.Add(this.txtDoorComputePriceQty);
            this.pnlTop.Controls.Add(this.txtDoorPricePolicy);
            this.pnlTop.Controls.Add(this.lblQuatoPrice);
            this.pnlTop.Controls.Add(this.lblQuote);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 38);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(964, 122);
            this.pnlTop.TabIndex = 41;
            // 
            // btnShowCalResult
            // 
            this.btnShowCalResult.Location = new System.Drawing.Point(870, 78);
            this.btnShowCalResult.Name = "btnShowCalResult";
            this.btnShowCalResult.Size = new System.Drawing.Size(73, 23);
            this.btnShowCalResult.TabIndex = 11;
            this.btnShowCalResult.Text = "";
            this.btnShowCalResult.UseVisualStyleBackColor = true;
            this.btnShowCalResult.Click += new System.EventHandler(this.btnReSetPrice_Click);
            // 
            // btnCalCost
            // 
            this.btnCalCost.Location = new System.Drawing.Point(771, 78);
            this.btnCalCost.Name = "btnCalCost";
            this.btnCalCost.Size = new System.Drawing.Size(90, 23);
            this.btnCalCost.TabIndex = 10;
            this.btnCalCost.Text = "";
            this.btnCalCost.UseVisualStyleBackColor = true;
            this.btnCalCost.Click += new System.EventHandler(this.btnReCal_Click);
            // 
            // lblFormula
            // 
            this.lblFormula.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblFormula.Location = new System.Drawing.Point(3, 81);
            this.lblFormula.Name = "lblFormula";
            this.lblFormula.Size = new System.Drawing.Size(738, 14);
            this.lblFormula.TabIndex = 9;
            this.lblFormula.Text = "";
            this.lblFormula.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtDoorPriceAdjust
            // 
            this.txtDoorPriceAdjust.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDoorPriceAdjust.Location = new System.Drawing.Point(671, 38);
            this.txtDoorPriceAdjust.Name = "txtDoorPriceAdjust";
            this.txtDoorPriceAdjust.Size = new System.Drawing.Size(70, 21);
            this.txtDoorPriceAdjust.TabIndex = 8;
            // 
            // txtDiscountRate
            // 
            this.txtDiscountRate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDiscountRate.Location = new System.Drawing.Point(572, 38);
            this.txtDiscountRate.Name = "txtDiscountRate";
            this.txtDiscountRate.Size = new System.Drawing.Size(70, 21);
            this.txtDiscountRate.TabIndex = 7;
            // 
            // txtInvoiceQty
            // 
            this.txtInvoiceQty.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtInvoiceQty.Location = new System.Drawing.Point(485, 38);
            this.txtInvoiceQty.Name = "txtInvoiceQty";
            this.txtInvoiceQty.Size = new System.Drawing.Size(70, 21);
            this.txtInvoiceQty.TabIndex = 6;
            // 
            // txtDoorPriceAddMinus
            // 
            this.txtDoorPriceAddMinus.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDoorPriceAddMinus.Location = new System.Drawing.Point(389, 38);
            this.txtDoorPriceAddMinus.Name = "txtDoorPriceAddMinus";
            this.txtDoorPriceAddMinus.Size = new System.Drawing.Size(70, 21);
            this.txtDoorPriceAddMinus.TabIndex = 5;
            // 
            // txtDoorPriceDiscount
            // 
            this.txtDoorPriceDiscount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDoorPriceDiscount.Location = new System.Drawing.Point(284, 38);
            this.txtDoorPriceDiscount.Name = "txtDoorPriceDiscount";
            this.txtDoorPriceDiscount.Size = new System.Drawing.Size(70, 21);
            this.txtDoorPriceDiscount.TabIndex = 4;
            // 
            // txtDoorComputePriceQty
            // 
            this.txtDoorComputePriceQty.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDoorComputePriceQty.Location = new System.Drawing.Point(197, 38);
            this.txtDoorComputePriceQty.Name = "txtDoorComputePriceQty";
            this.txtDoorComputePriceQty.Size = new System.Drawing.Size(70, 21);
            this.txtDoorComputePriceQty.TabIndex = 3;
            // 
            // txtDoorPricePolicy
            // 
            this.txtDoorPricePolicy.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDoorPricePolicy.Location = new System.Drawing.Point(111, 38);
            this.txtDoorPricePolicy.Name = "txtDoorPricePolicy";
            this.txtDoorPricePolicy.Size = new System.Drawing.Size(70, 21);
            this.txtDoorPricePolicy.TabIndex = 2;
            // 
            // lblQuatoPrice
            // 
            this.lblQuatoPrice.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblQuatoPrice.Location = new System.Drawing.Point(750, 12);
            this.lblQuatoPrice.Name = "lblQuatoPrice";
            this.lblQuatoPrice.Size = new System.Drawing.Size(82, 23);
            this.lblQuatoPrice.TabIndex = 1;
            this.lblQuatoPrice.Text = "";
            this.lblQuatoPrice.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblQuote
            // 
            this.lblQuote.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblQuote.Location = new System.Drawing.Point(3, 12);
            this.lblQuote.Name = "lblQuote";
            this.lblQuote.Size = new System.Drawing.Size(759, 23);
            this.lblQuote.TabIndex = 0;
            this.lblQuote.Text = "";
            this.lblQuote.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tsButton
            // 
            this.tsButton.AutoSize = false;
            this.tsButton.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnClose,
            this.btnSave,
            this.btnReCal,
            this.btnOpenProgram});
            this.tsButton.Location = new System.Drawing.Point(0, 0);
            this.tsButton.Name = "tsButton";
            this.tsButton.Size = new System.Drawing.Size(964, 38);
            this.tsButton.TabIndex = 40;
            this.tsButton.Text = "";
            // 
            // btnClose
            // 
            this.btnClose.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(33, 35);
            this.btnClose.Text = "";
            this.btnClose.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSave
            // 
            this.btnSave.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(33, 35);
            this.btnSave.Text = "";
            this.btnSave.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnReCal
            // 
            this.btnReCal.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnReCal.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnReCal.Name = "btnReCal";
            this.btnReCal.Size = new System.Drawing.Size(33, 35);
            this.btnReCal.Text = "";
            this.btnReCal.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnReCal.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.btnReCal.Click += new System.EventHandler(this.opentBOMSpecial_Click);
            // 
            // btnOpenProgram
            // 
            this.btnOpenProgram.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnOpenProgram.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnOpenProgram.Name = "btnOpenProgram";
            this.btnOpenProgram.Size = new System.Drawing.Size(81, 35);
            this.btnOpenProgram.Text = "";
            this.btnOpenProgram.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnOpenProgram.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.btnOpenProgram.Click += new System.EventHandler(this.btnOpenProgram_Click);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.tabControl1);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 160);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(964, 352);
            this.pnlMain.TabIndex = 42;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(964, 352);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.grdMain);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(956, 326);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // grdMain
            // 
            this.grdMain.AllowUserToDeleteRows = false;
            this.grdMain.AllowUserToOrderColumns = true;
            this.grdMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdMain.IncludeNCodeForbidden = false;
            this.grdMain.Location = new System.Drawing.Point(3, 3);
            this.grdMain.Name = "grdMain";
            this.grdMain.ReadOnly = true;
            this.grdMain.RowTemplate.Height = 23;
            this.grdMain.Size = new System.Drawing.Size(950, 320);
            this.grdMain.TabIndex = 7;
            // 
            // SMInvoiceDetailWPSubjectNew
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.tsButton);
            this.Name = "SMInvoiceDetailWPSubjectNew";
            this.Size = new System.Drawing.Size(964, 512);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.tsButton.ResumeLayout(false);
            this.tsButton.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Stays null unless the designer adds components; Dispose checks for that before disposing
        /// it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Direct parent of the price boxes, labels and the two calculation buttons; docked above
        /// pnlMain and below the toolbar.
        /// </summary>
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Button btnShowCalResult;
        private System.Windows.Forms.Button btnCalCost;
        private System.Windows.Forms.Label lblFormula;
        private System.Windows.Forms.TextBox txtDoorPriceAdjust;
        private System.Windows.Forms.TextBox txtDiscountRate;
        private System.Windows.Forms.TextBox txtInvoiceQty;
        private System.Windows.Forms.TextBox txtDoorPriceAddMinus;
        private System.Windows.Forms.TextBox txtDoorPriceDiscount;
        private System.Windows.Forms.TextBox txtDoorComputePriceQty;
        private System.Windows.Forms.TextBox txtDoorPricePolicy;
        private System.Windows.Forms.Label lblQuatoPrice;
        private System.Windows.Forms.Label lblQuote;
        private ZalveZa.Controls.ERPToolStrip tsButton;
        private ZalveZa.Controls.ERPToolButton btnClose;
        private ZalveZa.Controls.ERPToolButton btnSave;
        private ZalveZa.Controls.ERPToolButton btnReCal;
        private ZalveZa.Controls.ERPToolButton btnOpenProgram;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        /// <summary>
        /// Sub-item grid filled by the query and adapter; its SubjectAmount edits drive
        /// txtDoorPriceAddMinus.
        /// </summary>
        private ZalveZa.Controls.TSDataGridViewExt grdMain;
    }


}
