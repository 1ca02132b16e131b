/*
 * Sets up the sales criteria panel and links two of its editors. After the editors are created, it
 * looks up the bill date, statistics method and statistics date editors. It also subscribes to
 * selection changes on the statistics date editor. A new selection of 1, 4 or 5 clears and focuses
 * the bill date editor and syncs the statistics method editor. Any other value changes nothing.
 * Any exception in the handler is passed to WinFunction.DealWithError.
 */
using System;
using System.Windows.Forms;
using ZalveZa.PageCommon.TSFilter;
using ZalveZa.UIControl;
using ZalveZa.Adapter;
using ZalveZa.Presentation;
using ZalveZa.PaPro;
using ZalveZa.AppBase;
using ZalveZa.ERPUC;

namespace ZalveZa.AM.Adapter
{
    public class SMMaterialSalesCustomCurrent_Criteria : AdapterCriteriaGrid
    {
        public SMMaterialSalesCustomCurrent_Criteria(ZalveZa.Adapter.AdapterCriteriaCreatorArgs e)
            : base(e)
        {
        }

        protected override void OnEditorCreated()
        {
            base.OnEditorCreated();

            this.BillDate = this.GetEditor("BillDate");
            this.BillDateTo = this.GetEditor("BillDateTo");
            this.StatisticsBy4Material = this.GetEditor("StatisticsBy4Material");

            //添加下拉事件，同时设置统计方式
            this.StatisticsDateBy4Material = this.GetEditor("StatisticsDateBy4Material");
            // The handler is attached only if the criteria layout contains this editor.
            if (this.StatisticsDateBy4Material != null)
            {
                this.StatisticsDateBy4Material.SelectedIndexChanged += new EventHandler(StatisticsDateBy4Material_SelectedIndexChanged);
            }
        }

        /// <summary>
        /// 统计方式日期变化时，
        /// 清空单据日期标题并同步统计方式！
        /// </summary>
        void StatisticsDateBy4Material_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                object value = StatisticsDateBy4Material.Value4DB;

                // An empty (DBNull) selection is handled like value 1.
                int index = value == DBNull.Value ? 1 : Convert.ToInt32(value);

                switch (index)
                {
                    case 1:
                    case 4:
                    case 5:
                        // Each of the three handled values clears the BillDate caption and moves
                        // focus to that editor before syncing.
                        this.BillDate.Caption = "";

                        this.BillDate.Focus();

                        StatisticsByChange(index);
                        break;
                }
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 统计方式日期变化导致的统计方式变化
        /// </summary>
        /// <param name="index"></param>
        void StatisticsByChange(int index)
        {
            // Without a statistics method editor on the panel, nothing is synced.
            if (this.StatisticsBy4Material == null)
            {
                return;
            }

            // Value 1 leaves the statistics method open to the user. The editor is made editable
            // and its value is cleared.
            if (index == 1)
            {
                this.StatisticsBy4Material.ReadOnly = false;
                this.StatisticsBy4Material.Value4DB = DBNull.Value;
                return;
            }

            // Values 4 and 5 lock the statistics method editor and set it to the same number as
            // the date option.
            this.StatisticsBy4Material.ReadOnly = true;
            this.StatisticsBy4Material.Value4DB = index;

            return;
        }


        /// <summary>
        /// 统计方式
        /// </summary>
        ITSEditor StatisticsBy4Material;

        /// <summary>
        /// 统计方式日期
        /// </summary>
        ITSEditor StatisticsDateBy4Material;

        /// <summary>
        /// 日期to
        /// </summary>
        ITSEditor BillDateTo;

        /// <summary>
        /// 单据日期
        /// </summary>
        ITSEditor BillDate;


    }
}
