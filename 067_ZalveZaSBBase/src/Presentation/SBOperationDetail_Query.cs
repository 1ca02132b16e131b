/*
 * Appends the inherited mstrCriteria to the field criteria before the base query runs, and keeps
 * the grid criteria and paging flags. When that criteria is empty, it appends "1=0" instead, so
 * the query matches no rows rather than every row.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.Common;

using ZalveZa.Presentation;
using CYSAREX.DWPUB.Contants;

namespace ZalveZa.SBBase.Presentation
{
    public partial class SBOperationDetail_Query : PresentationQueryPerm
    {
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            string NewStrCondition = "", NewStrGridCriteria = "";
            Int32 NewToPageIndex = 0;
            bool NewToFirstPage = false, NewToLastPage = false;

            NewStrCondition = e.FieldsCriteria;

            NewStrGridCriteria = (string)e.GridCriteria;
            NewToPageIndex = e.ToPageIndex;
            NewToFirstPage = e.ToFirstPage;
            NewToLastPage = e.ToLastPage;

            // With field criteria "A=1" and empty mstrCriteria this yields "A=1 and 1=0", which
            // returns nothing.
            if (mstrCriteria == "")
            {
                if (NewStrCondition != "")
                {
                    NewStrCondition = NewStrCondition + " and ";
                }
                NewStrCondition = NewStrCondition + "1=0";
            }
            // With mstrCriteria "B=2" the result is "A=1 and B=2".
            if (mstrCriteria != "")
            {
                if (NewStrCondition != "")
                {
                    NewStrCondition = NewStrCondition + " and ";
                }
                NewStrCondition = NewStrCondition + mstrCriteria;
            }
            base.OnPerformQuery(new PerformQueryEventArgs(NewStrCondition, NewStrGridCriteria, NewToPageIndex, NewToFirstPage, NewToLastPage));
        }
    }
}
