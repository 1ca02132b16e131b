/*
 * Writes a factory series from a server into the local WPFactorySeries tables and their child
 * tables, translating server-side codes into local ones. Execute saves the series row first:
 * either as a new row whose reported key is adopted, or as an update under the known key. Every
 * later row is stamped with that local series ID. Material rows then cascade to structures,
 * structure details, default structures and parameter values, each re-parented with the key
 * reported for its saved parent. Child-item code translations gather in the context's
 * dicNCodeIDMap, which the final relation update consumes, so that call must stay last.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Data.SqlClient;
using System.Web.Services;

using CYSAREX.DWPUB.PubFun;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IBLLBD;
using ZENROVIO.IBLLSBBase;
using ZENROVIO.DALFactoryBD;
using ZENROVIO.BLLCommon;
using ZENROVIO.Base.ParmSetting;
using ZENROVIO.Base.CommOper;
using ZENROVIO.DALProfile;

namespace ZENROVIO.BLLBD
{
    public partial class BLLBDUpdateFormulaFromServer : BLLObjectBase
    {
        private sealed partial class UpdateFactorySeriesContext
        {
            /// <summary>
            /// 保存从服务器下载的系列
            /// </summary>
            internal void Execute(DALExecuteArgs e)
            {
                Dictionary<long, long> objLevelHash;

                // Called first, with the source series name and server path, before any of the
                // context's tables or rows are read.
                this.owner.BLLBDUpdateFormulaFromServer_OPM_PrepareServerData(e, this.strFromFactorySeriesName, this.strServerPath);
                // Gets the target series ID as it stands now, which may still be null or 0 for a
                // series that has no local row yet.
                this.owner.bllFactorySeries.InitFactorySeries(e, this.intFactorySeriesID);

                // A null or empty requested name falls back to the name carried by the server row,
                // so the duplicate-name checks and BOMDoor below get that name instead of an empty
                // one.
                if (this.strFactorySeriesName.Value == null || this.strFactorySeriesName.Value.ToString() == "")
                {
                    this.strFactorySeriesName.Value = this.dtrCurrent["FactorySeriesName"].ToString();
                }

                // The default glass code is translated only when it holds a real value. DBNull,
                // blank or "0" after trimming leave the column untouched, so " 0 " also counts as
                // unset.
                if (this.dtrCurrent["DefaultGlassNCodeID"] != DBNull.Value
                    && this.dtrCurrent["DefaultGlassNCodeID"].ToString().Trim() != ""
                    && this.dtrCurrent["DefaultGlassNCodeID"].ToString().Trim() != "0")
                {
                    long intDefaultGlassNCodeID = Convert.ToInt64(this.dtrCurrent["DefaultGlassNCodeID"]);

                    // The server code is replaced with the local self-coded ID resolved under the
                    // start code and product category. Unlike child-item codes, this translation
                    // is not added to dicNCodeIDMap.
                    this.dtrCurrent["DefaultGlassNCodeID"] = this.owner.BLLBDUpdateFormulaFromServer_OPM_GetProductCategorySelfCodedID(e, this.strStartNCode.Value, this.intProductCategoryID.Value, intDefaultGlassNCodeID);
                }

                // A fresh level map is made for each call. It goes both to the level translations
                // below and, wrapped in t_Object, to BOMDoor, so both see the same entries.
                objLevelHash = new Dictionary<long, long>();

                // A target ID that is null or 0 means a new local series: null or 0 take this
                // branch, while 42 goes to the update branch. For a null value the == 0 test is
                // false, so the HasValue test is what catches that case.
                if (this.intFactorySeriesID.Value == 0 || !this.intFactorySeriesID.Value.HasValue)
                {
                    long intNewFactorySeriesID;

                    // The new-series name check passes only the factory and the name, while the
                    // update branch also passes the current series ID.
                    if (this.owner.bllFactorySeries.IsNameExist(this.intFactoryID, this.strFactorySeriesName))
                    {
                        throw new Exception("该系列名称已存在，请重新命名一个不存在的系列名称！");
                    }

                    // Only this branch copies the chosen name into the server row before it is
                    // saved.
                    this.dtrCurrent["FactorySeriesName"] = this.strFactorySeriesName.Value;
                    // A level ID is translated through the product category in
                    // intLevelProductCategoryID only when present, and DBNull stays as it is.
                    if (this.dtrCurrent["FactorySeriesLevelID"] != DBNull.Value)
                    {
                        this.dtrCurrent["FactorySeriesLevelID"] = this.owner.BLLBDUpdateFormulaFromServer_OPM_GetProductCategoryTasteID(e, this.intLevelProductCategoryID.Value, Convert.ToInt64(this.dtrCurrent["FactorySeriesLevelID"]), objLevelHash);
                    }
                    // The out value is the key reported for the saved series row. It becomes the
                    // target ID that every child row below is stamped with.
                    this.owner.BLLCommonServices_Do_UpdateRecord(e, this.dtrCurrent, "WPFactorySeries", false, "FactorySeriesID", out intNewFactorySeriesID);
                    this.intFactorySeriesID.Value = intNewFactorySeriesID;
                    // The new key is also written to the first row of tctFactorySeries, so that
                    // table needs at least one row, and this happens before the table is passed to
                    // BOMDoor.
                    this.tctFactorySeries.Value.Rows[0]["WPFactorySeriesID"] = this.intFactorySeriesID.Value;

                    // For a new series BOMDoor receives a source series ID of 0, whereas the
                    // update branch passes intFromFactorySeriesID. In both branches intResultValue
                    // is shared by reference.
                    this.owner.BLLBDUpdateFormulaFromServer_BOMDoor(e, new t_BigID(new long?(0L)), this.intFactorySeriesID, this.strFactorySeriesName, this.tctFactorySeries, this.tfkFactorySeries, this.strRelationName, this.strChildItemNCodeIDName, this.strNCode, this.strNName, this.strNVariant, this.strMSSetName, this.strItemValue, this.strItemEngName, this.strFactoryMaterialName, this.strFactoryMaterialEngName, this.strNCodeIDName, this.strFormulaSetTypeName, this.strStartNCode, this.intProductCategoryID, this.strFactorySeriesTypeName, this.strFormulaMethodName, new t_Bool(new byte?((byte)1)), ref this.intResultValue, this.intFileServerID, this.intAccountID, new t_Object(objLevelHash), this.intFromFactoryID, this.strFromFactorySeriesName, this.strServerPath);
                }
                else
                {
                    if (this.owner.bllFactorySeries.IsNameExist(this.intFactoryID, this.intFactorySeriesID, this.strFactorySeriesName))
                    {
                        throw new Exception("该系列名称已存在，请重新命名一个不存在的系列名称！");
                    }

                    if (this.dtrCurrent["FactorySeriesLevelID"] != DBNull.Value)
                    {
                        this.dtrCurrent["FactorySeriesLevelID"] = this.owner.BLLBDUpdateFormulaFromServer_OPM_GetProductCategoryTasteID(e, this.intLevelProductCategoryID.Value, Convert.ToInt64(this.dtrCurrent["FactorySeriesLevelID"]), objLevelHash);
                    }
                    // An existing series is written under its current key through the owner's own
                    // update helper. No key is reported back, so intFactorySeriesID keeps its
                    // value.
                    this.owner.BLLBDUpdateFormulaFromServer_Do_UpdateRecord(e, this.dtrCurrent, "WPFactorySeries", "FactorySeriesID", this.intFactorySeriesID.Value.Value);

                    this.owner.BLLBDUpdateFormulaFromServer_BOMDoor(e, this.intFromFactorySeriesID, this.intFactorySeriesID, this.strFactorySeriesName, this.tctFactorySeries, this.tfkFactorySeries, this.strRelationName, this.strChildItemNCodeIDName, this.strNCode, this.strNName, this.strNVariant, this.strMSSetName, this.strItemValue, this.strItemEngName, this.strFactoryMaterialName, this.strFactoryMaterialEngName, this.strNCodeIDName, this.strFormulaSetTypeName, this.strStartNCode, this.intProductCategoryID, this.strFactorySeriesTypeName, this.strFormulaMethodName, new t_Bool(new byte?((byte)1)), ref this.intResultValue, this.intFileServerID, this.intAccountID, new t_Object(objLevelHash), this.intFromFactoryID, this.strFromFactorySeriesName, this.strServerPath);
                }

                #region 更新零部件绑定明细
                // Each bind detail row is moved under the local series ID. Its structure code is
                // translated only when non-blank, and its child-item code is translated and
                // recorded before the row is saved. The key reported for these rows is not
                // checked.
                foreach (DataRow dtr in this.tdtFactorySeriesBindDetail.Value.Rows)
                {
                    long intFactorySeriesBindDetailID;

                    dtr["FactorySeriesID"] = this.intFactorySeriesID.Value;
                    if (dtr["BOMDoorStructNCodeID"] != DBNull.Value && dtr["BOMDoorStructNCodeID"].ToString().Trim() != "")
                    {
                        dtr["BOMDoorStructNCodeID"] = this.owner.BLLBDUpdateFormulaFromServer_OPM_GetBOMDoorStructNCodeID(e, this.intProductCategoryID.Value, Convert.ToInt64(dtr["BOMDoorStructNCodeID"]));
                    }
                    if (dtr["ChildItemNCodeID"] != DBNull.Value)
                    {
                        long intChildItemNCodeID;
                        long intChildItemNCodeID1;

                        intChildItemNCodeID = Convert.ToInt64(dtr["ChildItemNCodeID"]);
                        // The first translation seen for a server code wins in dicNCodeIDMap; a
                        // later row with the same server code is still translated but leaves the
                        // map as it is. A translation that comes back as DBNull is recorded as 0,
                        // e.g. server code 1234 resolving to DBNull gives the entry 1234 to 0.
                        dtr["ChildItemNCodeID"] = this.owner.BLLBDUpdateFormulaFromServer_OPM_GetProductCategorySelfCodedID(e, this.strStartNCode.Value, this.intProductCategoryID.Value, intChildItemNCodeID);
                        intChildItemNCodeID1 = Convert.ToInt64(dtr["ChildItemNCodeID"] == DBNull.Value ? 0 : dtr["ChildItemNCodeID"]);
                        if (!this.dicNCodeIDMap.ContainsKey(intChildItemNCodeID))
                        {
                            this.dicNCodeIDMap.Add(intChildItemNCodeID, intChildItemNCodeID1);
                        }
                    }
                    // Formula types are translated to a name only when the value is non-null,
                    // non-blank and not "0". The lookup uses the configured code-ID and
                    // formula-set-type names.
                    if (dtr["ChildItemFormulaType"] != DBNull.Value
                        && dtr["ChildItemFormulaType"].ToString().Trim() != ""
                        && dtr["ChildItemFormulaType"].ToString().Trim() != "0")
                    {
                        dtr["ChildItemFormulaType"] = this.owner.BLLBDUpdateFormulaFromServer_OPM_GetProductCategorySelfCodedName(e, this.intProductCategoryID.Value, this.strNCodeIDName.Value, this.strFormulaSetTypeName.Value, Convert.ToInt64(dtr["ChildItemFormulaType"]));
                    }

                    this.owner.BLLCommonServices_Do_UpdateRecord(e, dtr, "WPFactorySeriesBindDetail", false, "FactorySeriesBindDetailID", out intFactorySeriesBindDetailID);
                }
                #endregion

                #region 更新系列参数值
                // Series parameter values need no code translation: they are only re-parented to
                // the local series and saved.
                foreach (DataRow dtr in this.tdtFactorySeriesParmValue.Value.Rows)
                {
                    long intFactorySeriesParmValueID;

                    dtr["FactorySeriesID"] = this.intFactorySeriesID.Value;

                    this.owner.BLLCommonServices_Do_UpdateRecord(e, dtr, "WPFactorySeriesParmValue", false, "FactorySeriesParmValueID", out intFactorySeriesParmValueID);
                }
                #endregion

                #region 更新系列材料
                foreach (DataRow dtr in this.tdtFactorySeriesMaterial.Value.Rows)
                {
                    long intServerFactorySeriesMaterialID;
                    long intFactorySeriesMaterialID;
                    DataRow[] cacheRowStruct;
                    DataRow[] cacheRowDefaultStruct;
                    DataRow[] cacheRowParmValue;

                    // The server material key is read before the save so it can still match the
                    // child rows, which carry server keys until they are re-parented below.
                    intServerFactorySeriesMaterialID = Convert.ToInt64(dtr["FactorySeriesMaterialID"]);
                    // The filter is built from the numeric key, e.g. FactorySeriesMaterialID=17.
                    // All three lookups run before this material row is saved.
                    cacheRowStruct = this.tdtFactorySeriesStruct.Value.Select("FactorySeriesMaterialID=" + intServerFactorySeriesMaterialID);
                    cacheRowDefaultStruct = this.tdtFactorySeriesDefaultStruct.Value.Select("FactorySeriesMaterialID=" + intServerFactorySeriesMaterialID);
                    cacheRowParmValue = this.tdtFactoryMaterialParmValue.Value.Select("FactorySeriesMaterialID=" + intServerFactorySeriesMaterialID);

                    dtr["FactorySeriesID"] = this.intFactorySeriesID.Value;
                    if (dtr["ChildItemNCodeID"] != DBNull.Value)
                    {
                        long lngChildItemNCodeID;
                        long lngChildItemNCodeID1;

                        lngChildItemNCodeID = Convert.ToInt64(dtr["ChildItemNCodeID"]);
                        dtr["ChildItemNCodeID"] = this.owner.BLLBDUpdateFormulaFromServer_OPM_GetProductCategorySelfCodedID(e, this.strStartNCode.Value, this.intProductCategoryID.Value, lngChildItemNCodeID);
                        lngChildItemNCodeID1 = Convert.ToInt64(dtr["ChildItemNCodeID"] == DBNull.Value ? 0 : dtr["ChildItemNCodeID"]);
                        if (!this.dicNCodeIDMap.ContainsKey(lngChildItemNCodeID))
                        {
                            this.dicNCodeIDMap.Add(lngChildItemNCodeID, lngChildItemNCodeID1);
                        }
                    }

                    // A reported key of 0 counts as failure and throws, which ends the whole
                    // method. The same rule applies to structures, structure details, default
                    // structures and material parameter values, but not to the per-series tables.
                    this.owner.BLLCommonServices_Do_UpdateRecord(e, dtr, "WPFactorySeriesMaterial", false, "FactorySeriesMaterialID", out intFactorySeriesMaterialID);
                    if (intFactorySeriesMaterialID == 0)
                    {
                        throw new Exception("更新失败");
                    }

                    #region 更新系列结构
                    // Each structure found for the server material is saved under the local
                    // material key.
                    for (int i = 0; i < cacheRowStruct.Length; i++)
                    {
                        DataRow dtrWPFactorySeriesStruct = cacheRowStruct[i];
                        long intServerFactorySeriesStructID;
                        long intFactorySeriesStructID;
                        DataRow[] cacheRowStructDetail;

                        intServerFactorySeriesStructID = Convert.ToInt64(dtrWPFactorySeriesStruct["FactorySeriesStructID"]);
                        // The details are looked up by the server structure key before the
                        // structure row is changed or saved.
                        cacheRowStructDetail = this.tdtFactorySeriesStructDetail.Value.Select("FactorySeriesStructID=" + intServerFactorySeriesStructID);
                        // The structure takes the local material key only now, after its details
                        // have been gathered by server key.
                        dtrWPFactorySeriesStruct["FactorySeriesMaterialID"] = intFactorySeriesMaterialID;
                        this.owner.BLLCommonServices_Do_UpdateRecord(e, dtrWPFactorySeriesStruct, "WPFactorySeriesStruct", false, "FactorySeriesStructID", out intFactorySeriesStructID);
                        if (intFactorySeriesStructID == 0)
                        {
                            throw new Exception("更新失败");
                        }

                        #region 更新系列结构明细
                        for (int j = 0; j < cacheRowStructDetail.Length; j++)
                        {
                            DataRow dtr1 = cacheRowStructDetail[j];
                            long intFactorySeriesStructDetailID;

                            // Each detail is re-parented to the key just reported for its
                            // structure.
                            dtr1["FactorySeriesStructID"] = intFactorySeriesStructID;
                            // Here the structure code is translated without the DBNull or blank
                            // check used for bind detail and glass rows, so each detail row must
                            // carry a numeric value; Convert.ToInt64 throws on DBNull.
                            dtr1["BOMDoorStructNCodeID"] = this.owner.BLLBDUpdateFormulaFromServer_OPM_GetBOMDoorStructNCodeID(e, this.intProductCategoryID.Value, Convert.ToInt64(dtr1["BOMDoorStructNCodeID"]));
                            if (dtr1["ChildItemNCodeID"] != DBNull.Value)
                            {
                                long intNCodeID;
                                long intNCodeID1;

                                // Child-item codes follow the same first-seen rule for
                                // dicNCodeIDMap as bind detail and material rows.
                                intNCodeID = Convert.ToInt64(dtr1["ChildItemNCodeID"]);
                                dtr1["ChildItemNCodeID"] = this.owner.BLLBDUpdateFormulaFromServer_OPM_GetProductCategorySelfCodedID(e, this.strStartNCode.Value, this.intProductCategoryID.Value, intNCodeID);
                                intNCodeID1 = Convert.ToInt64(dtr1["ChildItemNCodeID"] == DBNull.Value ? 0 : dtr1["ChildItemNCodeID"]);
                                if (!this.dicNCodeIDMap.ContainsKey(intNCodeID))
                                {
                                    this.dicNCodeIDMap.Add(intNCodeID, intNCodeID1);
                                }
                            }
                            if (dtr1["ChildItemFormulaType"] != DBNull.Value
                                && dtr1["ChildItemFormulaType"].ToString().Trim() != ""
                                && dtr1["ChildItemFormulaType"].ToString().Trim() != "0")
                            {
                                dtr1["ChildItemFormulaType"] = this.owner.BLLBDUpdateFormulaFromServer_OPM_GetProductCategorySelfCodedName(e, this.intProductCategoryID.Value, this.strNCodeIDName.Value, this.strFormulaSetTypeName.Value, Convert.ToInt64(dtr1["ChildItemFormulaType"]));
                            }

                            this.owner.BLLCommonServices_Do_UpdateRecord(e, dtr1, "WPFactorySeriesStructDetail", false, "FactorySeriesStructDetailID", out intFactorySeriesStructDetailID);
                            if (intFactorySeriesStructDetailID == 0)
                            {
                                throw new Exception("更新失败");
                            }
                        }
                        #endregion
                    }
                    #endregion

                    #region 更新系列默认结构
                    // Default structures are tied to both the local material key and the local
                    // series key.
                    for (int i = 0; i < cacheRowDefaultStruct.Length; i++)
                    {
                        DataRow dtr1 = cacheRowDefaultStruct[i];
                        long intFactorySeriesDefaultStructID;

                        dtr1["FactorySeriesMaterialID"] = intFactorySeriesMaterialID;
                        dtr1["FactorySeriesID"] = this.intFactorySeriesID.Value;
                        this.owner.BLLCommonServices_Do_UpdateRecord(e, dtr1, "WPFactorySeriesDefaultStruct", false, "FactorySeriesDefaultStructID", out intFactorySeriesDefaultStructID);
                        if (intFactorySeriesDefaultStructID == 0)
                        {
                            throw new Exception("更新失败");
                        }
                    }
                    #endregion

                    #region 更新型材参数值
                    // Material parameter values hang off the material alone, so only the material
                    // key is replaced.
                    for (int i = 0; i < cacheRowParmValue.Length; i++)
                    {
                        DataRow dtr1 = cacheRowParmValue[i];
                        long intFactoryMaterialParmValueID;

                        dtr1["FactorySeriesMaterialID"] = intFactorySeriesMaterialID;
                        this.owner.BLLCommonServices_Do_UpdateRecord(e, dtr1, "WPFactoryMaterialParmValue", false, "FactoryMaterialParmValueID", out intFactoryMaterialParmValueID);
                        if (intFactoryMaterialParmValueID == 0)
                        {
                            throw new Exception("更新失败");
                        }
                    }
                    #endregion
                }
                #endregion

                #region 更新单位配置表
                // Unit config rows, like the forbidden-unit, forbidden-custom-unit and
                // special-unit rows after them, only get the local series ID before saving, and
                // their reported keys are not checked.
                foreach (DataRow dtr in this.tdtFactorySeriesUnitConfig.Value.Rows)
                {
                    long intFactorySeriesUnitConfigID;

                    dtr["FactorySeriesID"] = this.intFactorySeriesID.Value;

                    this.owner.BLLCommonServices_Do_UpdateRecord(e, dtr, "WPFactorySeriesUnitConfig", false, "FactorySeriesUnitConfigID", out intFactorySeriesUnitConfigID);
                }
                #endregion

                #region 更新系列禁用算件
                // Forbidden-unit rows: series ID only, no translation.
                foreach (DataRow dtr in this.tdtFactorySeriesForbidUnit.Value.Rows)
                {
                    long intFactorySeriesForbidUnitID;

                    dtr["FactorySeriesID"] = this.intFactorySeriesID.Value;

                    this.owner.BLLCommonServices_Do_UpdateRecord(e, dtr, "WPFactorySeriesForbidUnit", false, "FactorySeriesForbidUnitID", out intFactorySeriesForbidUnitID);
                }
                #endregion

                #region 更新系列禁用自定义项表
                // Forbidden custom-unit rows: series ID only, no translation.
                foreach (DataRow dtr in this.tdtFactorySeriesForbidCustomUnit.Value.Rows)
                {
                    long intFactorySeriesForbidCustomUnitID;

                    dtr["FactorySeriesID"] = this.intFactorySeriesID.Value;

                    this.owner.BLLCommonServices_Do_UpdateRecord(e, dtr, "WPFactorySeriesForbidCustomUnit", false, "FactorySeriesForbidCustomUnitID", out intFactorySeriesForbidCustomUnitID);
                }
                #endregion

                #region 更新系列特殊项算件明细表
                // Special-unit detail rows: series ID only, no translation.
                foreach (DataRow dtr in this.tdtFactorySeriesSpecialUnit.Value.Rows)
                {
                    long intFactorySeriesSpecialUnitID;

                    dtr["FactorySeriesID"] = this.intFactorySeriesID.Value;

                    this.owner.BLLCommonServices_Do_UpdateRecord(e, dtr, "WPFactorySeriesSpecialUnit", false, "FactorySeriesSpecialUnitID", out intFactorySeriesSpecialUnitID);
                }
                #endregion

                #region 更新玻璃公式
                // Glass formula rows translate the structure code when it is non-blank, the
                // child-item code and the formula type, as bind detail rows do. The map step,
                // however, goes through lstGlassChildItemNCodeID first.
                foreach (DataRow dtr in this.tdtFactoryGlassFormula.Value.Rows)
                {
                    long intFactoryGlassFormulaID;

                    if (dtr["BOMDoorStructNCodeID"] != DBNull.Value && dtr["BOMDoorStructNCodeID"].ToString().Trim() != "")
                    {
                        dtr["BOMDoorStructNCodeID"] = this.owner.BLLBDUpdateFormulaFromServer_OPM_GetBOMDoorStructNCodeID(e, this.intProductCategoryID.Value, Convert.ToInt64(dtr["BOMDoorStructNCodeID"]));
                    }
                    dtr["FactorySeriesID"] = this.intFactorySeriesID.Value;
                    if (dtr["ChildItemNCodeID"] != DBNull.Value)
                    {
                        long intChildItemNCodeID = Convert.ToInt64(dtr["ChildItemNCodeID"]);

                        // Each server child-item code is translated for every glass row, and is
                        // recorded in this list only the first time it appears. The list lives on
                        // the context, so it spans every glass row of this call.
                        dtr["ChildItemNCodeID"] = this.owner.BLLBDUpdateFormulaFromServer_OPM_GetProductCategorySelfCodedID(e, this.strStartNCode.Value, this.intProductCategoryID.Value, intChildItemNCodeID);
                        // A code already in the list skips the map step. On first sight the map
                        // still keeps any entry that an earlier table added for the same server
                        // code.
                        if (!this.lstGlassChildItemNCodeID.Contains(intChildItemNCodeID))
                        {
                            long intChildItemNCodeID1;

                            this.lstGlassChildItemNCodeID.Add(intChildItemNCodeID);
                            intChildItemNCodeID1 = Convert.ToInt64(dtr["ChildItemNCodeID"] == DBNull.Value ? 0 : dtr["ChildItemNCodeID"]);
                            if (!this.dicNCodeIDMap.ContainsKey(intChildItemNCodeID))
                            {
                                this.dicNCodeIDMap.Add(intChildItemNCodeID, intChildItemNCodeID1);
                            }
                        }
                    }
                    if (dtr["ChildItemFormulaType"] != DBNull.Value
                        && dtr["ChildItemFormulaType"].ToString().Trim() != ""
                        && dtr["ChildItemFormulaType"].ToString().Trim() != "0")
                    {
                        dtr["ChildItemFormulaType"] = this.owner.BLLBDUpdateFormulaFromServer_OPM_GetProductCategorySelfCodedName(e, this.intProductCategoryID.Value, this.strNCodeIDName.Value, this.strFormulaSetTypeName.Value, Convert.ToInt64(dtr["ChildItemFormulaType"]));
                    }

                    this.owner.BLLCommonServices_Do_UpdateRecord(e, dtr, "WPFactoryGlassFormula", false, "FactoryGlassFormulaID", out intFactoryGlassFormulaID);
                }
                #endregion

                // Runs last, after every table has added its server-to-local child-item codes to
                // dicNCodeIDMap, and hands that map together with objNCodeRelation to the relation
                // update.
                this.owner.BLLBDUpdateFormulaFromServer_OPM_UpdateNCodeRelation(e, this.objNCodeRelation, this.dicNCodeIDMap);
            }
        }
    }
}
