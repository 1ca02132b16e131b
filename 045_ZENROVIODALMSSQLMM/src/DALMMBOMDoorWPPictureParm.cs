/*
 * Stores links between a door picture record and its parameter records in MMBOMDoorWPPictureParm.
 * Insert also widens MMBOMDoorWPPictureDetail. For the given column name it adds a nullable
 * t_Status column named name plus "_Operator" and a nullable t_nDesc column with the bare name,
 * each only if it is absent. Those added columns are what the detail class's empty-select column
 * lookup later finds and copies. Delete and Copy act on all link rows of one picture at once.
 */
using System;
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.DALMSSQLMM
{
	
	/// <summary>
	/// 表MMBOMDoorWPPictureParm的访问类
	/// </summary>
	public class DALMMBOMDoorWPPictureParm : ZENROVIO.IDALMM.IDALMMBOMDoorWPPictureParm
	{
		
		/// <summary>
		/// 保存BOMDoorWPPicture的参数
		/// </summary>
		/// <param name="args">防SQL注入对象,不能为null</param>
		/// <param name="BOMDoorWPPictureID">t_BigID类型参数</param>
		/// <param name="BOMDoorParmID">t_BigID类型参数</param>
		/// <param name="ColunmName">列名</param>
		public void MMBOMDoorWPPictureParm_Insert(DALExecuteArgs args,
		t_BigID BOMDoorWPPictureID, t_BigID BOMDoorParmID, String ColunmName)
		{
			// The name is spliced into the SQL text, since identifiers cannot be bound as
			// parameters, so its characters are checked first. A null or empty name skips the
			// check.
			if ( !string.IsNullOrEmpty(ColunmName) && !_IsSafeColumnName(ColunmName))
			{
				throw new ArgumentException("Invalid column name.", "ColunmName");
			}
			// The link insert and both column additions run as one batch. Each IF NOT EXISTS looks
			// the name up in syscolumns, so repeating a name adds no second column.
			string CmdText = @"	
insert dbo.MMBOMDoorWPPictureParm
(BOMDoorWPPictureID, BOMDoorParmID)
values
(@BOMDoorWPPictureID, @BOMDoorParmID)

if not exists( select 1 from dbo.syscolumns c inner join dbo.sysobjects o on c.id = o.id 
	where o.id = object_id( 'dbo.MMBOMDoorWPPictureDetail' ) and c.name = '{0}' )		
begin
	alter table dbo.MMBOMDoorWPPictureDetail
		add {0}	t_Status	Null							
end

if not exists( select 1 from dbo.syscolumns c inner join dbo.sysobjects o on c.id = o.id 
	where o.id = object_id( 'dbo.MMBOMDoorWPPictureDetail' ) and c.name = '{1}' )		
begin
	alter table dbo.MMBOMDoorWPPictureDetail
		add {1}	t_nDesc	Null							
end
";

			// {0} gets the _Operator name and {1} the bare name. For example, "Width" adds
			// Width_Operator as t_Status and Width as t_nDesc.
			CmdText = string.Format( CmdText, ColunmName + "_Operator" , ColunmName);
			TSDbParameterCollection cmdParms = new TSDbParameterCollection();
			cmdParms.Add(new TSDbParameter( "BOMDoorWPPictureID" , BOMDoorWPPictureID ));
			cmdParms.Add(new TSDbParameter( "BOMDoorParmID" , BOMDoorParmID ));
			DBHelper.ExecuteNonQuery(args, CommandType.Text, CmdText, cmdParms, true);
		}
		
		/// <summary>
		/// 删除一条数据
		/// </summary>
		/// <param name="args">防SQL注入对象,不能为null</param>
		/// <param name="BOMDoorWPPictureID">t_BigID类型参数</param>
		public void MMBOMDoorWPPictureParm_Delete(DALExecuteArgs args,
		t_BigID BOMDoorWPPictureID)
		{
			// Removes every parameter link of the picture.
			string CmdText = @"	
Delete dbo.MMBOMDoorWPPictureParm
Where BOMDoorWPPictureID=@BOMDoorWPPictureID
";
			TSDbParameterCollection cmdParms = new TSDbParameterCollection();
			cmdParms.Add(new TSDbParameter( "BOMDoorWPPictureID" , BOMDoorWPPictureID ));
			DBHelper.ExecuteNonQuery(args, CommandType.Text, CmdText, cmdParms, true);
		}
		
		/// <summary>
		/// 复制数据
		/// </summary>
		/// <param name="args">防SQL注入对象,不能为null</param>
		/// <param name="BOMDoorWPPictureID_Form">t_BigID类型参数</param>
		/// <param name="BOMDoorWPPictureID_To">t_BigID类型参数</param>
		public void MMBOMDoorWPPictureParm_Copy(DALExecuteArgs args,
		t_BigID BOMDoorWPPictureID_Form, t_BigID BOMDoorWPPictureID_To)
		{
			TSDbParameterCollection cmdParms = new TSDbParameterCollection();
			cmdParms.Add(new TSDbParameter( "BOMDoorWPPictureID_Form" , BOMDoorWPPictureID_Form ));
			// Every BOMDoorParmID linked to the source picture is linked again to the target.
			// Links the target already has stay in place, and a source with no links inserts
			// nothing.
			string CmdText = @"	
insert into dbo.MMBOMDoorWPPictureParm
(BOMDoorWPPictureID, BOMDoorParmID)
select @BOMDoorWPPictureID_To, BOMDoorParmID
from MMBOMDoorWPPictureParm
where BOMDoorWPPictureID=@BOMDoorWPPictureID_Form
";
			cmdParms.Add(new TSDbParameter( "BOMDoorWPPictureID_To" , BOMDoorWPPictureID_To ));
			DBHelper.ExecuteNonQuery(args, CommandType.Text, CmdText, cmdParms, true);
		}
		
		/// <summary>
		/// Accepts letters, digits, '_', '@', '#' and '$'. char.IsLetterOrDigit also accepts
		/// non-ASCII Unicode letters. For example, "Width_1" passes and "Width-1" fails, and an
		/// empty string returns true because the loop never runs.
		/// </summary>
		private static bool _IsSafeColumnName(string ColumnName)
		{
			foreach ( char c in ColumnName)
			{
				if ( !char.IsLetterOrDigit(c) && c != '_' && c != '@' && c != '#' && c != '$') return false;
			}
			return true;
		}

		public DALMMBOMDoorWPPictureParm()
		{
			#region 构造函数
			
			#endregion
		}
	}
}
