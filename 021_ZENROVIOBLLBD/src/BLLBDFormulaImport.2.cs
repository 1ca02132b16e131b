/*
 * Imports one factory's master data, passed in as DataTables, into the local account set. Each
 * incoming ID or code is matched to an existing local row or inserted as a new one, and the
 * pairing is recorded in dictionary fields. The stages run in a fixed order: NCode classes, NCode
 * items, unit groups and units, material items, door parameters, formulas, work procedures, route
 * details, then door work-procedure pictures. The order matters because later stages read the
 * dictionaries that earlier stages fill. At the end all nine dictionaries are packed into one row
 * and handed to SetDicReturn.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALFactoryBD;
using ZENROVIO.DALFactoryMM;
using CYSAREX.DWPUB.BLL;
using System.Runtime.CompilerServices;
using ZENROVIO.DALProfile;

namespace ZENROVIO.BLLBD
{
    public partial class BLLBDFormulaImport : BLLObjectBase
    {
        /// <summary>
        /// Runs the whole import in one pass over the incoming tables. Many incoming DataRows are
        /// rewritten in place (IDs, codes, names) before InsertRow writes them, so the caller's
        /// tables are changed afterwards. Any exception thrown in this method leaves the stages
        /// that finished before it already written.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BLLBDFormulaImport_Common(DALExecuteArgs args, t_BigID FactoryID, t_Desc FactoryShortName, t_Table MMItemBase, t_Table BDNCode, t_Table BDNCodeClass, t_Table MMBOMDoorParm, t_Table WPFormula, t_Table WPFormulaSingleCondition, t_Table WPFormulaMoreCondition, t_Table WPFormulaMoreVariableHeader, t_Table WPFormulaMoreVariableDetail, t_Table MMBOMDoorWPPicture, t_Table MMBOMDoorWPPictureParm, t_Table MMBOMDoorWPPictureDetail, t_Table PTRouteDetail, t_Table PTWorkProcedure, t_Table MMUOMGroup, t_Table MMUOM, t_Table MMItemCategory, t_Table BDAccessory, t_Table WPFormulaParmConditon)
        {
            // All nine maps are rebuilt on every call, so pairings from an earlier import never
            // carry into this one. Each maps an incoming ID or code to its local counterpart.
            dicItemIDRenewID = new Dictionary<long, long>();
            dicFormulaID = new Dictionary<long, long>();
            dicMMBOMDoorParm = new Dictionary<long, long>();
            dicMMBOMDoorParmBOMParmCode = new Dictionary<string, string>();
            dicNCode = new Dictionary<string, string>();
            dicFormulaMD5 = new Dictionary<string, string>();
            dicNCodeClassID = new Dictionary<int, int>();
            dicUOMID = new Dictionary<long, long>();
            dicUOMGroupID = new Dictionary<long, long>();

            // Kept in fields because the code suffixes built below (BOMParmCode_short name,
            // picture name(short name)) and the helper methods read them.
            FactoryIDValue = FactoryID.Value.Value;
            FactoryShortNameValue = FactoryShortName.Value;

            // Loaded only when the field is still null, so a view cached by an earlier call is
            // reused as it is.
            if (dvBDNCode == null)
            {
                dvBDNCode = mDAL.Select(args, new t_nDesc("BDNCode"), default(t_nLongDesc), default(t_nLongDesc)).DefaultView;
            }
            if (dvMMItemBase == null)
            {
                dvMMItemBase = mDAL.Select(args, new t_nDesc("MMItemBase"), default(t_nLongDesc), default(t_nLongDesc)).DefaultView;
            }
            if (dvBDAccessory == null)
            {
                // Loads only accessories of bill type 0 or 20 whose file name is empty, '1' or
                // null, and only the four listed columns.
                string strAccessoryWhere = "AccessoryBillType in ( 0 ,20) and ( AccessoryFileName = '' or AccessoryFileName = '1' or AccessoryFileName is null ) ";
                string strAccessoryColumns = "AccessoryID, AccessoryFileName, AccessoryBillType, AccessoryBillID";
                dvBDAccessory = mDAL.Select(args, new t_nDesc("BDAccessory"), new t_nLongDesc(strAccessoryWhere), new t_nLongDesc(strAccessoryColumns)).DefaultView;
            }

            //上位数据
            DataTable dt上位参数 = MMBOMDoorParm.Value;
            // Rows of these incoming tables are edited in place further down (parent IDs, class
            // IDs, codes) before they are inserted.
            DataTable dt上位NCode = BDNCode.Value;
            DataTable dt辅料上位成型资料 = MMItemBase.Value;
            DataTable dt上位物料分类 = MMItemCategory.Value;
            DataTable dt上位附件 = BDAccessory.Value;

            t_Status Status = new t_Status((byte?)0);
            t_BigID RootNCodeItemIDOut;
            // This root item becomes the parent of incoming class-1009 items that have no parent
            // of their own.
            long RootNCodeItemID = GetFactoryRootNCodeItemID(args, FactoryShortNameValue, default(t_BigID), Status, out RootNCodeItemIDOut);

            //导入NCode分类，按名称对应本地分类
            DataTable dtLvl = mDAL.Select(args, new t_nDesc("BDNCodeClass"), default(t_nLongDesc), default(t_nLongDesc));
            t_ID NCodeClassIDNew = default(t_ID);
            // Incoming classes are matched to local ones by trimmed name, with single quotes
            // doubled for the Select filter syntax (Door's becomes 'Door''s'). A class with no
            // local match is inserted with the incoming ShowType.
            foreach (DataRow drLvl in BDNCodeClass.Value.Rows)
            {
                string lvlName = drLvl["NCodeClassName"].ToString().Trim();
                int NCodeClassIDOld = Convert.ToInt32(drLvl["NCodeClassID"]);
                int NCodeClassIDLocal = 0;

                DataRow[] dr = dtLvl.Select("NCodeClassName = '" + lvlName.Replace("'", "''") + "'");
                if (dr.Length == 0)
                {
                    int ShowType = Convert.ToInt32(drLvl["ShowType"]);
                    //添加NCode名称
                    mBDNCodeClass.Insert
                    (
                    args,
                    new t_BigID(0L),
                    out NCodeClassIDNew,
                    new t_nDesc(lvlName),
                    new t_ID(ShowType));
                    NCodeClassIDLocal = NCodeClassIDNew.Value.Value;
                }
                else
                {
                    NCodeClassIDLocal = Convert.ToInt32(dr[0]["NCodeClassID"]);
                }

                // Indexer assignment, so a repeated incoming class ID overwrites the earlier
                // pairing instead of throwing.
                dicNCodeClassID[NCodeClassIDOld] = NCodeClassIDLocal;
            }

            //导入NCode，先更新分类和上级ID
            DataRow[] drsBDNCode = dt上位NCode.Select("NCodeClassID not in ( 3,1009) ", "NCodeClassID desc,ParentNCodeItemID,NCodeIsLeaf desc, NCodeLevel");
            for (int i = 0; i < drsBDNCode.Length; i++)
            {
                DataRow drBDNCode = drsBDNCode[i];
                int NCodeClassID = Convert.ToInt32(drBDNCode["NCodeClassID"]);
                // Classes missing from the map keep their incoming ID.
                if (dicNCodeClassID.ContainsKey(NCodeClassID))
                {
                    NCodeClassID = dicNCodeClassID[Convert.ToInt32(drBDNCode["NCodeClassID"])];
                }

                // A parent already in the map is reused. A parent absent from the incoming set
                // keeps its old ID unchanged. Any other parent is imported first, along with its
                // material category row, so the child can point to the parent's new ID.
                if (drBDNCode["ParentNCodeItemID"] != DBNull.Value && drBDNCode["ParentNCodeItemID"].ToString().Trim() != "")
                {
                    long ParentNCodeItemID = Convert.ToInt64(drBDNCode["ParentNCodeItemID"]);
                    long ParentNCodeItemIDNew = 0L;
                    if (dicItemIDRenewID.ContainsKey(ParentNCodeItemID))
                    {
                        ParentNCodeItemIDNew = dicItemIDRenewID[ParentNCodeItemID];
                    }
                    else
                    {
                        DataRow[] drsParent = dt上位NCode.Select("NCodeItemID = " + ParentNCodeItemID);
                        if (drsParent.Length == 0)
                        {
                            ParentNCodeItemIDNew = ParentNCodeItemID;
                        }
                        else
                        {
                            DataRow drParent = drsParent[0];
                            // Indexing the map directly throws KeyNotFoundException if the
                            // parent's class was not among the incoming classes.
                            int ParentNCodeClassID = dicNCodeClassID[Convert.ToInt32(drParent["NCodeClassID"])];
                            ParentNCodeItemIDNew = ImportNCodeItem(args, dicItemIDRenewID, dicNCode, dvBDNCode, drParent, ParentNCodeClassID, dt上位NCode, dt上位附件);

                            DataRow[] drsCategory = dt上位物料分类.Select("NCodeItemID = " + ParentNCodeItemID);
                            if (drsCategory.Length > 0)
                            {
                                DataRow drCategory = drsCategory[0];
                                // The category row is re-pointed to the parent's new item ID
                                // before it is inserted.
                                drCategory["NCodeItemID"] = ParentNCodeItemIDNew;
                                long CategoryIDNew;
                                InsertRow(args, drCategory, "MMItemCategory", false, "NCodeItemID", out CategoryIDNew);
                            }
                        }
                    }
                    drBDNCode["ParentNCodeItemID"] = ParentNCodeItemIDNew;
                }
                else if (NCodeClassID == 1009)
                {
                    drBDNCode["ParentNCodeItemID"] = RootNCodeItemID;
                }

                drBDNCode["NCodeClassID"] = NCodeClassID;
                // The row now carries its resolved parent and local class ID before it is
                // imported.
                ImportNCodeItem(args, dicItemIDRenewID, dicNCode, dvBDNCode, drBDNCode, NCodeClassID, dt上位NCode, dt上位附件);
            }

            //导入单位组和单位
            DataTable dtUOM = MMUOM.Value;
            // Unit groups are matched by name. When the name already exists locally, the group is
            // paired with the local group and none of its units are inserted.
            DataView dtmMMUOM = mDAL.Select(args, new t_nDesc("MMUOMGroup"), default(t_nLongDesc), default(t_nLongDesc)).DefaultView;
            t_BigID UOMExecuteID = default(t_BigID);
            foreach (DataRow dr in MMUOMGroup.Value.Rows)
            {
                string UOMKey = dr["UOMGroup"].ToString().Trim();
                long UOMGroupIDOld = Convert.ToInt64(dr["UOMGroupID"]);

                dtmMMUOM.RowFilter = string.Format("UOMGroup = '{0}'", UOMKey.Replace("'", "''"));
                if (dtmMMUOM.Count > 0)
                {
                    //本地已有同名单位组，直接对应
                    long UOMGroupIDLocal = Convert.ToInt64(dtmMMUOM.ToTable().Rows[0]["UOMGroupID"]);
                    dicUOMGroupID[UOMGroupIDOld] = UOMGroupIDLocal;
                    continue;
                }

                // The base unit is cleared because the new unit IDs do not exist yet. It is set by
                // the update below once the unit flagged IsBaseUOM = "1" has been inserted.
                dr["UOMGroupBaseUOMID"] = DBNull.Value;
                long UOMGroupIDNew;
                InsertRow(args, dr, "MMUOMGroup", false, "UOMGroupID", out UOMGroupIDNew);
                dicUOMGroupID[UOMGroupIDOld] = UOMGroupIDNew;

                DataRow[] drUOM = dtUOM.Select("UOMGroupID = " + UOMGroupIDOld);
                for (int i = 0; i < drUOM.Length; i++)
                {
                    DataRow dr单位 = drUOM[i];
                    dr单位["UOMGroupID"] = UOMGroupIDNew;

                    long UOMIDOld = Convert.ToInt64(dr单位["UOMID"]);
                    long UOMIDNew;
                    InsertRow(args, dr单位, "MMUOM", false, "UOMID", out UOMIDNew);

                    // Example: a unit inserted as ID 88 into new group 14 produces update
                    // MMUOMGroup set UOMGroupBaseUOMID = 88 where UOMGroupID=14.
                    if (dr单位["IsBaseUOM"].ToString().Trim() == "1")
                    {
                        string strSql = string.Format("update MMUOMGroup set UOMGroupBaseUOMID = {0} where UOMGroupID={1}", UOMIDNew, UOMGroupIDNew);
                        mDALFormula.TableCommonInsert(args, new t_BigDesc(strSql), ref UOMExecuteID);
                    }

                    dicUOMID[UOMIDOld] = UOMIDNew;
                }
            }

            //导入单位ID
            foreach (DataRow dr in dtUOM.Rows)
            {
                long UOMID = Convert.ToInt64(dr["UOMID"]);
                if (!dicUOMID.ContainsKey(UOMID))
                {
                    dicUOMID.Add(UOMID, UOMID);
                }
            }

            // Read again from the database, replacing any view cached earlier, before the items
            // are imported.
            dvMMItemBase = mDAL.Select(args, new t_nDesc("MMItemBase"), default(t_nLongDesc), default(t_nLongDesc)).DefaultView;

            //导入未绑定NCode的物料
            DataRow[] drsItem = dt辅料上位成型资料.Select("MSItemNCodeID is null and MBItemNCodeID is null ");
            for (int i = 0; i < drsItem.Length; i++)
            {
                DataRow drItem = drsItem[i];
                string ItemType = drItem["ItemType"].ToString().Trim();
                if (ItemType == "1" || ItemType == "2" || ItemType == "3")
                {
                    long NCodeItemID = Convert.ToInt64(drItem["NCodeItemID"]);
                    DataRow[] drsItemNCode = dt上位NCode.Select("NCodeItemID = " + NCodeItemID);
                    if (drsItemNCode.Length > 0)
                    {
                        ImportMMItemBase(args, dt辅料上位成型资料, dt上位NCode, NCodeItemID, 0L, dt上位附件);
                    }
                }
            }

            //导入绑定NCode的物料
            var drs = dt辅料上位成型资料.Select("MSItemNCodeID is not null or MBItemNCodeID is not null ");
            for (int i = 0; i < drs.Length; i++)
            {
                DataRow drItem = drs[i];
                string ItemType = drItem["ItemType"].ToString().Trim();
                if (ItemType == "1" || ItemType == "2" || ItemType == "3")
                {
                    long NCodeItemID = Convert.ToInt64(drItem["NCodeItemID"]);
                    DataRow[] drsItemNCode = dt上位NCode.Select("NCodeItemID = " + NCodeItemID);
                    if (drsItemNCode.Length > 0)
                    {
                        ImportMMItemBase(args, dt辅料上位成型资料, dt上位NCode, NCodeItemID, 0L, dt上位附件);
                    }
                }
            }

            //导入参数，BOMParmCode
            dvMMBOMDoorParm = mDAL.Select(args, new t_nDesc("MMBOMDoorParm "), default(t_nLongDesc), default(t_nLongDesc)).DefaultView;
            t_BigID ParmExecuteID = default(t_BigID);
            foreach (DataRow drParm in dt上位参数.Rows)
            {
                int ParmCodeContent = Convert.ToInt32(drParm["ParmCodeContent"]);
                string BOMParmCode = drParm["BOMParmCode"].ToString().Trim();
                long BOMDoorParmIDOld = Convert.ToInt64(drParm["BOMDoorParmID"]);
                string BOMParmName = drParm["BOMParmName"].ToString().Trim();
                DataRow[] drsSameParm;

                if (ParmCodeContent != 0)
                {
                    // ParmCodeContent is written as a quoted literal in the filter, and DataTable
                    // compares it against the column's type.
                    drsSameParm = dvMMBOMDoorParm.Table.Select(string.Format("ParmCodeContent = '{0}'", ParmCodeContent));
                    if (drsSameParm.Length > 0)
                    {
                        string BOMParmCodeLocal = drsSameParm[0]["BOMParmCode"].ToString().Trim();
                        long BOMDoorParmIDLocal = Convert.ToInt64(drsSameParm[0]["BOMDoorParmID"]);
                        dicMMBOMDoorParm[BOMDoorParmIDOld] = BOMDoorParmIDLocal;
                        dicMMBOMDoorParmBOMParmCode[BOMParmCode] = BOMParmCodeLocal;
                        continue;
                    }
                }

                string BOMParmCodeNew = BOMParmCode;
                int NCodeClassID = Convert.ToInt32(drParm["NCodeClassID"]);
                if (dicNCodeClassID.ContainsKey(NCodeClassID))
                {
                    NCodeClassID = dicNCodeClassID[NCodeClassID];
                }

                // Placeholders: {0} old ID, {1} code, {2} code_short name, {3} name, {4} mapped
                // class. Example: code W at factory AB also matches a local W_AB.
                string strFilter = string.Format("(BOMDoorParmID = {0} and BOMParmCode = '{1}') or (BOMParmCode = '{1}' and BOMParmName = '{3}' and NCodeClassID = {4}) or BOMParmCode = '{2}'", BOMDoorParmIDOld, BOMParmCode.Replace("'", "''"), (BOMParmCode + "_" + FactoryShortNameValue).Replace("'", "''"), BOMParmName.Replace("'", "''"), NCodeClassID);
                drsSameParm = dvMMBOMDoorParm.Table.Select(strFilter);
                if (drsSameParm.Length > 0)
                {
                    string BOMParmCodeLocal = drsSameParm[0]["BOMParmCode"].ToString().Trim();
                    long BOMDoorParmIDLocal = Convert.ToInt64(drsSameParm[0]["BOMDoorParmID"]);
                    dicMMBOMDoorParm[BOMDoorParmIDOld] = BOMDoorParmIDLocal;
                    dicMMBOMDoorParmBOMParmCode[BOMParmCode] = BOMParmCodeLocal;
                    continue;
                }

                drsSameParm = dvMMBOMDoorParm.Table.Select("BOMDoorParmID <> " + BOMDoorParmIDOld + " and BOMParmCode= '" + BOMParmCode.Replace("'", "''") + "'");
                if (drsSameParm.Length > 0)
                {
                    int CodeIndex;
                    // GetUniqueCode starts from code_short name and reports the chosen index
                    // through CodeIndex.
                    BOMParmCodeNew = GetUniqueCode(dvMMBOMDoorParm, dicMMBOMDoorParmBOMParmCode, "BOMParmCode", BOMParmCode + "_" + FactoryShortNameValue, "", "", out CodeIndex);
                    drParm["BOMParmCode"] = BOMParmCodeNew;
                }

                drParm["NCodeClassID"] = NCodeClassID;
                long BOMDoorParmIDNew;
                InsertRow(args, drParm, "MMBOMDoorParm", false, "BOMDoorParmID", out BOMDoorParmIDNew);
                // A new parameter gets the column name DoorParm_P_ plus its new ID (ID 57 gives
                // DoorParm_P_57). The picture detail copy below relies on that name. The column
                // name is set only when the insert returns a nonzero ID, but the pairing below is
                // recorded either way.
                if (BOMDoorParmIDNew != 0L)
                {
                    string ColumnName = "DoorParm_P_" + BOMDoorParmIDNew;
                    string strSql = string.Format("update MMBOMDoorParm set ColumnName = '{0}' where BOMDoorParmID={1}", ColumnName, BOMDoorParmIDNew);
                    mDALFormula.TableCommonInsert(args, new t_BigDesc(strSql), ref ParmExecuteID);
                }

                // Keyed by the incoming code, so two incoming parameters with the same code leave
                // only the later pairing.
                dicMMBOMDoorParmBOMParmCode[BOMParmCode] = BOMParmCodeNew;
                dicMMBOMDoorParm[BOMDoorParmIDOld] = BOMDoorParmIDNew;
            }

            //导入公式
            DataTable dtFormula = WPFormula.Value;
            DataTable dtSingleCondition = WPFormulaSingleCondition.Value;
            DataTable dtMoreCondition = WPFormulaMoreCondition.Value;
            DataTable dtMoreVariableHeader = WPFormulaMoreVariableHeader.Value;
            DataTable dtMoreVariableDetail = WPFormulaMoreVariableDetail.Value;
            // A copy is used, so rewriting FormulaID below leaves the passed table untouched. When
            // the value is null, type-3 formulas get no parameter conditions.
            DataTable dtParmConditon = WPFormulaParmConditon.Value == null ? null : WPFormulaParmConditon.Value.Copy();

            if (dvWPFormula == null)
            {
                dvWPFormula = mDAL.Select(args, new t_nDesc("WPFormula"), default(t_nLongDesc), default(t_nLongDesc)).DefaultView;
            }

            // Lists the condition and variable text columns (11 and 15). Each non-blank cell in
            // them goes through ReplaceFormulaID before insert; blank cells are left as they are.
            string[] arrayMoreConditionColumn = new string[] { "VerCondition", "HorCondition1", "HorCondition2", "HorCondition3", "HorCondition4", "HorCondition5", "HorCondition6", "HorCondition7", "HorCondition8", "HorCondition9", "HorCondition10" };
            string[] arrayMoreVariableDetailColumn = new string[] { "HorCondition1", "HorCondition2", "HorCondition3", "HorCondition4", "HorCondition5", "HorCondition6", "HorCondition7", "HorCondition8", "HorCondition9", "HorCondition10", "Variable1", "Variable2", "Variable3", "Variable4", "Variable5" };
            string strFormulaText;

            DataRow[] drsFormulaGroup = dtFormula.Select("BOMDoorHeaderID = 0 and ( ProgramID is null or ProgramID = 0) and  FormulaOperateType in (0 ,1, 3)");
            for (int i = 0; i < drsFormulaGroup.Length; i++)
            {
                DataRow drFormula = drsFormulaGroup[i];
                // Convert.ToInt32 throws OverflowException for an ID above Int32.MaxValue; the
                // same applies at the other ToInt32 ID reads below.
                long FormulaIDOld = Convert.ToInt32(drFormula["FormulaID"]);
                int FormulaOperateType = Convert.ToInt32(drFormula["FormulaOperateType"]);
                long FormulaIDNew = ImportFormula(args, drFormula, new t_BigID(0L));

                if (FormulaOperateType == 0)
                {
                    //单项条件公式
                    mDALFormula.DeleteFormulaSingleCondition(args, new t_BigID(FormulaIDNew));
                    DataRow[] drsSingleCondition = dtSingleCondition.Select("FormulaID= " + FormulaIDOld);
                    for (int j = 0; j < drsSingleCondition.Length; j++)
                    {
                        DataRow drSingleCondition = drsSingleCondition[j];
                        drSingleCondition["FormulaID"] = FormulaIDNew;
                        drSingleCondition["SingleCondition"] = ReplaceFormulaID(drSingleCondition["SingleCondition"].ToString().Trim(), out strFormulaText, 0L);
                        long SingleConditionIDNew;
                        InsertRow(args, drSingleCondition, "WPFormulaSingleCondition", false, "FormulaSingleConditionID", out SingleConditionIDNew);
                    }
                }
                else if (FormulaOperateType == 1)
                {
                    //组合条件公式
                    mDALFormula.DeleteFormulaMoreCondition(args, new t_BigID(FormulaIDNew));
                    DataRow[] drsComConditionFormula = dtMoreCondition.Select("FormulaID= " + FormulaIDOld);
                    for (int j = 0; j < drsComConditionFormula.Length; j++)
                    {
                        DataRow drMoreCondition = drsComConditionFormula[j];
                        drMoreCondition["FormulaID"] = FormulaIDNew;
                        for (int k = 0; k < arrayMoreConditionColumn.Length; k++)
                        {
                            string ConditionColumn = arrayMoreConditionColumn[k];
                            if (drMoreCondition[ConditionColumn].ToString().Trim() != "")
                            {
                                drMoreCondition[ConditionColumn] = ReplaceFormulaID(drMoreCondition[ConditionColumn].ToString().Trim(), out strFormulaText, 0L);
                            }
                        }
                        long MoreConditionIDNew;
                        InsertRow(args, drMoreCondition, "WPFormulaMoreCondition", false, "FormulaMoreConditionID", out MoreConditionIDNew);
                    }
                }
                else if (FormulaOperateType == 3)
                {
                    //参数条件公式
                    if (dtParmConditon != null)
                    {
                        mDALFormula.DeleteFormulaParmConditon(args, new t_BigID(FormulaIDNew));
                        DataRow[] drsParmConditon = dtParmConditon.Select("FormulaID= " + FormulaIDOld);
                        for (int j = 0; j < drsParmConditon.Length; j++)
                        {
                            DataRow drParmConditon = drsParmConditon[j];
                            drParmConditon["FormulaID"] = FormulaIDNew;
                            long ParmConditonIDNew;
                            InsertRow(args, drParmConditon, "WPFormulaParmConditon", false, "FormulaParmConditonID", out ParmConditonIDNew);
                        }
                    }
                }
            }

            //导入复杂条件公式的头和行
            string[] arrayColumn = new string[] { "Variable1FormulaID", "Variable2FormulaID", "Variable3FormulaID", "Variable4FormulaID", "Variable5FormulaID" };
            // Only headers with BOMDoorHeaderID 0 and FormulaParmType 0 are taken.
            DataRow[] drsFormulaVariable = dtMoreVariableHeader.Select("BOMDoorHeaderID = 0 and FormulaParmType = 0");
            for (int i = 0; i < drsFormulaVariable.Length; i++)
            {
                DataRow drConditionFHead = drsFormulaVariable[i];

                //变量列中引用的公式
                for (int j = 0; j < arrayColumn.Length; j++)
                {
                    string VariableColumn = arrayColumn[j];
                    // The scan stops at the first null variable column. With Variable1 and
                    // Variable3 set but Variable2 null, only Variable1 is imported.
                    if (drConditionFHead[VariableColumn] == DBNull.Value)
                    {
                        break;
                    }

                    long VariableFormulaID = Convert.ToInt32(drConditionFHead[VariableColumn]);
                    DataRow[] drsVariableFormula = dtFormula.Select("FormulaID = " + VariableFormulaID);
                    // A referenced formula missing from the incoming table leaves the column
                    // holding its old ID.
                    if (drsVariableFormula.Length > 0)
                    {
                        long VariableFormulaIDNew = ImportFormula(args, drsVariableFormula[0], new t_BigID(0L));
                        drConditionFHead[VariableColumn] = VariableFormulaIDNew;
                    }
                }

                // The old header ID is read before the import so it can still find this header's
                // detail rows.
                long ConditionFormulaHeadID = Convert.ToInt32(drConditionFHead["FormulaMoreVariableHeaderID"]);
                long ConditionFormulaHeadIDNew = ImportFormulaMoreVariableHeader(args, drConditionFHead);

                //导入复杂条件公式的行
                DataRow[] drsConditionFDetail = dtMoreVariableDetail.Select("FormulaMoreVariableHeaderID = " + ConditionFormulaHeadID);
                // Local details under the new header are deleted first, so the incoming rows
                // replace them.
                mDALFormula.DeleteFormulaMoreVariableDetail(args, new t_BigID(ConditionFormulaHeadIDNew));
                for (int j = 0; j < drsConditionFDetail.Length; j++)
                {
                    var drConditionFDetail = drsConditionFDetail[j];
                    drConditionFDetail["FormulaMoreVariableHeaderID"] = ConditionFormulaHeadIDNew;
                    for (int k = 0; k < arrayMoreVariableDetailColumn.Length; k++)
                    {
                        string DetailColumn = arrayMoreVariableDetailColumn[k];
                        if (drConditionFDetail[DetailColumn].ToString().Trim() != "")
                        {
                            drConditionFDetail[DetailColumn] = ReplaceFormulaID(drConditionFDetail[DetailColumn].ToString().Trim(), out strFormulaText, 0L);
                        }
                    }
                    long ConditionFDetailIDNew;
                    InsertRow(args, drConditionFDetail, "WPFormulaMoreVariableDetail", false, "FormulaMoreVariableDetailID", out ConditionFDetailIDNew);
                }
            }

            //导入生产工艺
            DataTable dtWorkProcedure = PTWorkProcedure.Value;
            // Every work procedure must already have its NCode item in the map; otherwise the
            // import stops with the message above.
            DataView dtPTWorkProcedure = mDAL.Select(args, new t_nDesc("PTWorkProcedure"), default(t_nLongDesc), default(t_nLongDesc)).DefaultView;
            foreach (DataRow dr in dtWorkProcedure.Rows)
            {
                long WorkProcedureNCodeIDOld = Convert.ToInt64(dr["WorkProcedureNCodeID"]);
                if (!dicItemIDRenewID.ContainsKey(WorkProcedureNCodeIDOld))
                {
                    throw new Exception(string.Format("账套中找不到生产工艺[{0}]的对应行.", WorkProcedureNCodeIDOld));
                }

                long WorkProcedureNCodeIDNew = dicItemIDRenewID[WorkProcedureNCodeIDOld];

                DataRow[] drWorkProcedure1 = dtPTWorkProcedure.Table.Select("WorkProcedureNCodeID = " + WorkProcedureNCodeIDNew);
                string NCode = dr["NCode"].ToString().Trim();

                if (drWorkProcedure1.Length == 0)
                {
                    dr["WorkProcedureNCodeID"] = WorkProcedureNCodeIDNew;
                    // The NCode is swapped for its local code through dicNCode, keyed by
                    // Md5(NCode, 1014L). A missing key throws KeyNotFoundException.
                    dr["NCode"] = dicNCode[Md5(NCode, 1014L)];
                    long WorkProcedureIDNew;
                    // Inserted only when no local row has this NCode ID. Otherwise
                    // AddNewItemByFactoryLoad receives the row together with the WorkProcedureSN
                    // column list.
                    InsertRow(args, dr, "PTWorkProcedure", false, "WorkProcedureNCodeID", out WorkProcedureIDNew);
                    continue;
                }

                dr["WorkProcedureNCodeID"] = WorkProcedureNCodeIDNew;
                dr["NCode"] = dicNCode[Md5(NCode, 1014L)];
                AddNewItemByFactoryLoad(args, dr, "PTWorkProcedure", "WorkProcedureNCodeID", WorkProcedureNCodeIDNew, new List<string>()
                { "WorkProcedureSN" });
            }

            //导入工艺路线明细
            DataTable dtRoute = PTRouteDetail.Value;
            // Both the route and its work procedure must be mapped, or an exception names the
            // missing one. A local row with the same pair receives AddNewItemByFactoryLoad with
            // its existing RouteDetailID; a pair with no local row is inserted.
            DataView dtPTRouteDetail = mDAL.Select(args, new t_nDesc("PTRouteDetail"), default(t_nLongDesc), default(t_nLongDesc)).DefaultView;
            foreach (DataRow dr in dtRoute.Rows)
            {
                //工序ID
                long WorkProcedureNCodeID = Convert.ToInt64(dr["WorkProcedureNCodeID"]);
                //工艺路线ID
                long RouteNCodeID = Convert.ToInt64(dr["RouteNCodeID"]);

                long WorkProcedureNCodeIDNew;
                if (dicItemIDRenewID.ContainsKey(WorkProcedureNCodeID))
                {
                    WorkProcedureNCodeIDNew = dicItemIDRenewID[WorkProcedureNCodeID];
                }
                else
                {
                    throw new Exception(string.Format("本地账套中找不到工艺路线[{0}]绑定的生产工艺[{1}]的对应行", RouteNCodeID, WorkProcedureNCodeID));
                }

                long RouteNCodeIDNew;
                if (dicItemIDRenewID.ContainsKey(RouteNCodeID))
                {
                    RouteNCodeIDNew = dicItemIDRenewID[RouteNCodeID];
                }
                else
                {
                    throw new Exception(string.Format("本地账套中找不到工艺路线[{0}]的对应行", RouteNCodeID));
                }

                DataRow[] drsPTRouteDetail = dtPTRouteDetail.Table.Select(string.Format("RouteNCodeID = {0} and WorkProcedureNCodeID = {1}", RouteNCodeIDNew, WorkProcedureNCodeIDNew));

                if (drsPTRouteDetail.Length == 0)
                {
                    dr["WorkProcedureNCodeID"] = WorkProcedureNCodeIDNew;
                    dr["RouteNCodeID"] = RouteNCodeIDNew;
                    long RouteDetailIDNew;
                    InsertRow(args, dr, "PTRouteDetail", false, "RouteDetailID", out RouteDetailIDNew);
                }
                else
                {
                    long originRouteDetailID = Convert.ToInt64(drsPTRouteDetail[0]["RouteDetailID"]);
                    AddNewItemByFactoryLoad(args, dr, "PTRouteDetail", "RouteDetailID", originRouteDetailID, new List<string>()
                { "RouteNCodeID", "WorkProcedureNCodeID" });
                }
            }

            //导入MMBOMDoorWPPicture的父表
            DataTable dtMMBOMDoorWPPicture = MMBOMDoorWPPicture.Value;
            DataTable dtMMBOMDoorWPPictureParm = MMBOMDoorWPPictureParm.Value;
            DataTable dtMMBOMDoorWPPictureDetail = MMBOMDoorWPPictureDetail.Value;

            // Pictures are matched by name plus the factory suffix (Frame at factory AB becomes
            // Frame(AB)). A matching picture keeps its ID and has its content deleted so it can be
            // refilled; otherwise it is inserted under the suffixed name.
            DataView dtMMBOMDoorWPPicture名称控制 = mDAL.Select(args, new t_nDesc("MMBOMDoorWPPicture"), default(t_nLongDesc), default(t_nLongDesc)).DefaultView;

            //MMBOMDoorParm 参数
            dvMMBOMDoorParm = mDAL.Select(args, new t_nDesc("MMBOMDoorParm "), default(t_nLongDesc), default(t_nLongDesc)).DefaultView;

            foreach (DataRow dr导入明细父表 in dtMMBOMDoorWPPicture.Rows)
            {
                string BOMDoorWPPictureName = dr导入明细父表["BOMDoorWPPictureName"].ToString().Trim();
                long BOMDoorWPPictureIDOld = Convert.ToInt64(dr导入明细父表["BOMDoorWPPictureID"]);
                dtMMBOMDoorWPPicture名称控制.RowFilter = string.Format("BOMDoorWPPictureName = '{0}'", (BOMDoorWPPictureName + "(" + FactoryShortNameValue + ")").Replace("'", "''"));

                long BOMDoorWPPictureIDNew;
                List<long> listBOMDoorParmID = new List<long>();

                if (dtMMBOMDoorWPPicture名称控制.Count > 0)
                {
                    BOMDoorWPPictureIDNew = Convert.ToInt64(dtMMBOMDoorWPPicture名称控制.ToTable().Rows[0]["BOMDoorWPPictureID"]);
                    mDAL.DeleteBOMDoorWPPictureContent(args, new t_BigID(BOMDoorWPPictureIDNew));
                }
                else
                {
                    dr导入明细父表["BOMDoorWPPictureName"] = BOMDoorWPPictureName + "(" + FactoryShortNameValue + ")";
                    //导入父表信息
                    InsertRow(args, dr导入明细父表, "MMBOMDoorWPPicture", false, "BOMDoorWPPictureID", out BOMDoorWPPictureIDNew);
                }

                DataRow[] drWPPictures = dtMMBOMDoorWPPictureParm.Select("BOMDoorWPPictureID = " + BOMDoorWPPictureIDOld);
                DataRow[] dtMMBOMDoorWPPictureDetailFilter = dtMMBOMDoorWPPictureDetail.Select("BOMDoorWPPictureID = " + BOMDoorWPPictureIDOld);

                //导入子表关系
                for (int j = 0; j < drWPPictures.Length; j++)
                {
                    DataRow drWPPictureFrom = drWPPictures[j];
                    long BOMDoorParmIDOld = Convert.ToInt64(drWPPictureFrom["BOMDoorParmID"]);
                    // Throws KeyNotFoundException if the parameter was not mapped. The [0] lookup
                    // throws if the parameter is missing from the incoming parameter table.
                    long BOMDoorParmIDNew = dicMMBOMDoorParm[BOMDoorParmIDOld];
                    string ColumnName = dt上位参数.Select("BOMDoorParmID = " + BOMDoorParmIDOld)[0]["ColumnName"].ToString().Trim();

                    mDAL.InsertBOMDoorWPPictureParm(args, new t_BigID(BOMDoorWPPictureIDNew), new t_BigID(BOMDoorParmIDNew), ColumnName);

                    // Each old parameter ID is kept once, and this list decides which value
                    // columns are copied for every detail row.
                    if (!listBOMDoorParmID.Contains(BOMDoorParmIDOld))
                    {
                        listBOMDoorParmID.Add(BOMDoorParmIDOld);
                    }
                }

                // The 0=1 filter returns no rows, only the local column layout. One row built from
                // it is refilled and inserted for each incoming detail.
                DataRow drDetailInfo = mDAL.Select(args, new t_nDesc("MMBOMDoorWPPictureDetail"), new t_nLongDesc("0=1"), default(t_nLongDesc)).NewRow();
                //导入明细表
                for (int i = 0; i < dtMMBOMDoorWPPictureDetailFilter.Length; i++)
                {
                    DataRow dr导入明细表 = dtMMBOMDoorWPPictureDetailFilter[i];
                    drDetailInfo["BOMDoorWPPictureID"] = BOMDoorWPPictureIDNew;
                    drDetailInfo["WPPictureImage"] = dr导入明细表["WPPictureImage"];//元素图片
                    drDetailInfo["WPPictureSerialize"] = dr导入明细表["WPPictureSerialize"];//元素图片序列化

                    foreach (long mergBOMDoorParmID in listBOMDoorParmID)
                    {
                        // Incoming column names are translated to local ones through the parameter
                        // map. Example: incoming DoorParm_P_12 mapped to local parameter 57 copies
                        // into DoorParm_P_57, and its _Operator column is copied alongside.
                        dvMMBOMDoorParm.RowFilter = "BOMDoorParmID = " + dicMMBOMDoorParm[mergBOMDoorParmID];
                        string ColumnName = dt上位参数.Select("BOMDoorParmID = " + mergBOMDoorParmID)[0]["ColumnName"].ToString().Trim();
                        string LocalColumnName = dvMMBOMDoorParm.ToTable().Rows[0]["ColumnName"].ToString().Trim();
                        drDetailInfo[LocalColumnName] = dr导入明细表[ColumnName];
                        drDetailInfo[LocalColumnName + "_Operator"] = dr导入明细表[ColumnName + "_Operator"];
                    }
                    long BOMDoorWPPictureDetailIDNew;
                    //插入子表数据
                    InsertRow(args, drDetailInfo, "MMBOMDoorWPPictureDetail", false, "BOMDoorWPPictureDetailID", out BOMDoorWPPictureDetailIDNew);
                }
            }

            //导出dic信息
            DataTable dtDicReturn = new DataTable("DicReturn");
            dtDicReturn.Columns.Add("dicBDNCode", typeof(object));
            dtDicReturn.Columns.Add("dicWPFormula", typeof(object));
            dtDicReturn.Columns.Add("dicMMBOMDoorParm", typeof(object));
            dtDicReturn.Columns.Add("dicBDNCode_Code", typeof(object));
            dtDicReturn.Columns.Add("dicWPFormula_Code", typeof(object));
            dtDicReturn.Columns.Add("dicMMBOMDoorParm_Code", typeof(object));
            dtDicReturn.Columns.Add("dicBDNCodeClass", typeof(object));
            dtDicReturn.Columns.Add("dicUOMID", typeof(object));
            dtDicReturn.Columns.Add("dicUOMGroupID", typeof(object));

            DataRow drDicReturn2 = dtDicReturn.NewRow();
            drDicReturn2["dicBDNCode"] = dicItemIDRenewID;
            drDicReturn2["dicWPFormula"] = dicFormulaID;
            drDicReturn2["dicMMBOMDoorParm"] = dicMMBOMDoorParm;
            drDicReturn2["dicBDNCode_Code"] = dicNCode;
            drDicReturn2["dicWPFormula_Code"] = dicFormulaMD5;
            drDicReturn2["dicMMBOMDoorParm_Code"] = dicMMBOMDoorParmBOMParmCode;
            drDicReturn2["dicBDNCodeClass"] = dicNCodeClassID;
            drDicReturn2["dicUOMID"] = dicUOMID;
            drDicReturn2["dicUOMGroupID"] = dicUOMGroupID;
            dtDicReturn.Rows.Add(drDicReturn2);
            dtDicReturn.AcceptChanges();

            SetDicReturn(args, dtDicReturn);
        }
    }
}
