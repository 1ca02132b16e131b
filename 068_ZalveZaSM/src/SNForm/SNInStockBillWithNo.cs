/*
 * Lets a user bring one production record into stock by entering or scanning its code and then
 * giving per-category quantities. When the code is edited, txtDetailCoding_ValueChangedByEdit
 * looks the code up in view query 80400 under the shared in-stock filter. On a match it stores
 * InvoiceNo and InvoiceDetailID, loads the label and already-stocked counts through
 * SetReceivableFilter, and unlocks the inputs. Both submit buttons need those two fields to be
 * non-zero before they call PerformInStock. PerformInStock can fill in the remaining counts, then
 * sends a one-row table to procedure 1011805.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.UIBase;
using ZalveZa.UIControl;
using ZalveZa.Enums;
using ZalveZa.UIBase_Perm;
using ZalveZa.Controls;
using ZalveZa.SM.Controls;
using ZalveZa.PageCommon.PageCommonHelper;
using ZalveZa.Helper;
using ZalveZa.SM.SNForm;
using ZalveZa.UIBase_Perm.Controls;


namespace ZalveZa.SM.SNForm
{
    public class SNInStockBillWithNo : UIPageBase
    {

        public event System.EventHandler TSAutoQueryEventHandler;
        /// <summary>
        /// Holds each quantity box that has been clicked since it last lost focus. NumClear adds to
        /// it and NumLostFocus removes from it, so select-all happens only on the first click after
        /// entering a box.
        /// </summary>
        private List<TextBox> listTextBoxesChanging;

        /// <summary>
        /// The matched record's keys, set only by the code lookup; zero in either one means no
        /// valid record, and both submit handlers refuse to proceed in that case.
        /// </summary>
        private long InvoiceNo;
        private long InvoiceDetailID;


        /// <summary>
        /// Set to true after any successful in-stock, in either submit path, and never reset here,
        /// so the caller can tell after the page closes whether stock was changed.
        /// </summary>
        public bool IsPerformInStock = false;

        /// <summary>
        /// When non-zero and mstrLogInfo is not blank, PerformInStock takes the ExecuteSP_ByUIBase
        /// path with this ID instead of plain ExecuteSP.
        /// </summary>
        public int mBizObjID;

        /// <summary>
        /// Format string for the log text passed to ExecuteSP_ByUIBase; placeholder {0} receives
        /// the entered code with trailing whitespace trimmed. An empty or whitespace value selects
        /// the plain ExecuteSP path.
        /// </summary>
        public string mstrLogInfo;

        /// <summary>
        /// Wires every quantity box to the same three handlers, hooks the code editor's events, and
        /// starts with inputs locked because no record has been matched yet.
        /// </summary>
        public SNInStockBillWithNo():base()
        {
            InitializeComponent();

            mstrLogInfo = string.Empty;
            listTextBoxesChanging = new List<TextBox>();

            // Any text change in a quantity box, whether typed or set by code such as
            // SetReceivableFilter or PerformInStock, refreshes the running total label through
            // NumChange.
            txtBoard.TextChanged += (new System.EventHandler(this.NumChange));
            txtFan.TextChanged += (new System.EventHandler(this.NumChange));
            txtFram.TextChanged += (new System.EventHandler(this.NumChange));
            txtGlass.TextChanged += (new System.EventHandler(this.NumChange));
            txtWaist.TextChanged += (new System.EventHandler(this.NumChange));
            txtFitting.TextChanged += (new System.EventHandler(this.NumChange));
            txtOther.TextChanged += (new System.EventHandler(this.NumChange));

            txtBoard.LostFocus += (new System.EventHandler(this.NumLostFocus));
            txtBoard.Click += (new System.EventHandler(this.NumClear));
            txtFan.LostFocus += (new System.EventHandler(this.NumLostFocus));
            txtFan.Click += (new System.EventHandler(this.NumClear));
            txtFram.LostFocus += (new System.EventHandler(this.NumLostFocus));
            txtFram.Click += (new System.EventHandler(this.NumClear));
            txtGlass.LostFocus += (new System.EventHandler(this.NumLostFocus));
            txtGlass.Click += (new System.EventHandler(this.NumClear));
            txtWaist.LostFocus += (new System.EventHandler(this.NumLostFocus));
            txtWaist.Click += (new System.EventHandler(this.NumClear));
            txtFitting.LostFocus += (new System.EventHandler(this.NumLostFocus));
            txtFitting.Click += (new System.EventHandler(this.NumClear));
            txtOther.LostFocus += (new System.EventHandler(this.NumLostFocus));
            txtOther.Click += (new System.EventHandler(this.NumClear));

            // The prompt events give the editor's lookup list the same in-stock filter that
            // ValueChangedByEdit uses, so picking from the list and typing a code are checked
            // against one criterion.
            this.txtDetailCoding.ValueChangedByEdit += (new EventHandler(txtDetailCoding_ValueChangedByEdit));
            txtDetailCoding.PromptReturn += (new ZalveZa.UIControl.PromptReturnEventHandler(txtDetailCoding_PromptReturn));
            txtDetailCoding.PromptBizObjCreated += (new PromptBizObjCreatedEventHandler(promptBizObjCreatedEventHandler));
            txtDetailCoding.PromptParmsNeed += (new PromptParmsNeedEventHandler(promptParmsNeedEventHandler));

            this.DialogSizeAuto = true;
            // Limits the editor's prompt list to the single CustomBrand column, which is also its
            // code, ID and text column.
            txtDetailCoding.ListColumns.Clear();
            txtDetailCoding.ListColumns.Add("CustomBrand");
            SetButtonState(true);
        }

        private void txtDetailCoding_PromptReturn(object sender, PromptReturnArgs e)
        {

        }

        private void txtDetailCoding_ValueChangedByEdit(object sender, EventArgs e)
        {
            try
            {
                // TrimEnd with an empty char array trims trailing whitespace, so a code that is
                // only spaces takes the empty branch below.
                string strScanCode = txtDetailCoding.Value4DB.ToString().TrimEnd(new char[] { });
                if (strScanCode != "")
                {
                    // Single quotes in the code are doubled so the value is placed inside the
                    // quoted SQL literal appended to the shared filter; for example, the code A'1
                    // becomes CustomBrand='A''1'.
                    DataView dtView = (DataView)ClientExcuteSQL.ExecuteViewQuery(80400,
                       global::ZalveZa.SM.Controls.CustomerListViewModel.QueryFilterString.Filter4InStockBill + " and CustomBrand='" + strScanCode.Replace("'", "''") + "'");
                    if (dtView.Count > 0)
                    {
                        // Only the first matching row is used if the filter returns several.
                        System.Data.DataRowView objRow = (System.Data.DataRowView)dtView[0];
                        InvoiceDetailID = Convert.ToInt64(objRow["InvoiceDetailID"]);
                        InvoiceNo = Convert.ToInt64(objRow["InvoiceNo"]);
                        lblIfExists.Text = "(该生产单可入库)";
                        lblIfExists.ForeColor = System.Drawing.Color.DarkGreen;

                        // Inputs are unlocked before SetReceivableFilter clears the boxes, so the
                        // boxes are editable once the counts are shown.
                        SetButtonState(false);
                        SetReceivableFilter(InvoiceDetailID);
                    }
                    else
                    {
                        // A non-matching code zeroes both keys, so a later submit shows the
                        // not-available message instead of stocking a stale record.
                        InvoiceDetailID = 0;
                        InvoiceNo = 0;
                        lblIfExists.Text = "(该生产单不存在或者不可入库)";
                        lblIfExists.ForeColor = System.Drawing.Color.DarkRed;
                        SetReceivableFilter(0);
                        SetButtonState(true);
                    }
                }
                else
                {
                    // Clearing the code resets the keys, status label, counts and inputs exactly
                    // as a failed lookup does, but leaves the status label colour unchanged.
                    InvoiceDetailID = 0;
                    InvoiceNo = 0;
                    lblIfExists.Text = "    ";
                    SetReceivableFilter(0);
                    SetButtonState(true);
                }
            }
            catch (Exception ex)
            {

                WinFunction.DealWithError(ex);
            }
        }

        private void promptParmsNeedEventHandler(object sender, PromptParmsNeedArgs e)
        {
            try
            {
                // Overwrites or adds the CustomCriterial page parameter, so repeated prompts never
                // try to add a duplicate key.
                if (e.PageParms.ContainsKey("CustomCriterial"))
                {
                    e.PageParms["CustomCriterial"] = global::ZalveZa.SM.Controls.CustomerListViewModel.QueryFilterString.Filter4InStockBill;
                }
                else
                {
                    e.PageParms.Add("CustomCriterial", global::ZalveZa.SM.Controls.CustomerListViewModel.QueryFilterString.Filter4InStockBill);
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void promptBizObjCreatedEventHandler(object sender, PromptBizObjCreatedArgs e)
        {
            try
            {
                // Sets the same filter as the customer criteria on the prompt's business object
                // when it is created.
                e.CriteriaCustomer = global::ZalveZa.SM.Controls.CustomerListViewModel.QueryFilterString.Filter4InStockBill;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Raises the page-ready event only after the base class has prepared the page.
        /// </summary>
        public override void PreShowPage()
        {
            base.PreShowPage();
            UIReadyEventArgs e = new UIReadyEventArgs();
            this.OnPageReady(e);
        }

        /// <summary>
        /// Submits and then resets the page for the next code without closing it.
        /// </summary>
        private void btnSubmitAndContinue_Click(object sender, EventArgs e)
        {
            try
            {
                if (InvoiceDetailID != 0 && InvoiceNo != 0)
                {
                    // A false return means the user declined the confirmation or the procedure
                    // returned a message; the page is then left as it is so the user can correct
                    // the entry.
                    if (!PerformInStock(InvoiceNo, InvoiceDetailID))
                    {
                        return;
                    }
                    IsPerformInStock = true;
                    // Reloads counts for ID 0, which resets the labels and boxes, then clears the
                    // code and locks the inputs. InvoiceNo and InvoiceDetailID are not cleared
                    // here, but the submit buttons are disabled until a new lookup.
                    SetReceivableFilter(0);
                    txtDetailCoding.Value4DB = DBNull.Value;
                    SetButtonState(true);
                }
                else
                {
                    WinFunction.ShowNormalMessage("该生产单不存在或者不可入库!");
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Same submission as submit-and-continue, but closes the page on success instead of
        /// resetting it.
        /// </summary>
        private void btnSubmitAndClose_Click(object sender, EventArgs e)
        {
            try
            {
                if (InvoiceDetailID != 0 && InvoiceNo != 0)
                {
                    if (!PerformInStock(InvoiceNo, InvoiceDetailID))
                    {
                        return;
                    }
                    IsPerformInStock = true;
                    this.Close();
                }
                else
                {
                    WinFunction.ShowNormalMessage("该生产单不存在或者不可入库!");
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Forgets the box so that the next click after returning to it selects all of its text
        /// again.
        /// </summary>
        private void NumLostFocus(object sender, EventArgs e)
        {
            try
            {
                TextBox txtBox = (TextBox)sender;
                if (listTextBoxesChanging.Contains(txtBox))
                {
                    listTextBoxesChanging.Remove(txtBox);
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// On the first click after focus enters a box, selects all of its text so typing replaces
        /// the value; later clicks, while the box is still listed, only move the caret.
        /// </summary>
        private void NumClear(object sender, EventArgs e)
        {
            try
            {
                TextBox txtBox = (TextBox)sender;
                if (!listTextBoxesChanging.Contains(txtBox))
                {
                    listTextBoxesChanging.Add(txtBox);
                    txtBox.Select(0, txtBox.Text.Length);
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Runs on every text change in any quantity box. If the permission check throws, the error
        /// handler runs and the total label is not refreshed for that change.
        /// </summary>
        private void NumChange(object sender, EventArgs e)
        {
            try
            {
                PerformVerifyPermission.VerifyPermissionByOptCode("Q10006_SaveSN");
                // Shows the sum of all seven boxes; a non-numeric box counts as 0 through
                // GetIntInvoiceTemp.
                lblTotalCurrentInStock.Text = TotalCurrentInStock.ToString();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// True locks the seven quantity boxes and disables the remark box and both submit buttons;
        /// false unlocks them all. It is used as the single switch between the no-record state and
        /// the matched state.
        /// </summary>
        private void SetButtonState(bool bolReadOnly)
        {
            txtFram.ReadOnly = bolReadOnly;
            txtFan.ReadOnly = bolReadOnly;
            txtGlass.ReadOnly = bolReadOnly;
            txtWaist.ReadOnly = bolReadOnly;
            txtFitting.ReadOnly = bolReadOnly;
            txtBoard.ReadOnly = bolReadOnly;
            txtOther.ReadOnly = bolReadOnly;
            rbInStockDescription.Enabled = !bolReadOnly;
            btnSubmitAndClose.Enabled = !bolReadOnly;
            btnSubmitAndContinue.Enabled = !bolReadOnly;
        }

        /// <summary>
        /// Loads the label count and already-stocked count for each category from view query
        /// 1011800 for one InvoiceDetailID. Callers pass 0 to reset the display. Every path blanks
        /// the seven input boxes, which in turn refreshes the total through NumChange.
        /// </summary>
        private void SetReceivableFilter(long lngInvoiceDetailID)
        {
            DataView dv = (DataView)ClientExcuteSQL.ExecuteViewQuery(1011800, "InvoiceDetailID=" + lngInvoiceDetailID);
            if (dv.Count > 0)
            {
                System.Data.DataRowView dr = (System.Data.DataRowView)dv[0];
                // GetIntInvoiceTemp turns DBNull or unparsable values into 0, so missing columns
                // show as 0 rather than raising an error.
                lblDefaultFram.Text = GetIntInvoiceTemp(dr["FactFramSNQty"]).ToString();
                lblDefaultFan.Text = GetIntInvoiceTemp(dr["FactFanSNQty"]).ToString();
                lblDefaultGlass.Text = GetIntInvoiceTemp(dr["FactGlassSNQty"]).ToString();
                lblDefaultWaist.Text = GetIntInvoiceTemp(dr["FactWaistSNQty"]).ToString();
                lblDefaultBoard.Text = GetIntInvoiceTemp(dr["FactBoardSNQty"]).ToString();
                lblDefaultFitting.Text = GetIntInvoiceTemp(dr["FactFittingSNQty"]).ToString();
                lblDefaultOther.Text = GetIntInvoiceTemp(dr["FactOtherSNQty"]).ToString();
                lblFramInStock.Text = GetIntInvoiceTemp(dr["InStockedFramSNQty"]).ToString();
                lblFanInStock.Text = GetIntInvoiceTemp(dr["InStockedFanSNQty"]).ToString();
                lblGlassInStock.Text = GetIntInvoiceTemp(dr["InStockedGlassSNQty"]).ToString();
                lblBoardInStock.Text = GetIntInvoiceTemp(dr["InStockedBoardSNQty"]).ToString();
                lblWaistInStock.Text = GetIntInvoiceTemp(dr["InStockedWaistSNQty"]).ToString();
                lblFittingInStock.Text = GetIntInvoiceTemp(dr["InStockedFittingSNQty"]).ToString();
                lblOtherInStock.Text = GetIntInvoiceTemp(dr["InStockedOhterSNQty"]).ToString();
                // The stored remark is preloaded into the remark box, so a submit sends it back
                // unchanged unless the user edits it.
                rbInStockDescription.Text = dr["InStockDescription"].ToString().TrimEnd(new char[] { });
                txtFram.Text = "";
                txtFan.Text = "";
                txtGlass.Text = "";
                txtWaist.Text = "";
                txtFitting.Text = "";
                txtBoard.Text = "";
                txtOther.Text = "";
            }
            else
            {
                // No row for the ID, including the reset call with 0, puts every count at 0 and
                // clears the remark.
                lblDefaultFram.Text = "0";
                lblDefaultFan.Text = "0";
                lblDefaultGlass.Text = "0";
                lblDefaultWaist.Text = "0";
                lblDefaultBoard.Text = "0";
                lblDefaultFitting.Text = "0";
                lblDefaultOther.Text = "0";
                lblFramInStock.Text = "0";
                lblFanInStock.Text = "0";
                lblGlassInStock.Text = "0";
                lblBoardInStock.Text = "0";
                lblWaistInStock.Text = "0";
                lblFittingInStock.Text = "0";
                lblOtherInStock.Text = "0";
                rbInStockDescription.Text = "";
                txtFram.Text = "";
                txtFan.Text = "";
                txtGlass.Text = "";
                txtWaist.Text = "";
                txtFitting.Text = "";
                txtBoard.Text = "";
                txtOther.Text = "";
            }
        }

        /// <summary>
        /// Returns true when the procedure call returns no message, false when the user cancels or
        /// a message comes back. The parameters shadow the fields of the same name, and the method
        /// reads the quantity boxes directly.
        /// </summary>
        private bool PerformInStock(long InvoiceNo, long InvoiceDetailID)
        {
            bool bolFlag = true;

            //检查入库最终数量合支
            if (GetIntInvoiceTemp(txtFram.Text) + GetIntInvoiceTemp(txtFan.Text) + GetIntInvoiceTemp(txtGlass.Text)
            + GetIntInvoiceTemp(txtWaist.Text) + GetIntInvoiceTemp(txtFitting.Text) + GetIntInvoiceTemp(txtBoard.Text) + GetIntInvoiceTemp(txtOther.Text) == 0)
            {
                // Reached when all seven boxes sum to 0, including when they are blank or
                // non-numeric; any answer other than Yes aborts and returns false.
                if (WinFunction.ShowConfirmMessage("是否按标签数进行全部入库？") != DialogResult.Yes)
                {
                    return false;
                }

                // Refetches current counts rather than trusting the labels, then fills each box
                // with label count minus already stocked; for example, 10 labels with 4 stocked
                // puts 6 in the box.
                DataView dv = (DataView)ClientExcuteSQL.ExecuteViewQuery(1011800, "InvoiceDetailID=" + InvoiceDetailID);
                if (dv.Count > 0)
                {
                    System.Data.DataRowView dr = (System.Data.DataRowView)dv[0];
                    txtFram.Text = (GetIntInvoiceTemp(dr["FactFramSNQty"]) - GetIntInvoiceTemp(dr["InStockedFramSNQty"])).ToString();
                    txtFan.Text = (GetIntInvoiceTemp(dr["FactFanSNQty"]) - GetIntInvoiceTemp(dr["InStockedFanSNQty"])).ToString();
                    txtGlass.Text = (GetIntInvoiceTemp(dr["FactGlassSNQty"]) - GetIntInvoiceTemp(dr["InStockedGlassSNQty"])).ToString();
                    txtWaist.Text = (GetIntInvoiceTemp(dr["FactWaistSNQty"]) - GetIntInvoiceTemp(dr["InStockedWaistSNQty"])).ToString();
                    txtFitting.Text = (GetIntInvoiceTemp(dr["FactFittingSNQty"]) - GetIntInvoiceTemp(dr["InStockedFittingSNQty"])).ToString();
                    txtBoard.Text = (GetIntInvoiceTemp(dr["FactBoardSNQty"]) - GetIntInvoiceTemp(dr["InStockedBoardSNQty"])).ToString();
                    txtOther.Text = (GetIntInvoiceTemp(dr["FactOtherSNQty"]) - GetIntInvoiceTemp(dr["InStockedOhterSNQty"])).ToString();
                }
                else
                {
                    // With no row for the record, every box is set to 0, and the submission below
                    // then sends all-zero quantities.
                    txtFram.Text = "0";
                    txtFan.Text = "0";
                    txtGlass.Text = "0";
                    txtWaist.Text = "0";
                    txtFitting.Text = "0";
                    txtBoard.Text = "0";
                    txtOther.Text = "0";
                }
            }

            bool flagAllInStocked = false;

            // Builds the single-row table passed to procedure 1011805. The column names and types
            // must match what that call expects, with quantities as int values parsed from the
            // boxes.
            DataTable dtbl = new DataTable();
            dtbl.Columns.Add("InvoiceNo", typeof(long));
            dtbl.Columns.Add("InvoiceDetailID", typeof(long));
            dtbl.Columns.Add("InStockFramSNQty", typeof(int));
            dtbl.Columns.Add("InStockFanSNQty", typeof(int));
            dtbl.Columns.Add("InStockGlassSNQty", typeof(int));
            dtbl.Columns.Add("InStockWaistSNQty", typeof(int));
            dtbl.Columns.Add("InStockFittingSNQty", typeof(int));
            dtbl.Columns.Add("InStockBoardSNQty", typeof(int));
            dtbl.Columns.Add("InStockOtherSNQty", typeof(int));
            dtbl.Columns.Add("IsAllInStocked", typeof(bool));
            dtbl.Columns.Add("InStockDescription", typeof(string));

            DataRow row = dtbl.NewRow();
            row["InvoiceNo"] = InvoiceNo;
            row["InvoiceDetailID"] = InvoiceDetailID;
            row["InStockFramSNQty"] = GetIntInvoiceTemp(txtFram.Text);
            row["InStockFanSNQty"] = GetIntInvoiceTemp(txtFan.Text);
            row["InStockGlassSNQty"] = GetIntInvoiceTemp(txtGlass.Text);
            row["InStockWaistSNQty"] = GetIntInvoiceTemp(txtWaist.Text);
            row["InStockFittingSNQty"] = GetIntInvoiceTemp(txtFitting.Text);
            row["InStockBoardSNQty"] = GetIntInvoiceTemp(txtBoard.Text);
            row["InStockOtherSNQty"] = GetIntInvoiceTemp(txtOther.Text);
            // The IsAllInStocked column is not assigned here, so it stays DBNull in the submitted
            // row.
            row["InStockDescription"] = rbInStockDescription.Text;

            dtbl.Rows.Add(row);
            // AcceptChanges marks the added row as Unchanged before it is sent.
            dtbl.AcceptChanges();

            DataView dtResult = null;
            DataSet dsResult = null;
            string msgResult = "";

            // Chooses the logging call only when both the business-object ID and a non-blank log
            // format are set; otherwise the plain call is used.
            if (mBizObjID != 0 && !string.IsNullOrWhiteSpace(mstrLogInfo))
            {
                // msgResult is not passed on this path, so it stays empty and the message check
                // below cannot stop this branch.
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP_ByUIBase(mBizObjID, 0, "",  string.Format(mstrLogInfo,this.txtDetailCoding.Value4DB.ToString().TrimEnd(new char[] {})),
                             false, 1011805, dtbl, ref dtResult, ref dsResult);
            }
            else
            {
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1011805,
               dtbl, ref dtResult, ref dsResult, ref msgResult);
            }

            // A non-empty message from the procedure is shown to the user and reported as failure.
            if (msgResult != "")
            {
                bolFlag = false;
                WinFunction.ShowNormalMessage(msgResult);
                return bolFlag;
            }

            // Reads the output @IsAllInStocked from the first row of the first result table, if
            // one came back; it stays false when no result table or no rows are returned.
            if (dsResult != null && dsResult.Tables.Count > 0 && dsResult.Tables[0].Rows.Count > 0)
            {
                flagAllInStocked = Convert.ToBoolean(dsResult.Tables[0].Rows[0]["@IsAllInStocked"]);
            }

            if (flagAllInStocked)
            {
                // The notice is shown in addition to returning true, so the caller still resets or
                // closes the page afterwards.
                TSShowMessageBox.Show("", "MB_AllInStocked");
            }

            return bolFlag;
        }

        /// <summary>
        /// Same sum that PerformInStock checks against 0, using the same conversion of each box.
        /// </summary>
        private int TotalCurrentInStock
        {
            get
            {
                return GetIntInvoiceTemp(txtFram.Text) + GetIntInvoiceTemp(txtFan.Text) + GetIntInvoiceTemp(txtGlass.Text)
                    + GetIntInvoiceTemp(txtBoard.Text) + GetIntInvoiceTemp(txtWaist.Text) + GetIntInvoiceTemp(txtFitting.Text) + GetIntInvoiceTemp(txtOther.Text);
            }
        }

        /// <summary>
        /// Converts a cell or text to int. Null, DBNull and unparsable text give 0; decimal text is
        /// rounded to a whole number, so 12.6 gives 13. A value beyond the int range makes
        /// Convert.ToInt32 throw OverflowException.
        /// </summary>
        private int GetIntInvoiceTemp(object objIntNum)
        {
            decimal dec;
            dec = 0;

            if (objIntNum == null)
            {
                return 0;
            }

            if (objIntNum == System.DBNull.Value)
            {
                return 0;
            }

            // When TryParse fails it sets dec to 0, so the method returns 0 rather than throwing.
            decimal.TryParse(objIntNum.ToString().TrimEnd(new char[] { }), out dec);


            return Convert.ToInt32(dec.ToString("0"));
        }

        private long GetLongInvoiceTemp(object objIntNum)
        {
            long result = 0;
            if (objIntNum == null)
            {
                return 0;
            }

            if (objIntNum == System.DBNull.Value)
            {
                return 0;
            }
            long.TryParse(objIntNum.ToString(), out result);

            return result;
        }


        #region Designer

        /// <summary>
        /// Disposes the designer component container when disposing, then lets the base class
        /// release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout. Control names here are the ones the handlers above read and
        /// write, and the two submit buttons are wired to their click handlers inside this method.
        /// </summary>
        private void InitializeComponent()
        {
            this.rbInStockDescription = new System.Windows.Forms.RichTextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.lblTotalCurrentInStock = new System.Windows.Forms.Label();
            this.lblTotalSNQty = new System.Windows.Forms.Label();
            this.lblTotalInStock = new System.Windows.Forms.Label();
            this.lblOtherInStock = new System.Windows.Forms.Label();
            this.lblFittingInStock = new System.Windows.Forms.Label();
            this.lblBoardInStock = new System.Windows.Forms.Label();
            this.lblGlassInStock = new System.Windows.Forms.Label();
            this.lblWaistInStock = new System.Windows.Forms.Label();
            this.lblFanInStock = new System.Windows.Forms.Label();
            this.lblFramInStock = new System.Windows.Forms.Label();
            this.btnSubmitAndContinue = new System.Windows.Forms.Button();
            this.lblDefaultOther = new System.Windows.Forms.Label();
            this.lblDefaultFitting = new System.Windows.Forms.Label();
            this.lblDefaultBoard = new System.Windows.Forms.Label();
            this.lblDefaultGlass = new System.Windows.Forms.Label();
            this.lblDefaultWaist = new System.Windows.Forms.Label();
            this.lblDefaultFan = new System.Windows.Forms.Label();
            this.lblDefaultFram = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.txtOther = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.txtFitting = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtBoard = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtGlass = new System.Windows.Forms.TextBox();
            this.txtWaist = new System.Windows.Forms.TextBox();
            this.txtFan = new System.Windows.Forms.TextBox();
            this.txtFram = new System.Windows.Forms.TextBox();
            this.btnSubmitAndClose = new System.Windows.Forms.Button();
            this.txtDetailCoding = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
            this.lblIfExists = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // rbInStockDescription
            // 
            this.rbInStockDescription.Location = new System.Drawing.Point(67, 242);
            this.rbInStockDescription.Name = "rbInStockDescription";
            this.rbInStockDescription.Size = new System.Drawing.Size(111, 22);
            this.rbInStockDescription.TabIndex = 106;
            this.rbInStockDescription.Text = "";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(12, 246);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(53, 12);
            this.label10.TabIndex = 105;
            this.label10.Text = "入库备注";
            // 
            // lblTotalCurrentInStock
            // 
            this.lblTotalCurrentInStock.AutoSize = true;
            this.lblTotalCurrentInStock.Location = new System.Drawing.Point(135, 224);
            this.lblTotalCurrentInStock.Name = "lblTotalCurrentInStock";
            this.lblTotalCurrentInStock.Size = new System.Drawing.Size(11, 12);
            this.lblTotalCurrentInStock.TabIndex = 103;
            this.lblTotalCurrentInStock.Text = "0";
            // 
            // lblTotalSNQty
            // 
            this.lblTotalSNQty.AutoSize = true;
            this.lblTotalSNQty.Location = new System.Drawing.Point(65, 223);
            this.lblTotalSNQty.Name = "lblTotalSNQty";
            this.lblTotalSNQty.Size = new System.Drawing.Size(11, 12);
            this.lblTotalSNQty.TabIndex = 102;
            this.lblTotalSNQty.Text = "0";
            // 
            // lblTotalInStock
            // 
            this.lblTotalInStock.AutoSize = true;
            this.lblTotalInStock.Location = new System.Drawing.Point(101, 223);
            this.lblTotalInStock.Name = "lblTotalInStock";
            this.lblTotalInStock.Size = new System.Drawing.Size(11, 12);
            this.lblTotalInStock.TabIndex = 101;
            this.lblTotalInStock.Text = "0";
            // 
            // lblOtherInStock
            // 
            this.lblOtherInStock.AutoSize = true;
            this.lblOtherInStock.Location = new System.Drawing.Point(101, 203);
            this.lblOtherInStock.Name = "lblOtherInStock";
            this.lblOtherInStock.Size = new System.Drawing.Size(11, 12);
            this.lblOtherInStock.TabIndex = 100;
            this.lblOtherInStock.Text = "0";
            // 
            // lblFittingInStock
            // 
            this.lblFittingInStock.AutoSize = true;
            this.lblFittingInStock.Location = new System.Drawing.Point(101, 181);
            this.lblFittingInStock.Name = "lblFittingInStock";
            this.lblFittingInStock.Size = new System.Drawing.Size(11, 12);
            this.lblFittingInStock.TabIndex = 99;
            this.lblFittingInStock.Text = "0";
            // 
            // lblBoardInStock
            // 
            this.lblBoardInStock.AutoSize = true;
            this.lblBoardInStock.Location = new System.Drawing.Point(101, 158);
            this.lblBoardInStock.Name = "lblBoardInStock";
            this.lblBoardInStock.Size = new System.Drawing.Size(11, 12);
            this.lblBoardInStock.TabIndex = 98;
            this.lblBoardInStock.Text = "0";
            // 
            // lblGlassInStock
            // 
            this.lblGlassInStock.AutoSize = true;
            this.lblGlassInStock.Location = new System.Drawing.Point(101, 134);
            this.lblGlassInStock.Name = "lblGlassInStock";
            this.lblGlassInStock.Size = new System.Drawing.Size(11, 12);
            this.lblGlassInStock.TabIndex = 97;
            this.lblGlassInStock.Text = "0";
            // 
            // lblWaistInStock
            // 
            this.lblWaistInStock.AutoSize = true;
            this.lblWaistInStock.Location = new System.Drawing.Point(101, 112);
            this.lblWaistInStock.Name = "lblWaistInStock";
            this.lblWaistInStock.Size = new System.Drawing.Size(11, 12);
            this.lblWaistInStock.TabIndex = 96;
            this.lblWaistInStock.Text = "0";
            // 
            // lblFanInStock
            // 
            this.lblFanInStock.AutoSize = true;
            this.lblFanInStock.Location = new System.Drawing.Point(101, 89);
            this.lblFanInStock.Name = "lblFanInStock";
            this.lblFanInStock.Size = new System.Drawing.Size(11, 12);
            this.lblFanInStock.TabIndex = 95;
            this.lblFanInStock.Text = "0";
            // 
            // lblFramInStock
            // 
            this.lblFramInStock.AutoSize = true;
            this.lblFramInStock.Location = new System.Drawing.Point(101, 66);
            this.lblFramInStock.Name = "lblFramInStock";
            this.lblFramInStock.Size = new System.Drawing.Size(11, 12);
            this.lblFramInStock.TabIndex = 94;
            this.lblFramInStock.Text = "0";
            // 
            // btnSubmitAndContinue
            // 
            this.btnSubmitAndContinue.Location = new System.Drawing.Point(14, 270);
            this.btnSubmitAndContinue.Name = "btnSubmitAndContinue";
            this.btnSubmitAndContinue.Size = new System.Drawing.Size(80, 23);
            this.btnSubmitAndContinue.TabIndex = 93;
            this.btnSubmitAndContinue.Text = "确认并继续";
            this.btnSubmitAndContinue.UseVisualStyleBackColor = true;
            this.btnSubmitAndContinue.Click += new System.EventHandler(this.btnSubmitAndContinue_Click);
            // 
            // lblDefaultOther
            // 
            this.lblDefaultOther.AutoSize = true;
            this.lblDefaultOther.Location = new System.Drawing.Point(65, 203);
            this.lblDefaultOther.Name = "lblDefaultOther";
            this.lblDefaultOther.Size = new System.Drawing.Size(11, 12);
            this.lblDefaultOther.TabIndex = 92;
            this.lblDefaultOther.Text = "0";
            // 
            // lblDefaultFitting
            // 
            this.lblDefaultFitting.AutoSize = true;
            this.lblDefaultFitting.Location = new System.Drawing.Point(65, 181);
            this.lblDefaultFitting.Name = "lblDefaultFitting";
            this.lblDefaultFitting.Size = new System.Drawing.Size(11, 12);
            this.lblDefaultFitting.TabIndex = 91;
            this.lblDefaultFitting.Text = "0";
            // 
            // lblDefaultBoard
            // 
            this.lblDefaultBoard.AutoSize = true;
            this.lblDefaultBoard.Location = new System.Drawing.Point(65, 158);
            this.lblDefaultBoard.Name = "lblDefaultBoard";
            this.lblDefaultBoard.Size = new System.Drawing.Size(11, 12);
            this.lblDefaultBoard.TabIndex = 90;
            this.lblDefaultBoard.Text = "0";
            // 
            // lblDefaultGlass
            // 
            this.lblDefaultGlass.AutoSize = true;
            this.lblDefaultGlass.Location = new System.Drawing.Point(65, 134);
            this.lblDefaultGlass.Name = "lblDefaultGlass";
            this.lblDefaultGlass.Size = new System.Drawing.Size(11, 12);
            this.lblDefaultGlass.TabIndex = 89;
            this.lblDefaultGlass.Text = "0";
            // 
            // lblDefaultWaist
            // 
            this.lblDefaultWaist.AutoSize = true;
            this.lblDefaultWaist.Location = new System.Drawing.Point(65, 112);
            this.lblDefaultWaist.Name = "lblDefaultWaist";
            this.lblDefaultWaist.Size = new System.Drawing.Size(11, 12);
            this.lblDefaultWaist.TabIndex = 88;
            this.lblDefaultWaist.Text = "0";
            // 
            // lblDefaultFan
            // 
            this.lblDefaultFan.AutoSize = true;
            this.lblDefaultFan.Location = new System.Drawing.Point(65, 89);
            this.lblDefaultFan.Name = "lblDefaultFan";
            this.lblDefaultFan.Size = new System.Drawing.Size(11, 12);
            this.lblDefaultFan.TabIndex = 87;
            this.lblDefaultFan.Text = "0";
            // 
            // lblDefaultFram
            // 
            this.lblDefaultFram.AutoSize = true;
            this.lblDefaultFram.Location = new System.Drawing.Point(65, 66);
            this.lblDefaultFram.Name = "lblDefaultFram";
            this.lblDefaultFram.Size = new System.Drawing.Size(11, 12);
            this.lblDefaultFram.TabIndex = 86;
            this.lblDefaultFram.Text = "0";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 48);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(179, 12);
            this.label7.TabIndex = 85;
            this.label7.Text = "标签类型|标签数|已入|本次入库";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(12, 203);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(29, 12);
            this.label9.TabIndex = 84;
            this.label9.Text = "其他";
            // 
            // txtOther
            // 
            this.txtOther.Location = new System.Drawing.Point(137, 200);
            this.txtOther.Name = "txtOther";
            this.txtOther.Size = new System.Drawing.Size(41, 21);
            this.txtOther.TabIndex = 83;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(12, 223);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(41, 12);
            this.label8.TabIndex = 82;
            this.label8.Text = "合计：";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 181);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(29, 12);
            this.label6.TabIndex = 81;
            this.label6.Text = "配件";
            // 
            // txtFitting
            // 
            this.txtFitting.Location = new System.Drawing.Point(137, 178);
            this.txtFitting.Name = "txtFitting";
            this.txtFitting.Size = new System.Drawing.Size(41, 21);
            this.txtFitting.TabIndex = 80;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 158);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(29, 12);
            this.label5.TabIndex = 79;
            this.label5.Text = "板材";
            // 
            // txtBoard
            // 
            this.txtBoard.Location = new System.Drawing.Point(137, 155);
            this.txtBoard.Name = "txtBoard";
            this.txtBoard.Size = new System.Drawing.Size(41, 21);
            this.txtBoard.TabIndex = 78;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 134);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(29, 12);
            this.label4.TabIndex = 77;
            this.label4.Text = "玻璃";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 112);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 12);
            this.label3.TabIndex = 76;
            this.label3.Text = "腰头";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 89);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 12);
            this.label2.TabIndex = 75;
            this.label2.Text = "门扇";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 66);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 74;
            this.label1.Text = "门框";
            // 
            // txtGlass
            // 
            this.txtGlass.Location = new System.Drawing.Point(137, 131);
            this.txtGlass.Name = "txtGlass";
            this.txtGlass.Size = new System.Drawing.Size(41, 21);
            this.txtGlass.TabIndex = 73;
            // 
            // txtWaist
            // 
            this.txtWaist.Location = new System.Drawing.Point(137, 109);
            this.txtWaist.Name = "txtWaist";
            this.txtWaist.Size = new System.Drawing.Size(41, 21);
            this.txtWaist.TabIndex = 72;
            // 
            // txtFan
            // 
            this.txtFan.Location = new System.Drawing.Point(137, 86);
            this.txtFan.Name = "txtFan";
            this.txtFan.Size = new System.Drawing.Size(41, 21);
            this.txtFan.TabIndex = 71;
            // 
            // txtFram
            // 
            this.txtFram.Location = new System.Drawing.Point(137, 63);
            this.txtFram.Name = "txtFram";
            this.txtFram.Size = new System.Drawing.Size(41, 21);
            this.txtFram.TabIndex = 70;
            // 
            // btnSubmitAndClose
            // 
            this.btnSubmitAndClose.Location = new System.Drawing.Point(98, 270);
            this.btnSubmitAndClose.Name = "btnSubmitAndClose";
            this.btnSubmitAndClose.Size = new System.Drawing.Size(80, 23);
            this.btnSubmitAndClose.TabIndex = 107;
            this.btnSubmitAndClose.Text = "确认并关闭";
            this.btnSubmitAndClose.UseVisualStyleBackColor = true;
            this.btnSubmitAndClose.Click += new System.EventHandler(this.btnSubmitAndClose_Click);
            // 
            // txtDetailCoding
            // 
            this.txtDetailCoding.CaculateCanEdit = false;
            this.txtDetailCoding.CanBeEmpty = true;
            this.txtDetailCoding.Caption = "";
            this.txtDetailCoding.CaptionForeColor = System.Drawing.Color.Black;
            this.txtDetailCoding.CodeColumnName = "CustomBrand";
            this.txtDetailCoding.fTVNCodeClassID = 0;
            this.txtDetailCoding.IDColumnName = "CustomBrand";
            this.txtDetailCoding.IncludeNCodeForbidden = false;
            this.txtDetailCoding.Location = new System.Drawing.Point(4, 9);
            this.txtDetailCoding.Name = "txtDetailCoding";
            this.txtDetailCoding.NCodeClassID = 0;
            this.txtDetailCoding.PopupManageButtonVisible = true;
            this.txtDetailCoding.PromptBizObjID = 10001;
            this.txtDetailCoding.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.OpenForm;
            this.txtDetailCoding.PromptStepAllowNotExists = true;
            this.txtDetailCoding.ResetInputPromptDataNextTime = false;
            this.txtDetailCoding.SelectionStart = 0;
            this.txtDetailCoding.Size = new System.Drawing.Size(181, 18);
            this.txtDetailCoding.TabIndex = 108;
            this.txtDetailCoding.Text = "";
            this.txtDetailCoding.TextColumnName = "CustomBrand";
            this.txtDetailCoding.TSEditorStyle = ZalveZa.Enums.EditorStyle.Default;
            this.txtDetailCoding.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.Value;
            // 
            // lblIfExists
            // 
            this.lblIfExists.AutoSize = true;
            this.lblIfExists.Location = new System.Drawing.Point(6, 30);
            this.lblIfExists.Name = "lblIfExists";
            this.lblIfExists.Size = new System.Drawing.Size(29, 12);
            this.lblIfExists.TabIndex = 109;
            this.lblIfExists.Text = "    ";
            // 
            // SNInStockBillWithNo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblIfExists);
            this.Controls.Add(this.txtDetailCoding);
            this.Controls.Add(this.btnSubmitAndClose);
            this.Controls.Add(this.rbInStockDescription);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.lblTotalCurrentInStock);
            this.Controls.Add(this.lblTotalSNQty);
            this.Controls.Add(this.lblTotalInStock);
            this.Controls.Add(this.lblOtherInStock);
            this.Controls.Add(this.lblFittingInStock);
            this.Controls.Add(this.lblBoardInStock);
            this.Controls.Add(this.lblGlassInStock);
            this.Controls.Add(this.lblWaistInStock);
            this.Controls.Add(this.lblFanInStock);
            this.Controls.Add(this.lblFramInStock);
            this.Controls.Add(this.btnSubmitAndContinue);
            this.Controls.Add(this.lblDefaultOther);
            this.Controls.Add(this.lblDefaultFitting);
            this.Controls.Add(this.lblDefaultBoard);
            this.Controls.Add(this.lblDefaultGlass);
            this.Controls.Add(this.lblDefaultWaist);
            this.Controls.Add(this.lblDefaultFan);
            this.Controls.Add(this.lblDefaultFram);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.txtOther);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtFitting);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtBoard);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtGlass);
            this.Controls.Add(this.txtWaist);
            this.Controls.Add(this.txtFan);
            this.Controls.Add(this.txtFram);
            this.Name = "SNInStockBillWithNo";
            this.PageTitle = "SNInStockBill_Title";
            this.Size = new System.Drawing.Size(192, 306);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Designer-owned container and control fields; renaming any of them requires the matching
        /// changes in InitializeComponent and in the handlers above.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.RichTextBox rbInStockDescription;
        private Label label10;
        private Label lblTotalCurrentInStock;
        private Label lblTotalSNQty;
        private Label lblTotalInStock;
        private Label lblOtherInStock;
        private Label lblFittingInStock;
        private Label lblBoardInStock;
        private Label lblGlassInStock;
        private Label lblWaistInStock;
        private Label lblFanInStock;
        private Label lblFramInStock;
        private Button btnSubmitAndContinue;
        private Label lblDefaultOther;
        private Label lblDefaultFitting;
        private Label lblDefaultBoard;
        private Label lblDefaultGlass;
        private Label lblDefaultWaist;
        private Label lblDefaultFan;
        private Label lblDefaultFram;
        private Label label7;
        private Label label9;
        private TextBox txtOther;
        private Label label8;
        private Label label6;
        private TextBox txtFitting;
        private Label label5;
        private TextBox txtBoard;
        private Label label4;
        private Label label3;
        private Label label2;
        private Label label1;
        private TextBox txtGlass;
        private TextBox txtWaist;
        private TextBox txtFan;
        private TextBox txtFram;
        private Button btnSubmitAndClose;
        private ITSEditorNew txtDetailCoding;
        private Label lblIfExists;
    }
}
