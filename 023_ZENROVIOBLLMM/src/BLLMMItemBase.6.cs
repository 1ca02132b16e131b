/*
 * Part of the item-base business class: most public methods pass their arguments straight to the
 * mMMItemBase data-access member and return whatever it gives back. A few methods add logic before
 * that call. The minimum pricing area method reads a pricing formula for the item, rewrites one
 * token and asks the data layer to evaluate it against an area. The two-face linked-material
 * insert and update first ask whether a matching record exists, then run the write inside a
 * delegate handed to RaiseBatchSQLCommand. Two private validators reject reserved characters in a
 * code or produce a safety-stock message.
 */
using System;
using System.Data;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALFactoryMM;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALMM;
using ZENROVIO.IBLLMM;
using ZENROVIO.DALFactoryBD;
using System.Collections.Generic;
using ZENROVIO.IBLLSBBase;

namespace ZENROVIO.BLLMM
{
    public partial class BLLMMItemBase : BLLObjectBase, IBLLMMItemBase
    {
        public DataTable GetChildrenByItemPropertyNCodeID01(DALExecuteArgs args, t_BigID NCodeItemID)
        {
            // The direct cast means anything other than a DataTable coming back from the data
            // layer raises InvalidCastException instead of returning null.
            return (DataTable)mMMItemBase.GetChildrenByItemPropertyNCodeID01(args, NCodeItemID);
        }

  
        /// <summary>
        /// 更新全称及属性名
        /// </summary>
        /// <param name="args"></param>
        /// <param name="NCodeItemID"></param>
        public void UpdateItemPropertyFullName(DALExecuteArgs args, t_BigID NCodeItemID)
        {
            // A plain pass-through with no validation or transaction wrapper; whatever the data
            // layer does with the ID is the whole effect.
            mMMItemBase.UpdateItemPropertyFullName(args, NCodeItemID);
        }

        /// <summary>
        /// Works in two queries: the first fetches the item's PurchaseComputePriceMode text as a
        /// formula, and the second sends that formula with AreaQty to the data layer and reads
        /// MinComputePriceArea from the first returned row. The out value is passed through
        /// IsNullToZero on every exit path, including the two early returns.
        /// </summary>
        public void BLLMMItemBase_GetMinComputePriceArea(DALExecuteArgs args, t_BigID NCodeItemID, t_Qty AreaQty, out t_Qty MinComputePriceArea)
        {
            // The out parameter is assigned before any query so that every return path, early or
            // late, leaves it set, as C# requires.
            MinComputePriceArea = new t_Qty();
            // Formula is only filled when the mode query returns at least one row; otherwise the
            // empty-string check below sees whatever a new t_Formula holds.
            t_Formula Formula = new t_Formula();

            //计价模式：采用面积或数量
            DataTable dt = mMMItemBase.BLLMMItemBase_GetPurchaseComputePriceMode(args, NCodeItemID);
            // The try/finally disposes the mode table even if reading or converting the column
            // throws.
            try
            {
                if (dt.Rows.Count > 0)
                {
                    string ss;
                    // Only the first row is read. Trim drops surrounding whitespace, so a value
                    // made only of spaces becomes an empty string and stops the method at the
                    // check below.
                    ss = dt.Rows[0]["PurchaseComputePriceMode"].ToString().Trim();

                    //替换特殊自定义符号
                    ss = ss.Replace("A36", "@A36");

                    // The replacement prefixes every occurrence of the token, case-sensitively, so
                    // a stored formula of "A36*1.2" is sent on as "@A36*1.2".
                    Formula.Value = ss;
                }
            }
            finally
            {
                if (dt != null)
                {
                    dt.Dispose();
                }
            }

            // An empty formula skips the evaluation query entirely.
            if (Formula.Value == "")
            {
                MinComputePriceArea.IsNullToZero();
                return;
            }

            // The data layer receives the rewritten formula and the area and returns a table whose
            // first row is expected to carry a MinComputePriceArea column.
            DataTable dt1 = mMMItemBase.BLLMMItemBase_GetMinComputePriceArea(args, AreaQty, Formula);

            //如果计价公式计算为零。计算最小面积出错
            if (dt1.Rows.Count <= 0)
            {
                MinComputePriceArea.IsNullToZero();
                return;
            }
            ///计算计价最小面积
            decimal MinComputePriceAreaDo;
            // Only the first row's cell is converted by NToDecimal before being stored in the out
            // value.
            MinComputePriceAreaDo = NToDecimal(dt1.Rows[0]["MinComputePriceArea"]);
            MinComputePriceArea.Value = MinComputePriceAreaDo;
            // Normalising after assignment treats a null conversion result the same way as the
            // early exits.
            MinComputePriceArea.IsNullToZero();
        }

