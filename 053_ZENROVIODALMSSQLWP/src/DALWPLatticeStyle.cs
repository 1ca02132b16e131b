/*
 * Maintains WPLatticeStyle rows: insert with the new identity returned, update of one style's
 * content, bulk reassignment of styles from one level to another, and delete by key. Each method
 * builds SQL text, binds parameters and runs DBHelper.ExecuteNonQuery once, with nothing shared
 * between calls. Insert alone reads a value back from the parameter collection after execution.
 * The audit user comes from args.LoginName, and audit times come from the server's getdate().
 */
using System.Data;
using ZENROVIO.DALFactoryWP;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALWP;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLWP
{
    /// <summary>
    /// 用于数据访问层的具体Microsoft SQLServer的类
    /// <remarks>
    /// 本类由代码生成器根据表WPLatticeStyle自动生成
    /// </remarks>
    /// </summary>
    public class DALWPLatticeStyle : IDALWPLatticeStyle
    {
        /// <summary>
        /// 插入的方法
        /// </summary>
        public void DALWPLatticeStyle_Insert(DALExecuteArgs args, out t_BigID LatticeStyleID, t_nDesc LatticeStyleName, t_BigID LatticeStyleLevelID, t_ID FanCount, t_Image WindowSerialize, t_Image LatticeImage)
        {
            TSDbParameterCollection parms = null;
            string sqlCommand = null;
            // An out parameter must be assigned before it is read. This default is what gets bound
            // as the initial LatticeStyleID parameter value below.
            LatticeStyleID = default(t_BigID);
            if (true)
            {
                // isnull stores 0 when FanCount is null. scope_identity() returns the identity
                // generated by this insert in this batch, not one generated by a trigger, and that
                // value is assigned to @LatticeStyleID.
                sqlCommand = @"
insert dbo.WPLatticeStyle
    (LatticeStyleName, LatticeStyleLevelID, FanCount, WindowSerialize,LatticeImage,
    ChangedBy,ChangeTime,CreatedBy,CreateTime)
values
    (@LatticeStyleName, @LatticeStyleLevelID, isnull(@FanCount,0),@WindowSerialize,@LatticeImage,
    @LoginName, getdate(), @LoginName, getdate() )

set @LatticeStyleID = scope_identity()
";
            }

            parms = new TSDbParameterCollection();
            // This parameter is constructed with a third argument of true, and after execution its
            // Value is read back under the same name.
            parms.Add(new TSDbParameter("LatticeStyleID", LatticeStyleID, true ));
            parms.Add(new TSDbParameter("LatticeStyleName",LatticeStyleName));
            parms.Add(new TSDbParameter("LatticeStyleLevelID",LatticeStyleLevelID));
            parms.Add(new TSDbParameter("FanCount",FanCount));
            parms.Add(new TSDbParameter("WindowSerialize", WindowSerialize));
            parms.Add(new TSDbParameter("LatticeImage", LatticeImage));
            parms.Add(new TSDbParameter("LoginName",new t_nUser(args.LoginName)));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlCommand, parms, true);
            // The returned identity is copied into the out variable. Until this line the caller
            // would only see the default value assigned above.
            LatticeStyleID.SetValueWithObject(parms["LatticeStyleID"].Value);

            return;
		
        }
        
        /// <summary>
        /// 更新到数据库操作的方法
        /// </summary>
        public void DALWPLatticeStyle_Update(DALExecuteArgs args,t_BigID LatticeStyleID,t_nDesc LatticeStyleName,t_ID FanCount,t_Image WindowSerialize, t_Image LatticeImage)
        {
            TSDbParameterCollection parms = null;
            string sqlCommand = null;
            if (true)
            {
                // LatticeStyleLevelID is not changed here (UpdateLevel does that). FanCount is
                // written without the isnull default used by the insert. Only the ChangedBy and
                // ChangeTime audit columns are refreshed, not the create columns.
                sqlCommand = @"
update dbo.WPLatticeStyle
set LatticeStyleName = @LatticeStyleName,
    FanCount = @FanCount,
    WindowSerialize = @WindowSerialize,
    LatticeImage = @LatticeImage,
    ChangedBy = @LoginName,
    ChangeTime = getdate()
where LatticeStyleID = @LatticeStyleID
";
            }

            parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("LatticeStyleID",LatticeStyleID));
            parms.Add(new TSDbParameter("LatticeStyleName",LatticeStyleName));
            parms.Add(new TSDbParameter("FanCount",FanCount));
            parms.Add(new TSDbParameter("WindowSerialize", WindowSerialize));
            parms.Add(new TSDbParameter("LatticeImage", LatticeImage));
            parms.Add(new TSDbParameter("LoginName",new t_nUser(args.LoginName)));

            DBHelper.ExecuteNonQuery(args,CommandType.Text,sqlCommand,parms,true);
            return;
		
        }
        
        /// <summary>
        /// 修改LatticeStyle的LatticeStyleLevelID
        /// </summary>
        public void DALWPLatticeStyle_UpdateLevel(DALExecuteArgs args,t_BigID LatticeStyleLevelID,t_BigID LatticeStyleLevelID_New)
        {
            TSDbParameterCollection parms = null;
            string sqlCommand = null;
            if (true)
            {
                // This moves every style on one level, not a single style. For example, if three
                // styles have level 5, calling with (5, 7) gives all three level 7. A level with
                // no styles updates zero rows.
                sqlCommand = @"
update dbo.WPLatticeStyle
set LatticeStyleLevelID = @LatticeStyleLevelID_New
where LatticeStyleLevelID = @LatticeStyleLevelID
";
            }

            parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("LatticeStyleLevelID",LatticeStyleLevelID));
            parms.Add(new TSDbParameter("LatticeStyleLevelID_New",LatticeStyleLevelID_New));

            DBHelper.ExecuteNonQuery(args,CommandType.Text,sqlCommand,parms,true);
            return;
		
        }
        
        /// <summary>
		/// 删除对象的方法
		/// </summary>
		public void DALWPLatticeStyle_Delete(DALExecuteArgs args,t_BigID LatticeStyleID)
		{
            TSDbParameterCollection parms = null;
            string sqlCommand = null;
            if (true)
            {
                // Deletes the single style with this key. Nothing here touches rows in other
                // tables that may refer to it.
                sqlCommand = @"
delete dbo.WPLatticeStyle
where LatticeStyleID = @LatticeStyleID
";
            }

            parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("LatticeStyleID", LatticeStyleID));

            DBHelper.ExecuteNonQuery(args,CommandType.Text,sqlCommand,parms,true);
            return;
		
		}
		
    }

}
