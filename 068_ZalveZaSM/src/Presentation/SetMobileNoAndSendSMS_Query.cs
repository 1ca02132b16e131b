/*
 * Handles the send-SMS action on a query page. For each row currently bound to the adapter result,
 * it collects the customer name and mobile number under that row's CustomerNCodeID. It then passes
 * them to SetSMSContent.SendSMS, together with the invoice lists and message type read from the
 * page parameters. The base action always runs first. The typed result is fetched on the first
 * call and reused for later actions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZalveZa.Presentation;
using ZalveZa.Adapter;
using ZalveZa.SM.Adapter;
using ZalveZa.PageCommon;
using ZalveZa.UIBase;
using ZalveZa.StyleResource;

namespace ZalveZa.SM.Presentation
{
    public class SetMobileNoAndSendSMS_Query : PresentationQuery
    {
        public SetMobileNoAndSendSMS_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
        /// <summary>
        /// Filled on the first CustomAction call by an as-cast of AdapterResult, so it stays null
        /// if AdapterResult is another type.
        /// </summary>
        private SetMobileNoAndSendSMS_Result result;

        protected override void CustomAction(string strAction)
        {
            base.CustomAction(strAction);

            if (result == null)
            {
                result = this.AdapterResult as SetMobileNoAndSendSMS_Result;
            }

            if (strAction == "btnSendSMS")
            {
                // ToTable copies only the rows the view currently exposes, in its current sort
                // order, so the loop works on a snapshot.
                DataTable myDT = (result.ReadDataSource() as DataView).ToTable();
                string InvoiceDetailList = "";
                string InvoiceNoList = "";
                string SendMsgType = "";
                // A missing parameter leaves its variable empty, and a present value loses only
                // trailing whitespace.
                if (this.PageParms.ContainsKey("InvoiceDetailIDstr"))
                {
                    InvoiceDetailList = this.PageParms["InvoiceDetailIDstr"].ToString().TrimEnd();
                }
                if (this.PageParms.ContainsKey("SendMsgType"))
                {
                    SendMsgType = this.PageParms["SendMsgType"].ToString().TrimEnd();
                }
                if (this.PageParms.ContainsKey("InvoiceNostr"))
                {
                    InvoiceNoList = this.PageParms["InvoiceNostr"].ToString().TrimEnd();
                }
                else
                {
                    InvoiceNoList = "";
                }

                // Add throws ArgumentException if two rows share an ID, and Convert.ToInt64 throws
                // on a DBNull ID, so either case stops the send before SendSMS runs.
                Dictionary<long, Dictionary<string, string>> invoiceDetailDic = new Dictionary<long, Dictionary<string, string>>();
                Dictionary<string, string> tmpcellDic;
                for (int i = 0; i < myDT.Rows.Count; i++)
                {
                    DataRow row = myDT.Rows[i];
                    long tmpDetailId = Convert.ToInt64(row["CustomerNCodeID"]);
                    String tmpCustomerCode = row["CustomerNCodeName"].ToString().TrimEnd();
                    String tmpCellPhoneNumber = row["MobilePhoneNo"].ToString().TrimEnd();
                    tmpcellDic = new Dictionary<string, string>();
                    tmpcellDic.Add("CustomerNCodeName", tmpCustomerCode);
                    tmpcellDic.Add("MobilePhoneNo", tmpCellPhoneNumber);
                    invoiceDetailDic.Add(tmpDetailId, tmpcellDic);
                }
                new SetSMSContent().SendSMS(InvoiceNoList, InvoiceDetailList, invoiceDetailDic, SendMsgType);
            }
        }
    }
}
