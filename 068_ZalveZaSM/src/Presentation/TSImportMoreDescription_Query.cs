/*
 * Replaces the caller's criteria with a fixed NCodeClassID filter and an empty grid criterion,
 * then runs the base query.
 */
using System;
using System.Windows.Forms;
using ZalveZa.Presentation;

namespace ZalveZa.SM.Presentation
{
    public class TSImportMoreDescription_Query : PresentationQuery
    {
        public TSImportMoreDescription_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            String fc = "";
            String gc = "";

            #region FieldsCriteria

            #region NCodeClassID
            // This overwrites any field criteria already set on the arguments.
            fc = "NCodeClassID=1019";
            #endregion

            e.FieldsCriteria = fc;
            #endregion

            #region GridCriteria
            gc = "";
            // Clearing the grid criteria leaves the fixed class filter as the only condition.
            e.GridCriteria = gc;
            #endregion

            base.OnPerformQuery(e);

        }
    }
}
