/// ZENROVIO.DALMSSQLMM.DALMMItemColorDoorNum 
/// 材料门号-门LED数量：MMItemColorDoorNum
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALMM;
using ZENROVIO.DALProfile;

namespace ZENROVIO.DALMSSQLMM
{
    /// <summary>
    /// 材料门号-门LED数量：MMItemColorDoorNum
    /// </summary>
    public class DALMMItemColorDoorNum : IDALMMItemColorDoorNum
    {
        
        /// <summary>
        /// Insert stores a DoorNumQty for a MeterialSeriesNCodeID and ItemAttrib4 pair and returns
        /// the new identity; unlike the color price insert, the change user and time are not taken
        /// from the caller.
        /// </summary>
        public void Insert(DALExecuteArgs args,
			out t_BigID MMItemColorDoorNumID,
			t_BigID MeterialSeriesNCodeID,
			t_nDesc ItemAttrib4,
			t_Qty DoorNumQty
        )
        {
			#region 执行存储过程
			// Created empty so it can be registered as the read-back parameter; its real value is
			// set only after the statement runs.
			MMItemColorDoorNumID  = new t_BigID();
			
            TSDbParameterCollection args_Input = new TSDbParameterCollection();
            args_Input.Add(new TSDbParameter("MMItemColorDoorNumID", MMItemColorDoorNumID, true));
            args_Input.Add(new TSDbParameter("MeterialSeriesNCodeID", MeterialSeriesNCodeID));
            args_Input.Add(new TSDbParameter("ItemAttrib4", ItemAttrib4));
            args_Input.Add(new TSDbParameter("DoorNumQty", DoorNumQty));
            // ChangedBy comes from the login name on args, so every row records whoever made the
            // call and callers cannot supply another user.
            args_Input.Add(new TSDbParameter("ChangedBy", new t_nUser(args.LoginName)));

            #region 执行语句
			bool ifUseStoredProcedure = false;
			
			string sqlString = null;
			
			if (ifUseStoredProcedure)
			{
				// 执行存储过程 insert MMItemColorDoorNum 
			}
			else
			{
// getdate() stamps ChangeTime with the database server's clock rather than the application's, and
// scope_identity() yields the identity created by this insert.
sqlString = @"

insert MMItemColorDoorNum(MeterialSeriesNCodeID,ItemAttrib4,DoorNumQty,ChangedBy,ChangeTime)
values(@MeterialSeriesNCodeID,@ItemAttrib4,@DoorNumQty,@ChangedBy,getdate())

set	@MMItemColorDoorNumID = scope_identity() 

";
			}
			#endregion
			
			DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlString, args_Input, true);

			// Transfers the identity written into @MMItemColorDoorNumID to the out parameter, e.g.
			// a new row numbered 12 leaves MMItemColorDoorNumID holding 12.
			MMItemColorDoorNumID.SetValueWithObject(((TSDbParameter)args_Input["MMItemColorDoorNumID"]).Value);
			
			#endregion
		}
		
        
        /// <summary>
        /// Update rewrites the series code, ItemAttrib4 and DoorNumQty of the row keyed by
        /// MMItemColorDoorNumID, and re-stamps ChangedBy from the current login and ChangeTime from
        /// the server clock.
        /// </summary>
        public void Update(DALExecuteArgs args,
			t_BigID MMItemColorDoorNumID,
			t_BigID MeterialSeriesNCodeID,
			t_nDesc ItemAttrib4,
			t_Qty DoorNumQty
        )
        {
			#region 执行存储过程

            TSDbParameterCollection args_Input = new TSDbParameterCollection();
            args_Input.Add(new TSDbParameter("MMItemColorDoorNumID", MMItemColorDoorNumID));
            args_Input.Add(new TSDbParameter("MeterialSeriesNCodeID", MeterialSeriesNCodeID));
            args_Input.Add(new TSDbParameter("ItemAttrib4", ItemAttrib4));
            args_Input.Add(new TSDbParameter("DoorNumQty", DoorNumQty));
            args_Input.Add(new TSDbParameter("ChangedBy", new t_nUser(args.LoginName)));

            #region 执行语句
			bool ifUseStoredProcedure = false;
			
			string sqlString = null;
			
			if (ifUseStoredProcedure)
			{
				// 执行存储过程 update MMItemColorDoorNum 
			}
			else
			{
sqlString = @"
update MMItemColorDoorNum
set MeterialSeriesNCodeID= @MeterialSeriesNCodeID,
    ItemAttrib4=  @ItemAttrib4,
    DoorNumQty = @DoorNumQty,
    ChangedBy = @ChangedBy,
    ChangeTime = getdate()
where MMItemColorDoorNumID = @MMItemColorDoorNumID
";
			}
			#endregion
			
			// The affected-row count is not used, so an MMItemColorDoorNumID with no matching row
			// leaves the table unchanged without any signal.
			DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlString, args_Input, true);

            #endregion
			

        }
        
        /// <summary>
        /// Delete removes at most one row, the one whose MMItemColorDoorNumID matches; an unknown
        /// ID deletes nothing.
        /// </summary>
        public void Delete(DALExecuteArgs args,
			t_BigID MMItemColorDoorNumID
        )
        {
			#region 执行存储过程

            TSDbParameterCollection args_Input = new TSDbParameterCollection();
            args_Input.Add(new TSDbParameter("MMItemColorDoorNumID", MMItemColorDoorNumID));
            #region 执行语句
			bool ifUseStoredProcedure = false;
			
			string sqlString = null;
			
			if (ifUseStoredProcedure)
			{
				// 执行存储过程 delete MMItemColorDoorNum 
			}
			else
			{
sqlString = @"
delete from dbo.MMItemColorDoorNum 
where MMItemColorDoorNumID = @MMItemColorDoorNumID
";
			}
			#endregion
			
			// Only the ID parameter is bound, since the delete needs no user or time values.
			DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlString, args_Input, true);
            #endregion
			

        }
		
    }
}
