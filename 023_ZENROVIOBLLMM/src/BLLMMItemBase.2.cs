/*
 * Adds a material record. InsertMaterial copies its many arguments onto an InsertMaterialWorker,
 * normalizes selected fields, rejects a caller-supplied code that already exists, and overrides
 * the attribute and lock-rate flags by item type. When no code is given, it asks the data layer to
 * derive one from the name and makes it unique through GenerateUniqueNCode, which appends a rising
 * counter. The worker's InsertMaterials then runs inside a transaction, and the new ID and final
 * code are handed back through the two ref parameters. Both methods look rows up through the
 * mMMItemBase data object.
 */
using System;
using System.Runtime.CompilerServices;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.IBLLMM;

namespace ZENROVIO.BLLMM
{
    /// <summary>
    ///物料接口对象的业务逻辑类
    /// </summary>
    public partial class BLLMMItemBase : BLLObjectBase, IBLLMMItemBase
    {
        #region 增加物料
        /// <summary>
        /// 增加物料
        /// </summary>
        /// <param name="args">执行过程参数</param>
        /// <param name="NCodeItemID">物料ID</param>
        /// <param name="NCode">物料编码</param>
        /// <param name="NCodeName">物料名称</param>
        /// <param name="MeterialSeriesNCodeID">系列编码ID</param>
		/// <param name="Description">物料描述</param>
        /// <param name="ItemType">物料类型</param>
		/// <param name="ItemIsLockRate">换算关系是否锁定</param>
        /// <param name="ItemSndUOMRate">辅助单位换算关系</param>
        /// <param name="UseItemAttrib1">属性1</param>
		/// <param name="UseItemAttrib2">属性2</param>
		/// <param name="UseItemAttrib3">属性3</param>
		/// <param name="UseItemAttrib4">属性4</param>
		/// <param name="UseItemAttrib5">属性5</param>
		/// <param name="UseItemAttrib6">属性6</param>
		/// <param name="UOMGroupID">计量范围ID</param>
		/// <param name="PurchaseUOMID">采购单位ID</param>
		/// <param name="StockBillUOMID">库存核算单位ID</param>
		/// <param name="SalesUOMID">销售单位ID</param>
		/// <param name="ComputeUOMID">计算单位ID</param>
		/// <param name="SndUOMID">辅助单位ID</param>
		/// <param name="SaftyStorage">安全库存</param>
		/// <param name="LowStorage">低库存</param>
		/// <param name="HightStorage">高库存</param>
        /// <param name="WallThickness">壁厚(层板/中纤板/LOCK规格型号)（单位：厘米）</param>
        /// <param name="ItemModel">规格型号</param>
        /// <param name="IsCutoffMeterial">订货余料是否自动转化为余料</param>
        /// <param name="MSItemNCodeID">物料的料厚物料编码ID</param>
        /// <param name="MBItemNCodeID">封边的料厚物料编码ID</param>
        /// <param name="ChargeAmount">料劵金额(按金额记账的辅料用)</param>
        /// <param name="PurchasePeriods">采购周期</param>
        /// <param name="SafetyFactor">安全系数</param>
        /// <param name="ItemEvaluatePrice">暂估价(用于暂估价入库计算)</param>
        /// <param name="CuttingHeight">封边开料高度（单位：厘米）</param>
        /// <param name="PurchasePrice">物料的采购价格（建议用于采购报价取的价格）</param>
        /// <param name="PurchaseComputePriceMode">采购报价计算方式(按运算公式取计算价格的采购报价方式可用)</param>
        /// <param name="DoorComputePriceMinArea">定制安装ERP用;计价最小面积(单位：平方米)</param>		
		/// <param name="UOM">计量单位(为与老版本兼容,此字段保留)</param>
        /// <param name="DoorComputePriceMethod">定制安装ERP用;计价方式(0地板，1门，2楼梯，3橱柜，4顶线，5装饰线)</param>
        /// <param name="ItemPropertyNCodeID01">定制安装用;花色编码(板面颜色，以编码属性中的物件属性为依据)</param>
        /// <param name="DefaultDoorPricePolicy">定制安装用;门物料计算报价策略(最高订货价，最低订货价，平均订货价)</param>
        /// <param name="DoorFanQty">定制安装ERP用;物料制单时默认扇数，只针对装饰门、原木门</param>
        /// <param name="DoorWaistQty">定制安装ERP用;物料制单时默认腰线数，只针对装饰门、原木门</param>
        /// <param name="DefaultSNQty">默认SN数</param>
        /// <param name="UnNeedArrangeFlow">无需排产</param>
        /// <param name="CanningTypeNCodeID">封边端代码物料编码ID(用于AI_P生成需要底材的家俬制品，如桌面，橱柜顶线等)</param>
        /// <param name="IsRestrainBill">是否受单据打印管控</param>
        /// <param name="CargoPosition">物料库位</param>
        /// <param name="WPFactorySeriesID">DW家俬系列ID</param>
        /// <param name="_StuffStyle">物料类型</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InsertMaterial(ZENROVIO.DALProfile.DALExecuteArgs args, 
            ref CYSAREX.DWPUB.BLL.t_BigID NCodeItemID, 
            ref CYSAREX.DWPUB.BLL.t_nDesc NCode, 
            CYSAREX.DWPUB.BLL.t_nDesc NCodeName, 
            CYSAREX.DWPUB.BLL.t_BigID MeterialSeriesNCodeID, 
            CYSAREX.DWPUB.BLL.t_nDesc Description, 
            CYSAREX.DWPUB.BLL.t_Status ItemType, 
            CYSAREX.DWPUB.BLL.t_Bool ItemIsLockRate, 
            CYSAREX.DWPUB.BLL.t_Float ItemSndUOMRate, 
            CYSAREX.DWPUB.BLL.t_Bool UseItemAttrib1, 
            CYSAREX.DWPUB.BLL.t_Bool UseItemAttrib2, 
            CYSAREX.DWPUB.BLL.t_Bool UseItemAttrib3, 
            CYSAREX.DWPUB.BLL.t_Bool UseItemAttrib4, 
            CYSAREX.DWPUB.BLL.t_Bool UseItemAttrib5, 
            CYSAREX.DWPUB.BLL.t_Bool UseItemAttrib6, 
            CYSAREX.DWPUB.BLL.t_ID UOMGroupID, 
            CYSAREX.DWPUB.BLL.t_ID PurchaseUOMID, 
            CYSAREX.DWPUB.BLL.t_ID StockBillUOMID, 
            CYSAREX.DWPUB.BLL.t_ID SalesUOMID, 
            CYSAREX.DWPUB.BLL.t_ID ComputeUOMID, 
            CYSAREX.DWPUB.BLL.t_ID SndUOMID,		
            CYSAREX.DWPUB.BLL.t_Qty SaftyStorage, 
            CYSAREX.DWPUB.BLL.t_Qty LowStorage, 
            CYSAREX.DWPUB.BLL.t_Qty HightStorage, 
            CYSAREX.DWPUB.BLL.t_Qty WallThickness, 
             CYSAREX.DWPUB.BLL.t_nDesc ItemModel, 
            CYSAREX.DWPUB.BLL.t_Bool IsCutoffMeterial, 
            CYSAREX.DWPUB.BLL.t_BigID MSItemNCodeID, 
            CYSAREX.DWPUB.BLL.t_BigID MBItemNCodeID, 
            CYSAREX.DWPUB.BLL.t_Amount ChargeAmount, 
            CYSAREX.DWPUB.BLL.t_ID PurchasePeriods, 
            CYSAREX.DWPUB.BLL.t_Qty SafetyFactor, 
            CYSAREX.DWPUB.BLL.t_Price ItemEvaluatePrice, 
            CYSAREX.DWPUB.BLL.t_Qty CuttingHeight, 
            CYSAREX.DWPUB.BLL.t_Price PurchasePrice, 
            CYSAREX.DWPUB.BLL.t_Formula PurchaseComputePriceMode, 
            CYSAREX.DWPUB.BLL.t_Qty DoorComputePriceMinArea, 
            CYSAREX.DWPUB.BLL.t_Desc UOM, 
            CYSAREX.DWPUB.BLL.t_Status DoorComputePriceMethod, 
            CYSAREX.DWPUB.BLL.t_BigID ItemPropertyNCodeID01, 
            CYSAREX.DWPUB.BLL.t_Price DefaultDoorPricePolicy, 
            CYSAREX.DWPUB.BLL.t_Qty DoorFanQty, 
            CYSAREX.DWPUB.BLL.t_Qty DoorWaistQty, 
            CYSAREX.DWPUB.BLL.t_Qty DefaultSNQty, 
            CYSAREX.DWPUB.BLL.t_Bool UnNeedArrangeFlow, 
            CYSAREX.DWPUB.BLL.t_BigID CanningTypeNCodeID, 
            CYSAREX.DWPUB.BLL.t_Bool IsRestrainBill, 
            CYSAREX.DWPUB.BLL.t_Desc CargoPosition, 
            CYSAREX.DWPUB.BLL.t_BigID WPFactorySeriesID, 
            CYSAREX.DWPUB.BLL.t_Status _StuffStyle, 
            CYSAREX.DWPUB.BLL.t_ID ItemPurchaseWarnDay, 
             CYSAREX.DWPUB.BLL.t_ID CubeRate,
            CYSAREX.DWPUB.BLL.t_Bool IsNeedProduce)
        {
            // Each named argument lands on a generic worker field, so this mapping is the only
            // place that records which is which. For example, UseItemAttrib1 to UseItemAttrib6
            // become IsFlag3 to IsFlag8, ItemIsLockRate becomes IsFlag9, and the four storage
            // quantities become Quantity7 to Quantity10. Reordering or swapping an entry silently
            // changes what InsertMaterials receives.
            var item = new InsertMaterialWorker
            {
                Owner = this,
                ExecuteArgs = args,
                NameText = NCodeName,
                Quantity = DoorComputePriceMinArea,
                Remark = UOM,
                Status = DoorComputePriceMethod,
                ParentId = ItemPropertyNCodeID01,
                UnitPrice = DefaultDoorPricePolicy,
                BatchId = MeterialSeriesNCodeID,
                Quantity2 = DoorFanQty,
                Quantity3 = DoorWaistQty,
                Quantity4 = DefaultSNQty,
                IsFlag1 = UnNeedArrangeFlow,
                Code2 = Description,
                Status2 = ItemType,
                ItemId2 = CanningTypeNCodeID,
                IsFlag2 = IsRestrainBill,
                Id1 = PurchasePeriods,
                Quantity5 = SafetyFactor,
                Remark2 = CargoPosition,
                ItemId3 = WPFactorySeriesID,
                Status3 = _StuffStyle,
                Quantity6 = CuttingHeight,
                UnitPrice2 = PurchasePrice,
                Formula = PurchaseComputePriceMode,
                IsFlag3 = UseItemAttrib1,
                IsFlag4 = UseItemAttrib2,
                IsFlag5 = UseItemAttrib3,
                IsFlag6 = UseItemAttrib4,
                IsFlag7 = UseItemAttrib5,
                IsFlag8 = UseItemAttrib6,
                Id2 = UOMGroupID,
                Id3 = SndUOMID,
                IsFlag9 = ItemIsLockRate,
                FloatValue = ItemSndUOMRate,
                Id4 = ComputeUOMID,
                Id5 = PurchaseUOMID,
                Id6 = StockBillUOMID,
                Id7 = SalesUOMID,
                Quantity7 = SaftyStorage,
                Quantity8 = LowStorage,
                Quantity9 = HightStorage,
                Quantity10 = WallThickness,
                Code3 = ItemModel,
                IsFlag10 = IsCutoffMeterial,
                ItemId4 = MSItemNCodeID,
                ItemId5 = MBItemNCodeID,
                Amount = ChargeAmount,
                UnitPrice3 = ItemEvaluatePrice,
                Id8 = ItemPurchaseWarnDay,
                Id9 = CubeRate,
                IsFlag11 = IsNeedProduce
            };

            // The seven flags are normalized before the item-type branch below, which may
            // overwrite them; for item types outside that branch, these normalized caller values
            // are what gets stored.
            item.IsFlag3.IsNullToZero();
            item.IsFlag4.IsNullToZero();
            item.IsFlag5.IsNullToZero();
            item.IsFlag6.IsNullToZero();
            item.IsFlag7.IsNullToZero();
            item.IsFlag8.IsNullToZero();
            item.IsFlag9.IsNullToZero();
            item.Amount.IsNullToZero();
            item.UnitPrice2.IsNullToZero();
            // NCode is normalized first because the next lines copy its value into the worker's
            // CodeName and the duplicate check below reads it again.
            NCode.IsNullToEmpty();
            // The incoming value of NCodeItemID is never read; the worker's ID starts at default,
            // and only what the transaction step leaves in it is handed back at the end.
            item.ItemId = default(CYSAREX.DWPUB.BLL.t_BigID);
            item.CodeName = new CYSAREX.DWPUB.BLL.t_nDesc(NCode.Value);
            item.Quantity6.IsNullToZero();
            item.Status.IsNullToZero();
            item.Code3.IsNullToEmpty();
            item.IsFlag11.IsNullToZero();
            // The level value 3 is passed unchanged to GenerateUniqueNCode for the uniqueness
            // lookup of a generated code.
            CYSAREX.DWPUB.BLL.t_ID goodsLevelId = new CYSAREX.DWPUB.BLL.t_ID(3);

            #region 检查编码是否存在
            // Only a caller-supplied, non-blank code is checked here; a blank one skips the check
            // and is generated and made unique further down. Example: NCode "A001" with one
            // matching row throws, and nothing is inserted.
            if (NCode.Value != null)
            {
                // The blank test trims the end with an empty character set and compares with "";
                // the same test later decides whether a code must be generated, so the two stay in
                // step.
                if (IsStringNotEqual(TrimEndChars(NCode.Value, new char[0]), ""))
                {
                    if (GetCount(GetRows(FetchItemBaseByNCode(mMMItemBase, item.ExecuteArgs, NCode))) > 0)
                    {
                        throw new Exception("该物料编码[" + NCode.Value + "]已存在，添加失败！");
                    }
                }
            }
            #endregion

            //按物料类型设置属性
            string itemTypeValue = item.Status2.Value.ToString();
            // The item type overrides whatever attribute and lock-rate flags the caller passed.
            // Type "1" sets attributes 1 and 4, clears the other four and locks the rate.
            if (IsStringEqual(itemTypeValue, "1"))
            {
                item.IsFlag3.Value = 1;
                item.IsFlag4.Value = 0;
                item.IsFlag5.Value = 0;
                item.IsFlag6.Value = 1;
                item.IsFlag7.Value = 0;
                item.IsFlag8.Value = 0;
                item.IsFlag9.Value = 1;
            }
            else if (IsStringEqual(itemTypeValue, "2"))
            {
                // Type "2" sets every attribute except attribute 4 and also locks the rate.
                item.IsFlag3.Value = 1;
                item.IsFlag4.Value = 1;
                item.IsFlag5.Value = 1;
                item.IsFlag6.Value = 0;
                item.IsFlag7.Value = 1;
                item.IsFlag8.Value = 1;
                item.IsFlag9.Value = 1;
            }
            else if (IsStringEqual(itemTypeValue, "3") || IsStringEqual(itemTypeValue, "4"))
            {
                // Types "3" and "4" clear all six attribute flags and the lock flag; any other
                // type leaves the caller's normalized values untouched.
                item.IsFlag3.Value = 0;
                item.IsFlag4.Value = 0;
                item.IsFlag5.Value = 0;
                item.IsFlag6.Value = 0;
                item.IsFlag7.Value = 0;
                item.IsFlag8.Value = 0;
                item.IsFlag9.Value = 0;
            }

            //未指定编码则按名称产生编码
            if (item.CodeName.Value == null || IsStringEqual(TrimEndChars(item.CodeName.Value, new char[0]), ""))
            {
                // The data layer writes a code derived from NameText into CodeName by reference;
                // the result is normalized again on the next line before it is used as a base.
                mMMItemBase.DALMMItemBase_GenNCodeByName(item.ExecuteArgs, ref item.CodeName, item.NameText);
                item.CodeName.IsNullToEmpty();
                // The derived code is not covered by the duplicate check above, so it is made
                // unique here at level goodsLevelId, passing a default item ID, and may come back
                // with a numeric suffix.
                item.CodeName = this.GenerateUniqueNCode(item.ExecuteArgs, goodsLevelId, item.CodeName, default(CYSAREX.DWPUB.BLL.t_BigID));
            }

            //数据库端执行新增物料
            var sp = new DBHelper.ExecInTransDelegate(item.InsertMaterials);
            // InsertMaterials runs as the delegate inside ExecuteInTransaction, so the ref
            // arguments below are updated only if that call returns without throwing.
            ExecuteInTransaction(item.ExecuteArgs, sp);
            // Returns the ID that the insert step left on the worker, which was reset to default
            // before any checks.
            NCodeItemID.Value = item.ItemId.Value;
            // The caller gets back the final code, which differs from what it sent when one was
            // generated, for example "ABC1" in place of a blank.
            NCode.Value = item.CodeName.Value;
        }
        #endregion

