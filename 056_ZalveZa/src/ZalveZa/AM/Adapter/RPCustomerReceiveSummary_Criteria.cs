/*
 * Drives a report criteria form built on AdapterCriteriaGrid. OnEditorCreated looks up the named
 * editors, keeps them in fields and attaches handlers, and those handlers then adjust the form as
 * the user edits. The StatisticsDateBy choice decides which of three date ranges is shown, and the
 * other two are hidden and emptied. The IncludeBOMDoorParm checkbox moves rows whose MappingName
 * starts with DoorParm_ out of the grid layout bound to grdList and back in, keeping removed rows
 * in gridTable between calls. PrepareCriteria adds a step after the base criteria are built,
 * passing the base-currency flag to the query result's row visibility.
 */
using System;
using System.Data;
using ZalveZa.Helper;
using ZalveZa.Adapter;
using ZalveZa.Presentation;
using ZalveZa.Controls;
using ZalveZa.UIControl;

namespace ZalveZa.AM.Adapter
{
    /// <summary>
    /// RPCustomerReceiveSummary_Criteria
    /// </summary>  
    public class RPCustomerReceiveSummary_Criteria : AdapterCriteriaGrid
    {
        public RPCustomerReceiveSummary_Criteria(ZalveZa.Adapter.AdapterCriteriaCreatorArgs e)
            : base(e)
        {
        }

        #region Fields
        /// <summary>
        /// Looked up only for two page business-object IDs and then hidden, so it stays null on
        /// every other page.
        /// </summary>
        private ITSEditor salesMonthCollectionGistEditor;
        /// <summary>
        /// Drives which of the three From/To date pairs below is visible; each pair is a range for
        /// one kind of date.
        /// </summary>
        private ITSEditor statisticsDateByEditor;
        private ITSEditor billDateEditor;
        private ITSEditor billDateToEditor;
        private ITSEditor approveTimeEditor;
        private ITSEditor approveTimeToEditor;
        private ITSEditor allowProduceTimeEditor;
        private ITSEditor allowProduceTimeToEditor;
        /// <summary>
        /// Any editor field may be null when the form defines no editor of that name, which is why
        /// the accessors below check before use.
        /// </summary>
        private ITSEditor queryItemEditor;
        private ITSEditor supplierNCodeEditor;
        private ITSEditor supplierNCodeToEditor;
        private ITSEditor supplierRegionNCodeEditor;
        private ITSEditor customerNCodeEditor;
        private ITSEditor customerNCodeToEditor;
        private ITSEditor customerRegionNCodeEditor;
        private ITSEditor includeBillDetailEditor;
        private ITSEditor includeBOMDoorParmEditor;
        private ITSEditor ifOnlyShowBaseCurrencyEditor;
        /// <summary>
        /// Holds the DoorParm_ layout rows taken out of the grid while IncludeBOMDoorParm is
        /// unchecked, so checking it again can restore them; null until the first uncheck.
        /// </summary>
        private DataTable gridTable;
        /// <summary>
        /// Filled lazily by AdjustDoorParm with an as-cast, so it is null if the presentation's
        /// result is of another type.
        /// </summary>
        private RPCurrentAccount_Result currentAccountResult;
        #endregion

        #region Properties
        public int QueryItem
        {
            get
            {
                if (this.queryItemEditor != null)
                {
                    // Falls back to 0, the same as the first item, when the form has no QueryItem
                    // editor.
                    return this.queryItemEditor.SelectedIndex;
                }

                return 0;
            }
        }

        internal bool IsIncludeBillDetailChecked()
        {
            // A form without this editor reads as unchecked rather than failing.
            return this.includeBillDetailEditor != null && this.includeBillDetailEditor.Checked;
        }
        internal bool IncludeBOMDoorParm
        {
            get
            {
                return this.includeBOMDoorParmEditor != null && this.includeBOMDoorParmEditor.Checked;
            }
        }
        internal int IfOnlyShowBaseCurrency
        {
            get
            {
                if (this.ifOnlyShowBaseCurrencyEditor != null)
                {
                    // The stored value is converted to a byte and widened to int; PrepareCriteria
                    // treats any nonzero value as on.
                    return Convert.ToByte(this.ifOnlyShowBaseCurrencyEditor.Value4DB);
                }

                return 0;
            }
        }
        #endregion

