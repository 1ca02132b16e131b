/*
 * Saves one door-and-window composite in a fixed order from two tables: each door row is inserted
 * first and its new ID is recorded under its door name. Each district row then looks up its door's
 * ID, is inserted, and passes its own new ID to the insert of its nested fitting and fan rows.
 * Glass and gauze counts are summed across all districts and passed, with the info ID, to a final
 * summary save. The same args object goes to every insert call, and the door table must be fully
 * processed before any district can resolve its parent.
 */
using System;
using System.Data;
using ZENROVIO.IBLLSM;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALSM;
using ZENROVIO.BLLCommon;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace ZENROVIO.BLLSM
{
    public partial class BLLSMInvoiceDetail : BLLObjectBase, IBLLSMInvoiceDetail
    {
        /// <summary>
        /// 批量保存单窗信息
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailID"></param>
        /// <param name="InvoiceDetailWPDoorInfoID"></param>
        /// <param name="DTWPDoor"></param>
        /// <param name="DTDistrict"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SaveSMInvoiceDetailWPDoor(DALExecuteArgs args, t_BigID InvoiceDetailID, t_BigID InvoiceDetailWPDoorInfoID,
            t_Table DTWPDoor, t_Table DTDistrict)
        {
            if (DTWPDoor.Value == null)
                throw new Exception("窗型信息不全！错误信息：没有单窗信息");
            if (DTDistrict.Value == null)
                throw new Exception("窗型信息不全！错误信息：没有区域信息");

            // Maps each door name to the ID returned by its insert. The district loop resolves its
            // parent door through this map, so names must be unique and must match exactly.
            Dictionary<string, long> dicDoorID = new Dictionary<string, long>();
            // Holds each "door name,district name" key against its new district ID. Its only use
            // here is to reject a repeated key.
            Dictionary<string, long> dicNCodePath = new Dictionary<string, long>();

            #region 保存单窗

            foreach (DataRow dr in DTWPDoor.Value.Rows)
            {
                // Runs once per door row. It stops the save when the district table has no rows,
                // even though the door table does.
                if (DTDistrict.Value == null || DTDistrict.Value.Rows.Count == 0)
                    throw new Exception("窗型信息不全！错误信息：区域列表为0行");

                t_BigID TmpBOMDoorStructID;
                t_nDesc DoorName = new t_nDesc(dr["WPDoorName"].ToString());
                t_BigID ItemNCodeID = new t_BigID(dr["ItemNCodeID"]);
                t_Status PushDoorType = new t_Status(dr["PushDoorType"]);
                t_Qty GaugeH = new t_Qty(dr["GaugeH"]);
                t_Qty GaugeW = new t_Qty(dr["GaugeW"]);
                t_ID CornerInstallType = new t_ID();
                // Optional columns are read only when present. Otherwise the default-constructed
                // wrapper is passed to the insert.
                if (dr.Table.Columns.Contains("CornerInstallType"))
                    CornerInstallType = new t_ID(dr["CornerInstallType"]);
                t_nDesc ComboBindDoorName = new t_nDesc();
                // A blank or whitespace-only bind name leaves the wrapper at its default, and the
                // non-blank value is stored with trailing spaces trimmed.
                if (dr["ComboBindDoorName"].ToString().TrimEnd() != "")
                    ComboBindDoorName.Value = dr["ComboBindDoorName"].ToString().TrimEnd();
                t_BigID DoorID = new t_BigID();
                // An empty FactorySeriesMaterialID leaves DoorID at its default. Any other text
                // must convert to Int64, or Convert throws.
                if (dr["FactorySeriesMaterialID"].ToString() != "")
                    DoorID.Value = Convert.ToInt64(dr["FactorySeriesMaterialID"]);
                t_Status DoorInstallType = new t_Status();
                if (DTWPDoor.Value.Columns.Contains("DoorInstallType"))
                    DoorInstallType = new t_Status(dr["DoorInstallType"].ToString() == "" ? (object)null : dr["DoorInstallType"]);
                mSMInvoiceDetail.SMInvoiceDetailWPDoor_Insert(args, out TmpBOMDoorStructID, InvoiceDetailID,
                    DoorName, ItemNCodeID, PushDoorType, new t_BigID(dr["DoorStructSeriesID"]),
                    InvoiceDetailWPDoorInfoID, ComboBindDoorName, DoorID, GaugeW, GaugeH,
                    CornerInstallType, DoorInstallType);

                // A second door row with the same name throws, for example two rows named "W1",
                // because districts could not tell which door they belong to.
                if (dicDoorID.ContainsKey(DoorName.Value))
                    throw new Exception("窗型信息出错！错误信息：存在相同的图号");
                dicDoorID.Add(DoorName.Value, TmpBOMDoorStructID.Value.Value);
            }

            #endregion

            // Running totals that start at zero. Each district adds its active glass and gauze
            // counts to them.
            t_Status SumGlassCount = new t_Status((byte)0);
            t_Status SumGauzeCount = new t_Status((byte)0);

            #region 保存区域

            foreach (DataRow dr in DTDistrict.Value.Rows)
            {
                t_BigID districtID;
                // The indexer throws KeyNotFoundException when a district names a door that is not
                // in the door table.
                t_BigID BOMDoorStructID = new t_BigID(dicDoorID[dr["WPDoorName"].ToString()]);
                t_nDesc DistrictName = new t_nDesc(dr["WPDistrictName"].ToString());
                t_Qty districtLength = new t_Qty(dr["DistrictLength"]);
                t_Qty districtWidth = new t_Qty(dr["DistrictWidth"]);
                t_Qty districtArea = new t_Qty(dr["DistrictArea"]);
                t_Qty doorComputePriceQty = new t_Qty(dr["DoorComputePriceQty"]);
                t_Price doorComputePrice = new t_Price(dr["DoorComputePrice"]);
                t_Amount doorComputeAmount = new t_Amount(dr["DoorComputeAmount"]);
                t_Bool isContainScreenWindow = new t_Bool((dr.IsNull("IsContainScreenWindow") ? (object)0 : dr["IsContainScreenWindow"]).ToByteValue());
                t_Status cellConvertType = new t_Status(dr["CellConvertType"]);
                t_Bool isContainAgainstLine = new t_Bool((dr.IsNull("IsContainAgainstLine") ? (object)0 : dr["IsContainAgainstLine"]).ToByteValue());
                t_Status glassInstallType = new t_Status(dr["GlassInstallType"]);
                t_Bool isContainLayer = new t_Bool((dr.IsNull("IsContainLayer") ? (object)0 : dr["IsContainLayer"]).ToByteValue());
                t_ID wpUnitType = new t_ID(dr["WPUnitType"]);
                t_BigID FittingBOMDoorHeaderID = new t_BigID(dr["FittingBOMDoorHeaderID"]);
                t_BigID WPInnerGlassNCodeID = new t_BigID(dr["WPInnerGlassNCodeID"]);
                t_BigID WPOuterGlassNCodeID = new t_BigID(dr["WPOuterGlassNCodeID"]);
                t_BigID WPDoubleGlassNCodeID = new t_BigID(dr["WPDoubleGlassNCodeID"]);
                t_BigID fittingPackageProjectID = new t_BigID();
                if (dr.Table.Columns.Contains("FittingPackageProjectID"))
                    fittingPackageProjectID = new t_BigID(dr["FittingPackageProjectID"]);
                // Called right after the optional read, so it applies to both the column value and
                // the default wrapper.
                fittingPackageProjectID.NullIfZero();
                t_BigID fittingPutModeID = new t_BigID();
                if (dr.Table.Columns.Contains("FittingPutModeID"))
                    fittingPutModeID = new t_BigID(dr["FittingPutModeID"]);
                t_BigID fittingPutModePictureID = new t_BigID();
                if (dr.Table.Columns.Contains("FittingPutModePictureID"))
                    fittingPutModePictureID = new t_BigID(dr["FittingPutModePictureID"]);
                t_Bool FittingPackageProjectIsChanged = new t_Bool();
                if (dr.Table.Columns.Contains("FittingPackageProjectIsChanged"))
                    FittingPackageProjectIsChanged = new t_Bool((dr["FittingPackageProjectIsChanged"] == DBNull.Value ? (object)0 : dr["FittingPackageProjectIsChanged"]).ToByteValue());
                t_nDesc GlassDescription = new t_nDesc(dr["GlassDescription"].ToString());
                t_ID GlassSpaceWidth = new t_ID(dr["GlassSpaceWidth"]);
                t_Bool IsWPDoubleGlass = new t_Bool();
                t_BigID FittingItemNCodeID = new t_BigID(dr["FittingItemNCodeID"]);
                t_Status ActivityGlassCount = new t_Status(dr["ActivityGlassCount"]);
                t_Status ActivityGauzeCount = new t_Status(dr["ActivityGauzeCount"]);
                // The flag is 0 when the column is absent or DBNull, and otherwise it takes the
                // column's value.
                t_Bool IsFillAluminium = new t_Bool(((dr.Table.Columns.Contains("IsFillAluminium")
                    && dr["IsFillAluminium"] != DBNull.Value) ?
                    dr["IsFillAluminium"] : (object)0).ToByteValue());
                t_Image DistrictGlassImg = new t_Image();

                if (dr.Table.Columns.Contains("DistrictGlassImg"))
                    DistrictGlassImg.SetValueWithObject(dr["DistrictGlassImg"]);

                // When a district glass image is present, IsFillAluminium is forced to 1 and
                // overrides whatever the column held.
                if (DistrictGlassImg.Value != null)
                    IsFillAluminium.Value = 1;
                t_Image WPPutModeSerialize = new t_Image();
                if (dr.Table.Columns.Contains("WPPutModeSerialize"))
                    WPPutModeSerialize = new t_Image(dr["WPPutModeSerialize"]);
                t_BigID unitProgramMoreID = new t_BigID();
                if (dr.Table.Columns.Contains("UnitProgramMoreID"))
                    unitProgramMoreID = new t_BigID(dr["UnitProgramMoreID"]);
                t_Table DTFitting = new t_Table();
                if (dr.Table.Columns.Contains("DTFitting"))
                    DTFitting = new t_Table((DataTable)dr["DTFitting"]);
                t_Image WPPutModeImg = new t_Image();
                if (dr.Table.Columns.Contains("WPPutModeImg"))
                    WPPutModeImg = new t_Image(dr["WPPutModeImg"]);
                t_ID ArcFrameStileCount = new t_ID();
                if (dr.Table.Columns.Contains("ArcFrameStileCount"))
                    ArcFrameStileCount = new t_ID(dr["ArcFrameStileCount"]);
                t_nDesc WPGlassStyleNCodeName = new t_nDesc();
                if (dr.Table.Columns.Contains("WPGlassStyleNCodeName"))
                    WPGlassStyleNCodeName.SetValueWithObject(dr["WPGlassStyleNCodeName"]);
                t_Bool IsUseGlassStyle = new t_Bool();
                if (dr.Table.Columns.Contains("IsUseGlassStyle"))
                    IsUseGlassStyle.SetValueWithObject(dr["IsUseGlassStyle"]); 
                t_Status Status = new t_Status((byte)0);


                // FixedCount is read through Convert.ToInt16, so values outside the Int16 range
                // throw. DBNull becomes 0, and the result is passed to the insert as the Status
                // argument.
                if (dr.Table.Columns.Contains("FixedCount"))
                {
                    int intFixedCount = dr["FixedCount"] != DBNull.Value ? Convert.ToInt16(dr["FixedCount"]) : 0;
                    Status = new t_Status(intFixedCount);
                }
                t_Table DTFan = new t_Table();
                if (dr.Table.Columns.Contains("DTFan"))
                    DTFan = new t_Table((DataTable)dr["DTFan"]);

                t_BigID DoorFanMaterialSetID = new t_BigID();
                // A DBNull column is parsed as "0" and an absent column gives 0L, so this ID is
                // never left at its default. Any non-numeric text makes long.Parse throw.
                if (dr.Table.Columns.Contains("DoorFanMaterialSetID"))
                    DoorFanMaterialSetID = new t_BigID(long.Parse(dr["DoorFanMaterialSetID"] == DBNull.Value ? "0" : dr["DoorFanMaterialSetID"].ToString()));
                else
                    DoorFanMaterialSetID = new t_BigID(0L);


                ActivityGlassCount.IsNullToZero();
                ActivityGauzeCount.IsNullToZero();

                SumGlassCount.SetValueWithObject(SumGlassCount.Value.Value + ActivityGlassCount.Value.Value);
                // The sum is lifted to int?, so a null on either side makes the total null. For
                // example, 2 + 3 gives 5.
                SumGauzeCount.SetValueWithObject((int?)SumGauzeCount.Value + (int?)ActivityGauzeCount.Value);

                // The flag is set only when the column exists and is non-empty. Otherwise
                // IsWPDoubleGlass keeps its default.
                if (DTDistrict.Value.Columns.Contains("IsWPDoubleGlass")
                    && dr["IsWPDoubleGlass"].ToString() != "")
                    IsWPDoubleGlass.Value = Convert.ToByte(dr["IsWPDoubleGlass"].ToByteValue());

                mSMInvoiceDetail.SMInvoiceDetailWPDistrict_Insert(args, out districtID, BOMDoorStructID, DistrictName,
                InvoiceDetailID, districtLength, districtWidth, districtArea, doorComputePriceQty, doorComputePrice, doorComputeAmount,
                isContainScreenWindow, cellConvertType, isContainAgainstLine, glassInstallType, isContainLayer,
                wpUnitType, FittingBOMDoorHeaderID, WPInnerGlassNCodeID, WPOuterGlassNCodeID, WPDoubleGlassNCodeID,
                fittingPackageProjectID, fittingPutModeID, fittingPutModePictureID, FittingPackageProjectIsChanged,
                GlassDescription, GlassSpaceWidth, IsWPDoubleGlass, FittingItemNCodeID, ActivityGlassCount, ActivityGauzeCount,
                IsFillAluminium,
                DistrictGlassImg, WPPutModeSerialize, unitProgramMoreID, WPPutModeImg, ArcFrameStileCount,
                DoorFanMaterialSetID, WPGlassStyleNCodeName, IsUseGlassStyle, Status);

                #region 保存五金辅材

                // Fitting rows are optional per district, and a null table skips this block.
                if (DTFitting.Value != null)
                    foreach (DataRow dr2 in DTFitting.Value.Rows)
                    {
                        t_BigID FittingInvoiceDetailID;
                        t_BigID ID = new t_BigID(dr2["FittingItemNCodeID"]);
                        decimal ItemQty;
                        // When ItemQty cannot be parsed, for example an empty string, TryParse
                        // sets ItemQty to 0 and the row is still inserted with a zero quantity.
                        decimal.TryParse(dr2["ItemQty"].ToString(), out ItemQty);
                        t_Qty qty = new t_Qty(ItemQty);
                        t_BigID FittingBOMDoorStructID = new t_BigID(dr2["BOMDoorStructID"]);
                        t_Bool IsLockFitting;
                        byte ItemIsLockFitting;
                        // Any text that is not a number from 0 to 255, including empty, gives a
                        // lock flag of 0.
                        if (byte.TryParse(dr2["IsLockFitting"].ToString(), out ItemIsLockFitting))
                            IsLockFitting = new t_Bool(ItemIsLockFitting);
                        else
                            IsLockFitting = new t_Bool(0);
                        t_Status DoorFanNameType = new t_Status(dr2["DoorFanNameType"]);
                        t_Status FittingInstallType = new t_Status(dr2["FittingInstallType"]);
                        t_Status LeafUnitType = new t_Status(dr2["LeafUnitType"]);
                        // Each fitting row is linked to the current district through districtID.
                        // It also carries its own BOMDoorStructID from the fitting table, not the
                        // district's parent door ID.
                        mSMInvoiceDetail.SMInvoiceDetailWPDistrictFitting_Insert(args, out FittingInvoiceDetailID, districtID, ID, qty,
                            FittingBOMDoorStructID, IsLockFitting, DoorFanNameType, FittingInstallType, LeafUnitType);
                    }
                #endregion

                #region 保存扇信息

                //保存加工扇信息
                if (DTFan.Value != null)
                {
                    // Each fan row is inserted under the current district and also receives the
                    // invoice detail ID.
                    foreach (DataRow dr2 in DTFan.Value.Rows)
                    {
                        t_BigID FanInvoiceDetailID;
                        t_nDesc FanName = new t_nDesc(dr2["FanName"]);
                        //扇宽 
                        t_Float foldingknifewidth = new t_Float(dr2["FanWidth"].ToDecimalValue());
                        //扇高度 
                        t_Float numberhigh = new t_Float(dr2["FanHeight"].ToDecimalValue());
                        //材质 
                        t_Status Textureid = new t_Status(dr2["FanType"]);
                        //开扇方向 
                        t_nDesc Directionid = new t_nDesc(dr2["FanOpen"]);
                        //门扇类型
                        t_Status fsorid = new t_Status(dr2["FanLeafType"]);

                        // The argument order differs from the order of the locals above: the leaf
                        // type fsorid is passed before the open direction Directionid.
                        mSMInvoiceDetail.SMInvoiceDetailWPDistrictFan_Insert(args, out FanInvoiceDetailID, districtID,
                            FanName, foldingknifewidth, numberhigh, Textureid, fsorid, Directionid,
                            InvoiceDetailID);
                    }

                }

                #endregion

                // The key joins the door name and district name with a comma. For example, door
                // "W1" and district "A" give "W1,A", so the same district name may repeat under
                // different doors.
                string NCodePathKey = dr["WPDoorName"] + "," + DistrictName.Value.ToString();
                // The duplicate check runs after this district and its children have already been
                // passed to the insert calls.
                if (dicNCodePath.ContainsKey(NCodePathKey))
                    throw new Exception(NCodePathKey + "存在重复编号");
                dicNCodePath.Add(NCodePathKey, districtID.Value.Value);
            }

            #endregion
            #region 保存门窗总计信息
            // Runs only after every district has been processed, so the totals passed here cover
            // all district rows.
            InvokeSaveInvoiceDetailWpDoorInfo(mSMInvoiceDetail, args, InvoiceDetailWPDoorInfoID, SumGlassCount, SumGauzeCount);
            #endregion
        }
    }
}
