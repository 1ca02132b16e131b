/*
 * Picks a display label for an invoice's bill status whenever the displayed status changes. If the
 * page carries a "_PKeyValue" property, it reads that invoice's header flags from
 * dbo.SMInvoiceHeader through a direct query and ranks them. Without that property, it maps the
 * event's status code instead. The base handler runs afterwards in either case.
 */
using System;
using System.Data;
using System.Windows.Forms;

using ZalveZa.Presentation;
using ZalveZa.Data;
using ZalveZa.Resource;
using CYSAREX.Data;
using CYSAREX.Data.Contants;
using ZalveZa.DoorDesign;

using ZalveZa.BLSteel;


namespace ZalveZa.SM.Presentation
{
    public partial class SMInvoiceDetailDoor_Bill : PresentationEditPerm
    {
        public event EventHandler BillStatusChanged;
        public MTPageStatus _MTPageStatus { get { return this.m_MTPageStatus; } }
        public DataRow DRRecord { get { return this.dr_Current; } }
        public long InvoiceNo { get { return this.invoiceNo; } }
        /// <summary>
        /// A label is set through SetBillStatusUIValue only when a case matches, and
        /// base.OnBillStatus4DisplayChanged(e) is called after the choice in every path.
        /// </summary>
        protected override void OnBillStatus4DisplayChanged(ZalveZa.Presentation.BillStatus4DisplayChangedEventArgs e)
        {
            appDebug.Log("开始OnBillStatus4DisplayChanged", enActionTime.Action);
            if (this.Properties.ContainsKey("_PKeyValue"))
            {
                string detailID = this.Properties["_PKeyValue"].ToString().Trim();
                int recCount = 0;
                enDataProxyError error = 0;
                string warningInfo4Proxy = "";
                int reCount = 0;
                DataTable dt = null;
                long invoiceKey;
                // If the key text is not a valid long, dt stays null, the row check below fails
                // and no label is set. Only the parsed number is put into the SQL text.
                if (long.TryParse(detailID, out invoiceKey))
                {
                    string strSQL = @"
select  InvoiceNo, IsAllowProduce, ApproveStatus, BillVersionDone, InvoiceInStockStatus, InvoiceDispatchStatus, 
        GatheringStatus, IsCompleted
from    dbo.SMInvoiceHeader h
where 
InvoiceNo = " + invoiceKey.ToString();
                    // The query filters on a single InvoiceNo. Only the first returned row is
                    // used; an empty result leaves the label unchanged.
                    dt = WSSynCaller.DirectQuery(strSQL, "", ref recCount, ref error, ref warningInfo4Proxy, ref reCount).Table;
                }
                if (dt != null && dt.Rows.Count > 0)
                {
                    DataRow masterDrCurrent = dt.Rows[0];
                    int isAllowProduce = 0;
                    int approveStatus = 0;
                    int billVersionDone = 0;
                    // A null or blank flag counts as 0. IsAllowProduce is a bit (read as a bool); any other
                    // text must be an integer, or int.Parse throws.
                    if (masterDrCurrent["IsAllowProduce"] != DBNull.Value && masterDrCurrent["IsAllowProduce"].ToString().Trim() != "")
                    {
                        isAllowProduce = Convert.ToInt32(masterDrCurrent["IsAllowProduce"]);
                    }
                    if (masterDrCurrent["ApproveStatus"] != DBNull.Value && masterDrCurrent["ApproveStatus"].ToString().Trim() != "")
                    {
                        approveStatus = int.Parse(masterDrCurrent["ApproveStatus"].ToString().Trim() + "");
                    }
                    if (masterDrCurrent["BillVersionDone"] != DBNull.Value && masterDrCurrent["BillVersionDone"].ToString().Trim() != "")
                    {
                        billVersionDone = int.Parse(masterDrCurrent["BillVersionDone"].ToString().Trim() + "");
                    }
                    bool isCompleted = false;
                    if (masterDrCurrent["IsCompleted"] != DBNull.Value)
                    {
                        isCompleted = Convert.ToBoolean(masterDrCurrent["IsCompleted"]);
                    }
                    // The first matching flag wins, in the order IsCompleted, IsAllowProduce,
                    // ApproveStatus, BillVersionDone. For example, IsCompleted false,
                    // IsAllowProduce 0, ApproveStatus 2 and BillVersionDone 1 selects the
                    // ApproveStatus label. If all four are false or zero, no label is set.
                    if (isCompleted)
                    {
                        SetBillStatusUIValue(e, "已结单");
                    }
                    else if (isAllowProduce != 0)
                    {
                        SetBillStatusUIValue(e, "可生产");
                    }
                    else if (approveStatus != 0)
                    {
                        SetBillStatusUIValue(e, "已回传");
                    }
                    else if (billVersionDone != 0)
                    {
                        SetBillStatusUIValue(e, "已审核");
                    }
                }
            }
            else
            {
                // This path uses the status code carried by the event rather than the database.
                // Codes other than the three matched here leave the label as it is.
                if (e.BillStatus4Display == "_VersionDone")
                {
                    SetBillStatusUIValue(e, "已审核");
                }
                else if (e.BillStatus4Display == "_Approved")
                {
                    SetBillStatusUIValue(e, "已回传");
                }
                else if (e.BillStatus4Display == "_Completed")
                {
                    SetBillStatusUIValue(e, "可生产");
                }
            }
            // Runs whether or not a label was chosen above.
            base.OnBillStatus4DisplayChanged(e);
            appDebug.Log("结束OnBillStatus4DisplayChanged", enActionTime.Action);
        }
    }
}
