/*
 * Imports a door model structure into the current database, in one helper method. It works in
 * three passes: parameter definitions from ItemView, item structures from ChildView, then one
 * parameter group header per HeaderView row, each with its detail rows from DetailView and its
 * editor rows from ParamView. Source parameters and structures are matched to existing targets by
 * reference ID, then by code or name, and are inserted only when nothing matches. Old-to-new IDs
 * go into ItemIdMap and ChildIdMap, so the header pass must run last: detail rows read ChildIdMap
 * and editor rows read ItemIdMap. Every database call shares the execute arguments o.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using ZENROVIO.IBLLMM;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.Contants;
using ZENROVIO.BLLCommon;

namespace ZENROVIO.BLLMM
{
    /// <summary>
    /// 业务逻辑层：型号表
    /// </summary>
    public partial class BLLMMBOMDoorHeaderAndPram : BLLObjectBase, IBLLMMBOMDoorHeaderAndPram
    {
        private sealed partial class DoorStructSyncHelper
        {
            #region    =======导入型号层次结构=====

            /// <summary>
            /// 导入型号层次结构
            /// </summary>
            /// <param name="o">数据库执行参数</param>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal void ImportDoorStructures(DALExecuteArgs o)
            {
                // The same literal is used both to look up and to insert the shared default
                // structure header below, so a second import finds the header the first one
                // created instead of adding another.
                string defaultDesc = @"系统预设结构描述";

                #region 导入 MMBOMDoorParm 结构
                // Declared outside the loop and overwritten for every ItemView row; they hold the
                // trimmed code and name used by the code lookup, the name lookup and the code
                // update.
                string dbParmCode;
                string dbParmName;

                //根据原参数的引用ID、编码或名称获得新参数ID，或者插入新参数
                foreach (DataRowView bomDoorParmRow in this.ItemView)
                {
                    // The old ID becomes the key in ItemIdMap and the reference ID drives the
                    // first lookup; Convert throws on DBNull, so every ItemView row must carry
                    // both values.
                    long bomDoorParmID = Convert.ToInt64(
                        bomDoorParmRow["BOMDoorParmID"]);
                    int bomDoorParmRefID = Convert.ToInt32(
                        bomDoorParmRow["BOMDoorParmRefID"]);

                    // TrimEnd drops trailing padding, so a value such as "A1   " is compared as
                    // "A1" in the code lookup and written as "A1" by the code update.
                    dbParmCode = bomDoorParmRow["BOMParmCode"].ToString().TrimEnd();
                    dbParmName = bomDoorParmRow["BOMParmName"].ToString().TrimEnd();

                    // Each branch that uses this variable assigns it first: from the insert, or
                    // from the first row of the code or name lookup.
                    CYSAREX.DWPUB.BLL.t_BigID newBOMDoorParmIDValue;

                    // Resolution ladder for one source parameter: reference ID first, then code,
                    // then name, and an insert only when all three find nothing. The first hit
                    // wins and the later lookups are not run. Each result table is disposed when
                    // its using block ends.
                    using (DataTable dtbomDoorParm = (DataTable)CallGetDoorParmByRefId(
                        this.Owner.mMMBOMDoorHeaderAndPram, o,
                        new CYSAREX.DWPUB.BLL.t_ID(bomDoorParmRefID)))
                    {
                        // Zero rows means no target parameter carries this reference ID yet, so
                        // the code lookup is tried next.
                        if (dtbomDoorParm.Rows.Count == 0)
                        {
                            using (DataTable dttbomDoorParm = (DataTable)CallGetDoorParm(
                                this.Owner.mMMBOMDoorHeaderAndPram, o,
                                new CYSAREX.DWPUB.BLL.t_nCode(dbParmCode)))
                            {
                                // No parameter has this code either, so the trimmed name is tried
                                // before anything new is created.
                                if (dttbomDoorParm.Rows.Count == 0)
                                {
                                    using (DataTable dtNameParm = (DataTable)CallGetDoorParmByName(
                                        this.Owner.mMMBOMDoorHeaderAndPram, o,
                                        new CYSAREX.DWPUB.BLL.t_nCode(dbParmName)))
                                    {
                                        // Nothing matched by reference ID, code or name, so a new
                                        // parameter definition is created from the source row.
                                        if (dtNameParm.Rows.Count == 0)
                                        {
                                            #region 用原编码插入新参数定义
                                            // Reset before the call because Insert receives it by
                                            // ref; the ID read from it after the call is what gets
                                            // stored as the new parameter ID in ItemIdMap.
                                            newBOMDoorParmIDValue = default(CYSAREX.DWPUB.BLL.t_BigID);
                                            CYSAREX.DWPUB.BLL.t_nCode parmCode =
                                                new CYSAREX.DWPUB.BLL.t_nCode(
                                                bomDoorParmRow["BOMParmCode"]);
                                            CYSAREX.DWPUB.BLL.t_nDesc parmName =
                                                new CYSAREX.DWPUB.BLL.t_nDesc(
                                                bomDoorParmRow["BOMParmName"]);
                                            // Only the code, name, database type and control type
                                            // come from the source row. Every other setting of a
                                            // new parameter is fixed: name inheritance off,
                                            // editing allowed, default value code "0", empty
                                            // lookup SQL and formula, sort order 0, and the
                                            // display and layout flags 0.
                                            CYSAREX.DWPUB.BLL.t_Bool nameInheritValue = new CYSAREX.DWPUB.BLL.t_Bool(0);
                                            CYSAREX.DWPUB.BLL.t_ID parmGroupID = default(CYSAREX.DWPUB.BLL.t_ID);
                                            CYSAREX.DWPUB.BLL.t_Status parmDataType = default(CYSAREX.DWPUB.BLL.t_Status);
                                            // DoorParmDBType and, below, ControlType are converted
                                            // with Convert.ToInt32, so a DBNull in either column
                                            // throws and stops the import.
                                            CYSAREX.DWPUB.BLL.t_Status dbParmType = new CYSAREX.DWPUB.BLL.t_Status(Convert.ToInt32(bomDoorParmRow["DoorParmDBType"]));
                                            CYSAREX.DWPUB.BLL.t_Status sublabel = default(CYSAREX.DWPUB.BLL.t_Status);
                                            CYSAREX.DWPUB.BLL.t_ID controlTypeID =
                                                new CYSAREX.DWPUB.BLL.t_ID(
                                                Convert.ToInt32(bomDoorParmRow["ControlType"]));
                                            CYSAREX.DWPUB.BLL.t_nCode defaultValueCode = new CYSAREX.DWPUB.BLL.t_nCode("0");
                                            CYSAREX.DWPUB.BLL.t_Desc lookupSQL = new CYSAREX.DWPUB.BLL.t_Desc("");
                                            CYSAREX.DWPUB.BLL.t_Bool allowEdit = new CYSAREX.DWPUB.BLL.t_Bool(1);
                                            CYSAREX.DWPUB.BLL.t_Status valueLogic = new CYSAREX.DWPUB.BLL.t_Status(0);
                                            CYSAREX.DWPUB.BLL.t_Status isAutoPickButton = new CYSAREX.DWPUB.BLL.t_Status(0);
                                            CYSAREX.DWPUB.BLL.t_Status inputMode = new CYSAREX.DWPUB.BLL.t_Status(0);
                                            CYSAREX.DWPUB.BLL.t_Status displayMode = new CYSAREX.DWPUB.BLL.t_Status(0);
                                            CYSAREX.DWPUB.BLL.t_nDesc defaultValueText = new CYSAREX.DWPUB.BLL.t_nDesc("");
                                            CYSAREX.DWPUB.BLL.t_Status valueType = default(CYSAREX.DWPUB.BLL.t_Status);
                                            CYSAREX.DWPUB.BLL.t_Formula valueFormula = new CYSAREX.DWPUB.BLL.t_Formula("");
                                            CYSAREX.DWPUB.BLL.t_Status sortOrder = new CYSAREX.DWPUB.BLL.t_Status(0);
                                            CYSAREX.DWPUB.BLL.t_Bool multiSelect = new CYSAREX.DWPUB.BLL.t_Bool(0);
                                            CYSAREX.DWPUB.BLL.t_Bool islookupPictureSQL = new CYSAREX.DWPUB.BLL.t_Bool(0);
                                            CYSAREX.DWPUB.BLL.t_Bool isCompactLayout = new CYSAREX.DWPUB.BLL.t_Bool(0);
                                            CYSAREX.DWPUB.BLL.t_nDesc kingdeeCode = new CYSAREX.DWPUB.BLL.t_nDesc("");
                                            // Arguments are positional and many share a type, so
                                            // their order must follow the Insert signature
                                            // exactly. The locals are not passed in the order they
                                            // are declared: isCompactLayout comes before
                                            // kingdeeCode, and islookupPictureSQL comes last.
                                            // Swapping two t_Bool arguments would compile and
                                            // silently set the wrong flag.
                                            this.Owner.mIBLLMMBOMDoorParm.Insert(o, default(CYSAREX.DWPUB.BLL.t_BigID),
                                                default(CYSAREX.DWPUB.BLL.t_nUser),
                                                ref newBOMDoorParmIDValue,
                                                parmCode,
                                                parmName,
                                                nameInheritValue,
                                                parmGroupID,
                                                parmDataType,
                                                dbParmType,
                                                sublabel,
                                                controlTypeID,
                                                defaultValueCode,
                                                lookupSQL,
                                                allowEdit,
                                                valueLogic,
                                                isAutoPickButton,
                                                inputMode,
                                                displayMode,
                                                defaultValueText,
                                                valueType,
                                                valueFormula,
                                                sortOrder,
                                                multiSelect,
                                                isCompactLayout,
                                                kingdeeCode,
                                                default(CYSAREX.DWPUB.BLL.t_Bool),
                                                default(CYSAREX.DWPUB.BLL.t_BigID),
                                                new CYSAREX.DWPUB.BLL.t_Bool(1),
                                                new CYSAREX.DWPUB.BLL.t_Bool(0),
                                                islookupPictureSQL);

                                            //将新旧参数放入字典以便将来建立Mapping、以旧参数ID为键，新参数ID为值
                                            if (!this.ItemIdMap.ContainsKey(bomDoorParmID))
                                                this.ItemIdMap.Add(bomDoorParmID, newBOMDoorParmIDValue.Value.Value);
                                            #endregion
                                        }
                                        else
                                        {
                                            //按名称找到参数，更新其编码与引用ID
                                            newBOMDoorParmIDValue =
                                                new CYSAREX.DWPUB.BLL.t_BigID(dtNameParm.Rows[0]["BOMDoorParmID"]);
                                            // A match by name gets both its code and its reference
                                            // ID overwritten from the source. For example, target
                                            // row 500 named "Width" with code W2, matched to a
                                            // source with code W1 and reference ID 7, becomes W1
                                            // with reference ID 7, so the next import finds it in
                                            // the first lookup.
                                            CallUpdateDoorParmCode(this.Owner.mMMBOMDoorHeaderAndPram, o,
                                                newBOMDoorParmIDValue,
                                                new CYSAREX.DWPUB.BLL.t_nDesc(dbParmCode));
                                            CallUpdateParmRefId(this.Owner.mMMBOMDoorHeaderAndPram, o,
                                                newBOMDoorParmIDValue,
                                                new CYSAREX.DWPUB.BLL.t_ID(bomDoorParmRefID));
                                            if (!this.ItemIdMap.ContainsKey(bomDoorParmID))
                                                this.ItemIdMap.Add(bomDoorParmID, newBOMDoorParmIDValue.Value.Value);
                                        }
                                    }
                                }
                                else
                                {
                                    //按编码找到参数，更新其引用ID
                                    newBOMDoorParmIDValue =
                                        new CYSAREX.DWPUB.BLL.t_BigID(dttbomDoorParm.Rows[0]["BOMDoorParmID"]);
                                    // A match by code keeps its name and only takes the source
                                    // reference ID, so later imports resolve it through the
                                    // reference ID lookup.
                                    CallUpdateParmRefId(this.Owner.mMMBOMDoorHeaderAndPram, o,
                                        newBOMDoorParmIDValue,
                                        new CYSAREX.DWPUB.BLL.t_ID(bomDoorParmRefID));
                                    if (!this.ItemIdMap.ContainsKey(bomDoorParmID))
                                        this.ItemIdMap.Add(bomDoorParmID, newBOMDoorParmIDValue.Value.Value);
                                }
                            }
                        }
                        else
                        {
                            // A match by reference ID needs no update; the existing ID is only
                            // recorded in the map.
                            long existingBOMDoorParmID = Convert.ToInt64(
                                dtbomDoorParm.Rows[0]["BOMDoorParmID"]);
                            // Every branch uses this same ContainsKey guard. If two source rows
                            // share an old ID, the first mapping is kept, while the second row
                            // still runs its lookups, updates or insert.
                            if (!this.ItemIdMap.ContainsKey(bomDoorParmID))
                                this.ItemIdMap.Add(bomDoorParmID, existingBOMDoorParmID);
                        }
                    }
                }
                #endregion

                #region 预设结构头
                // Reused for each item structure in the loop below; it holds the ID of the
                // structure inserted or found by name for the current row.
                CYSAREX.DWPUB.BLL.t_BigID newBOMDoorStructHeaderIDValue;
                CYSAREX.DWPUB.BLL.t_BigID defaultBOMDoorStructHeaderIDValue =
                    default(CYSAREX.DWPUB.BLL.t_BigID);

                // Looks up the default header by its caption with flag 0. The item structure name
                // lookup below calls the same method with flag 1.
                using (DataTable dt = (DataTable)CallGetItemStructByName(
                    this.Owner.mMMBOMDoorHeaderAndPram, o,
                    new CYSAREX.DWPUB.BLL.t_nDesc(defaultDesc),
                    new CYSAREX.DWPUB.BLL.t_Bool(0)))
                {
                    if (dt.Rows.Count == 0)
                    {
                        // When the default header is missing it is created through the tree view
                        // Insert with category 1025. Its ID comes back through the out parameter;
                        // the generated code in codeValue is not read afterwards.
                        CYSAREX.DWPUB.BLL.t_NumCode codeValue = default(CYSAREX.DWPUB.BLL.t_NumCode);
                        this.Owner.mIBLLBDNCodeTreeView.Insert(o, out defaultBOMDoorStructHeaderIDValue,
                        out codeValue, new CYSAREX.DWPUB.BLL.t_ID(1025),
                        default(CYSAREX.DWPUB.BLL.t_NumCode), new CYSAREX.DWPUB.BLL.t_nDesc(defaultDesc),
                        new CYSAREX.DWPUB.BLL.t_nDesc(""), new CYSAREX.DWPUB.BLL.t_BigID(0L),
                        new CYSAREX.DWPUB.BLL.t_Bool(0));
                    }
                    else
                    {
                        // When several rows share the caption, only the first row's NCodeItemID is
                        // used.
                        defaultBOMDoorStructHeaderIDValue.Value =
                            Convert.ToInt64(dt.Rows[0]["NCodeItemID"]);
                    }
                }
                #endregion

                #region 导入 Item对象
                // Resolves each ChildView structure to an NCodeItemID and records old ID to new ID
                // in ChildIdMap. This pass must finish before the header loop, whose detail rows
                // index that map directly.
                foreach (DataRowView itemStructRow in this.ChildView)
                {
                    // ItemStructID is the map key, ItemStructRefID drives the first lookup and the
                    // trimmed ItemStructName drives the fallback; a DBNull in either ID column
                    // throws.
                    long itemStructID = Convert.ToInt64(
                        itemStructRow["ItemStructID"]);
                    int itemStructRefID = Convert.ToInt32(
                        itemStructRow["ItemStructRefID"]);
                    string itemStructName = itemStructRow["ItemStructName"]
                        .ToString().TrimEnd();

                    // Same ladder as for parameters, but with two steps: reference ID first, then
                    // name, then an insert.
                    using (DataTable dt = (DataTable)CallGetItemStructRefId(
                        this.Owner.mMMBOMDoorHeaderAndPram, o,
                        new CYSAREX.DWPUB.BLL.t_ID(itemStructRefID)))
                    {
                        if (dt.Rows.Count == 0)
                        {
                            // The name lookup passes flag 1, unlike the default header lookup
                            // above, which passes 0 for the same method.
                            using (DataTable dtt = (DataTable)CallGetItemStructByName(
                                this.Owner.mMMBOMDoorHeaderAndPram, o,
                                new CYSAREX.DWPUB.BLL.t_nDesc(itemStructName),
                                new CYSAREX.DWPUB.BLL.t_Bool(1)))
                            {
                                if (dtt.Rows.Count == 0)
                                {
                                    // A new structure goes into category 1025 with an empty code
                                    // passed by ref, autofill flag 1 and usable flag 0. The
                                    // default header ID resolved above is passed too, so every
                                    // structure created here is inserted with that same header ID.
                                    newBOMDoorStructHeaderIDValue = default(CYSAREX.DWPUB.BLL.t_BigID);
                                    CYSAREX.DWPUB.BLL.t_ID categoryID =
                                        new CYSAREX.DWPUB.BLL.t_ID(1025);
                                    CYSAREX.DWPUB.BLL.t_NumCode codedDGInCategoryValue =
                                        default(CYSAREX.DWPUB.BLL.t_NumCode);
                                    CYSAREX.DWPUB.BLL.t_nDesc captionValue =
                                        new CYSAREX.DWPUB.BLL.t_nDesc(itemStructName);
                                    CYSAREX.DWPUB.BLL.t_nDesc pyCodeValue =
                                        new CYSAREX.DWPUB.BLL.t_nDesc("");
                                    CYSAREX.DWPUB.BLL.t_Bool autoFillCodeValue =
                                        new CYSAREX.DWPUB.BLL.t_Bool(1);
                                    CYSAREX.DWPUB.BLL.t_Bool usableValue =
                                        new CYSAREX.DWPUB.BLL.t_Bool(0);

                                    this.Owner.mIBLLBDNCode.Insert(o, out newBOMDoorStructHeaderIDValue,
                                        categoryID,
                                        ref codedDGInCategoryValue,
                                        captionValue,
                                        pyCodeValue,
                                        defaultBOMDoorStructHeaderIDValue,
                                        autoFillCodeValue,
                                        usableValue);

                                    if (!this.ChildIdMap.ContainsKey(itemStructID))
                                        this.ChildIdMap.Add(itemStructID,
                                            newBOMDoorStructHeaderIDValue.Value.Value);
                                }
                                else
                                {
                                    // A match by name takes the source reference ID, so the next
                                    // import resolves it in the first lookup.
                                    newBOMDoorStructHeaderIDValue =
                                        new CYSAREX.DWPUB.BLL.t_BigID(dtt.Rows[0]["NCodeItemID"]);
                                    CallUpdateItemStructRefId(this.Owner.mMMBOMDoorHeaderAndPram, o,
                                        newBOMDoorStructHeaderIDValue,
                                        new CYSAREX.DWPUB.BLL.t_ID(itemStructRefID));
                                    if (!this.ChildIdMap.ContainsKey(itemStructID))
                                        this.ChildIdMap.Add(itemStructID,
                                            newBOMDoorStructHeaderIDValue.Value.Value);
                                }
                            }
                        }
                        else
                        {
                            // A match by reference ID is used as is; only its NCodeItemID is kept
                            // in the map.
                            long newItemStructRefID = Convert.ToInt64(
                                dt.Rows[0]["NCodeItemID"]);

                            //记住原始的和新的关系
                            if (!this.ChildIdMap.ContainsKey(itemStructID))
                                this.ChildIdMap.Add(itemStructID, newItemStructRefID);
                        }
                    }
                }
                #endregion

                #region  构造参数视口MMBOMDoorParmGroupHeader
                // For each source header row: build the attribute text, insert the group header,
                // then its details, then its editors. The order matters because details and
                // editors are linked through the ID that the header insert fills in.
                foreach (DataRowView parmGroupHeaderDataRowView in this.HeaderView)
                {
                    // Two different keys: ParmGroupHeaderID filters ParamView for the attribute
                    // text and the editors, while BOMHeaderID filters DetailView for the detail
                    // rows.
                    long parmGroupHeaderID =
                        Convert.ToInt64(parmGroupHeaderDataRowView["ParmGroupHeaderID"]);
                    long bomHeaderIDInGroup =
                        Convert.ToInt64(parmGroupHeaderDataRowView["BOMHeaderID"]);

                    #region 构编辑器从表视图
                    // For example, ID 42 gives the filter "ParmGroupHeaderID=42". The filter stays
                    // in place until the next header row, so the editor loop further down walks
                    // the same rows.
                    this.ParamView.RowFilter = "ParmGroupHeaderID=" + parmGroupHeaderID;

                    // These wrappers carry the three joined strings into the header insert; they
                    // are filled only after the loop below has finished.
                    CYSAREX.DWPUB.BLL.t_nDesc parmGroupAttribute1ValueTemp = new CYSAREX.DWPUB.BLL.t_nDesc();
                    CYSAREX.DWPUB.BLL.t_nDesc parmGroupAttribute2ValueTemp = new CYSAREX.DWPUB.BLL.t_nDesc();
                    CYSAREX.DWPUB.BLL.t_nDesc parmGroupAttribute3ValueTemp = new CYSAREX.DWPUB.BLL.t_nDesc();

                    string parmGroupAttribute1 = "";
                    string parmGroupAttribute2 = "";
                    string parmGroupAttribute3 = "";

                    // Joins the parameter codes of this group with "\r". Codes W, H, T give
                    // attribute 1 "W\rH\rT", while attributes 2 and 3 receive only the separators,
                    // "\r\r". An empty view leaves all three as "".
                    foreach (DataRowView parmGroupRow in this.ParamView)
                    {
                        // A separator is added only once attribute 1 already holds text, so no
                        // separator comes before the first code.
                        if (parmGroupAttribute1 != "")
                        {
                            parmGroupAttribute1 += "\r";
                            parmGroupAttribute2 += "\r";
                            parmGroupAttribute3 += "\r";
                        }

                        // The code is taken here without TrimEnd, unlike the trimmed code used by
                        // the lookups above.
                        parmGroupAttribute1 += parmGroupRow["BOMParmCode"].ToString();
                    }

                    parmGroupAttribute1ValueTemp.Value = parmGroupAttribute1;
                    parmGroupAttribute2ValueTemp.Value = parmGroupAttribute2;
                    parmGroupAttribute3ValueTemp.Value = parmGroupAttribute3;
                    #endregion

                    CYSAREX.DWPUB.BLL.t_BigID newBOMHeaderIDValue = new CYSAREX.DWPUB.BLL.t_BigID();
                    // The header name and the description are trimmed of trailing padding before
                    // insert.
                    CYSAREX.DWPUB.BLL.t_nDesc bomHeaderNameValue = new CYSAREX.DWPUB.BLL.t_nDesc(
                        parmGroupHeaderDataRowView["BOMHeaderName"].ToString().TrimEnd());
                    // A missing minimum area becomes 0; any other value goes through
                    // Convert.ToDecimal.
                    CYSAREX.DWPUB.BLL.t_Qty doorComputePriceMinAreaValue = new CYSAREX.DWPUB.BLL.t_Qty(
                       parmGroupHeaderDataRowView["DoorComputePriceMinArea"] == DBNull.Value
               ? 0 : Convert.ToDecimal(parmGroupHeaderDataRowView["DoorComputePriceMinArea"])
               );
                    // A missing price method becomes 0. Other values pass through Convert.ToInt16,
                    // which throws OverflowException outside -32768 to 32767.
                    int doorComputePriceMethod =
                        parmGroupHeaderDataRowView["DoorComputePriceMethod"] == DBNull.Value ?
                        0 : Convert.ToInt16(parmGroupHeaderDataRowView["DoorComputePriceMethod"]);
                    CYSAREX.DWPUB.BLL.t_Status doorComputePriceMethodValue =
                        new CYSAREX.DWPUB.BLL.t_Status(doorComputePriceMethod);
                    // Every imported header gets the same fixed price unit, whatever the source
                    // row held.
                    CYSAREX.DWPUB.BLL.t_Desc doorComputePriceUnitValue = new CYSAREX.DWPUB.BLL.t_Desc("套");
                    // Starts empty and is passed by ref to the header insert. The value it holds
                    // after that call is the group header ID given to every detail and editor row
                    // of this header.
                    CYSAREX.DWPUB.BLL.t_BigID bomDoorParmGroupHeaderIDValue = new CYSAREX.DWPUB.BLL.t_BigID();
                    CYSAREX.DWPUB.BLL.t_nDesc parmGroupDescriptionValue = new CYSAREX.DWPUB.BLL.t_nDesc(
                        parmGroupHeaderDataRowView["Description"].ToString().TrimEnd());
                    // An out argument: the insert overwrites it, and the import never reads it.
                    CYSAREX.DWPUB.BLL.t_Qty parmGroupParam9BOMItemUsageValue = new CYSAREX.DWPUB.BLL.t_Qty(0);
                    CYSAREX.DWPUB.BLL.t_BigDesc bomQueryFilterValue =
                        new CYSAREX.DWPUB.BLL.t_BigDesc("");
                    CYSAREX.DWPUB.BLL.t_Bool showItemPictureValue = new CYSAREX.DWPUB.BLL.t_Bool(0);
                    CYSAREX.DWPUB.BLL.t_BigID pictureItemIDValue = default(CYSAREX.DWPUB.BLL.t_BigID);
                    CYSAREX.DWPUB.BLL.t_Price itemMinPriceValue = default(CYSAREX.DWPUB.BLL.t_Price);
                    CYSAREX.DWPUB.BLL.t_BigID bomraw = default(CYSAREX.DWPUB.BLL.t_BigID);
                    CYSAREX.DWPUB.BLL.t_Qty doorHeightAddValue = default(CYSAREX.DWPUB.BLL.t_Qty);
                    CYSAREX.DWPUB.BLL.t_Qty doorWidthAddValue = default(CYSAREX.DWPUB.BLL.t_Qty);
                    CYSAREX.DWPUB.BLL.t_Qty doorThicknessAddValue = default(CYSAREX.DWPUB.BLL.t_Qty);
                    CYSAREX.DWPUB.BLL.t_Bool isMaterialInventTTIN = new CYSAREX.DWPUB.BLL.t_Bool(0);
                    CYSAREX.DWPUB.BLL.t_BigID materialInventTTINInvertID = default(CYSAREX.DWPUB.BLL.t_BigID);
                    CYSAREX.DWPUB.BLL.t_BigID materialInventTTINItemName = default(CYSAREX.DWPUB.BLL.t_BigID);
                    CYSAREX.DWPUB.BLL.t_Status ispackInput = new CYSAREX.DWPUB.BLL.t_Status(0);
                    CYSAREX.DWPUB.BLL.t_Qty custormerAddWidth = default(CYSAREX.DWPUB.BLL.t_Qty);
                    // Both optional columns are read only when the source table defines them,
                    // because indexing a missing column would throw. Without the column the ID
                    // stays empty.
                    CYSAREX.DWPUB.BLL.t_BigID mdoorWPPictureID = new CYSAREX.DWPUB.BLL.t_BigID();
                    if (this.TableInfo.Value.Columns.Contains("BOMDoorWPPictureID"))
                        mdoorWPPictureID.SetValueWithObject(parmGroupHeaderDataRowView["BOMDoorWPPictureID"]);
                    CYSAREX.DWPUB.BLL.t_BigID m_SNProg = default(CYSAREX.DWPUB.BLL.t_BigID);
                    // After the SN program ID is read, the header insert follows, passing the
                    // login name from ExecuteArgs and ParentId, so every imported header is
                    // inserted under the same ParentId.
                    if (this.TableInfo.Value.Columns.Contains(@"SNProgramSQLID"))
                        m_SNProg.SetValueWithObject(parmGroupHeaderDataRowView[@"SNProgramSQLID"]);
                    //执行MMBOMDoorParmGroupHeader表数据插入
                    this.Owner.Insert(o, default(CYSAREX.DWPUB.BLL.t_BigID),
                        new CYSAREX.DWPUB.BLL.t_nUser((string)GetLoginName(this.ExecuteArgs)),
                        ref newBOMHeaderIDValue,
                        bomHeaderNameValue,
                        this.ParentId,
                        doorComputePriceMinAreaValue,
                        doorComputePriceMethodValue,
                        doorComputePriceUnitValue,
                        ref bomDoorParmGroupHeaderIDValue,
                        parmGroupDescriptionValue,
                        parmGroupAttribute1ValueTemp,
                        parmGroupAttribute2ValueTemp,
                        out parmGroupParam9BOMItemUsageValue,
                        parmGroupAttribute3ValueTemp,
                        bomQueryFilterValue,
                        showItemPictureValue,
                        pictureItemIDValue,
                        itemMinPriceValue,
                        bomraw,
                        doorHeightAddValue,
                        doorWidthAddValue,
                        doorThicknessAddValue,
                        isMaterialInventTTIN,
                        materialInventTTINInvertID,
                        materialInventTTINItemName,
                        ispackInput,
                        custormerAddWidth,
                        default(CYSAREX.DWPUB.BLL.t_BigID),
                        default(CYSAREX.DWPUB.BLL.t_BigID),
                        default(CYSAREX.DWPUB.BLL.t_BigID),
                        new CYSAREX.DWPUB.BLL.t_Status(0),
                        new CYSAREX.DWPUB.BLL.t_Status(0),
                        default(CYSAREX.DWPUB.BLL.t_Image),
                        default(CYSAREX.DWPUB.BLL.t_BigID),
                        default(CYSAREX.DWPUB.BLL.t_Status),
                        mdoorWPPictureID,
                        m_SNProg);

                    #region 构造MMBOMDoorDetail
                    // For example, BOMHeaderID 7 gives "BOMHeaderID=7". Only detail rows of the
                    // current source header are inserted under the new group header.
                    this.DetailView.RowFilter = "BOMHeaderID=" + bomHeaderIDInGroup;

                    //向详细表插入数据
                    foreach (DataRowView viewRow in this.DetailView)
                    {
                        // ChildIdMap is indexed directly, so a detail row whose ItemStructID was
                        // not in ChildView throws KeyNotFoundException.
                        long itemStructID =
                            Convert.ToInt64(viewRow["ItemStructID"]);
                        CYSAREX.DWPUB.BLL.t_BigID bomChildDetailValue = default(CYSAREX.DWPUB.BLL.t_BigID);
                        CYSAREX.DWPUB.BLL.t_BigID parentDetailIDValue = default(CYSAREX.DWPUB.BLL.t_BigID);
                        CYSAREX.DWPUB.BLL.t_BigID parentItemStructIDValue = default(CYSAREX.DWPUB.BLL.t_BigID);
                        CYSAREX.DWPUB.BLL.t_BigID itemStructIDValue = new
                            CYSAREX.DWPUB.BLL.t_BigID(this.ChildIdMap[itemStructID]);
                        CYSAREX.DWPUB.BLL.t_Desc detailDescValue = default(CYSAREX.DWPUB.BLL.t_Desc);
                        // The six attribute formulas, the quantity formula and the cutting formula
                        // are copied with trailing spaces removed. The condition, price and other
                        // formulas start empty, and the remaining values are left at default.
                        CYSAREX.DWPUB.BLL.t_Formula itemAttrib1FormulaValue = new
                            CYSAREX.DWPUB.BLL.t_Formula(viewRow["ItemAttrib1Formula"]
                            .ToString().TrimEnd());
                        CYSAREX.DWPUB.BLL.t_Formula itemAttrib2FormulaValue = new
                            CYSAREX.DWPUB.BLL.t_Formula(viewRow["ItemAttrib2Formula"]
                            .ToString().TrimEnd());
                        CYSAREX.DWPUB.BLL.t_Formula itemAttrib3FormulaValue = new
                            CYSAREX.DWPUB.BLL.t_Formula(viewRow["ItemAttrib3Formula"]
                            .ToString().TrimEnd());
                        CYSAREX.DWPUB.BLL.t_Formula itemAttrib4FormulaValue = new
                            CYSAREX.DWPUB.BLL.t_Formula(viewRow["ItemAttrib4Formula"]
                            .ToString().TrimEnd());
                        CYSAREX.DWPUB.BLL.t_Formula itemAttrib5FormulaValue = new
                            CYSAREX.DWPUB.BLL.t_Formula(viewRow["ItemAttrib5Formula"]
                            .ToString().TrimEnd());
                        CYSAREX.DWPUB.BLL.t_Formula itemAttrib6FormulaValue = new
                            CYSAREX.DWPUB.BLL.t_Formula(viewRow["ItemAttrib6Formula"]
                            .ToString().TrimEnd());
                        CYSAREX.DWPUB.BLL.t_Formula childItemQtyFormulaValue = new
                            CYSAREX.DWPUB.BLL.t_Formula(viewRow["ChildItemQtyFormula"]
                            .ToString().TrimEnd());
                        CYSAREX.DWPUB.BLL.t_Formula childBOMItemCondValue = new
                             CYSAREX.DWPUB.BLL.t_Formula("");
                        CYSAREX.DWPUB.BLL.t_Qty qtyValueTemp = default(CYSAREX.DWPUB.BLL.t_Qty);
                        CYSAREX.DWPUB.BLL.t_nDesc speicalDescValueTemp = default(CYSAREX.DWPUB.BLL.t_nDesc);
                        CYSAREX.DWPUB.BLL.t_Qty attrib1ValueTemp = default(CYSAREX.DWPUB.BLL.t_Qty);
                        CYSAREX.DWPUB.BLL.t_Qty attrib2ValueTemp = default(CYSAREX.DWPUB.BLL.t_Qty);
                        CYSAREX.DWPUB.BLL.t_Qty attrib3ValueTemp = default(CYSAREX.DWPUB.BLL.t_Qty);
                        CYSAREX.DWPUB.BLL.t_nDesc attrib1DescTemp = default(CYSAREX.DWPUB.BLL.t_nDesc);
                        CYSAREX.DWPUB.BLL.t_nDesc attrib2DescTemp = default(CYSAREX.DWPUB.BLL.t_nDesc);
                        CYSAREX.DWPUB.BLL.t_nDesc attrib3DescTemp = default(CYSAREX.DWPUB.BLL.t_nDesc);
                        CYSAREX.DWPUB.BLL.t_nDesc attrib4DescTemp = default(CYSAREX.DWPUB.BLL.t_nDesc);
                        CYSAREX.DWPUB.BLL.t_nDesc attrib5DescTemp = default(CYSAREX.DWPUB.BLL.t_nDesc);
                        // FormulaType goes through Convert.ToInt16, so DBNull throws and values
                        // outside Int16 range overflow.
                        CYSAREX.DWPUB.BLL.t_Status formulaType = new CYSAREX.DWPUB.BLL.t_Status(
                            Convert.ToInt16(viewRow["FormulaType"]));
                        CYSAREX.DWPUB.BLL.t_Desc remarkValue = default(CYSAREX.DWPUB.BLL.t_Desc);
                        CYSAREX.DWPUB.BLL.t_Desc cuttingFormulaValue = new
                            CYSAREX.DWPUB.BLL.t_Desc(viewRow["CuttingFormula"]
                            .ToString().TrimEnd());
                        CYSAREX.DWPUB.BLL.t_Formula formulaValueTemp = new
                            CYSAREX.DWPUB.BLL.t_Formula("");
                        CYSAREX.DWPUB.BLL.t_nDesc childItemExpress = new
                             CYSAREX.DWPUB.BLL.t_nDesc("");
                        CYSAREX.DWPUB.BLL.t_Formula conditionFormulaValue = new
                            CYSAREX.DWPUB.BLL.t_Formula("");
                        CYSAREX.DWPUB.BLL.t_BigID refPriceItemStructIDValue = default(CYSAREX.DWPUB.BLL.t_BigID);
                        CYSAREX.DWPUB.BLL.t_Formula priceFormulaValue = new
                            CYSAREX.DWPUB.BLL.t_Formula("");
                        CYSAREX.DWPUB.BLL.t_nDesc childItemRelationCode = new
                             CYSAREX.DWPUB.BLL.t_nDesc("");
                        // DetailIndex is copied unchanged, which keeps the source order of detail
                        // rows under the new header.
                        CYSAREX.DWPUB.BLL.t_ID detailIndex = new CYSAREX.DWPUB.BLL.t_ID(Convert.ToInt32(viewRow["DetailIndex"]));
                        CYSAREX.DWPUB.BLL.t_Bool retainInClosingValue = default(CYSAREX.DWPUB.BLL.t_Bool);
                        CYSAREX.DWPUB.BLL.t_BigID linkedItemIDValue = default(CYSAREX.DWPUB.BLL.t_BigID);
                        CYSAREX.DWPUB.BLL.t_nDesc updateUserValue = default(CYSAREX.DWPUB.BLL.t_nDesc);
                        CYSAREX.DWPUB.BLL.t_Status updateDateValue = default(CYSAREX.DWPUB.BLL.t_Status);
                        CYSAREX.DWPUB.BLL.t_Status detailStatusValue = default(CYSAREX.DWPUB.BLL.t_Status);
                        CYSAREX.DWPUB.BLL.t_Status detailTypeValue = default(CYSAREX.DWPUB.BLL.t_Status);
                        // In the detail insert that follows, the parent detail and parent
                        // structure IDs stay default, so each detail is inserted without a parent
                        // link. It is tied only to the group header ID and to the mapped structure
                        // ID.
                        CYSAREX.DWPUB.BLL.t_Bool signTime = default(CYSAREX.DWPUB.BLL.t_Bool);

                        //插入子项数量公式的详细数据到子表
                        this.Owner.mIBLLMMBOMDoorDetail.Insert(o, out bomChildDetailValue,
                            parentDetailIDValue,
                            parentItemStructIDValue,
                            bomDoorParmGroupHeaderIDValue,
                            itemStructIDValue,
                            detailDescValue,
                            itemAttrib1FormulaValue,
                            itemAttrib2FormulaValue,
                            itemAttrib3FormulaValue,
                            itemAttrib4FormulaValue,
                            itemAttrib5FormulaValue,
                            itemAttrib6FormulaValue,
                            childItemQtyFormulaValue,
                            childBOMItemCondValue,
                            qtyValueTemp,
                            speicalDescValueTemp,
                            attrib1ValueTemp,
                            attrib2ValueTemp,
                            attrib3ValueTemp,
                            attrib1DescTemp,
                            attrib2DescTemp,
                            attrib3DescTemp,
                            attrib4DescTemp,
                            attrib5DescTemp,
                            formulaType,
                            remarkValue,
                            cuttingFormulaValue,
                            formulaValueTemp,
                            childItemExpress,
                            conditionFormulaValue,
                            refPriceItemStructIDValue,
                            priceFormulaValue,
                            childItemRelationCode,
                            detailIndex,
                            retainInClosingValue,
                            linkedItemIDValue,
                            updateUserValue,
                            updateDateValue,
                            detailStatusValue,
                            detailTypeValue,
                            signTime);
                    }
                    #endregion

                    #region 构造参数编辑器
                    // Reuses ParamView with the same ParmGroupHeaderID filter set above, so the
                    // editors match the codes joined into attribute 1.
                    foreach (DataRowView dvParmGroupEditorDataRowView in this.ParamView)
                    {
                        // The grid position and size come from the source; DBNull in any of these
                        // columns makes Convert.ToInt32 throw.
                        long bomDoorParmID =
                           Convert.ToInt64(dvParmGroupEditorDataRowView["BOMDoorParmID"]);
                        int editRow =
                           Convert.ToInt32(dvParmGroupEditorDataRowView["EditRow"]);
                        int editColumn =
                            Convert.ToInt32(dvParmGroupEditorDataRowView["EditColumn"]);
                        int editWidth =
                            Convert.ToInt32(dvParmGroupEditorDataRowView["EditWidth"]);
                        int editorHeight =
                            Convert.ToInt32(dvParmGroupEditorDataRowView["EditorHeight"]);

                        // ItemIdMap is indexed directly, so an editor row for a parameter not
                        // present in ItemView throws KeyNotFoundException.
                        long newBOMDoorParmID = this.ItemIdMap[bomDoorParmID];
                        CYSAREX.DWPUB.BLL.t_BigID editorHeaderItemID = new CYSAREX.DWPUB.BLL.t_BigID();
                        CYSAREX.DWPUB.BLL.t_BigID newBOMDoorParmIDValue =
                            new CYSAREX.DWPUB.BLL.t_BigID(newBOMDoorParmID);
                        // Fixed editor settings: editable, no pre-formula, no title and an empty
                        // locate filter. Only the row, column, width and height come from the
                        // source.
                        CYSAREX.DWPUB.BLL.t_Bool edit = new CYSAREX.DWPUB.BLL.t_Bool(1);
                        CYSAREX.DWPUB.BLL.t_Formula preFormula = new CYSAREX.DWPUB.BLL.t_Formula("");
                        CYSAREX.DWPUB.BLL.t_Status editWidthValue =
                            new CYSAREX.DWPUB.BLL.t_Status(editWidth);
                        CYSAREX.DWPUB.BLL.t_Status editorHeightValue =
                            new CYSAREX.DWPUB.BLL.t_Status(editorHeight);
                        CYSAREX.DWPUB.BLL.t_Status editRowValue =
                            new CYSAREX.DWPUB.BLL.t_Status(editRow);
                        CYSAREX.DWPUB.BLL.t_Status editColumnValue =
                            new CYSAREX.DWPUB.BLL.t_Status(editColumn);
                        CYSAREX.DWPUB.BLL.t_nDesc locateIDFilter = new CYSAREX.DWPUB.BLL.t_nDesc(@"");
                        CYSAREX.DWPUB.BLL.t_Bool showTitle = new CYSAREX.DWPUB.BLL.t_Bool(0);

                        // A fresh editorHeaderItemID is created for each editor row and passed by
                        // ref. The editor is linked to the group header and to the new parameter
                        // ID from the map.
                        this.Owner.mIBLLLMMBOMDoorHeaderParm.Insert(o, ref editorHeaderItemID,
                            bomDoorParmGroupHeaderIDValue,
                            newBOMDoorParmIDValue,
                            edit,
                            preFormula,
                            editWidthValue,
                            editorHeightValue,
                            editRowValue,
                            editColumnValue,
                            locateIDFilter,
                            showTitle);
                    }
                    #endregion
                }
                #endregion
            }

            #endregion
        }
    }
}
