/*
 * Handles update, delete and copy for door product parameter headers. Each operation first reads
 * existing rows through mMMBOMDoorHeaderAndPram, then does its writes in a delegate run by
 * ExecInTrans. Update fills in a missing compute-price method from the stored item row before
 * handing every field to BOMDoorHeaderUpdateValues. Delete refuses approved headers and headers
 * already linked to documents. Copy rejects a name that already exists, loads the source formula
 * and parameter tables, and lets BOMDoorHeaderCopyTarget create the new item and header. Results
 * produced inside a delegate go through locals and are copied into out parameters only after
 * ExecInTrans returns.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;

using CYSAREX.DWPUB.BLL;
using ZENROVIO.DBWork;
using ZENROVIO.IBLLMM;
using ZENROVIO.BLLCommon;
using ZENROVIO.IDALMM;
using ZENROVIO.DALProfile;

namespace ZENROVIO.BLLMM
{
    /// <summary>
    /// 门产品参数头业务类
    /// </summary>
    public partial class BLLMMBOMDoorHeaderAndPram : BLLObjectBase, IBLLMMBOMDoorHeaderAndPram
    {
        #region IBLLMMBOMDoorHeaderAndPram 成员

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Update(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID LockerID, t_BigID ItemNCodeID, t_nDesc ItemNCodeName, t_BigID ItemPropertyNCodeID01
                , t_Qty DoorComputePriceMinArea, t_Status DoorComputePriceMethod, t_Desc UOM, t_nDesc Description, t_nDesc BOMParmCode, t_nDesc BOMDoorParmValue, t_BigID BOMDoorHeaderID
                , out t_Qty DoorComputePriceQtyCal, t_nDesc BOMDoorParmIsVerifyStr, t_BigDesc DoorPriceQtyFormula, t_Bool ApproveAutoCalculate, t_Price DefaultDoorPricePolicy, t_BigID MeterialSeriesNCodeID
                , t_Qty DoorFanQty, t_Qty DoorWaistQty, t_Qty DefaultSNQty, t_Bool UnNeedArrangeFlow, t_BigID RouteNCodeID, t_BigID CanningTypeNCodeID
                , t_Qty LimitTime, t_BigID BOMDoorStructHeaderID, t_BigID ProjectID, t_Status BOMDoorHeaderType, t_Image WPPutModeSerialize, t_BigID BOMDoorWPPictureID, t_ID ItemType, t_BigID SNProgramSQLID)
        {
            t_BigID ExistRouteNCodeID = new t_BigID();
            t_ID UOMID = new t_ID();
            t_ID SndUOMID = new t_ID();

            Description.IsNullToEmpty();
            DoorComputePriceMethod.IsNullToZero();
            // The out parameter gets a value up front so that every path that returns normally has
            // assigned it.
            DoorComputePriceQtyCal = new t_Qty(0);
            BOMDoorParmIsVerifyStr.IsNullToEmpty();
            DoorPriceQtyFormula.IsNullToEmpty();

            // Only the first row returned for ItemNCodeID is read. If there is none,
            // DoorComputePriceMethod keeps the caller's value, and the route and both unit ids
            // stay as freshly constructed values.
            using (DataTable isExisData = (DataTable)mMMBOMDoorHeaderAndPram.GetItemInfo(args, ItemNCodeID))
            {
                if (isExisData.Rows.Count > 0)
                {
                    byte? DoorComputePriceMethodByte = DoorComputePriceMethod.Value;
                    DataRow row = isExisData.Rows[0];
                    // A method value from the caller always wins; the stored value fills in only
                    // when none was given. For example, a caller value of null with a stored 2
                    // becomes 2.
                    if (DoorComputePriceMethodByte == null)
                    {
                        if (row["DoorComputePriceMethod"] != null && row["DoorComputePriceMethod"] != DBNull.Value)
                        { DoorComputePriceMethod.Value = Convert.ToByte(row["DoorComputePriceMethod"]); }
                    }
                    // A DBNull route in the stored row becomes 0, so TargetHeaderId always
                    // receives a number.
                    ExistRouteNCodeID.Value = row["RouteNCodeID"] == DBNull.Value ? 0L : Convert.ToInt64(row["RouteNCodeID"]);
                    UOMID.SetValueWithObject(row["UOMID"]);
                    SndUOMID.SetValueWithObject(row["SndUOMID"]);
                }
            }

            t_Qty DoorComputePriceQtyCalValue = new t_Qty(0);

            #region 开启事务-----
            // 开启事务
            DBHelper.ExecInTransDelegate ed = delegate
            {
                // The property names here do not follow the argument names. UOM goes to
                // Description, Description goes to Remark, and TargetHeaderId takes the route read
                // from the stored row rather than the RouteNCodeID argument. Check this mapping
                // before renaming either side.
                BOMDoorHeaderUpdateValues values = new BOMDoorHeaderUpdateValues
                {
                    Owner = this, ItemBaseId = ItemNCodeID, FormulaName = ItemNCodeName, Quantity = DoorComputePriceMinArea, Status = DoorComputePriceMethod,
                    Description = UOM, ParentId = ItemPropertyNCodeID01, Price = DefaultDoorPricePolicy, ReferenceId = MeterialSeriesNCodeID,
                    PrimaryQuantity = DoorFanQty, SecondaryQuantity = DoorWaistQty, TertiaryQuantity = DefaultSNQty, IsEnabled = UnNeedArrangeFlow,
                    Remark = Description, GroupId = CanningTypeNCodeID, ItemTypeId = ItemType, BomHeaderId = SessionID, UpdateUser = LoginName,
                    DoorHeaderId = BOMDoorHeaderID, DoorTypeId = UOMID, ParmId = SndUOMID, LongDescription = DoorPriceQtyFormula,
                    IsDefault = ApproveAutoCalculate, TargetHeaderId = ExistRouteNCodeID, TotalQuantity = LimitTime, LinkedId = ProjectID,
                    DisplayStatus = BOMDoorHeaderType, Picture = WPPutModeSerialize, OwnerId = BOMDoorWPPictureID, ProductId = SNProgramSQLID,
                    StructHeaderId = BOMDoorStructHeaderID, ParmNameText = BOMParmCode, ParmValueText = BOMDoorParmValue, ParmDigitsText = BOMDoorParmIsVerifyStr
                };
                values.ExecuteDoorParmUpdate(args);
            };

            ExecInTrans(args, ed);

            #endregion

            // The value copied here is the local created as 0 above.
            DoorComputePriceQtyCal.Value = DoorComputePriceQtyCalValue.Value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Delete(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID LockerID, t_BigID BOMDoorHeaderID)
        {
            t_Status ApproveStatus = new t_Status();
            // The header row supplies the approval status, the item name used in messages, and the
            // item id used for the delete.
            DataTable ihead = (DataTable)mMMBOMDoorHeaderAndPram.GetBOMDoorHeader(args, BOMDoorHeaderID);
            // Any row in this table means production documents were already generated from this
            // header, which blocks the delete.
            DataTable idef = (DataTable)mMMBOMDoorHeaderAndPram.GetInvoiceDetailByBOMDoorHeaderID(args, BOMDoorHeaderID);

            //是否已审核，审核后就不能删除
            if (ihead.Rows.Count > 0)
            {
                ApproveStatus.SetValueWithObject(ihead.Rows[0]["ApproveStatus"]);

                byte? checkSta = ApproveStatus.Value;
                // The byte? is widened to int? for the comparison. A null status compares unequal
                // to 2, so an unset status does not block the delete.
                int? check = checkSta;

                //*判断当前是否为审核状态。 2--审核完成
                if (check == 2)
                {
                    throw new Exception("产品[" + ihead.Rows[0]["ItemNCodeName"].ToString().TrimEnd() + "]已审核，无法删除!");
                }
            }

            //*判断当前是否存在生产单生成关系。
            if (idef.Rows.Count > 0)
                throw new Exception("产品[" + idef.Rows[0]["NCodeName"].ToString().TrimEnd() + "]已生成过单据，无法删除!");

            DBHelper.ExecInTransDelegate ed = delegate
            {
                // ItemBaseId comes from the first header row, and the whole header table is passed
                // on as ParmTable.
                BOMDoorHeaderDeleteValues values = new BOMDoorHeaderDeleteValues { Owner = this, HeaderId = SessionID, DeleteUser = LoginName,
                    ItemId = BOMDoorHeaderID, ItemBaseId = new t_BigID(ihead.Rows[0]["ItemNCodeID"]), ParmTable = ihead };
                values.ExecuteDoorParmDelete(args);
            };
            ExecInTrans(args, ed);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Copy(DALExecuteArgs args,  t_BigID OldItemNCodeID, t_nDesc NewItemNCodeName,        
            out t_BigID NewItemNCodeID, out t_BigID BOMDoorHeaderID, t_BigID NewItemPropertyNCodeID01)
        {
            // Both ids are assigned first, so they come back empty when the source item has no row
            // and nothing is copied.
            BOMDoorHeaderID = new t_BigID();
            NewItemNCodeID = new t_BigID();
            t_Bool IsExis = new t_Bool();

            //* 判断当前输入的名称是否已经在数据库中存在*//
            mIBLLMMItemBase.VerifyIfExists(args, new t_BigID(), NewItemNCodeName, out IsExis);
            // Only a result whose text is exactly "1" counts as an existing name and aborts the
            // copy.
            if (IsExis.Value.ToString() == "1")
                throw new Exception("该物料名称[" + NewItemNCodeName.Value.ToString().TrimEnd() + "]已存在，复制失败！");

            DataTable copy = (DataTable)mMMBOMDoorHeaderAndPram.GetItemInfo(args, OldItemNCodeID);
            if (copy.Rows.Count > 0)
            {
                DataRow dr = copy.Rows[0];
                t_BigID NewItemID = new t_BigID();
                t_BigID OldBOMDoorHeaderID = new t_BigID(dr["BOMDoorHeaderID"]);
                t_BigID NewBOMDoorHeaderID = new t_BigID();
                // The formula and multi-variable parameter tables are read outside the
                // transaction, keyed by the source header id from the item row.
                DataTable formulaTable = (DataTable)mMMBOMDoorHeaderAndPram.GetWPFormulaTableInfo(args, OldBOMDoorHeaderID);
                DataTable parmTable = (DataTable)mMMBOMDoorHeaderAndPram.GetWPFormulaMoreVariableHeaderTableInfo(args, OldBOMDoorHeaderID);

                DBHelper.ExecInTransDelegate ed = delegate
                {
                    BOMDoorHeaderCopyTarget target = new BOMDoorHeaderCopyTarget
                    {
                        Constants = new BOMDoorHeaderCopyValues { Owner = this, HeaderId = OldItemNCodeID, NameText = NewItemNCodeName, ParentId = NewItemPropertyNCodeID01 },
                        SourceId = OldBOMDoorHeaderID, FormulaTable = formulaTable, ParmTable = parmTable
                    };
                    target.CopyParmsAndFormulas(args);
                    // C# does not allow out parameters inside an anonymous method, so the new ids
                    // are captured in locals here and copied out after the transaction.
                    NewItemID = target.Constants.ItemId;
                    NewBOMDoorHeaderID = target.TargetId;
                };

                ExecInTrans(args, ed);

                // These out values are set only after ExecInTrans has returned, so an exception in
                // the delegate leaves both at their empty initial values.
                NewItemNCodeID.SetValueWithObject(NewItemID.Value);
                BOMDoorHeaderID.SetValueWithObject(NewBOMDoorHeaderID.Value);
            }
        }

        #endregion
    }
}