        //判断编码是否包含windows对命名的限制字符 \/:*?" <>|
        //传入需要检验的字符"
        private void ValidateCodeCharacters(string str)
        {
            // The whole check is a no-op unless IsWebOrderEnabled returns true. When it is
            // enabled, null or empty strings still pass without error.
            if (!IsWebOrderEnabled())
            {
                return;
            }

            if (string.IsNullOrEmpty(str))
            {
                return;
            }

            // The nine characters are tested in order, and each branch throws the same Exception
            // with the same message naming all of them. The first match decides, so "A/B:C" stops
            // at the slash test, but the caller cannot tell which character caused it.
            if (str.Contains("\\"))
            {
                throw new Exception("编码中不能包含以下符号 \\/:*?\" <>| 请检查名称或编码并修改");
            }
            else if (str.Contains("/"))
            {
                throw new Exception("编码中不能包含以下符号 \\/:*?\" <>| 请检查名称或编码并修改");
            }
            else if (str.Contains(":"))
            {
                throw new Exception("编码中不能包含以下符号 \\/:*?\" <>| 请检查名称或编码并修改");
            }
            else if (str.Contains("*"))
            {
                throw new Exception("编码中不能包含以下符号 \\/:*?\" <>| 请检查名称或编码并修改");
            }
            else if (str.Contains("?"))
            {
                throw new Exception("编码中不能包含以下符号 \\/:*?\" <>| 请检查名称或编码并修改");
            }
            else if (str.Contains("\""))
            {
                throw new Exception("编码中不能包含以下符号 \\/:*?\" <>| 请检查名称或编码并修改");
            }
            else if (str.Contains("<"))
            {
                throw new Exception("编码中不能包含以下符号 \\/:*?\" <>| 请检查名称或编码并修改");
            }
            else if (str.Contains(">"))
            {
                throw new Exception("编码中不能包含以下符号 \\/:*?\" <>| 请检查名称或编码并修改");
            }
            else if (str.Contains("|"))
            {
                throw new Exception("编码中不能包含以下符号 \\/:*?\" <>| 请检查名称或编码并修改");
            }
        }

  

        /// <summary>
        /// 当安全库存或送货提前期修改时验证安全库存数量必须大于等于最低存量
        /// </summary>
        /// <param name="MaterialSafetyStoreQty">安全库存数量</param>
        private void ValidateSafetyStock(t_Qty MaterialSafetyStoreQty, t_Qty MinStoreQty, out string msg)
        {
            // Both quantities are normalised through IsNullToZero before their values are read, so
            // the comparison below works on the normalised values.
            MaterialSafetyStoreQty.IsNullToZero();
            MinStoreQty.IsNullToZero();

            decimal? minQty = MinStoreQty.Value;
            decimal? safetyQty = MaterialSafetyStoreQty.Value;

            msg = string.Empty;
            // msg stays empty only when IsGreaterOrEqual accepts the pair in the order (minQty,
            // safetyQty) and both values are present. GetValueOrDefault lets the comparison run on
            // null, reading it as 0, but a missing value still fails through the HasValue tests.
            // For example, min 10 with safety null compares 10 against 0 and then fails on
            // safetyQty.HasValue, so the correction text is returned.
            if (IsGreaterOrEqual(minQty.GetValueOrDefault(), safetyQty.GetValueOrDefault()) && minQty.HasValue && safetyQty.HasValue)
            {
                return;
            }

            msg = @"安全库存必须大于等于最低存量，请纠正。";
        }



