using System;
using System.Windows.Forms;
using ZalveZa.Presentation;

namespace ZalveZa.SM.Presentation
{
    public class TSImportMoreDescription_Query : PresentationQuery
    {
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            String fc = "";
            String gc = "";

            #region FieldsCriteria

            #region NCodeClassID
            // The code class id is fixed, so this screen never shows descriptions from another
            // class.
            fc = "NCodeClassID=1019";
            #endregion

            e.FieldsCriteria = fc;
            #endregion

            #region GridCriteria
            // Any grid criteria from the caller are dropped.
            gc = "";
            e.GridCriteria = gc;
            #endregion

            base.OnPerformQuery(e);

        }
    }
}