        #region Methods

        #region public
        /// <summary>
        /// Must run after the base has created the editors, because every field below is filled by
        /// name lookup on them.
        /// </summary>
        protected override void OnEditorCreated()
        {
            base.OnEditorCreated();

            this.queryItemEditor = (ITSEditor)this.GetEditor("QueryItem");
            this.supplierNCodeEditor = (ITSEditor)this.GetEditor("SupplierNCode");
            this.supplierNCodeToEditor = (ITSEditor)this.GetEditor("SupplierNCodeTo");
            this.supplierRegionNCodeEditor = (ITSEditor)this.GetEditor("SupplierRegionNCode");
            this.customerNCodeEditor = (ITSEditor)this.GetEditor("CustomerNCode");
            this.customerNCodeToEditor = (ITSEditor)this.GetEditor("CustomerNCodeTo");
            this.customerRegionNCodeEditor = (ITSEditor)this.GetEditor("CustomerRegionNCode");
            this.includeBillDetailEditor = (ITSEditor)this.GetEditor("IncludeBillDetail");
            this.includeBOMDoorParmEditor = (ITSEditor)this.GetEditor("IncludeBOMDoorParm");
            this.ifOnlyShowBaseCurrencyEditor = (ITSEditor)this.GetEditor("IfOnlyShowBaseCurrency");
            this.statisticsDateByEditor = (ITSEditor)this.GetEditor("StatisticsDateBy");
            this.billDateEditor = (ITSEditor)this.GetEditor("BillDate");
            this.billDateToEditor = (ITSEditor)this.GetEditor("BillDateTo");
            this.approveTimeEditor = (ITSEditor)this.GetEditor("ApproveTime");
            this.approveTimeToEditor = (ITSEditor)this.GetEditor("ApproveTimeTo");
            this.allowProduceTimeEditor = (ITSEditor)this.GetEditor("AllowProduceTime");
            this.allowProduceTimeToEditor = (ITSEditor)this.GetEditor("AllowProduceTimeTo");

            // Reads the page parameter only when the key exists and is non-null, so pages without
            // it skip this block.
            if (this.PageParms.ContainsKey("_BizObjID") && this.PageParms["_BizObjID"] != null)
            {
                int bizObjId = Convert.ToInt32(this.PageParms["_BizObjID"]);
                if (bizObjId == 10044 || bizObjId == 10052)
                {
                    this.salesMonthCollectionGistEditor = (ITSEditor)this.GetEditor("SalesMonthCollectionGist");
                    this.salesMonthCollectionGistEditor.Visible = false;
                    this.statisticsDateByEditor = (ITSEditor)this.GetEditor("StatisticsDateBy");
                }
            }

            // Handlers are attached only to editors that exist, so forms missing these fields get
            // no such behaviour.
            if (this.includeBOMDoorParmEditor != null)
            {
                this.includeBOMDoorParmEditor.CheckedChanged += new EventHandler(IncludeBOMDoorParm_CheckedChanged);
            }
            if (this.statisticsDateByEditor != null)
            {
                this.statisticsDateByEditor.SelectedIndexChanged += new EventHandler(StatisticsDateBy_SelectedIndexChanged);
                ((TSEditor)this.statisticsDateByEditor).PromptConstData += new PromptConstDataEventHandler(this.StatisticsDateBy_PromptConstData);
            }
        }

        /// <summary>
        /// Runs the base first so both criteria strings are complete before the row-visibility
        /// step, which leaves them unchanged.
        /// </summary>
        public override void PrepareCriteria(out string strFieldsCriteria, out string strGridCriteria)
        {
            base.PrepareCriteria(out strFieldsCriteria, out strGridCriteria);
            if (this.ifOnlyShowBaseCurrencyEditor != null)
            {
                // Assumes the presentation is a PresentationQuery whose result is an
                // RPCurrentAccount_Result; the direct cast throws otherwise.
                RPCurrentAccount_Result result = (RPCurrentAccount_Result)((PresentationQuery)this.Presentation).AdapterResult;
                // Passes true when the base-currency editor's value is nonzero, for example 1
                // gives true and 0 gives false.
                result.ApplyRowVisibility(this.BizObjID, Convert.ToByte(this.ifOnlyShowBaseCurrencyEditor.Value4DB) != 0);
            }
        }
        #endregion

