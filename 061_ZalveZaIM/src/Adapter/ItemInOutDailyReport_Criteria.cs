/*
 * Builds and checks the query conditions for a stock receipt and issue daily report.
 * OnEditorCreated looks up the query-panel editors by field name, keeps them in fields and wires
 * their date-change and item-prompt handlers. PrepareCriteria must run after that: it reads the
 * checkboxes into flags, adds an approval filter to the grid criteria, switches grouping on or off
 * for attribute and batch rows in the criteria config table, and then calls ItemTypeAdd.
 * ItemTypeAdd packs the panel values into a one-row argument table, runs a service and keeps the
 * returned view. ValidateCriteria asks once per date change whether to go on when the previous
 * fiscal period is not closed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using ZalveZa.Controls;
using ZalveZa.UIControl;
using ZalveZa.Adapter;
using ZalveZa.Helper;
using CYSAREX.Data.Contants;

using ZalveZa.PageCommon.Adapter;

// 文件功能描述：存货收发日报表 Criteria

namespace ZalveZa.IM.Adapter
{
    public partial class ItemInOutDailyReport_Criteria : ItemAttribQueryPage_Criteria
    {
        public ItemInOutDailyReport_Criteria(ZalveZa.Adapter.AdapterCriteriaCreatorArgs e)
            : base(e)
        {
        }

        #region 属性
        /// <summary>
        /// Unlike ItemNCodeTo, this getter reads the editor without a null check, so it needs
        /// OnEditorCreated to have found an "ItemNCode" editor.
        /// </summary>
        internal string ItemNCodeFrom
        {
            get
            {
                return tseItemFrom.Value4DB.ToString();
            }
        }

        internal string ItemNCodeTo
        {
            get
            {
                if (tseItemTo != null)
                {
                    return tseItemTo.Value4DB.ToString();
                }
                // An empty string stands for a missing upper item bound, so callers always get a
                // string.
                return "";
            }
        }

        internal bool IMBookDivideAttribute
        {
            get
            {
                return tseIMBookDivideAttribute.Checked;
            }
        }

        internal bool IMBookDivideBatch
        {
            get
            {
                return tseIMBookDivideBatch.Checked;
            }
        }

        // 页面参数中的物料类型
        internal int CurrentItemType
        {
            get
            {
                // A non-zero nItemType acts as the cache; zero means "not yet read", so the page
                // parameter is parsed again on later calls.
                if (nItemType != 0)
                {
                    return nItemType;
                }

                if (pageParms.ContainsKey("ItemType") && !String.IsNullOrEmpty(pageParms["ItemType"]))
                {
                    // If the text is not an integer, TryParse sets nItemType to 0, so the property
                    // returns 0 and tries again on the next call.
                    int.TryParse(pageParms["ItemType"], out nItemType);
                }
                return nItemType;
            }
        }

        private Dictionary<string, string> pageParms
        {
            get
            {
                // The cast assumes the base page stores its parameters as a string dictionary; any
                // other type throws InvalidCastException here.
                return (Dictionary<string, string>)this.PageParms;
            }
        }
        #endregion

        #region 重载方法
        // 虚方法重载 - 查询框 Editor 创建后
        protected override void OnEditorCreated()
        {
            // The base call has to come first because GetEditor below looks up the editors that
            // the base creates.
            base.OnEditorCreated();

            tseStartDate = (ZalveZa.UIControl.ITSEditor)this.GetEditor("BillDate");
            tseEndDate = (ZalveZa.UIControl.ITSEditor)this.GetEditor("BillDateTo");
            // The end-date editor's caption is cleared so that it sits beside the start date as
            // the second half of one date range.
            tseEndDate.Caption = "";
            tseItemFrom = (ZalveZa.UIControl.ITSEditor)this.GetEditor("ItemNCode");
            tseItemTo = (ZalveZa.UIControl.ITSEditor)this.GetEditor("ItemNCodeTo");
            tsWarehouseNCode = (ZalveZa.UIControl.ITSEditor)this.GetEditor("WarehouseNCodeID");
            // The editor for "MaterialItemNCodeName" is kept in tsePrintDate, and ItemTypeAdd
            // sends its value as ItemNCodeName.
            tsePrintDate = (ZalveZa.UIControl.ITSEditor)this.GetEditor("MaterialItemNCodeName");
            tseIMBookDivideAttribute = (ZalveZa.UIControl.ITSEditor)this.GetEditor("IMBookDivideAttribute");
            tseIMBookDivideBatch = (ZalveZa.UIControl.ITSEditor)this.GetEditor("IMBookDivideBatch");
            tseIsDisplayStock = (ZalveZa.UIControl.ITSEditor)this.GetEditor("IsDisplayStock");
            tsIsDisplayStndPureQty = (ZalveZa.UIControl.ITSEditor)this.GetEditor("IsDisplaySndPureQty");
            tseContainUnApprove = (ZalveZa.UIControl.ITSEditor)this.GetEditor("ContainUnApprove");

            // Editing either date resets b_CheckOut, so the period-closing check in
            // ValidateCriteria runs again for the new range.
            if (tseStartDate != null)
            {
                ((ZalveZa.UIControl.ITSEditor)tseStartDate).ValueChangedByEdit += new EventHandler(tseStartDate_ValueChangedByEdit);
            }

            if (tseEndDate != null)
            {
                ((ZalveZa.UIControl.ITSEditor)tseEndDate).ValueChangedByEdit += new EventHandler(tseEndDate_ValueChangedByEdit);
            }

            if (tseItemFrom != null)
            {
                // With no ItemType page parameter, both item editors are pointed at prompt object
                // 20051 and use ItemNCode as their text and code column; when the parameter
                // exists, the editors keep the prompt settings they already had.
                if (!pageParms.ContainsKey("ItemType"))
                {
                    ((TSEditor)tseItemFrom).PromptBizObjID = 20051;
                    ((TSEditor)tseItemFrom).TextColumnName = "ItemNCode";
                    ((TSEditor)tseItemFrom).CodeColumnName = "ItemNCode";
                }
                ((TSEditor)tseItemFrom).PromptBizObjCreated += new ZalveZa.Controls.PromptBizObjCreatedEventHandler(TseItemFrom_PromptBizObjCreated);
                ((TSEditor)tseItemFrom).PromptParmsNeed += new ZalveZa.Controls.PromptParmsNeedEventHandler(tseItemTo_PromptParmsNeed);
            }

            // The "to" editor gets the same prompt setup and the same two handlers as the "from"
            // editor, so both bounds are filtered the same way.
            if (tseItemTo != null)
            {
                if (!pageParms.ContainsKey("ItemType"))
                {
                    ((TSEditor)tseItemTo).PromptBizObjID = 20051;
                    ((TSEditor)tseItemTo).TextColumnName = "ItemNCode";
                    ((TSEditor)tseItemTo).CodeColumnName = "ItemNCode";
                }
                ((TSEditor)tseItemTo).PromptBizObjCreated += new ZalveZa.Controls.PromptBizObjCreatedEventHandler(TseItemFrom_PromptBizObjCreated);
                ((TSEditor)tseItemTo).PromptParmsNeed += new ZalveZa.Controls.PromptParmsNeedEventHandler(tseItemTo_PromptParmsNeed);
            }
        }

        /// <summary>
        /// Wired to both item editors. When the page has a non-empty ItemType, it copies that value
        /// into the prompt's own parameters. Otherwise it sets CustomerCriteria to item types 1, 2
        /// and 3, replacing any value that was there before.
        /// </summary>
        private void tseItemTo_PromptParmsNeed(object sender, ZalveZa.Controls.PromptParmsNeedArgs e)
        {
            try
            {
                if (pageParms.ContainsKey("ItemType") && pageParms["ItemType"] != "")
                {
                    if (!e.PageParms.ContainsKey("ItemType"))
                    {
                        e.PageParms.Add("ItemType", pageParms["ItemType"]);
                    }
                    else
                    {
                        e.PageParms["ItemType"] = pageParms["ItemType"];
                    }
                }
                else
                {
                    // An ItemType key that is present but empty ends up here too, so it is treated
                    // the same as having no key.
                    string ItemCriteria = "ItemType in (1,2,3)";

                    if (!e.PageParms.ContainsKey("CustomerCriteria"))
                    {
                        e.PageParms.Add("CustomerCriteria", ItemCriteria);
                    }
                    else
                    {
                        e.PageParms["CustomerCriteria"] = ItemCriteria;
                    }
                }
            }

            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Must run after OnEditorCreated, since it casts and reads the checkbox editors with no
        /// null checks.
        /// </summary>
        public override void PrepareCriteria(out string strFieldsCriteria, out string strGridCriteria)
        {
            // 设置查询条件的缺省值
            DataView dv;
            // 上查询框
            base.PrepareCriteria(out strFieldsCriteria, out strGridCriteria);

            bIMBookDivideAttribute = ((ZalveZa.UIControl.ITSEditor)tseIMBookDivideAttribute).Checked;
            bIMBookDivideBatch = ((ZalveZa.UIControl.ITSEditor)tseIMBookDivideBatch).Checked;
            bIsDisplayStndPureQty = ((ZalveZa.UIControl.ITSEditor)tsIsDisplayStndPureQty).Checked;
            bIsDisplayStock = ((ZalveZa.UIControl.ITSEditor)tseIsDisplayStock).Checked;
            // TrimEnd with an empty char array trims trailing whitespace. The stored date strings
            // are not read anywhere else in this class.
            strStartDate = tseStartDate.Text.TrimEnd(new char[] { });
            strEndDate = tseEndDate.Text.TrimEnd(new char[] { });

            #region 表格显示的条件值
            // 下查询框
            dv = (DataView)CriteriaConfigTable.DefaultView;

            // The approval flag is stored in a field before ItemTypeAdd runs, because ItemTypeAdd
            // sends bContainUnApprove rather than reading the editor again.
            bContainUnApprove = ((ZalveZa.UIControl.ITSEditor)tseContainUnApprove).Checked;
            // When unapproved bills are excluded, only rows with IsTakeEffect not equal to zero
            // pass. The clause is joined to any existing grid criteria with "and".
            if (bContainUnApprove == false)
            {
                if (strGridCriteria != "")
                    strGridCriteria += "and ";
                strGridCriteria += " IsTakeEffect <> 0 ";
            }

            // 按属性分组：ItemAttrib1 ~ ItemAttrib6
            string[] attribFields = { "ItemAttrib1", "ItemAttrib2", "ItemAttrib3", "ItemAttrib4", "ItemAttrib5", "ItemAttrib6" };
            // Each attribute field that has exactly one config row for object 423 is switched on
            // or off for grouping. When on, its default group order is 40 + i*2, so ItemAttrib1
            // gets 40, ItemAttrib3 gets 44 and ItemAttrib6 gets 50. A field with zero rows, or
            // with more than one, is left unchanged.
            for (int i = 0; i < attribFields.Length; i++)
            {
                dv.RowFilter = "BizObjID = 423 And FieldName = '" + attribFields[i] + "'";
                if (dv.Count == 1)
                {
                    if (bIMBookDivideAttribute)
                    {
                        dv[0]["AggregateForGroup"] = 1;
                        dv[0]["AggregateGroupDftSeq"] = 40 + i * 2;
                    }
                    else
                    {
                        dv[0]["AggregateForGroup"] = 0;
                        // Turning grouping off also clears the sequence to DBNull, so no stale
                        // order is left on the row.
                        dv[0]["AggregateGroupDftSeq"] = DBNull.Value;
                    }
                }
            }

            // 按批次分组
            dv.RowFilter = "BizObjID = 423 And FieldName = 'ItemBatch'";
            if (dv.Count == 1)
            {
                if (bIMBookDivideBatch)
                {
                    dv[0]["AggregateForGroup"] = 1;
                    // The batch is given order 70, after the last attribute slot (50), so when
                    // both options are on the attribute groups come before the batch.
                    dv[0]["AggregateGroupDftSeq"] = 70;
                }
                else
                {
                    dv[0]["AggregateForGroup"] = 0;
                    dv[0]["AggregateGroupDftSeq"] = DBNull.Value;
                }
            }

            // The filter is cleared so that later readers of the shared default view see every
            // row. AcceptChanges then commits the edited grouping values into the table.
            dv.RowFilter = "";
            dv.Table.AcceptChanges();

            #endregion

            // Runs the service with the values that were just gathered; it relies on
            // bContainUnApprove being set above.
            ItemTypeAdd();
        }

        public override void ValidateCriteria(out bool passValidation)
        {
            base.ValidateCriteria(out passValidation);

            // The period-closing check is skipped when the base validation has already failed.
            if (!passValidation)
            {
                return;
            }

            #region 检查上一会计期间是否已结账
            // b_CheckOut is set to true before the lookup, so the question is asked at most once
            // until a date edit resets the flag. If the user answers No and validates again
            // without changing a date, this block is skipped and validation passes.
            if (!b_CheckOut)
            {
                b_CheckOut = true;

                if (IsPrevPeriodCheckedOut())
                {
                    return;
                }

                // The month before the start date is the period that must be closed; the prompt
                // shows it as a year-and-month text.
                DateTime tempBillDate = Convert.ToDateTime(tseStartDate.Text);
                tempBillDate = tempBillDate.AddMonths(-1);
                string date = tempBillDate.ToString("yyyy年MM月");

                var confirm = WinFunction.ShowConfirmMessage("会计期间[" + date + "]未结帐，将会影响库存余额的准确性！是否继续？");
                if (confirm == DialogResult.No)
                {
                    passValidation = false;
                }
            }
            #endregion
        }
        #endregion

        // 上一会计期间库存是否已结账
        private bool IsPrevPeriodCheckedOut()
        {
            // Assumes the start-date text can be parsed as a date; Convert.ToDateTime throws if it
            // cannot.
            DateTime tempBillDate = Convert.ToDateTime(tseStartDate.Text);
            tempBillDate = tempBillDate.AddMonths(-1);

            string year, month;
            // For a start date in January, AddMonths(-1) gives December of the year before, so
            // year is the earlier year and month is "12".
            year = tempBillDate.ToString("yyyy");
            month = tempBillDate.ToString("MM");
            int recordCount = 0;
            CYSAREX.Data.Contants.enDataProxyError errorProxy = default(CYSAREX.Data.Contants.enDataProxyError);
            string errorMsg = "";

            // Asks query object 32100 for the matching fiscal-year and period row whose
            // PeriodStatusIM is non-zero; any returned row counts as closed.
            DataView dvReturn = ZalveZa.Data.WSSynCaller.GetOnePage(false, 32100, "FiscalYear = " + year + " and FiscalPeriod=" + month + " and PeriodStatusIM<>0", ref recordCount, ref errorProxy, ref errorMsg);

            WinFunction.ParseDBReturn(recordCount, errorProxy, errorMsg);

            return dvReturn.Count > 0;
        }

        /// <summary>
        /// The argument table is named "IN" and holds a single row. Columns that are not filled
        /// (the item bounds when an editor is missing, ItemType without a page value, the warehouse
        /// and the name) keep their default value in the new row.
        /// </summary>
        private void ItemTypeAdd()
        {
            // 服务参数表
            DataTable tbServiceArgument = new DataTable("IN");
            DataRow drNewServiceArgument;

            tbServiceArgument.Columns.Add("SessionID", typeof(long));
            tbServiceArgument.Columns.Add("LoginName", typeof(string));
            tbServiceArgument.Columns.Add("StartDate", typeof(DateTime));
            tbServiceArgument.Columns.Add("ItemNCodeFrom", typeof(string));
            tbServiceArgument.Columns.Add("ItemNCodeTo", typeof(string));
            tbServiceArgument.Columns.Add("IMBookDivideAttribute", typeof(bool));
            tbServiceArgument.Columns.Add("IMBookDivideBatch", typeof(bool));
            tbServiceArgument.Columns.Add("ItemType", typeof(int));
            tbServiceArgument.Columns.Add("ContainUnApprove", typeof(bool));
            tbServiceArgument.Columns.Add("WarehouseNCodeID", typeof(long));
            tbServiceArgument.Columns.Add("ItemNCodeName", typeof(string));

            drNewServiceArgument = tbServiceArgument.NewRow();

            drNewServiceArgument["SessionID"] = ZalveZa.AppConfig.Settings.SessionID;
            drNewServiceArgument["LoginName"] = ZalveZa.AppConfig.Settings.LoginName;
            drNewServiceArgument["StartDate"] = tseStartDate.Value4DB;

            if (tseItemFrom != null)
            {
                drNewServiceArgument["ItemNCodeFrom"] = tseItemFrom.Text.TrimEnd(new char[] { });
            }

            if (tseItemTo != null)
            {
                drNewServiceArgument["ItemNCodeTo"] = tseItemTo.Text.TrimEnd(new char[] { });
            }

            drNewServiceArgument["IMBookDivideAttribute"] = tseIMBookDivideAttribute.Checked;
            drNewServiceArgument["IMBookDivideBatch"] = tseIMBookDivideBatch.Checked;

            // 添加ItemType
            if (pageParms.ContainsKey("ItemType") && pageParms["ItemType"] != "")
            {
                // ItemType is set only for a non-empty page parameter. CurrentItemType can still
                // be 0 here if that parameter is not a number.
                drNewServiceArgument["ItemType"] = CurrentItemType;
            }

            drNewServiceArgument["ContainUnApprove"] = bContainUnApprove;

            if (tsWarehouseNCode != null)
            {
                drNewServiceArgument["WarehouseNCodeID"] = tsWarehouseNCode.Value4DB;
            }

            if (tsePrintDate != null)
            {
                drNewServiceArgument["ItemNCodeName"] = tsePrintDate.Value4DB;
            }

            tbServiceArgument.Rows.Add(drNewServiceArgument);
            // AcceptChanges marks the new row as unchanged before the table is passed to the
            // service.
            tbServiceArgument.AcceptChanges();

            int returnCode = 0;
            CYSAREX.Data.Contants.enDataProxyError errorProxy = default(CYSAREX.Data.Contants.enDataProxyError);
            string errorMsg = "";
            int returnValue = 0;
            DataView dvResult = null;
            DataSet dsResult = null;

            // Runs service 42300 with the argument table. The reported errors go to ParseDBReturn
            // first, and then any non-zero code, error value or message also shows an error box.
            DataView dv = ZalveZa.Data.WSSynCaller.Execute(42300, tbServiceArgument, "", ref dvResult, ref dsResult, ref returnCode, ref errorProxy, ref errorMsg, ref returnValue);
            WinFunction.ParseDBReturn(returnCode, errorProxy, errorMsg);
            if (returnCode != 0 || errorProxy != default(CYSAREX.Data.Contants.enDataProxyError) || errorMsg != "")
            {
                WinFunction.ShowErrorMessage(errorMsg);
                // On error, dtServiceArgument keeps its previous value, which is null if no
                // earlier run succeeded.
                return;
            }

            dtServiceArgument = dv;
        }

        #region 编辑件事件响应
        private void tseStartDate_ValueChangedByEdit(object sender, EventArgs e)
        {
            try
            {
                // Setting the flag back to false makes the next ValidateCriteria check the
                // previous period again.
                this.b_CheckOut = false;
            }

            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void tseEndDate_ValueChangedByEdit(object sender, EventArgs e)
        {
            try
            {
                this.b_CheckOut = false;
            }

            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Wired to both item editors. With a non-empty page ItemType, it replaces the prompt
        /// criteria with that type. With no ItemType key, it appends the item types 1, 2 and 3 to
        /// any existing criteria. A key with an empty value leaves the criteria as they are.
        /// </summary>
        private void TseItemFrom_PromptBizObjCreated(object sender, ZalveZa.Controls.PromptBizObjCreatedArgs e)
        {
            try
            {
                if (pageParms.ContainsKey("ItemType"))
                {
                    if (pageParms["ItemType"] != "")
                    {
                        e.CriteriaCustomer = "ItemType=" + CurrentItemType;
                    }
                }
                else
                {
                    if (e.CriteriaCustomer != "")
                    {
                        e.CriteriaCustomer = e.CriteriaCustomer + " and ";
                    }
                    e.CriteriaCustomer = e.CriteriaCustomer + "ItemType in (1,2,3)";
                }
            }

            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion

        #region 成员变量
        private ZalveZa.UIControl.ITSEditor tsIsDisplayStndPureQty, tsWarehouseNCode;
        private ZalveZa.UIControl.ITSEditor tseStartDate, tseEndDate;
        private ZalveZa.UIControl.ITSEditor tseItemFrom, tseItemTo, tsePrintDate;
        private ZalveZa.UIControl.ITSEditor tseIMBookDivideAttribute, tseIMBookDivideBatch, tseContainUnApprove, tseIsDisplayStock;
        private bool bIMBookDivideAttribute, bIMBookDivideBatch, bContainUnApprove, bIsDisplayStock, bIsDisplayStndPureQty;
        private string strStartDate, strEndDate;
        /// <summary>
        /// Becomes true once the period check has run for the current dates, and goes back to false
        /// on each date edit.
        /// </summary>
        private bool b_CheckOut = false;
        private int nItemType = 0;

        /// <summary>
        /// Holds the view returned by the last successful ItemTypeAdd run.
        /// </summary>
        DataView dtServiceArgument = null;

        #endregion
    }
}
