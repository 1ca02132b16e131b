/*
 * Shows a query page limited to one door parameter group header ID, which is read from the page
 * parameters when the page is built. Before each query runs, OnPerformQuery adds a filter on that
 * ID to the grid criteria. CustomAction handles the "btnAddParm" action by opening a dialog page,
 * and the "MultiSubmit" action by saving through the result object and then querying again.
 */
using System;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.Helper;
using ZalveZa.Presentation;
using ZalveZa.SM.Adapter;
using ZalveZa.UIBase;

namespace ZalveZa.SM.Presentation
{
    public class BDParmGoupDetail_Query : ZalveZa.Presentation.PresentationQuery
    {
        public BDParmGoupDetail_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
            // If the key is missing, the ID stays 0, so queries filter on "in (0)".
            if (pageParms != null && pageParms.ContainsKey("DoorParmGroupHeaderID"))
                SetDoorParmGroupHeaderID(pageParms["DoorParmGroupHeaderID"]);
        }
        private BDParmGoupDetail_Result parmGroupDetailResult;

        internal long DoorParmGroupHeaderID
        {
            get;
            set;
        }

        protected override void CustomAction(string strAction)
        {
            base.CustomAction(strAction);

            // The result object is cast once, on the first action, and reused after that.
            if (this.parmGroupDetailResult == null)
            {
                this.parmGroupDetailResult = (BDParmGoupDetail_Result)this.AdapterResult;
            }

            try
            {
                if (strAction == "btnAddParm")
                {
                    ZalveZa.BaseType.RequestPage.ShowDialogPage(new SMItemParam_d(0, 0));
                }
                else if (strAction == "MultiSubmit")
                {
                    // 呼叫BDParmGoupDetail_Result.cs中的SaveParmLocation()函式。
                    this.parmGroupDetailResult.SaveParmLocation(DoorParmGroupHeaderID);
                    
                    // 更新DGV表格。
                    PerformQuery();
                }
            }
            catch (Exception error)
            {
                // Only the exception message is shown, and the page stays open.
                ZalveZa.Helper.WinFunction.ShowErrorMessage(error.Message);
            }
        }

        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            string sFieldsCriteria = e.FieldsCriteria;
            string sGridCriteria = e.GridCriteria;
            int iToPageIndex = e.ToPageIndex;
            bool bToFirstPage = e.ToFirstPage;
            bool bToLastPage = e.ToLastPage;

            // For example, "A = 1" becomes "A = 1 And  DoorParmGroupHeaderID in (5)". Empty
            // criteria get only the ID clause.
            if (sGridCriteria != "")
            {
                sGridCriteria = sGridCriteria + " And ";
            }
            sGridCriteria = sGridCriteria + " DoorParmGroupHeaderID in (" + DoorParmGroupHeaderID.ToString() + ")";

            base.OnPerformQuery(new ZalveZa.Presentation.PerformQueryEventArgs(sFieldsCriteria, sGridCriteria, iToPageIndex, bToFirstPage, bToLastPage));
        }

        internal void SetDoorParmGroupHeaderID(string DoorParmGroupHeaderIDID)
        {
            // Convert.ToInt64 throws on non-numeric text. The original string is written back into
            // PageParms.
            this.DoorParmGroupHeaderID = System.Convert.ToInt64(DoorParmGroupHeaderIDID);
            this.PageParms["DoorParmGroupHeaderID"] = DoorParmGroupHeaderIDID;
        }

    }
}