        #region private
        /// <summary>
        /// StatisticsDateBy_PromptConstData
        /// </summary>  
        /// <param name="sender">StatisticsDateBy</param> 
        /// <param name="e">PromptConstData事件</param>
        private void StatisticsDateBy_PromptConstData(object sender, PromptConstDataArgs e)
        {
            try
            {
                // Limits the prompt list to constant values 1, 2 and 3, the values
                // StatisticsDateBy_SelectedIndexChanged expects.
                e.CustomerCriteria = "ConstValue in (1,2,3)";
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// StatisticsDateBy_SelectedIndexChanged
        /// </summary>  
        /// <param name="sender">StatisticsDateBy</param> 
        /// <param name="e">SelectedIndexChanged事件</param>
        private void StatisticsDateBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // An empty selection (DBNull) stays 0 and so takes the default branch, showing the
                // bill-date range.
                int statisticsDateBy = 0;
                if (this.statisticsDateByEditor.Value4DB != DBNull.Value)
                {
                    statisticsDateBy = Convert.ToInt32(this.statisticsDateByEditor.Value4DB);
                }

                // 2 selects the approve-time range, 3 the allow-produce-time range, and anything
                // else, including 1, the bill-date range.
                switch (statisticsDateBy)
                {
                    case 2:
                        this.approveTimeEditor.Visible = true;
                        this.approveTimeToEditor.Visible = true;
                        this.billDateEditor.Visible = false;
                        this.billDateToEditor.Visible = false;
                        this.allowProduceTimeEditor.Visible = false;
                        this.allowProduceTimeToEditor.Visible = false;

                        // Hidden ranges are emptied so a value entered before switching does not
                        // stay in the criteria unseen.
                        this.billDateEditor.Value4DB = DBNull.Value;
                        this.billDateToEditor.Value4DB = DBNull.Value;
                        this.allowProduceTimeEditor.Value4DB = DBNull.Value;
                        this.allowProduceTimeToEditor.Value4DB = DBNull.Value;
                        break;
                    case 3:
                        this.allowProduceTimeEditor.Visible = true;
                        this.allowProduceTimeToEditor.Visible = true;
                        this.billDateEditor.Visible = false;
                        this.billDateToEditor.Visible = false;
                        this.approveTimeEditor.Visible = false;
                        this.approveTimeToEditor.Visible = false;

                        this.billDateEditor.Value4DB = DBNull.Value;
                        this.billDateToEditor.Value4DB = DBNull.Value;
                        this.approveTimeEditor.Value4DB = DBNull.Value;
                        this.approveTimeToEditor.Value4DB = DBNull.Value;
                        break;
                    default:
                        this.billDateEditor.Visible = true;
                        this.billDateToEditor.Visible = true;
                        this.approveTimeEditor.Visible = false;
                        this.approveTimeToEditor.Visible = false;
                        this.allowProduceTimeEditor.Visible = false;
                        this.allowProduceTimeToEditor.Visible = false;

                        this.approveTimeEditor.Value4DB = DBNull.Value;
                        this.approveTimeToEditor.Value4DB = DBNull.Value;
                        this.allowProduceTimeEditor.Value4DB = DBNull.Value;
                        this.allowProduceTimeToEditor.Value4DB = DBNull.Value;
                        break;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }


        /// <summary>
        /// CreateCriteriaProject
        /// </summary>  
        /// <param name="dvCSTProject">dvCSTProject</param> 
        /// <param name="dvCSTCriteria">dvCSTCriteria</param>
        /// <param name="dvCSTResult">dvCSTResult</param>
        /// <param name="strDefaultProjectName">strDefaultProjectName</param>
        protected override void CreateCriteriaProject(DataView dvCSTProject, DataView dvCSTCriteria, DataView dvCSTResult, ref string strDefaultProjectName)
        {
            base.CreateCriteriaProject(dvCSTProject, dvCSTCriteria, dvCSTResult, ref strDefaultProjectName);
        }
        /// <summary>
        /// OnDisplaySelectedProjectCriteria
        /// </summary>  
        /// <param name="e">OnDisplaySelectedProjectCriteria</param>
        protected override void OnDisplaySelectedProjectCriteria(DisplaySelectedProjectCriteriaEventArgs e)
        {
            // The door-parameter layout is adjusted before the base displays the selected
            // project's criteria.
            AdjustDoorParm((string)e.CriteriaProject);
            base.OnDisplaySelectedProjectCriteria(e);
        }

        /// <summary>
        /// IncludeBOMDoorParm_CheckedChanged事件
        /// </summary>  
        /// <param name="sender">IncludeBOMDoorParm</param> 
        /// <param name="e">CheckedChanged事件</param>  
        private void IncludeBOMDoorParm_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Turning door parameters on also turns bill detail on; turning them off leaves
                // bill detail as it is.
                if (this.includeBOMDoorParmEditor.Checked && this.includeBillDetailEditor != null)
                {
                    this.includeBillDetailEditor.Checked = true;
                }
                AdjustDoorParm("");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// AdjustDoorParm
        /// </summary>  
        /// <param name="strCriteriaName">方案名</param> 
        private void AdjustDoorParm(string strCriteriaName)
        {
            // Cached on first call; the later code here does not depend on it.
            if (this.currentAccountResult == null)
            {
                this.currentAccountResult = ((PresentationQuery)this.Presentation).AdapterResult as RPCurrentAccount_Result;
            }

            // A form without the checkbox leaves the grid layout untouched.
            if (this.includeBOMDoorParmEditor == null)
            {
                return;
            }
            if (this.includeBOMDoorParmEditor.Checked)
            {
                // A copy of the current layout, used only to look up existing MappingNames;
                // restored rows go into the bound table, not this copy, and the copy is disposed
                // after use.
                using (DataTable table = ((DataView)this.grdList.DataSource).ToTable())
                {
                    // Checking restores stored door-parameter rows, but only those whose
                    // MappingName is not already in the layout, so a repeated check adds no
                    // duplicates. gridTable is filled only by an earlier uncheck; before that it
                    // is null and there is nothing to restore.
                    if (this.gridTable != null)
                    foreach (DataRow drw in this.gridTable.Rows)
                    {
                        // TrimEnd with an empty char array trims trailing white-space, so padded
                        // names still match.
                        string strMappingName = drw["MappingName"].ToString().TrimEnd(new char[0]);

                        // Single quotes are doubled because the name is placed inside a quoted
                        // DataTable.Select filter literal.
                        if (table.Select("MappingName='" + strMappingName.Replace("'", "''") + "'").Length > 0)
                        {
                            continue;
                        }
                        else
                        {
                            ((DataView)this.grdList.DataSource).Table.ImportRow(drw);
                        }
                    }
                    if (this.gridTable != null)
                    {
                        // Emptied after restoring so the same rows are not imported again by a
                        // later check without an uncheck in between.
                        this.gridTable.Clear();
                    }
                    ((DataView)this.grdList.DataSource).Sort = "Visible desc, ShowSeq asc";
                }
            }
            else
            {
                // Unchecking stores every DoorParm_ row here before removing it from the layout,
                // so a later check can bring the same rows back. The clone keeps only the schema
                // and is made on the first uncheck; a later unchecked pass keeps the stored rows.
                if (this.gridTable == null)
                {
                    // Clone copies only the columns, giving an empty table that ImportRow can fill
                    // with the bound table's rows.
                    this.gridTable = ((DataView)this.grdList.DataSource).Table.Clone();
                }

                DataView dvShow = (DataView)this.grdList.DataSource;
                // Count is taken once and then lowered by hand as rows are deleted, since deletion
                // shrinks the view.
                int count = dvShow.Count;

                for (int i = 0; i < count; i++)
                {
                    DataRowView drw = (DataRowView)dvShow[i];

                    if (drw["MappingName"].ToString().StartsWith("DoorParm_"))
                    {
                        // A row already stored under the same trimmed name is not stored twice,
                        // but it is still removed from the layout below.
                        if (this.gridTable.Select("MappingName='" + drw["MappingName"].ToString().TrimEnd(new char[0]).Replace("'", "''") + "'").Length == 0)
                        {
                            this.gridTable.ImportRow(drw.Row);
                        }
                        // Deleting shifts later rows down one index, so i and count both step back
                        // to look at the row now at position i, e.g. deleting at 3 of 10 rechecks
                        // index 3 with 9 rows left.
                        dvShow.Delete(i);
                        i--;
                        count--;
                    }
                }
            }
        }
        #endregion
        #endregion
    }
}
