/*
 * Keeps a panel of amount, book-date and fiscal-period editors consistent while the user edits.
 * Each amount and its base amount mirror each other at a fixed rate of 1, and in add mode both
 * balances are recomputed as debit minus credit. A book-date edit calls a service to find the
 * fiscal year and period for that date. When the page switches to edit mode with the query-only
 * flag checked, every field except the digest is locked. OnEditorCreated must run before any of
 * these handlers, because they read the editor fields it fills.
 */
namespace ZalveZa.RP.Adapter
{
    using System;
    using System.Data;
    using System.Windows.Forms;
    using CYSAREX.Data.Contants;
    using ZalveZa.Adapter;
    using ZalveZa.Controls;
    using ZalveZa.Data;
    using ZalveZa.Helper;
    using ZalveZa.Presentation;
    using ZalveZa.UIControl;
    using ZalveZa.UIControl.Text;
    
    /// <summary>
    /// 资金调拨单片段。
    /// </summary>
    public partial class FundBookEdit_Field : AdapterFieldPanel
    {
        public FundBookEdit_Field(System.Windows.Forms.Panel panel)
            : base(panel)
        {
        }

        // Lost editor fields, declared from their use (OnEditorCreated fills them from GetEditor).
        private TSEditor FiscalYearID, FiscalPeriodID, BookDate, DigestContent, DebitAmount, CreditAmount, BalanceAmount,
            txtBaseDebitAmount, BaseCreditAmount, BaseBalanceAmount;
        /// <summary>
        /// Obtained with a direct cast rather than "as", so an editor of another type throws at
        /// creation, while a missing one stays null and is skipped in OnChangeFieldsStatus.
        /// </summary>
        private ITSEditor QueryOnly;

        /// <summary>
        /// 为了性能,当覆盖字段编辑控件初始化完成后调用此方法。
        /// </summary>
        protected override void OnEditorCreated()
        {
            // The base call comes first so that GetEditor below can find the editors.
            base.OnEditorCreated();
            this.FiscalYearID = this.GetEditor("FiscalYearID") as TSEditor;
            this.FiscalPeriodID = this.GetEditor("FiscalPeriodID") as TSEditor;
            this.BookDate = this.GetEditor("BookDate") as TSEditor;
            if (this.BookDate != null)
            {
                this.BookDate.ValueChangedByEdit += new EventHandler(this.BookDate_ValueChangedByEdit);
            }

            this.DigestContent = this.GetEditor("DigestContent") as TSEditor;
            this.QueryOnly = (ITSEditor)this.GetEditor("QueryOnly");
            this.DebitAmount = this.GetEditor("DebitAmount") as TSEditor;
            this.CreditAmount = this.GetEditor("CreditAmount") as TSEditor;
            this.BalanceAmount = this.GetEditor("BalanceAmount") as TSEditor;
            this.txtBaseDebitAmount = this.GetEditor("BaseDebitAmount") as TSEditor;
            this.BaseCreditAmount = this.GetEditor("BaseCreditAmount") as TSEditor;
            this.BaseBalanceAmount = this.GetEditor("BaseBalanceAmount") as TSEditor;
            // The six amount editors must exist on the panel; unlike BookDate, they are subscribed
            // without a null check.
            this.DebitAmount.ValueChangedByEdit += new EventHandler(this.DetailEditor_ValueChangedByEdit);
            this.CreditAmount.ValueChangedByEdit += new EventHandler(this.DetailEditor_ValueChangedByEdit);
            this.BalanceAmount.ValueChangedByEdit += new EventHandler(this.DetailEditor_ValueChangedByEdit);
            this.txtBaseDebitAmount.ValueChangedByEdit += new EventHandler(this.DetailEditor_ValueChangedByEdit);
            this.BaseCreditAmount.ValueChangedByEdit += new EventHandler(this.DetailEditor_ValueChangedByEdit);
            this.BaseBalanceAmount.ValueChangedByEdit += new EventHandler(this.DetailEditor_ValueChangedByEdit);
        }

