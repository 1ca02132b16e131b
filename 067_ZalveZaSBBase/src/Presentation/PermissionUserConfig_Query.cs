/*
 * Passes the field criteria, grid criteria and paging flags through to the base query. When a
 * stored object code is set, it is added to the field criteria as one more condition joined with "
 * and ". Set_ObjCode must be called before the query runs for that filter to apply.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.Common;

using ZalveZa.Presentation;

namespace ZalveZa.SBBase.Presentation
{
    public partial class PermissionUserConfig_Query : PresentationQuery
    {
        private string mstrObjCode;

        internal void Set_ObjCode(string value)
        {
            mstrObjCode = value;
        }
        internal string Get_ObjCode()
        {
            return mstrObjCode;
        }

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
            // A null or empty code adds nothing to the condition, so no " and " is appended for it.
            if (!string.IsNullOrEmpty(Get_ObjCode()))
            {
                // The separator is added only when a condition already exists, e.g. "A=1" plus
                // code "B=2" gives "A=1 and B=2", while an empty condition gives just "B=2".
                if (NewStrCondition != "")
                {
                    NewStrCondition = NewStrCondition + " and ";
                }
                NewStrCondition = NewStrCondition + Get_ObjCode();
            }
            base.OnPerformQuery(new PerformQueryEventArgs(NewStrCondition, NewStrGridCriteria, NewToPageIndex, NewToFirstPage, NewToLastPage));
        }
    }
}
