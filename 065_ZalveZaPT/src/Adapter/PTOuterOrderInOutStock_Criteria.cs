/*
 * Builds the filter for a stock query on outer orders, adding in-transit quantity conditions to
 * the base criteria. When editors are created, a checkbox is hooked so that it unlocks or locks a
 * threshold editor. PrepareCriteria adds this page's grid conditions after the base ones, then
 * resets the input sequence of the result adapter and reloads the right-hand result. Grid field
 * captions for stock-in item attributes are also relabelled.
 */
using System;
using System.Data;
using System.Globalization;

using ZalveZa.UIControl;
using ZalveZa.Adapter;
using ZalveZa.Helper;

using R=FastReport;
using RB=FastReport.Bars;
using DC=CYSAREX.DWPUB.Contants;
using ZalveZa.PageCommon;
using ZalveZa.PageCommon.Adapter;

namespace ZalveZa.PT.Adapter
{
    public partial class PTOuterOrderInOutStock_Criteria : ItemAttribQueryPage_Criteria
    {
        /*
        ** Private Data Member
        */   
        #region  

        private PTOuterOrderInOutStock_Result dataResult;
        internal PTOuterOrderInOutStockRight_Result dataRight;
        private TSCheckBox tcCheck;
        private ITSEditor itxtInTransitLessThan;

        #endregion        

        /*
        ** Protected Methods
        */   
        #region  

        #region Method
        protected override void OnEditorCreated()
        {
            base.OnEditorCreated();
            // Either editor may be missing from the page, so both are looked up softly and checked
            // for null wherever they are used.
            tcCheck = this.GetEditor("IsUsedInTransitLessThan") as TSCheckBox;
            itxtInTransitLessThan = (ITSEditor)this.GetEditor("InTransitLessThan");
            if (tcCheck != null)
            {
                tcCheck.CheckedChanged += new EventHandler(this.InTransitLessThanCheckedChanged);
            }
        }

        private void InTransitLessThanCheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (itxtInTransitLessThan != null)
                {
                    // The threshold can only be edited while the checkbox is ticked; unticking it
                    // locks the editor again.
                    itxtInTransitLessThan.ReadOnly = !tcCheck.Checked;
                }
            }
            catch (Exception ex)
            {
                // Errors are handled here rather than thrown back to the checkbox event.
                WinFunction.DealWithError(ex);
            }
        }

        public override void PrepareCriteria(out string strFieldsCriteria, out string strGridCriteria)
        {
            base.PrepareCriteria(out strFieldsCriteria, out strGridCriteria);
            if (this.dataResult == null)
                this.dataResult = this.Presentation.AdapterResult as PTOuterOrderInOutStock_Result;

            if (this.GetEditor("IsShowInTransitOnly") != null)
            {
                if (this.GetEditorValue("IsShowInTransitOnly").ToString() == "1")
                {
                    // Conditions are joined with " and " only when one already exists, so an empty
                    // criteria string never starts with a stray operator.
                    if (strGridCriteria != "")
                        strGridCriteria = strGridCriteria + " and ";
                    // A null in-transit quantity counts as zero, so such rows are filtered out.
                    strGridCriteria = strGridCriteria + "isnull(SndInTransitQty,0) > 0";
                }
            }

            if (this.tcCheck != null && this.itxtInTransitLessThan != null && this.tcCheck.Checked)
            {
                // An empty or unparsable threshold adds no condition. For example, "12.5 " trims
                // to "12.5" and appends "isnull(SndInTransitQty,0) <= 12.5".
                string strInTransitLessThan = this.itxtInTransitLessThan.Text.TrimEnd(new char[0]);
                decimal dInTransitLessThan;
                if (strInTransitLessThan != "" && decimal.TryParse(strInTransitLessThan, out dInTransitLessThan))
                {
                    if (strGridCriteria != "")
                        strGridCriteria = strGridCriteria + " and ";
                    // Invariant formatting keeps a dot as the decimal separator in the condition
                    // text under any UI culture.
                    strGridCriteria = strGridCriteria + "isnull(SndInTransitQty,0) <= " + dInTransitLessThan.ToString(CultureInfo.InvariantCulture);
                }
            }

            // This runs after the criteria are complete, so each new query starts its input
            // sequence again.
            dataResult.ResetInputSeq();
            if (dataRight != null)
            {
                dataRight.ReloadDataSource();
            }
        }

        protected override void PrepareGridCriteriaField(ref DataTable dtFieldList)
        {
            base.PrepareGridCriteriaField(ref dtFieldList);
            foreach (DataRow newRow in dtFieldList.Rows)
            {
                String strTemp = newRow["FieldName"].ToString().TrimEnd(new char[0]);
                if (strTemp.StartsWith("StockInItemAttrib"))
                {
                    // Removing the 7-character "StockIn" prefix turns, for example,
                    // "StockInItemAttrib1" into the dictionary key "ItemAttrib1".
                    ItemAttribConfig item = dDicAttribConfigList[strTemp.Substring(7)];
                    newRow["FieldCaption"] = "委外入库物料" + item.ItemAttribCaption;
                }
            }
        }

        #endregion
        #endregion
    }
}