        /// <summary>
        /// 币种金额控件的值改变时触发。
        /// </summary>
        /// <param name="sender">事件触发者。</param>
        /// <param name="e">不带附加信息的事件。</param>
        private void DetailEditor_ValueChangedByEdit(object sender, EventArgs e)
        {
            TSEditor editor = sender as TSEditor;

            // Only the sender is detached, so that edit events raised by the writes below on the
            // same editor do not re-enter this handler; the finally block re-attaches it even
            // after an error.
            editor.ValueChangedByEdit -= new EventHandler(this.DetailEditor_ValueChangedByEdit);
            try
            {
                // 汇率暂时没值，先用1。
                decimal decRateBase = 1;
                decimal decRateSec = 1;
                decimal decEditTemp = 0;
                string editorName = editor.Name;
                // Entering "12.5" in DebitAmount shows "12.50" there and "12.5" in BaseDebitAmount
                // (12.5 × 1). Unparseable text becomes 0, shown as "0.00". The two balance editors
                // match no case, so for them only the add-mode recompute below runs.
                switch (editorName)
                {
                    case "DebitAmount":
                        decEditTemp = this.GetDecimalValue(this.DebitAmount);
                        this.DebitAmount.Text = decEditTemp.ToString("0.00");
                        this.txtBaseDebitAmount.Text = (decEditTemp * decRateBase).ToString();
                        break; 
                    case "BaseDebitAmount":
                        decEditTemp = this.GetDecimalValue(this.txtBaseDebitAmount);
                        this.txtBaseDebitAmount.Text = decEditTemp.ToString("0.00");
                        this.DebitAmount.Text = (decEditTemp / decRateBase).ToString();
                        break; 
                    case "CreditAmount": 
                        decEditTemp = this.GetDecimalValue(this.CreditAmount);
                        this.CreditAmount.Text = decEditTemp.ToString("0.00");
                        this.BaseCreditAmount.Text = (decEditTemp * decRateSec).ToString();
                        break;
                    case "BaseCreditAmount":
                        decEditTemp = this.GetDecimalValue(this.BaseCreditAmount);
                        this.BaseCreditAmount.Text = decEditTemp.ToString("0.00");
                        this.CreditAmount.Text = (decEditTemp / decRateSec).ToString();
                        break; 
                }

                // 余额跟随借贷金额。
                if (this.PageStatus == "_Add")
                {
                    // Balance is debit minus credit as text; debit "100.00" and credit "30.00"
                    // give "70.00". Outside "_Add", balances are left as they are.
                    this.BalanceAmount.Text = this.GetTextValue(this.DebitAmount.Text, this.CreditAmount.Text).ToString();
                    this.BaseBalanceAmount.Text = this.GetTextValue(this.txtBaseDebitAmount.Text, this.BaseCreditAmount.Text).ToString();
                }
            }
            catch (Exception error)
            {
                // Parse or format errors are reported here instead of escaping the event handler.
                WinFunction.DealWithError(error);
            }
            finally
            {
                editor.ValueChangedByEdit += new EventHandler(this.DetailEditor_ValueChangedByEdit);
            }
        }

