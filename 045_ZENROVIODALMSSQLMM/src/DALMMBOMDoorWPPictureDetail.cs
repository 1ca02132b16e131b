/*
 * Reads and writes rows of the MMBOMDoorWPPictureDetail table in SQL Server. It can insert,
 * update, delete by an ID list or by parent ID, read all rows of a parent, and copy one row under
 * another parent. Each method builds T-SQL text and a TSDbParameterCollection and hands both, with
 * args, to DBHelper. Writes go through ExecuteNonQuery and reads through ExecuteQueryUnCommitted.
 * Copy does not use a fixed column list: it reads the table's current columns with an empty
 * select, so columns added at run time by DALMMBOMDoorWPPictureParm's Insert are copied too.
 */
using System;
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.DALMSSQLMM
{
	
	/// <summary>
	/// 表MMBOMDoorWPPictureDetail的访问类
	/// </summary>
	public class DALMMBOMDoorWPPictureDetail : ZENROVIO.IDALMM.IDALMMBOMDoorWPPictureDetail
	{
		
		/// <summary>
		/// 新增数据
		/// </summary>
		/// <param name="args">防SQL注入对像,不能为null</param>
		/// <param name="BOMDoorWPPictureID">t_BigID类型参数</param>
		/// <param name="WPPictureSerialize">t_Image类型参数</param>
		/// <param name="WPPictureImage">t_Image类型参数</param>
		/// <param name="ColumnNames">获取数据表中名称以_Operator结束的列名</param>
		/// <param name="ColumnValues">获取记录中名称以_Operator结束的列值</param>
		public void MMBOMDoorWPPictureDetail_Insert(DALExecuteArgs args,
		t_BigID BOMDoorWPPictureID, t_Image WPPictureSerialize, t_Image WPPictureImage, t_nLongDesc ColumnNames, t_nLongDesc ColumnValues)
		{
			// {0} and {1} take the caller's extra column names and values, placed right after
			// ChangeTime. Because the template supplies no comma there, a non-empty fragment must
			// start with one. ChangeTime is always set from the server's getdate(), not from the
			// caller.
			string CmdText = @"
insert into MMBOMDoorWPPictureDetail
    ( BOMDoorWPPictureID, WPPictureSerialize, WPPictureImage, ChangedBy, ChangeTime {0})
values
    ( @BOMDoorWPPictureID, @WPPictureSerialize, @WPPictureImage, @ChangedBy, getdate() {1})
";
			TSDbParameterCollection cmdParms = new TSDbParameterCollection();
			cmdParms.Add(new TSDbParameter( "BOMDoorWPPictureID" , BOMDoorWPPictureID ));
			cmdParms.Add(new TSDbParameter( "WPPictureSerialize" , WPPictureSerialize ));
			// Parameters bind by name, so adding them before or after this Format call makes no
			// difference to the command.
			CmdText = string.Format( CmdText,
			 ColumnNames.Value,  ColumnValues.Value);
			cmdParms.Add(new TSDbParameter( "WPPictureImage" , WPPictureImage ));
			// ChangedBy is taken from the login on args, never from a method argument.
			cmdParms.Add(new TSDbParameter( "ChangedBy" , new t_nUser((string)args.LoginName)));
			DBHelper.ExecuteNonQuery(args, CommandType.Text, CmdText, cmdParms, true);
		}
		
		/// <summary>
		/// 更改数据
		/// </summary>
		/// <param name="args">防SQL注入对像,不能为null</param>
		/// <param name="BOMDoorWPPictureDetailID">t_BigID类型参数</param>
		/// <param name="WPPictureSerialize">t_Image类型参数</param>
		/// <param name="WPPictureImage">t_Image类型参数</param>
		/// <param name="ColumnNamesAndValues">用于UPDATE的一段Sql语句,格式是", 列名11=@ParameterName11,列名22=@ParameterName22,...列名NN=@ParameterNameNN"</param>
		public void MMBOMDoorWPPictureDetail_Update(DALExecuteArgs args,
		t_BigID BOMDoorWPPictureDetailID, t_Image WPPictureSerialize, t_Image WPPictureImage, t_nLongDesc ColumnNamesAndValues)
		{
			// Only the row whose BOMDoorWPPictureDetailID matches is changed. The caller's
			// fragment goes after ChangeTime, so a non-empty one must begin with a comma, as the
			// parameter doc's format shows.
			string CmdText = @"
update MMBOMDoorWPPictureDetail
set WPPictureSerialize = @WPPictureSerialize,
    WPPictureImage = @WPPictureImage,
    ChangedBy = @ChangedBy,
    ChangeTime = getdate()
    {0}
where BOMDoorWPPictureDetailID = @BOMDoorWPPictureDetailID
";
			TSDbParameterCollection cmdParms = new TSDbParameterCollection();
			cmdParms.Add(new TSDbParameter( "WPPictureSerialize" , WPPictureSerialize ));
			CmdText = string.Format( CmdText,
			 ColumnNamesAndValues.Value);
			cmdParms.Add(new TSDbParameter( "WPPictureImage" , WPPictureImage ));
			cmdParms.Add(new TSDbParameter( "BOMDoorWPPictureDetailID" , BOMDoorWPPictureDetailID ));
			cmdParms.Add(new TSDbParameter( "ChangedBy" , new t_nUser((string)args.LoginName)));
			DBHelper.ExecuteNonQuery(args, CommandType.Text, CmdText, cmdParms, true);
		}
		
		/// <summary>
		/// 删除数据
		/// </summary>
		/// <param name="args">防SQL注入对像,不能为null</param>
		/// <param name="BOMDoorWPPictureDetailIDs">以逗号分格的ID列表</param>
		public void MMBOMDoorWPPictureDetail_Delete(DALExecuteArgs args,
		t_nLongDesc BOMDoorWPPictureDetailIDs)
		{
			// The ID list is spliced into the SQL text, not parameterized, so it first passes
			// through _GetSafeIDList. That keeps only entries that parse as integers.
			string SafeIDList = _GetSafeIDList(BOMDoorWPPictureDetailIDs.Value);
			// If no entry parses, nothing is sent to the database.
			if ( SafeIDList == "") return;
			string CmdText = @"	
Delete MMBOMDoorWPPictureDetail
where BOMDoorWPPictureDetailID in ( " +  SafeIDList + @")
";
			TSDbParameterCollection cmdParms = new TSDbParameterCollection();
			DBHelper.ExecuteNonQuery(args, CommandType.Text, CmdText, cmdParms, true);
		}
		
		/// <summary>
		/// 删除数据
		/// </summary>
		/// <param name="args">防SQL注入对像,不能为null</param>
		/// <param name="BOMDoorWPPictureID">t_BigID类型参数</param>
		public void MMBOMDoorWPPictureDetail_DeleteByBOMDoorWPPictureID(DALExecuteArgs args,
		t_BigID BOMDoorWPPictureID)
		{
			// Removes every detail row under the given parent picture, not just one.
			string CmdText = @"	
Delete MMBOMDoorWPPictureDetail
where BOMDoorWPPictureID = @BOMDoorWPPictureID
";
			TSDbParameterCollection cmdParms = new TSDbParameterCollection();
			cmdParms.Add(new TSDbParameter( "BOMDoorWPPictureID" , BOMDoorWPPictureID ));
			DBHelper.ExecuteNonQuery(args, CommandType.Text, CmdText, cmdParms, true);
		}
		
		/// <summary>
		/// 获取单条记录
		/// </summary>
		/// <param name="args">防SQL注入对像,不能为null</param>
		/// <param name="BOMDoorWPPictureID">t_BigID类型参数</param>
		/// <returns></returns>
		public DataTable MMBOMDoorWPPictureDetail_GetDetail(DALExecuteArgs args,
		t_BigID BOMDoorWPPictureID)
		{
			TSDbParameterCollection cmdParms = new TSDbParameterCollection();
			cmdParms.Add(new TSDbParameter( "BOMDoorWPPictureID" , BOMDoorWPPictureID ));
			// Despite the single-record summary, this returns every row for the parent. Select *
			// also includes any columns added at run time.
			string CmdText = @"	
select * 
from dbo.MMBOMDoorWPPictureDetail
where BOMDoorWPPictureID=@BOMDoorWPPictureID
";
			return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, CmdText, cmdParms);
		}
		
		/// <summary>
		/// 复制
		/// </summary>
		/// <param name="args">防SQL注入对像,不能为null</param>
		/// <param name="BOMDoorWPPictureDetailID_From">t_BigID类型参数</param>
		/// <param name="BOMDoorWPPictureID">t_BigID类型参数</param>
		public void MMBOMDoorWPPictureDetail_Copy(DALExecuteArgs args,
		t_BigID BOMDoorWPPictureDetailID_From, t_BigID BOMDoorWPPictureID)
		{
			// {0} appears twice, so the same column list names both the insert targets and the
			// selected sources, and their positions line up. If the source ID matches no row,
			// nothing is inserted.
			string CmdText = @"	
Insert dbo.MMBOMDoorWPPictureDetail
    (BOMDoorWPPictureID {0})
select 
    @BOMDoorWPPictureID {0}
from MMBOMDoorWPPictureDetail
where BOMDoorWPPictureDetailID = @BOMDoorWPPictureDetailID_From
";
			string Parm_OperatorColNames;
			_GetParm_OperatorColNames(args, out Parm_OperatorColNames);
			// Adds the leading comma the template needs. For example, "WPPictureSerialize,
			// WPPictureImage" becomes ", WPPictureSerialize, WPPictureImage". If only the two ID
			// columns exist, the list stays empty.
			Parm_OperatorColNames = ( Parm_OperatorColNames == "" ? "" : ", " + Parm_OperatorColNames);
			TSDbParameterCollection cmdParms = new TSDbParameterCollection();
			cmdParms.Add(new TSDbParameter( "BOMDoorWPPictureDetailID_From" , BOMDoorWPPictureDetailID_From ));
			cmdParms.Add(new TSDbParameter( "BOMDoorWPPictureID" , BOMDoorWPPictureID ));
			CmdText = string.Format( CmdText, Parm_OperatorColNames);
			DBHelper.ExecuteNonQuery(args, CommandType.Text, CmdText, cmdParms, true);
		}
		
		#region private memebers
		
		/// <summary>
		/// Joins all column names except the two ID columns, with ", ". For columns
		/// BOMDoorWPPictureDetailID, BOMDoorWPPictureID, WPPictureSerialize and Width_Operator, the
		/// result is "WPPictureSerialize, Width_Operator". The parent ID comes from a parameter in
		/// Copy, and the detail ID is not carried over.
		/// </summary>
		private void _GetParm_OperatorColNames(DALExecuteArgs args, out string Parm_OperatorColNames)
		{
			DataTable tbStruct = _GetEmptyColNameTable(args);
			Parm_OperatorColNames = "";
			for ( int i = 0; i < tbStruct.Columns.Count; i++)
			{
				string colName = tbStruct.Columns[i].ToString().Trim() ;
				if ( colName == "BOMDoorWPPictureDetailID" || colName == "BOMDoorWPPictureID") continue;
				if ( Parm_OperatorColNames != "") Parm_OperatorColNames = Parm_OperatorColNames + ", ";
				Parm_OperatorColNames = Parm_OperatorColNames + colName;
			}
		}
		
		/// <summary>
		/// The where 0=1 clause returns no rows but the full column schema. Each call queries the
		/// database, so columns added since the last call are seen.
		/// </summary>
		private DataTable _GetEmptyColNameTable(DALExecuteArgs args)
		{
			TSDbParameterCollection cmdParms = new TSDbParameterCollection();
			string CmdText = @"	
select * from dbo.MMBOMDoorWPPictureDetail
where 0=1
";
			return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, CmdText, cmdParms);
		}
		
		/// <summary>
		/// Splits on commas, trims each piece and keeps those that parse as Int64 in invariant
		/// culture, with an optional sign. Others are dropped, and the kept ones are rejoined with
		/// ", ". For example, "12, abc,-3,,7" gives "12, -3, 7". Duplicates are kept, and null
		/// gives "".
		/// </summary>
		private static string _GetSafeIDList(string IDs)
		{
			if ( IDs == null) return "";
			string SafeIDs = "";
			foreach ( string item in IDs.Split(','))
			{
				long id;
				if ( !long.TryParse(item.Trim(), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out id)) continue;
				SafeIDs = SafeIDs + ( SafeIDs == "" ? "" : ", " ) + id.ToString(System.Globalization.CultureInfo.InvariantCulture);
			}
			return SafeIDs;
		}

		public DALMMBOMDoorWPPictureDetail()
		{
			#region 构造函数
			
			#endregion
		}
		#endregion
	}
}
