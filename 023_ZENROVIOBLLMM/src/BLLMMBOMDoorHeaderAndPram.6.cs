/*
 * Creates a new product formula for a door header. It inserts an item record, then a door header
 * tied to that item, and links the header to a door structure. It copies the default parameters as
 * editor settings, then stores or clears the explicit parameter values. It regenerates the
 * parameter formulas and writes a log entry. The nested saver holds every input as a public field
 * and reaches the data and business layers through Owner. All steps share one DALExecuteArgs, and
 * each step after the header insert depends on the HeaderId that insert fills in.
 */
using System;
using ZENROVIO.BLLCommon;
using ZENROVIO.IBLLMM;
using ZENROVIO.DALProfile;
using ZENROVIO.DALFactoryMM;
using ZENROVIO.IDALMM;
using System.Data;
using ZENROVIO.DALFactoryBD;
using CYSAREX.DWPUB.Contants;
using ZENROVIO.DALFactorySM;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLMM
{
    /// <summary>
    /// 产品配置表(开门款式) 归属于模型产品门型类型	   	    	    
    /// </summary>
    public partial class BLLMMBOMDoorHeaderAndPram : BLLObjectBase, IBLLMMBOMDoorHeaderAndPram
    {
        /// <summary>
        /// Takes untyped arguments and casts them to the DAL interface and DALExecuteArgs, so
        /// passing any other type throws InvalidCastException.
        /// </summary>
        internal static void UpdateProject(object dal, object args, t_BigID vBOMDoorStructID, t_BigID vProjectID)
        {
            ((IDALMMBOMDoorHeaderAndPram)dal).UpdateProjectID((DALExecuteArgs)args, vBOMDoorStructID, vProjectID);
        }

        /// <summary>
        /// Owner and the input fields must be set before Save is called; Save writes ItemId and
        /// HeaderId back into this instance as it runs.
        /// </summary>
        private sealed class BomDoorParmSaver
        {
            public t_BigID ItemId;
            public t_nDesc FormulaName;
            public t_Qty Quantity;
            public t_Status Status;
            public t_Desc Description;
            public t_BigID ParentId;
            public t_Price Price;
            public t_BigID RelatedId;
            public t_Qty MinQuantity;
            public t_Qty MaxQuantity;
            public t_Qty ThirdQuantity;
            public t_Bool IsEnabled;
            public t_nDesc HeaderName;
            public t_Status StateCode;
            public t_BigID OwnerId;
            public t_BigID ParentItemId;
            public t_Status Flag;
            public t_ID SortId;
            public t_BigID HeaderId;
            public t_ID Sequence;
            public t_BigDesc Remark;
            public t_Bool IsActive;
            public t_BigID FormulaId;
            public t_Qty Length;
            public t_BigID ReferenceId;
            public t_Status Mode;
            public t_Status Kind;
            public t_Image Picture;
            public t_BigID TypeId;
            public t_BigID GroupId;
            public t_BigID CategoryId;
            public t_BigID StructId;
            public t_BigID DefaultParamId;
            public t_nDesc ParmText;
            public t_nDesc ParmValue;
            public t_nDesc RawValues;
            public t_BigID ProductId;
            public BLLMMBOMDoorHeaderAndPram Owner;

            internal void Save(DALExecuteArgs o)
            {
                t_nDesc vItemCode = default(t_nDesc);
                // ItemId is passed by ref so the insert can assign the new item id that the header
                // insert uses next; the generated item code is not used afterwards.
                Owner.mIBLLMMItemBase.Insert(o, ref ItemId, ref vItemCode, FormulaName, Quantity, Status, Description, ParentId, Price, RelatedId
                    , MinQuantity, MaxQuantity, ThirdQuantity, IsEnabled, HeaderName, StateCode, OwnerId, new t_Bool((byte)0), new t_ID(0), new t_Qty(1m)
                    , default(t_Desc), ParentItemId, Flag, new t_Qty(0m), new t_Price(0m), default(t_Formula));

                // HeaderId comes back through the out parameter, and every later call keys its
                // rows on it.
                Owner.mMMBOMDoorHeaderAndPram.MMBOMDoorHeader_Insert(o, ItemId, HeaderName, SortId, out HeaderId, Sequence, Remark, IsActive, FormulaId, Length
                    , ReferenceId, Mode, Kind, Picture, TypeId, GroupId, CategoryId);

                Owner.mMMBOMDoorHeaderAndPram.UpdateBOMDoorStructHeader(o, HeaderId, StructId);

                // Each default-parameter row found for DefaultParamId becomes one header parameter
                // row for the new header.
                DataTable dtDefault = Owner.mMMBOMDoorHeaderAndPram.GetDefaultParam(o, DefaultParamId);
                foreach (DataRow dr in dtDefault.Rows)
                {
                    t_BigID vID = default(t_BigID);
                    t_BigID vBOMDoorParmID = new t_BigID(Convert.ToInt64(dr["BOMDoorParmID"]));

                    t_Bool vBOMDoorParmIsEditor;
                    string vIsVerify = dr["BOMDoorParmIsVerify"].ToString();
                    // A verify flag of "0" or a database null, which ToString turns into "", makes
                    // the parameter editable. Any other value, such as "1", makes it read-only.
                    if (vIsVerify == "0" || vIsVerify == "")
                    {
                        vBOMDoorParmIsEditor = new t_Bool((byte)1);
                    }
                    else
                    {
                        vBOMDoorParmIsEditor = new t_Bool((byte)0);
                    }

                    // Missing layout cells fall back to width 2, height 1, row 0 and column 0.
                    int vBOMDoorParmEditorWidth = dr["EditorWidth"] == DBNull.Value ? 2 : Convert.ToInt32(dr["EditorWidth"]);
                    int vBOMDoorParmEditorHeight = dr["EditorHeight"] == DBNull.Value ? 1 : Convert.ToInt32(dr["EditorHeight"]);
                    int vBOMDoorParmEditorRow = dr["EditorRow"] == DBNull.Value ? 0 : Convert.ToInt32(dr["EditorRow"]);
                    int vBOMDoorParmEditorColumn = dr["EditorColumn"] == DBNull.Value ? 0 : Convert.ToInt32(dr["EditorColumn"]);

                    Owner.mIBLLLMMBOMDoorHeaderParm.Insert(o, ref vID, HeaderId, vBOMDoorParmID, vBOMDoorParmIsEditor, new t_Formula("")
                        , new t_Status((object)vBOMDoorParmEditorWidth), new t_Status((object)vBOMDoorParmEditorHeight)
                        , new t_Status((object)vBOMDoorParmEditorRow), new t_Status((object)vBOMDoorParmEditorColumn)
                        , default(t_nDesc), new t_Bool((byte)0));
                }

                // Explicit values are written only when both the code list and the value list have
                // text; otherwise any stored values for this header are deleted.
                if (Owner.NullToEmptyString(ParmText.Value) != "" && Owner.NullToEmptyString(ParmValue.Value) != "")
                {
                    // The three lists are parallel and separated by carriage returns, so "A\rB"
                    // with "1\r2" gives the pairs A=1 and B=2. Any difference in count between the
                    // lists throws before anything is inserted.
                    string[] files = ParmText.Value.Split('\r');
                    string[] folderNames = ParmValue.Value.Split('\r');
                    string[] rawValues = RawValues.Value.Split('\r');
                    if (files.Length != folderNames.Length)
                    {
                        throw new Exception("输入的资料错误，请检查！");
                    }
                    if (files.Length != rawValues.Length)
                    {
                        throw new Exception("输入的资料错误，请检查！");
                    }

                    for (int i = 0; i < files.Length; i++)
                    {
                        t_nCode vParmCode = default(t_nCode);
                        vParmCode.Value = files[i];
                        t_nDesc vParmValue = default(t_nDesc);
                        vParmValue.Value = folderNames[i];
                        t_nDesc vParmRawValue = default(t_nDesc);
                        vParmRawValue.Value = rawValues[i];

                        // Empty codes are skipped, for example the empty last entry that a
                        // trailing separator produces.
                        if (vParmCode.Value == "")
                        {
                            continue;
                        }

                        t_Qty aa = default(t_Qty);
                        t_Status vDoorParmDBType = new t_Status((byte)0);
                        t_Status vParmDigitsType = default(t_Status);
                        t_ID vBOMDoorParmID = default(t_ID);

                        // Only the first matching row is read. If the code is not found, the
                        // database type stays 0 and the parameter id keeps its default, so no
                        // rounding is done.
                        using (DataTable dtParm = Owner.mMMBOMDoorHeaderAndPram.GetDoorParm(o, vParmCode))
                        {
                            if (dtParm.Rows.Count > 0)
                            {
                                DataRow drParm = dtParm.Rows[0];
                                if (drParm["DoorParmDBType"].ToString() != "")
                                {
                                    vDoorParmDBType.SetValueWithObject(Convert.ToInt16(drParm["DoorParmDBType"]));
                                }
                                if (drParm["ParmDigitsType"].ToString() != "")
                                {
                                    vParmDigitsType.SetValueWithObject(Convert.ToInt16(drParm["ParmDigitsType"]));
                                }
                                vBOMDoorParmID.SetValueWithObject(drParm["BOMDoorParmID"]);
                            }
                        }

                        // For database type 3 with a digit count set, the text is parsed as a
                        // decimal and rounded. For example, "12.345" with 2 digits becomes 12.34,
                        // because decimal Math.Round rounds half to even. Text that is not a
                        // number throws a FormatException.
                        if (vDoorParmDBType.Value == 3 && vParmDigitsType.Value.HasValue && vParmValue.Value != "")
                        {
                            aa.Value = Convert.ToDecimal(vParmValue.Value);
                            vParmValue.Value = Math.Round(aa.Value.Value, vParmDigitsType.Value.Value).ToString();
                        }

                        // The possibly rounded value and the untouched raw text are stored side by
                        // side.
                        Owner.mMMBOMDoorHeaderAndPram.BOMDoorHeaderParmValue_Insert(o, HeaderId, vBOMDoorParmID, vParmValue, vParmRawValue);
                    }
                }
                else
                {
                    Owner.mMMBOMDoorHeaderAndPram.BOMDoorHeaderParmValue_Delete(o, HeaderId);
                }

                // Formula generation runs twice for the header, first with the flag true and then
                // with it false, and both runs come after the parameter values are in place.
                Owner.mMakeDoorParmFormula.MakeDoorParmFormula(o, HeaderId, new t_Bool((byte)1));
                Owner.mMakeDoorParmFormula.MakeDoorParmFormula(o, HeaderId, new t_Bool((byte)0));

                // The log entry is keyed on ProductId and names the formula added, so ProductId
                // must hold a value that converts to a long.
                Owner.mBLLSBSysLog.Insert(o, Convert.ToInt64((object)ProductId.Value), "产品公式", "新增", string.Format("新增产品公式{0}", FormulaName.Value), "");
            }
        }
    }
}
