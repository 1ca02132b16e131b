/*
 * Implements the business-layer insert, update, delete and lookup operations for product records,
 * passing storage work to mMMItemBase and change tracking to mBDNCode. Insert and Update first
 * turn null inputs into empty or zero values. They then enforce code and name uniqueness and build
 * a code from the name when none is usable. Code characters are checked only for item types
 * outside 1 to 4, before the DAL write. The validation failures shown here throw an exception,
 * which stops the operation before anything is written. After a successful write, Update and
 * Delete record the change through UpdateUploadRecord, with status 1 for an update and 2 for a
 * delete; Insert makes no such call.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.IBLLMM;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLMM
{
    public partial class BLLMMItemBase : BLLObjectBase, IBLLMMItemBase
    {
        #region 基础方法
        /// <summary>
        /// 插入产品信息
        /// </summary>
        /// <param name="args">数据包上下文参数</param>
        /// <param name="NCodeItemID">产品ID</param>
        /// <param name="NCode">产品编码</param>
        /// <param name="NCodeName">产品名称</param>
        /// <param name="DoorComputePriceMinArea">门单最小计价面积</param>
        /// <param name="DoorComputePriceMethod">门单计价方式</param>
        /// <param name="UOM">单位</param>
        /// <param name="ItemPropertyNCodeID01">产品属性</param>
        /// <param name="DefaultDoorPricePolicy">产品默认单价</param>
        /// <param name="MeterialSeriesNCodeID">材质系列</param>
        /// <param name="DoorFanQty">门扇数量</param>
        /// <param name="DoorWaistQty">门腰数量</param>
        /// <param name="DefaultSNQty">默认门体数量</param>
        /// <param name="UnNeedArrangeFlow">无需排产</param>
        /// <param name="Description">备注</param>
        /// <param name="ItemType">产品类型</param>
        /// <param name="CanningTypeNCodeID">封边类型</param>
        /// <param name="IsRestrainBill">限制单据</param>
        /// <param name="PurchasePrice">采购价</param>
        /// <param name="PurchasePeriods">采购周期</param>
        /// <param name="SafetyFactor">安全系数</param>
        /// <param name="PurchaseComputePriceMode">采购计算</param>
        /// <param name="CargoPosition">货位</param>
        /// <param name="CuttingHeight">切割高度</param>
        /// <param name="StuffStyle">物料风格因子</param>
        /// <param name="WPFactorySeriesID">物料系列ID</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Insert(DALExecuteArgs args, ref t_BigID NCodeItemID, ref t_nDesc NCode, t_nDesc NCodeName, t_Qty DoorComputePriceMinArea, t_Status DoorComputePriceMethod, t_Desc UOM, t_BigID ItemPropertyNCodeID01, t_Price DefaultDoorPricePolicy, t_BigID MeterialSeriesNCodeID, t_Qty DoorFanQty, t_Qty DoorWaistQty, t_Qty DefaultSNQty, t_Bool UnNeedArrangeFlow, t_nDesc Description, t_Status ItemType, t_BigID CanningTypeNCodeID, t_Bool IsRestrainBill, t_ID PurchasePeriods, t_Qty SafetyFactor, t_Desc CargoPosition, t_BigID WPFactorySeriesID, t_Status _StuffStyle, t_Qty CuttingHeight, t_Price PurchasePrice, t_Formula PurchaseComputePriceMode)
        {
            DataTable dt;
            string code;
            int? itemType;

            // Nulls become empty strings or zero so that the later tests, such as NCode.Value ==
            // "" and the 1 to 4 range check on the type, compare concrete values.
            NCode.IsNullToEmpty();
            Description.IsNullToEmpty();
            ItemType.IsNullToZero();
            // The name lookup runs after ItemType has been zeroed, so a null type is searched as
            // 0.
            dt = (DataTable)FetchItemByStatus(mMMItemBase, args, NCodeName, ItemType);
            DoorComputePriceMethod.IsNullToZero();
            CuttingHeight.IsNullToZero();

            // Because ItemType was zeroed, a null type arrives here as 0. That value is outside 1
            // to 4, so such an item gets both the duplicate-name check and the character check.
            itemType = ItemType.Value;
            //验证产品名称是否存在
            if ((itemType < 1 || itemType > 4) && dt.Rows.Count > 0)
            {
                // Types 1 to 4 may share a name. For example, ItemType 2 with an existing row of
                // that name passes, while ItemType 0 or 5 with the same row throws.
                throw new Exception("该产品名称[" + NCodeName.Value + "]已存在，添加失败！");
            }
            //验证产品编码是否存在
            if (NCode.Value != null && NCode.Value.TrimEnd() != "")
            {
                // This uniqueness check runs only when a code was supplied. The TrimEnd test means
                // a code of only trailing spaces is not treated as supplied here.
                if (((DataTable)FetchItemBaseByNCode(mMMItemBase, args, NCode)).Rows.Count > 0)
                {
                    throw new Exception("该产品编码[" + NCode.Value + "]已存在，添加失败！");
                }
            }
            //未指定编码时自动产生产品编码
            if (NCode.Value == "")
            {
                // A code is generated only when NCode is exactly empty. The DAL derives a code
                // from the name and writes it back into NCode by ref, and it is normalized again
                // before use.
                mMMItemBase.DALMMItemBase_GenNCodeByName(args, ref NCode, NCodeName);
                NCode.IsNullToEmpty();
                // The result replaces NCode. A default ID is passed because no record exists yet,
                // whereas Update passes the item's own ID.
                NCode = GenerateUniqueNCode(args, new t_ID(3), NCode, default(t_BigID));
            }

            code = NCode.Value;
            if (itemType < 1 || itemType > 4)
            {
                // The character rule covers the same type range as the duplicate-name rule, so
                // types 1 to 4 skip both checks.
                ValidateCodeCharacters(code);
            }
            // NCodeItemID and NCode are passed by ref, so the caller gets back the new ID and the
            // final code, which may be a generated one.
            mMMItemBase.Insert(args, ref NCodeItemID, ref NCode, NCodeName, DoorComputePriceMinArea, DoorComputePriceMethod, UOM, ItemPropertyNCodeID01, DefaultDoorPricePolicy, MeterialSeriesNCodeID, DoorFanQty, DoorWaistQty, DefaultSNQty, UnNeedArrangeFlow, Description, ItemType, CanningTypeNCodeID, IsRestrainBill, PurchasePeriods, SafetyFactor, CargoPosition, WPFactorySeriesID, _StuffStyle, CuttingHeight, PurchasePrice, PurchaseComputePriceMode);
        }
        /// <summary>
        /// 更新产品信息
        /// </summary>
        /// <param name="args">数据包上下文参数</param>
        /// <param name="NCodeItemID">产品ID</param>
        /// <param name="NCode">产品编码</param>
        /// <param name="NCodeName">产品名称</param>
        /// <param name="DoorComputePriceMinArea">门单最小计价面积</param>
        /// <param name="DoorComputePriceMethod">门单计价方式</param>
        /// <param name="UOM">单位</param>
        /// <param name="ItemPropertyNCodeID01">产品属性</param>
        /// <param name="DefaultDoorPricePolicy">产品默认单价</param>
        /// <param name="MeterialSeriesNCodeID">材质系列</param>
        /// <param name="DoorFanQty">门扇数量</param>
        /// <param name="DoorWaistQty">门腰数量</param>
        /// <param name="DefaultSNQty">默认门体数量</param>
        /// <param name="UnNeedArrangeFlow">无需排产</param>
        /// <param name="Description">备注</param>
        /// <param name="CanningTypeNCodeID">封边类型</param>
        /// <param name="IsRestrainBill">限制单据</param>
        /// <param name="PurchasePeriods">采购周期</param>
        /// <param name="SafetyFactor">安全系数</param>
        /// <param name="CargoPosition">货位</param>
        /// <param name="ItemEvaluatePrice">物料评估价格</param>
        /// <param name="DefaultSupplierNCodeID">默认供应商</param>
        /// <param name="PurchasePrice">采购价</param>
        /// <param name="PurchaseComputePriceMode">采购计算</param>
        /// <param name="CuttingHeight">切割高度</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Update(DALExecuteArgs args, t_BigID NCodeItemID, ref t_nDesc NCode, t_nDesc NCodeName, t_Qty DoorComputePriceMinArea, t_Status DoorComputePriceMethod, t_Desc UOM, t_BigID ItemPropertyNCodeID01, t_Price DefaultDoorPricePolicy, t_BigID MeterialSeriesNCodeID, t_Qty DoorFanQty, t_Qty DoorWaistQty, t_Qty DefaultSNQty, t_Bool UnNeedArrangeFlow, t_nDesc Description, t_BigID CanningTypeNCodeID, t_Bool IsRestrainBill, t_ID PurchasePeriods, t_Qty SafetyFactor, t_Desc CargoPosition, t_Price ItemEvaluatePrice, t_Qty CuttingHeight, t_BigID DefaultSupplierNCodeID, t_Price PurchasePrice, t_Formula PurchaseComputePriceMode)
        {
            t_ID itemType;
            DataTable dt;
            DataTable dt1;
            DataRow row;
            string code;
            string oldNCode;
            string oldNCodeName;
            int existItemType;
            t_Bool isMutiForObject;
            t_Status docType;
            t_Bool docNCodeEnabled;

            NCode.IsNullToEmpty();
            Description.IsNullToEmpty();
            //计价方式
            DoorComputePriceMethod.IsNullToZero();
            //切割高度
            CuttingHeight.IsNullToZero();
            // itemType keeps this default value if no stored row matches NCodeItemID.
            itemType = default(t_ID);

            // The stored record drives the rest of the method. Update takes no ItemType parameter,
            // so the type always comes from this row.
            dt = (DataTable)FetchItemById(mMMItemBase, args, NCodeItemID);
            if (dt.Rows.Count > 0)
            {
                row = dt.Rows[0];
                itemType = new t_ID(Convert.ToInt32(row["ItemType"]));
                // Approved or forbidden records cannot be edited. Each case throws TSDbException
                // with its own numeric code before any change is made.
                if (Convert.ToBoolean(row["NCodeApproved"]))
                {
                    throw new TSDbException(63248);
                }
                if (Convert.ToBoolean(row["NCodeForbidden"]))
                {
                    throw new TSDbException(63249);
                }
                // Both stored values are trimmed so that padded database values compare equal to
                // the caller's input.
                oldNCode = row["NCode"].ToString().Trim();
                oldNCodeName = row["NCodeName"].ToString().Trim();

                //未指定编码时沿用原编码
                if (NCode.Value == "")
                {
                    // An empty code means keep the current one, so the code-change branch below is
                    // skipped.
                    NCode.Value = oldNCode;
                }

                // If the code changed, only the new code is checked for use. The name is not
                // checked on this branch, even if it changed as well.
                if (oldNCode != NCode.Value.ToString())
                {
                    //验证产品编码是否存在
                    if (CodeExistsForUpsert(mMMItemBase, args, new t_ID(3), NCode, NCodeItemID))
                    {
                        throw new Exception("该产品编码[" + NCode.Value + "]已被使用，请重新指定。");
                    }
                }
                else if (oldNCodeName != NCodeName.Value.ToString().Trim())
                {
                    // This branch runs only when the code is unchanged and the name changed. Note
                    // that the name is passed to FetchItemByNCode.
                    dt1 = (DataTable)FetchItemByNCode(mMMItemBase, args, NCodeName);
                    if (dt1.Rows.Count > 0)
                    {
                        existItemType = Convert.ToInt32(dt1.Rows[0]["ItemType"]);
                        // Only the first returned row is examined. The new name is rejected only
                        // when that row has a type outside 1 to 4 and belongs to a different item.
                        if ((existItemType < 1 || existItemType > 4) && Convert.ToInt64(dt1.Rows[0]["NCodeItemID"]) != Convert.ToInt64((object)NCodeItemID.Value))
                        {
                            throw new Exception("该产品名称[" + NCodeName.Value + "]已存在，名称修改失败！");
                        }
                    }
                    //按名称重新产生产品编码
                    mMMItemBase.DALMMItemBase_GenNCodeByName(args, ref NCode, NCodeName);
                    NCode.IsNullToEmpty();
                    // The code is regenerated from the new name. For example, keeping code A1
                    // while renaming X to Y replaces A1 with a code built from Y.
                    NCode = GenerateUniqueNCode(args, new t_ID(3), NCode, NCodeItemID);
                }
            }

            code = NCode.Value;
            // The character check uses the stored item type, not a value from the caller.
            if (itemType.Value < 1 || itemType.Value > 4)
            {
                ValidateCodeCharacters(code);
            }
            // The itemType read from the stored row is written back, so Update cannot change an
            // item's type.
            UpdateItemFull(mMMItemBase, args, NCodeItemID, NCode, NCodeName, DoorComputePriceMinArea, DoorComputePriceMethod, UOM, ItemPropertyNCodeID01, DefaultDoorPricePolicy, MeterialSeriesNCodeID, DoorFanQty, DoorWaistQty, DefaultSNQty, UnNeedArrangeFlow, Description, CanningTypeNCodeID, IsRestrainBill, PurchasePeriods, SafetyFactor, CargoPosition, itemType, ItemEvaluatePrice, CuttingHeight, DefaultSupplierNCodeID, PurchasePrice, PurchaseComputePriceMode);

            docNCodeEnabled = new t_Bool(1);
            docType = new t_Status(1);
            isMutiForObject = new t_Bool(1);
            // Status 1 marks this as an update, and Delete sends 2 for the same item. The constant
            // 3 is the same value passed to the code-generation and code-check calls.
            UpdateUploadRecord(mBDNCode, args, docType, new t_ID(3), NCodeItemID, isMutiForObject, docNCodeEnabled);
        }
        /// <summary>
        /// 删除产品信息
        /// </summary>
        /// <param name="args">数据包上下文参数</param>
        /// <param name="NCodeItemID">产品ID</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Delete(DALExecuteArgs args, t_BigID NCodeItemID)
        {
            DataTable dt;
            t_Bool isMutiForObject;
            t_Status docType;
            t_Bool docNCodeEnabled;

            // Any returned row blocks the delete. The error message names only the first row's
            // product.
            dt = (DataTable)IsItemInUse(mMMItemBase, args, NCodeItemID);
            if (dt.Rows.Count > 0)
            {
                throw new Exception("产品[" + dt.Rows[0]["NCodeName"].ToString().TrimEnd() + "]生成过订单，禁止删除！");
            }
            // The record is removed only after the in-use check passes, and the change is recorded
            // only after that.
            DeleteItem(mMMItemBase, args, NCodeItemID);

            docNCodeEnabled = new t_Bool(1);
            // Status 2 distinguishes a delete from an update in the upload record. The other
            // arguments match those sent by Update.
            docType = new t_Status(2);
            isMutiForObject = new t_Bool(1);
            UpdateUploadRecord(mBDNCode, args, docType, new t_ID(3), NCodeItemID, isMutiForObject, docNCodeEnabled);
        }
        #endregion

        #region  扩展方法
        /// <summary>
        /// 产品属性获取
        /// </summary>
        /// <param name="args"></param>
        /// <param name="ItemNCodeID"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetItemProperty(DALExecuteArgs args, t_BigID ItemNCodeID)
        {
            DataTable dt;

            dt = (DataTable)FetchItemProperty(mMMItemBase, args, ItemNCodeID);
            // The rows reach the caller through args via SetSelectResult, because the method has
            // no return value.
            SetSelectResult(args, dt);
        }
        /// <summary>
        /// 验证产物是否存在
        /// </summary>
        /// <param name="args">数据包上下文参数</param>
        /// <param name="NCodeItemID">产品ID</param>
        /// <param name="NCodeName">产品名称</param>
        /// <param name="Exists">存在否</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void VerifyIfExists(DALExecuteArgs args, t_BigID NCodeItemID, t_nDesc NCodeName, out t_Bool Exists)
        {
            // Turns the boolean from ItemExists into a t_Bool of 1 or 0 for the out parameter.
            if (ItemExists(mMMItemBase, args, NCodeItemID, NCodeName))
            {
                Exists = new t_Bool(1);
            }
            else
            {
                Exists = new t_Bool(0);
            }
        }
        /// <summary>
        /// 相关联的单据出来显示物料信息
        /// </summary>
        /// <param name="args">数据包上下文参数</param>
        /// <param name="SessionID">会话编号</param>
        /// <param name="NCodeItemIDList">产品编码列表</param>
        /// <param name="DtStockBillDetail">进销存单据详细</param>
        /// <param name="DTDoorDetail">内部门单详细</param>
        /// <param name="DTDoorDetailCustomer">客户门单详细</param>
        /// <param name="DTPurchaseOrderDetail">寻购订单详细</param> 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetContactTables(DALExecuteArgs args, t_BigID SessionID, t_nDesc NCodeItemIDList, out t_Table DtStockBillDetail, out t_Table DTDoorDetail, out t_Table DTDoorDetailCustomer, out t_Table DTPurchaseOrderDetail)
        {
            DtStockBillDetail = default(t_Table);
            DTDoorDetail = default(t_Table);
            DTDoorDetailCustomer = default(t_Table);
            DTPurchaseOrderDetail = default(t_Table);
            // The DAL call assigns all four outputs, and SessionID and the ID list are passed
            // through unchanged.
            mMMItemBase.GetContactTables(args, SessionID, NCodeItemIDList, out DtStockBillDetail, out DTDoorDetail, out DTDoorDetailCustomer, out DTPurchaseOrderDetail);
        }
        #endregion
    }
}
