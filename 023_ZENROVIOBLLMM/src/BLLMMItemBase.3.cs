/*
 * Updates one material record and moves a set of materials into another series. Each public method
 * fills a state object and passes one of its methods to DBHelper.ExecInTrans, so the writes run
 * inside a single database transaction. UpdateMaterial copies its parameters into
 * MaterialUpdateState and normalises nulls. It trims and requires the code and forces the usage
 * flags from the item type. It then checks the stored row before saving and finally hands the
 * trimmed code back through its ref parameter. TransferMeterial checks that the target series is a
 * leaf, splits a comma-separated id list and runs the transfer the same way.
 */
using System;
using System.Data;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.IBLLMM;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.Contants;

namespace ZENROVIO.BLLMM
{
    /// <summary>
    /// 物料基础管理
    /// </summary>
    public partial class BLLMMItemBase : BLLObjectBase, IBLLMMItemBase
    {
        #region 更新
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="args"></param>
        /// <param name="NCodeItemID"></param>
        /// <param name="NCode"></param>
        /// <param name="NCodeName"></param>
        /// <param name="MeterialSeriesNCodeID"></param>
        /// <param name="Description"></param>
        /// <param name="ItemType"></param>
        /// <param name="ItemIsLockRate"></param>
        /// <param name="ItemSndUOMRate"></param>
        /// <param name="UseItemAttrib1"></param>
        /// <param name="UseItemAttrib2"></param>
        /// <param name="UseItemAttrib3"></param>
        /// <param name="UseItemAttrib4"></param>
        /// <param name="UseItemAttrib5"></param>
        /// <param name="UseItemAttrib6"></param>
        /// <param name="UOMGroupID"></param>
        /// <param name="PurchaseUOMID"></param>
        /// <param name="StockBillUOMID"></param>
        /// <param name="SalesUOMID"></param>
        /// <param name="ComputeUOMID"></param>
        /// <param name="SndUOMID"></param>
        /// <param name="SaftyStorage"></param>
        /// <param name="LowStorage"></param>
        /// <param name="HightStorage"></param>
        /// <param name="WallThickness"></param>
        /// <param name="ItemModel"></param>
        /// <param name="IsCutoffMeterial"></param>
        /// <param name="MSItemNCodeID"></param>
        /// <param name="MBItemNCodeID"></param>
        /// <param name="ChargeAmount"></param>
        /// <param name="PurchasePeriods"></param>
        /// <param name="SafetyFactor"></param>
        /// <param name="ItemEvaluatePrice"></param>
        /// <param name="CuttingHeight"></param>
        /// <param name="PurchasePrice"></param>
        /// <param name="PurchaseComputePriceMode"></param>
        /// <param name="DoorComputePriceMinArea"></param>
        /// <param name="DoorComputePriceMethod"></param>
        /// <param name="UOM"></param>
        /// <param name="ItemPropertyNCodeID01"></param>
        /// <param name="DefaultDoorPricePolicy"></param>
        /// <param name="DoorFanQty"></param>
        /// <param name="DoorWaistQty"></param>
        /// <param name="DefaultSNQty"></param>
        /// <param name="UnNeedArrangeFlow"></param>
        /// <param name="CanningTypeNCodeID"></param>
        /// <param name="IsRestrainBill"></param>
        /// <param name="CargoPosition"></param>
        /// <param name="WPFactorySeriesID"></param>
        /// <param name="_StuffStyle"></param>
        /// <param name="DefaultSupplierNCodeID"></param>
        /// <param name="ItemPurchaseWarnDay"></param>
        /// <param name="CubeRate"></param>
        /// <param name="IsNeedProduce"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void UpdateMaterial(DALExecuteArgs args, t_BigID NCodeItemID, ref t_nDesc NCode, t_nDesc NCodeName, t_BigID MeterialSeriesNCodeID, t_nDesc Description, t_Status ItemType, t_Bool ItemIsLockRate, t_Float ItemSndUOMRate, t_Bool UseItemAttrib1, t_Bool UseItemAttrib2, t_Bool UseItemAttrib3, t_Bool UseItemAttrib4, t_Bool UseItemAttrib5, t_Bool UseItemAttrib6, t_ID UOMGroupID, t_ID PurchaseUOMID, t_ID StockBillUOMID, t_ID SalesUOMID, t_ID ComputeUOMID, t_ID SndUOMID, t_Qty SaftyStorage, t_Qty LowStorage, t_Qty HightStorage, t_Qty WallThickness, t_nDesc ItemModel, t_Bool IsCutoffMeterial, t_BigID MSItemNCodeID, t_BigID MBItemNCodeID, t_Amount ChargeAmount, t_ID PurchasePeriods, t_Qty SafetyFactor, t_Price ItemEvaluatePrice, t_Qty CuttingHeight, t_Price PurchasePrice, t_Formula PurchaseComputePriceMode, t_Qty DoorComputePriceMinArea, t_Status DoorComputePriceMethod, t_Desc UOM, t_BigID ItemPropertyNCodeID01, t_Price DefaultDoorPricePolicy, t_Qty DoorFanQty, t_Qty DoorWaistQty, t_Qty DefaultSNQty, t_Bool UnNeedArrangeFlow, t_BigID CanningTypeNCodeID, t_Bool IsRestrainBill, t_Desc CargoPosition, t_BigID WPFactorySeriesID, t_Status _StuffStyle, t_BigID DefaultSupplierNCodeID, t_ID ItemPurchaseWarnDay, t_ID CubeRate, t_Bool IsNeedProduce)
        {
            #region 构造接口参数

            // Every value the transaction delegate reads travels in this state object, so each
            // field must be assigned before DBHelper.ExecInTrans runs further down.
            MaterialUpdateState state = new MaterialUpdateState();
            state.Owner = this;
            state.ItemId6 = NCodeItemID;
            state.Code5 = NCodeName;
            state.Quantity11 = DoorComputePriceMinArea;
            state.Status4 = DoorComputePriceMethod;
            state.Remark3 = UOM;
            state.ItemId7 = ItemPropertyNCodeID01;
            state.UnitPrice4 = DefaultDoorPricePolicy;
            state.ItemId8 = MeterialSeriesNCodeID;
            state.Quantity12 = DoorFanQty;
            state.Quantity13 = DoorWaistQty;
            state.Quantity14 = DefaultSNQty;
            state.IsFlag12 = UnNeedArrangeFlow;
            state.Code6 = Description;
            state.ItemId9 = CanningTypeNCodeID;
            state.IsFlag13 = IsRestrainBill;
            state.Id10 = PurchasePeriods;
            state.Quantity15 = SafetyFactor;
            state.Remark4 = CargoPosition;
            state.Status5 = ItemType;
            state.UnitPrice5 = ItemEvaluatePrice;
            state.Quantity16 = CuttingHeight;
            state.ItemId10 = DefaultSupplierNCodeID;
            state.UnitPrice6 = PurchasePrice;
            state.Formula2 = PurchaseComputePriceMode;
            state.IsFlag14 = UseItemAttrib1;
            state.IsFlag15 = UseItemAttrib2;
            state.IsFlag16 = UseItemAttrib3;
            state.IsFlag17 = UseItemAttrib4;
            state.IsFlag18 = UseItemAttrib5;
            state.IsFlag19 = UseItemAttrib6;
            state.Id11 = UOMGroupID;
            state.Id12 = SndUOMID;
            state.IsFlag20 = ItemIsLockRate;
            state.FloatValue2 = ItemSndUOMRate;
            state.Id13 = ComputeUOMID;
            state.Id14 = PurchaseUOMID;
            state.Id15 = StockBillUOMID;
            state.Id16 = SalesUOMID;
            state.Quantity17 = SaftyStorage;
            state.Quantity18 = LowStorage;
            state.Quantity19 = HightStorage;
            state.Quantity20 = WallThickness;
            state.Code7 = ItemModel;
            state.IsFlag21 = IsCutoffMeterial;
            state.ItemId11 = MSItemNCodeID;
            state.ItemId12 = MBItemNCodeID;
            state.Amount2 = ChargeAmount;
            state.Id17 = ItemPurchaseWarnDay;
            // 材积系数
            state.Id18 = CubeRate;
            state.IsFlag22 = IsNeedProduce;

            // These normalisations run before validation and trimming, so later steps such as
            // state.Code5.Value.Trim() depend on the values being filled in here rather than left
            // null.
            state.IsFlag14.IsNullToZero();
            state.IsFlag15.IsNullToZero();
            state.IsFlag16.IsNullToZero();
            state.IsFlag17.IsNullToZero();
            state.IsFlag18.IsNullToZero();
            state.IsFlag19.IsNullToZero();
            state.Amount2.IsNullToZero();
            state.UnitPrice6.IsNullToZero();
            state.Code6.IsNullToEmpty();
            state.Status4.IsNullToZero();
            NCode.IsNullToEmpty();
            state.Code5.IsNullToEmpty();
            state.IsFlag22.IsNullToZero();

            #endregion

            #region 验证储存

            // A null code, or one that is empty after trimming, is refused here.
            if (NCode.Value == null || NCode.Value.Trim() == "")
            {
                throw new Exception("编码不能为空!");
            }
            // The trimmed code goes back into NCode and is copied into Code4. Code4 is the value
            // compared against the stored code, and it is returned to the caller at the end.
            NCode.Value = NCode.Value.Trim();
            state.Code5.Value = state.Code5.Value.Trim();
            // CuttingHeight is only normalised here, after the code check, unlike the other fields
            // handled in the block above.
            state.Quantity16.IsNullToZero();
            state.Code4 = new t_nDesc(NCode.Value);

            #endregion

            #region 根据物料类型设置用途
            // The item type's string form picks fixed values for the six usage flags and the
            // lock-rate flag, overriding what the caller sent. For example, type 2 sets attributes
            // 1 to 3 on, 4 off, 5 and 6 on, and lock-rate on. Types 3 and 4 clear every flag. Any
            // other type keeps the caller's flags.
            switch (state.Status5.Value.ToString())
            {
                case "1":
                    state.IsFlag14.Value = (byte)1;
                    state.IsFlag15.Value = (byte)0;
                    state.IsFlag16.Value = (byte)0;
                    state.IsFlag17.Value = (byte)1;
                    state.IsFlag18.Value = (byte)0;
                    state.IsFlag19.Value = (byte)0;
                    state.IsFlag20.Value = (byte)1;
                    break;
                case "2":
                    state.IsFlag14.Value = (byte)1;
                    state.IsFlag15.Value = (byte)1;
                    state.IsFlag16.Value = (byte)1;
                    state.IsFlag17.Value = (byte)0;
                    state.IsFlag18.Value = (byte)1;
                    state.IsFlag19.Value = (byte)1;
                    state.IsFlag20.Value = (byte)1;
                    break;
                case "3":
                case "4":
                    state.IsFlag14.Value = (byte)0;
                    state.IsFlag15.Value = (byte)0;
                    state.IsFlag16.Value = (byte)0;
                    state.IsFlag17.Value = (byte)0;
                    state.IsFlag18.Value = (byte)0;
                    state.IsFlag19.Value = (byte)0;
                    state.IsFlag20.Value = (byte)0;
                    break;
            }
            #endregion

            // These start empty and are filled from the stored row only when the record is found.
            // If it is not found, they keep their default values.
            state.ItemId13 = new t_BigID();
            state.ItemId14 = new t_BigID();

            //获取当前编码的信息
            DataTable DT = (DataTable)FetchItemById(mMMItemBase, args, state.ItemId6);
            // When no stored row matches the id, every check below is skipped and the update still
            // runs.
            if (DT.Rows.Count > 0)
            {
                DataRow DR = DT.Rows[0];

                #region 已生成库存单不允许修改单位
                // A DBNull unit in the stored row is read as 0. A stored null against a new 0
                // therefore counts as unchanged and does not trigger the stock-bill lookup.
                long stockBillUOMID = DT.Rows[0]["StockBillUOMID"] == DBNull.Value ? 0L : Convert.ToInt64(DT.Rows[0]["StockBillUOMID"]);
                long sndUOMID = DT.Rows[0]["SndUOMID"] == DBNull.Value ? 0L : Convert.ToInt64(DT.Rows[0]["SndUOMID"]);
                // A change of stock unit always triggers the lookup, but a change of secondary
                // unit is ignored for item type 3. For example, a stored stock unit of 5 and a new
                // one of 6 trigger the query, and any stock-bill detail row found then aborts the
                // update.
                if (stockBillUOMID != state.Id15.Value || (state.Status5.Value != 3 && sndUOMID != state.Id12.Value))
                {
                    if (((DataTable)FetchStockBillDetail(mMMItemBase, args, state.ItemId6)).Rows.Count > 0)
                    {
                        throw new Exception(state.Code5.Value + " 已生成过库存单，不允许修改单位");
                    }
                }
                #endregion

                #region 验证是否与已审核物料编码冲突
                // Both flags are read straight from the stored row; this runs only after the unit
                // check has passed.
                bool isApproved = Convert.ToBoolean(DT.Rows[0]["NCodeApproved"]);
                bool isForbidden = Convert.ToBoolean(DT.Rows[0]["NCodeForbidden"]);
                if (isApproved)
                {
                    // The approved check comes first, so a record that is both approved and
                    // forbidden raises the first error code.
                    throw new TSDbException(63248);
                }
                if (isForbidden)
                {
                    throw new TSDbException(63249);
                }
                #endregion

                // Both sides are compared trimmed. The duplicate lookup runs only when the code
                // actually changes, and it receives the current item id alongside the new code.
                string MaterialCode = DR["NCode"].ToString().Trim();
                if (MaterialCode != state.Code4.Value)
                {
                    if (CodeExistsForUpsert(mMMItemBase, args, new t_ID(3), NCode, state.ItemId6))
                    {
                        throw new Exception("指定编码[" + NCode.Value + "]已被使用，请重新指定。");
                    }
                }

                // These hold the stored MS/MB ids, kept apart from the new ones in ItemId11 and
                // ItemId12, so the transaction delegate can work with both the old and the new
                // values.
                state.ItemId13.SetValueWithObject(DR["MSItemNCodeID"]);
                state.ItemId14.SetValueWithObject(DR["MBItemNCodeID"]);
            }

            #region 事务执行

            // The delegate is bound to this state instance, so UpdateMaterials works on exactly
            // the values prepared above when ExecInTrans invokes it with args.
            DBHelper.ExecInTransDelegate ExecSave = new DBHelper.ExecInTransDelegate(state.UpdateMaterials);

            #endregion

            // 1) 不可以在TransactionScope中执行事务, 会报完成分布式处理事务的错误, 原因不明
            // 2) 若要在BLL层中包含DAL的事务, 必须把调用相关BLL类的显式编码放入方法
            DBHelper.ExecInTrans(args, ExecSave);

            // Runs only if the transaction call returned without throwing. The caller's ref code
            // then becomes the trimmed value that was saved.
            NCode.Value = state.Code4.Value;
        }
        #endregion

