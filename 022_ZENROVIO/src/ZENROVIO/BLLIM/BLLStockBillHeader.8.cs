/*
 * Generates a stock bill number for a bill class and date, then rejects it if that class already
 * uses it. The bill class record and a one-row header table holding the class ID and bill date are
 * passed to the coding-rule service under the name "StockBillNo". If that yields a blank number,
 * the bill-coding service's Verify_New is tried next. A non-blank result is checked against
 * existing stock bill headers before being handed back through the out parameter.
 */
using System;
using System.Data;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.IBLLIM;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IBLLBD;

namespace ZENROVIO.BLLIM
{
    public partial class BLLStockBillHeader : BLLObjectBase, IBLLStockBillHeader
    {
        /// <summary>
        /// 校验编号并生成主子单相关的编号信息
        /// </summary>
        private void GenerateBillNo(DALExecuteArgs daPublicArgs, out t_nDesc returnBillNo, t_ID inBDBillClassID, t_DTSmall billDate)
        {
            t_BigID billHeaderID = default(t_BigID);
            t_nDesc billNo = default(t_nDesc);
            t_Desc databaseName;
            DataTable dtCheckBillNo;
            t_Table tableBillHeader;
            DataTable dtBillHeaderIn;
            DataRow drEntireHeader;
            t_Bool autoBillNo = default(t_Bool);
            t_ID billClassID;

            if (string.IsNullOrWhiteSpace(billNo.Value)) // 编号为空
            {
                databaseName = new t_Desc("StockBillNo");

                // The bill class definition for the requested class is wrapped as a t_Table so
                // both coding services can read it.
                dtCheckBillNo = mBDBillCoding.GetBDBillClass(daPublicArgs, inBDBillClassID);
                tableBillHeader = new t_Table(dtCheckBillNo);

                // The header table is built with only the fields the coding rule reads. A column
                // is left DBNull when its class ID or date has no value.
                dtBillHeaderIn = new DataTable();
                dtBillHeaderIn.Columns.Add("BDBillClassID", typeof(int));
                dtBillHeaderIn.Columns.Add("BillDate", typeof(DateTime));
                drEntireHeader = dtBillHeaderIn.NewRow();
                if (inBDBillClassID.Value.HasValue)
                {
                    drEntireHeader["BDBillClassID"] = inBDBillClassID.Value;
                }
                if (billDate.Value.HasValue)
                {
                    drEntireHeader["BillDate"] = billDate.Value;
                }
                dtBillHeaderIn.Rows.Add(drEntireHeader);
                dtBillHeaderIn.AcceptChanges();

                billClassID = default(t_ID);
                // The rule-based generator fills billNo by ref, using the default header ID and a
                // zero flag.
                this.mBDBillCodingRule.CreateBillCoding_New(daPublicArgs, new t_BigID(inBDBillClassID.Value), billHeaderID,
                    tableBillHeader, new t_Table(dtBillHeaderIn), databaseName, ref billNo, new t_Bool((byte)0),
                    out autoBillNo);
                // Verify_New is a fallback that runs only when the coding rule produced no number.
                if (string.IsNullOrWhiteSpace(billNo.Value))
                {
                    mBDBillCoding.Verify_New(daPublicArgs, inBDBillClassID, billDate, tableBillHeader, ref billNo, out billClassID);
                }
            }
            // A blank number skips the duplicate check and is returned as is.
            if (billNo.Value.ToString() != "")
            {
                // Any returned row means the number is already taken within this bill class, so
                // the operation aborts with an exception.
                if (mIMStockBillHeader.CheckBillCoding(daPublicArgs, inBDBillClassID, billHeaderID, billNo).Rows.Count > 0)
                {
                    // 编号已存在
                    throw new System.Exception("库存单编号已存在，操作失败。");
                }
            }

            returnBillNo.Value = billNo.Value;
        }
    }
}
