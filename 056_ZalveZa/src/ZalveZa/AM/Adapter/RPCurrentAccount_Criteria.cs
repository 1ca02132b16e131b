/*
 * Drives the criteria panel of a current-account query. Once the base class has built the editors,
 * it looks them up by name, hides one editor for two business objects, and wires handlers. One
 * handler shows a single date range (bill, approve or supply) by the chosen statistics basis. The
 * other hides or restores the layout-grid rows whose MappingName starts with "DoorParm_", keeping
 * removed rows in dtHiddenDoorParmRows between passes. When criteria are prepared, the
 * base-currency-only flag is pushed to the result adapter so it can set its row visibility.
 */
using System;
using System.Data;
using ZalveZa.Adapter;
using ZalveZa.UIControl;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.Presentation;

namespace ZalveZa.AM.Adapter
{
	/// <summary>
	/// Criteria page on a grid layout; every editor field stays null until OnEditorCreated fills
	/// it, and any editor missing from the layout stays null after that.
	/// </summary>
	public class RPCurrentAccount_Criteria : AdapterCriteriaGrid
	{
	    /// <summary>
	    /// Passes the creator arguments to the base unchanged; editors do not exist yet at this
	    /// point.
	    /// </summary>
	    public RPCurrentAccount_Criteria(ZalveZa.Adapter.AdapterCriteriaCreatorArgs e)
	        : base(e)
	    {
	    }

        #region Fields

        /// <summary>
        /// Fetched only when _BizObjID is 10044 or 10052, and then hidden at once; for other IDs it
        /// stays null.
        /// </summary>
        private ITSEditor SalesMonthCollectionGist;
        private ITSEditor StatisticsDateBy;
        private ITSEditor BillDate;
        private ITSEditor BillDateTo;
        private ITSEditor ApproveTime;
        private ITSEditor ApproveTimeTo;
        private ITSEditor AllowProduceTime;
        private ITSEditor AllowProduceTimeTo;
        private ITSEditor QueryItemEditor;
        private ITSEditor SupplierNCode;
        private ITSEditor SupplierNCodeTo;
        private ITSEditor SupplierRegionNCode;
        private ITSEditor CustomerNCode;
        private ITSEditor CustomerNCodeTo;
        private ITSEditor CustomerRegionNCode;
        private ITSEditor IncludeBillDetail;
        private ITSEditor IncludeBOMDoorParmEditor;
        private ITSEditor IfOnlyShowBaseCurrencyEditor;
        /// <summary>
        /// Schema-matching cache of removed "DoorParm_" layout rows: null until the first unchecked
        /// pass, emptied after each restore.
        /// </summary>
        private DataTable dtHiddenDoorParmRows; // 被隐藏的"DoorParm_"行
        private RPCurrentAccount_Result CurrentAccountResult;
        #endregion

        #region Properties

        /// <summary>
        /// Zero is returned both when the first item is selected and when the layout has no
        /// QueryItem editor, so callers cannot tell these apart.
        /// </summary>
        public int QueryItem
        {
            get
            {
                if (this.QueryItemEditor != null)
                {
                    return this.QueryItemEditor.SelectedIndex;
                }
                return 0;
            }
        }

        /// <summary>
        /// False when the editor is absent, so a missing checkbox reads as unchecked.
        /// </summary>
        internal bool IsIncludeBillDetailChecked()
        {
            return this.IncludeBillDetail != null && this.IncludeBillDetail.Checked;
        }

        /// <summary>
        /// Read through this property, a missing editor counts as unchecked; DisplayControlGroup
        /// itself returns early in that case instead.
        /// </summary>
        internal bool IncludeBOMDoorParm
        {
            get
            {
                return this.IncludeBOMDoorParmEditor != null && this.IncludeBOMDoorParmEditor.Checked;
            }
        }

