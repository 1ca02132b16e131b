/*
 * Narrows the base query to one user's rows by adding a UserID equality condition to the field
 * criteria before the base class runs the query.
 */
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.Common;
using ZalveZa.UIControl;
using ZalveZa.StyleResource;
using ZalveZa.Presentation;
using ZalveZa.Event;

namespace ZalveZa.SBBase.Presentation
{
    public partial class DepartmentPermission_Query : ZalveZa.Presentation.PresentationQuery
    {
        public string UserID
        {
            get
            {
                return muserid;
            }
            set
            {
                muserid = value;
            }
        }

        protected override void OnPerformQuery(ZalveZa.Presentation.PerformQueryEventArgs e)
        {
            // The ID is inserted without quotes, so "7" gives "UserID = 7". Existing criteria are
            // kept and joined with " and ", and an empty ID skips the filter.
            if ((UserID != ""))
            {
                string strFilter = "UserID = " + UserID;
                if (e.FieldsCriteria != "")
                {
                    e.FieldsCriteria = e.FieldsCriteria + " and ";
                }
                e.FieldsCriteria = e.FieldsCriteria + strFilter;
            }
            base.OnPerformQuery(e);
        }
    }
}