        #region 物料转移
        /// <summary>
        /// 物料转移
        /// </summary>
        /// <param name="args"></param>
        /// <param name="MeterialSeriesNCodeID"></param>
        /// <param name="ItemNCodeIDStr"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void TransferMeterial(DALExecuteArgs args, t_BigID MeterialSeriesNCodeID, t_nLongDesc ItemNCodeIDStr)
        {

            #region 构造参数
            // This state carries the target series and the item list to TransferMaterials, which
            // the transaction delegate runs.
            MaterialTransferState state = new MaterialTransferState();
            state.Owner = this;

            //当前选择的物料系列树ID
            state.ParentId = MeterialSeriesNCodeID;

            #region 验证选择物料系列是否支持选择
            // Only a series with no child series may receive materials. This is checked before the
            // id list is parsed, so an invalid target fails even when the list is empty.
            if (!IsNCodeLeaf(mMMItemBase, args, state.ParentId))
            {
                throw new Exception("所选类别存在下级系列，请选择有效的系列！");
            }
            #endregion

            // The split does no trimming and keeps empty entries. "12,,34" yields three entries,
            // one of them empty, and an empty string yields a single empty entry, so
            // TransferMaterials receives them as they are.
            state.ItemCodes = ItemNCodeIDStr.Value.Split(',');
            #endregion

            #region 事务执行

            // The same pattern as the update is used: the bound state method is executed inside
            // the transaction that ExecInTrans opens with args.
            DBHelper.ExecInTransDelegate ExecSave = new DBHelper.ExecInTransDelegate(state.TransferMaterials);

            #endregion

            // 1) 不可以在TransactionScope中执行事务, 会报完成分布式处理事务的错误, 原因不明
            // 2) 若要在BLL层中包含DAL的事务, 必须把调用相关BLL类的显式编码放入方法
            DBHelper.ExecInTrans(args, ExecSave);
        }
        #endregion
    }
}