        #region 赞送物料。

        /// <summary>
        /// 批量转禁止或者可用
        /// </summary>
        public void BLLMMItemBase_UpdateForbiddenToNetOrder(DALExecuteArgs args, t_nDesc ForbidNCodeItemIDs, t_nDesc UnForbidNCodeItemIDs)
        {
            // The two lists are handled by separate data calls, and an empty list skips its call.
            // With forbid empty and unforbid non-empty, only the call with flag 0 runs. The
            // unforbid call always runs second, so an ID present in both lists is handled last by
            // it.
            if (ForbidNCodeItemIDs.Value != "")
            {
                mMMItemBase.DALMMItemBase_UpdateForbiddenToNetOrder(args, ForbidNCodeItemIDs, new t_Bool(1));////不可编辑
            }

            if (UnForbidNCodeItemIDs.Value != "")
            {
                mMMItemBase.DALMMItemBase_UpdateForbiddenToNetOrder(args, UnForbidNCodeItemIDs, new t_Bool(0));////可编辑
            }
        }




        #endregion
        #region 两面关联材料。

        /// <summary>
        /// Validates the pair of faces, checks for an existing record for ItemNCodeID, and only
        /// then writes through a delegate run by RaiseBatchSQLCommand. The new record's ID comes
        /// back through DisconnectItemID.
        /// </summary>
        public void MMItemBase_WPDisconnectItem_Insert(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, out t_BigID DisconnectItemID, t_BigID ItemNCodeID, t_BigID ChildAItemNCodeID, t_BigID ChildBItemNCodeID, t_BigID Connect1ItemNCodeID, t_BigID Connect2ItemNCodeID, t_BigID Connect3ItemNCodeID, t_BigID ChildA2ItemNCodeID, t_BigID ChildB2ItemNCodeID, t_Desc FaceAName, t_Desc FaceBName, t_nDesc Description)
        {
            // DisconnectItemID is a fresh t_BigID when it is passed to CheckDisconnectItemExists,
            // so the insert check is keyed on ItemNCodeID with no existing record ID.
            DisconnectItemID = new t_BigID();
            // A local is needed because C# forbids using an out parameter inside an anonymous
            // method. The delegate writes here, and the value is copied to the real out parameter
            // afterwards.
            t_BigID NewDisconnectItemID = new t_BigID();

            // Rejects identical faces and the case where both faces are missing. A=5 with B=5
            // throws, A=null with B=null throws, but A=null with B=7 is accepted.
            if ((ChildAItemNCodeID.Value != null && ChildAItemNCodeID.Value == ChildBItemNCodeID.Value) || (ChildAItemNCodeID.Value == null && ChildBItemNCodeID.Value == null))
            {
                throw new Exception("两面关联材料不能相同。");
            }

            if (!mMMItemBase.CheckDisconnectItemExists(args, DisconnectItemID, ItemNCodeID))
            {
                #region 执行SQL命令

                // The delegate receives its own execArgs from RaiseBatchSQLCommand rather than
                // using the caller's args directly, so the write runs under whatever execution
                // context that method supplies.
                DBHelper.ExecInTransDelegate dele = delegate (DALExecuteArgs execArgs)
                {
                    this.mMMItemBase.WPDisconnectItem_Insert(
                           execArgs,
                            SessionID,
                            LoginName,
                           out NewDisconnectItemID,
                          ItemNCodeID,
                          ChildAItemNCodeID,
                          ChildBItemNCodeID,
                          Connect1ItemNCodeID,
                          Connect2ItemNCodeID,
                          Connect3ItemNCodeID,
                          ChildA2ItemNCodeID,
                          ChildB2ItemNCodeID,
                          FaceAName,
                          FaceBName,
                          Description
                          );

                };

                // A true result from the existence check never reaches this call; the else branch
                // throws instead.
                base.RaiseBatchSQLCommand(args, dele);
                #endregion

                // The copy is read after RaiseBatchSQLCommand returns, so it holds whatever the
                // delegate stored in NewDisconnectItemID by then.
                DisconnectItemID.SetValueWithObject(NewDisconnectItemID.Value);
            }
            else
            {
                throw new Exception("该物料不能重复设置。");
            }
        }

