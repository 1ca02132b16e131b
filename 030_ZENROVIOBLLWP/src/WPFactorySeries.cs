/*
 * Builds readable change-log text for the factory-series settings screens by comparing submitted
 * values with what the database currently holds, and writes system-log and series-log records.
 * Each public method either packs its parameters into a one-row DataTable or takes tables from the
 * caller. It fetches the stored row or related rows through SBGetParmUpdataRecord or
 * GetRelateTable, then diffs them with GetParmUpdataRecord, GetRelateUpdataRecord or
 * GetParmUpdataRecordRelate, all of which format each changed field through GetUpdataRecord. Query
 * column lists, field metadata, constant texts and name tables are cached in static members shared
 * by all callers for the life of the process. Exceptions raised while building a log are caught
 * and written to the system log, and the text built so far is returned.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using System.Text;
using CYSAREX.Data.Contants;
using ZENROVIO.DALProfile;
using ZENROVIO.DBWork;
using ZENROVIO.IDALSBBase;
using ZENROVIO.IDALWP;
using CYSAREX.DWPUB.BLL;


namespace ZENROVIO.BLLWP
{
    ///<summary>
    ////table:WPFactorySeries
    ///</summary>
    public partial class WPFactorySeries
    {
        #region 成员变量
        /// <summary>
        /// WPFactorySeries  
        /// </summary>
        private static IDALWPFactorySeries dalWPFactorySeries;
        /// <summary>
        /// WPFactorySeriesMaterial  
        /// </summary>
        private static IDALWPFactorySeriesMaterial dalWPFactorySeriesMaterial;
        /// <summary>
        /// WPFactorySeriesStruct  
        /// </summary>
        private static IDALWPFactorySeriesStruct dalWPFactorySeriesStruct;
        /// <summary>
        /// WPFactoryMaterialParmValue  
        /// </summary>
        private static IDALWPFactoryMaterialParmValue dalWPFactoryMaterialParmValue;
        /// <summary>
        /// dalWPFactorySeriesStructDetail  
        /// </summary>
        private static IDALWPFactorySeriesStructDetail dalWPFactorySeriesStructDetail;
        /// <summary>
        /// 默认型材系列  
        /// </summary>
        private static IDALWPFactorySeriesDefaultStruct dalWPFactorySeriesDefaultStruct;
        /// <summary>
        /// WPFactorySeriesParmValue  
        /// </summary>
        private static IDALWPFactorySeriesParmValue dalWPFactorySeriesParmValue;
        /// <summary>
        /// WPFactorySeriesLog  
        /// </summary>
        private static IDALWPFactorySeriesLog dalWPFactorySeriesLog;
        /// <summary>
        ///  日志记录
        /// </summary>
        private static IDALSBSysLog dalSBSysLog;
        /// <summary>
        /// 模块名称
        /// </summary>
        private const string ModuleName = "技术中心_门窗基础资料_型材系列设置";
        /// <summary>
        /// 日志标题
        /// </summary>
        private const string LogTitleFormat = "技术中心_门窗基础资料_型材系列设置_型材系列[{0}]";
        /// <summary>
        /// 日志类型
        /// </summary>
        private const string OperateType = "操作";
        /// <summary>
        /// 表查询字段缓存
        /// </summary>
        private static Dictionary<string, string> dicFieldList;
        /// <summary>
        /// 字段描述、数据类型、控件类型缓存
        /// </summary>
        private static Dictionary<string, string[]> dicFieldInfo;
        /// <summary>
        /// 字段常量值缓存
        /// </summary>
        private static Dictionary<string, Dictionary<string, string>> dicConstValue;
        /// <summary>
        /// 材料参数缓存
        /// </summary>
        private static DataTable dtMaterialParm;
        /// <summary>
        /// 常量参数缓存
        /// </summary>
        private static DataTable dtConstParm;
        /// <summary>
        /// 配件单元缓存
        /// </summary>
        private static DataTable dtUnitProgram;
        #endregion
        #region 构造方法
        /// <summary>
        /// 静态构造方法
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static WPFactorySeries()
        {
            // The three dictionaries start empty and fill lazily. dicFieldList holds one SELECT
            // column list per table name or FROM text. dicFieldInfo holds caption, data type and
            // control type per field code. dicConstValue holds a value-to-text map per field.
            // Nothing in this class removes entries, so the first value stored under a key is
            // reused by every later call.
            dicFieldList = new Dictionary<string, string>(0);
            dicFieldInfo = new Dictionary<string, string[]>(0);
            dicConstValue = new Dictionary<string, Dictionary<string, string>>(0);
            // The system-log writer is used by every catch block and by the AddLog, EditLog and
            // DeleteLog methods, so it must exist before any public method runs, which the static
            // constructor guarantees.
            dalSBSysLog = ZENROVIO.DALFactorySBBase.DataOpeartion.CreateSBSysLog();
            // dalWPFactorySeries reads the stored series row in WPFactorySeries_StatusLog and
            // writes the new version number in UpdateVersion.
            dalWPFactorySeries = ZENROVIO.DALFactoryWP.DataOpeartion.CreateWPFactorySeries();
            dalWPFactorySeriesMaterial = ZENROVIO.DALFactoryWP.DataOpeartion.CreateWPFactorySeriesMaterial();
            dalWPFactorySeriesStruct = ZENROVIO.DALFactoryWP.DataOpeartion.CreateWPFactorySeriesStruct();
            dalWPFactoryMaterialParmValue = ZENROVIO.DALFactoryWP.DataOpeartion.CreateWPFactoryMaterialParmValue();
            dalWPFactorySeriesStructDetail = ZENROVIO.DALFactoryWP.DataOpeartion.CreateWPFactorySeriesStructDetail();
            dalWPFactorySeriesDefaultStruct = ZENROVIO.DALFactoryWP.DataOpeartion.CreateWPFactorySeriesDefaultStruct();
            // Read by GetWPFactorySeriesParmValueLog to decide between an add message and a change
            // message for a non-profile parameter.
            dalWPFactorySeriesParmValue = ZENROVIO.DALFactoryWP.DataOpeartion.CreateWPFactorySeriesParmValue();
            // Receives the per-series log record that WPFactorySeries_StatusLog and
            // WPFactorySeries_InsertVersionLog write after bumping the version.
            dalWPFactorySeriesLog = ZENROVIO.DALFactoryWP.DataOpeartion.CreateWPFactorySeriesLog();
        }
        /// <summary>
        /// 默认构造方法
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public WPFactorySeries()
        {
            InitializeInstance(this);
        }
        #endregion
        #region 方法
        /// <summary>
        /// 型材参数设置修改日志
        /// </summary>
        /// <returns>返回操作结果信息</returns>  
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string AddMaterial(
                DALExecuteArgs e,
                t_BigID v_SysLogID,
                out bool isSucess,
                t_BigID FactorySeriesMaterialID,
                t_BigID FactorySeriesID,
                t_BigID MaterialParmID,
                t_Formula EffectFormula,
                t_BigID ChildItemNCodeID,
                t_nDesc SeriesMaterialName,
                t_Image SeriesParmSimb1,
                t_Table dtMaterialParmValue,
                t_Table dtMaterialStruct,
                t_Bool ComboIsContainFrame,
                t_Float ComboWidth,
                t_Float ComboAngle,
                t_Float ComboOuterWidth,
                t_Float ComboInnerWidth,
                t_Float ComboOuterActWidth,
                t_Float ComboOuterFixWidth,
                t_Float ComboInnerActWidth,
                t_Float ComboInnerFixWidth,
                t_Float ComboActEnterLength,
                t_Float ComboFixEnterLength,
                t_Status MaterialColorType,
                t_nDesc FixedColor,
                t_nDesc InnerMaterial,
                t_nDesc OuterMaterial,
                t_Status PressInstallType,
                t_Status SlidingStileStaffType,
                t_Qty SlidingStileStaffToFixedLen,
                t_Qty SlidingStileStaffToActLen,
                t_Bool IsVisibleSeriesMaterialName,
                t_ID DetailIndex,
                t_Bool IsVisibleStileResult)
        {
            // isSucess is overwritten by GetParmUpdataRecord and ends true only when
            // FactorySeriesMaterialID is null, which marks a new material. In that case the
            // related-table sections are skipped and the returned text is empty. If an exception
            // occurs, isSucess keeps its last value and the partial text in sb is still returned.
            isSucess = false;
            StringBuilder sb = new StringBuilder();
            try
            {
                //第一步,字段赋值
                DataTable dt = new DataTable();
                // Column order must match the ItemArray below, because ItemArray assigns by
                // position. Column names must also be real columns of WPFactorySeriesMaterial,
                // because SBGetParmUpdataRecord builds its SELECT list from them. FactorySeriesID,
                // MaterialParmID and SeriesParmSimb1 are not columns here, so they take no part in
                // the diff.
                dt.Columns.Add("FactorySeriesMaterialID", typeof(Int64));
                dt.Columns.Add("EffectFormula", typeof(string));
                dt.Columns.Add("ChildItemNCodeID", typeof(Int64));
                dt.Columns.Add("SeriesMaterialName", typeof(string));
                // Values are later compared as trimmed ToString text on both sides, so the .NET
                // type chosen for each column decides the text form that is matched against the
                // stored value.
                dt.Columns.Add("ComboIsContainFrame", typeof(Int16));
                dt.Columns.Add("ComboWidth", typeof(decimal));
                dt.Columns.Add("ComboAngle", typeof(decimal));
                dt.Columns.Add("ComboOuterWidth", typeof(decimal));
                dt.Columns.Add("ComboInnerWidth", typeof(decimal));
                dt.Columns.Add("ComboOuterActWidth", typeof(decimal));
                dt.Columns.Add("ComboOuterFixWidth", typeof(decimal));
                dt.Columns.Add("ComboInnerActWidth", typeof(decimal));
                dt.Columns.Add("ComboInnerFixWidth", typeof(decimal));
                dt.Columns.Add("ComboActEnterLength", typeof(decimal));
                dt.Columns.Add("ComboFixEnterLength", typeof(decimal));
                dt.Columns.Add("MaterialColorType", typeof(Int16));
                dt.Columns.Add("FixedColor", typeof(string));
                dt.Columns.Add("InnerMaterial", typeof(string));
                dt.Columns.Add("OuterMaterial", typeof(string));
                dt.Columns.Add("PressInstallType", typeof(Int16));
                dt.Columns.Add("SlidingStileStaffType", typeof(Int16));
                dt.Columns.Add("SlidingStileStaffToFixedLen", typeof(decimal));
                dt.Columns.Add("SlidingStileStaffToActLen", typeof(decimal));
                dt.Columns.Add("IsVisibleSeriesMaterialName", typeof(Int16));
                dt.Columns.Add("DetailIndex", typeof(Int32));
                dt.Columns.Add("IsVisibleStileResult", typeof(bool));
                // The row is added to dt before its values are set because SBGetParmUpdataRecord
                // may append a blank "original" row to this same table, which gives the old row
                // exactly the same schema.
                DataRow row = dt.NewRow();
                dt.Rows.Add(row);
                // Each null wrapper value becomes DBNull, whose ToString is empty, so an unset
                // parameter compares equal to a NULL in the database and produces no log entry.
                row.ItemArray = new object[] {
                                                    FactorySeriesMaterialID.Value.HasValue ? (object)FactorySeriesMaterialID.Value : DBNull.Value,
                                                    EffectFormula.Value != null ? (object)EffectFormula.Value : DBNull.Value,
                                                    ChildItemNCodeID.Value.HasValue ? (object)ChildItemNCodeID.Value : DBNull.Value,
                                                    SeriesMaterialName.Value != null ? (object)SeriesMaterialName.Value : DBNull.Value,
                                                    ComboIsContainFrame.Value.HasValue ? (object)ComboIsContainFrame.Value : DBNull.Value,
                                                    ComboWidth.Value.HasValue ? (object)ComboWidth.Value : DBNull.Value,
                                                    ComboAngle.Value.HasValue ? (object)ComboAngle.Value : DBNull.Value,
                                                    ComboOuterWidth.Value.HasValue ? (object)ComboOuterWidth.Value : DBNull.Value,
                                                    ComboInnerWidth.Value.HasValue ? (object)ComboInnerWidth.Value : DBNull.Value,
                                                    ComboOuterActWidth.Value.HasValue ? (object)ComboOuterActWidth.Value : DBNull.Value,
                                                    ComboOuterFixWidth.Value.HasValue ? (object)ComboOuterFixWidth.Value : DBNull.Value,
                                                    ComboInnerActWidth.Value.HasValue ? (object)ComboInnerActWidth.Value : DBNull.Value,
                                                    ComboInnerFixWidth.Value.HasValue ? (object)ComboInnerFixWidth.Value : DBNull.Value,
                                                    ComboActEnterLength.Value.HasValue ? (object)ComboActEnterLength.Value : DBNull.Value,
                                                    ComboFixEnterLength.Value.HasValue ? (object)ComboFixEnterLength.Value : DBNull.Value,
                                                    MaterialColorType.Value.HasValue ? (object)MaterialColorType.Value : DBNull.Value,
                                                    FixedColor.Value != null ? (object)FixedColor.Value : DBNull.Value,
                                                    InnerMaterial.Value != null ? (object)InnerMaterial.Value : DBNull.Value,
                                                    OuterMaterial.Value != null ? (object)OuterMaterial.Value : DBNull.Value,
                                                    PressInstallType.Value.HasValue ? (object)PressInstallType.Value : DBNull.Value,
                                                    SlidingStileStaffType.Value.HasValue ? (object)SlidingStileStaffType.Value : DBNull.Value,
                                                    SlidingStileStaffToFixedLen.Value.HasValue ? (object)SlidingStileStaffToFixedLen.Value : DBNull.Value,
                                                    SlidingStileStaffToActLen.Value.HasValue ? (object)SlidingStileStaffToActLen.Value : DBNull.Value,
                                                    IsVisibleSeriesMaterialName.Value.HasValue ? (object)IsVisibleSeriesMaterialName.Value : DBNull.Value,
                                                    DetailIndex.Value.HasValue ? (object)DetailIndex.Value : DBNull.Value,
                                                    IsVisibleStileResult.Value.HasValue ? (object)IsVisibleStileResult.Value : DBNull.Value
                                                };


                //初始化比对的字段
                Dictionary<string, string> compareDesc = new Dictionary<string, string>(0);
                // compareDesc overrides the caption that GetChildParmUpdataRecord reads from
                // WPFAuCode. compareFields and compareControlType are parallel lists, so entry i
                // of one pairs with entry i of the other. Here ChildItemNCodeID pairs with code
                // class 3, so a change to that ID is logged as code text instead of raw numbers.
                List<string> compareFields = new List<string>(0);
                List<int> compareControlType = new List<int>(0);
                compareDesc.Add("ChildItemNCodeID", "编码");
                compareFields.Add("ChildItemNCodeID");
                compareControlType.Add(3);

                // The table name is both the query target and the key of the cached column list.
                // The key column is used in the WHERE clause and is excluded from the field
                // comparison.
                string GetTableName = "WPFactorySeriesMaterial";
                string primaryFieldName = "FactorySeriesMaterialID";
                // Passing an empty key when the ID is null makes SBGetParmUpdataRecord skip the
                // query and return a blank row. GetParmUpdataRecord then treats the whole call as
                // an add.
                DataRow original = SBGetParmUpdataRecord(e, GetTableName, primaryFieldName, FactorySeriesMaterialID.Value.HasValue ? FactorySeriesMaterialID.Value.ToString() : string.Empty, row);
                // AcceptChanges marks the submitted row and any blank row appended to dt as
                // Unchanged. The diff reads current values only, so this does not alter the
                // comparison.
                dt.AcceptChanges();
                //编辑生成修改日志
                sb.Append(GetParmUpdataRecord(e, row, original, primaryFieldName, compareDesc, compareFields, compareControlType, out isSucess));

                #region 添加应用于日志记录（记录关联表中修改的记录）
                // Related tables are compared only when isSucess stayed false, which is the case
                // for an edit of an existing material.
                if (!isSucess)
                {
                    #region 型材截面参数
                    string logStr;

                    //初始化关联字段
                    List<string> relateFields = new List<string>(0);
                    // These two names form the SELECT list for WPFactoryMaterialParmValue. Because
                    // GetRelateTable caches the list per table name, the first list used for a
                    // table stays in force for the process even if a later call passes a different
                    // one.
                    relateFields.Add("MaterialParmID");
                    relateFields.Add("SeriesParmValue");

                    DataTable dtNew13 = dtMaterialParmValue.Value;
                    // The old rows are keyed by the material ID. A null ID would give empty text
                    // and a null table, but this branch runs only for edits, where the ID is set.
                    DataTable dtOld13 = GetRelateTable(e, "WPFactoryMaterialParmValue", "FactorySeriesMaterialID", FactorySeriesMaterialID.Value.ToString(), relateFields);

                    List<string> fields = new List<string>(0);
                    fields.Add("SeriesParmValue");
                    // Rows are paired on MaterialParmID and only SeriesParmValue is compared. The
                    // section is appended, on a new line, only when the comparison produced text.
                    logStr = GetRelateUpdataRecord(e, "WPFactoryMaterialParmValue", dtNew13, dtOld13, "MaterialParmID", fields);
                    if (!string.IsNullOrWhiteSpace(logStr))
                    {
                        sb.AppendLine();
                        sb.Append("型材截面参数{" + logStr + "}");
                    }
                    #endregion

                    #region 应用于
                    relateFields.Clear();
                    // The w and s prefixes are required because the FROM text joins
                    // WPFactorySeriesStruct as w with WPMaterialStruct as s. The result columns
                    // carry plain names, so later code reads MaterialStructID and
                    // BOMDoorStructType without prefixes.
                    relateFields.Add("w.MaterialStructID");
                    relateFields.Add("w.IsEffect");
                    relateFields.Add("w.DeviationQty");
                    relateFields.Add("w.IsRemoveSelf");
                    relateFields.Add("s.BOMDoorStructType");

                    DataTable dtNew14 = dtMaterialStruct.Value;
                    // The whole joined FROM text becomes the cache key in dicFieldList, separate
                    // from any entry for the plain WPFactorySeriesStruct name.
                    DataTable dtOld14 = GetRelateTable(e, @"dbo.WPFactorySeriesStruct w
        inner join dbo.WPMaterialStruct s
            on w.MaterialStructID = s.MaterialStructID", "w.FactorySeriesMaterialID", FactorySeriesMaterialID.Value.ToString(), relateFields);

                    fields.Clear();
                    fields.Add("IsEffect");
                    fields.Add("DeviationQty");
                    fields.Add("IsRemoveSelf");
                    // Rows are paired on MaterialStructID. BOMDoorStructType is not compared; it
                    // is fetched so GetRelateRowName can pass it to GetMaterialStructName when
                    // naming a row.
                    logStr = GetRelateUpdataRecord(e, "WPFactorySeriesStruct", dtNew14, dtOld14, "MaterialStructID", fields);
                    if (!string.IsNullOrWhiteSpace(logStr))
                    {
                        sb.AppendLine();
                        sb.Append("应用到的结构描述{" + logStr + "}");
                    }
                    #endregion

                    #region 下级型材
                    //初始化关联字段
                    relateFields.Clear();
                    // The star selects every column of WPFactorySeriesStructDetail. Only the
                    // fields listed next are compared, and only columns present in both the old
                    // and the new detail table take part.
                    relateFields.Add("*");

                    fields.Clear();
                    fields.Add("BOMDoorStructNCodeID");
                    fields.Add("ChildItemNCodeID");
                    fields.Add("ItemAttrib1Formula");
                    fields.Add("ItemAttrib2Formula");
                    fields.Add("ItemAttrib3Formula");
                    fields.Add("ItemAttrib4Formula");
                    fields.Add("ItemAttrib5Formula");
                    fields.Add("ItemAttrib6Formula");
                    fields.Add("ChildItemQtyFormula");
                    fields.Add("ChildItemSndQtyFormula");
                    fields.Add("DoorIncisionFormula");
                    fields.Add("Description");
                    fields.Add("DetailIndex");
                    fields.Add("IsNotGenToChild");
                    fields.Add("InStallDirection");
                    fields.Add("DetailColorType");
                    fields.Add("IsRelateProductionTask");

                    StringBuilder strDetail = new StringBuilder();
                    // Sub-profile details are examined only when the submitted struct table
                    // carries a dtDetail column holding one nested DataTable per struct row. Rows
                    // without a nested table, or without a FactorySeriesStructID because they are
                    // not yet saved, are skipped.
                    if (dtNew14 != null && dtNew14.Columns.Contains("dtDetail"))
                    {
                        foreach (DataRow item in dtNew14.Rows)
                        {
                            if (item["dtDetail"] == DBNull.Value)
                            {
                                continue;
                            }
                            if (item["FactorySeriesStructID"] == DBNull.Value)
                            {
                                continue;
                            }
                            // The struct ID is the key used to load that struct's stored detail
                            // rows.
                            Int64 FactorySeriesStructID = Convert.ToInt64(item["FactorySeriesStructID"]);
                            DataTable dtNew35 = item["dtDetail"] as DataTable;//变化之后的表
                            DataTable dtOld35 = GetRelateTable(e, "WPFactorySeriesStructDetail", "FactorySeriesStructID", FactorySeriesStructID.ToString(), relateFields);//变化之前的表
                            // A display name for the struct row is placed in front of each detail
                            // summary so that a reader can tell which sub-profile changed.
                            string PartsNameOld = GetRelateRowName(e, "WPFactorySeriesStruct", item, "MaterialStructID");
                            // GetParmUpdataRecordRelate reports counts of added, changed and
                            // deleted detail rows instead of field values. Rows are paired on
                            // FactorySeriesStructDetailID.
                            logStr = GetParmUpdataRecordRelate(e, "WPFactorySeriesStructDetail", dtNew35, dtOld35,
                                    "FactorySeriesStructDetailID", fields);
                            if (!string.IsNullOrWhiteSpace(logStr))
                            {
                                strDetail.AppendFormat("{0}_{1} ", PartsNameOld, logStr); //写明是哪个下级型材修改日志
                            }
                        }
                        if (strDetail.Length > 0)
                        {
                            sb.AppendLine();
                            sb.Append("下级型材{" + strDetail + "}");
                        }
                    }
                    #endregion
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Any exception is written to the system log as an error tagged with the series
                // and material IDs, with empty text for an ID that is null. The method still
                // returns whatever text was built before the failure.
                dalSBSysLog.SBSysLog_Insert(e, v_SysLogID, new t_nUser(e.LoginName), new t_Desc(ModuleName), new t_Desc("错误"), new t_nDesc("技术中心_门窗基础资料_型材系列设置_记录日志"), new t_nText(ex.Message), new t_nDesc(string.Format("型材系列[{0}]_型材参数设置[{1}]", !FactorySeriesID.Value.HasValue ? string.Empty : FactorySeriesID.Value.ToString(), !FactorySeriesMaterialID.Value.HasValue ? string.Empty : FactorySeriesMaterialID.Value.ToString())));
            }
            return sb.ToString();
        }

        /// <summary>
        /// 获取型材材料名称
        /// </summary>
        /// <returns>返回型材材料名称</returns>  
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetSeriesMaterialName(DALExecuteArgs e, t_BigID FactorySeriesMaterialID)
        {
            // Uses a parameterised query, unlike the diff helpers below, which place key values
            // directly into the SQL text.
            string selectSql = @"
select  SeriesMaterialName
from    dbo.WPFactorySeriesMaterial
where   FactorySeriesMaterialID = @FactorySeriesMaterialID
";
            TSDbParameterCollection p1 = new TSDbParameterCollection();
            p1.Add(new TSDbParameter("FactorySeriesMaterialID", FactorySeriesMaterialID));
            DataTable dtPage = ExecuteQuery(e, selectSql, p1);
            if (dtPage != null && dtPage.Rows.Count > 0)
            {
                // Only the first row is used, and trailing spaces are trimmed as everywhere else
                // in this class where stored text is shown or compared.
                return dtPage.Rows[0]["SeriesMaterialName"].ToString().TrimEnd();
            }

            // An empty string means that no material with this ID exists, or that the query
            // returned no table.
            return string.Empty;
        }

        /// <summary>
        /// 非型材参数修改日志
        /// </summary>
        /// <returns>返回操作结果信息</returns>  
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetWPFactorySeriesParmValueLog(DALExecuteArgs e, t_BigID v_SysLogID, out bool isSucess, t_BigID v_FactorySeriesID, t_Formula v_SeriesParmValue, t_BigID v_MaterialParmID)
        {
            string msg = string.Empty;
            isSucess = false;
            try
            {
                // The stored value for this series and parameter is read. No row means the
                // parameter is being added now.
                DataTable dtOld = dalWPFactorySeriesParmValue.WPFactorySeriesParmValue_GetFew(e, v_FactorySeriesID, v_MaterialParmID);
                if (dtOld == null || dtOld.Rows.Count == 0)
                {
                    //添加时
                    isSucess = true;
                    // For an add, isSucess is set to true and the message names the constant
                    // parameter through GetConstParmName, which falls back to the raw ID when no
                    // name is found.
                    msg = string.Format("添加参数[{0}]", GetConstParmName(e, v_MaterialParmID.Value.HasValue ? v_MaterialParmID.Value.ToString() : string.Empty));
                }
                else
                {
                    string fieldName = "SeriesParmValue";
                    string fieldCaption, dataType, ctlType;
                    // The caption and data type of SeriesParmValue come from the WPFAuCode cache.
                    // If the type is one of the numeric ones, GetUpdataRecord drops values that
                    // are equal as numbers, so stored "1.50" against submitted "1.5" yields no
                    // message.
                    GetChildParmUpdataRecord(e, fieldName, out fieldCaption, out dataType, out ctlType);
                    string logStr = GetUpdataRecord(e, fieldName, fieldCaption, dataType, ctlType,
                        string.IsNullOrWhiteSpace(v_SeriesParmValue.Value) ? string.Empty : v_SeriesParmValue.Value.TrimEnd(),
                        dtOld.Rows[0]["SeriesParmValue"].ToString().TrimEnd(), null);
                    // Empty text from GetUpdataRecord means that there was no effective change,
                    // and the method then returns an empty message.
                    if (!string.IsNullOrWhiteSpace(logStr))
                    {
                        msg = string.Format("修改参数[{0}]:{1}", GetConstParmName(e, v_MaterialParmID.Value.HasValue ? v_MaterialParmID.Value.ToString() : string.Empty), logStr);
                    }
                    else
                    {
                        msg = string.Empty;
                    }
                }
            }
            catch (System.Exception ex)
            {
                // On failure the error is logged with the series ID and an empty message is
                // returned. isSucess keeps any value it was given before the exception.
                dalSBSysLog.SBSysLog_Insert(e, v_SysLogID, new t_nUser(e.LoginName), new t_Desc(ModuleName), new t_Desc("错误"), new t_nDesc("技术中心_门窗基础资料_型材系列设置_记录日志"), new t_nText(ex.Message), new t_nDesc(string.Format("型材系列[{0}]_非型材参数设置", v_FactorySeriesID.Value.HasValue ? v_FactorySeriesID.Value.ToString() : string.Empty)));
                msg = string.Empty;
            }

            return msg;
        }

        /// <summary>
        /// 生产设置、框型搭接方式、可选单元设置修改日志
        /// </summary>
        /// <returns>返回各设置的修改日志</returns>      
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Dictionary<string, string> WPFactorySeries_Save(
                            DALExecuteArgs e,
                            t_BigID v_SysLogID,
                            t_BigID FactorySeriesID,
                            t_Status DivideLengthStyle,
                            t_Status FixedPressType,
                            t_Status ActivityPressType,
                            t_Status ScreenPressType,
                            t_Bool IsFixedPressDouble,
                            t_Qty UnitProgramSAddValue,
                            t_Qty UnitProgramLAddValue,
                            t_Qty UnitProgramXAddValue,
                            t_Qty v_Qty4,
                            t_Qty v_Qty5,
                            t_Status PushGrooveUpConnectType,
                            t_Status PushGrooveDownConnectType,
                            t_Bool IsPullContainScreen,
                            t_Bool IsForbidSingledUnion,
                            t_Status FixedConvertType,
                            t_Status ActivityConvertType,
                            t_Status LockMarkType,
                            t_Formula v_Formula1,
                            t_Formula v_Formula2,
                            t_Image UnitPic,
                            t_Bool IsUseDoubleGlass,
                            t_Bool IsUseSingleGlass,
                            t_Bool IsMergeDoubleGlass,
                            t_Bool IsUseGlassSet,
                            t_Bool IsDrawCleanerValue,
                            t_Status FanGlassConnectType,
                            t_Status FanScreenConnectType,
                            t_Status GlassStruL2SRule,
                            t_Status GlassStruL2XRule,
                            t_Status DefaultDetailColor,
                            t_Table dtUnitProgramConfig,
                            t_Table dtUnitConfig,
                            t_Bool IsVisibleInput,
                            t_Bool IsUseSingleUnit,
                            t_Status MinPressStripType,
                            t_Status UnitProgramIDSet,
                            t_BigID DefaultGlassNCodeID,
                            t_Status DefaultGlassInstallType,
                            t_Status WPDoubleGlassType,
                            t_Status DrawViewType,
                            t_Bool IsContainLayer,
                            t_Status PlatePressType,
                            t_Status TrackConnectType,
                            t_nDesc UnitProgramMark,
                            t_Status PhotonucleationSizeCompute,
                            t_Status DisplayGroupGauge,
                            t_Status AgainstCalConvert,
                            t_Float LockToWallDefault,
                            t_Status WPDoubleColorType,
                            t_Status GauzeDefaultType,
                            t_Table dtForbidUnit,
                            t_Status DivideStyle,
                            t_Bool IsUseConnecter,
                            t_nText PutModeForbid,
                            t_Status WPDefaultFiller
            )
        {
            // The result maps a section name to its log text. A section key is added only when
            // that section produced text, and each key is added at most once, so Dictionary.Add
            // cannot meet a duplicate key here.
            bool bol = false;
            Dictionary<string, string> dicRet = new Dictionary<string, string>(0);
            try
            {
                #region 添加应用于日志记录（记录关联表中修改的记录）

                #region 生产设置
                DataTable dt0 = new DataTable();
                // Column names must exist in WPFactorySeries, because SBGetParmUpdataRecord reads
                // the production-settings view from that table. Parameters without a column here,
                // such as DivideLengthStyle or the unit add values, never appear in this log.
                dt0.Columns.Add("FactorySeriesID", typeof(Int64));
                dt0.Columns.Add("FanGlassConnectType", typeof(Int16));
                dt0.Columns.Add("FanScreenConnectType", typeof(Int16));
                dt0.Columns.Add("IsFixedPressDouble", typeof(Int16));
                dt0.Columns.Add("ActivityPressType", typeof(Int16));
                dt0.Columns.Add("ScreenPressType", typeof(Int16));
                dt0.Columns.Add("FixedPressType", typeof(Int16));
                dt0.Columns.Add("PlatePressType", typeof(Int16));
                dt0.Columns.Add("TrackConnectType", typeof(Int16));
                dt0.Columns.Add("FixedConvertType", typeof(Int16));
                dt0.Columns.Add("ActivityConvertType", typeof(Int16));
                dt0.Columns.Add("PushGrooveUpConnectType", typeof(Int16));
                dt0.Columns.Add("PushGrooveDownConnectType", typeof(Int16));
                dt0.Columns.Add("WPDoubleGlassType", typeof(Int16));
                dt0.Columns.Add("DefaultGlassNCodeID", typeof(Int64));
                dt0.Columns.Add("DefaultGlassInstallType", typeof(Int16));
                dt0.Columns.Add("IsPullContainScreen", typeof(Int16));
                dt0.Columns.Add("DrawViewType", typeof(Int16));
                dt0.Columns.Add("LockMarkType", typeof(Int16));
                dt0.Columns.Add("IsDrawCleanerValue", typeof(Int16));
                dt0.Columns.Add("IsContainLayer", typeof(Int16)); 
                dt0.Columns.Add("PhotonucleationSizeCompute", typeof(Int16));
                dt0.Columns.Add("DisplayGroupGauge", typeof(Int16));
                dt0.Columns.Add("AgainstCalConvert", typeof(Int16));
                dt0.Columns.Add("LockToWallDefault", typeof(Single));
                dt0.Columns.Add("WPDoubleColorType", typeof(Int16));
                dt0.Columns.Add("GauzeDefaultType", typeof(Int16));
                dt0.Columns.Add("DivideStyle", typeof(Int16));
                dt0.Columns.Add("IsUseConnecter", typeof(Int32));
                dt0.Columns.Add("PutModeForbid", typeof(string));
                dt0.Columns.Add("WPDefaultFiller", typeof(Int32));

                // The row joins dt0 before its values are set, so a blank original row can be
                // created in the same table when no stored row exists.
                DataRow row = dt0.NewRow();
                dt0.Rows.Add(row);
                // Values are assigned by position and must follow the column order above. Null
                // wrapper values become DBNull, which compares as empty text.
                row.ItemArray = new object[] {
                                                FactorySeriesID.Value.HasValue ? (object)FactorySeriesID.Value : DBNull.Value,
                                                FanGlassConnectType.Value.HasValue ? (object)FanGlassConnectType.Value : DBNull.Value,
                                                FanScreenConnectType.Value.HasValue ? (object)FanScreenConnectType.Value : DBNull.Value,
                                                 IsFixedPressDouble.Value.HasValue ? (object)IsFixedPressDouble.Value : DBNull.Value,
                                                 ActivityPressType.Value.HasValue ? (object)ActivityPressType.Value : DBNull.Value,
                                                 ScreenPressType.Value.HasValue ? (object)ScreenPressType.Value : DBNull.Value,
                                                 FixedPressType.Value.HasValue ? (object)FixedPressType.Value : DBNull.Value,
                                                 PlatePressType.Value.HasValue ? (object)PlatePressType.Value : DBNull.Value,
                                                 TrackConnectType.Value.HasValue ? (object)TrackConnectType.Value : DBNull.Value,
                                                 FixedConvertType.Value.HasValue ? (object)FixedConvertType.Value : DBNull.Value,
                                                 ActivityConvertType.Value.HasValue ? (object)ActivityConvertType.Value : DBNull.Value,
                                                 PushGrooveUpConnectType.Value.HasValue ? (object)PushGrooveUpConnectType.Value : DBNull.Value,
                                                 PushGrooveDownConnectType.Value.HasValue ? (object)PushGrooveDownConnectType.Value : DBNull.Value,
                                                 WPDoubleGlassType.Value.HasValue ? (object)WPDoubleGlassType.Value : DBNull.Value,
                                                 DefaultGlassNCodeID.Value.HasValue ? (object)DefaultGlassNCodeID.Value : DBNull.Value,
                                                 DefaultGlassInstallType.Value.HasValue ? (object)DefaultGlassInstallType.Value : DBNull.Value,
                                                 IsPullContainScreen.Value.HasValue ? (object)IsPullContainScreen.Value : DBNull.Value,
                                                 DrawViewType.Value.HasValue ? (object)DrawViewType.Value : DBNull.Value,
                                                 LockMarkType.Value.HasValue ? (object)LockMarkType.Value : DBNull.Value,
                                                 IsDrawCleanerValue.Value.HasValue ? (object)IsDrawCleanerValue.Value : DBNull.Value,
                                                 IsContainLayer.Value.HasValue ? (object)IsContainLayer.Value : DBNull.Value,
                                                 PhotonucleationSizeCompute.Value.HasValue ? (object)PhotonucleationSizeCompute.Value : DBNull.Value,
                                                 DisplayGroupGauge.Value.HasValue ? (object)DisplayGroupGauge.Value : DBNull.Value,
                                                 AgainstCalConvert.Value.HasValue ? (object)AgainstCalConvert.Value : DBNull.Value,
                                                 LockToWallDefault.Value.HasValue ? (object)LockToWallDefault.Value : DBNull.Value,
                                                 WPDoubleColorType.Value.HasValue ? (object)WPDoubleColorType.Value : DBNull.Value,
                                                 GauzeDefaultType.Value.HasValue ? (object)GauzeDefaultType.Value : DBNull.Value,
                                                 DivideStyle.Value.HasValue ? (object)DivideStyle.Value : DBNull.Value,
                                                 IsUseConnecter.Value.HasValue?(object)IsUseConnecter.Value:DBNull.Value,
                                                PutModeForbid.Value!=null?(object)PutModeForbid.Value:DBNull.Value,//String
                                                WPDefaultFiller.Value.HasValue?(object)WPDefaultFiller.Value:DBNull.Value
                                              };

                //初始化比对的字段
                Dictionary<string, string> compareDesc0 = new Dictionary<string, string>(0);
                // The caption override and the code lookup are independent lists. IsContainLayer
                // only gets a new caption, while DefaultGlassNCodeID is paired with code class 3
                // so that a changed glass is logged as code text.
                List<string> compareFields0 = new List<string>(0);
                List<int> compareControlType0 = new List<int>(0);
                compareDesc0.Add("IsContainLayer", "玻璃是否默认带百叶");
                compareFields0.Add("DefaultGlassNCodeID");
                compareControlType0.Add(3);

                // This view name keeps its own column-list cache entry apart from the other views
                // on WPFactorySeries, while the query itself still reads WPFactorySeries.
                string GetTableName0 = "WPFactorySeries_ProduceSetting";
                string primaryFieldName0 = "FactorySeriesID";
                DataRow original0 = SBGetParmUpdataRecord(e, GetTableName0, primaryFieldName0, FactorySeriesID.Value.HasValue ? FactorySeriesID.Value.ToString() : string.Empty, row);
                dt0.AcceptChanges();
                // If FactorySeriesID is null the row counts as new, so no production-settings text
                // is produced.
                string logStr0 = GetParmUpdataRecord(e, row, original0, primaryFieldName0, compareDesc0, compareFields0, compareControlType0, out bol);

                if (!string.IsNullOrWhiteSpace(logStr0))
                {
                    dicRet.Add("生产设置", logStr0);
                }
                #endregion

                #region 框型搭接方式
                List<string> relateFields1 = new List<string>(0);
                relateFields1.Add("UnitProgramID");
                relateFields1.Add("UnitConnectCode");
                // A null submitted table stays null. GetRelateUpdataRecord then logs every stored
                // unit-config row as deleted.
                DataTable dtNew1 = null;
                if (dtUnitConfig.Value != null)
                {
                    dtNew1 = dtUnitConfig.Value;
                }
                // A null series ID gives an empty key, which makes GetRelateTable return null.
                // GetRelateUpdataRecord then logs every submitted row as added.
                DataTable dtOld1 = GetRelateTable(e, "WPFactorySeriesUnitConfig", "FactorySeriesID", FactorySeriesID.Value.HasValue ? FactorySeriesID.Value.ToString() : string.Empty, relateFields1);

                var fields1 = new System.Collections.Generic.List<string>(0);
                fields1.Add("UnitConnectCode");
                // Rows are paired on UnitProgramID. GetUpdataRecord has a special case for
                // UnitConnectCode that expands the connect codes into readable text.
                logStr0 = GetRelateUpdataRecord(e, "WPFactorySeriesUnitConfig", dtNew1, dtOld1, "UnitProgramID", fields1);
                if (!string.IsNullOrWhiteSpace(logStr0))
                {
                    dicRet.Add("框型搭接方式", logStr0);
                }
                #endregion

                #region 可选单元设置
                DataTable dtNewForbidUnit, dtOldForbidUnit;
                // The forbidden units arrive as comma-separated IDs in UnitProgramMark.
                // SBGetIsForbidUnit turns them into old and new tables that hold the same set of
                // unit IDs with a 0 or 1 flag.
                SBGetIsForbidUnit(e, FactorySeriesID.Value.HasValue ? FactorySeriesID.Value.ToString() : string.Empty, UnitProgramMark.Value, out dtOldForbidUnit, out dtNewForbidUnit);
                fields1.Clear();
                fields1.Add("IsForbidUnit");
                // Because both tables hold the same unit IDs, this comparison yields only
                // modifications of the IsForbidUnit flag, worded by GetUpdataRecord's checked and
                // not-checked special case.
                logStr0 = GetRelateUpdataRecord(e, "WPFactorySeriesForbidUnit", dtNewForbidUnit, dtOldForbidUnit, "UnitProgramID", fields1);
                if (!string.IsNullOrWhiteSpace(logStr0))
                {
                    dicRet.Add("可选单元设置", logStr0);
                }
                #endregion

                #endregion
            }
            catch (Exception ex)
            {
                // The error is written to the system log, and the dictionary holds only the
                // sections finished before the exception.
                dalSBSysLog.SBSysLog_Insert(e, v_SysLogID, new t_nUser(e.LoginName), new t_Desc(ModuleName), new t_Desc("错误"), new t_nDesc("技术中心_门窗基础资料_型材系列设置_记录日志"), new t_nText(ex.Message), new t_nDesc(string.Format("型材系列[{0}]_生产设置或可选单元设置", !FactorySeriesID.Value.HasValue ? string.Empty : FactorySeriesID.Value.ToString())));
            }
            return dicRet;
        }

        /// <summary>
        /// 框型搭接方式显示
        /// </summary>
        /// <param name="e"></param>
        /// <param name="v_Value">搭接方式(单元-搭接方式;...)</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string FormatUnitConnectData(DALExecuteArgs e, string v_Value)
        {
            // The input has the form "unit-code;unit-code;". Each connect code after a dash is
            // replaced by its text from the UnitConnectType constant list. Null or empty input
            // gives an empty string.
            if (string.IsNullOrEmpty(v_Value))
            {
                return string.Empty;
            }
            StringBuilder sb = new StringBuilder();
            // Empty segments are dropped, so "A-2;;B;" yields the parts "A-2" and "B".
            string[] arr = v_Value.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
            string value;
            string[] items;
            string connectType;
            for (int i = 0; i < arr.Length; i++)
            {
                value = arr[i];
                // For "A-2-x" the parts are A, 2 and x, and only the first two are used, giving
                // "A-" followed by the text for 2 and a semicolon. For "-2" the only part is 2, so
                // the segment is kept unchanged as "-2;".
                items = value.Split(new string[] { "-" }, StringSplitOptions.RemoveEmptyEntries);
                if (items.Length >= 2)
                {
                    connectType = items[1];
                    // GetConstText leaves the code as it is when the list has no text for it.
                    GetConstText(e, "UnitConnectType", ref connectType);
                    sb.AppendFormat("{0}-{1};", items[0], connectType);
                }
                else
                {
                    // A segment without a dash, such as B, is copied back unchanged with its
                    // semicolon.
                    sb.AppendFormat("{0};", value);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// 格式化禁用配件单元
        /// </summary>
        /// <param name="e"></param>
        /// <param name="v_FactorySeriesID">型材系列</param>
        /// <param name="v_ForbidUnit">禁用单元(逗号分隔)</param>
        /// <param name="dtOldForbidUnit">变化之前的表</param>
        /// <param name="dtNewForbidUnit">变化之后的表</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SBGetIsForbidUnit(DALExecuteArgs e, string v_FactorySeriesID, string v_ForbidUnit,
            out DataTable dtOldForbidUnit, out DataTable dtNewForbidUnit)
        {
            // The literal "1 as IsForbidUnit" makes every stored forbidden row read back with flag
            // 1. The cached column list for WPFactorySeriesForbidUnit is keyed by this table name.
            var fields = new System.Collections.Generic.List<string>(0);
            fields.Add("UnitProgramID");
            fields.Add("1 as IsForbidUnit");
            dtOldForbidUnit = GetRelateTable(e, "WPFactorySeriesForbidUnit", "FactorySeriesID", v_FactorySeriesID, fields);
            // When there is no series ID or the query returns no table, an empty table with the
            // same two columns is used so the merge loops below can run.
            if (dtOldForbidUnit == null)
            {
                dtOldForbidUnit = new DataTable();
                dtOldForbidUnit.Columns.Add("UnitProgramID", typeof(long));
                dtOldForbidUnit.Columns.Add("IsForbidUnit", typeof(byte));
            }
            // The new table gets one row flagged 1 per ID that parses as long. Non-numeric entries
            // are skipped, so "5,x,7" yields rows for 5 and 7, and a repeated ID yields repeated
            // rows.
            dtNewForbidUnit = new DataTable();
            dtNewForbidUnit.Columns.Add("UnitProgramID", typeof(long));
            dtNewForbidUnit.Columns.Add("IsForbidUnit", typeof(byte));
            if (!string.IsNullOrWhiteSpace(v_ForbidUnit))
            {
                string[] dtStr = v_ForbidUnit.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                long unitProgramID;
                for (int i = 0; i < dtStr.Length; i++)
                {
                    unitProgramID = 0;
                    if (long.TryParse(dtStr[i], out unitProgramID))
                    {
                        dtNewForbidUnit.Rows.Add(unitProgramID, (byte)1);
                    }
                }
            }
            dtNewForbidUnit.AcceptChanges();

            //补全未禁用的单元
            foreach (DataRow row in dtNewForbidUnit.Rows)
            {
                string UnitProgramID = row["UnitProgramID"].ToString();
                if (dtOldForbidUnit.Select("UnitProgramID = " + UnitProgramID).Length != 0)
                {
                    continue;
                }
                dtOldForbidUnit.Rows.Add(row["UnitProgramID"], (byte)0);
            }
            dtOldForbidUnit.AcceptChanges();

            // Each previously forbidden unit that is missing from the new table gets a new row
            // flagged 0. Continuing the example, the new table becomes 7=1 and 5=0, so the diff
            // reports 5 going from 1 to 0 and 7 going from 0 to 1, with no adds or deletes.
            foreach (DataRow row in dtOldForbidUnit.Rows)
            {
                string UnitProgramID = row["UnitProgramID"].ToString();
                if (dtNewForbidUnit.Select("UnitProgramID = " + UnitProgramID).Length != 0)
                {
                    continue;
                }
                dtNewForbidUnit.Rows.Add(row["UnitProgramID"], (byte)0);
            }
            // Both tables end with every row Unchanged, which GetRelateUpdataRecord requires
            // before it calls SetModified on paired rows.
            dtNewForbidUnit.AcceptChanges();
        }

        /// <summary>
        /// 更多信息设置
        /// </summary>
        /// <param name="e"></param>
        /// <param name="FactorySeriesID"></param>
        /// <returns>返回</returns>      
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string WPFactorySeries_MoreSetting(
                            DALExecuteArgs e,
                            t_BigID v_SysLogID,
                            t_BigID FactorySeriesID,
                            t_Bool IsUseSeriesSNFormula,
                            t_Formula DoorFrameCountFormula,
                            t_Formula DoorFanCountFormula,
                            t_Formula DoorWaistFormula,
                            t_Formula DoorFittingFormula,
                            t_Formula DoorGlassFormula,
                            t_Formula DoorBoardFormula,
                            t_Formula DoorOtherFormula,
                            t_BigID RouteNCodeID
            )
        {
            // The same one-row diff pattern is applied to the formula settings and the process
            // route, read from WPFactorySeries through the WPFactorySeries_MoreSetting view name.
            bool isSucess = false;
            StringBuilder strRet = new StringBuilder();
            try
            {
                #region 添加应用于日志记录（记录关联表中修改的记录）
                DataTable dtPage = new DataTable();
                // Columns must be real WPFactorySeries columns and must stay in the same order as
                // the ItemArray below.
                dtPage.Columns.Add("FactorySeriesID", typeof(Int64));
                dtPage.Columns.Add("IsUseSeriesSNFormula", typeof(Int16));
                dtPage.Columns.Add("DoorFrameCountFormula", typeof(string));
                dtPage.Columns.Add("DoorFanCountFormula", typeof(string));
                dtPage.Columns.Add("DoorWaistFormula", typeof(string));
                dtPage.Columns.Add("DoorFittingFormula", typeof(string));
                dtPage.Columns.Add("DoorGlassFormula", typeof(string));
                dtPage.Columns.Add("DoorBoardFormula", typeof(string));
                dtPage.Columns.Add("DoorOtherFormula", typeof(string));
                dtPage.Columns.Add("RouteNCodeID", typeof(Int64));
                DataRow row = dtPage.NewRow();
                dtPage.Rows.Add(row);
                row.ItemArray = new object[] {
                                                FactorySeriesID.Value.HasValue ? (object)FactorySeriesID.Value : DBNull.Value,
                                                IsUseSeriesSNFormula.Value.HasValue ? (object)IsUseSeriesSNFormula.Value : DBNull.Value,
                                                DoorFrameCountFormula.Value != null ? (object)DoorFrameCountFormula.Value : DBNull.Value,
                                                DoorFanCountFormula.Value != null ? (object)DoorFanCountFormula.Value : DBNull.Value,
                                                DoorWaistFormula.Value != null ? (object)DoorWaistFormula.Value : DBNull.Value,
                                                DoorFittingFormula.Value != null ? (object)DoorFittingFormula.Value : DBNull.Value,
                                                DoorGlassFormula.Value != null ? (object)DoorGlassFormula.Value : DBNull.Value,
                                                DoorBoardFormula.Value != null ? (object)DoorBoardFormula.Value : DBNull.Value,
                                                DoorOtherFormula.Value != null ? (object)DoorOtherFormula.Value : DBNull.Value,
                                                RouteNCodeID.Value.HasValue ? (object)RouteNCodeID.Value : DBNull.Value
                                              };

                //初始化比对的字段
                Dictionary<string, string> compareDesc = new Dictionary<string, string>(0);
                List<string> compareFields = new List<string>(0);
                List<int> compareControlType = new List<int>(0);
                // The captions given here replace the WPFAuCode captions for the seven count
                // formulas and the route.
                compareDesc.Add("DoorFrameCountFormula", "门框件数公式");
                compareDesc.Add("DoorFanCountFormula", "门扇件数公式");
                compareDesc.Add("DoorWaistFormula", "腰头件数公式");
                compareDesc.Add("DoorFittingFormula", "配件件数公式");
                compareDesc.Add("DoorGlassFormula", "玻璃件数公式");
                compareDesc.Add("DoorBoardFormula", "板材件数公式");
                compareDesc.Add("DoorOtherFormula", "其他件数公式");
                compareDesc.Add("RouteNCodeID", "工艺路线");
                // RouteNCodeID is paired with code class 2024, so a route change is shown as code
                // text through GetNCode instead of raw IDs.
                compareFields.Add("RouteNCodeID");
                compareControlType.Add(2024);

                // A separate view name keeps this column list apart from the production and glass
                // views that also read WPFactorySeries.
                string GetTableName = "WPFactorySeries_MoreSetting";
                string primaryFieldName = "FactorySeriesID";
                DataRow original = SBGetParmUpdataRecord(e, GetTableName, primaryFieldName, FactorySeriesID.Value.HasValue ? FactorySeriesID.Value.ToString() : string.Empty, row);
                dtPage.AcceptChanges();
                // The add flag is not used here. A null FactorySeriesID simply produces empty
                // text.
                strRet.Append(GetParmUpdataRecord(e, row, original, primaryFieldName, compareDesc, compareFields, compareControlType, out isSucess));
                #endregion
            }
            catch (Exception ex)
            {
                dalSBSysLog.SBSysLog_Insert(e, v_SysLogID, new t_nUser(e.LoginName), new t_Desc(ModuleName), new t_Desc("错误"), new t_nDesc("技术中心_门窗基础资料_型材系列设置_记录日志"), new t_nText(ex.Message), new t_nDesc(string.Format("型材系列[{0}]_更多信息设置", !FactorySeriesID.Value.HasValue ? string.Empty : FactorySeriesID.Value.ToString())));
            }
            return strRet.ToString();
        }
        /// <summary>
        /// 玻璃设置
        /// </summary>
        /// <param name="e"></param>
        /// <param name="FactorySeriesID"></param>
        /// <returns>返回</returns>      
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string WPFactorySeries_More(
                            DALExecuteArgs e,
                            t_BigID v_SysLogID,
                            t_BigID FactorySeriesID,
                            t_Bool IsUseGlassSet,
                            t_Bool IsUseSingleGlass,
                            t_Bool IsUseDoubleGlass,
                            t_Bool IsMergeDoubleGlass
            )
        {
            // The glass flags are compared against WPFactorySeries with no caption overrides and
            // no code lookups. Captions and the yes/no or checked/not-checked wording therefore
            // depend entirely on the WPFAuCode metadata for each flag.
            bool isSucess = false;
            StringBuilder strRet = new StringBuilder();
            try
            {
                #region 型材系列玻璃设置
                DataTable dtPage = new DataTable();
                dtPage.Columns.Add("FactorySeriesID", typeof(Int64));
                // The flags are stored as Int16, so they compare as "0" or "1" text with the
                // stored value.
                dtPage.Columns.Add("IsUseGlassSet", typeof(Int16));
                dtPage.Columns.Add("IsUseSingleGlass", typeof(Int16));
                dtPage.Columns.Add("IsUseDoubleGlass", typeof(Int16));
                dtPage.Columns.Add("IsMergeDoubleGlass", typeof(Int16));
                DataRow row = dtPage.NewRow();
                dtPage.Rows.Add(row);
                row.ItemArray = new object[] {
                                                FactorySeriesID.Value.HasValue ? (object)FactorySeriesID.Value : DBNull.Value,
                                                IsUseGlassSet.Value.HasValue ? (object)IsUseGlassSet.Value : DBNull.Value,
                                                IsUseSingleGlass.Value.HasValue ? (object)IsUseSingleGlass.Value : DBNull.Value,
                                                IsUseDoubleGlass.Value.HasValue ? (object)IsUseDoubleGlass.Value : DBNull.Value,
                                                IsMergeDoubleGlass.Value.HasValue ? (object)IsMergeDoubleGlass.Value : DBNull.Value
                                              };

                string GetTableName = "WPFactorySeries_GlassSet";
                string primaryFieldName = "FactorySeriesID";
                DataRow original = SBGetParmUpdataRecord(e, GetTableName, primaryFieldName, FactorySeriesID.Value.HasValue ? FactorySeriesID.Value.ToString() : string.Empty, row);
                dtPage.AcceptChanges();
                // The three null arguments are allowed, because GetParmUpdataRecord checks each
                // one for null before using it.
                strRet.Append(GetParmUpdataRecord(e, row, original, primaryFieldName, null, null, null, out isSucess));
                #endregion
            }
            catch (Exception ex)
            {
                dalSBSysLog.SBSysLog_Insert(e, v_SysLogID, new t_nUser(e.LoginName), new t_Desc(ModuleName), new t_Desc("错误"), new t_nDesc("技术中心_门窗基础资料_型材系列设置_记录日志"), new t_nText(ex.Message), new t_nDesc(string.Format("型材系列[{0}]_更多信息设置", !FactorySeriesID.Value.HasValue ? string.Empty : FactorySeriesID.Value.ToString())));
            }
            return strRet.ToString();
        }
        #endregion
        #region 公共方法
        /// <summary>
        /// 执行查询
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static DataTable ExecuteQuery(DALExecuteArgs e, string sql, TSDbParameterCollection p)
        {
            // Every read goes through DBHelper with read-uncommitted isolation, so the "old"
            // values can include data that other transactions have not yet committed.
            return DBHelper.ExecuteQuery(e, sql, p, DBHelper.enQueryTransType.ReadUnCommitted);
        }

        /// <summary>
        /// 获取数据库中的原始记录
        /// </summary>
        /// <param name="e"></param>
        /// <param name="TableName">参与修改日志的表名</param>
        /// <param name="primaryFieldName">参与修改主键表KeyID</param>
        /// <param name="primaryValue">表中主键的值</param>
        /// <param name="drNew">修改的新表dt行数据</param>
        /// <returns>返回数据库中的记录，不存在时返回空行</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static DataRow SBGetParmUpdataRecord(DALExecuteArgs e, string TableName, string primaryFieldName, string primaryValue, DataRow drNew)
        {
            string sql;
            string fields;
            string selectTableName;
            DataTable dt;
            DataRow dr;
            // A null row or a missing table or key name returns null, which makes
            // GetParmUpdataRecord return empty text.
            if (drNew == null || string.IsNullOrWhiteSpace(TableName) || string.IsNullOrWhiteSpace(primaryFieldName))
            {
                return null;
            }
            selectTableName = TableName;
            // The three view names are read from WPFactorySeries, but the unmapped name is still
            // the cache key, so each view keeps its own column list.
            if (TableName == "WPFactorySeries_ProduceSetting" || TableName == "WPFactorySeries_MoreSetting" || TableName == "WPFactorySeries_GlassSet")
            {
                selectTableName = "WPFactorySeries";
            }
            // With no key value, a blank row is appended to drNew's own table and returned. Every
            // field of that row is DBNull and its schema matches drNew exactly, so the submitting
            // table now holds two rows.
            if (string.IsNullOrWhiteSpace(primaryValue))
            {
                dr = drNew.Table.NewRow();
                drNew.Table.Rows.Add(dr);
                return dr;
            }
            // The column list is cached by TableName on first use. A later call with different
            // columns under the same name reuses the first list.
            if (dicFieldList.ContainsKey(TableName))
            {
                fields = dicFieldList[TableName];
            }
            else
            {
                StringBuilder sb = new StringBuilder();
                // The SELECT list is drNew's column names joined by commas, for example
                // "FactorySeriesID,IsUseGlassSet,IsUseSingleGlass". Every column of the caller's
                // table must therefore exist in the queried table.
                foreach (DataColumn column in drNew.Table.Columns)
                {
                    sb.AppendFormat("{0},", column.ColumnName);
                }
                fields = sb.ToString();
                fields = fields.TrimEnd(new char[] { ',' });
                dicFieldList.Add(TableName, fields);
            }
            if (string.IsNullOrWhiteSpace(fields))
            {
                return null;
            }
            // primaryValue is inserted unquoted into the WHERE clause, so callers pass numeric ID
            // text such as "1024".
            sql = string.Format(@"
select  {0}
from    {1}
where   {2} = {3}", fields, selectTableName, primaryFieldName, primaryValue);
            dt = ExecuteQuery(e, sql, null);//读数据库中的值
            // The first stored row is returned from the query's own table, so GetParmUpdataRecord
            // compares only the columns that both tables contain.
            if (dt != null && dt.Rows.Count > 0)
            {
                return dt.Rows[0];
            }
            // When no stored record exists, the result is a blank row, as in the missing-key case,
            // and every non-empty submitted value then shows as a change from empty.
            dr = drNew.Table.NewRow();
            drNew.Table.Rows.Add(dr);
            return dr;
        }

        /// <summary>
        /// 获取关联表中的记录
        /// </summary>
        /// <param name="e"></param>
        /// <param name="TableName">关联表名</param>
        /// <param name="primaryFieldName">关联字段</param>
        /// <param name="primaryValue">关联字段的值</param>
        /// <param name="relateFields">查询字段</param>
        /// <returns>返回关联表中的记录</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static DataTable GetRelateTable(DALExecuteArgs e, string TableName, string primaryFieldName, string primaryValue, List<string> relateFields)
        {
            // A missing table name, key name, key value or field list returns null, which the diff
            // methods read as "no old rows".
            if (string.IsNullOrWhiteSpace(TableName) || string.IsNullOrWhiteSpace(primaryFieldName) || string.IsNullOrWhiteSpace(primaryValue) || relateFields == null || relateFields.Count == 0)
            {
                return null;
            }
            string fields, sql;
            // The cache key is the TableName argument, which may be a whole FROM clause with a
            // join. relateFields is ignored after the first call for that key.
            if (!dicFieldList.ContainsKey(TableName))
            {
                StringBuilder sb = new StringBuilder();
                foreach (string field in relateFields)
                {
                    sb.AppendFormat("{0},", field);
                }
                fields = sb.ToString();
                fields = fields.TrimEnd(new char[] { ',' });
                dicFieldList.Add(TableName, fields);
            }
            else
            {
                fields = dicFieldList[TableName];
            }
            // The key value is placed unquoted into the SQL text, so it must be numeric, as every
            // caller here passes.
            sql = string.Format(@"
select  {0}
from    {1}
where   {2} = {3}", fields, TableName, primaryFieldName, primaryValue);
            // The method may also return null when ExecuteQuery does.
            return ExecuteQuery(e, sql, null);
        }

        /// <summary>
        /// 写修改日志的对比对象
        /// </summary>
        /// <param name="e"></param>
        /// <param name="drNew">修改后的行</param>
        /// <param name="drOld">修改前的行</param>
        /// <param name="primaryFieldName">主键字段</param>
        /// <param name="compareDesc">控制字段显示中文描述</param>
        /// <param name="compareFields">编码类字段</param>
        /// <param name="compareControlType">编码类字段对应的编码类别</param>
        /// <param name="isSucess">是否为添加</param>
        /// <returns>返回修改日志</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetParmUpdataRecord(DALExecuteArgs e, DataRow drNew, DataRow drOld, string primaryFieldName,
            Dictionary<string, string> compareDesc, List<string> compareFields, List<int> compareControlType, out bool isSucess)
        {
            StringBuilder sb = new StringBuilder();
            isSucess = false;
            // Without both rows nothing is compared and the add flag stays false.
            if (drNew == null || drOld == null)
            {
                return string.Empty;
            }
            // A null or DBNull key in the submitted row marks an add. The flag is set to true and
            // no text is produced, since there is nothing to compare against.
            if (drNew[primaryFieldName] == null || drNew[primaryFieldName] == DBNull.Value)//添加时
            {
                isSucess = true;
                return string.Empty;
            }
            DataColumnCollection dc1 = drNew.Table.Columns;
            DataColumnCollection dc2 = drOld.Table.Columns;
            string fieldCaption, dataType, ctlType, fieldName, newValue, oldValue;
            // Only columns present in both rows are visited, and the key column is skipped. A
            // field is formatted only when its trimmed text differs; GetUpdataRecord may still
            // drop it when it is numerically equal.
            foreach (DataColumn column in dc1)
            {
                if (dc2.Contains(column.ColumnName) && column.ColumnName != primaryFieldName)
                {
                    fieldName = column.ColumnName;
                    newValue = drNew[fieldName].ToString().TrimEnd();
                    oldValue = drOld[fieldName].ToString().TrimEnd();
                    if (newValue != oldValue)
                    {
                        // The caption defaults to the WPFAuCode caption or the field code, and
                        // compareDesc then overrides it when an entry exists.
                        GetChildParmUpdataRecord(e, fieldName, out fieldCaption, out dataType, out ctlType);
                        if (compareDesc != null && compareDesc.ContainsKey(fieldName))
                        {
                            fieldCaption = compareDesc[fieldName];
                        }
                        // For code fields, both IDs are turned into code text and dataType is
                        // cleared. GetUpdataRecord then skips its numeric and status handling and
                        // prints the codes, for example old 101 and new 205 become the two code
                        // strings.
                        if (compareFields != null && compareFields.Contains(fieldName))
                        {
                            int index = compareFields.IndexOf(fieldName);
                            int nCodeClassID = 0;
                            // If compareControlType is shorter than compareFields, code class 0 is
                            // used for that field.
                            if (compareControlType != null && compareControlType.Count > index)
                            {
                                nCodeClassID = compareControlType[index];
                            }
                            GetNCode(e, nCodeClassID, ref oldValue, ref newValue);
                            dataType = "";
                        }
                        // endChar is null, so each entry ends with a semicolon and entries simply
                        // run together in sb.
                        sb.Append(GetUpdataRecord(e, fieldName, fieldCaption, dataType, ctlType, newValue, oldValue, null));
                    }
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// 获取字段表记录格式化
        /// </summary>
        /// <returns>获取字段表记录格式化</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetUpdataRecord(DALExecuteArgs e, string v_Field, string fieldCaption, string dataType, string ctlType, string newValue, string oldValue, string endChar)
        {
            // A null or blank endChar defaults to a semicolon. The relation diffs pass a comma so
            // that they can cut the last one off.
            if (string.IsNullOrWhiteSpace(endChar))
            {
                endChar = ";";
            }
            //框型搭接方式
            if (v_Field == "UnitConnectCode")
            {
                newValue = FormatUnitConnectData(e, newValue);
                oldValue = FormatUnitConnectData(e, oldValue);
                return string.Format("由[{0}]改为[{1}]{2}", oldValue, newValue, endChar);
            }
            //禁用配件单元
            if (v_Field == "IsForbidUnit")
            {
                // A flag of "1" is shown as not checked and any other value as checked. The
                // caption is passed but the format uses only placeholders 1 to 3, so it does not
                // appear.
                return string.Format("由[{1}]改为[{2}]{3}", fieldCaption, oldValue == "1" ? "不勾选" : "勾选", newValue == "1" ? "不勾选" : "勾选", endChar);
            }
            // For the ID types both sides are parsed as long, and unparsable or empty text becomes
            // 0. So "" against "0" counts as equal and yields no entry.
            switch (dataType)
            {
                case "t_BigID":
                case "t_ID":
                case "t_SmallID":
                    {
                        long newID = 0, oldID = 0;
                        long.TryParse(newValue, out newID);
                        long.TryParse(oldValue, out oldID);
                        if (newID == oldID)
                        {
                            return string.Empty;
                        }
                        break;
                    }
                // For the decimal types "2.0" and "2" both parse to 2, so no entry is written even
                // though their text differs.
                case "t_Float":
                case "t_Amount":
                case "t_Discount":
                case "t_Price":
                case "t_Qty":
                case "t_QtyPlus":
                    {
                        decimal newDecimal = 0, oldDecimal = 0;
                        decimal.TryParse(newValue, out newDecimal);
                        decimal.TryParse(oldValue, out oldDecimal);
                        if (newDecimal == oldDecimal)
                        {
                            return string.Empty;
                        }
                        break;
                    }
                default:
                    break;
            }
            // For t_Bool, control type "3" selects checked/not-checked wording and any other
            // control type selects yes/no. Only "0" counts as false, so an empty value is shown as
            // yes or checked.
            if (dataType == "t_Bool")
            {
                if (ctlType == "3")
                {
                    return string.Format("{0} 由[{1}]改为[{2}]{3}", fieldCaption, oldValue == "0" ? "不勾选" : "勾选", newValue == "0" ? "不勾选" : "勾选", endChar);
                }
                return string.Format("{0} 由[{1}]改为[{2}]{3}", fieldCaption, oldValue == "0" ? "否" : "是", newValue == "0" ? "否" : "是", endChar);
            }
            // Status codes on both sides are mapped to their constant texts for this field, and a
            // code without a mapping is shown as the raw value.
            if (dataType == "t_Status")
            {
                string newText = newValue;
                string oldText = oldValue;
                GetConstText(e, v_Field, ref newText);
                GetConstText(e, v_Field, ref oldText);
                return string.Format("{0} 由[{1}]改为[{2}]{3}", fieldCaption, oldText, newText, endChar);
            }
            // All other types, including an empty dataType, show the raw trimmed texts.
            return string.Format("{0} 由[{1}]改为[{2}]{3}", fieldCaption, oldValue, newValue, endChar);
        }

        /// <summary>
        /// 判断字段值是否改变
        /// </summary>
        /// <returns>改变返回true</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsValueChanged(DALExecuteArgs e, string v_Field, string dataType, string newValue, string oldValue)
        {
            // Uses the same equality rules as GetUpdataRecord's numeric cases, but returns a bool.
            // GetParmUpdataRecordRelate uses it to count rows without formatting text.
            switch (dataType)
            {
                case "t_BigID":
                case "t_ID":
                case "t_SmallID":
                    {
                        long newID = 0, oldID = 0;
                        long.TryParse(newValue, out newID);
                        long.TryParse(oldValue, out oldID);
                        return newID != oldID;
                    }
                case "t_Float":
                case "t_Amount":
                case "t_Discount":
                case "t_Price":
                case "t_Qty":
                case "t_QtyPlus":
                    {
                        decimal newDecimal = 0, oldDecimal = 0;
                        decimal.TryParse(newValue, out newDecimal);
                        decimal.TryParse(oldValue, out oldDecimal);
                        return newDecimal != oldDecimal;
                    }
                // Text types compare exactly. Callers have already trimmed trailing spaces from
                // both values.
                default:
                    return newValue != oldValue;
            }
        }

        /// <summary>
        /// 关联表修改日志（记录修改明细）
        /// </summary>
        /// <param name="e"></param>
        /// <param name="TableName">关联表名</param>
        /// <param name="dtNew">变化之后的表</param>
        /// <param name="dtOld">变化之前的表</param>
        /// <param name="primaryFieldName">主键字段</param>
        /// <param name="relateFields">比对字段</param>
        /// <returns>返回修改日志</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetRelateUpdataRecord(DALExecuteArgs e, string TableName, DataTable dtNew, DataTable dtOld, string primaryFieldName,
            List<string> relateFields)
        {
            // Returns empty text only when both tables are null or empty. Every other case
            // produces at least a section header.
            if (dtNew == null || dtNew.Rows.Count == 0)
            {
                if (dtOld == null || dtOld.Rows.Count == 0)
                {
                    return string.Empty;
                }
            }
            StringBuilder sb = new StringBuilder();
            string rowName;
            // With no old rows, each new row is listed as added by its display name, joined with
            // the enumeration comma. Names A and B give the added header followed by "(A、B)".
            if (dtOld == null || dtOld.Rows.Count == 0) //添加时
            {
                sb.Append("添加(");
                foreach (DataRow row in dtNew.Rows)
                {
                    rowName = GetRelateRowName(e, TableName, row, row[primaryFieldName].ToString());
                    if (!string.IsNullOrWhiteSpace(rowName))
                    {
                        sb.AppendFormat("{0}、", rowName);
                    }
                }
                // The trailing separator is removed before closing. If no row produced a name, the
                // result is the header with empty parentheses.
                if (sb[sb.Length - 1] == '、')
                {
                    sb.Remove(sb.Length - 1, 1);
                }
                sb.Append(")");
            }
            else if (dtNew == null || dtNew.Rows.Count == 0)//删除时
            {
                // Deletion is the mirror case: each old row is named and listed under the deleted
                // header.
                sb.Append("删除(");
                foreach (DataRow row in dtOld.Rows)
                {
                    rowName = GetRelateRowName(e, TableName, row, row[primaryFieldName].ToString());
                    if (!string.IsNullOrWhiteSpace(rowName))
                    {
                        sb.AppendFormat("{0}、", rowName);
                    }
                }
                if (sb[sb.Length - 1] == '、')
                {
                    sb.Remove(sb.Length - 1, 1);
                }
                sb.Append(")");
            }
            else //编辑时
            {
                StringBuilder sbUpdate = new StringBuilder();
                StringBuilder sbInsert = new StringBuilder();
                StringBuilder sbDelete = new StringBuilder();
                // AcceptChanges sets every row to Unchanged, because SetModified works only on
                // Unchanged rows. RowState then serves as a pairing marker: paired rows become
                // Modified, and rows still Unchanged after the loop are treated as added (new
                // side) or deleted (old side).
                dtNew.AcceptChanges();
                dtOld.AcceptChanges();
                DataColumnCollection dc1 = dtNew.Columns;
                DataColumnCollection dc2 = dtOld.Columns;
                sbUpdate.Append("修改(");
                sbInsert.Append("添加(");
                sbDelete.Append("删除(");
                // Each new row with a key found in the old table is compared field by field
                // against the first matching old row only, using trimmed text. If dtNew repeats a
                // key, the second SetModified call on the already Modified old row throws.
                foreach (DataRow dr1 in dtNew.Rows)
                {
                    string primaryValue;
                    DataRow[] rows;
                    string fieldCaption, dataType, ctlType, newCompareValue, oldCompareValue;
                    StringBuilder sbRow = new StringBuilder();
                    primaryValue = dr1[primaryFieldName].ToString();
                    // A new row with a blank key, such as one not yet saved, is not paired and is
                    // later listed as added.
                    if (string.IsNullOrWhiteSpace(primaryValue))
                    {
                        continue;
                    }
                    // The Select filter has the form "UnitProgramID=5", with the key unquoted, so
                    // keys must be numeric.
                    rows = dtOld.Select(primaryFieldName + "=" + primaryValue);
                    if (rows.Length == 0)
                    {
                        continue;
                    }
                    // Marking both sides Modified is what keeps them out of the added and deleted
                    // lists below.
                    dr1.SetModified();
                    foreach (DataRow item in rows)
                    {
                        item.SetModified();
                    }
                    // Only fields named in relateFields and present in both tables are compared,
                    // for example SeriesParmValue for section parameters.
                    foreach (string it in relateFields)
                    {
                        if (dc1.Contains(it) && dc2.Contains(it))
                        {
                            newCompareValue = dr1[it].ToString().TrimEnd();
                            oldCompareValue = rows[0][it].ToString().TrimEnd();
                            if (newCompareValue != oldCompareValue)
                            {
                                GetChildParmUpdataRecord(e, it, out fieldCaption, out dataType, out ctlType);
                                sbRow.Append(GetUpdataRecord(e, it, fieldCaption, dataType, ctlType, newCompareValue, oldCompareValue, ","));
                            }
                        }
                    }
                    // The row is listed only if some field survived GetUpdataRecord, which drops
                    // numerically equal values. The last comma is cut and the row is written as
                    // "name_changes;".
                    if (sbRow.Length > 0)
                    {
                        rowName = GetRelateRowName(e, TableName, dr1, dr1[primaryFieldName].ToString());
                        sbRow.Remove(sbRow.Length - 1, 1);
                        sbUpdate.AppendFormat("{0}_{1};", rowName, sbRow);
                    }
                }
                // All modified rows share one builder, so the modification section reads as one
                // header with each row's entry in the parentheses.
                sbUpdate.Append(")");

                // New rows still Unchanged had no partner in the old table and are listed as
                // added.
                foreach (DataRow row in dtNew.Rows)
                {
                    if (row.RowState != DataRowState.Modified)
                    {
                        rowName = GetRelateRowName(e, TableName, row, row[primaryFieldName].ToString());
                        if (!string.IsNullOrWhiteSpace(rowName))
                        {
                            sbInsert.AppendFormat("{0}、", rowName);
                        }
                    }
                }
                if (sbInsert[sbInsert.Length - 1] == '、')
                {
                    sbInsert.Remove(sbInsert.Length - 1, 1);
                }
                sbInsert.Append(")");

                foreach (DataRow row in dtOld.Rows)
                {
                    if (row.RowState != DataRowState.Modified)
                    {
                        rowName = GetRelateRowName(e, TableName, row, row[primaryFieldName].ToString());
                        if (!string.IsNullOrWhiteSpace(rowName))
                        {
                            sbDelete.AppendFormat("{0}、", rowName);
                        }
                    }
                }
                if (sbDelete[sbDelete.Length - 1] == '、')
                {
                    sbDelete.Remove(sbDelete.Length - 1, 1);
                }
                sbDelete.Append(")");

                // Each builder starts with a two-character word plus an opening parenthesis and
                // then gets a closing one, so an empty section is exactly 4 characters long. A
                // length above 4 means it holds at least one item. Sections appear in the order
                // added, modified, deleted.
                if (sbInsert.Length > 4)
                {
                    sb.AppendFormat("{0};", sbInsert);
                }
                if (sbUpdate.Length > 4)
                {
                    sb.AppendFormat("{0};", sbUpdate);
                }
                if (sbDelete.Length > 4)
                {
                    sb.AppendFormat("{0};", sbDelete);
                }
            }
            // The final AcceptChanges resets the Modified marks, so the caller's own tables, such
            // as the submitted parameter or struct tables, come back with every row Unchanged.
            if (dtNew != null)
            {
                dtNew.AcceptChanges();
            }
            if (dtOld != null)
            {
                dtOld.AcceptChanges();
            }

            //删除最后多余;
            if (sb.Length > 0 && sb[sb.Length - 1] == ';')
            {
                sb.Remove(sb.Length - 1, 1);
            }
            return sb.ToString();
        }

        /// <summary>
        /// 关联表修改日志（记录修改行数）
        /// </summary>
        /// <param name="e"></param>
        /// <param name="TableName">关联表名</param>
        /// <param name="dtNew">变化之后的表</param>
        /// <param name="dtOld">变化之前的表</param>
        /// <param name="primaryFieldName">主键字段</param>
        /// <param name="relateFields">比对字段</param>
        /// <returns>返回修改日志</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetParmUpdataRecordRelate(DALExecuteArgs e, string TableName, DataTable dtNew, DataTable dtOld, string primaryFieldName,
            List<string> relateFields)
        {
            // Uses the same pairing scheme as GetRelateUpdataRecord but reports counts. For
            // example, old keys {1,2,3} and new rows {2,3,blank} with only row 3 changed give one
            // added, one modified and one deleted row, and the trailing semicolon is removed.
            if (dtNew == null || dtNew.Rows.Count == 0)
            {
                if (dtOld == null || dtOld.Rows.Count == 0)
                {
                    return string.Empty;
                }
            }
            StringBuilder sb = new StringBuilder();
            // With no old rows, every new row counts as added, including rows with a blank key.
            if (dtOld == null || dtOld.Rows.Count == 0) //添加时
            {
                if (dtNew.Rows.Count > 0)
                {
                    sb.AppendFormat("添加{0}行", dtNew.Rows.Count);
                }
            }
            else if (dtNew == null || dtNew.Rows.Count == 0)//删除时
            {
                if (dtOld.Rows.Count > 0)
                {
                    sb.AppendFormat("删除{0}行", dtOld.Rows.Count);
                }
            }
            else //编辑时
            {
                int updateRowCount = 0;
                int insertCount = 0;
                int deleteCount = 0;
                // Rows must be Unchanged before SetModified, and the Modified state left
                // afterwards separates paired rows from added and deleted ones.
                dtNew.AcceptChanges();
                dtOld.AcceptChanges();
                string primaryValue;
                DataRow[] rows;
                DataColumnCollection dc1 = dtNew.Columns;
                DataColumnCollection dc2 = dtOld.Columns;
                string fieldCaption, dataType, ctlType, newCompareValue, oldCompareValue;
                foreach (DataRow dr1 in dtNew.Rows)
                {
                    primaryValue = dr1[primaryFieldName].ToString();
                    if (string.IsNullOrWhiteSpace(primaryValue))
                    {
                        continue;
                    }
                    rows = dtOld.Select(primaryFieldName + "=" + primaryValue);
                    if (rows.Length == 0)
                    {
                        continue;
                    }
                    dr1.SetModified();
                    foreach (DataRow item in rows)
                    {
                        item.SetModified();
                    }
                    // With no compare fields, every paired row counts as modified whether or not
                    // its values differ.
                    if (relateFields == null || relateFields.Count == 0)
                    {
                        updateRowCount++;
                    }
                    else
                    {
                        foreach (string it in relateFields)
                        {
                            if (dc1.Contains(it) && dc2.Contains(it))
                            {
                                newCompareValue = dr1[it].ToString().TrimEnd();
                                oldCompareValue = rows[0][it].ToString().TrimEnd();
                                if (newCompareValue != oldCompareValue)
                                {
                                    GetChildParmUpdataRecord(e, it, out fieldCaption, out dataType, out ctlType);
                                    // A paired row is counted once, at the first field that
                                    // differs under the numeric-aware rules, and the loop then
                                    // stops for that row.
                                    if (IsValueChanged(e, it, dataType, newCompareValue, oldCompareValue))
                                    {
                                        updateRowCount++;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

                // Unpaired new rows are counted as inserts and unpaired old rows, in the next
                // loop, as deletes.
                foreach (DataRow row in dtNew.Rows)
                {
                    if (row.RowState != DataRowState.Modified)
                    {
                        insertCount++;
                    }
                }

                foreach (DataRow row in dtOld.Rows)
                {
                    if (row.RowState != DataRowState.Modified)
                    {
                        deleteCount++;
                    }
                }

                // Counts are written in the order added, modified, deleted, and a count of zero is
                // left out.
                if (insertCount > 0)
                {
                    sb.AppendFormat("添加{0}行;", insertCount);
                }
                if (updateRowCount > 0)
                {
                    sb.AppendFormat("修改{0}行;", updateRowCount);
                }
                if (deleteCount > 0)
                {
                    sb.AppendFormat("删除{0}行;", deleteCount);
                }
            }
            // Row states of both tables are reset to Unchanged before returning, including the
            // caller's submitted detail table.
            if (dtNew != null)
            {
                dtNew.AcceptChanges();
            }
            if (dtOld != null)
            {
                dtOld.AcceptChanges();
            }

            //删除最后多余;
            if (sb.Length > 0 && sb[sb.Length - 1] == ';')
            {
                sb.Remove(sb.Length - 1, 1);
            }
            return sb.ToString();
        }

        /// <summary>
        /// 获取关联表中行的显示名称
        /// </summary>
        /// <returns>返回行的显示名称</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetRelateRowName(DALExecuteArgs e, string TableName, DataRow row, string v_KeyValue)
        {
            string fieldName;
            string structType;
            //型材截面参数
            if (TableName == "WPFactoryMaterialParmValue")
            {
                // The name comes from a MaterialParmName column when the row has one; otherwise
                // the key is looked up in the cached WPMaterialParm table.
                fieldName = "MaterialParmName";
                if (!row.Table.Columns.Contains(fieldName))
                {
                    return GetMaterialParmName(e, v_KeyValue);
                }
                return row[fieldName].ToString().TrimEnd();
            }
            //应用于
            if (TableName == "WPFactorySeriesStruct")
            {
                // The struct type is read only when the row carries that column, and is null
                // otherwise. Naming is then left to GetMaterialStructName together with the key
                // value passed in.
                fieldName = "BOMDoorStructType";
                structType = null;
                if (row.Table.Columns.Contains(fieldName))
                {
                    structType = row[fieldName].ToString().TrimEnd();
                }
                return GetMaterialStructName(e, structType, v_KeyValue);
            }
            //下级型材
            if (TableName == "WPFactorySeriesStructDetail")
            {
                // Detail rows are named by the key value passed in.
                return v_KeyValue;
            }
            //框型搭接方式、可选单元设置
            if (TableName == "WPFactorySeriesUnitConfig" || TableName == "WPFactorySeriesForbidUnit")
            {
                // Unit rows ignore the key argument and read their own UnitProgramID column, so
                // their table must contain that column.
                fieldName = "UnitProgramID";
                return GetWPUnitProgram(e, row[fieldName].ToString());
            }
            // The caller receives empty text, and the row is omitted from name lists.
            return string.Empty;
        }

        /// <summary>
        /// 获取字段的标题、数据类型、控件类型
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void GetChildParmUpdataRecord(DALExecuteArgs e, string v_Field, out string fieldCaption, out string dataType, out string ctlType)
        {
            string[] values = null;
            string sql;
            DataTable dtFAU;

            // The defaults are the field code as caption and empty type and control type. They are
            // returned when WPFAuCode has no row, and because nothing is cached in that case, the
            // query runs again on the next call for that field.
            fieldCaption = v_Field;
            dataType = string.Empty;
            ctlType = string.Empty;
            // A cached entry returns without any query. The cache key is the field code alone, so
            // a code has one caption and type across all tables.
            if (dicFieldInfo.ContainsKey(v_Field))
            {
                values = dicFieldInfo[v_Field];
                fieldCaption = values[0];
                dataType = values[1];
                ctlType = values[2];
                return;
            }
            // Apostrophes are doubled so the field code fits inside the quoted SQL literal. Only
            // rows with RelateType 0 are considered.
            sql = string.Format(@"
select  FieldCaption, DataType, ControlType
from    dbo.WPFAuCode
where   RelateType=0 and Code ='{0}'
", v_Field.Replace("'", "''"));
            dtFAU = ExecuteQuery(e, sql, null);
            if (dtFAU == null || dtFAU.Rows.Count <= 0)
            {
                return;
            }
            // A blank caption in WPFAuCode falls back to the field code.
            fieldCaption = string.IsNullOrWhiteSpace(dtFAU.Rows[0]["FieldCaption"].ToString()) ? v_Field : dtFAU.Rows[0]["FieldCaption"].ToString().TrimEnd();
            dataType = dtFAU.Rows[0]["DataType"].ToString().TrimEnd();
            ctlType = dtFAU.Rows[0]["ControlType"].ToString().TrimEnd();
            // Only successful lookups are cached.
            dicFieldInfo.Add(v_Field, new string[] { fieldCaption, dataType, ctlType });
        }

        /// <summary>
        /// 获取字段的常量值列表
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void GetConstValue(DALExecuteArgs e, string v_Field, out Dictionary<string, string> dicValue)
        {
            string sql;
            DataTable dt;
            string constValue, constText;
            // DefaultGlassInstallType shares the constant list of GlassInstallType, both for
            // lookup and for the cache key.
            if (v_Field == "DefaultGlassInstallType")
            {
                v_Field = "GlassInstallType";
            }
            // Lists are cached per field, including empty ones, so a field with no constants is
            // queried once. The output dictionary is never null.
            if (dicConstValue.ContainsKey(v_Field))
            {
                dicValue = dicConstValue[v_Field];
                return;
            }
            dicValue = new Dictionary<string, string>(0);
            sql = string.Format("", v_Field);
            dt = ExecuteQuery(e, sql, null);
            if (dt != null && dt.Rows.Count > 0)
            {
                // When a value appears twice, the first text is kept and later ones are ignored.
                foreach (DataRow row in dt.Rows)
                {
                    constValue = row["ConstValue"].ToString().TrimEnd();
                    constText = row["ConstText"].ToString().TrimEnd();
                    if (dicValue.ContainsKey(constValue))
                    {
                        continue;
                    }
                    dicValue.Add(constValue, constText);
                }
            }
            // The cached dictionary is the same object that is returned, so callers share it.
            dicConstValue.Add(v_Field, dicValue);
        }

        /// <summary>
        /// 常量值转换为显示文本
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void GetConstText(DALExecuteArgs e, string v_Field, ref string value)
        {
            Dictionary<string, string> dicValue;
            GetConstValue(e, v_Field, out dicValue);
            if (dicValue == null)
            {
                return;
            }
            // The lookup uses exact string keys, so "02" does not match a stored "2". An unmapped
            // value is left unchanged.
            if (!dicValue.ContainsKey(value))
            {
                return;
            }
            value = dicValue[value];
        }

        /// <summary>
        /// 编码ID转换为编码
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void GetNCode(DALExecuteArgs e, int v_NCodeClassID, ref string oldValue, ref string newValue)
        {
            long newID = 0;
            long oldID = 0;
            int recordCount = 0;
            string errorMsg = null;
            string[] sortFields;
            int pageCount;
            enDataProxyError proxyError;
            string message;
            string filter;
            DataSet dtParm = null;
            DataTable dt;
            DataRow[] rows;
            // Null or unparsable IDs become 0, and 0 then takes part in the filter like any other
            // ID.
            if (newValue != null)
            {
                long.TryParse(newValue, out newID);
            }
            if (oldValue != null)
            {
                long.TryParse(oldValue, out oldID);
            }
            sortFields = null;
            pageCount = 0;
            proxyError = default(enDataProxyError);
            message = "";
            // Both IDs are fetched in one request. New 205, old 101 and class 3 give "NCodeItemID
            // in (205, 101) and NCodeClassID = 3".
            filter = string.Format("NCodeItemID in ({0}, {1}) and NCodeClassID = {2}", newID, oldID, v_NCodeClassID);
            // The result is read through its NCodeItemID and NCode columns, which are the two
            // names requested in the column argument.
            dt = GetPage.Work(0, 0, true, e.DBName, 0L, e.LoginName, 30300, "NCodeItemID, NCode", dtParm, filter, 0, sortFields, 0, 0, true, false, out recordCount, out errorMsg, out proxyError, out pageCount, out message);
            if (dt == null)
            {
                return;
            }
            // Each side is replaced only when its ID is found, so an unknown ID stays as its
            // numeric text.
            rows = dt.Select("NCodeItemID = " + newID);
            if (rows.Length != 0)
            {
                newValue = rows[0]["NCode"].ToString().TrimEnd();
            }
            // The old value is looked up separately, so a missing old code does not undo the new
            // one already resolved.
            rows = dt.Select("NCodeItemID = " + oldID);
            if (rows.Length == 0)
            {
                return;
            }
            oldValue = rows[0]["NCode"].ToString().TrimEnd();
        }

        /// <summary>
        /// 获取材料参数名称
        /// </summary>
        /// <returns>获取材料参数名称</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetMaterialParmName(DALExecuteArgs e, string MaterialParmID)
        {
            string sql;
            DataRow[] row;
            if (string.IsNullOrWhiteSpace(MaterialParmID))
            {
                return string.Empty;
            }
            // The whole WPMaterialParm table is loaded on first use and kept for the process, so
            // parameters added later show as IDs until restart. A null result is not kept, so the
            // load is retried on the next call.
            if (dtMaterialParm == null)
            {
                sql = @"
select  MaterialParmID, MaterialParmName
from    dbo.WPMaterialParm";
                dtMaterialParm = ExecuteQuery(e, sql, null);
            }
            // Without a table, the ID text itself serves as the name.
            if (dtMaterialParm == null)
            {
                return MaterialParmID;
            }
            // The ID goes unquoted into the filter, so it must be numeric text.
            row = dtMaterialParm.Select("MaterialParmID = " + MaterialParmID);
            if (row.Length == 0)
            {
                return MaterialParmID;
            }
            return row[0]["MaterialParmName"].ToString().TrimEnd();
        }

        /// <summary>
        /// 获取材料常量名称
        /// </summary>
        /// <returns>获取材料常量名称</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetConstParmName(DALExecuteArgs e, string ConstParmID)
        {
            string sql;
            DataRow[] row = null;
            if (string.IsNullOrWhiteSpace(ConstParmID))
            {
                return string.Empty;
            }
            // WPConstParm is cached the same way: loaded once, kept for the process, and retried
            // only while the load returns null.
            if (dtConstParm == null)
            {
                sql = @"
select  ConstParmID, ConstParmName 
from    dbo.WPConstParm";
                dtConstParm = ExecuteQuery(e, sql, null);
            }
            if (dtConstParm == null)
            {
                return ConstParmID;
            }
            row = dtConstParm.Select("ConstParmID = " + ConstParmID);
            if (row.Length == 0)
            {
                return ConstParmID;
            }
            return row[0]["ConstParmName"].ToString().TrimEnd();
        }

        /// <summary>
        /// 获取配件单元枚举表（WPUnitProgram）
        /// </summary>
        /// <returns>获取配件单元名称</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetWPUnitProgram(DALExecuteArgs e, string s)
        {
            string sql;
            DataRow[] row;
            if (string.IsNullOrWhiteSpace(s))
            {
                return string.Empty;
            }
            // WPUnitProgram is cached the same way, so a unit added later is shown by its ID until
            // restart.
            if (dtUnitProgram == null)
            {
                sql = @"
select  UnitProgramID, UnitProgramName
from    dbo.WPUnitProgram";
                dtUnitProgram = ExecuteQuery(e, sql, null);
            }
            if (dtUnitProgram == null)
            {
                return s;
            }
            // The unit ID is placed unquoted into the filter, so it must be numeric text. An
            // unknown ID is returned unchanged.
            row = dtUnitProgram.Select("UnitProgramID = " + s);
            if (row.Length == 0)
            {
                return s;
            }
            else
            {
                return row[0]["UnitProgramName"].ToString().TrimEnd();
            }
        }

        /// <summary>
        /// 获取型材系列日志标题
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetLogTitle(t_BigID v_FactorySeriesID)
        {
            // The series ID, or empty text when it is null, fills the only placeholder in
            // LogTitleFormat.
            return string.Format(LogTitleFormat, !v_FactorySeriesID.Value.HasValue ? string.Empty : v_FactorySeriesID.Value.ToString());
        }
        #endregion
        #region 日志记录
        /// <summary>
        /// 型材系列添加日志
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WPFactorySeries_AddLog(DALExecuteArgs e, t_BigID v_SysLogID, t_BigID v_FactorySeriesID, string type, string value, string LogText)
        {
            // Only two type values produce a record. Any other type returns without writing
            // anything.
            string logDesc = GetLogTitle(v_FactorySeriesID);
            if (type == "WPFactorySeriesMaterial")
            {
                logDesc = logDesc + string.Format("_型材设置_添加", value);
            }
            else if (type == "WPFactorySeriesParmValue")
            {
                logDesc = logDesc + "_非型材参数设置_添加";
            }
            else
            {
                return;
            }
            // The record uses the operate type, the title plus suffix as its description, LogText
            // as its body, and empty extra text.
            dalSBSysLog.SBSysLog_Insert(e, v_SysLogID, new t_nUser(e.LoginName), new t_Desc(ModuleName), new t_Desc(OperateType), new t_nDesc(logDesc), new t_nText(LogText), new t_nDesc(string.Empty));
        }

        /// <summary>
        /// 型材系列修改日志
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WPFactorySeries_EditLog(DALExecuteArgs e, t_BigID v_SysLogID, t_BigID v_FactorySeriesID, string type, string value, string LogText)
        {
            // The type selects the description suffix appended to the title.
            string logDesc = GetLogTitle(v_FactorySeriesID);
            switch (type)
            {
                case "WPFactorySeriesMaterial":
                    logDesc = logDesc + string.Format("", value);
                    break;
                case "WPMaterialMoreSetting_FactorySeriesMaterial":
                    logDesc = logDesc + string.Format("_非型材参数设置_添加", value);
                    break;
                case "WPFactorySeriesParmValue":
                    logDesc = logDesc + "_非型材参数设置_修改";
                    break;
                case "WPMaterialMoreSetting_FactorySeriesBindDetailWhole":
                    logDesc = logDesc + string.Format("_生产设置_修改", value);
                    break;
                case "WPMaterialMoreSetting_FactorySeriesBindDetailUnit":
                    logDesc = logDesc + string.Format("_可选单元设置_修改", value);
                    break;
                case "WPFactorySeriesUnitConfig":
                    logDesc = logDesc + "_框型搭接方式_修改";
                    break;
                case "WPFactorySeries_ProduceSetting":
                    logDesc = logDesc + "_生产设置_修改";
                    break;
                case "WPMaterialMoreSetting_FactorySeriesStructDetail":
                    logDesc = logDesc + string.Format("_下级型材_修改", value);
                    break;
                case "WPFactorySeriesForbidUnit":
                    logDesc = logDesc + "_可选单元设置_修改";
                    break;
                case "WPFactorySeries_MoreSetting":
                    logDesc = logDesc + "_更多信息设置_修改";
                    break;
                case "WPFactorySeries_GlassSet":
                    logDesc = logDesc + "_玻璃信息维护_玻璃设置";
                    break;
                // A type not listed here writes no record.
                default:
                    return;
            }
            dalSBSysLog.SBSysLog_Insert(e, v_SysLogID, new t_nUser(e.LoginName), new t_Desc(ModuleName), new t_Desc(OperateType), new t_nDesc(logDesc), new t_nText(LogText), new t_nDesc(string.Empty));
        }

        /// <summary>
        /// 型材系列删除日志
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WPFactorySeries_DeleteLog(DALExecuteArgs e, t_BigID v_SysLogID, t_BigID v_FactorySeriesID, string type, string value, string LogText)
        {
            // Only material deletions are logged. Any other type returns without writing.
            string logDesc = GetLogTitle(v_FactorySeriesID);
            if (type != "WPFactorySeriesMaterial")
            {
                return;
            }
            logDesc = logDesc + string.Format("", value, LogText);
            // The record body is empty text, so only the description identifies what was deleted.
            dalSBSysLog.SBSysLog_Insert(e, v_SysLogID, new t_nUser(e.LoginName), new t_Desc(ModuleName), new t_Desc(OperateType), new t_nDesc(logDesc), new t_nText(string.Empty), new t_nDesc(string.Empty));
        }

        /// <summary>
        /// 型材系列状态修改日志，并更新型材系列版本
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WPFactorySeries_StatusLog(DALExecuteArgs e, enLogStatus v_LogStatus, t_BigID v_FactorySeriesID, t_Status ActivityPressType, t_Status v_OtherStatus)
        {
            // Text is built only for the Edit status. Any other status leaves the text empty, so
            // neither the version nor the series log is touched.
            string logText = "";
            if (v_LogStatus == enLogStatus.Edit)
            {
                DataTable dt = dalWPFactorySeries.WPFactorySeries_Get(e, v_FactorySeriesID);
                if (dt != null && dt.Rows.Count > 0)
                {
                    DataRow row = dt.Rows[0];
                    // The stored row must have the ActivityPressType column before its value can
                    // be compared with the submitted one.
                    if (dt.Columns.Contains("ActivityPressType"))
                    {
                        AppendStatusChange(e, row, "ActivityPressType", ActivityPressType, ref logText);
                        AppendStatusChange(e, row, "ActivityPressType", ActivityPressType, ref logText);
                        AppendStatusChange(e, row, "ActivityPressType", ActivityPressType, ref logText);
                    }
                }
                if (logText != "")
                {
                    logText = "[编辑][" + logText + "]";
                }
            }
            // The version is bumped and a series log is written only when at least one status
            // changed. The new version number is stored with the log record.
            if (logText != "")
            {
                // The version is written to the series before the log insert, and the same number
                // goes into the log.
                long version = UpdateVersion(e, v_FactorySeriesID);
                dalWPFactorySeriesLog.InsertLog(e, new t_nDesc(""), v_FactorySeriesID, new t_BigDesc(logText), new t_Bool((byte?)0), new t_BigID(version));
            }
        }

        /// <summary>
        /// 记录状态字段的变化
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void AppendStatusChange(DALExecuteArgs e, DataRow row, string v_Field, t_Status v_NewValue, ref string logText)
        {
            // Equal trimmed texts, including both empty, end the call with no entry. A null
            // submitted value has empty text.
            if (row[v_Field].ToString().TrimEnd().Equals(v_NewValue.Value.ToString().TrimEnd()))
            {
                return;
            }
            Dictionary<string, string> dicValue;
            // The constant list for the field, which is never null, turns each code into its
            // display text.
            GetConstValue(e, v_Field, out dicValue);
            int oldValue, newValue;
            // Unparsable text becomes 0 on either side. Code texts are looked up by the parsed
            // integer, so stored "02" is found as "2".
            int.TryParse(row[v_Field].ToString(), out oldValue);
            int.TryParse(v_NewValue.Value.ToString(), out newValue);
            string oldText = "";
            string newText = "";
            if (dicValue.ContainsKey(oldValue.ToString()))
            {
                oldText = dicValue[oldValue.ToString()];
            }
            if (dicValue.ContainsKey(newValue.ToString()))
            {
                newText = dicValue[newValue.ToString()];
            }
            // Entries are joined with semicolons in the form old text, arrow, new text. An
            // unmapped code contributes empty text on its side.
            if (logText != "")
            {
                logText = logText + ";";
            }
            logText = logText + oldText + "->" + newText;
        }

        /// <summary>
        /// 更新型材系列版本并记录日志
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WPFactorySeries_InsertVersionLog(DALExecuteArgs e)
        {
            // The default series ID is passed to UpdateVersion, and the log record uses the fixed
            // series ID shown, with no log text.
            long version = UpdateVersion(e, default(t_BigID));
            dalWPFactorySeriesLog.InsertLog(e, new t_nDesc(""), new t_BigID(7888L), default(t_BigDesc), new t_Bool((byte?)0), new t_BigID(version));
        }

        /// <summary>
        /// 修改型材系列版本
        /// </summary>
        /// <returns>返回新的版本号</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static long UpdateVersion(DALExecuteArgs e, t_BigID v_FactorySeriesID)
        {
            // The version is built from the current local time as the digits of yyyyMMddHHmmssfff.
            long version = 0;
            DateTime now = DateTime.Now;
            // The 17 digits always parse and fit in a long, whose maximum has 19 digits. Two calls
            // within the same millisecond produce the same version.
            long.TryParse(now.ToString("yyyyMMddHHmmssfff"), out version);
            // The number is stored for the given series and also returned, so callers can write
            // the same value into their log record.
            dalWPFactorySeries.WPFactorySeries_UpdateVersion(e, v_FactorySeriesID, new t_BigID(version));
            return version;
        }
        #endregion
    }
}
