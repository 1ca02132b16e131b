/*
 * Sets up the criteria editors for a customer product sales ranking. After the editors are
 * created, it looks them up by key and hooks two events. The item-type prompt is limited to a
 * fixed set of constant values. Changing the statistics-date choice clears the caption of the
 * start-date editor and moves focus to it.
 */
using System;

using ZalveZa.Adapter;
using ZalveZa.UIControl;
using ZalveZa.Controls;
using ZalveZa.Helper;

namespace ZalveZa.AM.Adapter
{
    /// <summary>
    /// 功能：客户产品销量排名准则类
    /// 开发时间：2017-03-2
    /// </summary>
    public class SMMaterialSalesCustomerTotalSales_Criteria : AdapterCriteriaGrid
    {
        public SMMaterialSalesCustomerTotalSales_Criteria(ZalveZa.Adapter.AdapterCriteriaCreatorArgs e)
            : base(e)
        {
        }

        private ITSEditor itemTypeEditor;
        private ITSEditor billDateEditor;
        private ITSEditor billDateToEditor;
        private ITSEditor statisticsDateEditor;

        protected override void OnEditorCreated()
        {
            // Editors are looked up by key. Only the two editors that get event handlers are
            // null-checked, so a missing key for either of them just skips that hook.
            base.OnEditorCreated();

            //重点准则初始化
            billDateEditor = (ITSEditor)GetEditor("BillDate");
            billDateToEditor = (ITSEditor)GetEditor("BillDateTo");
            statisticsDateEditor = (ITSEditor)GetEditor("StatisticsDateBy4Material");
            if (statisticsDateEditor != null)
            {
                statisticsDateEditor.SelectedIndexChanged += new EventHandler(statisticsDateEditor_SelectedIndexChanged);
            }
            itemTypeEditor = (ITSEditor)GetEditor("ItemType");
            if (itemTypeEditor != null)
            {
                ((TSEditor)itemTypeEditor).PromptConstData += new PromptConstDataEventHandler(itemTypeEditor_PromptConstData);
            }
        }

        #region 控件事件
        void itemTypeEditor_PromptConstData(object sender, PromptConstDataArgs e)
        {
            try
            {
                // The prompt's constant list is filtered with a criteria expression, so only
                // entries whose ConstValue is 1, 2 or 3 are offered.
                e.CustomerCriteria = "ConstValue in (1,2,3)";
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }
        }
        void statisticsDateEditor_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // If the editor holds DBNull, the value defaults to 1, so an empty selection takes
                // the same branch as choosing 1.
                int statisticsType = 1;
                if (statisticsDateEditor.Value4DB != DBNull.Value)
                {
                    statisticsType = Convert.ToInt32(statisticsDateEditor.Value4DB);
                }
                // Values 1, 4 and 5 all set the start-date caption to an empty string and focus
                // that editor. Any other value, such as 2, changes nothing.
                switch (statisticsType)
                {
                    case 1:
                        {
                            billDateEditor.Caption = "";
                            billDateEditor.Focus();
                            break;
                        }
                    case 4:
                        {
                            billDateEditor.Caption = "";
                            billDateEditor.Focus();
                            break;
                        }
                    case 5:
                        {
                            billDateEditor.Caption = "";
                            billDateEditor.Focus();
                            break;
                        }
                }
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }
        }
        #endregion
    }
}
