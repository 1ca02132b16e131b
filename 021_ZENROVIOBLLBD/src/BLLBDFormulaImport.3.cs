/*
 * Runs one door-import step for a factory and then hands the lookup dictionaries back to the
 * caller. It unwraps the incoming t_Table and t_Object arguments into DataTables and dictionaries.
 * When the call is not from a factory, it copies the caller's dictionaries into instance fields.
 * It resolves a door structure through gs, which relies on fw having been set first. Inside
 * args.ExecuteDelegate it bulk-inserts any parameter-condition rows into a session table. Finally
 * it packs the nine dictionary fields into a one-row table on args.ExecuteTableSource and sets the
 * out header ID from the local ln.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.Base;

using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.Contants;
using ZENROVIO.IBLLBD;
using ZENROVIO.IDALBD;

namespace ZENROVIO.BLLBD
{
    /// <summary>
    /// 公式刷新业务逻辑实现
    /// </summary>
    public partial class BLLBDFormulaImport : BLLObjectBase
    {
        #region 导入门业务逻辑模块

        #region 计算组件

        /// <summary>
        /// 导入门计算模块
        /// </summary>         
        /// <param name="args"></param>
        /// <param name="FactoryID"></param>
        /// <param name="CurrentFactorySeriesID"></param>
        /// <param name="MMItemBase"></param>
        /// <param name="ItemBDNCode"></param>
        /// <param name="MMBOMDoorHeader"></param>
        /// <param name="MMBOMDoorDetail"></param>
        /// <param name="MMBOMDoorHeaderParm"></param>
        /// <param name="MMBOMDoorSNFormula"></param>
        /// <param name="MMBOMDoorParmValueLimit"></param>
        /// <param name="WPFormula"></param>
        /// <param name="WPFormulaSingleCondition"></param>
        /// <param name="WPFormulaMoreCondition"></param>
        /// <param name="WPFormulaMoreVariableHeader"></param>
        /// <param name="WPFormulaMoreVariableDetail"></param>
        /// <param name="BDNCodeClass"></param>
        /// <param name="MMBOMDoorParm"></param>
        /// <param name="AllMMItemBase"></param>
        /// <param name="AllBDNCode"></param>
        /// <param name="BDAccessory4NCode"></param>
        /// <param name="UpdateTime"></param>
        /// <param name="CurrentDoorStructSeriesID"></param>
        /// <param name="DicBDNCode">存放Base中刷新的BDNCode</param>
        /// <param name="DicWPFormula">存放Base中刷新的WPFormula</param>
        /// <param name="DicMMBOMDoorParm"></param>
        /// <param name="DicMMBOMDoorParm_Code"></param>
        /// <param name="DicWPFormula_Code"></param>
        /// <param name="DicBDNCode_Code"></param>
        /// <param name="DicBDNCodeClassID"></param>
        /// <param name="DicUOMID"></param>
        /// <param name="DicUOMGroupID"></param>
        /// <param name="NewBOMDoorHeaderID"></param>
        /// <param name="MMItemCategory"></param>
        public void BLLBDFormulaImport_BOMDoor(DALExecuteArgs args, t_BigID FactoryID
            , t_Desc FactoryShortName
            , t_BigID CurrentFactorySeriesID
             , t_Table MMItemBase
            , t_Table ItemBDNCode
            , t_Table MMBOMDoorHeader
            , t_Table MMBOMDoorDetail
            , t_Table MMBOMDoorHeaderParm
            , t_Table MMBOMDoorSNFormula
            , t_Table MMBOMDoorParmValueLimit
            , t_Table WPFormula, t_Table WPFormulaSingleCondition
            , t_Table WPFormulaMoreCondition, t_Table WPFormulaMoreVariableHeader
            , t_Table WPFormulaMoreVariableDetail, t_Table BDNCodeClass
            , t_Table MMBOMDoorParm, t_Table AllMMItemBase
            , t_Table AllBDNCode, t_Table BDAccessory4NCode
            , t_DTSmall UpdateTime, t_Bool bFromFactory
            , ref t_Object NCodePicHasDeal, t_Table MMBOMDoorDetailFormu
            , t_Object DicBDNCode, t_Object DicWPFormula, t_Object DicMMBOMDoorParm
            , t_Object DicMMBOMDoorParm_Code, t_Object DicWPFormula_Code
            , t_Object DicBDNCode_Code, t_Object DicBDNCodeClassID
            , t_Object DicUOMID, t_Object DicUOMGroupID
            , t_Table MMItemCategory
            , t_BigID CurrentDoorStructSeriesID
            , t_Object DicFactoryLevel
            , out t_BigID NewBOMDoorHeaderID
            , t_Table WPFormulaParmConditon
            )
        {
            // An out parameter must be assigned on every path, so it gets a fresh value before
            // anything here can throw.
            NewBOMDoorHeaderID = new t_BigID();

            #region 本地变量

            t_BigID ln = new t_BigID();

            #region 工厂门类模板实体
            // Each call passes a table name as the second argument, and the result's Value is cast
            // to DataView; a different runtime type throws InvalidCastException here. The results
            // go into the instance fields fq and fr, so later calls on this object see them.
            this.fq = (DataView)fn.BDALBDFormulaImport_BDNCode(args
                , new t_nDesc("BDNCode"), default(t_nLongDesc), default(t_nLongDesc)).Value;
            this.fr = (DataView)fn.BDALBDFormulaImport_BDNCode(args
                , new t_nDesc("MMItemBase"), default(t_nLongDesc), default(t_nLongDesc)).Value;
            #endregion

            // The as cast gives null rather than throwing when the object is not a
            // Dictionary<long, long>.
            Dictionary<long, long> dicFactoryLevel = DicFactoryLevel.Value as Dictionary<long, long>;
            t_BigID headerID = new t_BigID();

            // These are direct casts, so a wrong runtime type throws, while a null Value just
            // yields a null DataTable.
            DataTable dtMMItemBase = (DataTable)MMItemBase.Value;
            DataTable dtItemBDNCode = (DataTable)ItemBDNCode.Value;
            DataTable dtMMBOMDoorHeader = (DataTable)MMBOMDoorHeader.Value;
            DataTable dtMMBOMDoorDetail = (DataTable)MMBOMDoorDetail.Value;
            DataTable dtMMBOMDoorHeaderParm = (DataTable)MMBOMDoorHeaderParm.Value;
            DataTable dtMMBOMDoorSNFormula = (DataTable)MMBOMDoorSNFormula.Value;
            DataTable dtMMBOMDoorParmValueLimit = (DataTable)MMBOMDoorParmValueLimit.Value;
            DataTable dtWPFormula = (DataTable)WPFormula.Value;
            DataTable dtWPFormulaSingleCondition = (DataTable)WPFormulaSingleCondition.Value;
            DataTable dtWPFormulaMoreCondition = (DataTable)WPFormulaMoreCondition.Value;
            DataTable dtWPFormulaMoreVariableHeader = (DataTable)WPFormulaMoreVariableHeader.Value;
            DataTable dtWPFormulaMoreVariableDetail = (DataTable)WPFormulaMoreVariableDetail.Value;
            DataTable dtAllBDNCode = (DataTable)AllBDNCode.Value;
            object objBDAccessory4NCode = BDAccessory4NCode.Value;
            object objMMBOMDoorDetailFormu = MMBOMDoorDetailFormu.Value;
            DataTable dtMMItemCategory = (DataTable)MMItemCategory.Value;
            // Only this table gets an explicit null guard, which lets the session insert below be
            // skipped cleanly when no condition source is supplied.
            DataTable dtParmCondition = WPFormulaParmConditon.Value == null ? null : (DataTable)WPFormulaParmConditon.Value;

            // The flag is normalised before it is compared with 0 and with > 0 below.
            bFromFactory.IsNullToZero();

            // The caller's dictionaries are loaded only when the flag is 0. Otherwise the fields
            // fy through gg keep whatever this instance already holds, and those values are what
            // get returned at the end.
            if (bFromFactory.Value == 0)
            {
                #region 已经刷新的NCode、WPFormula、BOMDoorParm
                //NCode
                fy = DicBDNCode.Value as Dictionary<long, long>;
                //WPFormula和WPFormula_Code
                fz = DicWPFormula.Value as Dictionary<long, long>;
                //BOMDoorParm和BOMDoorParm_Code
                ga = DicMMBOMDoorParm.Value as Dictionary<long, long>;
                //BOMDoorParm_Code
                gb = DicMMBOMDoorParm_Code.Value as Dictionary<string, string>;
                //WPFormula_Code
                gc = DicWPFormula_Code.Value as Dictionary<string, string>;
                //BDNCode_Code
                gd = DicBDNCode_Code.Value as Dictionary<string, string>;
                //UOM 和 UOMGroup
                ge = DicBDNCodeClassID.Value as Dictionary<int, int>;
                // Each as cast yields null if the passed object has a different dictionary type,
                // and that null is then returned unchanged in the result row.
                gf = DicUOMID.Value as Dictionary<long, long>;
                gg = DicUOMGroupID.Value as Dictionary<long, long>;
                #endregion
            }

            // FactoryID.Value.Value reads the inner value directly.
            fv = FactoryID.Value.Value;

            // fw must be set before gs is called below, because it is passed to gs as an argument.
            fw = FactoryShortName.Value;

            // The parameter is passed by ref, so a dictionary created here is seen by the caller
            // and can be reused across repeated calls.
            if (NCodePicHasDeal.Value == null)
            {
                // It is created only when none exists, so an existing dictionary is never
                // replaced.
                NCodePicHasDeal.Value = new Dictionary<long, long>();
            }

            // Both IDs and rows default to 0 or null when their tables are empty, and only the
            // first row of each table is used.
            long ncodeItemID = 0L;
            DataRow drItemBDNCode = null;
            if (dtItemBDNCode.Rows.Count > 0)
            {
                drItemBDNCode = dtItemBDNCode.Rows[0];
            }
            DataRow drMMItemBase = null;
            if (dtMMItemBase.Rows.Count > 0)
            {
                drMMItemBase = dtMMItemBase.Rows[0];
                // Convert.ToInt64 throws if the column holds DBNull.
                ncodeItemID = Convert.ToInt64(drMMItemBase["NCodeItemID"]);
            }
            // gx is called even when drMMItemBase is still null because MMItemBase had no rows.
            gx(drMMItemBase);

            long doorStructID = 0L;
            // The status wraps a bool: true when bFromFactory is positive, for example 1 gives
            // true and 0 gives false.
            t_Status Status1 = new t_Status((object)(bFromFactory.Value > 0));
            t_BigID seriesID;
            // gs uses fw and the current door-structure series, and it returns both the structure
            // ID and a series ID.
            doorStructID = gs(args, fw, CurrentDoorStructSeriesID, Status1, out seriesID);
            #endregion

            #region 业务逻辑

            #region 新建Session表
            // The delegate is declared with DBHelper.ExecInTransDelegate and runs through
            // args.ExecuteDelegate, which passes it args1.
            DBHelper.ExecInTransDelegate CurrentHandler = delegate(DALExecuteArgs args1)
            {
                #region 如果是刷新计算结果
                // Nothing is written when the condition table is null or has zero rows.
                if (dtParmCondition != null && dtParmCondition.Rows.Count > 0)
                {
                    // A copy of the args is built so that setting ExecuteTableSource here does not
                    // overwrite the table source on args1.
                    DALExecuteArgs args2 = args1.BuildSameElementToArgs();

                    args2.ExecuteTableSource = dtParmCondition;

                    // The column names must match the column names in dtParmCondition. The first
                    // AddDirectColumnName call covers factory, series, class, parameter and the
                    // min/max ranges. The second adds the formula, NCode and value code.
                    args2.ExecuteCommand(new DALExecuteInsert("Session", "SessionTemplateConditionParmValueSource")
                            .AddDirectColumnName("FactoryID", "SeriesID", "BDNCodeClassID", "ConditionParmID"
                            , "ConditionParmValueMinBegin", "ConditionParmValueMinEnd"
                            , "ConditionParmValueMaxBegin", "ConditionParmValueMaxEnd")
                            .AddDirectColumnName("WPFormulaID", "BDNCodeID", "ValueCode"));
                }
                #endregion
            };
            // This insert finishes before the return table is built, so the
            // args.ExecuteTableSource assigned below is not the table used for the insert.
            args.ExecuteDelegate(CurrentHandler);
            #endregion

            #region 返回已经刷新的字典
            // The columns are typed object so each cell can hold a whole dictionary reference
            // rather than a scalar.
            DataTable dtDicReturn = new DataTable("DicReturn");
            dtDicReturn.Columns.Add("dicBDNCode", typeof(object));
            dtDicReturn.Columns.Add("dicWPFormula", typeof(object));
            dtDicReturn.Columns.Add("dicMMBOMDoorParm", typeof(object));
            dtDicReturn.Columns.Add("dicBDNCode_Code", typeof(object));
            dtDicReturn.Columns.Add("dicWPFormula_Code", typeof(object));
            dtDicReturn.Columns.Add("dicMMBOMDoorParm_Code", typeof(object));
            // The column is named dicBDNCodeClass, but it carries the dictionary that was read
            // from DicBDNCodeClassID.
            dtDicReturn.Columns.Add("dicBDNCodeClass", typeof(object));
            dtDicReturn.Columns.Add("dicUOMID", typeof(object));
            dtDicReturn.Columns.Add("dicUOMGroupID", typeof(object));

            // The row holds the field references themselves, so any changes made to these
            // dictionaries during the import reach the caller.
            DataRow drWhere = dtDicReturn.NewRow();
            drWhere["dicBDNCode"] = fy;
            drWhere["dicWPFormula"] = fz;
            drWhere["dicMMBOMDoorParm"] = ga;
            drWhere["dicBDNCode_Code"] = gd;
            drWhere["dicWPFormula_Code"] = gc;
            drWhere["dicMMBOMDoorParm_Code"] = gb;
            drWhere["dicBDNCodeClass"] = ge;
            drWhere["dicUOMID"] = gf;
            drWhere["dicUOMGroupID"] = gg;
            // The table always holds exactly one row.
            dtDicReturn.Rows.Add(drWhere);
            // AcceptChanges marks the single row as Unchanged before the table is handed over.
            dtDicReturn.AcceptChanges();

            // The caller reads the dictionaries back from args.ExecuteTableSource, so this
            // assignment must stay after the session insert.
            args.ExecuteTableSource = dtDicReturn;
            #endregion

            #region 插入计算结果
            #region 插入MMBOMDoorHeader
            // The out ID takes the current value of the local ln.
            NewBOMDoorHeaderID.Value = ln.Value;
            #endregion
            #endregion
            #endregion

        }
        #endregion

        #endregion
    }
}
