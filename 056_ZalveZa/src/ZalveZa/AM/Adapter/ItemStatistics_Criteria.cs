/*
 * Drives the item statistics criteria panel. It looks up its named editors, exposes the grouping
 * and summary choices as booleans, and checks those choices before the criteria strings are built.
 * Until OnEditorCreated has run, every editor field is null, so each property reads false and the
 * date-mode handler is not attached. Changing the statistics date mode relabels the bill date
 * editor and moves focus to it. PrepareCriteria stops unless at least one grouping option and one
 * summary option are chosen, except for business object 20049.
 */
using System;
using System.Windows.Forms;

using ZalveZa.Adapter;
using ZalveZa.Helper;
using ZalveZa.Presentation;
using ZalveZa.UIControl;

namespace ZalveZa.AM.Adapter
{
    public partial class ItemStatistics_Criteria : AdapterCriteriaGrid
    {
        #region 字段

        /// <summary>
        /// Each field holds the editor looked up by name in OnEditorCreated. The properties below
        /// treat a null field as an unchecked option.
        /// </summary>
        private ITSEditor cboBillDate;
        private ITSEditor cboBillDateTo;
        private ITSEditor cboDate;
        private ITSEditor cboGroupByRegion;
        private ITSEditor cboGroupByProperty;
        private ITSEditor cboGroupByItem;
        private ITSEditor cboGroupByItemColor;
        private ITSEditor cboShowItemArea;
        private ITSEditor cboShowItemQty;
        private ITSEditor cboShowItemAmount;

        #endregion

        #region 界面制作

        protected override void OnEditorCreated()
        {
            base.OnEditorCreated();
            cboGroupByProperty = (ITSEditor)this.GetEditor("GroupByProperty");
            cboGroupByRegion = (ITSEditor)this.GetEditor("GroupByRegion");
            cboGroupByItem = (ITSEditor)this.GetEditor("GroupByItem");
            cboGroupByItemColor = (ITSEditor)this.GetEditor("GroupByItemColor");
            cboShowItemArea = (ITSEditor)this.GetEditor("ShowItemArea");
            cboShowItemQty = (ITSEditor)this.GetEditor("ShowItemQty");
            cboShowItemAmount = (ITSEditor)this.GetEditor("ShowItemAmount");
            cboBillDate = (ITSEditor)this.GetEditor("BillDate");
            cboBillDateTo = (ITSEditor)this.GetEditor("BillDateTo");
            cboDate = (ITSEditor)this.GetEditor("StatisticsDateBy4Item");
            // Only the date-mode editor gets an event handler, and only when that editor is found.
            if (cboDate != null)
            {
                cboDate.SelectedIndexChanged += new EventHandler(cboDate_SelectedIndexChanged);
            }
        }

        private void cboDate_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // An empty selection is ignored and the caption stays as it was. Otherwise the
                // selected value is converted to an integer mode.
                if (cboDate.Value4DB != System.DBNull.Value)
                {
                    switch (Convert.ToInt32(cboDate.Value4DB))
                    {
                        case 1:
                            // Modes 1 and 4 through 8 clear the caption, while modes 2 and 3 each
                            // set a caption of their own. A value outside 1 to 8 changes nothing,
                            // and every handled mode then focuses the bill date editor.
                            cboBillDate.Caption = "";
                            cboBillDate.Focus();
                            break;
                        case 2:
                            cboBillDate.Caption = "开始";
                            cboBillDate.Focus();
                            break;
                        case 3:
                            cboBillDate.Caption = "截至";
                            cboBillDate.Focus();
                            break;
                        case 4:
                            cboBillDate.Caption = "";
                            cboBillDate.Focus();
                            break;
                        case 5:
                            cboBillDate.Caption = "";
                            cboBillDate.Focus();
                            break;
                        case 6:
                            cboBillDate.Caption = "";
                            cboBillDate.Focus();
                            break;
                        case 7:
                            cboBillDate.Caption = "";
                            cboBillDate.Focus();
                            break;
                        case 8:
                            cboBillDate.Caption = "";
                            cboBillDate.Focus();
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from the conversion or from the editors goes to the shared error
                // handler instead of escaping the event.
                WinFunction.DealWithError(ex);
            }
        }
        #endregion

        #region 业务逻辑

        /// <summary>
        /// Each of these flags is true only when its editor exists, holds a value, and that value
        /// converts to true. A missing editor or DBNull reads as false; for example, an unset
        /// GroupByRegion counts as not grouping.
        /// </summary>
        public bool GroupByRegion
        {
            get { return (this.cboGroupByRegion != null && this.cboGroupByRegion.Value4DB != System.DBNull.Value && Convert.ToBoolean(this.cboGroupByRegion.Value4DB)); }
        }

        public bool GroupByProperty
        {
            get { return (this.cboGroupByProperty != null && this.cboGroupByProperty.Value4DB != System.DBNull.Value && Convert.ToBoolean(this.cboGroupByProperty.Value4DB)); }
        }

        public bool GroupByItem
        {
            get { return (this.cboGroupByItem != null && this.cboGroupByItem.Value4DB != System.DBNull.Value && Convert.ToBoolean(this.cboGroupByItem.Value4DB)); }
        }

        public bool GroupByItemColor
        {
            get { return (this.cboGroupByItemColor != null && this.cboGroupByItemColor.Value4DB != System.DBNull.Value && Convert.ToBoolean(this.cboGroupByItemColor.Value4DB)); }
        }

        public bool ShowItemArea
        {
            get { return (this.cboShowItemArea != null && this.cboShowItemArea.Value4DB != System.DBNull.Value && Convert.ToBoolean(this.cboShowItemArea.Value4DB)); }
        }

        public bool ShowItemQty
        {
            get { return (this.cboShowItemQty != null && this.cboShowItemQty.Value4DB != System.DBNull.Value && Convert.ToBoolean(this.cboShowItemQty.Value4DB)); }
        }

        public bool ShowItemAmount
        {
            get { return (this.cboShowItemAmount != null && this.cboShowItemAmount.Value4DB != System.DBNull.Value && Convert.ToBoolean(this.cboShowItemAmount.Value4DB)); }
        }

        public override void PrepareCriteria(out string strFieldsCriteria, out string strGridCriteria)
        {
            // Business object 20049 skips both checks and goes straight to building the criteria.
            if (this.BizObjID != 20049)
            {
                // 至少选择一项分组选项。
                if ((GroupByProperty == false) && (GroupByRegion == false) &&
                    (GroupByItem == false) && (GroupByItemColor == false))
                {
                    WinFunction.ShowNormalMessage(@"至少选择一项分组选项。");

                    // The exception with an empty message stops PrepareCriteria after the message
                    // is shown, so the base method never builds criteria from an invalid choice.
                    throw new Exception("");
                }
                // 至少选择一项汇总选项。
                if (ShowItemArea == false && ShowItemQty == false && ShowItemAmount == false)
                {
                    WinFunction.ShowNormalMessage(@"至少选择一项汇总选项。");

                    throw new Exception("");
                }
            }

            // This is reached only when the checks pass or are skipped, and the base method fills
            // both output strings.
            base.PrepareCriteria(out strFieldsCriteria, out strGridCriteria);
        }
        #endregion
    }
}
