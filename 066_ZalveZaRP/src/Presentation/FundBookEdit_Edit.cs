/*
 * Sets the edit page's status from the record's ApproveStatus column each time the bill status
 * changes.
 */
using System;
using System.Data;
using System.Windows.Forms;

using ZalveZa.UIBase;
using ZalveZa.Helper;
using CYSAREX.Data.Contants;

using ZalveZa.Presentation;


namespace ZalveZa.RP.Presentation
{
    public class FundBookEdit_Edit : PresentationEditPerm
    {
        public FundBookEdit_Edit(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        protected override void OnChangeBillStatus(ChangeBillStatusEventArgs e)
        {
            if (e.DataRecord == null)
            {
                return;
            }

            DataRow row = (DataRow)e.DataRecord;
            if (row.Table.Columns.Contains("ApproveStatus"))
            {
                // Only the value 2 counts as approved; a DBNull or any other number gives "_Edit".
                // If the row has no ApproveStatus column, EditPageStatus keeps its previous value.
                if (row["ApproveStatus"] != DBNull.Value && Convert.ToInt32(row["ApproveStatus"]) == 2)
                {
                    this.EditPageStatus = "_Approved";
                }
                else
                {
                    this.EditPageStatus = "_Edit";
                }
            }
        }	
    }
}
