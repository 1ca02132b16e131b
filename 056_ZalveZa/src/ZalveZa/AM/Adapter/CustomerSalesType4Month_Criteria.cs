/*
 * Holds the query-criteria editors of a customer sales-type report and relabels the start-date
 * editor when the statistics interval type changes. OnEditorCreated looks up six editors by field
 * name into fields and wires the interval editor's SelectedIndexChanged event to a handler. That
 * handler reads the editor's database value, then sets the BillDate caption and moves focus to it.
 * A separate handler narrows a constant-data prompt to two values. Errors in either handler go to
 * WinFunction.DealWithError instead of propagating.
 */
using System;
using ZalveZa.Adapter;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.PageCommon;
using ZalveZa.UIControl;
using PE = ZalveZa.PageCommon.PageCommonHelper;

namespace ZalveZa.AM.Adapter
{
    public partial class CustomerSalesType4Month_Criteria : AdapterCriteriaGrid
    {
        /// <summary>
        /// These references are filled only in OnEditorCreated, and each cast there requires the
        /// returned editor to implement ITSEditor.
        /// </summary>
        private ITSEditor tsStatisticsDateBy;
        private ITSEditor tsMarkUserNCodeID;
        private ITSEditor tsBillDate;
        private ITSEditor tsBillDateTo;
        private ITSEditor tsCustomerNCodeID;
        private ITSEditor tsRegionNCodeID;

        /// <summary>
        /// 初始化方法
        /// </summary>
        protected override void OnEditorCreated()
        {
            base.OnEditorCreated();//基类实现
            tsCustomerNCodeID = (ITSEditor)base.GetEditor("CustomerNCodeID");
            tsRegionNCodeID = (ITSEditor)base.GetEditor("RegionNCodeID");
            tsStatisticsDateBy = (ITSEditor)base.GetEditor("StatisticsDateBy");
            tsBillDate = (ITSEditor)base.GetEditor("BillDate");
            tsBillDateTo = (ITSEditor)base.GetEditor("BillDateTo");
            tsMarkUserNCodeID = (ITSEditor)base.GetEditor("MarkUserNCodeID");

            //统计区间类型
            if (tsStatisticsDateBy != null)
            {
                // Only this editor is checked for null; the other lookups are stored exactly as
                // returned.
                tsStatisticsDateBy.SelectedIndexChanged += new EventHandler(tsStatisticsDateBy_SelectedIndexChanged);
            }
        }

        void tsCustomerNCodeID_PromptConstData(object sender, PromptConstDataArgs e)
        {
            try
            {
                // Limits the prompt's constant list to ConstValue 1 or 6 through a filter
                // expression passed back in the event args.
                e.CustomerCriteria = "ConstValue in (1,6)";
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        void tsStatisticsDateBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                //统计区间类型为空时不处理
                int i = 0;
                // An empty selection (DBNull) leaves i at 0, which falls to default and leaves the
                // caption unchanged; a non-numeric value makes Convert throw into the catch below.
                if (tsStatisticsDateBy.Value4DB != System.DBNull.Value)
                {
                    i = Convert.ToInt32(tsStatisticsDateBy.Value4DB);
                }
                // Cases 1 and 6 share one caption, as do 2 and 3, and 4 and 5; every matched case
                // also moves focus to the start-date editor.
                switch (i)
                {
                    case 1:
                        //统计区间（月）
                        tsBillDate.Caption = "日期自:";
                        tsBillDate.Focus();
                        break;
                    case 2:
                        //统计区间（季度）
                        tsBillDate.Caption = "开始日期:";
                        tsBillDate.Focus();
                        break;
                    case 3:
                        //统计区间（半年）
                        tsBillDate.Caption = "开始日期:";
                        tsBillDate.Focus();
                        break;
                    case 4:
                        //统计区间(年)
                        tsBillDate.Caption = "开始年份:";
                        tsBillDate.Focus();
                        break;
                    case 5:
                        //统计区间(年)
                        tsBillDate.Caption = "开始年份:";
                        tsBillDate.Focus();
                        break;
                    case 6:
                        //统计区间（天）
                        tsBillDate.Caption = "日期自:";
                        tsBillDate.Focus();
                        break;
                    default:
                        break;
                }
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
    }
}
