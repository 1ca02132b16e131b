/*
 * Turns the invoice detail rows in detailDt into one stock bill and then posts it. The header is
 * inserted first, and its ID comes back through the ref argument headerID. Each detail row is then
 * written against that ID. Last, the same bill is submitted, approved and made effective, in that
 * order. Every call shares one DALExecuteArgs and uses the mIMStockBillHeader and mStockBillDetail
 * members.
 */
using System;
using System.Data;
using ZENROVIO.BLLCommon;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALIM;


namespace ZENROVIO.BLLSM
{
    public partial class BLLSMInvoiceMaterialHeader : BLLObjectBase
    {
        private void CreateStockBills(DALProfile.DALExecuteArgs paramDALExecuteArgs1, t_BigID paramt_BigID1,
                                t_BigID paramt_BigID2, t_nDesc paramt_nDesc1,
                                DataTable detailDt, t_BigID paramValueMemberInvoiceHeader, t_BigID ParentInvoiceHeaderID)
        {
            // The header insert fills this through ref, so it must run before any detail insert or
            // the three posting calls.
            t_BigID headerID = default(t_BigID);
            t_ID localt_ID1, localt_ID2;
            t_BigID localt_BigID1, localt_BigID2;
            t_Qty localt_Qty1, localt_Qty2, localt_Qty3;
            t_nDesc localt_nDesc1;
            t_Float localt_Float;
            t_DTSmall localt_DTSmall;
            t_nDesc paramt_nDesc2;
            int tmpLineCode;

            // The bill description puts the values of paramt_nDesc1 and paramt_BigID2 into the two
            // bracketed placeholders.
            paramt_nDesc2 = new t_nDesc(string.Format("由型材销售订单的生产订单[{0}][{1}]磅码确认生成.", paramt_nDesc1.Value, paramt_BigID2.Value));
            // The current time is read once and stored as the header date.
            localt_DTSmall = new t_DTSmall(DateTime.Now);

            mIMStockBillHeader.IMStockBillHeader_Insert(
            paramDALExecuteArgs1, ref headerID, paramValueMemberInvoiceHeader, new t_ID(101),
            default(t_BigID), default(t_BigID), default(t_BigID), paramt_nDesc2, default(t_BigID),
            new t_nUser(""), default(t_BigID), new t_nUser(""), default(t_BigID), new t_nUser(""),
            default(t_BigID), default(t_Status), default(t_Status), new t_nDesc(""),
            default(t_BigID), new t_nDesc(""), new t_nDesc(""), new t_Status((byte)1),
            default(t_nDesc), default(t_BigID), new t_Status((byte)0), localt_DTSmall,
            new t_nDesc(""), default(t_Qty), default(t_Status));

            // Line codes start at 0 and go up by one for each row, so three rows get codes 0, 1
            // and 2. An empty table still gives a header, which is then submitted with no details.
            tmpLineCode = 0;
            foreach (DataRow drDetail in detailDt.Rows)
            {
                t_BigID detailID = default(t_BigID);
                localt_BigID1 = new t_BigID(drDetail["InvoiceDetailID"]);
                localt_BigID2 = new t_BigID(drDetail["ItemNCodeID"]);
                localt_Qty1 = new t_Qty(drDetail["ItemAttrib1"]);// 长度（毫米）
                localt_nDesc1 = new t_nDesc(drDetail["ItemAttrib4"]);// 订单编号
                localt_Qty3 = new t_Qty(drDetail["SndInvoiceQty"]);
                localt_ID1 = new t_ID(drDetail["UOMID"]);
                localt_ID2 = new t_ID(drDetail["SndUOMID"]);
                localt_Float = new t_Float(drDetail["SndUOMRate"]);
                localt_Qty2 = new t_Qty(drDetail["InvoiceQty"]);
                t_Price localt_Price2 = new t_Price(drDetail["StockPrice"]);

                // The amount is InvoiceQty times StockPrice, taken from the values as read; for
                // example 10 × 2.5 gives 25.
                t_Amount returnt_Amount = new t_Amount(localt_Qty2.Value * localt_Price2.Value);

                t_Qty returnt_Qty2;
                returnt_Qty2 = new t_Qty(drDetail["WallThickness"]);
                t_Qty AllCube = new t_Qty(drDetail["AllCube"]);
                // Null quantities become zero before the insert. Each is passed twice, and
                // InvoiceQty a third time next to UOMID.
                localt_Qty2.IsNullToZero();
                localt_Qty3.IsNullToZero();

                // Each detail links to the new header, the invoice header, ParentInvoiceHeaderID,
                // the row's own InvoiceDetailID and paramt_BigID2.
                mStockBillDetail.IMStockBillDetail_Insert(
                    paramDALExecuteArgs1, out detailID, headerID, paramValueMemberInvoiceHeader, ParentInvoiceHeaderID,
                    localt_BigID2, localt_Qty1, default(t_Qty), default(t_Qty),
                    localt_nDesc1, default(t_nDesc), default(t_nDesc), localt_ID1, localt_Qty2, localt_Qty2,
                    localt_ID2, localt_Float, localt_Qty3, localt_Qty3, default(t_Status),
                    new t_Price(0m), localt_Price2, new t_Price(0m), new t_Price(0m),
                    returnt_Amount, new t_Amount(0m),
                    new t_nDesc(""), default(t_BigID), default(t_BigID), new t_nDesc(""),
                    default(t_Bool), new t_Bool((byte)1), localt_ID1, localt_Qty2,
                    default(t_Status), default(t_Price), default(t_Amount), new t_ID(tmpLineCode),
                    returnt_Qty2, default(t_Amount), default(t_Qty), default(t_Qty),
                    default(t_nDesc), AllCube, default(t_Price), default(t_Amount), localt_BigID1,
                    paramt_BigID2, default(t_BigID), default(t_BigID), default(t_BigID),
                    default(t_BigID));

                tmpLineCode += 1;

            }

            // All three steps act on the bill created above, through the same execute arguments.
            SubmitStockBill(mIMStockBillHeader, paramDALExecuteArgs1, headerID);
            ApproveStockBill(mIMStockBillHeader, paramDALExecuteArgs1, headerID);
            TakeStockBillEffect(mIMStockBillHeader, paramDALExecuteArgs1, headerID, new t_ID(1), new t_Bool((byte)1));
        }
    }
}
