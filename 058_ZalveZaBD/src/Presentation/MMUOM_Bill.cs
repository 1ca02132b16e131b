/*
 * Sets the edit page status from the approval status of the current record when the bill status
 * changes, so approved records open as "_Approved" and all others as "_Edit".
 */
#region

using CYSAREX.Data.Contants;
using ZalveZa.Constants;
using ZalveZa.Presentation;
using ZalveZa.UIBase;

#endregion

namespace ZalveZa.BD.Presentation
{
    public class MMUOM_Bill : PresentationEdit
    {
        public MMUOM_Bill(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        protected override void OnChangeBillStatus(ChangeBillStatusEventArgs e)
        {
            var dr = e.DataRecord;

            if (dr != null)
            {
                // Records without an ApproveStatus column, and a null record, leave EditPageStatus
                // unchanged.
                if (dr.Table.Columns.Contains("ApproveStatus") == true)
                {
                    var intApproveStatus = 0;
                    // A null ApproveStatus counts as 0, which falls through to "_Edit".
                    if (dr["ApproveStatus"] != System.DBNull.Value)
                        intApproveStatus = System.Convert.ToInt32(dr["ApproveStatus"]);

                    if (dr["IsSysConfig"] != System.DBNull.Value)
                        System.Convert.ToBoolean(dr["IsSysConfig"]);
                    
                    // Only 2 selects "_Approved"; values such as 0, 1 or 3 all give "_Edit".
                    if (intApproveStatus == 2)
                        EditPageStatus = "_Approved";
                    else
                        EditPageStatus = "_Edit";
                    
                }

               
            }
        }
    }
}
