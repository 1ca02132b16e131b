using System.Data;
using System.Data.SqlClient;
using ZENROVIO.IDALSBBase;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;


namespace ZENROVIO.DALMSSQLSBBase
{
	///<summary>
	/// 会话历史信息数据访问实现
	///</summary>
    public class DALSBSession : IDALSBSession
    {
        /// <summary>
        /// 删除会话信息 
        /// </summary>
        /// <param name="args"></param>
        /// <param name="SessionID"></param>
        /// <param name="SessionIDActive"></param>
        #if !DALDLLMODE
		[FunctionAOP(FunctionType.Other, DataSource.MSSql, "DeleteSBSession")]
        #endif
        #if !DEBUG
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        #endif
		public void Delete(DALExecuteArgs args, t_BigID SessionID, t_BigID SessionIDActive)
		{
			TSDbParameterCollection TSDbParaCol = null;
			string sql = null;
			TSDbParaCol = new TSDbParameterCollection();
			TSDbParaCol.Add(new TSDbParameter("LoginName",(ITSDbType) new t_nUser(args.LoginName)));
            TSDbParaCol.Add(new TSDbParameter("SessionID", (ITSDbType)SessionID));
			TSDbParaCol.Add(new TSDbParameter("SessionIDActive",(ITSDbType) SessionIDActive));
            sql = @"
delete	dbo.SBLocker
where	SessionID = @SessionIDActive

delete	dbo.SBSession
where	SessionID = @SessionIDActive
";

 			DBHelper.ExecuteNonQuery(args,CommandType.Text,sql,TSDbParaCol,true);

	    }
    }
}
