/*
 * Configures the bill coding rule field panel, driven by the page's BDBillClassID parameter. The
 * BillCodingID editor stays hidden, and AllowRepeat is hidden only for class 220. The
 * CodingCreateType and BillNoAddType prompts get their constant choices narrowed by class and by
 * the PMC manager permission. Each read stamps the page's class ID onto the record. Before the
 * editors are filled, the record's class ID goes to service action 39401, and the returned
 * BillMaxID and BillCodingID are written into the record. The handlers only fire after
 * OnEditorCreated has subscribed them.
 */
namespace ZalveZa.BD.Adapter
{
    using System;
    using System.Data;
    using System.Runtime.CompilerServices;
    using CYSAREX.Data.Contants;
    using ZalveZa.Adapter;
    using ZalveZa.Controls;
    using ZalveZa.UIControl;
    using ZalveZa.AppShop;
    using ZalveZa.Data;
    using ZalveZa.Helper;
    using ZalveZa.Presentation;

    public class BDBillCodingRule_Field : AdapterFieldPanel
    {
        public BDBillCodingRule_Field(System.Windows.Forms.Panel panel)
            : base(panel)
        {
        }

        /// <summary>
        /// Set once in OnEditorCreated; if an editor is not a TSEditor, the as-cast yields null and
        /// the event subscription below throws.
        /// </summary>
        private TSEditor codingCreateTypeEditor;
        private TSEditor billNoAddTypeEditor;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnEditorCreated()
        {
            base.OnEditorCreated();
            // Hidden at creation, and OnChangeFieldsStatus hides it again on every status change.
            this.GetEditor("BillCodingID").Visible = false;
            this.codingCreateTypeEditor = this.GetEditor("CodingCreateType") as TSEditor;
            this.billNoAddTypeEditor = this.GetEditor("BillNoAddType") as TSEditor;
            this.codingCreateTypeEditor.PromptBizObjCreated += new PromptBizObjCreatedEventHandler(this.OnCodingCreateTypePromptBizObjCreated);
            this.codingCreateTypeEditor.PromptPageCreated += new PromptPageCreatedEventHandler(this.OnCodingCreateTypePromptPageCreated);
            this.codingCreateTypeEditor.PromptConstData += new PromptConstDataEventHandler(this.OnCodingCreateTypePromptConstData);
            this.billNoAddTypeEditor.PromptConstData += new PromptConstDataEventHandler(this.OnBillNoAddTypePromptConstData);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnCodingCreateTypePromptConstData(object sender, PromptConstDataArgs e)
        {
            try
            {
                // Class 11 allows values 1, 2, 4 and 5. Class 222 allows only 1. Other classes
                // keep CustomerCriteria as it arrived.
                if (base.PageParms.ContainsKey("BDBillClassID"))
                {
                    if (base.PageParms["BDBillClassID"] == "11")
                    {
                        e.CustomerCriteria = "ConstValue in (1,2,4,5)";
                    }
                    else if (base.PageParms["BDBillClassID"] == "222")
                    {
                        e.CustomerCriteria = "ConstValue in (1)";
                    }
                }
                // Non-managers also lose value 6. For class 11 this gives "ConstValue in (1,2,4,5)
                // and ConstValue <> 6". For an unlisted class with empty criteria it gives just
                // "ConstValue <> 6".
                if (!ApplicationPermission.App_PMCManager)
                {
                    // The " and " join is needed only when a class clause was already set, so the
                    // two conditions stay one valid filter.
                    if (e.CustomerCriteria != "")
                    {
                        e.CustomerCriteria = e.CustomerCriteria + " and ";
                    }
                    e.CustomerCriteria = e.CustomerCriteria + "ConstValue <> 6";
                }
            }
            catch (Exception exception)
            {
                WinFunction.DealWithError(exception);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnBillNoAddTypePromptConstData(object sender, PromptConstDataArgs e)
        {
            // Assigns rather than appends, so for class 220 this clause replaces any criteria
            // already on e.
            if (base.PageParms.ContainsKey("BDBillClassID") && (base.PageParms["BDBillClassID"] == "220"))
            {
                e.CustomerCriteria = "ConstValue <> 4";
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnCodingCreateTypePromptPageCreated(object sender, PromptPageCreatedArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnCodingCreateTypePromptBizObjCreated(object sender, PromptBizObjCreatedArgs e)
        {
            try
            {
                // Leaves the business-object criteria empty. Narrowing of the CodingCreateType
                // choices is done through CustomerCriteria in OnCodingCreateTypePromptConstData.
                e.CriteriaCustomer = "";
            }
            catch (Exception exception)
            {
                WinFunction.DealWithError(exception);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnChangeFieldsStatus(ChangeFieldsStatusEventArgs e)
        {
            base.OnChangeFieldsStatus(e);
            this.GetEditor("BillCodingID").Visible = false;
            // Unlike the prompt handlers, this reads PageParms["BDBillClassID"] without a
            // ContainsKey check, so it relies on the page supplying that parameter.
            if (base.PageParms["BDBillClassID"] == "220")
            {
                this.GetEditor("AllowRepeat").Visible = false;
            }
            else
            {
                this.GetEditor("AllowRepeat").Visible = true;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnReadFieldsValue(ReadFieldsValueEventArgs e)
        {
            base.OnReadFieldsValue(e);
            // The record read from the editors is the rule of the page's class, which no editor holds: the header's
            // save (38400) writes it and OnSetFieldsValue reads the class's numbers by it.
            DataRow row = e.DataRecord;
            if (!row.Table.Columns.Contains("BDBillClassID"))
            {
                // Added on the first read when the record's table lacks the column; later reads
                // reuse it.
                row.Table.Columns.Add("BDBillClassID", typeof(long));
            }
            row["BDBillClassID"] = base.PageParms["BDBillClassID"];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnSetFieldsValue(SetFieldsValueEventArgs e)
        {
            string billClassID;
            int billMaxID;
            long billCodingID;
            DataRow row = (DataRow) e.DataRecord;
            // Both columns are created before base.OnSetFieldsValue runs, so the looked-up values
            // exist in the record when the editors are filled.
            if (!row.Table.Columns.Contains("BillMaxID"))
            {
                row.Table.Columns.Add("BillMaxID", typeof(int));
            }
            if (!row.Table.Columns.Contains("BillCodingID"))
            {
                row.Table.Columns.Add("BillCodingID", typeof(long));
            }
            // Expects the incoming record to carry BDBillClassID, the column OnReadFieldsValue
            // adds.
            billClassID = row["BDBillClassID"].ToString();
            this.GetBillCodingInfo(billClassID, out billMaxID, out billCodingID);
            row["BillMaxID"] = billMaxID;
            row["BillCodingID"] = billCodingID;
            // Called last, so the editors show the service's BillMaxID and BillCodingID rather
            // than whatever the record held before.
            base.OnSetFieldsValue(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetBillCodingInfo(string billClassID, out int billMaxID, out long billCodingID)
        {
            int returnValue = 0;
            enDataProxyError proxyError = default(enDataProxyError);
            string errorMessage = "";
            int recordCount = 0;
            DataView view = null;
            DataSet rs = null;
            int actionID = 39401;

            DataTable table = new DataTable("IN");
            table.Columns.Add("BDBillClassID", typeof(long));
            table.Columns.Add("IsAutoAdd", typeof(bool));
            table.Columns.Add("BillDate", typeof(DateTime));
            table.Columns.Add("BillCodingID", typeof(long));
            table.Columns.Add("BillMaxID", typeof(long));
            DataRow row = table.NewRow();
            // The string ID is stored in a long column, so ADO.NET converts it when the value is
            // set.
            row["BDBillClassID"] = billClassID;
            row["BillDate"] = DateTime.Now;
            // The bool column takes 0 as false, so this is a lookup with IsAutoAdd off.
            row["IsAutoAdd"] = 0;
            table.Rows.Add(row);
            table.AcceptChanges();
            WSSynCaller.Execute(actionID, table, "", ref view, ref rs, ref returnValue, ref proxyError, ref errorMessage, ref recordCount);
            WinFunction.ParseDBReturn(returnValue, proxyError, errorMessage);

            string maxIDValue = "";
            string codingIDValue = "";
            if ((rs.Tables.Count > 0) && (rs.Tables[0].Rows.Count > 0))
            {
                maxIDValue = rs.Tables[0].Rows[0]["@BillMaxID"].ToString();
                codingIDValue = rs.Tables[0].Rows[0]["@BillCodingID"].ToString();
            }
            // Only the coding ID decides the branch. A row with @BillCodingID "17" and @BillMaxID
            // "3" yields 3 and 17. No table, no row, or an empty coding ID falls back to max ID 1
            // and coding ID 0.
            if (codingIDValue != "")
            {
                billMaxID = Convert.ToInt32(maxIDValue);
                billCodingID = Convert.ToInt64(codingIDValue);
            }
            else
            {
                billMaxID = 1;
                billCodingID = 0L;
            }
        }
    }
}
