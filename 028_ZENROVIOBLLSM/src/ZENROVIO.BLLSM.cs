/*
 * Turns the cut-off material rows of a production order into one warehouse stock bill and posts
 * it. A single bill header is inserted first. Then every row of pDT is walked, rows not flagged as
 * cut-off are skipped, and each kept row yields up to two detail lines, one for the A material and
 * one for the B material. Each quantity is ItemAttrib1 divided by 1000, times a per-material unit
 * rate, times the invoice quantity. Prices are rounded to two places and amounts are price times
 * quantity. After the loop the bill is submitted, approved and made effective, in that order, all
 * through the caller's pDALArgs.
 */
using System;
using System.Collections;
using System.Data;

using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.BLLCommon;
using ZENROVIO.IDALBD;
using ZENROVIO.IDALIM;
using ZENROVIO.IDALMM;
using ZENROVIO.IDALPM;
using ZENROVIO.IDALPT;
using ZENROVIO.IDALSM;
using ZENROVIO.IDALSN;
namespace ZENROVIO.BLLSM
{
public partial class BLLSMInvoiceMaterialHeader :BLLObjectBase
	{
		/// <summary>
		/// Expects pDT to carry every column read below; a column that is absent makes the DataRow
		/// indexer throw.
		/// </summary>
		private void InsertInvoiceMaterialRecords(DALExecuteArgs pDALArgs,t_BigID pInvoiceID,t_BigID pSLInvoiceID, t_nDesc pInvoiceCode, DataTable pDT,t_BigID pRMWHouseID,t_BigID pProdSchedulingID)
		{
      // The header description embeds pInvoiceCode and pSLInvoiceID.
      string STDesc = string.Format("由型材销售订单的生产订单[{0}][{1}]磅码确认生成.",pInvoiceCode.Value,pSLInvoiceID.Value);
			//mainBillHeader
			
			t_BigID billHeader = default(t_BigID);
 			t_DTSmall pServerDT = new t_DTSmall(DateTime.Now);

      // Inserts the header in warehouse pRMWHouseID with bill type 121. billHeader receives the
      // new ID by ref and is reused by every detail insert and by the submit, approve and effect
      // calls.
      mIMStockBillHeader.IMStockBillHeader_Insert(pDALArgs,ref billHeader,pRMWHouseID,
                  new t_ID(121),default(t_BigID),default(t_BigID),default(t_BigID),new t_nDesc(STDesc),default(t_BigID),new t_nUser(""), default(t_BigID),
                  new t_nUser(""), default(t_BigID),new t_nUser(""),default(t_BigID),default(t_Status),default(t_Status),new t_nDesc(""),
                  default(t_BigID),new t_nDesc(""),new t_nDesc(""),new t_Status((byte)1), default(t_nDesc),default(t_BigID),
                  new t_Status((byte)0), pServerDT, new t_nDesc(""), default(t_Qty) ,default(t_Status));

			// One line counter is shared by A and B lines; starting at -1 makes the first A line
			// number 0.
			int index = -1;
      // The enumerator is driven by hand, and the finally block below disposes it the way a
      // foreach loop would.
      IEnumerator iEnurator =(pDT.Rows.GetEnumerator());
			try
			{
			while (iEnurator.MoveNext())
			{
				DataRow dr = (DataRow)iEnurator.Current;

				//只处理下料记录
				object isCutoff = dr["IsCutoffMeterial"] == DBNull.Value ? (object)0 : dr["IsCutoffMeterial"];
				// A null flag counts as 0, so rows without the flag are skipped like unflagged
				// ones.
				if (!Convert.ToBoolean(isCutoff))
				{
					continue;
				}

        t_BigID pStockBillDetailID = default(t_BigID);
				t_BigID pInvoiceDetailID = new t_BigID(dr["InvoiceDetailID"]);

				//A料
				t_BigID pAItemID = new t_BigID(dr["ChildAItemNCodeID"]);
				t_Qty pAItemAttrib1 = new t_Qty(dr["ItemAttrib1"]);
				t_nDesc pAItemColor = new t_nDesc(dr["ChildAItemColor"]);
				t_Qty pASndQty = new t_Qty(dr["SndInvoiceQty"]);
				t_ID pAUOMID = new t_ID(dr["UOMID"]);
				t_ID pASndUOMID = new t_ID(dr["SndUOMID"]);
				// Example: ItemAttrib1 6000 and AItemSndUOMRate 2.5 give a rate of 6 × 2.5 = 15.
				// With SndInvoiceQty 4 the quantity is 60, and a StockPriceA of 3.456 rounds to
				// 3.46 for an amount of 207.6. A null ItemAttrib1 makes the rate 0, and a null
				// unit rate counts as 1.
				t_Float pARate = new t_Float(Convert.ToDecimal(dr["ItemAttrib1"] == DBNull.Value ? (object)0 : dr["ItemAttrib1"]) / 1000m
					* Convert.ToDecimal(dr["AItemSndUOMRate"] == DBNull.Value ? (object)1 : dr["AItemSndUOMRate"]));
				t_Qty pAQty = new t_Qty(pARate.Value * pASndQty.Value);
				t_Price pAPrice = new t_Price(Math.Round(Convert.ToDecimal(dr["StockPriceA"] == DBNull.Value ? (object)0 : dr["StockPriceA"]), 2));
				t_Amount pAAmount = new t_Amount(pAPrice.Value * pAQty.Value);
				t_Qty pBilletThickness = new t_Qty(dr["AWallThickness"]);

				//B料
				t_BigID pBItemID = new t_BigID(dr["ChildBItemNCodeID"]);
				t_Qty pBItemAttrib1 = new t_Qty(dr["ItemAttrib1"]);
				t_nDesc pBItemColor = new t_nDesc(dr["ChildBItemColor"]);
				t_Qty pBSndQty = new t_Qty(dr["SndInvoiceQty"]);
				t_ID pBUOMID = new t_ID(dr["UOMID"]);
				t_ID pBSndUOMID = new t_ID(dr["SndUOMID"]);
				// B uses the same ItemAttrib1, SndInvoiceQty and unit IDs as A and differs only in
				// item, color, unit rate, price and wall thickness.
				t_Float pBRate = new t_Float(Convert.ToDecimal(dr["ItemAttrib1"] == DBNull.Value ? (object)0 : dr["ItemAttrib1"]) / 1000m
					* Convert.ToDecimal(dr["BItemSndUOMRate"] == DBNull.Value ? (object)1 : dr["BItemSndUOMRate"]));
				t_Qty pBQty = new t_Qty(pBRate.Value * pBSndQty.Value);
				t_Price pBPrice = new t_Price(Math.Round(Convert.ToDecimal(dr["StockPriceB"] == DBNull.Value ? (object)0 : dr["StockPriceB"]), 2));
				t_Amount pBAmount = new t_Amount(pBPrice.Value * pBQty.Value);
				t_Qty pBilletThickness2 = new t_Qty(dr["BWallThickness"]);

				// Null quantities become zero before the inserts; the amounts were already
				// computed above.
				pAQty.IsNullToZero();
				pASndQty.IsNullToZero();
				pBQty.IsNullToZero();
				pBSndQty.IsNullToZero();

				// index grows before each material check, so A lines always get even numbers and B
				// lines odd ones; the second kept row gets A = 2 and B = 3.
				index++;
				// The A line is written only when the row has an A item ID; a null ID leaves a gap
				// in the numbering.
				if (pAItemID.Value != null)
				{
					//插入出库表明细
					mStockBillDetail.IMStockBillDetail_Insert(pDALArgs,out pStockBillDetailID,billHeader,pRMWHouseID,pProdSchedulingID,pAItemID,
						pAItemAttrib1,default(t_Qty),default(t_Qty),pAItemColor,default(t_nDesc),default(t_nDesc),pAUOMID,
						pAQty,pAQty,pASndUOMID,pARate,pASndQty,pASndQty,default(t_Status),new t_Price(0m),pAPrice,new t_Price(0m),new t_Price(0m),
						pAAmount,new t_Amount(0m),new t_nDesc(""),default(t_BigID),default(t_BigID),new t_nDesc(""),default(t_Bool),new t_Bool((byte)1),
						pAUOMID,pAQty,default(t_Status),default(t_Price),default(t_Amount),new t_ID(index),pBilletThickness,
						default(t_Amount),default(t_Qty),default(t_Qty),default(t_nDesc),default(t_Qty),default(t_Price),default(t_Amount),
						pInvoiceDetailID,pSLInvoiceID,default(t_BigID),default(t_BigID),default(t_BigID),default(t_BigID));
				}

				index++;
				// The B line is likewise skipped when the B item ID is null, and its number is
				// still consumed.
				if (pBItemID.Value != null)
				{
					//插入出库表明细
					mStockBillDetail.IMStockBillDetail_Insert(pDALArgs,out pStockBillDetailID,billHeader,pRMWHouseID,pProdSchedulingID,pBItemID,
						pBItemAttrib1,default(t_Qty),default(t_Qty),pBItemColor,default(t_nDesc),default(t_nDesc),pBUOMID,
						pBQty,pBQty,pBSndUOMID,pBRate,pBSndQty,pBSndQty,default(t_Status),new t_Price(0m),pBPrice,new t_Price(0m),new t_Price(0m),
						pBAmount,new t_Amount(0m),new t_nDesc(""),default(t_BigID),default(t_BigID),new t_nDesc(""),default(t_Bool),new t_Bool((byte)1),
						pBUOMID,pBQty,default(t_Status),default(t_Price),default(t_Amount),new t_ID(index),pBilletThickness2,
						default(t_Amount),default(t_Qty),default(t_Qty),default(t_nDesc),default(t_Qty),default(t_Price),default(t_Amount),
						pInvoiceDetailID,pSLInvoiceID,default(t_BigID),default(t_BigID),default(t_BigID),default(t_BigID));
				}
			}
			}
			finally
			{
				// Disposal happens only when the enumerator implements IDisposable, and it runs
				// even if an insert throws.
				IDisposable disposable = iEnurator as IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}
			}

			//提交、审核出库单并使其生效
			SubmitStockBill(mIMStockBillHeader,pDALArgs,billHeader);
			// Approval follows submission and precedes taking effect; all three steps act on the
			// header created at the start.
			ApproveStockBill(mIMStockBillHeader,pDALArgs,billHeader);
			TakeStockBillEffect(mIMStockBillHeader,pDALArgs,billHeader,new t_ID(1),new t_Bool((byte)1));
		}

	}
}