        #region Private method
        /// <summary>
        /// 检查此编码是否存在,存在则产生一个编码
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private CYSAREX.DWPUB.BLL.t_nDesc GenerateUniqueNCode(DALExecuteArgs o, CYSAREX.DWPUB.BLL.t_ID _GoodsLvID, CYSAREX.DWPUB.BLL.t_nDesc sNCode, CYSAREX.DWPUB.BLL.t_BigID NCodeItemID)
        {
            // The code is normalized before its value is read as the base string that every
            // candidate is built from.
            sNCode.IsNullToEmpty();
            //产生一个基本编码
            string sCode = sNCode.Value.ToString();
            // zz counts suffixes; each is appended to the original base sCode, so candidates run
            // "ABC", "ABC1", "ABC2" and never "ABC12" by accumulation.
            int zz = 0;
            //产生一个编码
            while (zz <= 9999)
            {
                // CodeExistsForUpsert is asked about the current candidate at the given level,
                // with NCodeItemID passed through unchanged on every attempt.
                if (!CodeExistsForUpsert(mMMItemBase, o, _GoodsLvID, sNCode, NCodeItemID))//不存在
                {
                    // The first free candidate is returned; an unused base code comes back exactly
                    // as it was given.
                    return sNCode;
                }
                zz++;
                // Example: base "ABC" is taken and "ABC1" is free, so zz becomes 1, the candidate
                // becomes "ABC1", the next check finds it free and it is returned.
                sNCode.SetValueWithObject(sCode + zz.ToString());
            }
            // Reached after 10000 checks, the base plus suffixes 1 through 9999; by then the
            // candidate already holds the base plus "10000", which is what the message shows.
            throw new Exception("编码自动生成循环次数超过9999，请手工指定编码。自动编码为" + sNCode.Value.ToString());
        }

        #endregion
    }
}
