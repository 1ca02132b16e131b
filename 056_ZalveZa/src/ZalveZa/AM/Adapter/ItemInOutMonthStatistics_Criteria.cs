/*
 * Criteria panel for a monthly item in/out statistics query. It exposes four editors as boolean
 * options and refuses to prepare criteria unless at least one grouping option and one summary
 * option are chosen. OnEditorCreated looks the editors up by name, and until then every option
 * reads false.
 */
using System;
using ZalveZa.Adapter;
using ZalveZa.Helper;
using ZalveZa.UIControl;

namespace ZalveZa.AM.Adapter
{
    public partial class ItemInOutMonthStatistics_Criteria : AdapterCriteriaGrid
    {
        /// <summary>
        /// These hold the editors for GroupByProperty, GroupByItem, ShowItemArea and ShowItemQty,
        /// in that order, and are filled in OnEditorCreated.
        /// </summary>
        private ITSEditor llsItemProperty;
        private ITSEditor llsItemCategory;
        private ITSEditor llsItemInventory;
        private ITSEditor llsItemPriceVisible;

        public override void PrepareCriteria(out string strFieldsCriteria, out string strGridCriteria)
        {
            // On either failure the user sees a message, and an exception with an empty message is
            // thrown, so base.PrepareCriteria is never reached and no criteria strings are
            // produced.
            if (!GroupByProperty && !GroupByItem)
            {
                WinFunction.ShowNormalMessage("至少选择一项分组选项。");
                throw new Exception("");
            }

            if (!ShowItemArea && !ShowItemQty)
            {
                WinFunction.ShowNormalMessage("至少选择一项汇总选项。");
                throw new Exception("");
            }

            // This is reached only when both checks pass, and it fills the two output strings.
            base.PrepareCriteria(
                out strFieldsCriteria, out strGridCriteria);
        }

        protected override void OnEditorCreated()
        {
            base.OnEditorCreated();

            llsItemProperty = (ITSEditor)GetEditor("GroupByProperty");
            llsItemCategory = (ITSEditor)GetEditor("GroupByItem");
            llsItemInventory = (ITSEditor)GetEditor("ShowItemArea");
            llsItemPriceVisible = (ITSEditor)GetEditor("ShowItemQty");
        }

        /// <summary>
        /// 分组根据：货品属性
        /// </summary>
        public bool GroupByProperty
        {
            get
            {
                // The result is false when the editor is missing or holds DBNull; otherwise it is
                // the stored value converted to bool. The other three options read their editors
                // the same way.
                return llsItemProperty != null
                    && llsItemProperty.Value4DB != System.DBNull.Value
                    && Convert.ToBoolean(
                    llsItemProperty.Value4DB);
            }
        }

        /// <summary>
        /// 分组根据：货品
        /// </summary>
        public bool GroupByItem
        {
            get
            {
                return llsItemCategory != null
                    && llsItemCategory.Value4DB != System.DBNull.Value
                    && Convert.ToBoolean(
                    llsItemCategory.Value4DB);
            }
        }

        /// <summary>
        /// 显示面积
        /// </summary>
        public bool ShowItemArea
        {
            get
            {
                return llsItemInventory != null
                    && llsItemInventory.Value4DB != System.DBNull.Value
                    && Convert.ToBoolean(
                    llsItemInventory.Value4DB);
            }
        }

        /// <summary>
        /// 显示数量
        /// </summary>
        public bool ShowItemQty
        {
            get
            {
                return llsItemPriceVisible != null
                    && llsItemPriceVisible.Value4DB != System.DBNull.Value
                    && Convert.ToBoolean(
                    llsItemPriceVisible.Value4DB);
            }
        }
    }
}