        /// <summary>
        /// The stored value is converted through a byte, so it must lie in 0–255 or Convert.ToByte
        /// throws OverflowException; 0 is also returned when the editor is absent.
        /// </summary>
        internal int IfOnlyShowBaseCurrency
        {
            get
            {
                if (this.IfOnlyShowBaseCurrencyEditor != null)
                {
                    return Convert.ToByte(this.IfOnlyShowBaseCurrencyEditor.Value4DB);
                }
                return 0;
            }
        }
        #endregion

        #region Event

        #region OnEditorCreated
        /// <summary>
        /// Every GetEditor lookup below depends on editors the base call has just created.
        /// </summary>
        protected override void OnEditorCreated()
        {
            base.OnEditorCreated();//必须放此行程序才会执行

            #region Get Searcher/Text Editor

            #region QueryItem

            // Each lookup is by the field name in the criteria layout, and the result is cast to
            // ITSEditor.
            QueryItemEditor = (ITSEditor)GetEditor("QueryItem");
            #endregion

            #region SupplierNCode

            SupplierNCode = (ITSEditor)GetEditor("SupplierNCode");
            #endregion

            #region SupplierNCodeTo

            SupplierNCodeTo = (ITSEditor)GetEditor("SupplierNCodeTo");
            #endregion

            #region SupplierRegionNCode

            SupplierRegionNCode = (ITSEditor)GetEditor("SupplierRegionNCode");
            #endregion

            #region CustomerNCode

            CustomerNCode = (ITSEditor)GetEditor("CustomerNCode");
            #endregion

            #region CustomerNCodeTo

            CustomerNCodeTo = (ITSEditor)GetEditor("CustomerNCodeTo");
            #endregion

            #region CustomerRegionNCode

            CustomerRegionNCode = (ITSEditor)GetEditor("CustomerRegionNCode");
            #endregion

            #region IncludeBillDetail

            IncludeBillDetail = (ITSEditor)GetEditor("IncludeBillDetail");
            #endregion

            #region IncludeBOMDoorParm

            IncludeBOMDoorParmEditor = (ITSEditor)GetEditor("IncludeBOMDoorParm");
            #endregion

            #region IfOnlyShowBaseCurrency

            IfOnlyShowBaseCurrencyEditor = (ITSEditor)GetEditor("IfOnlyShowBaseCurrency");
            #endregion

            #region StatisticsDateBy

            StatisticsDateBy = (ITSEditor)GetEditor("StatisticsDateBy");
            #endregion

            #region BillDate

            BillDate = (ITSEditor)GetEditor("BillDate");
            #endregion

            #region BillDateTo

            BillDateTo = (ITSEditor)GetEditor("BillDateTo");
            #endregion

            #region ApproveTime

            ApproveTime = (ITSEditor)GetEditor("ApproveTime");
            #endregion

            #region ApproveTimeTo

            ApproveTimeTo = (ITSEditor)GetEditor("ApproveTimeTo");
            #endregion

            #region AllowProduceTime

            AllowProduceTime = (ITSEditor)GetEditor("AllowProduceTime");
            #endregion

            #region AllowProduceTimeTo

            AllowProduceTimeTo = (ITSEditor)GetEditor("AllowProduceTimeTo");
            #endregion
            #endregion //Searcher/Text Editor

            #region Set Searcher Criteria

            // The key check and the null check both come before Convert.ToInt32, so a page opened
            // without _BizObjID skips this block rather than throwing.
            if (this.PageParms.ContainsKey("_BizObjID") && this.PageParms["_BizObjID"] != null)
            {
                int iBizObjID = Convert.ToInt32(this.PageParms["_BizObjID"]);
                switch (iBizObjID)
                {
                    case 10044://门店往来帐
                    case 10052://客户往来对账单
                        SalesMonthCollectionGist = (ITSEditor)GetEditor("SalesMonthCollectionGist");
                        this.SalesMonthCollectionGist.Visible = false;
                        StatisticsDateBy = (ITSEditor)GetEditor("StatisticsDateBy");
                        break;
                    default://其它包括供应商往来账 
                        break;
                }
            }
            #endregion //Searcher Criteria

            #region Searcher Event

            // Handlers are attached only to editors that exist, so a layout without these fields
            // gets no event wiring.
            if (this.IncludeBOMDoorParmEditor != null)
            {
                this.IncludeBOMDoorParmEditor.CheckedChanged += new EventHandler(IncludeBOMDoorParm_CheckedChanged);
            }

            if (this.StatisticsDateBy != null)
            {
                // PromptConstData is reached through the concrete TSEditor type, hence the cast.
                this.StatisticsDateBy.SelectedIndexChanged += new EventHandler(StatisticsDateBy_SelectedIndexChanged);
                ((TSEditor)this.StatisticsDateBy).PromptConstData += new PromptConstDataEventHandler(StatisticsDateBy_PromptConstData);
            }
            #endregion //Searcher Event
        }
        #endregion
        
