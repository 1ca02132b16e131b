/*
 * Before the base query runs, appends a caller-supplied filter to the query event's field
 * criteria, joining the two with " and " when other criteria already exist.
 */
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.Common;
using ZalveZa.UIControl;
using ZalveZa.StyleResource;
using ZalveZa.Presentation;
using ZalveZa.Event;
using System.Data.SqlClient;

namespace ZalveZa.SBBase.Presentation
{
    public partial class CustomerPermission_Query : ZalveZa.Presentation.PresentationQuery
    {
        ///<summary>
        /// 传递进来的自定义查询条件
        ///</summary>
        public string CustomCriterial
        {
            set { mstrCustomCriterial = value; }
        }

        /// <summary>
        /// An empty custom filter leaves the criteria as they are. Criteria "A=1" plus filter "B=2"
        /// become "A=1 and B=2", while empty criteria become just "B=2".
        /// </summary>
        protected override void OnPerformQuery(ZalveZa.Presentation.PerformQueryEventArgs e)
        {
            if (mstrCustomCriterial != "")
            {
                if (e.FieldsCriteria != "")
                {
                    e.FieldsCriteria = e.FieldsCriteria + " and ";
                }
                e.FieldsCriteria = e.FieldsCriteria + mstrCustomCriterial;
            }
            base.OnPerformQuery(e);
        }
    }
}
