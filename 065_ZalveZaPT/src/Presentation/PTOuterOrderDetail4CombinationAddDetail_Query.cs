/*
 * Runs the combination-detail query with its grid criterion replaced by an always-false
 * expression.
 */
using ZalveZa.BaseType;
using System.Windows;
using ZalveZa.PT.Adapter;
using ZalveZa.Presentation;


namespace ZalveZa.PT.Presentation
{
    public partial class PTOuterOrderDetail4CombinationAddDetail_Query : PresentationQuery
    {
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            // Whatever grid criterion was passed in is overwritten with 1 = 0.
            e.GridCriteria = "1 = 0";
            base.OnPerformQuery(e);
        }
    }
}
