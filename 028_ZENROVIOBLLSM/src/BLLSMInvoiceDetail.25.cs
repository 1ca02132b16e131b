/*
 * Copies invoice details and saves BOM headers. ImportDetails takes a '\r'-separated list of
 * source detail IDs from Description. For each source row it rebuilds the values, inserts a new
 * detail through Owner.Insert, and copies the row's attached data onto the new ID. The new
 * descriptions, detail IDs, header IDs and item code IDs are collected into four parallel
 * '\r'-joined strings in Column1Text to Column4Text. DeleteHelper.SaveMMBOMHeader works on fields
 * its caller sets first, and either replaces the BOM header or updates it in place.
 */
using System;
using System.Collections.Generic;
using System.Data;

using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.IBLLSM;
using ZENROVIO.IDALSM;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLSM
{    
	/// <summary>
    /// 销售发票明细业务逻辑类
	/// </summary>
	public partial class BLLSMInvoiceDetail : BLLObjectBase, IBLLSMInvoiceDetail
	{
		/// <summary>
		/// 复制发票明细的执行上下文
		/// </summary>
		private sealed partial class CopyContext
		{
			/// <summary>
			/// 按明细ID列表复制发票明细
			/// </summary>
			/// <param name="o">数据库操作参数</param>
			internal void ImportDetails(DALExecuteArgs o)
			{
				string sDescriptions, sInvoiceDetailIDs, sInvoiceHeaderIDs, sItemNCodeIDs;
				string[] arrDetailIDs;
				int i;

				// Entries are split on '\r' only, and each is parsed with Convert.ToInt64, so an
				// empty entry such as one left by a trailing '\r' throws FormatException and stops
				// the copy.
				arrDetailIDs = Description.Value.Split(new char[] { '\r' });
				sDescriptions = "";
				sInvoiceDetailIDs = "";
				sInvoiceHeaderIDs = "";
				sItemNCodeIDs = "";

				// One ID may return zero or more source rows. Each row adds exactly one entry to
				// every output list, so the four lists stay aligned by position.
				for (i = 0; i < arrDetailIDs.Length; i++)
				{
					DataTable dtSource = (DataTable)Owner.mSMInvoiceDetail.GetSMInvoiceDetailByInvoiceDetailIDCopy(o,
						default(t_BigID),
						new t_BigID((long?)Convert.ToInt64(arrDetailIDs[i])));

					foreach (DataRow dr in dtSource.Rows)
					{
						t_nDesc tnNewDescription = default(t_nDesc);
						t_BigID tbiInvoiceNo = new t_BigID(dr["InvoiceNo"]);
						t_BigID tbiInvoiceDetailID = new t_BigID(dr["InvoiceDetailID"]);
						t_BigID tbiBOMHeaderID = new t_BigID(dr["BOMHeaderID"]);
						t_BigID tbiBOMDoorHeaderID = new t_BigID(dr["BOMDoorHeaderID"]);
						t_BigID tbiItemNCodeID = new t_BigID(dr["ItemNCodeID"]);
						t_Qty tqInvoiceQty = new t_Qty(dr["InvoiceQty"]);
						t_Price tpDoorPricePolicy = new t_Price(dr["DoorPricePolicy"]);
						t_Qty tqDoorComputePriceQty = new t_Qty(dr["DoorComputePriceQty"]);
						t_Price tpDoorPriceAddMinus = new t_Price(dr["DoorPriceAddMinus"]);
						t_Float tfDiscountRate = new t_Float(dr["DiscountRate"]);
						t_Price tpOriginalBillPrice;
						t_Amount taOriginalTotalAmount, taOriginalDiscountAmount;
						t_BigDesc tsDescription = new t_BigDesc(dr["Description"]);
						t_BigDesc tsDoorPriceAddMinusDesc = new t_BigDesc(dr["DoorPriceAddMinusDesc"]);
						t_Float tfMaterialDiscountRate = new t_Float(dr["MeterialDiscountRate"]);
						t_Desc tdUOM = new t_Desc(dr["UOM"]);
						t_Bool tbBackSeq = default(t_Bool);
						// Convert.ToBoolean throws on a DBNull IsSpecial, whereas IsCustomDoor
						// below treats DBNull as false.
						t_Bool tbIsSpecial = new t_Bool(Convert.ToBoolean(dr["IsSpecial"]));
						t_Amount taDoorPriceAdjust = new t_Amount(dr["DoorPriceAdjust"]);
						t_Qty tqSNQty = new t_Qty(dr["SNQty"]);
						t_Price tpRoundAmount = new t_Price(dr["RoundAmount"]);
						t_Price tpRoundPrice = new t_Price(dr["RoundPrice"]);
						t_Bool tbIsCustomDoor = new t_Bool(dr["IsCustomDoor"] != DBNull.Value && Convert.ToBoolean(dr["IsCustomDoor"]));
						t_Status tsDimensionType = new t_Status(dr["DimensionType"]);
						t_BigID tbiBOMDoorStructHeaderID = new t_BigID(dr["BOMDoorStructHeaderID"]);
						// The DiscountRate read above is rewritten before Insert as 100 minus the
						// rate times 100, so a stored 0.85 becomes 100 − 85 = 15.
						t_ID tiDetailIndex = new t_ID(dr["DetailIndex"]);

						// 折扣率转换为百分比
						tfDiscountRate.Value = 100m - tfDiscountRate.Value * 100m;

						// 取BOM参数，拼接参数代码与参数值
						object oParms = Owner.mSMInvoiceHeader.GetMMBOMHeaderParmValueFew(o, tbiBOMHeaderID);
						// The three strings are built in step, one entry per parameter row with
						// trailing spaces trimmed, and one "0" per row in the third. For example,
						// rows (W, 900) and (H, 2100) give "W\rH", "900\r2100" and "0\r0".
						string parmCodeStr = "";
						string parmValueStr = "";
						string parmValue0Str = "";

						foreach (DataRow drParm in ((DataTable)oParms).Rows)
						{
							if (parmCodeStr != "")
							{
								parmCodeStr += "\r";
								parmValueStr += "\r";
								parmValue0Str += "\r";
							}
							parmCodeStr += drParm["BOMParmCode"].ToString().TrimEnd();
							parmValueStr += drParm["BOMDoorParmValue"].ToString().TrimEnd();
							parmValue0Str += "0";
						}

						t_nDesc tnParmCode = new t_nDesc(parmCodeStr);
						t_nDesc tnParmValue = new t_nDesc(parmValueStr);
						t_nDesc tnParmValue0 = new t_nDesc(parmValue0Str);
						t_BigID tbiNewInvoiceDetailID;
						t_BigID tbiNewInvoiceHeaderID;
						t_nDesc tnResultDesc;
						t_BigID tbiInvoiceDetailWPDoorInfoID = default(t_BigID);
						DataTable dataTableWPDoorInfo = null;

						// Door info is fetched only when the source row has an
						// InvoiceDetailWPDoorInfoID; the lookup leaves its result in
						// o.SelectResult. Otherwise the table stays null and is passed to Insert
						// wrapped in t_Table.
						if (dr["InvoiceDetailWPDoorInfoID"].ToString() != "")
						{
							t_BigID tbiWPDoorInfoID = new t_BigID(dr["InvoiceDetailWPDoorInfoID"]);

							Owner.SMInvoiceDetail_GetWPDoorInfo(o, tbiInvoiceDetailID, tbiWPDoorInfoID,
								new t_Bool((byte?)1));

							dataTableWPDoorInfo = (DataTable)o.SelectResult;
						}

						// Groups the BOM parameter value rows by BOMDoorParmID. Each key gets a
						// table with the source schema (from Clone) that holds only that
						// parameter's rows, in source order.
						Dictionary<int, DataTable> dictTable = new Dictionary<int, DataTable>();

						// The source table is disposed after grouping. The grouped tables still
						// hold their rows, because ImportRow copies each row into them.
						using (DataTable dtInvoicedetailParmValue = (DataTable)Owner.mSMInvoiceDetail.MMBOMHeaderParmValueList_GetFew(o, tbiBOMHeaderID))
						{
							foreach (DataRow drInvoicedetailParmValue in dtInvoicedetailParmValue.Rows)
							{
								int iBOMDoorParmID = Convert.ToInt32(drInvoicedetailParmValue["BOMDoorParmID"]);

								if (!dictTable.ContainsKey(iBOMDoorParmID))
								{
									DataTable dtSingel = dtInvoicedetailParmValue.Clone();
									dtSingel.ImportRow(drInvoicedetailParmValue);

									dictTable.Add(iBOMDoorParmID, dtSingel);
								}
								else
								{
									dictTable[iBOMDoorParmID].ImportRow(drInvoicedetailParmValue);
								}
							}
						}

						// Creates the new detail under the source row's InvoiceNo with the current
						// login name. The new detail and header IDs come back through out
						// parameters. tnNewDescription, tqDoorComputePriceQty, tiDetailIndex and
						// the WP door info ID are passed by ref, so Insert may change them.
						Owner.Insert(o,
							default(t_BigID),
							new t_nUser(Args.LoginName),
							tbiInvoiceNo,
							out tbiNewInvoiceDetailID,
							out tbiNewInvoiceHeaderID,
							tbiBOMDoorHeaderID,
							tbiItemNCodeID,
							tqInvoiceQty,
							tpDoorPricePolicy,
							ref tqDoorComputePriceQty,
							tpDoorPriceAddMinus,
							tfDiscountRate,
							out tpOriginalBillPrice,
							out taOriginalTotalAmount,
							out taOriginalDiscountAmount,
							tsDescription,
							tsDoorPriceAddMinusDesc,
							tnParmCode,
							tnParmValue,
							tnParmValue0,
							tbBackSeq,
							tbIsSpecial,
							taDoorPriceAdjust,
							tfMaterialDiscountRate,
							tqSNQty,
							tdUOM,
							tpRoundAmount,
							tpRoundPrice,
							ref tnNewDescription,
							default(t_nDesc),
							default(t_Status),
							default(t_BigID),
							default(t_nDesc),
							new t_Price((decimal?)0m),
							tbIsCustomDoor,
							out tnResultDesc,
							default(t_BigID),
							tsDimensionType,
							tbiBOMDoorStructHeaderID,
							new t_Table(dataTableWPDoorInfo),
							new t_Object(dictTable),
							ref tiDetailIndex,
							ref tbiInvoiceDetailWPDoorInfoID,
							default(t_BigID),
							default(t_BigID));

						// A separator is added only once the list is non-empty, so n rows give n−1
						// separators; the same pattern holds in each list.
						if (sDescriptions != "")
						{
							sDescriptions += "\r";
						}
						sDescriptions += tnNewDescription.Value;

						if (sInvoiceDetailIDs != "")
						{
							sInvoiceDetailIDs += "\r";
						}
						sInvoiceDetailIDs += tbiNewInvoiceDetailID.Value;

						if (sInvoiceHeaderIDs != "")
						{
							sInvoiceHeaderIDs += "\r";
						}
						sInvoiceHeaderIDs += tbiNewInvoiceHeaderID.Value;

						if (sItemNCodeIDs != "")
						{
							sItemNCodeIDs += "\r";
						}
						sItemNCodeIDs += tbiItemNCodeID.Value;

						// 复制明细的附属数据
						SnDal.CopySNQty(o, tbiNewInvoiceDetailID, tbiInvoiceDetailID);
						// These copies run after Insert because they need the new detail ID. Each
						// takes the new ID first and the source ID second, except
						// WindowFrameDal.Copy, which takes the source first.
						Owner.mSMInvoiceDetail.CopyAccessory(o, tbiNewInvoiceDetailID, tbiInvoiceDetailID);
						Owner.mSMInvoiceDetail.CopyEXSMInvoiceDetail(o, tbiNewInvoiceDetailID, tbiInvoiceDetailID);
						Owner.mSMInvoiceDetail.CopySMInvoiceAdjustPriceItem(o, tbiNewInvoiceDetailID, tbiInvoiceDetailID);
						Owner.mSMInvoiceDetail.DALSMInvoiceDetail_CopySMInvoiceDetailWPSubject(o, tbiNewInvoiceDetailID, tbiInvoiceDetailID);
						WindowFrameDal.Copy(o, tbiInvoiceDetailID, tbiNewInvoiceDetailID);
					}
				}

				// The outputs are written only after every ID has been processed, so an exception
				// partway through leaves them unchanged.
				Column1Text.Value = sDescriptions;
				Column2Text.Value = sInvoiceDetailIDs;
				Column3Text.Value = sInvoiceHeaderIDs;
				Column4Text.Value = sItemNCodeIDs;
			}

			internal static void EnsureLoaded()
			{
				Bootstrap.BootstrapHelper.DoNothing();
			}
		}

		/// <summary>
		/// BOM抬头保存上下文
		/// </summary>
		private sealed partial class DeleteHelper
		{
			/// <summary>
			/// The caller fills these fields before SaveMMBOMHeader. TargetValue, QtyA–C and
			/// DescA–C are passed by ref and may be changed by Insert or Upate. Both branches set
			/// OutputId.
			/// </summary>
			public t_BigID CurrentValue;
			public t_BigID NewValue;
			public t_BigID OldValue;
			public t_BigID HeaderId;
			public t_nUser User;
			public t_BigID TargetValue;
			public t_Qty QtyA;
			public t_Qty QtyB;
			public t_Qty QtyC;
			public t_nDesc DescA;
			public t_nDesc DescB;
			public t_nDesc DescC;
			public t_nDesc DescD;
			public t_nDesc DescE;
			public t_nDesc DescF;
			public t_Qty OutputId;
			public t_BigID ExistingId;
			public BLLSMInvoiceDetail Owner;

			/// <summary>
			/// 保存BOM抬头，结构变化时新建并删除原抬头，否则更新
			/// </summary>
			/// <param name="o">数据库操作参数</param>
			internal void SaveMMBOMHeader(DALExecuteArgs o)
			{
				// If CurrentValue has no value, nothing is saved, and TargetValue and OutputId
				// keep their earlier contents.
				if (!CurrentValue.Value.HasValue)
				{
					return;
				}

				// When NewValue differs from OldValue, a new header is inserted first and the
				// header at ExistingId is deleted afterwards. If the insert throws, the delete is
				// never reached.
				if (NewValue.Value != OldValue.Value)
				{
					Owner.mMMBOMHeader.Insert(o, HeaderId, User, ref TargetValue, NewValue, ref QtyA, ref QtyB, ref QtyC, ref DescA, ref DescB, ref DescC, DescD, DescE, DescF, default(t_BigID), CurrentValue, out OutputId);
					DeleteBomHeader(Owner.mMMBOMHeader, o, HeaderId, User, ExistingId);
				}
				else
				{
					// Otherwise the header at ExistingId is updated in place. TargetValue is then
					// set to ExistingId, so it names the header that was updated.
					Owner.mMMBOMHeader.Upate(o, HeaderId, User, ExistingId, NewValue, ref QtyA, ref QtyB, ref QtyC, ref DescA, ref DescB, ref DescC, DescD, DescE, DescF, CurrentValue, out OutputId);
					TargetValue.Value = ExistingId.Value;
				}
			}
		}
	}
}
