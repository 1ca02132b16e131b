/*
 * Stores and looks up rows of dbo.WPFittingTypeItem, each linking a FittingTypeID to an
 * ItemNCodeID, with plain SQL text sent through DBHelper. Every method builds a fresh
 * TSDbParameterCollection whose names match the @ placeholders, then runs the statement with the
 * caller's DALExecuteArgs. The two ExistsItemNCodeID overloads only read rows, so callers can
 * check for a duplicate ItemNCodeID before they insert or update.
 */
using System.Data;


using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALFactoryWP;
using ZENROVIO.IDALWP;
using ZENROVIO.DBWork;
using ZENROVIO.DALProfile;
using System.Data.SqlClient;

namespace ZENROVIO.DALMSSQLWP
{
	public partial class DALWPFittingTypeItem : IDALWPFittingTypeItem
	{
		#region 新的代码区域


		public void WPFittingTypeItem_Insert(DALExecuteArgs args, 
			ref t_BigID FittingTypeItemID, 
			t_BigID FittingTypeID, 
			t_BigID ItemNCodeID
		)
		{
			// The insert and the scope_identity() assignment go in one batch, so the key read back
			// is the identity made by this insert.
			const string x_sql = @"
insert	dbo.WPFittingTypeItem
(	FittingTypeID, ItemNCodeID )
values(	@FittingTypeID, @ItemNCodeID )

set	@FittingTypeItemID = scope_identity()
";
			#region 创建SQL参数
			
			TSDbParameterCollection x_dbParameterCollection = new TSDbParameterCollection();
			
			// The trailing true marks this parameter as the one whose value is read back after
			// execution, unlike the plain input parameters below.
			x_dbParameterCollection.Add(new TSDbParameter("FittingTypeItemID"
				, FittingTypeItemID
				, true));
			x_dbParameterCollection.Add(new TSDbParameter("FittingTypeID"
				, FittingTypeID));
			x_dbParameterCollection.Add(new TSDbParameter("ItemNCodeID"
				, ItemNCodeID));
			
			#endregion

				DBHelper.ExecuteNonQuery(args, CommandType.Text
					, x_sql, x_dbParameterCollection, false);
				
				// Copies the new identity from the parameter into the caller's ref variable, so
				// after the call FittingTypeItemID holds the key of the inserted row.
				FittingTypeItemID.SetValueWithObject(
					((TSDbParameter)(x_dbParameterCollection["FittingTypeItemID"])).Value);

		}

		public void WPFittingTypeItem_Update(DALExecuteArgs args, 
			t_BigID FittingTypeItemID, 
			t_BigID ItemNCodeID
		)
		{
			// Only ItemNCodeID changes; FittingTypeID stays as inserted, and an ID that matches no
			// row updates nothing.
			const string x_sql = @"
update	dbo.WPFittingTypeItem
set   ItemNCodeID = @ItemNCodeID
where FittingTypeItemID = @FittingTypeItemID
";
			#region 创建SQL参数

			TSDbParameterCollection x_dbParameterCollection = new TSDbParameterCollection();
			
			x_dbParameterCollection.Add(new TSDbParameter("FittingTypeItemID"
				, FittingTypeItemID));
			x_dbParameterCollection.Add(new TSDbParameter("ItemNCodeID"
				, ItemNCodeID));
			
			#endregion

				DBHelper.ExecuteNonQuery(args, CommandType.Text
					, x_sql, x_dbParameterCollection, false);

		}

		public void WPFittingTypeItem_Delete(DALExecuteArgs args, 
			t_BigID FittingTypeItemID
		)
		{
			// Removes at most the one row whose key is given.
			const string x_sql = @"
delete	dbo.WPFittingTypeItem
where FittingTypeItemID = @FittingTypeItemID
";
			#region 创建SQL参数

			TSDbParameterCollection x_dbParameterCollection = new TSDbParameterCollection();
			
			x_dbParameterCollection.Add(new TSDbParameter("FittingTypeItemID"
				, FittingTypeItemID));
			
			#endregion

				DBHelper.ExecuteNonQuery(args, CommandType.Text
					, x_sql, x_dbParameterCollection, false);

		}

		/// <summary>
		/// Checks whether any other row already uses ItemNCodeID, leaving out the row being edited:
		/// with FittingTypeItemID 7 and ItemNCodeID 42, a match on row 7 alone gives false, while a
		/// second match on row 9 gives true.
		/// </summary>
		public bool ExistsItemNCodeID(
			DALExecuteArgs args, 
			t_BigID FittingTypeItemID,
			t_BigID ItemNCodeID)
		{
			bool x_result = false;
			
			const string x_sql = @"
select *
from dbo.WPFittingTypeItem
where ItemNCodeID = @ItemNCodeID and FittingTypeItemID <> @FittingTypeItemID
";
			
			#region 创建SQL参数

			TSDbParameterCollection x_dbParameterCollection = new TSDbParameterCollection();
			
			x_dbParameterCollection.Add(new TSDbParameter("FittingTypeItemID"
				, FittingTypeItemID));
			x_dbParameterCollection.Add(new TSDbParameter("ItemNCodeID"
				, ItemNCodeID));
			
			#endregion

				DataTable x_table = (DataTable)(DBHelper.ExecuteQueryUnCommitted(args, 
					x_sql, x_dbParameterCollection));
				
				// Only the row count matters; the selected columns are not read.
				if (x_table.Rows.Count > 0)
				{
					x_result = true;
				}
			
			return x_result;


		}

		/// <summary>
		/// Has no row to leave out, so any existing row with this ItemNCodeID gives true.
		/// </summary>
		public bool ExistsItemNCodeID(
			DALExecuteArgs args, 
			t_BigID ItemNCodeID)
		{
			bool x_result = false;
			
			const string x_sql = @"
select *
from dbo.WPFittingTypeItem
where ItemNCodeID = @ItemNCodeID 
";
			
			#region 创建SQL参数

			TSDbParameterCollection x_dbParameterCollection = new TSDbParameterCollection();
			
			
			x_dbParameterCollection.Add(new TSDbParameter("ItemNCodeID"
				, ItemNCodeID));
			
			#endregion

				DataTable x_table = (DataTable)(DBHelper.ExecuteQueryUnCommitted(args, 
					x_sql, x_dbParameterCollection));
				
				if (x_table.Rows.Count > 0)
				{
					x_result = true;
				}
			
			return x_result;


		}

		#endregion

		


		#region 类初始化,释放资源相关代码区域
		
		/// <summary>
		/// 构造器
		/// </summary>
		public DALWPFittingTypeItem()
		{
			AssemblyFlag._Flag();
			DALWPFittingTypeItemCtorChecker.CtorCheck(this,true);
		}
		
		#endregion 类初始化,释放资源相关代码区域
	}
		
}
