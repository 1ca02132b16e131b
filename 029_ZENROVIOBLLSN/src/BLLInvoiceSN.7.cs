/*
 * Counts which serial numbers on an invoice's detail rows have actually gone out of stock, then
 * writes per-detail totals back. For each detail row, GetChildSN is queried first. If children
 * exist, each child is synchronised and counted against its own detail ID and type. Otherwise the
 * row's own code is synchronised and counted. Counted codes are collected into a quoted,
 * comma-separated list that drives an in-stock resync of codes that are out but not back in. The
 * totals in OutStockQtyMap are then written out with the current time.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALFactorySN;
using ZENROVIO.DALProfile;
using ZENROVIO.IBLLSBBase;
using ZENROVIO.IBLLSM;
using ZENROVIO.IBLLSN;
using ZENROVIO.IDALSN;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.Contants;

namespace ZENROVIO.BLLSN
{
	public partial class BLLInvoiceSN : BLLObjectBase, IBLLInvoiceSN
	{
		private sealed partial class OutStockFactContext
		{
			/// <summary>
			/// Must run inside the caller's DAL execution context, since every lookup and sync
			/// shares oDALExecuteArgs.
			/// </summary>
			internal void ApplyOutStockFacts(DALExecuteArgs oDALExecuteArgs)
			{
				CYSAREX.DWPUB.BLL.t_Bool oIsExist = default(CYSAREX.DWPUB.BLL.t_Bool);
				string sSNCodes = "";
				foreach (DataRow oDr in this.DetailTable.Rows)
				{
					t_Code oSNCode = new t_Code(oDr["SNCode"]);
					t_BigID oSMBillAuto = new t_BigID(oDr["OutStockDriverID"]);
					// The type code picks which per-part counter AddOutStockQty increments.
					int num = Convert.ToInt16(oDr["SNCodeType"]);
					t_BigID oInvoiceDetailID = new t_BigID(oDr["InvoiceDetailID"]);
					new t_BigID(oDr["InvoiceNo"]);
					DataTable oDt = (DataTable)this.InvoiceBll.mInvoiceSN.GetChildSN(oDALExecuteArgs, new t_nDesc(oSNCode.Value));
					// When children exist, only children are counted. The parent is synchronised
					// afterwards, but its oIsExist result is not checked.
					if (oDt.Rows.Count > 0)
					{
						foreach (DataRow oDr1 in oDt.Rows)
						{
							t_Code oSnCode = new t_Code(oDr1["SNCode"]);
							int nChildType = Convert.ToInt16(oDr1["SNCodeType"]);
							t_BigID oChildDetailID = new t_BigID(oDr1["InvoiceDetailID"]);
							this.InvoiceBll.mInvoiceSN.SynchroOutStockFact(oDALExecuteArgs, oSnCode, out oIsExist, oSMBillAuto);
							// A null flag counts as 0, so the code is not counted.
							if (oIsExist.Value.GetValueOrDefault() == 1)
							{
								sSNCodes = AppendSNCode(sSNCodes, oSnCode.Value);
								this.AddOutStockQty(oChildDetailID, nChildType);
							}
						}
						this.InvoiceBll.mInvoiceSN.SynchroOutStockFact(oDALExecuteArgs, oSNCode, out oIsExist, oSMBillAuto);
					}
					else
					{
						this.InvoiceBll.mInvoiceSN.SynchroOutStockFact(oDALExecuteArgs, oSNCode, out oIsExist, oSMBillAuto);
						if (oIsExist.Value.GetValueOrDefault() == 1)
						{
							sSNCodes = AppendSNCode(sSNCodes, oSNCode.Value);
							this.AddOutStockQty(oInvoiceDetailID, num);
						}
					}
				}
				// An empty list means nothing was counted, so the out-but-not-in lookup is
				// skipped.
				if (sSNCodes != "")
				{
					DataTable oInvoiceSNData = (DataTable)this.InvoiceBll.mInvoiceSN.GetOutStockUnInStock(oDALExecuteArgs, new t_nDesc(sSNCodes));
					if (oInvoiceSNData.Rows.Count > 0)
					{
						this.InvoiceBll.SynchroInStock(oDALExecuteArgs, new t_Table(oInvoiceSNData), new CYSAREX.DWPUB.BLL.t_Bool(new byte?((byte)1)));
					}
				}
				// One OutStockFact call per distinct detail ID, carrying its accumulated counts.
				foreach (KeyValuePair<long, OBJOutStockQty> item in this.OutStockQtyMap)
				{
					this.InvoiceBll.mBLLSMInvoiceDetail.OutStockFact(oDALExecuteArgs, default(t_BigID), new t_BigID(new long?(item.Key)), new t_Qty(new decimal?(item.Value.OutStockAll)), new t_Qty(new decimal?(item.Value.OutStockFrame)), new t_Qty(new decimal?(item.Value.OutStockFan)), new t_Qty(new decimal?(item.Value.OutStockGlass)), new t_Qty(new decimal?(item.Value.OutStockBoard)), new t_Qty(new decimal?(item.Value.OutStockWaist)), new t_Qty(new decimal?(item.Value.OutStockFitting)), new t_Qty(new decimal?(item.Value.OutStockOther)), new t_DTSmall(new DateTime?(DateTime.Now)));
				}
			}

			/// <summary>
			/// Quotes the code with single quotes doubled and appends it with a comma separator.
			/// Example: from "" adding O'K gives 'O''K'; then adding A1 gives 'O''K','A1'. A null
			/// code adds an empty pair of quotes, because string.Concat treats null as empty.
			/// </summary>
			private static string AppendSNCode(string sSNCodes, string sSNCode)
			{
				if (sSNCodes != "")
				{
					sSNCodes = string.Concat(sSNCodes, ",");
				}
				string sQuoted = sSNCode == null ? null : sSNCode.Replace("'", "''");
				return string.Concat(sSNCodes, "'", sQuoted, "'");
			}

			/// <summary>
			/// Adds one unit to a detail's total, plus one unit to the counter matching the type
			/// code. Codes 0 to 6 map to frame, fan, glass, waist, board, fitting and other; any
			/// other code raises only OutStockAll.
			/// </summary>
			private void AddOutStockQty(t_BigID oInvoiceDetailID, int nSNCodeType)
			{
				int outStockFrame = nSNCodeType == 0 ? 1 : 0;
				int outStockFan = nSNCodeType == 1 ? 1 : 0;
				int outStockGlass = nSNCodeType == 2 ? 1 : 0;
				int outStockWaist = nSNCodeType == 3 ? 1 : 0;
				int outStockBoard = nSNCodeType == 4 ? 1 : 0;
				int outStockFitting = nSNCodeType == 5 ? 1 : 0;
				int outStockOther = nSNCodeType == 6 ? 1 : 0;
				// Throws if the detail ID has no value.
				long nKey = oInvoiceDetailID.Value.Value;
				// The first hit for a key creates the entry with OutStockAll 1. Example: two
				// type-2 codes on detail 7 give All 2 and Glass 2, with every other counter 0.
				if (this.OutStockQtyMap.ContainsKey(nKey))
				{
					OBJOutStockQty oOBJOutStockQty = this.OutStockQtyMap[nKey];
					oOBJOutStockQty.OutStockAll = oOBJOutStockQty.OutStockAll + 1;
					oOBJOutStockQty.OutStockFrame = oOBJOutStockQty.OutStockFrame + outStockFrame;
					oOBJOutStockQty.OutStockFan = oOBJOutStockQty.OutStockFan + outStockFan;
					oOBJOutStockQty.OutStockGlass = oOBJOutStockQty.OutStockGlass + outStockGlass;
					oOBJOutStockQty.OutStockBoard = oOBJOutStockQty.OutStockBoard + outStockBoard;
					oOBJOutStockQty.OutStockWaist = oOBJOutStockQty.OutStockWaist + outStockWaist;
					oOBJOutStockQty.OutStockFitting = oOBJOutStockQty.OutStockFitting + outStockFitting;
					oOBJOutStockQty.OutStockOther = oOBJOutStockQty.OutStockOther + outStockOther;
				}
				else
				{
					OBJOutStockQty oOBJOutStockQty = new OBJOutStockQty()
					{
						OutStockAll = 1,
						OutStockFrame = outStockFrame,
						OutStockFan = outStockFan,
						OutStockGlass = outStockGlass,
						OutStockWaist = outStockWaist,
						OutStockBoard = outStockBoard,
						OutStockFitting = outStockFitting,
						OutStockOther = outStockOther
					};
					this.OutStockQtyMap.Add(nKey, oOBJOutStockQty);
				}
			}
		}

		private sealed partial class InvoiceSyncArgs
		{
			public DataTable Table;

			public string SnCodes;

			public Dictionary<long, OBJOutStockQty> Quantities;

			public BLLInvoiceSN Owner;
		}
	}
}