        #region 方法。
        /// <summary>
        /// 字段数据状态改变事件。
        /// </summary>
        /// <param name="e">更改状态事件参数。</param>
        protected override void OnChangeFieldsStatus(ChangeFieldsStatusEventArgs e)
        {
            string pageStatus;
            // QueryOnly is always hidden. It only locks fields in "_Edit", where a checked flag
            // makes every field read-only except DigestContent; other statuses leave the base's
            // field states untouched.
            base.OnChangeFieldsStatus(e);
            pageStatus = (string)e.PageStatus;
            if (this.QueryOnly != null)
            {
                this.QueryOnly.Visible = false;
                if (pageStatus == "_Edit")
                {
                    if (this.QueryOnly.Checked)
                    {
                        this.SetAllFieldsReadOnly(true);
                        if (this.DigestContent != null)
                        {
                            this.DigestContent.ReadOnly = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 日期改变时触发。
        /// </summary>
        /// <param name="sender">事件触发者。</param>
        /// <param name="e">不带附加信息的事件。</param>
        private void BookDate_ValueChangedByEdit(object sender, EventArgs e)
        {
            // Date lookups happen only while adding or editing; in any other status the date
            // change is ignored.
            if (this.PageStatus != "_Add" && this.PageStatus != "_Edit")
            {
                return;
            }

            // A cleared date (DBNull or empty) has no fiscal period, so year and period are
            // cleared to DBNull without calling the service.
            object bookDateValue = this.BookDate.Value4DB;
            if (!(bookDateValue is DateTime))
            {
                if (this.FiscalYearID != null && this.FiscalPeriodID != null)
                {
                    this.FiscalYearID.Value4DB = System.DBNull.Value;
                    this.FiscalPeriodID.Value4DB = System.DBNull.Value;
                }

                return;
            }

            DateTime vchDate = (DateTime)bookDateValue;
            int intYearID = 0;
            int intPeriodID = 0;

            // 更改会计年与会计月的值。(单据这里的年月编号要变化)
            DataTable table = new DataTable("IN");
            // A one-row input table carries the date. SessionID and LoginName are left unset, and
            // AcceptChanges marks the row Unchanged before it is sent.
            table.Columns.Add("SessionID", typeof(long));
            table.Columns.Add("LoginName", typeof(string));
            table.Columns.Add("Date", typeof(DateTime));
            DataRow row = table.NewRow();
            row["Date"] = vchDate;
            table.Rows.Add(row);
            table.AcceptChanges();

            int intProxyReturn = 0;
            enDataProxyError enmError = default(enDataProxyError);
            string strErrorMessage = string.Empty;
            int intErrorPoint = 0;
            DataView dvFYandFP = null;
            DataSet ds = null;
            // The result view, dataset and error details all come back through ref arguments;
            // dvFYandFP stays null if the call returns no view.
            WSSynCaller.Execute(32101, table, string.Empty, ref dvFYandFP, ref ds, ref intProxyReturn, ref enmError, ref strErrorMessage, ref intErrorPoint);
            // Passes the proxy return code, error enum and message on for handling before the
            // result is read.
            WinFunction.ParseDBReturn(intProxyReturn, enmError, strErrorMessage);

            // With no view or no rows, both IDs stay 0, which clears the two fields below.
            if (dvFYandFP != null && dvFYandFP.Count > 0)
            {
                if (dvFYandFP.Table.Rows[0]["@FiscalYearID"] != System.DBNull.Value)
                {
                    intYearID = Convert.ToInt32(dvFYandFP.Table.Rows[0]["@FiscalYearID"]);
                }
                else
                {
                    intYearID = 0;
                }

                if (dvFYandFP.Table.Rows[0]["@FiscalPeriodID"] != System.DBNull.Value)
                {
                    // The period is converted through its trimmed string form, so padded text such
                    // as " 3" still gives 3.
                    intPeriodID = Convert.ToInt32(dvFYandFP.Table.Rows[0]["@FiscalPeriodID"].ToString().Trim());
                }
                else
                {
                    intPeriodID = 0;
                }
            }

            if (this.FiscalYearID != null)
            {
                if (this.FiscalPeriodID != null)
                {
                    // The decision rests on the period alone: a period of 0 clears both fields
                    // even when a year was found. Nothing is written unless both the year and
                    // period editors exist.
                    if (intPeriodID != 0)
                    {
                        this.FiscalYearID.Value4DB = intYearID;
                        this.FiscalPeriodID.Value4DB = intPeriodID;
                    }
                    else
                    {
                        this.FiscalYearID.Value4DB = System.DBNull.Value;
                        this.FiscalPeriodID.Value4DB = System.DBNull.Value;
                    }
                }
            }
        }

        /// <summary>
        /// 返回<文本1>与<文本2>的差。
        /// </summary>
        /// <param name="strText1">数字文本。</param>
        /// <param name="strText2">数字文本。</param>
        /// <returns>返回<文本1>与<文本2>的差。</returns>
        private decimal GetTextValue(string strText1, string strText2)
        {
            // Empty strings count as "0", so ("", "5") gives -5. If either text fails to parse,
            // including null, the result is 0 rather than a partial difference; ("abc", "5") gives
            // 0.
            decimal decReturn = 0;
            bool result1;
            bool result2;
            decimal decValue1 = 0;
            decimal decValue2 = 0;
            if (strText1 == string.Empty)
            {
                strText1 = "0";
            }

            if (strText2 == string.Empty)
            {
                strText2 = "0";
            }

            result1 = decimal.TryParse(strText1, out decValue1);
            result2 = decimal.TryParse(strText2, out decValue2);
            if (result1 && result2)
            {
                decReturn = decValue1 - decValue2;
            }

            return decReturn;
        }

        /// <summary>
        /// 获取当前字段的Decimal值。
        /// </summary>
        /// <param name="e">当前字段的编辑控件。</param>
        /// <returns>当前字段的Decimal值。</returns>
        private decimal GetDecimalValue(ITSEditor e)
        {
            // TryParse uses the current culture and sets the value to 0 on failure, so empty or
            // invalid text both return 0.
            decimal decReturn = 0;
            if (e.Text != string.Empty)
            {
                decimal.TryParse(e.Text, out decReturn);
            }

            return decReturn;
        }
        #endregion
    }
}
