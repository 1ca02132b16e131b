/*
 * Reads every column of the BDArea rows whose AreaID matches the given ID and returns them as a
 * DataTable from DBHelper.ExecuteQueryUnCommitted.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

using System.Data;

namespace ZENROVIO.DALMSSQLBD
{
	/// <summary>
	/// DALBDArea 的摘要说明。
	/// </summary>
    public class DALBDArea : ZENROVIO.IDALBD.IDALBDArea
	{
		#region BDArea
		/// <summary>
		/// 获取区域信息
		/// </summary>
		public System.Data.DataTable GetArea(DALExecuteArgs args, t_BigID AreaID)
		{
			TSDbParameterCollection sqlDbParams = null;
			string strSQL = "";
    
			#region Use Stored Procedure

			#region tsql
			strSQL=
				@"select * from BDArea where AreaID = @AreaID";
			#endregion			
    
			#endregion Use Stored Procedure

			#region Use DirectSQL

			sqlDbParams = new TSDbParameterCollection(); 

			sqlDbParams.Add(new TSDbParameter("AreaID",AreaID));

			#endregion Use DirectSQL

			#region ExecuteSQL
			// The cast needs the helper to return a DataTable; an unknown AreaID matches no row.
			return 
				(System.Data.DataTable)DBHelper.ExecuteQueryUnCommitted(
				args,
				strSQL,
				sqlDbParams);
			#endregion ExecuteSQL
		}
		
		#endregion BDArea
	}
}
