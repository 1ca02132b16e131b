/*
 * Restricts a paged query page to the rows of one door parameter group header.
 * SetDoorParmGroupHeaderID records the ID, and each query passing through OnPerformQuery gets a
 * filter on it before the base class runs it. Custom actions open a parameter dialog or re-run the
 * query, and errors are shown as a message.
 */
using System;
using System.ServiceModel;
using System.Windows.Forms;
using ZalveZa.Presentation;
using ZalveZa.BaseType;
using CYSAREX.DWPUB.Contants.Sql;
namespace ZalveZa.CM.Presentation
{
    public partial class BDParmGoupDetail_Query : PresentationQuery
    {
        internal long DoorParmGroupHeaderID { get; set; }

        internal void SetDoorParmGroupHeaderID(string value)
        {
            // Conversion runs first, so a non-numeric value throws before PageParms is updated.
            this.DoorParmGroupHeaderID = Convert.ToInt64(value);
            this.PageParms["DoorParmGroupHeaderID"] = value;
        }

        protected override void CustomAction(string strAction)
        {
            base.CustomAction(strAction);
            try
            {
                DialogResult result = new DialogResult();
                if (strAction == "btnAddParm")
                {
                    result = RequestPage.ShowDialogPage(new CMItemParam_d(0, 0));
                }
                else if (strAction == "MultiSubmit")
                {
                    this.PerformQuery();
                }
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.ShowErrorMessage(ex.Message);
            }
        }

        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            string FieldsCriteria = e.FieldsCriteria;
            string GridCriteria = e.GridCriteria;
            int ToPageIndex = e.ToPageIndex;
            bool ToLastPage = e.ToLastPage;
            bool ToFirstPage = e.ToFirstPage;
            // The And joiner is added only when other grid criteria exist; with none, an ID of 42
            // yields just " DoorParmGroupHeaderID in (42)".
            if (GridCriteria != "")
            {
                GridCriteria += " And ";
            }
            // The ID is a long, so only digits reach the SQL text, and it stays 0 until set.
            GridCriteria += " DoorParmGroupHeaderID in (" + this.DoorParmGroupHeaderID + ")";
            base.OnPerformQuery(new PerformQueryEventArgs(FieldsCriteria, GridCriteria, ToPageIndex, ToFirstPage, ToLastPage));
        }
    }
}
