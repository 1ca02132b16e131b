/*
 * Stores the color items that belong to a category in dbo.PTOuterOrderColorConfigTaxis. Each item
 * is linked by OOCCProjectID and carries an NCodeItemID, a color name and a display order. Insert
 * returns the new identity through an output parameter, read back once DBHelper has run the SQL.
 * Update and Delete each act on a single item, and GetOuterOrderColorConfigTaxis reads all items
 * of one category. No state is kept between calls.
 */
using System;         // Convert
using System.Data;    // CommandType, DataTable
using ZENROVIO.IDALPT;   // IDALPTOuterOrderColorConfigTaxis
using ZENROVIO.DALProfile;   // TSDbParameterCollection, TSDbParameter, DBHelper
using CYSAREX.DWPUB.BLL;   // t_BigID, t_ID, ...

namespace ZENROVIO.DALMSSQLPT
{
	/// <summary>
	/// 外销订单颜色配置项次表数据访问类
	/// </summary>
	public class DALPTOuterOrderColorConfigTaxis : IDALPTOuterOrderColorConfigTaxis
	{
		#region IDALPTOuterOrderColorConfigTaxis 成员

		/// <summary>
		/// 增加
		/// </summary>
		public void Insert(DALExecuteArgs args,
			t_BigID SessionID,		// 会话
			out t_BigID OOCCTaxisID,	// 配置项次ID
			t_BigID OOCCProjectID,	// 配置分类ID
			t_BigID NCodeItemID,	// 款号配色
			t_nDesc ColorName,	// 订单颜色
			t_ID ShowSeq	// 显示次序
			)
		{
			TSDbParameterCollection parms;
			// The out value is assigned first because it is read when the output parameter is
			// added; the real ID is written only after execution.
			OOCCTaxisID = default(t_BigID);
			
			// 参数
			parms = new TSDbParameterCollection();
			// OOCCProjectID is stored as given, so it must name an existing category for the item
			// to appear in that category's query below.
			parms.Add(new TSDbParameter("OOCCProjectID", OOCCProjectID));
			parms.Add(new TSDbParameter("SessionID", SessionID));
			parms.Add(new TSDbParameter("NCodeItemID", NCodeItemID));
			parms.Add(new TSDbParameter("ColorName", ColorName));
			parms.Add(new TSDbParameter("ShowSeq", ShowSeq));
			
			// 执行
			string strSQL = @"
insert	into	dbo.PTOuterOrderColorConfigTaxis
(	OOCCProjectID, NCodeItemID, ColorName, ShowSeq	)
values
(	@OOCCProjectID, @NCodeItemID, @ColorName, @ShowSeq	)

set	@OOCCTaxisID = scope_identity()
"
				;
			// 外销订单颜色配置项次表
			{
				// The SQL's set statement fills this value from scope_identity(), and the code
				// reads it back by name once the statement has run.
				parms.Add(new TSDbParameter("OOCCTaxisID", OOCCTaxisID, true));
			}
			DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, parms, true);
			// The decimal from scope_identity(), such as 7m, becomes 7 as an Int64 before it is
			// stored in the out ID.
			OOCCTaxisID.SetValueWithObject(Convert.ToInt64(((TSDbParameter)parms["OOCCTaxisID"]).Value));
		}

		/// <summary>
		/// 修改
		/// </summary>
		public void Update(DALExecuteArgs args,
			t_BigID SessionID,		// 会话
			t_BigID OOCCTaxisID,	// 配置项次ID
			t_BigID OOCCProjectID,	// 配置分类ID
			t_BigID NCodeItemID,	// 款号配色
			t_nDesc ColorName,	// 订单颜色
			t_ID ShowSeq	// 显示次序
			)
		{
			TSDbParameterCollection parms;
			
			// 执行
			string strSQL = @"
update	dbo.PTOuterOrderColorConfigTaxis
set	OOCCProjectID = @OOCCProjectID, 
	NCodeItemID = @NCodeItemID, 
	ColorName = @ColorName, 
	ShowSeq = @ShowSeq
where	OOCCTaxisID = @OOCCTaxisID
"
				;
			// All four columns are overwritten, so passing a different OOCCProjectID moves the
			// item into another category, and ShowSeq must be resent even if it is unchanged.
			parms = new TSDbParameterCollection();
			parms.Add(new TSDbParameter("OOCCTaxisID", OOCCTaxisID));
			parms.Add(new TSDbParameter("OOCCProjectID", OOCCProjectID));
			parms.Add(new TSDbParameter("SessionID", SessionID));
			parms.Add(new TSDbParameter("NCodeItemID", NCodeItemID));
			parms.Add(new TSDbParameter("ColorName", ColorName));
			parms.Add(new TSDbParameter("ShowSeq", ShowSeq));
			DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, parms, true);
		}

		/// <summary>
		/// 删除
		/// </summary>
		public void Delete(DALExecuteArgs args,
			t_BigID SessionID,		// 会话
			t_BigID OOCCTaxisID
			)
		{
			TSDbParameterCollection parms;
			
			// 执行(外销订单颜色配置项次表)
			string strSQL = @"
delete	dbo.PTOuterOrderColorConfigTaxis
where	OOCCTaxisID = @OOCCTaxisID
"
				;
			// Only the one item with this ID is removed; its category and the other items stay. An
			// unknown ID deletes nothing.
			parms = new TSDbParameterCollection();
			parms.Add(new TSDbParameter("SessionID", SessionID));
			parms.Add(new TSDbParameter("OOCCTaxisID", OOCCTaxisID));
			DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, parms, true);
		}

		/// <summary>
		/// 取数据
		/// </summary>
		public System.Data.DataTable GetOuterOrderColorConfigTaxis(DALExecuteArgs args,
			t_BigID SessionID,		// 会话
			t_BigID OOCCProjectID
		)
		{
			TSDbParameterCollection parms;
			
			// 执行
			string strSQL = @"
select * from dbo.PTOuterOrderColorConfigTaxis
where OOCCProjectID = @OOCCProjectID
"
			;
			parms = new TSDbParameterCollection();
			parms.Add(new TSDbParameter("SessionID", SessionID));
			parms.Add(new TSDbParameter("OOCCProjectID", OOCCProjectID));
			// The query has no order by, so rows come back in no guaranteed order and are not
			// sorted by ShowSeq. A category with no items yields an empty table.
			return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strSQL, parms);
		}
		#endregion
	}
}
