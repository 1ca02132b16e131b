/*
 * Updates and looks up material items on SQL Server. It does this by running inline T-SQL against
 * dbo.BDNCode, dbo.MMItemBase and dbo.WPDisconnectItem. Each method fills a
 * TSDbParameterCollection whose names match the @-variables in its statement, then runs it through
 * ExecuteNonQuery or ExecuteScalar. The two methods with a ref code argument send that argument
 * with a third constructor argument of true and read its value back from the collection after
 * execution. The three void methods wrap any failure with SysError.CreateDALException, tagged with
 * the method name and args.LogString. The two existence checks let exceptions pass through
 * unwrapped.
 */
using System;
using System.Text;
using System.Data;
using ZENROVIO;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALMM;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.BLL.Const;
using BLL = CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLMM
{
    public partial class DALMMItemBase : IDALMMItemBase
    {
        /// <summary>
        /// Saves an edited material in one batch. First it rewrites the item's code row in BDNCode,
        /// then its MMItemBase row, both matched on NCodeItemID = ItemNCodeID. If no row has that
        /// ID, both updates affect nothing and the method still completes normally. The name, full
        /// name and code written to BDNCode are written again into MMItemBase so the two tables
        /// hold the same values. ItemNCode comes back through ref after the batch runs.
        /// </summary>
        public void DALMMItemBase_UpdateMaterial(DALExecuteArgs args,
            BLL.t_BigID ItemNCodeID,
            ref BLL.t_nDesc ItemNCode,
            BLL.t_nDesc ItemNCodeName,
            BLL.t_Qty DoorComputePriceMinArea,
            BLL.t_Status DoorComputePriceMethod,
            BLL.t_Desc UOM,
            BLL.t_BigID ItemPropertyNCodeID01,
            BLL.t_Price DefaultDoorPricePolicy,
            BLL.t_BigID MeterialSeriesNCodeID,
            BLL.t_Qty DoorFanQty,
            BLL.t_Qty DoorWaistQty,
            BLL.t_Qty DefaultSNQty,
            BLL.t_Bool UnNeedArrangeFlow,
            BLL.t_nDesc Description,
            BLL.t_BigID CanningTypeNCodeID,
            BLL.t_Bool IsRestrainBill,
            BLL.t_ID PurchasePeriods,
            BLL.t_Qty SafetyFactor,
            BLL.t_Desc CargoPosition,
            BLL.t_Status ItemType,
            BLL.t_Price ItemEvaluatePrice,
            BLL.t_Qty CuttingHeight,
            BLL.t_BigID DefaultSupplierNCodeID,
            BLL.t_Price PurchasePrice,
            BLL.t_Formula PurchaseComputePriceMode,
            BLL.t_Bool UseItemAttrib1,
            BLL.t_Bool UseItemAttrib2,
            BLL.t_Bool UseItemAttrib3,
            BLL.t_Bool UseItemAttrib4,
            BLL.t_Bool UseItemAttrib5,
            BLL.t_Bool UseItemAttrib6,
            BLL.t_ID UOMGroupID,
            BLL.t_ID SndUOMID,
            BLL.t_Bool ItemIsLockRate,
            BLL.t_Float ItemSndUOMRate,
            BLL.t_ID ComputeUOMID,
            BLL.t_ID PurchaseUOMID,
            BLL.t_ID StockBillUOMID,
            BLL.t_ID SalesUOMID,
            BLL.t_Qty SaftyStorage,
            BLL.t_Qty LowStorage,
            BLL.t_Qty HightStorage,
            BLL.t_Qty WallThickness,
            BLL.t_nDesc ItemModel,
            BLL.t_Bool IsCutoffMeterial,
            BLL.t_BigID MSItemNCodeID,
            BLL.t_BigID MBItemNCodeID,
            BLL.t_Amount ChargeAmount,
            BLL.t_ID ItemPurchaseWarnDay,
            BLL.t_ID CubeRate,
            BLL.t_Bool IsNeedProduce)
        {
            // Declared outside the try so the collection exists when the batch is executed and
            // when ItemNCode is read back afterwards.
            TSDbParameterCollection dbParam = null;
            try
            {
                // In BDNCode, NCodeFull and NCodeCurrent are both set equal to the code itself,
                // and NCodeNameFull equals the name. @NCodeItemIDSeq is declared but never
                // assigned, so it stays NULL and isnull keeps the row's existing NCodeItemIDSeq.
                // @ItemPropertyFullName is fixed to an empty string, so each save clears
                // MMItemBase.ItemPropertyFullName. Adding a column means adding both a SET line
                // here and a matching dbParam entry below.
                string target = @"
				declare @ParentNCodeItemID		t_BigID
				declare @SessionID				t_BigID
				declare @Return					int
				declare @NCodeItemIDSeq			int
				declare @NCodeCurrent			t_Code
				declare  @LockerID			t_BigID		


--************
declare	@NCodeFull	t_nLongDesc
declare	@NCodeNameFull	t_nLongDesc
declare	@NCodeNameFullUpper	t_nLongDesc
declare	@NCodeFullUpper	t_nLongDesc
declare	@NCodeForbidden		t_Bool
declare	@NCodeApproved		t_Bool
declare	@NCodeCurrentOld	t_NumCode
declare @NCodeClassID		t_ID

set @NCodeClassID = 3

-- 当编码为空时BLL已经不通过，所以此处再处理编码是没意义的，删除旧代码

set	@NCodeNameFull = @ItemNCodeName
set	@NCodeFull = @ItemNCode
set	@NCodeCurrent = @ItemNCode

update	dbo.BDNCode
set	NCodeName = @ItemNCodeName,
	NCodeNameFull = @NCodeNameFull,
	Description = @Description,
	NCode =@ItemNCode,
	NCodeFull = @NCodeFull,
	NCodeCurrent =@NCodeCurrent,
	NCodeItemIDSeq = isnull(@NCodeItemIDSeq, NCodeItemIDSeq)
where	NCodeItemID = @ItemNCodeID

--**************

declare @ItemPropertyFullName		varchar(100)
set @ItemPropertyFullName = ''


				update dbo.MMItemBase
				set ItemPropertyNCodeID01 = @ItemPropertyNCodeID01,
					UOM = @UOM,
					DoorComputePriceMinArea = @DoorComputePriceMinArea,
					DoorComputePriceMethod = @DoorComputePriceMethod,
					DefaultDoorPricePolicy = @DefaultDoorPricePolicy,
					ItemPropertyFullName = @ItemPropertyFullName,
					MeterialSeriesNCodeID = @MeterialSeriesNCodeID,
                    DoorFanQty = @DoorFanQty,
                    DoorWaistQty = @DoorWaistQty,
                    DefaultSNQty = @DefaultSNQty,
                    UnNeedArrangeFlow = @UnNeedArrangeFlow,
                    CanningTypeNCodeID = @CanningTypeNCodeID,
                    IsRestrainBill = @IsRestrainBill,
                    PurchasePeriods = @PurchasePeriods,
                    SafetyFactor = @SafetyFactor,
                    CargoPosition = @CargoPosition,
                    ItemEvaluatePrice = @ItemEvaluatePrice,
                    NCodeName = @ItemNCodeName,
	                NCodeNameFull = @NCodeNameFull,
	                NCode = @ItemNCode,
                    CuttingHeight=@CuttingHeight,
                    DefaultSupplierNCodeID=@DefaultSupplierNCodeID,
                    PurchasePrice = @PurchasePrice,
                    PurchaseComputePriceMode = @PurchaseComputePriceMode,
                    UseItemAttrib1 = @UseItemAttrib1,
                    UseItemAttrib2 = @UseItemAttrib2,
                    UseItemAttrib3 = @UseItemAttrib3,
                    UseItemAttrib4 = @UseItemAttrib4,
                    UseItemAttrib5 = @UseItemAttrib5,
                    UseItemAttrib6 = @UseItemAttrib6,
                    UOMGroupID = @UOMGroupID,
                    SndUOMID = @SndUOMID,
                    ItemIsLockRate = @ItemIsLockRate,
                    ComputeUOMID = @ComputeUOMID,
                    PurchaseUOMID = @PurchaseUOMID,
                    StockBillUOMID = @StockBillUOMID,
                    SalesUOMID = @SalesUOMID,
                    ItemSndUOMRate = @ItemSndUOMRate,
                    SaftyStorage = @SaftyStorage,
                    LowStorage = @LowStorage,
                    HightStorage = @HightStorage,
                    WallThickness = @WallThickness,
                    ItemModel = @ItemModel,
                    MBItemNCodeID = @MBItemNCodeID,
                    MSItemNCodeID = @MSItemNCodeID,
                    IsCutoffMeterial = @IsCutoffMeterial,
                    ChargeAmount = @ChargeAmount,
                    ItemPurchaseWarnDay = @ItemPurchaseWarnDay,
                    CubeRate = @CubeRate,
                    IsNeedProduce = @IsNeedProduce 
				where NCodeItemID = @ItemNCodeID

";

                string target2 = "Material";

                target2 = target2.Trim();

                // target2 is a fixed non-empty literal, so this check always passes and the
                // collection is always built before execution.
                if (SysString.IsNotNullOrEmpty(target2))
                {
                    #region Entity参数

                    dbParam = new TSDbParameterCollection();


                    dbParam.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));

                    // The third argument true is what lets the value be read back at the end of
                    // the method. The batch never assigns @ItemNCode, so the value returned is the
                    // one sent.
                    dbParam.Add(new TSDbParameter("ItemNCode", ItemNCode, true));

                    dbParam.Add(new TSDbParameter("ItemNCodeName", ItemNCodeName));

                    dbParam.Add(new TSDbParameter("DoorComputePriceMinArea", DoorComputePriceMinArea));

                    dbParam.Add(new TSDbParameter("DoorComputePriceMethod", DoorComputePriceMethod));

                    dbParam.Add(new TSDbParameter("UOM", UOM));

                    dbParam.Add(new TSDbParameter("ItemPropertyNCodeID01", ItemPropertyNCodeID01));

                    dbParam.Add(new TSDbParameter("DefaultDoorPricePolicy", DefaultDoorPricePolicy));

                    dbParam.Add(new TSDbParameter("MeterialSeriesNCodeID", MeterialSeriesNCodeID));

                    dbParam.Add(new TSDbParameter("DoorFanQty", DoorFanQty));

                    dbParam.Add(new TSDbParameter("DoorWaistQty", DoorWaistQty));

                    dbParam.Add(new TSDbParameter("DefaultSNQty", DefaultSNQty));

                    dbParam.Add(new TSDbParameter("UnNeedArrangeFlow", UnNeedArrangeFlow));

                    dbParam.Add(new TSDbParameter("Description", Description));

                    dbParam.Add(new TSDbParameter("CanningTypeNCodeID", CanningTypeNCodeID));

                    dbParam.Add(new TSDbParameter("IsRestrainBill", IsRestrainBill));

                    dbParam.Add(new TSDbParameter("PurchasePeriods", PurchasePeriods));

                    dbParam.Add(new TSDbParameter("SafetyFactor", SafetyFactor));

                    dbParam.Add(new TSDbParameter("CargoPosition", CargoPosition));

                    dbParam.Add(new TSDbParameter("ItemEvaluatePrice", ItemEvaluatePrice));

                    dbParam.Add(new TSDbParameter("CuttingHeight", CuttingHeight));

                    dbParam.Add(new TSDbParameter("DefaultSupplierNCodeID", DefaultSupplierNCodeID));

                    dbParam.Add(new TSDbParameter("PurchasePrice", PurchasePrice));

                    dbParam.Add(new TSDbParameter("PurchaseComputePriceMode", PurchaseComputePriceMode));

                    dbParam.Add(new TSDbParameter("UseItemAttrib1", UseItemAttrib1));

                    dbParam.Add(new TSDbParameter("UseItemAttrib2", UseItemAttrib2));

                    dbParam.Add(new TSDbParameter("UseItemAttrib3", UseItemAttrib3));

                    dbParam.Add(new TSDbParameter("UseItemAttrib4", UseItemAttrib4));

                    dbParam.Add(new TSDbParameter("UseItemAttrib5", UseItemAttrib5));

                    dbParam.Add(new TSDbParameter("UseItemAttrib6", UseItemAttrib6));

                    dbParam.Add(new TSDbParameter("UOMGroupID", UOMGroupID));

                    dbParam.Add(new TSDbParameter("SndUOMID", SndUOMID));

                    dbParam.Add(new TSDbParameter("ItemIsLockRate", ItemIsLockRate));

                    dbParam.Add(new TSDbParameter("ItemSndUOMRate", ItemSndUOMRate));

                    dbParam.Add(new TSDbParameter("ComputeUOMID", ComputeUOMID));

                    dbParam.Add(new TSDbParameter("PurchaseUOMID", PurchaseUOMID));

                    dbParam.Add(new TSDbParameter("StockBillUOMID", StockBillUOMID));

                    dbParam.Add(new TSDbParameter("SalesUOMID", SalesUOMID));

                    dbParam.Add(new TSDbParameter("SaftyStorage", SaftyStorage));

                    dbParam.Add(new TSDbParameter("LowStorage", LowStorage));

                    dbParam.Add(new TSDbParameter("HightStorage", HightStorage));

                    dbParam.Add(new TSDbParameter("WallThickness", WallThickness));

                    dbParam.Add(new TSDbParameter("ItemModel", ItemModel));

                    dbParam.Add(new TSDbParameter("IsCutoffMeterial", IsCutoffMeterial));

                    dbParam.Add(new TSDbParameter("MSItemNCodeID", MSItemNCodeID));

                    dbParam.Add(new TSDbParameter("MBItemNCodeID", MBItemNCodeID));

                    dbParam.Add(new TSDbParameter("ChargeAmount", ChargeAmount));

                    dbParam.Add(new TSDbParameter("ItemPurchaseWarnDay", ItemPurchaseWarnDay));

                    dbParam.Add(new TSDbParameter("CubeRate", CubeRate));

                    dbParam.Add(new TSDbParameter("IsNeedProduce", IsNeedProduce));

                    dbParam.Add(new TSDbParameter("LoginName", new t_nDesc(args.LoginName)));

                    #endregion
                }
                // Both updates run as one command with the shared parameter collection. Every
                // @-name used in the batch must exist in dbParam, or the execution fails and lands
                // in the catch below.
                ExecuteNonQuery(args, CommandType.Text, target, dbParam, true);

                // Copies the value of the ItemNCode parameter back into the caller's ref argument.
                // This must come after execution, and the lookup key must match the name used when
                // the parameter was added.
                ItemNCode.SetValueWithObject(dbParam["ItemNCode"].Value);
            }
            catch (Exception e)
            {
                // The original exception is passed in, together with the class and method names
                // and the request's log string. Callers therefore receive a DAL exception that
                // identifies this call.
                throw SysError.CreateDALException(e, "DW.DALMSSQLMM.DALMMItemBase", "DALMMItemBase_UpdateMaterial", args.LogString);
            }
        }

        /// <summary>
        /// Builds an item code from a name. It calls the database function dbo.FN_BDNCode_PY on the
        /// right-trimmed name. When that function yields NULL or an empty string, the name itself,
        /// untrimmed, becomes the code. For example, if the function returns NULL for a given name,
        /// NCode comes back equal to that exact name.
        /// </summary>
        public void DALMMItemBase_GenNCodeByName(DALExecuteArgs args, ref BLL.t_nDesc NCode, BLL.t_nDesc NCodeName)
        {
            TSDbParameterCollection dbParam = null;
            try
            {
                // Any value the caller passed in NCode is discarded here, so the statement's
                // result depends only on NCodeName.
                NCode = default(BLL.t_nDesc);

                // isnull(@NCode,'')='' treats a NULL result and an empty result the same way, so
                // both fall back to the name.
                string target = @"

set @NCode = dbo.FN_BDNCode_PY(rtrim(@NCodeName))

if isnull(@NCode,'')=''
begin
    set @NCode = @NCodeName
end

";

                string target2 = "Material";

                target2 = target2.Trim();

                if (SysString.IsNotNullOrEmpty(target2))
                {
                    #region Entity参数

                    dbParam = new TSDbParameterCollection();

                    dbParam.Add(new TSDbParameter("NCode", NCode, true));

                    dbParam.Add(new TSDbParameter("NCodeName", NCodeName));

                    #endregion
                }
                ExecuteNonQuery(args, CommandType.Text, target, dbParam, true);

                // Reads the computed code from the NCode parameter into the caller's ref argument.
                // This only works after ExecuteNonQuery has run.
                NCode.SetValueWithObject(dbParam["NCode"].Value);
            }
            catch (Exception e)
            {
                throw SysError.CreateDALException(e, "DW.DALMSSQLMM.DALMMItemBase", "DALMMItemBase_GenNCodeByName", args.LogString);
            }
        }

        /// <summary>
        /// Reports whether another BDNCode row in the same code class already uses NCode. When
        /// NCodeItemID is null, any row with that code counts, which fits a new item with no row of
        /// its own yet. When NCodeItemID is set, the item's own row is excluded, so saving an item
        /// with its unchanged code is not reported as a duplicate.
        /// </summary>
        public bool ExistsCodeInsertUpdate(DALExecuteArgs args, t_ID NCodeClasID, t_nDesc NCode, t_BigID NCodeItemID)
        {
            TSDbParameterCollection dbParam = null;
            string strSql = string.Empty;

            NCodeItemID.NullIfZero();

            dbParam = new TSDbParameterCollection();

            dbParam.Add(new TSDbParameter("NCodeClasID", NCodeClasID));
            dbParam.Add(new TSDbParameter("NCode", NCode));
            dbParam.Add(new TSDbParameter("NCodeItemID", NCodeItemID));

            strSql = @"
select 1
from dbo.BDNCode i
where  NCodeClassID = @NCodeClasID and NCode = @NCode and ( @NCodeItemID is null or NCodeItemID <> @NCodeItemID )
";

            // The query selects 1 for each matching row, so any match gives a positive scalar and
            // the method returns true. A result that does not convert to a positive int returns
            // false.
            if (SysObject.To<int>(this.ExecuteScalar(args, strSql, dbParam)) > 0)
                return true;

            return false;

        }

		/// <summary>
		/// Sets ForbiddenToNetOrder to the same value for every item whose ID appears in the
		/// comma-separated NCodeItemIDs text. A list with no usable ID updates nothing.
		/// </summary>
		public void DALMMItemBase_UpdateForbiddenToNetOrder(DALExecuteArgs args, BLL.t_nDesc NCodeItemIDs, BLL.t_Bool ForbiddenToNetOrder)
		{
			TSDbParameterCollection dbParam =  null;
			try
			{
			// The {0} placeholder is replaced by the cleaned ID list just before execution. Only
			// @ForbiddenToNetOrder is sent as a real parameter.
			string target = @"
Update dbo.MMItemBase
set ForbiddenToNetOrder = @ForbiddenToNetOrder
where NCodeItemID in ({0})
"; 
			
			string target2 = "Material";

			target2 = target2.Trim();

			if (SysString.IsNotNullOrEmpty(target2))
			{
				#region Entity参数

				dbParam = new TSDbParameterCollection();


                dbParam.Add(new TSDbParameter("ForbiddenToNetOrder", ForbiddenToNetOrder));

				#endregion
			}
			// A null value leaves the builder empty, which leads to the early return below.
			string strNCodeItemIDs = NCodeItemIDs.Value;

                StringBuilder safeNCodeItemIDs = new StringBuilder();
                if (strNCodeItemIDs != null)
                {
                    // Each piece is trimmed of spaces and then of single quotes before it is
                    // parsed as a long. Pieces that do not parse are dropped without error. For
                    // example, "12, '34',abc" becomes "12,34". Only digits and commas can
                    // therefore reach the IN clause.
                    foreach (string itemID in strNCodeItemIDs.Split(','))
                    {
                        long parsedID;
                        if (long.TryParse(itemID.Trim().Trim('\''), out parsedID))
                        {
                            // A comma is placed only between IDs, never before the first, so the
                            // list has no leading or trailing comma.
                            if (safeNCodeItemIDs.Length > 0)
                                safeNCodeItemIDs.Append(',');
                            safeNCodeItemIDs.Append(parsedID);
                        }
                    }
                }
                
                // The ID list is spliced into the IN clause with string.Format because a single
                // parameter can't stand for a list of values. {0} is the only placeholder in the
                // statement, so no other braces may be added to it.
                // With no ID left the IN list would be empty and invalid, so nothing is updated.
                if (safeNCodeItemIDs.Length == 0) return;
                target = string.Format(target, safeNCodeItemIDs.ToString());
				ExecuteNonQuery(args, CommandType.Text, target, dbParam, true);

			}
			catch(Exception e)
			{
				throw SysError.CreateDALException(e, "DW.DALMSSQLMM.DALMMItemBase", "DALMMItemBase_UpdateForbiddenToNetOrder", args.LogString);
			}
		}

        /// <summary>
        /// Reports whether WPDisconnectItem already has a row for ItemNCodeID other than the row
        /// identified by DisconnectItemID. If DisconnectItemID is null, any row for the item
        /// counts. Unlike ExistsCodeInsertUpdate, this method has no NullIfZero step, so a zero
        /// DisconnectItemID is sent as 0 and is compared as a real ID.
        /// </summary>
        public bool CheckDisconnectItemExists(DALExecuteArgs args, t_BigID DisconnectItemID, t_BigID ItemNCodeID)
        {
            TSDbParameterCollection dbParam = null;
            string strSql = string.Empty;

            dbParam = new TSDbParameterCollection();

            dbParam.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            dbParam.Add(new TSDbParameter("DisconnectItemID", DisconnectItemID));

            strSql = @"
select 1
from dbo.WPDisconnectItem i
where  ItemNCodeID = @ItemNCodeID and ( @DisconnectItemID is null or DisconnectItemID <> @DisconnectItemID )
";

            // As in ExistsCodeInsertUpdate, any match selects 1, which gives true. A result that
            // does not convert to a positive int returns false.
            if (SysObject.To<int>(this.ExecuteScalar(args, strSql, dbParam)) > 0)
                return true;

            return false;

        }
    }
}
