/*
 * Stores color configuration categories in dbo.PTOuterOrderColorConfigProject through
 * parameterized SQL run by DBHelper. Each row is owned by the LoginName in the caller's
 * DALExecuteArgs. Insert reports the new identity through an output parameter. Both Delete
 * overloads remove the matching dbo.PTOuterOrderColorConfigTaxis items before the category rows.
 * Every method builds its own parameter collection, so calls share no state.
 */
using System;         // Convert
using System.Data;    // CommandType
using ZENROVIO.IDALPT;   // IDALPTOuterOrderColorConfigProject
using ZENROVIO.DALProfile;   // TSDbParameterCollection, TSDbParameter, DBHelper
using CYSAREX.DWPUB.BLL;   // t_BigID, t_nDesc, ...

namespace ZENROVIO.DALMSSQLPT
{
    /// <summary>
    /// 外销订单颜色配置分类表数据访问类
    /// </summary>
    public class DALPTOuterOrderColorConfigProject : IDALPTOuterOrderColorConfigProject
    {
        #region IDALPTOuterOrderColorConfigProject 成员

        /// <summary>
        /// 增加
        /// </summary>
        public void Insert(DALExecuteArgs args,
			t_BigID SessionID,		// 会话
			out t_BigID OOCCProjectID,	// 配置分类ID
			t_nDesc ColorProject	// 颜色项次
            )
		{
			TSDbParameterCollection parms;
			// An out parameter must be assigned before it is read, and it is read when it is added
			// to the collection below; the real ID is set only after the query runs.
			OOCCProjectID = default(t_BigID);
			
			// 参数
			parms = new TSDbParameterCollection();
			// The owner comes from args.LoginName and not from an argument, so the same name later
			// selects the rows for the per-user Delete overload.
			parms.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
			parms.Add(new TSDbParameter("SessionID", SessionID));
			parms.Add(new TSDbParameter("ColorProject", ColorProject));
			
			// 执行
			string strSQL = @"
insert	into	dbo.PTOuterOrderColorConfigProject
(	LoginName, ColorProject	)
values
(	@LoginName, @ColorProject	)

set	@OOCCProjectID = scope_identity()
"
			;
			// 外销订单颜色配置分类表
			{
				// This is read back by name after execution. scope_identity() returns the identity
				// created by this insert in this scope, so identities made by triggers are not
				// picked up.
				parms.Add(new TSDbParameter("OOCCProjectID", OOCCProjectID, true));
			}
			DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, parms, true);
			// scope_identity() yields a decimal, so Convert.ToInt64 turns, for example, 42m into
			// 42 before it is stored in the out ID.
			OOCCProjectID.SetValueWithObject(Convert.ToInt64(((TSDbParameter)parms["OOCCProjectID"]).Value));
		}

		/// <summary>
		/// 修改
		/// </summary>
		public void Update(DALExecuteArgs args,
			t_BigID SessionID,		// 会话
			t_BigID OOCCProjectID,	// 配置分类ID
			t_nDesc ColorProject	// 颜色项次
			)
		{
			TSDbParameterCollection parms;
			
			// 执行
			string strSQL = @"
update	dbo.PTOuterOrderColorConfigProject
set	LoginName = @LoginName, 
	ColorProject = @ColorProject
where	OOCCProjectID = @OOCCProjectID
"
				;
			parms = new TSDbParameterCollection();
			// LoginName is reset to the current user on every edit, so the row moves under the
			// bulk Delete of whoever saved it last.
			parms.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
			parms.Add(new TSDbParameter("SessionID", SessionID));
			parms.Add(new TSDbParameter("OOCCProjectID", OOCCProjectID));
			parms.Add(new TSDbParameter("ColorProject", ColorProject));
			DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, parms, true);
		}

		/// <summary>
		/// 删除
		/// </summary>
		public void Delete(DALExecuteArgs args,
			t_BigID SessionID,		// 会话
			t_BigID OOCCProjectID
			)
		{
			TSDbParameterCollection parms;
			
			// 执行(外销订单颜色配置项次表)
			string strSQL = @"
delete	dbo.PTOuterOrderColorConfigTaxis
where	OOCCProjectID = @OOCCProjectID

delete	dbo.PTOuterOrderColorConfigProject
where	OOCCProjectID = @OOCCProjectID
"
				;
			// The items go first so that no item is left pointing at a removed category. Both
			// statements use the same @OOCCProjectID.
			parms = new TSDbParameterCollection();
			parms.Add(new TSDbParameter("SessionID", SessionID));
			parms.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
			parms.Add(new TSDbParameter("OOCCProjectID", OOCCProjectID));
			DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, parms, true);
		}

		/// <summary>
		/// 删除
		/// </summary>
		public void Delete(DALExecuteArgs args,
			t_BigID SessionID		// 会话
			)
		{
			TSDbParameterCollection parms;
			
			// 执行(外销订单颜色配置项次表)
			string strSQL = @"
delete	dbo.PTOuterOrderColorConfigTaxis
where	OOCCProjectID in (select OOCCProjectID 
			from dbo.PTOuterOrderColorConfigProject
			where LoginName = @LoginName)

delete	dbo.PTOuterOrderColorConfigProject
where	LoginName = @LoginName
"
				;
			// Here the scope is every category whose LoginName matches the current user. Its items
			// are found through a subquery that runs while those categories still exist.
			parms = new TSDbParameterCollection();
			parms.Add(new TSDbParameter("SessionID", SessionID));
			parms.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
			DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, parms, true);
		}
        #endregion
    }
}
