// Members of the SB factory that the BLL classes call and no file declares, written from their callers.
using System.Reflection;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALCommon;

namespace ZENROVIO.DALFactorySBBase
{
    public sealed partial class DataOpeartion
    {
        /// <summary>The hook the SB constructors call before creating their DAL objects; nothing in the files shows more.</summary>
        public static void InitDatabase() { }

        /// <summary>The hook BLLSBUserGroup's constructor calls with itself; nothing in the files shows more.</summary>
        public static void SetDBOpType(object bll) { }

        /// <summary>The database (its connection entry's name) of an account: DBName of its dbo.DBAccount row in the control database.</summary>
        public static string FindAccountID(int dbAccountID)
        {
            TSDbParameterCollection p = new TSDbParameterCollection();
            p.Add(new TSDbParameter("DBAccountID", new t_ID(dbAccountID)));
            System.Data.DataTable t = DBHelper.ExecuteQuery(new DALExecuteArgs(), "select DBName from dbo.DBAccount where DBAccountID = @DBAccountID", p);
            return t.Rows.Count == 0 ? null : t.Rows[0]["DBName"].ToString().TrimEnd();
        }

        public static IDALGeneral CreateGeneral()
        {
            Assembly typeAssembly = Assembly.Load(strAssembly + "SBBase");
            string classType = typeAssembly.GetName().Name + ".DALGeneral";
            return (IDALGeneral)typeAssembly.CreateInstance(classType);
        }

        public static ZENROVIO.IDALSBBase.IDALSBPermissionOperation CreateSBPermissionOperation()
        {
            Assembly typeAssembly = Assembly.Load(strAssembly + "SBBase");
            string classType = typeAssembly.GetName().Name + ".DALSBPermissionOperation";
            return (ZENROVIO.IDALSBBase.IDALSBPermissionOperation)typeAssembly.CreateInstance(classType);
        }

        public static ZENROVIO.IDALSBBase.IDALSBConfigLimitPrice CreateSBConfigLimitPrice()
        {
            Assembly typeAssembly = Assembly.Load(strAssembly + "SBBase");
            string classType = typeAssembly.GetName().Name + ".DALSBConfigLimitPrice";
            return (ZENROVIO.IDALSBBase.IDALSBConfigLimitPrice)typeAssembly.CreateInstance(classType);
        }

        public static ZENROVIO.IDALSBBase.IDALSBPutMeterialConfig CreateSBPutMeterialConfig()
        {
            Assembly typeAssembly = Assembly.Load(strAssembly + "SBBase");
            string classType = typeAssembly.GetName().Name + ".DALSBPutMeterialConfig";
            return (ZENROVIO.IDALSBBase.IDALSBPutMeterialConfig)typeAssembly.CreateInstance(classType);
        }
    }
}

namespace ZENROVIO.IDALCommon
{
    /// <summary>SQL text run on a named account database, its rows or its error handed back.</summary>
    public interface IDALGeneral
    {
        void GetDataSet(string dbName, string sql, out System.Data.DataSet ds, out string message);
    }
}