        public void MMItemBase_WPDisconnectItem_Update(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID DisconnectItemID, t_BigID ItemNCodeID, t_BigID ChildAItemNCodeID, t_BigID ChildBItemNCodeID, t_BigID Connect1ItemNCodeID, t_BigID Connect2ItemNCodeID, t_BigID Connect3ItemNCodeID, t_BigID ChildA2ItemNCodeID, t_BigID ChildB2ItemNCodeID, t_Desc FaceAName, t_Desc FaceBName, t_nDesc Description)
        {
            // Unlike insert, there is no check that the two faces differ. The existence check
            // receives the record's own DisconnectItemID along with ItemNCodeID, and a true result
            // aborts with the same duplicate message.
            if (!mMMItemBase.CheckDisconnectItemExists(args, DisconnectItemID, ItemNCodeID))
            {
                #region 执行SQL命令
                // All captured values are ordinary parameters, so they go into the delegate
                // directly without a local copy.
                DBHelper.ExecInTransDelegate dele = delegate (DALExecuteArgs execArgs)
                {
                    this.mMMItemBase.WPDisconnectItem_Update(
                          execArgs,
                           SessionID,
                           LoginName,
                          DisconnectItemID,
                         ItemNCodeID,
                         ChildAItemNCodeID,
                         ChildBItemNCodeID,
                         Connect1ItemNCodeID,
                         Connect2ItemNCodeID,
                         Connect3ItemNCodeID,
                         ChildA2ItemNCodeID,
                         ChildB2ItemNCodeID,
                         FaceAName,
                         FaceBName,
                         Description
                         );
                };

                base.RaiseBatchSQLCommand(args, dele);
                #endregion
            }
            else
            {
                throw new Exception("该物料不能重复设置。");
            }
        }

        public void MMItemBase_WPDisconnectItem_Delete(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID DisconnectItemID, t_BigID ItemNCodeID, t_BigID ChildAItemNCodeID, t_BigID ChildBItemNCodeID, t_BigID Connect1ItemNCodeID, t_BigID Connect2ItemNCodeID, t_BigID Connect3ItemNCodeID, t_BigID ChildA2ItemNCodeID, t_BigID ChildB2ItemNCodeID, t_Desc FaceAName, t_Desc FaceBName, t_nDesc Description)
        {
            #region 执行SQL命令

            // Only DisconnectItemID reaches the data layer. The remaining parameters keep the
            // signature the same as insert and update.
            DBHelper.ExecInTransDelegate dele = delegate (DALExecuteArgs execArgs)
            {
                this.mMMItemBase.WPDisconnectItem_Delete(
                       execArgs,
                       DisconnectItemID
                       );
            };

            // No existence or face check runs before the delete, so the delegate is always handed
            // to RaiseBatchSQLCommand.
            base.RaiseBatchSQLCommand(args, dele);
            #endregion
        }



        #endregion
        #region 风压设置


