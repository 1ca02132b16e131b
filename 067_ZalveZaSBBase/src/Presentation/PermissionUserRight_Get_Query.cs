/*
 * Limits the query to one user by appending "UserID = " plus UserID to the field criteria when
 * UserID is set. The passed arguments are changed in place before they reach the base query.
 */
using ZalveZa.Presentation;

namespace ZalveZa.SBBase.Presentation
{
    partial class PermissionUserRight_Get_Query : PresentationQuery
    {
        private string mstrUserID;

        public string UserID
        {
            get { return mstrUserID; }
            set { mstrUserID = value; }
        }
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            if (!string.IsNullOrEmpty(UserID))
            {
                // The value is inserted unquoted, so "42" gives "UserID = 42".
                string NewStrCondition = "UserID = " + UserID;

                if (e.FieldsCriteria != "")
                {
                    e.FieldsCriteria = e.FieldsCriteria + " and ";
                }
                e.FieldsCriteria = e.FieldsCriteria + NewStrCondition;
            }
            base.OnPerformQuery(e);
        }
    }
}
