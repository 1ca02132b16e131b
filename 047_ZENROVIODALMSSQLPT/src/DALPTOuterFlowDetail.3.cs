/*
 * Removes PTOuterFlowDetail rows, either one row by its OuterFlowDetailID or all rows sharing one
 * OuterFlowHeaderNo.
 */
using DWPUB = CYSAREX.DWPUB;
using System.Data;
using ZENROVIO.DALProfile;
using System.Runtime.CompilerServices;

namespace ZENROVIO.DALMSSQLPT
{
    partial class DALPTOuterFlowDetail
    {
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void PTOuterFlowDetail_Delete(DALExecuteArgs args, DWPUB.BLL.t_BigID OuterFlowDetailID)
		{
			// Deletes at most the rows matching the single key. A key that matches nothing runs
			// without error at the SQL level.
			string sqlCmd = @"
delete dbo.PTOuterFlowDetail 
where OuterFlowDetailID=@OuterFlowDetailID
";
			TSDbParameterCollection p = new TSDbParameterCollection();
			p.Add(new TSDbParameter("OuterFlowDetailID", OuterFlowDetailID));
			DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlCmd, p, true);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DeleteHeaderByDetail(DALExecuteArgs args, DWPUB.BLL.t_BigID OuterFlowHeaderNo)
		{
            // Removes every detail row under the given header number. It leaves any header row
            // itself untouched, and zero matches is not an error.
            string sqlCmd = @"
delete dbo.PTOuterFlowDetail 
where OuterFlowHeaderNo=@OuterFlowHeaderNo
";
			TSDbParameterCollection p = new TSDbParameterCollection();
			p.Add(new TSDbParameter("OuterFlowHeaderNo", OuterFlowHeaderNo));
			DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlCmd, p, true);
		}
    }
}