        /// <summary>
        /// 插入风压计算执行子表
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailWindResultID"></param>
        /// <param name="InvoiceDetailID"></param>
        /// <param name="WPDoorName"></param>
        /// <param name="IntermediateDeflecyionState"></param>
        /// <param name="IntermediateBdrtState"></param>
        /// <param name="IntermediateSartState"></param>
        /// <param name="GlassDeflecyionState"></param>
        /// <param name="GlassIntensityState"></param>
        /// <param name="DoorWindPressureImage"></param>
        /// <param name="DoorAnalizeImage"></param>
        public void SMInvoiceDetailWindResult_Insert(DALExecuteArgs args, out t_BigID InvoiceDetailWindResultID, t_BigID InvoiceDetailID, t_nUser WPDoorName, t_Bool IntermediateDeflecyionState, t_Bool IntermediateBdrtState, t_Bool IntermediateSartState, t_Bool GlassDeflecyionState, t_Bool GlassIntensityState, t_Image DoorWindPressureImage, t_Image DoorAnalizeImage)
        {
            // Calls the data layer directly rather than through RaiseBatchSQLCommand, so the out
            // ID is forwarded untouched from the data-layer call.
            this.mMMItemBase.SMInvoiceDetailWindResult_Insert(args, out InvoiceDetailWindResultID, InvoiceDetailID, WPDoorName, IntermediateDeflecyionState, IntermediateBdrtState, IntermediateSartState, GlassDeflecyionState, GlassIntensityState, DoorWindPressureImage, DoorAnalizeImage);
        }

        /// <summary>
        /// 插入风压计算参数设置子表
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailWindSettingID"></param>
        /// <param name="InvoiceDetailID"></param>
        /// <param name="MapProvinceID"></param>
        /// <param name="MapCityID"></param>
        /// <param name="FloorRangeHeight"></param>
        /// <param name="PressureHvcType"></param>
        public void SMInvoiceDetailWindSetting_Insert(DALExecuteArgs args, out t_BigID InvoiceDetailWindSettingID, t_BigID InvoiceDetailID, t_BigID MapProvinceID, t_BigID MapCityID, t_Float FloorRangeHeight, t_Status PressureHvcType)
        {
            // Same direct pattern as the result insert. The out ID comes straight from the data
            // layer, and the values are passed on without any range or null checks.
            this.mMMItemBase.SMInvoiceDetailWindSetting_Insert(args, out InvoiceDetailWindSettingID, InvoiceDetailID, MapProvinceID, MapCityID, FloorRangeHeight, PressureHvcType);
        }

        /// <summary>
        /// 插入风压计算中玻璃子表
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailWindGlassID"></param>
        /// <param name="InvoiceDetailWindResultID"></param>
        /// <param name="ItemNCodeID"></param>
        /// <param name="LeafName"></param>
        /// <param name="GlassName"></param>
        /// <param name="DistrictWidth"></param>
        /// <param name="DistrictHeight"></param>
        /// <param name="GlassThiness"></param>
        /// <param name="GDCalculatedValue"></param>
        /// <param name="GDReferenceValue"></param>
        /// <param name="GICalculatedValue"></param>
        /// <param name="GIReferenceValue"></param>
        public void SMInvoiceDetailWindGlass_Insert(DALExecuteArgs args, out t_BigID InvoiceDetailWindGlassID, t_BigID InvoiceDetailWindResultID, t_BigID ItemNCodeID, t_nDesc LeafName, t_nDesc GlassName, t_Float DistrictWidth, t_Float DistrictHeight, t_Float GlassThiness, t_Float GDCalculatedValue, t_Float GDReferenceValue, t_Float GICalculatedValue, t_Float GIReferenceValue)
        {
            // The glass row is tied to a result row through InvoiceDetailWindResultID, so a caller
            // would need the ID returned by SMInvoiceDetailWindResult_Insert first.
            this.mMMItemBase.SMInvoiceDetailWindGlass_Insert(args, out InvoiceDetailWindGlassID, InvoiceDetailWindResultID, ItemNCodeID, LeafName, GlassName, DistrictWidth, DistrictHeight, GlassThiness, GDCalculatedValue, GDReferenceValue, GICalculatedValue, GIReferenceValue);
        }

