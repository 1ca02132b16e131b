/*
 * Runs the item query for a selection screen and returns the rows the user picks to the caller.
 * The query keeps only items that are not forbidden and that match one item type and one or more
 * material series. For business objects 20014, 20015 and 20016 it also requires a nonzero balance
 * when filterByBalance is true. ItemType and the material series setters need to be set before a
 * query runs. CustomAction caches the result part on its first call and maps two buttons to
 * PickBackMultiRecord, which strips summary rows, passes the selection back to the caller and
 * refreshes the query.
 */
using System;
using System.Data;

using ZalveZa.Presentation;
using ZalveZa.SM.Adapter;

namespace ZalveZa.SM.Presentation
{
    public partial class MMItemCompany_Query : PresentationQuery
    {
        public MMItemCompany_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
        private long meterialSeriesNCodeID;
        private string meterialSeriesNCodeIDs;
        private int itemType;
        private MMItemCompany_Result itemCompanyResult;

        public long MeterialSeriesNCodeID
        {
            set { meterialSeriesNCodeID = value; }
        }

        public string MeterialSeriesNCodeIDs
        {
           set { meterialSeriesNCodeIDs = value; }
           get
           {
               if (!string.IsNullOrEmpty(meterialSeriesNCodeIDs))
               {
                   return meterialSeriesNCodeIDs;
               }
               // With no ID list set, this falls back to the single ID; if that was never set
               // either, the long defaults to 0 and the condition becomes "in (0)".
               return meterialSeriesNCodeID.ToString();
           }
        }

        public int ItemType
        {
            set { itemType = value; }
        }

        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            string criteria = "";
            string gridCriteria = "";
            int toPageIndex = 0;
            bool toFirstPage = false;
            bool toLastPage = false;

            //查询条件
            criteria = e.FieldsCriteria;

            //冻结栏位查询条件
            gridCriteria = e.GridCriteria;

            //显示第几页
            toPageIndex = e.ToPageIndex;
            //显示首页标志
            toFirstPage = e.ToFirstPage;
            //显示末页标志
            toLastPage = e.ToLastPage;

            string bizObjID = "";
            if (PageParms.ContainsKey("_BizObjID"))
            {
                bizObjID = PageParms["_BizObjID"];
            }

            // The joining " and " is added only when there are incoming criteria, because a
            // condition is always appended below.
            if (criteria != "")
            {
                criteria += " and ";
            }

            // Objects 20014 and 20015 check SndPureQtyBal while 20016 checks PureQtyBal. For
            // example, itemType 2 and IDs "11,12" add "ItemType=2 and MeterialSeriesNCodeID in
            // (11,12)".
            if ((bizObjID == "20014" || bizObjID == "20015") && filterByBalance)
            {
                criteria += String.Format(" NCodeForbidden = 0 and SndPureQtyBal <> 0 and ItemType={0} and MeterialSeriesNCodeID in ({1})", itemType, MeterialSeriesNCodeIDs);
            }
            else if (bizObjID == "20016" && filterByBalance)
            {
                criteria += String.Format(" NCodeForbidden = 0 and PureQtyBal <> 0 and ItemType={0} and MeterialSeriesNCodeID in ({1}) ", itemType, MeterialSeriesNCodeIDs);
            }
            else
            {
                criteria += String.Format("  NCodeForbidden = 0 and ItemType={0} and MeterialSeriesNCodeID in ({1}) ", itemType, MeterialSeriesNCodeIDs);
            }

            // CustomCriteria goes into the grid criteria, joined with " and " only if grid
            // criteria already exist. A value of only whitespace is ignored.
            if (this.PageParms.ContainsKey("CustomCriteria") && this.PageParms["CustomCriteria"].Trim() != "")
            {
                gridCriteria += ((gridCriteria == "") ? "" : " and ") + this.PageParms["CustomCriteria"];
            }

            // New args carry the rebuilt criteria together with the paging values copied from e.
            base.OnPerformQuery(new PerformQueryEventArgs(criteria, gridCriteria, toPageIndex, toFirstPage, toLastPage));
        }

        protected override void CustomAction(string strAction)
        {
            // The base handler runs first, and the result part is cached after it on the first
            // custom action.
            base.CustomAction(strAction);

            if (itemCompanyResult == null)
            {
                itemCompanyResult = AdapterResult as MMItemCompany_Result;
            }

            // The "continue" button keeps the page open (false), and the other button closes it
            // (true).
            if (strAction == "btnPickBackCheckAndContinue")
            {
                PickBackMultiRecord(false);
            }
            else if (strAction == "btnPickBackCheck")
            {
                PickBackMultiRecord(true);
            }
        }

        /// <summary>
        /// 取回多行
        /// </summary>
        /// <param name="bClosePage"></param>
        public void PickBackMultiRecord(bool bClosePage)
        {
            // This relies on itemCompanyResult, which is cached in CustomAction.
            DataTable dtData = itemCompanyResult.GetSelectedRowWithIndex();
            if (dtData == null || dtData.Rows.Count == 0)
            {
                ZalveZa.Helper.WinFunction.ShowNormalMessage("请选择需要取回的行。");
                return;
            }

            // The copy is used when there is no aggregate column to filter on.
            DataTable dtData_Result = dtData.Copy();

            bool bTemp = false;
            if (dtData_Result.Columns.Contains(ZalveZa.Helper.WinFunction.AggregateRowTypeFieldName))
            {
                bTemp = true;
            }

            //删除汇总行
            if (bTemp)
            {
                // The filter keeps rows whose aggregate type is null or 0, which drops summary
                // rows.
                DataView dv = dtData.DefaultView;
                dv.RowFilter = string.Format(" {0} is null or {0} = 0 ", ZalveZa.Helper.WinFunction.AggregateRowTypeFieldName);
                dtData_Result = dv.ToTable();
            }

            // This check is repeated because every selected row may have been a summary row.
            if (dtData_Result.Rows.Count == 0)
            {
                ZalveZa.Helper.WinFunction.ShowNormalMessage("请选择需要取回的行。");
                return;
            }

            // The first row is always passed. The table is passed only when there are two or more
            // rows, so a single selection sends null for it.
            UIControl.PromptReturnArgs args = new UIControl.PromptReturnArgs(dtData_Result.Rows[0], dtData_Result.Rows.Count == 1 ? null : dtData_Result);
            args.ClosePage = bClosePage;
            this.OnUIPromptReturn(args);
            this.PerformQuery4Refresh();
            return;
        }
    }
}
