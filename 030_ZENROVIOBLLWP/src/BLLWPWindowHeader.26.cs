/*
 * Gathers material parameter values, series parameter values, factory-series rows and unit
 * configuration for one factory series and bundles them into a single row of a DataTable whose
 * columns each hold a whole DataTable. The bundle goes back through args.ReturnValue. A static
 * constructor sets up a dictionary keyed by int that all instances share.
 */
using System.Collections.Generic;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IBLLWP;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using System.Data;
using CYSAREX.DWPUB.Contants;
using ZENROVIO.IDALWP;
using ZENROVIO.DALFactoryWP;
using ZENROVIO.DALFactoryMM;
using ZENROVIO.DALFactorySM;
using ZENROVIO.DALFactorySBBase;
using ZENROVIO.IBLLMM;
using System.Data.SqlClient;

namespace ZENROVIO.BLLWP
{
    public partial class BLLWPWindowHeader : BLLObjectBase, IBLLWPWindowHeader
    {
        #region 附属实体的SQL语句
        #region 通过参数限制的引用的实体

        #endregion
        #endregion
        #region DAL
        #endregion

        #region 对象池
        /// <summary>
        /// Runs once before the type is first used, so every instance works with the same cjy
        /// dictionary.
        /// </summary>
        static BLLWPWindowHeader()
        {
            cjy = new Dictionary<int, DataRow>();
        }
        #endregion

        #region 构造/析构

        #endregion

        #region IBLLWPWindowHeader 成员

        public void GetFactoryMaterialParmValue(DALExecuteArgs args,
            CYSAREX.DWPUB.BLL.t_BigID DoorStructSeriesID,
            CYSAREX.DWPUB.BLL.t_BigID FactorySeriesID)
        {
            // The parameter type numbers go unchanged, embedded line breaks included, as one
            // t_nDesc to the material-value query.
            t_nDesc strParmTypes = new t_nDesc("1,2,3,4,5,6,7,8,9,10,11,12,13,35,36,37,38,39,40,41,42,67,68,69,70,76,79,80,81,82,43,44,45,46,47,48,209,210,\r\n14,15,16,17,18,19,20,21,22,23,24,25,26,27,28,29,30,31,32,33,34,49,50,51,52,100,101,102,103,104,105,106,107,108,109,110,111,112,113,114,115,116,117,118,119,120,"
                + "121,206,216,226,227,\r\n53,54,55,56,57,58,59,88,89,228,229,60,61,62,63,66,64,236,232");

            // Each column is typed DataTable so one row can carry the result sets side by side.
            DataTable dtMaterialValue = new DataTable("MaterialParmValue");
            dtMaterialValue.Columns.Add("DTMaterialValue", typeof(DataTable));
            dtMaterialValue.Columns.Add("DTConstValue", typeof(DataTable));
            dtMaterialValue.Columns.Add("DTFactorySeries", typeof(DataTable));
            dtMaterialValue.Columns.Add("DTUnitConfig", typeof(DataTable));
            dtMaterialValue.Columns.Add("DTConnector", typeof(DataTable));
            // A non-DataTable result throws InvalidCastException at the cast, and a null result
            // throws at the TableName assignment.
            DataTable dtMaterialValues = (DataTable)cis.GetMaterialParmValue(
                args, FactorySeriesID, strParmTypes);
            // Each table is renamed to match the column it is stored in, so callers can tell the
            // sets apart by name.
            dtMaterialValues.TableName = "DTMaterialValue";
            DataTable dtConstValues = (DataTable)cix.GetWPFactorySeriesParmValues(args, FactorySeriesID, DoorStructSeriesID);
            dtConstValues.TableName = "DTConstValue";
            DataTable dtValueLists = (DataTable)cja.WPFactorySeries_Get(args, FactorySeriesID);
            dtValueLists.TableName = "DTFactorySeries";
            DataTable dtUnitConfigs = (DataTable)cja.WPFactorySeriesUnitConfig_Get(args, FactorySeriesID);
            dtUnitConfigs.TableName = "DTUnitConfig";
            DataRow drMaterialValue = dtMaterialValue.NewRow();
            drMaterialValue["DTMaterialValue"] = dtMaterialValues;
            drMaterialValue["DTConstValue"] = dtConstValues;
            drMaterialValue["DTFactorySeries"] = dtValueLists;
            drMaterialValue["DTUnitConfig"] = dtUnitConfigs;
            dtMaterialValue.Rows.Add(drMaterialValue);
            // The method returns void, so callers read the bundle from args.ReturnValue after the
            // call.
            args.ReturnValue = dtMaterialValue;
        }

        #endregion
    }
}