        /// <summary>
        /// 插入风压计算中型材子表
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailWindStileID"></param>
        /// <param name="InvoiceDetailWindResultID"></param>
        /// <param name="ItemNCodeID"></param>
        /// <param name="StileName"></param>
        /// <param name="StileLength"></param>
        /// <param name="BendCalculatedValue"></param>
        /// <param name="BendReferenceValue"></param>
        /// <param name="IBCalculatedValue"></param>
        /// <param name="IBReferenceValue"></param>
        /// <param name="ISCalculatedValue"></param>
        /// <param name="ISReferenceValue"></param>
        public void SMInvoiceDetailWindStile_Insert(DALExecuteArgs args, out t_BigID InvoiceDetailWindStileID, t_BigID InvoiceDetailWindResultID, t_BigID ItemNCodeID, t_nDesc StileName, t_Float StileLength, t_Float BendCalculatedValue, t_Float BendReferenceValue, t_Float IBCalculatedValue, t_Float IBReferenceValue, t_Float ISCalculatedValue, t_Float ISReferenceValue)
        {
            // Like the glass insert, the profile row references InvoiceDetailWindResultID, so the
            // result insert must run first to supply that ID.
            this.mMMItemBase.SMInvoiceDetailWindStile_Insert(args, out InvoiceDetailWindStileID, InvoiceDetailWindResultID, ItemNCodeID, StileName, StileLength, BendCalculatedValue, BendReferenceValue, IBCalculatedValue, IBReferenceValue, ISCalculatedValue, ISReferenceValue);
        }

        /// <summary>
        /// 删除风压
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailWindResultID"></param>
        /// <param name="InvoiceDetailID"></param>
        public void Deletewp(DALExecuteArgs args, t_BigID InvoiceDetailWindResultID, t_BigID InvoiceDetailID)
        {
            // Both IDs go to the data layer unchecked. Which rows are removed is decided there,
            // not in this method.
            this.mMMItemBase.Deletewp(args, InvoiceDetailWindResultID, InvoiceDetailID);
        }

        /// <summary>
        /// 插入风压计算结果
        /// </summary>
        /// <param name="args"></param>
        /// <param name="NCodeItemID">修改项目</param>
        /// <param name="GlassMaterialType">玻璃材质</param>
        /// <param name="GlassNumType">玻璃片数</param>
        /// <param name="WindGlassThiness">玻璃厚度</param>
        public void InsertWindPressure(DALExecuteArgs args, t_BigID NCodeItemID, t_Status GlassMaterialType, t_Status GlassNumType, t_Float WindGlassThiness)
        {
            // A plain pass-through of the glass parameters for the item, with no validation in
            // this layer.
            this.mMMItemBase.InsertWindPressure(args, NCodeItemID, GlassMaterialType, GlassNumType, WindGlassThiness);
        }

        /// <summary>
        /// 插入风压计算结果
        /// </summary>
        /// <param name="args"></param>
        /// <param name="NCodeItemID">修改项目</param>
        /// <param name="MeterialHeight">型材高度</param>
        /// <param name="MeterialWidth">型材宽度</param>
        /// <param name="StileThick">型材厚度</param>
        /// <param name="Area">计价面积</param>
        public void InsertWindPressure1(DALExecuteArgs args, t_BigID NCodeItemID, t_Float MeterialHeight, t_Float MeterialWidth, t_Float StileThick, t_Float Area)
        {
            // Takes the profile dimensions and area instead of the glass fields, and forwards them
            // unchanged to the data layer.
            this.mMMItemBase.InsertWindPressure1(args, NCodeItemID, MeterialHeight, MeterialWidth, StileThick, Area);
        }

        #endregion


    }
}
