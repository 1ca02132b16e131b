/*
 * Keeps the criteria grid showing only one date range at a time, chosen by the StatisticsDateBy
 * editor. After the base creates the editors, OnEditorCreated looks up the five editors by name
 * and hooks the selector's change event. The handler then shows one pair of range editors, hides
 * the other pair and resets the hidden pair to DBNull. Any exception during the switch goes to
 * WinFunction.DealWithError.
 */
using System;
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.UIControl;
using ZalveZa.Helper;
using ZalveZa.UIBase;

namespace ZalveZa.AM.Adapter
{
    public partial class RPCurrentAccount4Supplier_Criteria : AdapterCriteriaGrid
    { 
        /// <summary>
        /// These are filled only in OnEditorCreated, and the handler reads all five, so it must not
        /// run before the editors exist.
        /// </summary>
        private ITSEditor StatisticsDateBy, BillDate, BillDateTo, ApproveTime, ApproveTimeTo;

        protected override void OnEditorCreated()
        { 
            base.OnEditorCreated();
            StatisticsDateBy = (ITSEditor)GetEditor("StatisticsDateBy");
            BillDate = (ITSEditor)GetEditor("BillDate");
            BillDateTo = (ITSEditor)GetEditor("BillDateTo");
            ApproveTime = (ITSEditor)GetEditor("ApproveTime");
            ApproveTimeTo = (ITSEditor)GetEditor("ApproveTimeTo"); 
           
            // Without a selector editor no handler is attached, and both ranges keep whatever
            // visibility they were created with.
            if (StatisticsDateBy != null)
                StatisticsDateBy.SelectedIndexChanged += new EventHandler(StatisticsDateBy_SelectedIndexChanged); 
        }
        void StatisticsDateBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // An empty selection (DBNull) is read as 0 and so falls to the default branch, as
                // does any value other than 2.
                int iStatisticsDateBy = StatisticsDateBy.Value4DB != DBNull.Value ? Convert.ToInt32(StatisticsDateBy.Value4DB) : 0;
                switch (iStatisticsDateBy)
                {
                    case 2://审核日期
                        BillDate.Visible = false;
                        BillDateTo.Visible = false;
                        ApproveTime.Visible = true;
                        ApproveTimeTo.Visible = true; 
                        BillDate.Value4DB = DBNull.Value;
                        BillDateTo.Value4DB = DBNull.Value;
                        break;
                    default://单据日期
                        BillDate.Visible = true;
                        BillDateTo.Visible = true; 
                        ApproveTime.Visible = false;
                        ApproveTimeTo.Visible = false;
                        ApproveTime.Value4DB = DBNull.Value;
                        ApproveTimeTo.Value4DB = DBNull.Value;  
                        break;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
    }
}
