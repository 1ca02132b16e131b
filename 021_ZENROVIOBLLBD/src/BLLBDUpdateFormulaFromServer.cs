/*
 * Copies formula, material and configuration data, received as server-side tables, into the local
 * database for one item per call, through two DAL objects. Each public sync method wraps a long,
 * fixed sequence of DAL calls in a delegate and runs it once through DBHelper.ExecInTrans, so all
 * of its steps share one transaction. The delegate returns early at several points when a key
 * table is missing or empty. OnGetSPTypeMethod maps a type code to a method name and, for both
 * sync types, replaces the two ID-mapping dictionaries that the WP method hands to many DAL calls.
 * A private recursive helper resolves a server NCodeItemID to a local one, inserting or updating
 * BDNCode and MMItemCategory rows as needed.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ZENROVIO.BLLCommon;
using ZENROVIO.IBLLBD;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.Contants;

namespace ZENROVIO.BLLBD
{
    /// <summary>
    /// BLL业务逻辑层，从服务器同步配方、物料及配置数据
    /// </summary>
    public partial class BLLBDUpdateFormulaFromServer : BLLObjectBase
    {
        /// <summary>
        /// Performs nearly every read and write of the sync; it is created once per instance in the
        /// constructor and reused by all methods, including the recursive helper.
        /// </summary>
        IDALBD.IDALBDUpdateFormulaFromServer dalUpdateFormulaFromServer;
        /// <summary>
        /// Used only to write BDNCodeClass rows, by both sync methods, each time keyed by a factory
        /// series ID.
        /// </summary>
        IDALBD.IDALBDFormulaImport dalFormulaImport;

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BLLBDUpdateFormulaFromServer()
        {
            // Both DAL objects come from DALFactoryBD, so an instance is ready to use right after
            // construction; nothing else in the class assigns these fields.
            dalUpdateFormulaFromServer = DALFactoryBD.DataOpeartion.CreateUpdateFormulaFromServer();
            dalFormulaImport = DALFactoryBD.DataOpeartion.CreateBDFormulaImport();
        }
        #endregion

        /// <summary>
        /// Stays null until OnGetSPTypeMethod runs for one of the two sync types; the WP method
        /// passes this same instance to several DAL calls, so any entry one of them adds is visible
        /// to the calls that follow in the same run.
        /// </summary>
        Dictionary<long, long> dicSeriesLevelID;  //复制配置层级，key=原Server层级ID,value=复制后的Server层级ID
        /// <summary>
        /// Shares the lifecycle of dicSeriesLevelID and is passed to the material,
        /// material-parameter, header, detail, serial-number formula and common DAL calls of the WP
        /// method.
        /// </summary>
        Dictionary<long, long> dicNCodeItemID;  //复制配置层级，key=原Server物料编码ID（存在BD库的BDNCode表中）,value=复制后的Server物料编码ID（存在BD库的BDNCode表中）
        /// <summary>
        /// Overrides the base-class hook that turns a type code into a method name. For the WP and
        /// BOMDoor codes it also creates fresh mapping dictionaries, so IDs mapped in an earlier
        /// run cannot leak into the next; any other code yields an empty string and leaves the
        /// dictionaries untouched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string strSPName = "";
            switch (iSPType)
            {
                case (int)SPType.SPType_UpdateFormulaFromServer_WP:
                    {
                        this.dicSeriesLevelID = new Dictionary<long, long>();//层级
                        this.dicNCodeItemID = new Dictionary<long, long>();
                        strSPName = "BLLBDUpdateFormulaFromServer_WP";
                        break;
                    }
                case (int)SPType.SPType_UpdateFormulaFromServer_BOMDoor:
                    {
                        this.dicSeriesLevelID = new Dictionary<long, long>();//层级
                        this.dicNCodeItemID = new Dictionary<long, long>();

                        // The BOMDoor case resets the same two dictionaries, although the BOMDoor
                        // method itself works with a local header-ID map and the objDicSeriesLevel
                        // argument.
                        strSPName = "BLLBDUpdateFormulaFromServer_BOMDoor";
                        break;
                    }
                // Unknown codes map to an empty name, which the caller receives as is.
                default:
                    strSPName = "";
                    break;
            }
            return strSPName;
        }
        
        #region BLLBDUpdateFormulaFromServer_Single

        #region WP
        /// <summary>
        /// 根据BD的物料更新制单客户端某个Product下的的属性和配置
        /// </summary>
        /// <param name="args"></param>
        /// <param name="BDAccessory4NCode"></param>
        /// <param name="BDNCodeClass"></param>
        /// <param name="MMBOMDoorDetail"></param>
        /// <param name="MMBOMDoorDetailFormu"></param>
        /// <param name="MMItemBase"></param>
        /// <param name="WPFactoryGlassFormula"></param>
        /// <param name="WPFactoryMaterialParmValue"></param>
        /// <param name="WPFactorySeries"></param>
        /// <param name="WPFactorySeriesBindDetail"></param>
        /// <param name="WPFactorySeriesDefaultStruct"></param>
        /// <param name="WPFactorySeriesForbidCustomUnit"></param>
        /// <param name="WPFactorySeriesForbidUnit"></param>
        /// <param name="WPFactorySeriesLevel"></param>
        /// <param name="WPFactorySeriesMaterial"></param>
        /// <param name="WPFactorySeriesParmValue"></param>
        /// <param name="WPFactorySeriesSpecialUnit"></param>
        /// <param name="WPFactorySeriesStruct"></param>
        /// <param name="WPFactorySeriesStructDetail"></param>
        /// <param name="WPFactorySeriesUnitConfig"></param>
        /// <param name="CurrentItemNCodeID"></param>
        /// <param name="CurrentFactorySeriesID"></param>
        /// <param name="CurrentFactorySeriesName"></param>
        /// <param name="UpdateTime"></param>
        /// <param name="MMUOM"></param>
        /// <param name="MMUOMGroup"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BLLBDUpdateFormulaFromServer_WP(DALExecuteArgs args, 
            t_BigID CurrentItemNCodeID, t_BigID CurrentFactorySeriesID, t_nDesc CurrentFactorySeriesName,
            t_Table WPFactorySeries, t_Table WPFactorySeriesLevel, t_Table WPFactorySeriesBindDetail, t_Table WPFactorySeriesParmValue,
            t_Table WPFactorySeriesMaterial, t_Table WPFactorySeriesStruct, t_Table WPFactorySeriesStructDetail,
            t_Table WPFactorySeriesDefaultStruct, t_Table WPFactoryMaterialParmValue, t_Table WPFactorySeriesUnitConfig,
            t_Table WPFactorySeriesForbidUnit, t_Table WPFactorySeriesForbidCustomUnit, t_Table WPFactorySeriesSpecialUnit,
            t_Table WPFactoryGlassFormula, t_Table MMItemBase, t_Table ItemBDNCode,
            t_Table MMBOMDoorHeader, t_Table MMBOMDoorDetail, t_Table MMBOMDoorHeaderParm, 
            t_Table MMBOMDoorSNFormula, t_Table MMBOMDoorParmValueLimit,
            t_Table WPFormula, t_Table WPFormulaSingleCondition, t_Table WPFormulaMoreCondition, t_Table WPFormulaMoreVariableHeader, t_Table WPFormulaMoreVariableDetail,
            t_Table BDNCodeClass, t_Table MMBOMDoorParm, t_Table AllMMItemBase, t_Table AllBDNCode, t_Table BDAccessory4NCode,
            t_Table MMItemCategory, t_DTSmall UpdateTime, t_Table MMBOMDoorDetailFormu, t_Table WPFormulaParmConditon,
            t_Table MMUOM, t_Table MMUOMGroup
            )
        {
            // Holds all sync work so that it runs as one unit inside ExecInTrans at the end of the
            // method; no DAL call is made before that point.
            DBHelper.ExecInTransDelegate DGExec = null;

            DataRow drFactorySeries = null;
            // Only the first series row is used; it is captured outside the delegate, later
            // updated in place with the local series ID, and passed by reference to the
            // bind-detail step.
            if (WPFactorySeries.Value.Rows.Count > 0)
            {
                drFactorySeries = WPFactorySeries.Value.Rows[0];
            }

            DGExec = delegate
            {
                #region 只供WP添加物料参数和公式用

                // The filter string is built by concatenating the current ID; if AllMMItemBase has
                // no row for this item, the delegate returns at once and no DAL call is made.
                DataRow[] dataRow = AllMMItemBase.Value.Select("NCodeItemID=" + CurrentItemNCodeID);
                if (dataRow.Length <= 0) return;

                //1、建套装系列
                if (WPFactorySeries.Value.Rows.Count > 0)
                {
                    {//转换后取最后修改时间
                        // The same LastUpdatetime conversion is applied to the level rows and the
                        // item rows below, before each table is handed to the DAL.
                        drFactorySeries["LastUpdatetime"] = (DateTime?)ConvertByStringMaxTime(drFactorySeries["LastUpdatetime"]);
                    }
                }
                // The local series ID returned by the DAL is stored back into the source row, so
                // the row later passed to the bind-detail call and read for ServerName carries it;
                // FactorySeriesID is then read from that row and keys every later series-level
                // call.
                drFactorySeries["FactorySeriesID"] = this.BLLBDUpdateFormulaFromServer_WP_WPFactorySeries(args, drFactorySeries,
                                                                                                CurrentItemNCodeID, CurrentFactorySeriesID,
                                                                                                CurrentFactorySeriesName, dataRow, UpdateTime);
                long FactorySeriesID = (long)drFactorySeries["FactorySeriesID"];

                #region 建层级
                // Zero means that no model-system level is known; it stays zero when the level
                // table is null, and all later calls that take ModelSysLevel then receive zero.
                long ModelSysLevel = 0;
                if (WPFactorySeriesLevel.Value != null)
                {
                    {//转换后取最后修改时间
                        foreach (DataRow dr in ((DataTable)WPFactorySeriesLevel.Value).Rows)
                        {
                            dr["LastUpdatetime"] = (DateTime?)ConvertByStringMaxTime(dr["LastUpdatetime"]);
                            
                        }
                    }
                    // Levels are written first and only then scanned, so the scan reads
                    // FactorySeriesLevelID after the DAL call; the first row with bModelSys equal
                    // to 1 wins. For rows flagged 0, 1, 1, the ID of the second row is taken.
                    dalUpdateFormulaFromServer.BLLBDUpdateFormulaFromServer_WP_WPFactorySeriesLevel(args, FactorySeriesID, (DataTable)WPFactorySeriesLevel.Value);
                    foreach (DataRow drFactorySeriesLevel in ((DataTable)WPFactorySeriesLevel.Value).Rows)
                    {
                        if ((int)drFactorySeriesLevel["bModelSys"] == 1)
                        {
                            ModelSysLevel = (long)drFactorySeriesLevel["FactorySeriesLevelID"];
                            break;
                        }
                    }
                    if (ModelSysLevel == 0)
                    {
                        // When no row is flagged, the DAL supplies the level through the ref
                        // argument; if the DAL leaves it at zero, later calls still get zero.
                        dalUpdateFormulaFromServer.BLLBDUpdateFormulaFromServer_WP_ModelLevel(args, FactorySeriesID, ref ModelSysLevel);
                    }
                }
                #endregion

                #region 以下同步工厂属性和配置给原厂家

                //同步绑定
                dalUpdateFormulaFromServer.BLLBDUpdateFormulaFromServer_WP_WPFactorySeriesBindDetail(args,
                    FactorySeriesID,
                    WPFactorySeriesBindDetail != null && WPFactorySeriesBindDetail.Value != null ? (DataTable)WPFactorySeriesBindDetail.Value : null,
                    ModelSysLevel,
                    ref drFactorySeries
                    );

                //同步属性
                dalUpdateFormulaFromServer.BLLBDUpdateFormulaFromServer_WP_WPFactorySeriesParmValue(args, FactorySeriesID, (DataTable)WPFactorySeriesParmValue.Value, ModelSysLevel);

                //同步物料
                dalUpdateFormulaFromServer.BLLBDUpdateFormulaFromServer_WP_WPFactorySeriesMaterial(args, FactorySeriesID, WPFactorySeriesMaterial != null ? (DataTable)WPFactorySeriesMaterial.Value : null
                    , ModelSysLevel
                    , this.dicNCodeItemID
                    , this.dicSeriesLevelID);

                //同步结构
                long FactorySeriesStructID = dalUpdateFormulaFromServer.BLLBDUpdateFormulaFromServer_WP_WPFactorySeriesStruct(args, FactorySeriesID, WPFactorySeriesStruct != null ? (DataTable)WPFactorySeriesStruct.Value : null, ModelSysLevel);

                //同步结构部位
                if (FactorySeriesStructID != 0) dalUpdateFormulaFromServer.BLLBDUpdateFormulaFromServer_WP_WPFactorySeriesStructDetail(args, FactorySeriesStructID, (DataTable)WPFactorySeriesStructDetail.Value);

                //同步默认系列
                dalUpdateFormulaFromServer.BLLBDUpdateFormulaFromServer_WP_WPFactorySeriesDefaultStruct(args, FactorySeriesID, (DataTable)WPFactorySeriesDefaultStruct.Value);

                //同步物料参数
                dalUpdateFormulaFromServer.BLLBDUpdateFormulaFromServer_WP_WPFactoryMaterialParmValue(args, FactorySeriesID,this.dicNCodeItemID,this.dicSeriesLevelID, (DataTable)WPFactoryMaterialParmValue.Value, ModelSysLevel);

                //同步墙板
                dalUpdateFormulaFromServer.BLLBDUpdateFormulaFromServer_WP_WPFactorySeriesUnitConfig(args, FactorySeriesID, (DataTable)WPFactorySeriesUnitConfig.Value);

                //同步禁用非模型
                dalUpdateFormulaFromServer.BLLBDUpdateFormulaFromServer_WP_WPFactorySeriesForbidUnit(args, FactorySeriesID, (DataTable)WPFactorySeriesForbidUnit.Value);

                //同步禁用墙板
                dalUpdateFormulaFromServer.BLLBDUpdateFormulaFromServer_WP_WPFactorySeriesForbidCustomUnit(args, FactorySeriesID, (DataTable)WPFactorySeriesForbidCustomUnit.Value);

                //同步特殊参数
                dalUpdateFormulaFromServer.BLLBDUpdateFormulaFromServer_WP_WPFactorySeriesSpecialUnit(args, FactorySeriesID, (DataTable)WPFactorySeriesSpecialUnit.Value);

                //同步玻璃墙配方
                long FactoryGlassFormulaID = dalUpdateFormulaFromServer.BLLBDUpdateFormulaFromServer_WP_WPFactoryGlassFormula(args, FactorySeriesID, (DataTable)WPFactoryGlassFormula.Value, ModelSysLevel);

                #endregion

                //2、建物料
                DataRow drMaterial = (DataRow)DataTableHelper.get_initializeProductTemplate(MMItemBase.Value, 0);
                drMaterial["dbid"] = Convert.ToInt64(dataRow[0]["NCodeItemID"]);
                if (MMItemBase.Value != null)
                {
                    foreach (DataRow dr in ((DataTable)MMItemBase.Value).Rows)
                    {
                        dr["LastUpdatetime"] = (DateTime?)ConvertByStringMaxTime(dr["LastUpdatetime"]);
                    }
                }
                // The returned MaterialID is used later by the serial-number formula and assy-part
                // steps.
                long MaterialID = dalUpdateFormulaFromServer.BLLBDUpdateFormulaFromServer_WP_DicMMItemBaseID(args, FactorySeriesID, drMaterial, CurrentItemNCodeID, (DataTable)MMItemBase.Value, ModelSysLevel);

                //3、建通用料号表（MMBOMDoorHeader）
                DataTable dtMMBOMDoorHeader = null;
                // With no header rows the delegate ends here, so none of the following steps run,
                // including the category, picture and unit syncs.
                if (MMBOMDoorHeader == null || MMBOMDoorHeader.Value == null || ((DataTable)MMBOMDoorHeader.Value).Rows.Count == 0)
                {
                    return;
                }
                dtMMBOMDoorHeader = (DataTable)MMBOMDoorHeader.Value;
                
                dalUpdateFormulaFromServer.BLLBDUpdateFormulaFromServer_WP_MMBOMDoorHeader(args, FactorySeriesID, dtMMBOMDoorHeader, CurrentItemNCodeID, drMaterial,this.dicNCodeItemID, this.dicSeriesLevelID, ModelSysLevel);

                /* 这是把(WP)原始数据库的数据（作为源）复制到其他数据库（作为目的）
                 * 注意：（为防止混淆）这里的主、从指的是从BD级别的，当前方法同步的是某key下的的属性和配置
                 * 问题：如果把从当前WP级别的源数据复制到当前WP级别的目的数据库
                 * 那么目的数据库的MMBOMDoorHeaderID可能与源数据库相同，但是数据库却不一致
                 * 
                 * 换言之：如果 父WP级别的MMBOMDoorHeaderID 有和 子BD级别的MMBOMDoorHeaderID 相同
                 * 那么复制的时候就会出现问题!
                 * 因此这边把父WP和子BD区分开来
                 */
                //4、建主料号表（MMBOMDoorDetail）
                DataTable dtMMBOMDoorDetail = null;
                // Only the wrapper is checked here; the detail table may still be null, which the
                // picture sync tests before looping.
                if (MMBOMDoorDetail != null)
                {
                    dtMMBOMDoorDetail = (DataTable)MMBOMDoorDetail.Value;

                    dalUpdateFormulaFromServer.BLLBDUpdateFormulaFromServer_WP_MMBOMDoorDetail(args, dtMMBOMDoorDetail, dtMMBOMDoorHeader, CurrentItemNCodeID, this.dicNCodeItemID);
                }
                //已经删除MaterialCategoryID、NCodeClassCodeID

                //5、建通用料号公式表（MMBOMDoorDetailFormu）
                DataTable dtMMBOMDoorDetailFormu = null;
                // Detail formulas receive only the level map, not the material map.
                if (MMBOMDoorDetailFormu != null)
                {
                    dtMMBOMDoorDetailFormu = (DataTable)MMBOMDoorDetailFormu.Value;
                    dalUpdateFormulaFromServer.BLLBDUpdateFormulaFromServer_WP_MMBOMDoorDetailFormu(args, dtMMBOMDoorDetailFormu, this.dicSeriesLevelID);
                }

                //6、建通用料号公式参数表（MMBOMDoorHeaderParm）
                DataTable dtMMBOMDoorHeaderParm = null;
                if (MMBOMDoorHeaderParm != null)
                {
                    dtMMBOMDoorHeaderParm = (DataTable)MMBOMDoorHeaderParm.Value;
                    // Header parameters are passed together with the header table written just
                    // before, and they are stamped with UpdateTime.
                    dalUpdateFormulaFromServer.BLLBDUpdateFormulaFromServer_WP_MMBOMDoorHeaderParm(args, dtMMBOMDoorHeaderParm, dtMMBOMDoorHeader, UpdateTime);
                }

                //7、建工厂料号公式
                //MMBOMDoorSNFormula为NULL或行数为0时不再继续
                if (MMBOMDoorSNFormula == null || MMBOMDoorSNFormula.Value == null || ((DataTable)MMBOMDoorSNFormula.Value).Rows.Count == 0)
                {
                    return;
                }
                // Serial-number formulas use the MaterialID from the material step and the header
                // table, so they come after both. Everything below, unit sync included, is skipped
                // when this table is empty.
                DataTable dtMMBOMDoorSNFormula = (DataTable)MMBOMDoorSNFormula.Value;
                dalUpdateFormulaFromServer.BLLBDUpdateFormulaFromServer_WP_MMBOMDoorSNFormula(args, dtMMBOMDoorSNFormula,this.dicNCodeItemID, dtMMBOMDoorHeader, MaterialID, CurrentItemNCodeID, UpdateTime);
                
                //8、BD物料编码：已经删除BDNCode(MD5)其中有CategoryID、MaterialCategoryID两列

                //9、物料料号属性范围：已经删除MMBOMDoorHeaderParmValueLimit(MD5)

                //10、工厂力矩的属性范围：已经删除MMBOMDoorParmValueLimit(MD5)
                if (MMBOMDoorParmValueLimit != null && MMBOMDoorParmValueLimit.Value != null && ((DataTable)MMBOMDoorParmValueLimit.Value).Rows.Count > 0)
                {
                    // Column values go through MapColumnValue before the value limits are written;
                    // the step is skipped for a missing or empty table.
                    MapColumnValue("NCodeItemID", "NCodeItemID", (DataTable)MMBOMDoorParmValueLimit.Value);
                    //已经将ItemCategoryID转为NCodeItemID
                    dalUpdateFormulaFromServer.BLLBDUpdateFormulaFromServer_WP_MMBOMDoorParmValueLimit(args, (DataTable)MMBOMDoorParmValueLimit.Value);
                }
                
                //1==1 12、BD通用料号公式：已经删除MMDATADOOR_ID
                //WPFormula为NULL或行数为0时不再继续
                if (WPFormula == null || WPFormula.Value == null || ((DataTable)WPFormula.Value).Rows.Count == 0)
                {
                    return;
                }
                ((DataTable)WPFormula.Value).Columns.Add("FormulaFileNameName");
                dalUpdateFormulaFromServer.BLLBDUpdateFormulaFromServer_BD_WPFormula(args, CurrentItemNCodeID, FactorySeriesID, (DataTable)WPFormula.Value);

                //3==3 13、BD 公式脚本生成程序生成 WP公式表（简化公式）：已经删除MMDATADOOR_ID、MMBOMDoorHeader_MD5、MMBOMDoorSNFormula_MD5
                if (WPFormulaSingleCondition == null || WPFormulaSingleCondition.Value == null || ((DataTable)WPFormulaSingleCondition.Value).Rows.Count == 0)
                {
                    // With no single-condition rows, the DAL is still called with null, so the
                    // call is never skipped and still receives the header-parameter table; that
                    // table is passed as null only when it is missing.
                    dalUpdateFormulaFromServer.BLLBDUpdateFormulaFromServer_WP_WPFormulaSingleCondition(args, FactorySeriesID, null, MMBOMDoorHeaderParm == null || MMBOMDoorHeaderParm.Value == null ? null : (DataTable)MMBOMDoorHeaderParm.Value, ModelSysLevel);
                }
                else
                {
                    dalUpdateFormulaFromServer.BLLBDUpdateFormulaFromServer_WP_WPFormulaSingleCondition(args, FactorySeriesID, (DataTable)WPFormulaSingleCondition.Value, MMBOMDoorHeaderParm == null || MMBOMDoorHeaderParm.Value == null ? null : (DataTable)MMBOMDoorHeaderParm.Value, ModelSysLevel);
                }
                //5==5 14、BD 公式脚本生成程序生成 WP公式表（通用复杂公式）：已经删除MMBOMDoorHeader_MD5（表头数字先前旧版规则不变，使用WPFormulaMoreVariableDetail）
                if (WPFormulaMoreCondition == null || WPFormulaMoreCondition.Value == null || ((DataTable)WPFormulaMoreCondition.Value).Rows.Count == 0)
                {
                    // Same pattern for complex conditions, paired with the detail-formula table
                    // instead of the header parameters.
                    dalUpdateFormulaFromServer.BLLBDUpdateFormulaFromServer_WP_WPFormulaMoreCondition(args, FactorySeriesID, null, MMBOMDoorDetailFormu == null || MMBOMDoorDetailFormu.Value == null ? null : (DataTable)MMBOMDoorDetailFormu.Value, ModelSysLevel);
                }
                else
                {
                    dalUpdateFormulaFromServer.BLLBDUpdateFormulaFromServer_WP_WPFormulaMoreCondition(args, FactorySeriesID, (DataTable)WPFormulaMoreCondition.Value, MMBOMDoorDetailFormu == null || MMBOMDoorDetailFormu.Value == null ? null : (DataTable)MMBOMDoorDetailFormu.Value, ModelSysLevel);
                }
                //4==4 15、BD料号公式表（MMBOMDoorHeader_MD5）：已经删除
                

                //7==7 17、BD通用料号公式联合表（物料）：已经删除MMBOMDoorHeader_MD5（表头数字先前旧版规则不变，使用WPFormulaMoreVariableDetail）
                //2==2 18、工厂料号表的公式表对应的变量表：已经删除MMBOMDoorSNFormula_MD5
                dalUpdateFormulaFromServer.BLLBDUpdateFormulaFromServer_Common(args, CurrentItemNCodeID, FactorySeriesID
                    , WPFormulaMoreVariableHeader == null || WPFormulaMoreVariableHeader.Value == null ? null : (DataTable)WPFormulaMoreVariableHeader.Value
                    , WPFormulaMoreVariableDetail == null || WPFormulaMoreVariableDetail.Value == null ? null : (DataTable)WPFormulaMoreVariableDetail.Value
                    , WPFormulaParmConditon == null || WPFormulaParmConditon.Value == null ? null : (DataTable)WPFormulaParmConditon.Value
                    ,null,this.dicNCodeItemID,this.dicSeriesLevelID);

                #region 处理物料类别
                //添加处理物料类别写入
                if (BDNCodeClass != null && BDNCodeClass.Value != null)
                {
                    // Classes are written whenever the wrapper and its table exist, even when the
                    // table has no rows.
                    dalFormulaImport.BLLBDUpdateToBDClient_BDNCodeClass(args, FactorySeriesID, (DataTable)BDNCodeClass.Value);
                }
                #endregion

                #region 8==8 19、工厂BD料号表、工厂BD料号参数表
                long BDAccessory4NCodeID = 0;
                //20、BD物料表（工厂）
                if (BDAccessory4NCode != null && BDAccessory4NCode.Value != null)
                {
                    if (((DataTable)BDAccessory4NCode.Value).Rows.Count > 0)
                    {
                        // Accessory rows are written first, then the row whose NCodeItemID equals
                        // the template row's dbid is looked up; parameters are synced from the
                        // whole accessory table together with AllBDNCode.
                        dalUpdateFormulaFromServer.BLLBDUpdateFormulaFromServer_WP_BDAccessory4NCode(args, drMaterial, (DataTable)BDAccessory4NCode.Value, UpdateTime);
                        DataRow[] drTempBDAccessory4NCode = ((DataTable)BDAccessory4NCode.Value).Select("NCodeItemID=" + drMaterial["dbid"]);
                        if (drTempBDAccessory4NCode.Length > 0)
                            BDAccessory4NCodeID = (long)drTempBDAccessory4NCode[0]["BDAccessory4NCodeID"];

                        //21、BD物料参数表（工厂）
                        dalUpdateFormulaFromServer.BLLBDUpdateFormulaFromServer_WP_BDAccessory4NCodeParam(args, (DataTable)BDAccessory4NCode.Value, (DataTable)AllBDNCode.Value, UpdateTime);
                    }
                }
                #endregion

                //9==9 22、子件表（工厂）及其关联表
                dalUpdateFormulaFromServer.BLLBDUpdateFormulaFromServer_WP_AssyPart(args, drMaterial, MaterialID, UpdateTime);

                #region 同步(所有)通用排版图片
                /* 因为全套都是从别人的客户端下来的，所以要重新建索引，这里传入ref
                *
                * 为什么不在配置脚本时建立?
                * 因为那边只有MMItemBase没有BDNCode，MMItemBase用的NCodeItemID只有间接管理，不能对应找到BDNCode
                * 而第三方客户端的BDNCode有，很容易映射NCodeItemID
                */

                if (dtMMBOMDoorDetail != null && dtMMBOMDoorDetail.Rows.Count > 0)
                {
                    // Client configuration is loaded once per call, keyed by the series row's
                    // ServerName, and a view is derived from it for item lookups.
                    DataTable dtCONSPiClient = MemBigData.GetClientConfigFormulaData(args, (string)drFactorySeries["ServerName"]);
                    DataTable dtCONSPiView = MemBigData.GetClientConfigFormulaView(dtCONSPiClient);

                    DataTable dtFormulaUsedPlacardBDGrid = new DataTable();
                    dtFormulaUsedPlacardBDGrid.Columns.Add("MasterGridViewID").DataType = typeof(long);

                    foreach (DataRow drMMBOMDoorDetail in dtMMBOMDoorDetail.Rows)
                    {
                        long MasterGridViewID = Convert.ToInt64(drMMBOMDoorDetail["MasterGridViewID"]);

                        DataRow[] drsFormulaUsedPlacardBDGrid = dtFormulaUsedPlacardBDGrid.Select("MasterGridViewID=" + MasterGridViewID);
                        if (drsFormulaUsedPlacardBDGrid.Length > 0) continue;

                        if (MasterGridViewID > 0)
                        {
                            DataRow drFormulaUsedPlacardBDGrid = dtFormulaUsedPlacardBDGrid.NewRow();
                            drFormulaUsedPlacardBDGrid["MasterGridViewID"] = MasterGridViewID;
                            dtFormulaUsedPlacardBDGrid.Rows.Add(drFormulaUsedPlacardBDGrid);
                            // bBomExist becomes true only when the detail's MMItemBaseID appears
                            // as NCodeItemID in the view and the client table holds a row whose
                            // PMECoreID equals this MasterGridViewID.
                            bool bBomExist = false;
                            DataRow[] drCONSPiClient2 = dtCONSPiView.Select("NCodeItemID=" + drMMBOMDoorDetail["MMItemBaseID"]);
                            if (drCONSPiClient2.Length > 0)
                            {
                                DataRow[] drBOMExist = dtCONSPiClient.Select("PMECoreID=" + Convert.ToInt64(drMMBOMDoorDetail["MasterGridViewID"]));
                                if (drBOMExist.Length > 0) bBomExist = true;
                            }
                            // The ID is passed by ref, but the seen-set already holds the source
                            // value, so a value changed by the DAL does not affect the duplicate
                            // check.
                            dalUpdateFormulaFromServer.BLLBDUpdateFormulaFromServer_WP_PMECore(args, FactorySeriesID, ref MasterGridViewID, (DataTable)AllMMItemBase.Value, bBomExist);
                        }
                    }
                }
                #endregion
                //同步其他所有信息
                if (MMItemCategory != null && MMItemCategory.Value != null && ((DataTable)MMItemCategory.Value).Rows.Count > 0)
                {
                    dalUpdateFormulaFromServer.BLLBDUpdateFormulaFromServer_WP_MMItemCategory(args, (DataTable)MMItemCategory.Value);
                }
                dalUpdateFormulaFromServer.BLLBDUpdateFormulaFromServer_WP_BDCategory(args, UpdateTime);
                dalUpdateFormulaFromServer.BLLBDUpdateFormulaFromServer_WP_BDCategoryParam(args, UpdateTime);
                dalUpdateFormulaFromServer.BLLBDUpdateFormulaFromServer_WP_WPFormulaHide(args, UpdateTime);




                #region 同步参数库内单位设置

                // When the server sends unit rows they are written; otherwise a variant that takes
                // no data runs instead, so exactly one of the two runs here. The same rule holds
                // for unit groups below.
                if (MMUOM != null && MMUOM.Value != null && ((DataTable)MMUOM.Value).Rows.Count > 0)
                {
                    dalUpdateFormulaFromServer.BLLBDUpdateFormulaFromServer_WP_MMUOM(args, (DataTable)MMUOM.Value);
                }
                else
                {
                    dalUpdateFormulaFromServer.BLLBDUpdateFormulaFromServer_WP_SynMMUOM(args);
                }

                if (MMUOMGroup != null && MMUOMGroup.Value != null && ((DataTable)MMUOMGroup.Value).Rows.Count > 0)
                {
                    dalUpdateFormulaFromServer.BLLBDUpdateFormulaFromServer_WP_MMUOMGroup(args, (DataTable)MMUOMGroup.Value);
                }
                else
                {
                    dalUpdateFormulaFromServer.BLLBDUpdateFormulaFromServer_WP_SynMMUOMGroup(args);
                }
                #endregion
                #endregion
            };
            // All steps above execute only here, inside the transaction that ExecInTrans sets up
            // for args.
            DBHelper.ExecInTrans(args, DGExec);
        }

        #endregion

        #region BOMDoor
        /// <summary>
        /// 根据BD的物料更新BOMDoor的某个Product下的的属性和配置，包括更新子件表关系
        /// </summary>
        /// <param name="args"></param>
        /// <param name="CurrentItemNCodeID"></param>
        /// <param name="BDAccessory4NCode"></param>
        /// <param name="BDNCodeClass"></param>
        /// <param name="MMBOMDoorDetail"></param>
        /// <param name="MMBOMDoorDetailFormu"></param>
        /// <param name="MMItemBase"></param>
        /// <param name="UpdateTime"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BLLBDUpdateFormulaFromServer_BOMDoor(DALExecuteArgs args, 
            t_BigID CurrentItemNCodeID, t_BigID CurrentFactorySeriesID, t_nDesc CurrentItemNCodeName,
            t_Table MMItemBase,t_Table ItemBDNCode,
            t_Table MMBOMDoorHeader, t_Table MMBOMDoorDetail,t_Table MMBOMDoorHeaderParm,
            t_Table MMBOMDoorSNFormula, t_Table MMBOMDoorParmValueLimit,
            t_Table WPFormula, t_Table WPFormulaSingleCondition,
            t_Table WPFormulaMoreCondition, t_Table WPFormulaMoreVariableHeader, t_Table WPFormulaMoreVariableDetail,
            t_Table BDNCodeClass, t_Table MMBOMDoorParm, t_Table AllMMItemBase, t_Table AllBDNCode, t_Table BDAccessory4NCode,
            t_DTSmall UpdateTime, t_Bool bFromFactory, ref t_Object NCodePicHasDeal, t_Table MMBOMDoorDetailFormu,
            t_Table MMItemCategory, t_Object objDicSeriesLevel, t_Table WPFormulaParmConditon,
            t_Table MMUOM, t_Table MMUOMGroup
            )
        {
            #region Arg
            // Same single-delegate pattern as the WP method; the delegate built below runs once
            // through ExecInTrans.
            DBHelper.ExecInTransDelegate DGExec = null;

            #endregion

            // bFromFactory goes through IsNullToZero before its Value is compared with 1 in the
            // accessory step.
            bFromFactory.IsNullToZero();
            // The caller's dictionary arrives by ref and is created when null, so the merge after
            // the transaction can always cast it to Dictionary<long, long>.
            if (NCodePicHasDeal.Value == null)
            {
                NCodePicHasDeal.Value = new Dictionary<long, long>();
            }
            // Collects picture entries for this call only; they reach the caller's dictionary
            // after the transaction.
            Dictionary<long, long> dicNCodePicDeal = new Dictionary<long, long>();

            DGExec = delegate
            {
                #region 增加对所有物料参数的生成处理
                /*
                 * 1.首先将公式各个表同步下来
                 * 2.同步物料参数
                 * 3.将所有表中的相对应的物料公式参数写入物料相应的表中
                 * 
                 */
                //1.

                //1.1公式简版表
                DataTable dtNewFormulaSingle2;
                // Each optional formula table is reduced to a DataTable or null, so the later DAL
                // calls get null rather than a wrapper with a null value.
                if (WPFormulaSingleCondition == null || WPFormulaSingleCondition.Value == null)
                {
                    dtNewFormulaSingle2 = null;
                }
                else
                {
                    dtNewFormulaSingle2 = (DataTable)WPFormulaSingleCondition.Value;
                }


                //1.2物料头表
                DataTable dtBOMDoorHeader = (DataTable)MMBOMDoorHeader.Value;

                //1.3复杂公式组条件
                DataTable dtNewMoreCondition = null;
                if (WPFormulaMoreCondition != null && WPFormulaMoreCondition.Value != null)
                {
                    dtNewMoreCondition = (DataTable)WPFormulaMoreCondition.Value;
                }


                //1.4复杂公式母变量
                DataTable dtNewMoreVariableHeader = null;
                if (WPFormulaMoreVariableHeader == null || WPFormulaMoreVariableHeader.Value == null)
                {
                    dtNewMoreVariableHeader = null;
                }
                else
                {
                    dtNewMoreVariableHeader = (DataTable)WPFormulaMoreVariableHeader.Value;
                }

                //1.5复杂公式子变量
                DataTable dtNewMoreVariableDetail = null;
                if (WPFormulaMoreVariableDetail == null || WPFormulaMoreVariableDetail.Value == null)
                {
                    dtNewMoreVariableDetail = null;
                }
                else
                {
                    dtNewMoreVariableDetail = (DataTable)WPFormulaMoreVariableDetail.Value;
                }

                //1.6料号公式参数表
                DataTable dtBOMDoorHeaderParm = null;
                if (MMBOMDoorHeaderParm != null)
                {
                    dtBOMDoorHeaderParm = (DataTable)MMBOMDoorHeaderParm.Value;
                }
                //1.7物料表
                DataTable dtMaterial = (DataTable)MMItemBase.Value;

                //1.1复杂公式参数配置条件
                DataTable dtMoreCondition = null;
                if (WPFormulaParmConditon != null && WPFormulaParmConditon.Value != null)
                {
                    dtMoreCondition = (DataTable)WPFormulaParmConditon.Value;
                }

                #region 2.同步物料参数
                //下面同步是直接干掉
                #region 同步物料表
                //1.
                long MaterialID = 0;
                // The row for the current item is taken from AllMMItemBase and gets the MD5 of the
                // AllMMItemBase row whose dbid equals the first MMItemBase row's NCodeItemID, when
                // such a row exists. If no row matches the current item, MaterialID stays zero for
                // the serial-number step.
                if (MMItemBase.Value.Rows.Count > 0)
                {
                    //2.
                    DataRow[] drtemp = AllMMItemBase.Value.Select("NCodeItemID=" + CurrentItemNCodeID);
                    if (drtemp.Length > 0)
                    {
                        DataRow[] dataRow = AllMMItemBase.Value.Select("dbid=" + Convert.ToInt64(MMItemBase.Value.Rows[0]["NCodeItemID"]));
                        if (dataRow.Length > 0)
                        {
                            drtemp[0]["MD5"] = dataRow[0]["MD5"];
                        }
                        MaterialID = dalUpdateFormulaFromServer.BLLBDUpdateFormulaFromServer_BOMDoor_AllMMItemBase(args, drtemp[0], (DataTable)MMItemBase.Value);

                    }
                }
                #endregion
                //2.影射源的MMBOMDoorHeaderID
                if (MMBOMDoorHeader == null || MMBOMDoorHeader.Value == null || MMBOMDoorHeader.Value.Rows.Count == 0)
                {
                    return;
                }
                // The DAL handles header MD5 values first; MapColumnValue is then applied to the
                // old and new MD5 column names on the same table.
                dalUpdateFormulaFromServer.BLLBDUpdateFormulaFromServer_BD_MMBOMDoorHeader_MD5(args, (DataTable)MMBOMDoorHeader.Value, UpdateTime);
                MapColumnValue("MMBOMDoorHeader_MD5_Old", "MMBOMDoorHeader_MD5", (DataTable)MMBOMDoorHeader.Value);
                
                // Starts empty on each call. It is passed first to the detail sync and then to the
                // detail-formula and header-parameter syncs, so any mapping the detail step
                // records is available to them.
                Dictionary<long, long> dicMMBOMDoorHeaderID = new Dictionary<long, long>();//key为旧ID，Values为新ID

                if (MMItemCategory != null && MMItemCategory.Value != null && ((DataTable)MMItemCategory.Value).Rows.Count > 0)
                {
                    dalUpdateFormulaFromServer.BLLBDUpdateFormulaFromServer_WP_MMItemCategory(args, (DataTable)MMItemCategory.Value);
                }
                //3.更新料号表
                if (MMBOMDoorDetail != null && MMBOMDoorDetail.Value != null && MMBOMDoorDetail.Value.Rows.Count > 0)
                {
                    // Master grid and category columns go through MapColumnValue before the detail
                    // rows are written against the header table.
                    MapColumnValue("MasterGridViewID", "MasterGridViewID", (DataTable)MMBOMDoorDetail.Value);
                    MapColumnValue("CATEGORY_ID", "MaterialCategoryID", (DataTable)MMBOMDoorDetail.Value);
                    //能MD5查到的就生成MD5，并且获取其BDNCode的NCodeItemID(全局不会重复)
                    dalUpdateFormulaFromServer.BLLBDUpdateFormulaFromServer_BD_MMBOMDoorDetail(args, (DataTable)MMBOMDoorDetail.Value, (DataTable)dtBOMDoorHeader, CurrentItemNCodeID, dicMMBOMDoorHeaderID);
                }
                //已经删除MaterialCategoryID、NCodeClassCodeID


                if (MMBOMDoorDetailFormu != null && MMBOMDoorDetailFormu.Value != null && MMBOMDoorDetailFormu.Value.Rows.Count > 0)
                {
                    MapColumnValue("CATEGORY_ID", "MaterialCategoryID", (DataTable)MMBOMDoorDetailFormu.Value);
                    dalUpdateFormulaFromServer.BLLBDUpdateFormulaFromServer_BD_MMBOMDoorDetailFormu(args, (DataTable)MMBOMDoorDetailFormu.Value, dicMMBOMDoorHeaderID, objDicSeriesLevel);
                    //已经将DataDoorID：YDataDoorID改为MMBOMDoorHeaderID
                }
                if (MMBOMDoorHeaderParm != null && MMBOMDoorHeaderParm.Value != null && MMBOMDoorHeaderParm.Value.Rows.Count > 0)
                {
                    // Header parameters follow the same MD5-then-map order as the headers, and
                    // then receive the header-ID map and objDicSeriesLevel.
                    dalUpdateFormulaFromServer.BLLBDUpdateFormulaFromServer_BD_MMBOMDoorHeaderParm_MD5(args, (DataTable)MMBOMDoorHeaderParm.Value, (DataTable)dtBOMDoorHeader, UpdateTime);
                    MapColumnValue("MMBOMDoorHeader_MD5_Old", "MMBOMDoorHeader_MD5", (DataTable)MMBOMDoorHeaderParm.Value);
                    //MMBOMDoorHeader_MD5
                    dalUpdateFormulaFromServer.BLLBDUpdateFormulaFromServer_BD_MMBOMDoorHeaderParm(args, (DataTable)MMBOMDoorHeaderParm.Value, dicMMBOMDoorHeaderID, objDicSeriesLevel);
                    //已经将DataDoorID：YDataDoorID改为MMBOMDoorHeaderID
                }
                // The detail-formula mapping and DAL call made before the header-parameter step
                // run again here, with the same tables and maps.
                if (MMBOMDoorDetailFormu != null && MMBOMDoorDetailFormu.Value != null && MMBOMDoorDetailFormu.Value.Rows.Count > 0)
                {
                    MapColumnValue("CATEGORY_ID", "MaterialCategoryID", (DataTable)MMBOMDoorDetailFormu.Value);
                    dalUpdateFormulaFromServer.BLLBDUpdateFormulaFromServer_BD_MMBOMDoorDetailFormu(args, (DataTable)MMBOMDoorDetailFormu.Value, dicMMBOMDoorHeaderID, objDicSeriesLevel);
                    //已经将ID旧转换为新
                    //已经将DataDoorID：YDataDoorID改为MMBOMDoorHeaderID
                }
                // Without serial-number formulas the delegate stops here, so the class, CONSPi,
                // PMECore, formula, accessory, BDNCode and unit steps are skipped.
                if (MMBOMDoorSNFormula == null || MMBOMDoorSNFormula.Value == null || MMBOMDoorSNFormula.Value.Rows.Count == 0)
                {
                    return;
                }
                {
                    // Two different DAL overloads run around the MD5 column mapping: the first
                    // takes the header table, MaterialID and UpdateTime, and the second takes the
                    // item ID and objDicSeriesLevel.
                    dalUpdateFormulaFromServer.BLLBDUpdateFormulaFromServer_BD_MMBOMDoorSNFormula(args, (DataTable)MMBOMDoorSNFormula.Value, dtBOMDoorHeader, MaterialID, CurrentItemNCodeID, UpdateTime);
                    MapColumnValue("MMBOMDoorHeader_MD5_Old", "MMBOMDoorHeader_MD5", (DataTable)MMBOMDoorSNFormula.Value);
                    MapColumnValue("MMBOMDoorSNFormula_MD5_Old", "MMBOMDoorSNFormula_MD5", (DataTable)MMBOMDoorSNFormula.Value);
                    //MMBOMDoorHeader_MD5 MMBOMDoorSNFormula_MD5
                    dalUpdateFormulaFromServer.BLLBDUpdateFormulaFromServer_BD_MMBOMDoorSNFormula(args, (DataTable)MMBOMDoorSNFormula.Value, CurrentItemNCodeID, objDicSeriesLevel);
                    //已经删除MMBOMDoorHeader_MD5 MMBOMDoorSNFormula_MD5
                }
                #region 物料类别
                //添加处理物料类别写入
                if (BDNCodeClass != null && BDNCodeClass.Value != null)
                {
                    // The factory series ID comes straight from the argument here, whereas the WP
                    // path uses the ID it has just written.
                    dalFormulaImport.BLLBDUpdateToBDClient_BDNCodeClass(args, (long)CurrentFactorySeriesID, (DataTable)BDNCodeClass.Value);
                }
                #endregion
                if (BDNCodeClass != null && BDNCodeClass.Value != null && BDNCodeClass.Value.Rows.Count > 0)
                {
                    // After the class-import write, non-empty class tables also have NCodeItemID
                    // mapped and go through a second, BD-level class sync.
                    MapColumnValue("NCodeItemID", "NCodeItemID", (DataTable)BDNCodeClass.Value);
                    dalUpdateFormulaFromServer.BLLBDUpdateFormulaFromServer_BD_BDNCodeClass(args, (DataTable)BDNCodeClass.Value);
                }


                if (MMBOMDoorHeaderParm != null)
                {
                    // Parameter tables have ParmObjTypeName mapped to Name before the formula
                    // steps further down receive them.
                    MapColumnValue("ParmObjTypeName", "Name", (DataTable)MMBOMDoorHeaderParm.Value);
                }


                if (MMBOMDoorDetail != null && MMBOMDoorDetail.Value != null && MMBOMDoorDetail.Value.Rows.Count > 0)
                {
                    // 更新BDs,同时为了BDAccessory4NCode有依赖FactorySeriesID。
                    dalUpdateFormulaFromServer.BLLBDUpdateFormulaFromServer_BD_CONSPi(args, CurrentFactorySeriesID, (DataTable)MMBOMDoorDetail.Value);
                    if (MMBOMDoorHeaderParm != null && MMBOMDoorHeaderParm.Value != null && MMBOMDoorHeaderParm.Value.Rows.Count > 0)
                    {
                        dalUpdateFormulaFromServer.BLLBDUpdateFormulaFromServer_BD_CONSMasterGridPiParam(args, (DataTable)MMBOMDoorDetail.Value, (DataTable)MMBOMDoorHeaderParm.Value, UpdateTime);
                    }
                }

                if (WPFormulaMoreVariableHeader != null)
                {
                    MapColumnValue("ParmObjTypeName", "Name", (DataTable)WPFormulaMoreVariableHeader.Value);
                }

                if (WPFormulaParmConditon != null)
                {
                    MapColumnValue("ParmObjTypeName", "Name", (DataTable)WPFormulaParmConditon.Value);
                }

                if (BDAccessory4NCode != null)
                {
                    //如果是从工厂同步的，那么同步到工厂的子件表
                    if (bFromFactory.Value == 1) dalUpdateFormulaFromServer.BLLBDUpdateFormulaFromServer_BD_BDAccessory4NCode(args, (DataTable)BDAccessory4NCode.Value, UpdateTime);
                }

                /* 30.BDAccessory8NCodeParam：NCodeParam*/
                /* 32.PMECore：NCodeItemID-->MMItemBase.NCodeItemID*/
                if (AllMMItemBase != null)
                {
                    // The wrapper itself, not its table, is passed, with null as the second
                    // argument.
                    dalUpdateFormulaFromServer.BLLBDUpdateFormulaFromServer_BD_PMECore(args, AllMMItemBase, null);
                }

                //调试发现有重复
                if (dtMaterial.Rows.Count > 0)
                {
                    // Only the row for the current item is written; objDicSeriesLevel.Value passes
                    // through the as operator, so a value of any other type arrives as null.
                    DataRow[] drMaterial = dtMaterial.Select("NCodeItemID=" + CurrentItemNCodeID);
                    if (drMaterial.Length > 0)
                        dalUpdateFormulaFromServer.BLLBDUpdateFormulaFromServer_BD_MMItemBase(args, drMaterial[0], CurrentItemNCodeID, dtMaterial, objDicSeriesLevel.Value as Dictionary<long, long>);

                }


                /* 3.CONSPi：MasterGridConcealID-->PMECore.MasterGridConcealID
                * 因为之前没有同步PMECore，所以这里暂时为null
                */

                if (MMBOMDoorHeader != null && MMBOMDoorHeader.Value != null && MMBOMDoorHeader.Value.Rows.Count > 0)
                {
                    // FormulaC runs on the header table before the formula write, which receives
                    // the header and accessory wrappers; single conditions, complex conditions and
                    // the variable tables follow, and each of them may be null.
                    dalUpdateFormulaFromServer.BLLBDUpdateFormulaFromServer_BD_FormulaC(args, (DataTable)MMBOMDoorHeader.Value);
                    //MMBOMDoorHeader已经和MMBOMDoorSNFormula建立一对一关系，新增了MMBOMDoorSNFormulaID
                    //配方表的关联对象字段存储的是旧数据库的ID，并且还包含MMBOMDoorSNFormula的，所以需要确保是先生成MMBOMDoorSNFormula，然后才能生成MMBOMDoorHeader

                    dalUpdateFormulaFromServer.BLLBDUpdateFormulaFromServer_BD_Formula(args, MMBOMDoorHeader, BDAccessory4NCode, UpdateTime);
                    /* 对于简版配方条件如果基本的不需要更新时，后面的也不需要更新 */
                    dalUpdateFormulaFromServer.BLLBDUpdateFormulaFromServer_BD_FormulaSingleCondition(args, dtNewFormulaSingle2);
                    dalUpdateFormulaFromServer.BLLBDUpdateFormulaFromServer_BD_FormulaMoreCondition(args, dtNewMoreCondition);
                    dalUpdateFormulaFromServer.BLLBDUpdateFormulaFromServer_BD_SpecialFormulaMoreVariableHeader(args, dtNewMoreVariableHeader);
                    dalUpdateFormulaFromServer.BLLBDUpdateFormulaFromServer_BD_SpecialFormulaMoreVariableDetail(args, dtNewMoreVariableDetail);
                    dalUpdateFormulaFromServer.BLLBDUpdateFormulaFromServer_Common(args, CurrentItemNCodeID, CurrentFactorySeriesID
                    , dtNewMoreVariableHeader//复杂公式母变量
                    , dtNewMoreVariableDetail//复杂公式子变量
                    , dtBOMDoorHeaderParm//料号公式参数表
                    , dtMaterial//物料表
                    , dtMoreCondition);//复杂公式参数配置条件
                }
                //5.
                if (WPFormula != null && WPFormula.Value != null && WPFormula.Value.Rows.Count > 0)
                {
                    // Same column addition as in the WP path; a table that already has
                    // FormulaFileNameName makes Columns.Add throw DuplicateNameException.
                    WPFormula.Value.Columns.Add("FormulaFileNameName");
                    dalUpdateFormulaFromServer.BLLBDUpdateFormulaFromServer_BD_WPFormula(args, CurrentItemNCodeID, CurrentFactorySeriesID, (DataTable)WPFormula.Value);
                }

                #endregion
                #endregion
                #region BDAccessory4NCode(MD5) 

                if (BDAccessory4NCode != null && BDAccessory4NCode.Value != null && BDAccessory4NCode.Value.Rows.Count > 0)
                {
                    // An empty, new DataTable is passed as the second table of this overload.
                    dalUpdateFormulaFromServer.BLLBDUpdateFormulaFromServer_BD_BDAccessory4NCode(args, (DataTable)BDAccessory4NCode.Value, new DataTable(), UpdateTime);
                }
                #endregion

                #region BDNCode(MD5)
                // 更新BDs

                if (ItemBDNCode != null && ItemBDNCode.Value != null && ItemBDNCode.Value.Rows.Count > 0)
                {
                    if (dtMaterial.Rows.Count > 0)
                    {
                        // The lookup key is the MMItemBaseID of the first material row. Only the
                        // first matching BDNCode row is written, and the CONSPi and master-grid
                        // parameter steps are then repeated with the same tables.
                        DataRow[] drBDNCode = ((DataTable)ItemBDNCode.Value).Select("MMItemBaseID=" + (long)dtMaterial.Rows[0]["MMItemBaseID"]);

                        if (drBDNCode.Length > 0)
                        {
                            dalUpdateFormulaFromServer.BLLBDUpdateFormulaFromServer_BD_BDNCode(args, drBDNCode[0], UpdateTime);

                            if (MMBOMDoorDetail != null && MMBOMDoorDetail.Value != null && MMBOMDoorDetail.Value.Rows.Count > 0)
                            {
                                dalUpdateFormulaFromServer.BLLBDUpdateFormulaFromServer_BD_CONSPi(args, CurrentFactorySeriesID, (DataTable)MMBOMDoorDetail.Value);
                                if (MMBOMDoorHeaderParm != null && MMBOMDoorHeaderParm.Value != null && MMBOMDoorHeaderParm.Value.Rows.Count > 0)
                                {
                                    dalUpdateFormulaFromServer.BLLBDUpdateFormulaFromServer_BD_CONSMasterGridPiParam(args, (DataTable)MMBOMDoorDetail.Value, (DataTable)MMBOMDoorHeaderParm.Value, UpdateTime);
                                }
                            }
                        }
                    }
                }
                #endregion

                #region 同步参数库内单位设置

                // Same unit and unit-group rule as in the WP path: send rows when present,
                // otherwise run the variant that takes no data.
                if (MMUOM != null && MMUOM.Value != null && ((DataTable)MMUOM.Value).Rows.Count > 0)
                {
                    dalUpdateFormulaFromServer.BLLBDUpdateFormulaFromServer_WP_MMUOM(args, (DataTable)MMUOM.Value);
                }
                else
                {
                    dalUpdateFormulaFromServer.BLLBDUpdateFormulaFromServer_WP_SynMMUOM(args);
                }

                if (MMUOMGroup != null && MMUOMGroup.Value != null && ((DataTable)MMUOMGroup.Value).Rows.Count > 0)
                {
                    dalUpdateFormulaFromServer.BLLBDUpdateFormulaFromServer_WP_MMUOMGroup(args, (DataTable)MMUOMGroup.Value);
                }
                else
                {
                    dalUpdateFormulaFromServer.BLLBDUpdateFormulaFromServer_WP_SynMMUOMGroup(args);
                }
                #endregion
            };
            // Runs all steps above; the picture merge below happens only after this call returns.
            DBHelper.ExecInTrans(args, DGExec);

            //20111130 同步模型图如果没有复制过，那么就复制
            foreach (KeyValuePair<long, long> item in dicNCodePicDeal)
            {
                // Keys already present in the caller's dictionary keep their existing value, so
                // across repeated calls the first value recorded for a key is kept.
                if (!((Dictionary<long, long>)NCodePicHasDeal.Value).ContainsKey(item.Key))
                    ((Dictionary<long, long>)NCodePicHasDeal.Value).Add(item.Key, item.Value);
            }
        }
        #endregion

        #endregion

        #region 辅助方法
        /// <summary>
        /// 按物料编码、名称和类别查找本地物料类别，不存在则新增（含上级类别及对应的物料分类），返回本地NCodeItemID
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private long GetLocalNCodeItemID(DALExecuteArgs args, DataTable dtBDNCode, long NCodeItemID, Dictionary<long, long> dicSeriesLevel, DataTable dtMMItemCategory)
        {
            // Returns zero when dtBDNCode has no row for NCodeItemID; otherwise it returns the
            // local ID that was found or created.
            long LocalNCodeItemID = 0;
            DataRow[] drsBDNCode = dtBDNCode.Select("NCodeItemID=" + NCodeItemID);
            if (drsBDNCode.Length != 0)
            {
                DataRow drBDNCode = drsBDNCode[0];
                string NCode = drBDNCode["NCode"].ToString().TrimEnd();
                string NCodeName = drBDNCode["NCodeName"].ToString().TrimEnd();
                int NCodeClassID = Convert.ToInt32(drBDNCode["NCodeClassID"]);
                long ParentNCodeItemID = drBDNCode["ParentNCodeItemID"] == DBNull.Value ? 0 : Convert.ToInt64(drBDNCode["ParentNCodeItemID"]);
                // The local match uses the trimmed code, the trimmed name and the class ID; the
                // name is compared again below to decide on an update.
                DataRow drLocalNCode = dalUpdateFormulaFromServer.GetNCodeByName(args, new t_nDesc(NCode), new t_nDesc(NCodeName), new t_ID(NCodeClassID));
                // Parents are resolved first by recursion, and the server row's ParentNCodeItemID
                // is overwritten with the local parent ID, so the row inserted or compared below
                // already points at a local parent. A parent that resolves to zero leaves the
                // server value in place. For a chain where 30 has parent 20 and 20 has parent 10,
                // item 10 is resolved first, then 20, then 30.
                if (ParentNCodeItemID > 0)
                {
                    long LocalParentNCodeItemID = GetLocalNCodeItemID(args, dtBDNCode, ParentNCodeItemID, dicSeriesLevel, dtMMItemCategory);
                    if (LocalParentNCodeItemID > 0)
                    {
                        drBDNCode["ParentNCodeItemID"] = LocalParentNCodeItemID;
                    }
                }
                if (drLocalNCode == null)
                {
                    long NewNCodeItemID;
                    // The out ID is the new local key; zero is treated as a failed insert and
                    // throws.
                    InsertDataRow(args, drBDNCode, "BDNCode", false, "NCodeItemID", out NewNCodeItemID);
                    if (NewNCodeItemID == 0)
                    {
                        throw new Exception("物料类别(BDNCode)更新失败");
                    }
                    if (dtMMItemCategory != null && dtMMItemCategory.Rows.Count > 0)
                    {
                        // The category row is found by the server NCodeItemID passed in, and its
                        // NCodeItemID is then set to the new local ID.
                        DataRow[] drsMMItemCategory = dtMMItemCategory.Select("NCodeItemID=" + NCodeItemID);
                        DataRow drMMItemCategory = null;
                        if (drsMMItemCategory.Length != 0)
                        {
                            drMMItemCategory = drsMMItemCategory[0];
                            drMMItemCategory["NCodeItemID"] = NewNCodeItemID;
                            // A DBNull level ID counts as zero and is left unmapped, as is any
                            // level when dicSeriesLevel is null; a positive ID without an entry in
                            // the map throws. With the map {5: 105}, level 5 becomes 105 and level
                            // 6 throws.
                            long FactorySeriesLevelID = Convert.ToInt64(drMMItemCategory["FactorySeriesLevelID"] != DBNull.Value ? drMMItemCategory["FactorySeriesLevelID"] : (object)0);
                            if (dicSeriesLevel != null && FactorySeriesLevelID > 0)
                            {
                                if (dicSeriesLevel.ContainsKey(FactorySeriesLevelID))
                                {
                                    drMMItemCategory["FactorySeriesLevelID"] = dicSeriesLevel[FactorySeriesLevelID];
                                }
                                else
                                {
                                    throw new Exception("源FactorySeriesLevelID[" + FactorySeriesLevelID + "]找不到本地ID。");
                                }
                            }
                            long MMItemCategoryID = 0;
                            // A category row is inserted only together with a newly inserted
                            // BDNCode row; an existing local BDNCode never triggers a category
                            // insert.
                            InsertDataRow(args, drMMItemCategory, "MMItemCategory", false, "NCodeItemID", out MMItemCategoryID);
                        }
                    }
                    LocalNCodeItemID = NewNCodeItemID;
                }
                else
                {
                    // An existing local row is updated only when the trimmed name or the parent ID
                    // text differs. DBNull converts to an empty string, so a null parent on both
                    // sides counts as equal. The parent compared here is the one already localized
                    // above.
                    LocalNCodeItemID = Convert.ToInt64(drLocalNCode["NCodeItemID"]);
                    if (drBDNCode["NCodeName"].ToString().Trim() != drLocalNCode["NCodeName"].ToString().Trim()
                        || drBDNCode["ParentNCodeItemID"].ToString().Trim() != drLocalNCode["ParentNCodeItemID"].ToString().Trim())
                    {
                        UpdateDataRow(args, drBDNCode, "BDNCode", "NCodeItemID", LocalNCodeItemID);
                    }
                }
            }
            return LocalNCodeItemID;
        }
        #endregion
    }
}