        #region StatisticsDateBy_PromptConstData
        /// <summary>
        /// Limits the constant list offered for the statistics basis to values 1, 2 and 3 through a
        /// filter expression; value 0 can still reach the change handler and falls into its default
        /// branch.
        /// </summary>
        private void StatisticsDateBy_PromptConstData(object sender, PromptConstDataArgs e)
        {
            try
            {
                e.CustomerCriteria = "ConstValue in (1,2,3)";
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion
        
        #region StatisticsDateBy_SelectedIndexChanged
        /// <summary>
        /// Shows exactly one date range for the chosen basis: 2 shows ApproveTime, 3 shows
        /// AllowProduceTime, and anything else, including an empty value read as 0, shows BillDate.
        /// The two hidden ranges are cleared. For example, switching from 1 to 2 with a bill date
        /// entered sets BillDate and BillDateTo to DBNull.
        /// </summary>
        private void StatisticsDateBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int iStatisticsDateBy = 0;
                // Convert.ToInt32 on DBNull.Value throws InvalidCastException, so an empty
                // selection is kept as 0 instead.
                if (this.StatisticsDateBy.Value4DB != DBNull.Value)
                {
                    iStatisticsDateBy = Convert.ToInt32(this.StatisticsDateBy.Value4DB);
                }
                switch (iStatisticsDateBy)
                {
                    case 2://审核

                        #region ApproveTime Visible
                        this.ApproveTime.Visible = true;
                        this.ApproveTimeTo.Visible = true;
                        #endregion ApproveTime Visible

                        #region BillDate Visible
                        this.BillDate.Visible = false;
                        this.BillDateTo.Visible = false;
                        #endregion BillDate Visible

                        #region AllowProduceTime Visible
                        this.AllowProduceTime.Visible = false;
                        this.AllowProduceTimeTo.Visible = false;
                        #endregion AllowProduceTime Visible

                        #region Clear Hidden Values
                        // Clearing the hidden editors means only the visible range carries a value
                        // into the criteria.
                        this.BillDate.Value4DB = DBNull.Value;
                        this.BillDateTo.Value4DB = DBNull.Value;
                        this.AllowProduceTime.Value4DB = DBNull.Value;
                        this.AllowProduceTimeTo.Value4DB = DBNull.Value;
                        #endregion Clear Hidden Values
                        break;
                    case 3://供货

                        #region AllowProduceTime Visible
                        this.AllowProduceTime.Visible = true;
                        this.AllowProduceTimeTo.Visible = true;
                        #endregion AllowProduceTime Visible

                        #region BillDate Visible
                        this.BillDate.Visible = false;
                        this.BillDateTo.Visible = false;
                        #endregion BillDate Visible

                        #region ApproveTime Visible
                        this.ApproveTime.Visible = false;
                        this.ApproveTimeTo.Visible = false;
                        #endregion ApproveTime Visible

                        #region Clear Hidden Values
                        this.BillDate.Value4DB = DBNull.Value;
                        this.BillDateTo.Value4DB = DBNull.Value;
                        this.ApproveTime.Value4DB = DBNull.Value;
                        this.ApproveTimeTo.Value4DB = DBNull.Value;
                        #endregion Clear Hidden Values
                        break;
                    case 0://对账
                    case 1://开单
                    default:

                        #region BillDate Visible
                        this.BillDate.Visible = true;
                        this.BillDateTo.Visible = true;
                        #endregion BillDate Visible

                        #region ApproveTime Visible
                        this.ApproveTime.Visible = false;
                        this.ApproveTimeTo.Visible = false;
                        #endregion ApproveTime Visible

                        #region AllowProduceTime Visible
                        this.AllowProduceTime.Visible = false;
                        this.AllowProduceTimeTo.Visible = false;
                        #endregion AllowProduceTime Visible

                        #region Clear Hidden Values
                        this.ApproveTime.Value4DB = DBNull.Value;
                        this.ApproveTimeTo.Value4DB = DBNull.Value;
                        this.AllowProduceTime.Value4DB = DBNull.Value;
                        this.AllowProduceTimeTo.Value4DB = DBNull.Value;
                        #endregion Clear Hidden Values
                        break;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion

        #region CreateCriteriaProject
        /// <summary>
        /// Adds nothing to the base behaviour; projects are created exactly as the base class does.
        /// </summary>
        protected override void CreateCriteriaProject(DataView dvCSTProject, DataView dvCSTCriteria, DataView dvCSTResult, ref string strDefaultProjectName)
        {
            base.CreateCriteriaProject(dvCSTProject, dvCSTCriteria, dvCSTResult, ref strDefaultProjectName);
        }
        #endregion

        #region OnDisplaySelectedProjectCriteria
        /// <summary>
        /// 查询方法项选择事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnDisplaySelectedProjectCriteria(DisplaySelectedProjectCriteriaEventArgs e)
        {
            // The grid's "DoorParm_" rows are hidden or restored for the newly selected project
            // before the base handles the selection.
            this.DisplayControlGroup((string)(e.CriteriaProject));

            base.OnDisplaySelectedProjectCriteria(e);
        }
        #endregion

        #region IncludeBOMDoorParm_CheckedChanged
        /// <summary>
        /// 是否查询单头详细页控制组合件复选框改变事件
        /// </summary>
        private void IncludeBOMDoorParm_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Checking the box forces IncludeBillDetail on; unchecking it leaves
                // IncludeBillDetail as the user set it.
                if (this.IncludeBOMDoorParmEditor.Checked == true)
                {
                    if (this.IncludeBillDetail != null)
                    {
                        this.IncludeBillDetail.Checked = true;
                    }
                }
                // Re-applies hiding or restoring of "DoorParm_" rows to match the new checkbox
                // state.
                DisplayControlGroup("");

            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion

        #region PrepareCriteria

        /// <summary>
        /// 查询条件准备方法，把是否只显示本位币传给结果页
        /// </summary>
        /// <param name="strFieldsCriteria"></param>
        /// <param name="strGridCriteria"></param>
        public override void PrepareCriteria(out string strFieldsCriteria, out string strGridCriteria)
        {
            // The base builds both criteria strings first. The flag then maps any non-zero byte to
            // true, e.g. a Value4DB of 1 becomes true and 0 becomes false.
            base.PrepareCriteria(out strFieldsCriteria, out  strGridCriteria);
            if (this.IfOnlyShowBaseCurrencyEditor != null)
            {
                ((RPCurrentAccount_Result)((PresentationQuery)this.Presentation).AdapterResult).ApplyRowVisibility(this.BizObjID, Convert.ToByte(this.IfOnlyShowBaseCurrencyEditor.Value4DB) == 0 ? false : true);
            }
        }

        /// <summary>
        /// Works on the DataView bound to grdList. When the checkbox is clear, it copies
        /// "DoorParm_" rows into the cache and deletes them from the view. When the checkbox is
        /// set, it imports the cached rows not already shown back into the underlying table,
        /// empties the cache and re-sorts.
        /// </summary>
        private void DisplayControlGroup(string strSelectedCriteriaProjectName)
        {
            DataView dvQueryProjectGrid = null;
            int iCount = 0;
            int i = 0;
            DataRowView drv = null;
            DataTable CurbgTable = null; // 表格当前数据
            string strMappingName = null;

            // Fetched once with "as", so it stays null if the presentation's result adapter is
            // another type.
            if (this.CurrentAccountResult == null)
            {
                this.CurrentAccountResult = ((PresentationQuery)this.Presentation).AdapterResult as RPCurrentAccount_Result;
            }

            #region 是否包含控制组合件复选框
            // Without the checkbox editor the grid is left exactly as it is.
            if (this.IncludeBOMDoorParmEditor == null)
            {
                return;
            }

            if (!this.IncludeBOMDoorParmEditor.Checked)
            {
                #region 找出要隐藏的行，规则是"DoorParm_"开始的行
                // The cache is created from an empty clone on the first unchecked pass and kept
                // afterwards. A second unchecked pass in a row finds no "DoorParm_" rows left in
                // the view and leaves the cached rows as they are.
                if (this.dtHiddenDoorParmRows == null)
                {
                    // Clone copies only the columns, so cached rows can be imported with the same
                    // schema.
                    this.dtHiddenDoorParmRows = ((DataView)this.grdList.DataSource).Table.Clone();
                }
                dvQueryProjectGrid = (DataView)this.grdList.DataSource;
                iCount = dvQueryProjectGrid.Count;
                // iCount is read once and adjusted by hand below, because each delete shrinks the
                // view.
                for (i = 0; i < iCount; i++)
                {
                    drv = (DataRowView)dvQueryProjectGrid[i];
                    if (drv["MappingName"].ToString().StartsWith("DoorParm_"))
                    {
                        // The row is copied before the view deletes it, so the cached table keeps
                        // the detail columns for a later restore once the box is checked again.
                        // A name already cached (the rows came back, e.g. by the default order
                        // button) is not cached twice, so a restore never shows it twice.
                        if (this.dtHiddenDoorParmRows.Select("MappingName='" + drv["MappingName"].ToString().TrimEnd(new char[0]).Replace("'", "''") + "'").Length == 0)
                        {
                            this.dtHiddenDoorParmRows.ImportRow(drv.Row);
                        }
                        // After a delete the following rows move up one index, so i and iCount
                        // both step back. With rows [A, DoorParm_X, DoorParm_Y, B], deleting X at
                        // index 1 moves Y to index 1; i goes back to 0, and the loop increment
                        // brings it to 1 again, so Y is checked too.
                        dvQueryProjectGrid.Delete(i);
                        i--;
                        iCount--;
                    }
                }
                #endregion
            }
            else
            {
                #region 把隐藏的行重新加回表格
                // A snapshot of the rows the view currently shows, used to skip cached names that
                // are already visible; it is disposed in the finally block.
                CurbgTable = ((DataView)this.grdList.DataSource).ToTable();
                try
                {
                    if (this.dtHiddenDoorParmRows != null)
                    {
                        foreach (DataRow row in this.dtHiddenDoorParmRows.Rows)
                        {
                            // TrimEnd with an empty array trims trailing whitespace. Together with
                            // the doubled quotes in the filter, cached and shown names are
                            // compared the same way as in the hide pass.
                            strMappingName = row["MappingName"].ToString().TrimEnd(new char[0]);
                            if (CurbgTable.Select("MappingName='" + strMappingName.Replace("'", "''") + "'").Length != 0)
                            {
                                continue;
                            }
                            ((DataView)this.grdList.DataSource).Table.ImportRow(row);
                        }
                        // Emptying the cache lets the next unchecked pass refill it from the grid.
                        // The sort that follows puts visible rows first, ordered by ShowSeq, so
                        // restored rows appended at the end of the table fall back into place.
                        this.dtHiddenDoorParmRows.Clear();
                    }
                    ((DataView)this.grdList.DataSource).Sort = "Visible desc, ShowSeq asc";
                }
                finally
                {
                    // Runs even when an import or the sort throws, so the snapshot table is always
                    // released.
                    if (CurbgTable != null) CurbgTable.Dispose();
                }
                #endregion
            }
            #endregion
        }
        #endregion

		#endregion //Event
	}
}
