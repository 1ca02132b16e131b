/*
 * Business-layer wrapper for constant-configuration records. Insert, Update and Delete forward
 * straight to the data-access object from the factory. The lookup method reads ConstValue as a
 * number to find an available database, then queries ERP_ConstConfig there by FieldName and
 * ConstValue. It always stores a DataTable in args.SelectResult, which is empty when nothing is
 * found.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.DALFactorySBBase;
using ZENROVIO.IDALSBBase;
using CYSAREX.DWPUB.BLL;
using CYSAREX.RMT.Base;
using CYSAREX.Data.Install;
using ZENROVIO.IDALCommon;

namespace ZENROVIO.BLLSBBase
{
	public class BLLERPConstConfig : BLLObjectBase
	{
        /// <summary>
        /// OnGetSPTypeMethod matches these codes. The select code maps to the lookup method's name
        /// rather than a plain verb.
        /// </summary>
        private const int SPTypeDelete = 18700;
        private const int SPTypeUpdate = 18701;
        private const int SPTypeInsert = 18702;
        private const int SPTypeSelect = 18703;

		public  IDALERPConstConfig mERPConstConfig;
		public BLLERPConstConfig()
		{
			// The catch rethrows unchanged, so a factory or cast failure still reaches the caller
			// with its original stack trace.
			try
			{
				mERPConstConfig = (IDALERPConstConfig)DataOpeartion.CreateERPConstConfig();
			}
			catch
			{
				throw;
			}
		}
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            switch (iSPType)
            {
                case SPTypeDelete: return "Delete";
                case SPTypeUpdate: return "Update";
                case SPTypeInsert: return "Insert";
                case SPTypeSelect:return  "BLLERPConstConfig_GetERP_ConstConfig";
                default: return "";
            }
        }
        #region Delete删除一个对象
        /// <summary>
        /// Records are identified here by FieldName plus VariableName, not by ConstConfigID.
        /// </summary>
        public void Delete(DALExecuteArgs   args,t_Desc FieldName,t_Desc VariableName)
        {            
            mERPConstConfig.Delete(args,FieldName,VariableName);
        }
        #endregion
        #region Insert新增一个对象
        public void Insert(DALExecuteArgs   args,
                            ref t_ID ConstConfigID,t_Desc FieldName,t_Desc VariableName,t_Desc ConstValue,t_nDesc ConstText)
        {   
            // ConstConfigID is by ref so a value set by the data layer flows back to the caller.
            mERPConstConfig.Insert(args,ref ConstConfigID,FieldName,VariableName,ConstValue,ConstText);
        }
        #endregion
        #region Update修改一个对象
        public void Update(DALExecuteArgs   args,
                            t_ID ConstConfigID,t_Desc FieldName,t_Desc VariableName,t_Desc ConstValue,t_nDesc ConstText)
        {
            mERPConstConfig.Update(args,ConstConfigID,FieldName,VariableName,ConstValue,ConstText);
        }
        #endregion
        #region BLLERPConstConfig_GetERP_ConstConfig获得公司常数配置信息
        public void BLLERPConstConfig_GetERP_ConstConfig(DALExecuteArgs   args
                           , t_Desc FieldName, t_Desc ConstValue)
        {
            DataTable erpDt = null;
            DataTable dt = null;
            DataSet ds = null;
            DataRow dr = null;
            // ConstValue must hold an integer. A non-numeric value makes Convert.ToInt32 throw
            // before any query runs.
            erpDt = CYSAREX.Data.Install.DBInstaller.FindAllDBAvailable(Convert.ToInt32(ConstValue.Value));
            dt = new DataTable();
            ds = new DataSet();
            // With no row found, ds stays a new DataSet with no tables, so an empty DataTable is
            // returned.
            if (erpDt.Rows.Count > 0)
            {
                // Only the first available database row is used, even if several match.
                dr = erpDt.Rows[0];
                var sDBAccountID = DataOpeartion.FindAccountID(Convert.ToInt32(dr["DBAccountID"])); ZENROVIO.IDALCommon.IDALGeneral clsGeneral = (ZENROVIO.IDALCommon.IDALGeneral)ZENROVIO.DALFactorySBBase.DataOpeartion.CreateGeneral();
                string sMessage;
                // The out parameter replaces the empty DataSet. Both filters go through
                // EscapeSqlValue, so a value like a'b is sent as a''b.
                clsGeneral.GetDataSet(sDBAccountID, string.Format("select * from ERP_ConstConfig where FieldName = '{0}' and ConstValue = '{1}'", EscapeSqlValue(FieldName.Value), EscapeSqlValue(ConstValue.Value)), out ds, out sMessage);
                // A non-empty message is treated as a failure and raised instead of returning
                // partial data.
                if (!string.IsNullOrEmpty(sMessage))
                {
                    throw new Exception(sMessage);
                }
            }
            if (ds != null && ds.Tables.Count > 0)
            {
                // Copy gives the caller a table that no longer belongs to ds.
                dt = ds.Tables[0].Copy();
            }
            args.SelectResult = dt;
        }
        #endregion

        /// <summary>
        /// Doubles each single quote so the value stays inside a quoted SQL literal. A null value
        /// becomes an empty string through Convert.ToString.
        /// </summary>
        private static string EscapeSqlValue(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }
	}
}
