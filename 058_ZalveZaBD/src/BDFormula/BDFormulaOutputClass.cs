/*
 * Copies door and window formula data from the server database into a local SQLite file, table by
 * table, for the formula matching system. CreateTable first builds the SQLite tables from the
 * server's column catalog. InsertWP then walks the factory series tables, collecting item IDs and
 * parameter IDs as it goes, and passes them to the item export and to InsertDoor, which walks the
 * BOM door header, detail, formula, parameter, picture and route tables. Every table takes the
 * same path: FetchHistoryData reads server rows, dealDataBySQLLite turns them into insert or
 * update statements (or writes image tables itself), and InsertOrReplaceIntoSQLite runs them. The
 * mExported lists on the instance stop a record from being exported twice across all these calls,
 * and each finished table adds a progress entry to mQueueTable.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using ZalveZa.Data;
using ZalveZa.Helper;
using ZalveZa.PageCommon.PageCommonHelper;

namespace ZalveZa.BD.BDFormula
{
	/// <summary>
	/// 将提供BOM读取导出到门窗公式匹配系统
	/// </summary>
	public class BDFormulaOutputClass
	{
		/// <summary>
		/// File path handed to BDFormulaCommonHelper.SQLite_DirectQuery when dealDataBySQLLite
		/// reads the keys already in SQLite; all writes go through mstrCon instead.
		/// </summary>
		public string mstrDBPath;

		/// <summary>
		/// Connection string passed as it stands to every SQLiteConnection opened by CreateTable
		/// and the write methods.
		/// </summary>
		public string mstrCon;

		#region 已经导出的表的keyID缓存数据

		/// <summary>
		/// 存放已经导出的物料分类ID，避免同样的被导出
		/// </summary>
		List<string> mExportedNCodeClassIDList;

		/// <summary>
		/// 存放已经导出物料ID，避免同样的被导出
		/// </summary>
		List<string> mExportedItemIDList;

		/// <summary>
		/// 存放已经导出门构件表头ID，避免同样的被导出
		/// </summary>
		List<string> mExportedBOMDoorHeaderIDList;

		/// <summary>
		/// 存放已经导出特性参数的ID，避免同样的被导出
		/// </summary>
		List<string> mExportedBOMDoorParmIDList;

		/// <summary>
		/// 已经导出的工序编码ID
		/// </summary>
		List<string> mExportedWorkProcedureIDList;

		/// <summary>
		/// 存放已经导出的WP图形ID，避免同样的被导出
		/// </summary>
		List<string> mExportedWPPictureIDList;

		/// <summary>
		/// 存放已经导出的单位组ID，避免同样的被导出
		/// </summary>
		List<string> mExportedUOMGroupIDList;

		/// <summary>
		/// 存放已经导出的单位ID，避免同样的被导出
		/// </summary>
		List<string> mExportedUOMIDList;

		/// <summary>
		/// 存放需要导出的特性参数ID
		/// </summary>
		List<string> mBOMDoorParmIDList;

		/// <summary>
		/// 存放表信息的列信息
		/// </summary>
		Dictionary<string, List<string>> mTableColumnDict;

		/// <summary>
		/// 物料特性是否循环过，循环过后不再循环
		/// </summary>
		bool mbItemTypeExported;
		#endregion
		#region 队列信息

		/// <summary>
		/// 队列信息
		/// </summary>
		public Queue<ThreadResult> mQueueTable;

		/// <summary>
		/// 生成类型：0、全部生成，1、修改型生成
		/// </summary>
		public int miCreateType;

		/// <summary>
		/// 处理的表名
		/// </summary>
		public string mstrTableName;
		#endregion

		#region 方法区

		/// <summary>
		/// 将自定义的数据类型转为SQLite的字段类型
		/// </summary>
		/// <param name="strType">数据类型</param>
		/// <returns>返回转换后得字段类型</returns>
		private string GetSQLiteFieldType(string strType)
		{
			// Maps a server user type name, as returned by the catalog query in CreateTable, to
			// the type text used in the SQLite create statement. SQLite takes these names only to
			// choose a column affinity and does not enforce lengths or precision, so nvarchar(20)
			// does not cap text at 20 characters. For example, t_Price yields numeric(20,10). A
			// type name with no branch here yields an empty string, and the column is then
			// declared with a name only.
			if (strType == "t_ID")
			{
				return "int";
			}
			else if (strType == "t_BigID")
			{
				return "bigint";
			}
			else if (strType == "t_SmallID")
			{
				return "smallint";
			}
			else if (strType == "t_Float")
			{
				return "numeric(22,10)";
			}
			else if (strType == "t_Qty")
			{
				return "numeric(22,10)";
			}
			else if (strType == "t_QtyPlus")
			{
				return "numeric(22,10)";
			}
			else if (strType == "t_Price")
			{
				return "numeric(20,10)";
			}
			else if (strType == "t_Discount")
			{
				return "numeric(6,4)";
			}
			else if (strType == "t_Amount")
			{
				return "numeric(14,2)";
			}
			else if (strType == "t_Status")
			{
				// tinyint here and for t_Bool gets integer affinity in SQLite, because the type
				// name contains INT.
				return "tinyint";
			}else if(strType=="t_nUser"){
				return "nvarchar(20)";
			}
			else if (strType == "t_Bool")
			{
				return "tinyint";
			}
			else if (strType == "t_DT")
			{
				return "datetime";
			}
			else if (strType == "t_DTSmall")
			{
				return "datetime";
			}
			else if (strType == "t_Image")
			{
				return "image";
			}
			else if (strType == "t_nDesc")
			{
				return "nvarchar(100)";
			}
			else if (strType == "t_nText")
			{
				return "ntext";
			}
			else if (strType == "t_NumCode")
			{
				return "nvarchar(100)";
			}
			else if (strType == "t_Version")
			{
				return "int";
			}
			else if (strType == "t_Code")
			{
				return "nvarchar(20)";
			}
			else if (strType == "t_Desc")
			{
				return "nvarchar(100)";
			}
			else if (strType == "t_Formula")
			{
				return "varchar(500)";
			}else if(strType=="t_nLongDesc")
			{
				return "nvarchar(255)";
			}else
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// 更新微软表中数据到SQLite表中..WP表更新是WP表的...
		/// </summary>
		/// <param name="FactorySeriesIDStr">工厂系列ID集合</param>
		public void InsertWP(string FactorySeriesIDStr)
		{
			#region 定义区
			// Each StringBuilder and DataTable below holds one stage's data. Later stages read the
			// rows of earlier ones, so the order of the regions matters.
			StringBuilder strFactorySeriesIDList = new StringBuilder();
			List<string> tempStrList = null;
			string strSQLConditionStr = string.Empty;
			StringBuilder strTableForStr = null;
			List<string> temptableExist = null;
			string strBOMDoorHeaderIDStr = string.Empty;
			System.Data.DataTable tempDoorStructSeries = null;
			System.Data.DataTable tempFactorySeriesLevel = null;
			System.Data.DataTable tempFactorySeries = null;
			System.Data.DataTable tempFactorySeriesMouseMenuForbidTable = null;
			System.Data.DataTable tempFactorySeriesConstraint = null;
			System.Data.DataTable tempFactorySeriesConstraintUnitTable = null;
			System.Data.DataTable tempFactorySeriesBindDetail = null;
			System.Data.DataTable tempFactorySeriesFitting = null;
			System.Data.DataTable tempFactorySeriesParmValue = null;
			System.Data.DataTable tempFactorySeriesMaterial = null;
			System.Data.DataTable tempFactorySeriesStruct = null;
			System.Data.DataTable tempFactorySeriesStructDetail = null;
			System.Data.DataTable tempFactorySeriesDefaultStruct = null;
			System.Data.DataTable tempWPFactoryMaterialParmValue = null;
			System.Data.DataTable tempFactorySeriesUnitConfig = null;
			System.Data.DataTable tempFactorySeriesForbidUnit = null;
			System.Data.DataTable tempFactorySeriesForbidCustomUnit = null;
			System.Data.DataTable tempFactorySeriesSpecialUnit = null;
			System.Data.DataTable tempFactorySeriesGemelFitting = null;
			System.Data.DataTable tempFactorySeriesHingeFitting = null;
			System.Data.DataTable tempWPFactoryGlassFormula = null;
			#endregion

			// Exports the items selected by item type and class the first time any export runs on
			// this instance. Later calls return at once because mbItemTypeExported is set.
			ContainObjectInForbidden();
			tempStrList = new List<string>();
			strSQLConditionStr = string.Empty;
			strTableForStr = new StringBuilder();

			#region 处理门构件特性表

			// The first two tables are read with an empty condition, so FetchHistoryData selects
			// every row. In modify mode, dealDataBySQLLite also compares against every key in the
			// SQLite table.
			mstrTableName = "WPDoorStructSeries";
			tempDoorStructSeries = FetchHistoryData(mstrTableName, strSQLConditionStr);

			temptableExist = dealDataBySQLLite(mstrTableName, tempDoorStructSeries, "", "DoorStructSeriesID");

			InsertOrReplaceIntoSQLite(temptableExist);

			// Each finished table adds a progress entry. Only some entries set iProgressIndex (1
			// to 11 over this method); the rest leave it as ThreadResult initialises it.
			mQueueTable.Enqueue(new ThreadResult()
			{
				strContent = "处理窗数据",
				strTableName = mstrTableName,
				iProgressIndex = 1
			});

			mstrTableName = "WPFactorySeriesLevel";
			strSQLConditionStr = string.Empty;
			tempFactorySeriesLevel = FetchHistoryData(mstrTableName, strSQLConditionStr);

			temptableExist = dealDataBySQLLite(mstrTableName, tempFactorySeriesLevel, "", "FactorySeriesLevelID");

			InsertOrReplaceIntoSQLite(temptableExist);

			mQueueTable.Enqueue(new ThreadResult()
			{
				strContent = "处理窗数据",
				strTableName = mstrTableName
			});
			#endregion

			#region 处理工厂系列关系表

			mstrTableName = "WPFactorySeries";
			// With no series IDs given, every non-forbidden series is taken. isnull is server
			// syntax; dealDataBySQLLite rewrites it to ifnull when the same condition is run
			// against SQLite.
			if (string.IsNullOrWhiteSpace(FactorySeriesIDStr))
			{
				strSQLConditionStr = " FactorySeriesID is not null and isnull(Forbidden,0) <> 1";
			}
			else
			{
				strSQLConditionStr = "FactorySeriesID in(" + FactorySeriesIDStr + ") and isnull(Forbidden,0) <> 1 and  FactorySeriesID is not null";
			}
			tempFactorySeries = FetchHistoryData(mstrTableName, strSQLConditionStr);
			// Builds the ID list for the later "in (...)" conditions. Input "5,7" with fetched
			// rows 5 and 7 becomes "5,7,5,7," and then "5,7,5,7"; the repeats do not change an IN
			// test. Empty input with rows 3 and 4 gives "3,4", and empty input with no rows gives
			// "0".
			if (!string.IsNullOrWhiteSpace(FactorySeriesIDStr))
			{
				FactorySeriesIDStr = FactorySeriesIDStr + ",";
			}
			foreach (DataRow dr in tempFactorySeries.Rows)
			{
				string strFactorySeriesID = dr["FactorySeriesID"].ToString();
				FactorySeriesIDStr = FactorySeriesIDStr + strFactorySeriesID + ",";
				// Series IDs are gathered in tempStrList without duplicates and skip anything
				// already in mExportedItemIDList. The whole list is handed to
				// ContainMMItemBaseInForbidden near the end of this method.
				if (!mExportedItemIDList.Contains(strFactorySeriesID) && !tempStrList.Contains(strFactorySeriesID))
				{
					tempStrList.Add(strFactorySeriesID);
				}
				// Unlike FactorySeriesIDStr, this holds only the IDs actually fetched. It is what
				// selects the BOM door headers for InsertDoor at the end.
				strFactorySeriesIDList.Append(strFactorySeriesID + ",");
			}
			// The caller's text is kept and extended, so only an empty input with no fetched rows
			// reaches "0". The following conditions then read "FactorySeriesID in (0)".
			if (FactorySeriesIDStr == "")
			{
				FactorySeriesIDStr = "0";
			}
			else
			{
				FactorySeriesIDStr = FactorySeriesIDStr.TrimEnd(',');
			}
			// The same condition goes to dealDataBySQLLite, so in modify mode the lookup of
			// existing keys in SQLite is limited to the same series.
			temptableExist = dealDataBySQLLite(mstrTableName, tempFactorySeries, strSQLConditionStr, "FactorySeriesID");

			InsertOrReplaceIntoSQLite(temptableExist);

			mQueueTable.Enqueue(new ThreadResult()
			{
				strContent = "处理窗数据",
				strTableName = mstrTableName,
				iProgressIndex = 2
			});
			#endregion

			#region 处理工厂系列右键菜单禁用及约束表
			mstrTableName = "WPFactorySeriesMouseMenuForbid";
			// The next two tables, WPFactorySeriesConstraint and WPFactorySeriesConstraintUnit,
			// reuse this condition unchanged.
			strSQLConditionStr = "FactorySeriesID in (" + FactorySeriesIDStr + ")";
			tempFactorySeriesMouseMenuForbidTable = FetchHistoryData(mstrTableName, strSQLConditionStr);

			temptableExist = dealDataBySQLLite(mstrTableName, tempFactorySeriesMouseMenuForbidTable, strSQLConditionStr, "FactorySeriesMouseMenuForbidID");

			InsertOrReplaceIntoSQLite(temptableExist);

			mQueueTable.Enqueue(new ThreadResult()
			{
				strContent = "处理窗数据",
				strTableName = mstrTableName
			});

			// Reuses the series condition built for WPFactorySeriesMouseMenuForbid, so this table
			// must stay after that assignment.
			mstrTableName = "WPFactorySeriesConstraint";
			tempFactorySeriesConstraint = FetchHistoryData(mstrTableName, strSQLConditionStr);

			temptableExist = dealDataBySQLLite(mstrTableName, tempFactorySeriesConstraint, strSQLConditionStr, "FactorySeriesConstraintID");

			InsertOrReplaceIntoSQLite(temptableExist);

			mQueueTable.Enqueue(new ThreadResult()
			{
				strContent = "处理窗数据",
				strTableName = mstrTableName
			});

			mstrTableName = "WPFactorySeriesConstraintUnit";
			tempFactorySeriesConstraintUnitTable = FetchHistoryData(mstrTableName, strSQLConditionStr);

			temptableExist = dealDataBySQLLite(mstrTableName, tempFactorySeriesConstraintUnitTable, strSQLConditionStr, "FactorySeriesConstraintUnitID");

			InsertOrReplaceIntoSQLite(temptableExist);

			mQueueTable.Enqueue(new ThreadResult()
			{
				strContent = "处理窗数据",
				strTableName = mstrTableName
			});
			#endregion

			#region 处理工厂系列单位绑定明细表
			mstrTableName = "WPFactorySeriesBindDetail";
			strSQLConditionStr = "FactorySeriesID in (" + FactorySeriesIDStr + ")";
			tempFactorySeriesBindDetail = FetchHistoryData(mstrTableName, strSQLConditionStr);

			temptableExist = dealDataBySQLLite(mstrTableName, tempFactorySeriesBindDetail, strSQLConditionStr, "FactorySeriesBindDetailID");

			InsertOrReplaceIntoSQLite(temptableExist);

			//这里要确保从这个表出来的物料ID，以便其他表能正确处理
			foreach (DataRow dr in tempFactorySeriesBindDetail.Rows)
			{
				// Child item and door struct IDs are queued for the item export. Blank values are
				// skipped, and so are IDs already exported or already queued.
				string strChildItemNCodeID = dr["ChildItemNCodeID"].ToString();
				string strBOMDoorStructNCodeID = dr["BOMDoorStructNCodeID"].ToString();
				if (!string.IsNullOrWhiteSpace(strChildItemNCodeID) && !mExportedItemIDList.Contains(strChildItemNCodeID) && !tempStrList.Contains(strChildItemNCodeID))
				{
					tempStrList.Add(strChildItemNCodeID);
				}
				if (!string.IsNullOrWhiteSpace(strBOMDoorStructNCodeID) && !mExportedItemIDList.Contains(strBOMDoorStructNCodeID) && !tempStrList.Contains(strBOMDoorStructNCodeID))
				{
					tempStrList.Add(strBOMDoorStructNCodeID);
				}
				// A null formula type ends the row here, but the two item IDs above have already
				// been queued.
				if (dr["ChildItemFormulaType"] == DBNull.Value)
				{
					continue;
				}
				string strChildItemFormulaType = dr["ChildItemFormulaType"].ToString().Trim();
				if (strChildItemFormulaType == "" || mBOMDoorParmIDList.Contains(strChildItemFormulaType))
				{
					continue;
				}
				// mBOMDoorParmIDList is an instance field, so formula types collected here are
				// still there when InsertDoor exports MMBOMDoorParm.
				mBOMDoorParmIDList.Add(strChildItemFormulaType);
			}

			mQueueTable.Enqueue(new ThreadResult()
			{
				strContent = "处理窗数据",
				strTableName = mstrTableName,
				iProgressIndex = 3
			});
			#endregion

			#region 处理工厂系列配件表
			mstrTableName = "WPFactorySeriesFitting";
			strSQLConditionStr = "FactorySeriesID in (" + FactorySeriesIDStr + ")";
			tempFactorySeriesFitting = FetchHistoryData(mstrTableName, strSQLConditionStr);

			temptableExist = dealDataBySQLLite(mstrTableName, tempFactorySeriesFitting, strSQLConditionStr, "FactorySeriesFittingID");

			InsertOrReplaceIntoSQLite(temptableExist);

			mQueueTable.Enqueue(new ThreadResult()
			{
				strContent = "处理窗数据",
				strTableName = mstrTableName
			});
			#endregion

			#region 处理系统描述参数

			mstrTableName = "WPFactorySeriesParmValue";
			strSQLConditionStr = "FactorySeriesID in (" + FactorySeriesIDStr + ")";
			tempFactorySeriesParmValue = FetchHistoryData(mstrTableName, strSQLConditionStr);

			temptableExist = dealDataBySQLLite(mstrTableName, tempFactorySeriesParmValue, strSQLConditionStr, "FactorySeriesParmValueID");

			InsertOrReplaceIntoSQLite(temptableExist);

			mQueueTable.Enqueue(new ThreadResult()
			{
				strContent = "处理窗数据",
				strTableName = mstrTableName,
				iProgressIndex = 4
			});
			#endregion

			#region 窗 工厂系列物料 从 工厂系列
			mstrTableName = "WPFactorySeriesMaterial";
			strSQLConditionStr = "FactorySeriesID in (" + FactorySeriesIDStr + ")";
			tempFactorySeriesMaterial = FetchHistoryData(mstrTableName, strSQLConditionStr);

			temptableExist = dealDataBySQLLite(mstrTableName, tempFactorySeriesMaterial, strSQLConditionStr, "FactorySeriesMaterialID");

			InsertOrReplaceIntoSQLite(temptableExist);

			mQueueTable.Enqueue(new ThreadResult()
			{
				strContent = "处理窗数据",
				strTableName = mstrTableName
			});

			//加入待导出的物料ID列表
			foreach (DataRow dr in tempFactorySeriesMaterial.Rows)
			{
				// Every non-blank child item of the series materials is queued once for the item
				// export.
				string strChildItemNCodeID = dr["ChildItemNCodeID"].ToString();
				if (string.IsNullOrWhiteSpace(strChildItemNCodeID))
				{
					continue;
				}
				if (mExportedItemIDList.Contains(strChildItemNCodeID))
				{
					continue;
				}
				if (tempStrList.Contains(strChildItemNCodeID))
				{
					continue;
				}
				tempStrList.Add(dr["ChildItemNCodeID"].ToString());
			}
			#endregion

			#region 处理工厂系列物料结构
			mstrTableName = "WPFactorySeriesStruct";
			// Builds the material ID list for the struct query from the material rows fetched just
			// above.
			strTableForStr.Clear();
			foreach (DataRow dr in tempFactorySeriesMaterial.Rows)
			{
				strTableForStr.Append(dr["FactorySeriesMaterialID"].ToString() + ",");
			}
			// With no materials the list is "0", giving "FactorySeriesMaterialID in (0)". That
			// text is not exactly "0", so FetchHistoryData still runs the query.
			if (string.IsNullOrWhiteSpace(strTableForStr.ToString()))
			{
				strTableForStr.Append("0");
			}
			strSQLConditionStr = "FactorySeriesMaterialID in (" + strTableForStr.ToString().TrimEnd(',') + ")";
			tempFactorySeriesStruct = FetchHistoryData(mstrTableName, strSQLConditionStr);

			temptableExist = dealDataBySQLLite(mstrTableName, tempFactorySeriesStruct, strSQLConditionStr, "FactorySeriesStructID");

			InsertOrReplaceIntoSQLite(temptableExist);

			mQueueTable.Enqueue(new ThreadResult()
			{
				strContent = "处理窗数据",
				strTableName = mstrTableName,
				iProgressIndex = 5
			});
			#endregion

			#region 处理物料结构关系表
			// Depends on tempFactorySeriesStruct from the previous region; the struct IDs found
			// there select the detail rows.
			mstrTableName = "WPFactorySeriesStructDetail";
			strTableForStr.Clear();
			foreach (DataRow dr in tempFactorySeriesStruct.Rows)
			{
				strTableForStr.Append(dr["FactorySeriesStructID"].ToString() + ",");
			}
			if (string.IsNullOrWhiteSpace(strTableForStr.ToString()))
			{
				strTableForStr.Append("0");
			}
			strSQLConditionStr = "FactorySeriesStructID in (" + strTableForStr.ToString().TrimEnd(',') + ")";
			tempFactorySeriesStructDetail = FetchHistoryData(mstrTableName, strSQLConditionStr);

			temptableExist = dealDataBySQLLite(mstrTableName, tempFactorySeriesStructDetail, strSQLConditionStr, "FactorySeriesStructDetailID");

			InsertOrReplaceIntoSQLite(temptableExist);

			mQueueTable.Enqueue(new ThreadResult()
			{
				strContent = "处理窗数据",
				strTableName = mstrTableName
			});

			//这里要确保从这个表出来的物料ID，以便其他表能正确处理
			foreach (DataRow dr in tempFactorySeriesStructDetail.Rows)
			{
				string strChildItemNCodeID = dr["ChildItemNCodeID"].ToString();
				string strBOMDoorStructNCodeID = dr["BOMDoorStructNCodeID"].ToString();
				if (!string.IsNullOrWhiteSpace(strChildItemNCodeID) && !mExportedItemIDList.Contains(strChildItemNCodeID) && !tempStrList.Contains(strChildItemNCodeID))
				{
					tempStrList.Add(strChildItemNCodeID);
				}
				if (!string.IsNullOrWhiteSpace(strBOMDoorStructNCodeID) && !mExportedItemIDList.Contains(strBOMDoorStructNCodeID) && !tempStrList.Contains(strBOMDoorStructNCodeID))
				{
					tempStrList.Add(strBOMDoorStructNCodeID);
				}
				if (dr["ChildItemFormulaType"] == DBNull.Value)
				{
					continue;
				}
				string strChildItemFormulaType = dr["ChildItemFormulaType"].ToString().Trim();
				if (strChildItemFormulaType == "" || mBOMDoorParmIDList.Contains(strChildItemFormulaType))
				{
					continue;
				}
				mBOMDoorParmIDList.Add(strChildItemFormulaType);
			}
			#endregion

			#region 处理物料结构默认关系表

			// Default structs are selected by series again, not by the material or struct IDs
			// gathered just before.
			mstrTableName = "WPFactorySeriesDefaultStruct";
			strSQLConditionStr = "FactorySeriesID in (" + FactorySeriesIDStr + ")";
			tempFactorySeriesDefaultStruct = FetchHistoryData(mstrTableName, strSQLConditionStr);

			temptableExist = dealDataBySQLLite(mstrTableName, tempFactorySeriesDefaultStruct, strSQLConditionStr, "FactorySeriesDefaultStructID");

			InsertOrReplaceIntoSQLite(temptableExist);

			mQueueTable.Enqueue(new ThreadResult()
			{
				strContent = "处理窗数据",
				strTableName = mstrTableName,
				iProgressIndex = 6
			});
			#endregion

			#region 处理物料结构描述参数
			mstrTableName = "WPFactoryMaterialParmValue";
			strTableForStr.Clear();
			// Rebuilds the same material ID list as for WPFactorySeriesStruct, because
			// strTableForStr was cleared and refilled with struct IDs in between.
			foreach (DataRow dr in tempFactorySeriesMaterial.Rows)
			{
				strTableForStr.Append(dr["FactorySeriesMaterialID"].ToString() + ",");
			}
			if (string.IsNullOrWhiteSpace(strTableForStr.ToString()))
			{
				strTableForStr.Append("0");
			}
			strSQLConditionStr = "FactorySeriesMaterialID in (" + strTableForStr.ToString().TrimEnd(',') + ")";
			tempWPFactoryMaterialParmValue = FetchHistoryData(mstrTableName, strSQLConditionStr);

			temptableExist = dealDataBySQLLite(mstrTableName, tempWPFactoryMaterialParmValue, strSQLConditionStr, "FactoryMaterialParmValueID");

			InsertOrReplaceIntoSQLite(temptableExist);

			mQueueTable.Enqueue(new ThreadResult()
			{
				strContent = "处理窗数据",
				strTableName = mstrTableName,
				iProgressIndex = 7
			});
			#endregion

			#region 处理物料结构等的附属表
			// The six tables from here to WPFactorySeriesHingeFitting are each filtered only by
			// the series ID list and gather no further IDs.
			mstrTableName = "WPFactorySeriesUnitConfig";
			strSQLConditionStr = "FactorySeriesID in (" + FactorySeriesIDStr + ")";
			tempFactorySeriesUnitConfig = FetchHistoryData(mstrTableName, strSQLConditionStr);

			temptableExist = dealDataBySQLLite(mstrTableName, tempFactorySeriesUnitConfig, strSQLConditionStr, "FactorySeriesUnitConfigID");

			InsertOrReplaceIntoSQLite(temptableExist);

			mQueueTable.Enqueue(new ThreadResult()
			{
				strContent = "处理窗数据",
				strTableName = mstrTableName
			});

			mstrTableName = "WPFactorySeriesForbidUnit";
			strSQLConditionStr = "FactorySeriesID in (" + FactorySeriesIDStr + ")";
			tempFactorySeriesForbidUnit = FetchHistoryData(mstrTableName, strSQLConditionStr);

			temptableExist = dealDataBySQLLite(mstrTableName, tempFactorySeriesForbidUnit, strSQLConditionStr, "FactorySeriesForbidUnitID");

			InsertOrReplaceIntoSQLite(temptableExist);

			mQueueTable.Enqueue(new ThreadResult()
			{
				strContent = "处理窗数据",
				strTableName = mstrTableName,
				iProgressIndex = 8
			});

			mstrTableName = "WPFactorySeriesForbidCustomUnit";
			strSQLConditionStr = "FactorySeriesID in (" + FactorySeriesIDStr + ")";
			tempFactorySeriesForbidCustomUnit = FetchHistoryData(mstrTableName, strSQLConditionStr);

			temptableExist = dealDataBySQLLite(mstrTableName, tempFactorySeriesForbidCustomUnit, strSQLConditionStr, "FactorySeriesForbidCustomUnitID");

			InsertOrReplaceIntoSQLite(temptableExist);

			mQueueTable.Enqueue(new ThreadResult()
			{
				strContent = "处理窗数据",
				strTableName = mstrTableName
			});

			mstrTableName = "WPFactorySeriesSpecialUnit";
			strSQLConditionStr = "FactorySeriesID in (" + FactorySeriesIDStr + ")";
			tempFactorySeriesSpecialUnit = FetchHistoryData(mstrTableName, strSQLConditionStr);

			temptableExist = dealDataBySQLLite(mstrTableName, tempFactorySeriesSpecialUnit, strSQLConditionStr, "FactorySeriesSpecialUnitID");

			InsertOrReplaceIntoSQLite(temptableExist);

			mQueueTable.Enqueue(new ThreadResult()
			{
				strContent = "处理窗数据",
				strTableName = mstrTableName,
				iProgressIndex = 9
			});

			mstrTableName = "WPFactorySeriesGemelFitting";
			strSQLConditionStr = "FactorySeriesID in (" + FactorySeriesIDStr + ")";
			tempFactorySeriesGemelFitting = FetchHistoryData(mstrTableName, strSQLConditionStr);

			temptableExist = dealDataBySQLLite(mstrTableName, tempFactorySeriesGemelFitting, strSQLConditionStr, "FactorySeriesGemelFittingID");

			InsertOrReplaceIntoSQLite(temptableExist);

			mQueueTable.Enqueue(new ThreadResult()
			{
				strContent = "处理窗数据",
				strTableName = mstrTableName
			});

			mstrTableName = "WPFactorySeriesHingeFitting";
			strSQLConditionStr = "FactorySeriesID in (" + FactorySeriesIDStr + ")";
			tempFactorySeriesHingeFitting = FetchHistoryData(mstrTableName, strSQLConditionStr);

			temptableExist = dealDataBySQLLite(mstrTableName, tempFactorySeriesHingeFitting, strSQLConditionStr, "FactorySeriesHingeFittingID");

			InsertOrReplaceIntoSQLite(temptableExist);

			mQueueTable.Enqueue(new ThreadResult()
			{
				strContent = "处理窗数据",
				strTableName = mstrTableName
			});
			#endregion

			#region 处理工厂玻璃公式
			mstrTableName = "WPFactoryGlassFormula";
			strSQLConditionStr = "FactorySeriesID in (" + FactorySeriesIDStr + ")";
			tempWPFactoryGlassFormula = FetchHistoryData(mstrTableName, strSQLConditionStr);

			temptableExist = dealDataBySQLLite(mstrTableName, tempWPFactoryGlassFormula, strSQLConditionStr, "FactoryGlassFormulaID");

			InsertOrReplaceIntoSQLite(temptableExist);

			mQueueTable.Enqueue(new ThreadResult()
			{
				strContent = "处理窗数据",
				strTableName = mstrTableName,
				iProgressIndex = 10
			});

			// Glass formula rows add their child items, door struct items and formula types the
			// same way the bind detail rows did.
			foreach (DataRow dr in tempWPFactoryGlassFormula.Rows)
			{
				string strChildItemNCodeID = dr["ChildItemNCodeID"].ToString();
				string strBOMDoorStructNCodeID = dr["BOMDoorStructNCodeID"].ToString();
				if (!string.IsNullOrWhiteSpace(strChildItemNCodeID) && !mExportedItemIDList.Contains(strChildItemNCodeID) && !tempStrList.Contains(strChildItemNCodeID))
				{
					tempStrList.Add(strChildItemNCodeID);
				}
				if (!string.IsNullOrWhiteSpace(strBOMDoorStructNCodeID) && !mExportedItemIDList.Contains(strBOMDoorStructNCodeID) && !tempStrList.Contains(strBOMDoorStructNCodeID))
				{
					tempStrList.Add(strBOMDoorStructNCodeID);
				}
				if (dr["ChildItemFormulaType"] == DBNull.Value)
				{
					continue;
				}
				string strChildItemFormulaType = dr["ChildItemFormulaType"].ToString().Trim();
				if (strChildItemFormulaType == "" || mBOMDoorParmIDList.Contains(strChildItemFormulaType))
				{
					continue;
				}
				mBOMDoorParmIDList.Add(strChildItemFormulaType);
			}
			#endregion

			#region 处理公共表信息

			// Exports every item queued so far, together with its units, categories, codes,
			// attachments and parent items. This has to come before InsertDoor so that those items
			// are already in mExportedItemIDList there.
			ContainMMItemBaseInForbidden(tempStrList);

			#region 处理工厂系列对应的门构件
			// Picks the BOM door headers whose item belongs to one of the fetched series and that
			// are not yet exported. With no fetched series the list is "0". With no match the
			// result is "-1", which makes InsertDoor return at once.
			strBOMDoorHeaderIDStr = GetBOMDoorHeaderIDStr(string.IsNullOrWhiteSpace(strFactorySeriesIDList.ToString()) ? "0" : strFactorySeriesIDList.ToString().TrimEnd(','));
			// false marks this as part of the window export: InsertDoor's progress entries get the
			// window text with index 0, and it sends no door completion entry.
			InsertDoor(strBOMDoorHeaderIDStr, false);
			#endregion
			#endregion

			// Final entry of the window export. Index 11 marks completion.
			mQueueTable.Enqueue(new ThreadResult()
			{
				strContent = "处理窗数据",
				strTableName = "窗数据处理完毕",
				iProgressIndex = 11
			});
		}

		/// <summary>
		/// 更新微软表中数据到SQLite表中..BOM表是WP表的...
		/// </summary>
		/// <param name="BOMDoorHeaderIDStr">BOM的表头ID集合</param>
		/// <param name="bWPJoinMMBOMDoor">True:WP表关联BOM门窗表（默认），False：关联WP表</param>
		public void InsertDoor(string BOMDoorHeaderIDStr, bool bWPJoinMMBOMDoor = true)
		{
			// "-1" comes from GetBOMDoorHeaderIDStr when no header is left to export. Only this
			// exact value stops the method before any table is touched.
			if (BOMDoorHeaderIDStr == "-1")
			{
				return;
			}
			// Guarded by mbItemTypeExported, so this only does work when InsertDoor is the first
			// export called on the instance.
			ContainObjectInForbidden();

			#region 定义区
			string strParmConditionStr = string.Empty;
			StringBuilder strRouteNCodeID = new StringBuilder();
			List<string> tempStrList = new List<string>();
			string strSQLConditionStr = string.Empty;
			List<string> temptableExist = new List<string>();
			StringBuilder strTableForStr = new StringBuilder();
			string strExceptConditionStr = "";
			StringBuilder strBOMDoorHeaderID = new StringBuilder();
			System.Data.DataTable tempBOMDoorHeader = null;
			System.Data.DataTable tempMMBOMDoorDetail = null;
			System.Data.DataTable tempMMBOMDoorDetailFormu = null;
			System.Data.DataTable tempBOMDoorHeaderParm = null;
			System.Data.DataTable tempWPFormula = null;
			System.Data.DataTable tempWPFormulaSingleCondition = null;
			System.Data.DataTable tempWPFormulaMoreCondition = null;
			System.Data.DataTable tempWPFormulaMoreVariableHeader = null;
			System.Data.DataTable tempWPFormulaMoreVariableDetail = null;
			System.Data.DataTable tempWPFormulaParmConditon = null;
			System.Data.DataTable tempMMBOMDoorParm = null;
			System.Data.DataTable tempNCodeClass = null;
			System.Data.DataTable tempMMBOMDoorWPPictureParm = null;
			System.Data.DataTable tempMMBOMDoorWPPicture = null;
			System.Data.DataTable tempMMBOMDoorWPPictureDetail = null;
			System.Data.DataTable tempMMBOMDoorSNFormula = null;
			System.Data.DataTable tempMMBOMDoorParmValueLimit = null;
			System.Data.DataTable tempPTRouteDetail = null;
			System.Data.DataTable tempPTWorkProcedure = null;
			#endregion

			#region 处理门构件表头
			mstrTableName = "MMBOMDoorHeader";
			// Given IDs are filtered against mExportedBOMDoorHeaderIDList and then recorded there,
			// which also removes repeats within the input. For example, "12,15,15" with 12 already
			// exported becomes "15". If nothing is left, the list becomes "-1", and every
			// header-based query below filters on in(-1).
			if (!string.IsNullOrWhiteSpace(BOMDoorHeaderIDStr))
			{
				foreach (string strHeaderID in BOMDoorHeaderIDStr.Split(','))
				{
					if (mExportedBOMDoorHeaderIDList.Contains(strHeaderID))
					{
						continue;
					}
					mExportedBOMDoorHeaderIDList.Add(strHeaderID);
					strBOMDoorHeaderID.Append(strHeaderID + ",");
				}
				if (string.IsNullOrWhiteSpace(strBOMDoorHeaderID.ToString()))
				{
					strBOMDoorHeaderID.Append("-1");
				}
				BOMDoorHeaderIDStr = strBOMDoorHeaderID.ToString().TrimEnd(',');
			}
			else
			{
				// With no IDs given, the export covers every header not yet exported. The
				// condition excludes the recorded IDs, but the headers matched this way are not
				// added to the list.
				foreach (string strHeaderID in mExportedBOMDoorHeaderIDList)
				{
					strBOMDoorHeaderID.Append(strHeaderID + ",");
				}
				if (strBOMDoorHeaderID.Length > 0)
				{
					strExceptConditionStr = string.Format("BOMDoorHeaderID is not null and BOMDoorHeaderID not in ({0})", strBOMDoorHeaderID.ToString().TrimEnd(','));
				}
				else
				{
					strExceptConditionStr = "BOMDoorHeaderID is not null";
				}
			}

			// Blank BOMDoorHeaderIDStr is possible only in the no-input case above, so
			// strExceptConditionStr is always set when it is used here and in the later
			// header-based regions.
			if (string.IsNullOrWhiteSpace(BOMDoorHeaderIDStr))
			{
				strSQLConditionStr = strExceptConditionStr;
			}
			else
			{
				strSQLConditionStr = " BOMDoorHeaderID in(" + BOMDoorHeaderIDStr + ") ";
			}
			tempBOMDoorHeader = FetchHistoryData(mstrTableName, strSQLConditionStr);

			temptableExist = dealDataBySQLLite(mstrTableName, tempBOMDoorHeader, strSQLConditionStr, "BOMDoorHeaderID");

			InsertOrReplaceIntoSQLite(temptableExist);

			// Each header contributes its item ID and its route ID to the item export. Non-blank
			// new route IDs also go into strRouteNCodeID for PTRouteDetail.
			foreach (DataRow dr in tempBOMDoorHeader.Rows)
			{
				string strNCodeItemID = dr["ItemNCodeID"].ToString().TrimEnd();
				if (!mExportedItemIDList.Contains(strNCodeItemID) && !tempStrList.Contains(strNCodeItemID))
				{
					tempStrList.Add(strNCodeItemID);
				}
				string strRouteID = dr["RouteNCodeID"].ToString().TrimEnd();
				if (mExportedItemIDList.Contains(strRouteID) || tempStrList.Contains(strRouteID) || string.IsNullOrWhiteSpace(strRouteID))
				{
					continue;
				}
				tempStrList.Add(strRouteID);
				strRouteNCodeID.Append(strRouteID + ",");
			}
			// In window mode (bWPJoinMMBOMDoor false) every entry from this method uses index 0
			// and the window text.
			mQueueTable.Enqueue(new ThreadResult()
			{
				strContent = bWPJoinMMBOMDoor ? "处理门数据" : "处理窗数据",
				strTableName = mstrTableName,
				iProgressIndex = bWPJoinMMBOMDoor ? 1 : 0
			});
			#endregion

			#region 处理门构件明细
			mstrTableName = "MMBOMDoorDetail";
			if (string.IsNullOrWhiteSpace(BOMDoorHeaderIDStr))
			{
				strSQLConditionStr = strExceptConditionStr;
			}
			else
			{
				strSQLConditionStr = " BOMDoorHeaderID in(" + BOMDoorHeaderIDStr + ") ";
			}
			tempMMBOMDoorDetail = FetchHistoryData(mstrTableName, strSQLConditionStr);

			temptableExist = dealDataBySQLLite(mstrTableName, tempMMBOMDoorDetail, strSQLConditionStr, "BomDetailID");

			InsertOrReplaceIntoSQLite(temptableExist);

			// Detail IDs are gathered for the formula table. Child item and struct IDs are queued
			// for the item export, and value modes join the parameter IDs exported later.
			foreach (DataRow dr in tempMMBOMDoorDetail.Rows)
			{
				strTableForStr.Append(dr["BomDetailID"].ToString() + ",");
				string strChildItemNCodeID = dr["ChildItemNCodeID"].ToString();
				if (!mExportedItemIDList.Contains(strChildItemNCodeID) && !tempStrList.Contains(strChildItemNCodeID))
				{
					tempStrList.Add(strChildItemNCodeID);
				}
				string strBOMDoorStructID = dr["BOMDoorStructID"].ToString();
				if (!mExportedItemIDList.Contains(strBOMDoorStructID) && !tempStrList.Contains(strBOMDoorStructID))
				{
					tempStrList.Add(strBOMDoorStructID);
				}
				if (dr["ChildItemValueMode"] == DBNull.Value)
				{
					continue;
				}
				string strChildItemValueMode = dr["ChildItemValueMode"].ToString().Trim();
				if (strChildItemValueMode == "" || mBOMDoorParmIDList.Contains(strChildItemValueMode))
				{
					continue;
				}
				mBOMDoorParmIDList.Add(strChildItemValueMode);
			}

			mQueueTable.Enqueue(new ThreadResult()
			{
				strContent = bWPJoinMMBOMDoor ? "处理门数据" : "处理窗数据",
				strTableName = mstrTableName,
				iProgressIndex = bWPJoinMMBOMDoor ? 2 : 0
			});
			#endregion

			#region 处理门构件明细公式表
			mstrTableName = "MMBOMDoorDetailFormu";
			// With no detail rows the condition becomes "BomDetailID in(0)".
			if (string.IsNullOrWhiteSpace(strTableForStr.ToString()))
			{
				strTableForStr.Append("0");
			}
			strSQLConditionStr = "BomDetailID in(" + strTableForStr.ToString().TrimEnd(',') + ")";
			tempMMBOMDoorDetailFormu = FetchHistoryData(mstrTableName, strSQLConditionStr);

			temptableExist = dealDataBySQLLite(mstrTableName, tempMMBOMDoorDetailFormu, strSQLConditionStr, "BomDetailID");

			InsertOrReplaceIntoSQLite(temptableExist);

			mQueueTable.Enqueue(new ThreadResult()
			{
				strContent = bWPJoinMMBOMDoor ? "处理门数据" : "处理窗数据",
				strTableName = mstrTableName
			});
			#endregion

			#region 处理构件头特性表
			mstrTableName = "MMBOMDoorHeaderParm";
			if (string.IsNullOrWhiteSpace(BOMDoorHeaderIDStr))
			{
				strSQLConditionStr = strExceptConditionStr;
			}
			else
			{
				strSQLConditionStr = " BOMDoorHeaderID in(" + BOMDoorHeaderIDStr + ") ";
			}
			tempBOMDoorHeaderParm = FetchHistoryData(mstrTableName, strSQLConditionStr);

			temptableExist = dealDataBySQLLite(mstrTableName, tempBOMDoorHeaderParm, strSQLConditionStr, "BOMDoorHeaderParmID");

			InsertOrReplaceIntoSQLite(temptableExist);

			mQueueTable.Enqueue(new ThreadResult()
			{
				strContent = bWPJoinMMBOMDoor ? "处理门数据" : "处理窗数据",
				strTableName = mstrTableName,
				iProgressIndex = bWPJoinMMBOMDoor ? 3 : 0
			});
			#endregion

			#region 处理微软公式表
			mstrTableName = "WPFormula";
			// The header ID "0" in the exported list means the shared formulas were already
			// exported, so only the requested headers are read.
			if (mExportedBOMDoorHeaderIDList.Contains("0"))
			{
				if (string.IsNullOrWhiteSpace(BOMDoorHeaderIDStr))
				{
					strSQLConditionStr = strExceptConditionStr;
				}
				else
				{
					strSQLConditionStr = "BOMDoorHeaderID in(" + BOMDoorHeaderIDStr + ")";
				}
			}
			else
			{
				//公共公式（表头ID为0）只导出一次
				if (!string.IsNullOrWhiteSpace(BOMDoorHeaderIDStr))
				{
					// First time on this instance: header 0 is added to the list, for example
					// "BOMDoorHeaderID in(0,15)". A later call with "20" reads only in(20).
					strSQLConditionStr = "BOMDoorHeaderID in(0," + BOMDoorHeaderIDStr + ")";
				}
				else if (!string.IsNullOrWhiteSpace(strExceptConditionStr))
				{
					// In the no-input case the shared formulas are added with OR to the exclusion
					// condition.
					strSQLConditionStr = strExceptConditionStr + " or BOMDoorHeaderID = 0";
				}
				else
				{
					strSQLConditionStr = "BOMDoorHeaderID = 0";
				}
				// Recording "0" also means a later call that passes header 0 explicitly has it
				// filtered out by the check at the top of this method.
				mExportedBOMDoorHeaderIDList.Add("0");
			}
			// The parentheses keep an OR from the branches above inside the group, so the
			// FormulaParmType filter applies to every row read.
			strSQLConditionStr = string.Format("({0}) and FormulaParmType in (0, 3, 4)", strSQLConditionStr);
			tempWPFormula = FetchHistoryData(mstrTableName, strSQLConditionStr);

			temptableExist = dealDataBySQLLite(mstrTableName, tempWPFormula, strSQLConditionStr, "FormulaID");

			InsertOrReplaceIntoSQLite(temptableExist);

			foreach (DataRow dr in tempWPFormula.Rows)
			{
				// Non-null parameter IDs referenced by the formulas join mBOMDoorParmIDList for
				// the MMBOMDoorParm export below.
				if (dr["BOMDoorParmID"] == DBNull.Value)
				{
					continue;
				}
				string strBOMDoorParmID = dr["BOMDoorParmID"].ToString().Trim();
				if (mBOMDoorParmIDList.Contains(strBOMDoorParmID))
				{
					continue;
				}
				mBOMDoorParmIDList.Add(strBOMDoorParmID);
			}

			mQueueTable.Enqueue(new ThreadResult()
			{
				strContent = bWPJoinMMBOMDoor ? "处理门数据" : "处理窗数据",
				strTableName = mstrTableName
			});
			#endregion

			#region 处理门构件指定构件参数条件表
			mstrTableName = "WPFormulaSingleCondition";
			strTableForStr.Clear();
			// Single condition, multiple condition and parameter condition rows are all selected
			// by the IDs of the formulas just read. The list is rebuilt for each of the three
			// tables because strTableForStr is shared.
			foreach (DataRow dr in tempWPFormula.Rows)
			{
				strTableForStr.Append(dr["FormulaID"].ToString() + ",");
			}
			if (string.IsNullOrWhiteSpace(strTableForStr.ToString()))
			{
				strTableForStr.Append("0");
			}
			strSQLConditionStr = "FormulaID in(" + strTableForStr.ToString().TrimEnd(',') + ")";
			tempWPFormulaSingleCondition = FetchHistoryData(mstrTableName, strSQLConditionStr);

			temptableExist = dealDataBySQLLite(mstrTableName, tempWPFormulaSingleCondition, strSQLConditionStr, "FormulaSingleConditionID");

			InsertOrReplaceIntoSQLite(temptableExist);

			mQueueTable.Enqueue(new ThreadResult()
			{
				strContent = bWPJoinMMBOMDoor ? "处理门数据" : "处理窗数据",
				strTableName = mstrTableName,
				iProgressIndex = bWPJoinMMBOMDoor ? 8 : 0
			});
			#endregion

			#region 处理门构件多条件表
			mstrTableName = "WPFormulaMoreCondition";
			strTableForStr.Clear();
			foreach (DataRow dr in tempWPFormula.Rows)
			{
				strTableForStr.Append(dr["FormulaID"].ToString() + ",");
			}
			if (string.IsNullOrWhiteSpace(strTableForStr.ToString()))
			{
				strTableForStr.Append("0");
			}
			strSQLConditionStr = "FormulaID in(" + strTableForStr.ToString().TrimEnd(',') + ")";
			tempWPFormulaMoreCondition = FetchHistoryData(mstrTableName, strSQLConditionStr);

			temptableExist = dealDataBySQLLite(mstrTableName, tempWPFormulaMoreCondition, strSQLConditionStr, "FormulaMoreConditionID");

			InsertOrReplaceIntoSQLite(temptableExist);

			mQueueTable.Enqueue(new ThreadResult()
			{
				strContent = bWPJoinMMBOMDoor ? "处理门数据" : "处理窗数据",
				strTableName = mstrTableName
			});
			#endregion

			#region 处理门构件路线参数条件表头
			mstrTableName = "WPFormulaMoreVariableHeader";
			if (string.IsNullOrWhiteSpace(BOMDoorHeaderIDStr))
			{
				strSQLConditionStr = strExceptConditionStr;
			}
			else
			{
				strSQLConditionStr = " BOMDoorHeaderID in(" + BOMDoorHeaderIDStr + ") ";
			}
			tempWPFormulaMoreVariableHeader = FetchHistoryData(mstrTableName, strSQLConditionStr);

			temptableExist = dealDataBySQLLite(mstrTableName, tempWPFormulaMoreVariableHeader, strSQLConditionStr, "FormulaMoreVariableHeaderID");

			InsertOrReplaceIntoSQLite(temptableExist);

			mQueueTable.Enqueue(new ThreadResult()
			{
				strContent = bWPJoinMMBOMDoor ? "处理门数据" : "处理窗数据",
				strTableName = mstrTableName
			});

			#region 处理门构件路线参数条件表身
			mstrTableName = "WPFormulaMoreVariableDetail";
			strTableForStr.Clear();
			// The variable detail rows belong to the variable headers fetched just above, so this
			// must follow that fetch.
			foreach (DataRow dr in tempWPFormulaMoreVariableHeader.Rows)
			{
				strTableForStr.Append(dr["FormulaMoreVariableHeaderID"].ToString() + ",");
			}
			if (string.IsNullOrWhiteSpace(strTableForStr.ToString()))
			{
				strTableForStr.Append("0");
			}
			strSQLConditionStr = "FormulaMoreVariableHeaderID in(" + strTableForStr.ToString().TrimEnd(',') + ")";
			tempWPFormulaMoreVariableDetail = FetchHistoryData(mstrTableName, strSQLConditionStr);

			temptableExist = dealDataBySQLLite(mstrTableName, tempWPFormulaMoreVariableDetail, strSQLConditionStr, "FormulaMoreVariableDetailID");

			InsertOrReplaceIntoSQLite(temptableExist);

			mQueueTable.Enqueue(new ThreadResult()
			{
				strContent = bWPJoinMMBOMDoor ? "处理门数据" : "处理窗数据",
				strTableName = mstrTableName,
				iProgressIndex = bWPJoinMMBOMDoor ? 9 : 0
			});
			#endregion
			#endregion

			#region 处理门构件配置参数条件表
			mstrTableName = "WPFormulaParmConditon";
			strTableForStr.Clear();
			foreach (DataRow dr in tempWPFormula.Rows)
			{
				strTableForStr.Append(dr["FormulaID"].ToString() + ",");
			}
			if (string.IsNullOrWhiteSpace(strTableForStr.ToString()))
			{
				strTableForStr.Append("0");
			}
			strSQLConditionStr = "FormulaID in(" + strTableForStr.ToString().TrimEnd(',') + ")";
			tempWPFormulaParmConditon = FetchHistoryData(mstrTableName, strSQLConditionStr);

			temptableExist = dealDataBySQLLite(mstrTableName, tempWPFormulaParmConditon, strSQLConditionStr, "FormulaParmConditonID");

			InsertOrReplaceIntoSQLite(temptableExist);

			mQueueTable.Enqueue(new ThreadResult()
			{
				strContent = bWPJoinMMBOMDoor ? "处理门数据" : "处理窗数据",
				strTableName = mstrTableName,
				iProgressIndex = bWPJoinMMBOMDoor ? 8 : 0
			});
			#endregion

			#region 处理特性参数属性类别表
			strTableForStr.Clear();
			// Parameter IDs come from two sources: the header parameter rows and the IDs gathered
			// in mBOMDoorParmIDList by InsertWP and by this method. Each is exported only once per
			// instance. mBOMDoorParmIDList is never cleared; the exported list stops repeats.
			foreach (DataRow dr in tempBOMDoorHeaderParm.Rows)
			{
				string strBOMDoorParmID = dr["BOMDoorParmID"].ToString();
				if (mExportedBOMDoorParmIDList.Contains(strBOMDoorParmID))
				{
					continue;
				}
				strTableForStr.Append(dr["BOMDoorParmID"].ToString() + ",");
				mExportedBOMDoorParmIDList.Add(strBOMDoorParmID);
			}
			foreach (string strBOMDoorParmID in mBOMDoorParmIDList)
			{
				if (mExportedBOMDoorParmIDList.Contains(strBOMDoorParmID))
				{
					continue;
				}
				strTableForStr.Append(strBOMDoorParmID + ",");
				mExportedBOMDoorParmIDList.Add(strBOMDoorParmID);
			}

			mstrTableName = "MMBOMDoorParm";
			// When no new parameter ID remains, the condition is "BOMDoorParmID in(0)".
			if (string.IsNullOrWhiteSpace(strTableForStr.ToString()))
			{
				strTableForStr.Append("0");
			}
			strSQLConditionStr = "BOMDoorParmID in(" + strTableForStr.ToString().TrimEnd(',') + ")";
			tempMMBOMDoorParm = FetchHistoryData(mstrTableName, strSQLConditionStr);

			temptableExist = dealDataBySQLLite(mstrTableName, tempMMBOMDoorParm, strSQLConditionStr, "BOMDoorParmID");

			InsertOrReplaceIntoSQLite(temptableExist);

			mQueueTable.Enqueue(new ThreadResult()
			{
				strContent = bWPJoinMMBOMDoor ? "处理门数据" : "处理窗数据",
				strTableName = mstrTableName,
				iProgressIndex = bWPJoinMMBOMDoor ? 4 : 0
			});
			// Kept because strSQLConditionStr is overwritten by the class query next. The WP
			// picture parameter table is later selected with this parameter condition.
			strParmConditionStr = strSQLConditionStr;
			#endregion

			#region 处理特性参数类别表
			strTableForStr.Clear();
			// Class IDs of the exported parameters, limited to those not yet exported, select the
			// BDNCodeClass rows.
			foreach (DataRow dr in tempMMBOMDoorParm.Rows)
			{
				string strNCodeClassID = dr["NCodeClassID"].ToString();
				if (string.IsNullOrWhiteSpace(strNCodeClassID))
				{
					continue;
				}
				if (mExportedNCodeClassIDList.Contains(strNCodeClassID))
				{
					continue;
				}
				strTableForStr.Append(dr["NCodeClassID"].ToString() + ",");
				mExportedNCodeClassIDList.Add(strNCodeClassID);
			}

			mstrTableName = "BDNCodeClass";
			if (string.IsNullOrWhiteSpace(strTableForStr.ToString()))
			{
				strTableForStr.Append("0");
			}
			strSQLConditionStr = "NCodeClassID in(" + strTableForStr.ToString().TrimEnd(',') + ")";
			tempNCodeClass = FetchHistoryData(mstrTableName, strSQLConditionStr);

			temptableExist = dealDataBySQLLite(mstrTableName, tempNCodeClass, strSQLConditionStr, "NCodeClassID");

			InsertOrReplaceIntoSQLite(temptableExist);

			mQueueTable.Enqueue(new ThreadResult()
			{
				strContent = bWPJoinMMBOMDoor ? "处理门数据" : "处理窗数据",
				strTableName = mstrTableName,
				iProgressIndex = bWPJoinMMBOMDoor ? 5 : 0
			});

			//特性参数类别下的物料
			strSQLConditionStr = "NCodeClassID in(" + strTableForStr.ToString().TrimEnd(',') + ") and NCodeForbidden = 0";
			// The condition reuses strTableForStr, so only items of newly exported classes (or of
			// class 0 when none are new) with NCodeForbidden = 0 are queued.
			foreach (DataRow dr in FetchHistoryData("BDNCode", strSQLConditionStr).Rows)
			{
				string strNCodeItemID = dr["NCodeItemID"].ToString();
				if (mExportedItemIDList.Contains(strNCodeItemID))
				{
					continue;
				}
				if (tempStrList.Contains(strNCodeItemID))
				{
					continue;
				}
				tempStrList.Add(strNCodeItemID);
			}
			// Exports the items queued so far. The call at the end of this method receives the
			// same grown list, and items already exported are skipped there, so it handles only
			// the route and value limit items added after this point.
			ContainMMItemBaseInForbidden(tempStrList);
			#endregion

			#region 处理特性WP图形相关表
			mstrTableName = "MMBOMDoorWPPictureParm";
			tempMMBOMDoorWPPictureParm = FetchHistoryData(mstrTableName, strParmConditionStr);

			temptableExist = dealDataBySQLLite(mstrTableName, tempMMBOMDoorWPPictureParm, strParmConditionStr, "BOMDoorWPPictureParmID");

			InsertOrReplaceIntoSQLite(temptableExist);

			mQueueTable.Enqueue(new ThreadResult()
			{
				strContent = bWPJoinMMBOMDoor ? "处理门数据" : "处理窗数据",
				strTableName = mstrTableName
			});

			// Picture IDs are taken once each per instance. The resulting condition serves both
			// MMBOMDoorWPPicture and MMBOMDoorWPPictureDetail.
			strTableForStr.Clear();
			foreach (DataRow dr in tempMMBOMDoorWPPictureParm.Rows)
			{
				if (mExportedWPPictureIDList.Contains(dr["BOMDoorWPPictureID"].ToString()))
				{
					continue;
				}
				strTableForStr.Append(dr["BOMDoorWPPictureID"].ToString() + ",");
				mExportedWPPictureIDList.Add(dr["BOMDoorWPPictureID"].ToString());
			}

			mstrTableName = "MMBOMDoorWPPicture";
			if (string.IsNullOrWhiteSpace(strTableForStr.ToString()))
			{
				strTableForStr.Append("0");
			}
			strSQLConditionStr = "BOMDoorWPPictureID in (" + strTableForStr.ToString().TrimEnd(',') + ")";
			tempMMBOMDoorWPPicture = FetchHistoryData(mstrTableName, strSQLConditionStr);

			temptableExist = dealDataBySQLLite(mstrTableName, tempMMBOMDoorWPPicture, strSQLConditionStr, "BOMDoorWPPictureID");

			InsertOrReplaceIntoSQLite(temptableExist);

			mQueueTable.Enqueue(new ThreadResult()
			{
				strContent = bWPJoinMMBOMDoor ? "处理门数据" : "处理窗数据",
				strTableName = mstrTableName
			});

			// Uses the picture ID condition built for MMBOMDoorWPPicture, so it must stay directly
			// after that table.
			mstrTableName = "MMBOMDoorWPPictureDetail";
			tempMMBOMDoorWPPictureDetail = FetchHistoryData(mstrTableName, strSQLConditionStr);

			temptableExist = dealDataBySQLLite(mstrTableName, tempMMBOMDoorWPPictureDetail, strSQLConditionStr, "BOMDoorWPPictureDetailID");

			InsertOrReplaceIntoSQLite(temptableExist);

			mQueueTable.Enqueue(new ThreadResult()
			{
				strContent = bWPJoinMMBOMDoor ? "处理门数据" : "处理窗数据",
				strTableName = mstrTableName,
				iProgressIndex = bWPJoinMMBOMDoor ? 6 : 0
			});
			#endregion

			#region 处理特性参数取值
			mstrTableName = "MMBOMDoorSNFormula";
			if (string.IsNullOrWhiteSpace(BOMDoorHeaderIDStr))
			{
				strSQLConditionStr = strExceptConditionStr;
			}
			else
			{
				strSQLConditionStr = " BOMDoorHeaderID in(" + BOMDoorHeaderIDStr + ") ";
			}
			tempMMBOMDoorSNFormula = FetchHistoryData(mstrTableName, strSQLConditionStr);

			temptableExist = dealDataBySQLLite(mstrTableName, tempMMBOMDoorSNFormula, strSQLConditionStr, "SNFormulaID");

			InsertOrReplaceIntoSQLite(temptableExist);

			mQueueTable.Enqueue(new ThreadResult()
			{
				strContent = bWPJoinMMBOMDoor ? "处理门数据" : "处理窗数据",
				strTableName = mstrTableName
			});
			#endregion

			#region 处理特性参数一般事件继承变量
			mstrTableName = "MMBOMDoorParmValueLimit";
			if (string.IsNullOrWhiteSpace(BOMDoorHeaderIDStr))
			{
				strSQLConditionStr = strExceptConditionStr;
			}
			else
			{
				strSQLConditionStr = " BOMDoorHeaderID in(" + BOMDoorHeaderIDStr + ") ";
			}
			tempMMBOMDoorParmValueLimit = FetchHistoryData(mstrTableName, strSQLConditionStr);

			temptableExist = dealDataBySQLLite(mstrTableName, tempMMBOMDoorParmValueLimit, strSQLConditionStr, "BOMDoorParmValueLimitID");

			InsertOrReplaceIntoSQLite(temptableExist);

			mQueueTable.Enqueue(new ThreadResult()
			{
				strContent = bWPJoinMMBOMDoor ? "处理门数据" : "处理窗数据",
				strTableName = mstrTableName,
				iProgressIndex = bWPJoinMMBOMDoor ? 7 : 0
			});

			// Items referenced by the value limit rows are queued for the final item export.
			foreach (DataRow dr in tempMMBOMDoorParmValueLimit.Rows)
			{
				string strNCodeItemID = dr["NCodeItemID"].ToString();
				if (mExportedItemIDList.Contains(strNCodeItemID))
				{
					continue;
				}
				if (tempStrList.Contains(strNCodeItemID))
				{
					continue;
				}
				tempStrList.Add(strNCodeItemID);
			}
			#endregion

			#region 处理工序明细路线表
			mstrTableName = "PTRouteDetail";
			// Route IDs were collected from the header rows at the start of this method. Without
			// any, the condition is "RouteNCodeID in(0)".
			if (string.IsNullOrWhiteSpace(strRouteNCodeID.ToString()))
			{
				strRouteNCodeID.Append("0");
			}
			strSQLConditionStr = "RouteNCodeID in(" + strRouteNCodeID.ToString().TrimEnd(',') + ")";
			tempPTRouteDetail = FetchHistoryData(mstrTableName, strSQLConditionStr);

			temptableExist = dealDataBySQLLite(mstrTableName, tempPTRouteDetail, strSQLConditionStr, "RouteDetailID");

			InsertOrReplaceIntoSQLite(temptableExist);

			mQueueTable.Enqueue(new ThreadResult()
			{
				strContent = bWPJoinMMBOMDoor ? "处理门数据" : "处理窗数据",
				strTableName = mstrTableName
			});
			#endregion

			#region 处理工序分类
			strTableForStr.Clear();
			// Work procedures are exported once each per instance. The code rows come only from
			// procedures not seen before, but the next loop queues every procedure ID from the
			// route rows as an item ID.
			foreach (DataRow dr in tempPTRouteDetail.Rows)
			{
				if (mExportedWorkProcedureIDList.Contains(dr["WorkProcedureNCodeID"].ToString()))
				{
					continue;
				}
				mExportedWorkProcedureIDList.Add(dr["WorkProcedureNCodeID"].ToString());
				strTableForStr.Append(dr["WorkProcedureNCodeID"].ToString() + ",");
			}
			if (string.IsNullOrWhiteSpace(strTableForStr.ToString()))
			{
				strTableForStr.Append("0");
			}
			mstrTableName = "PTWorkProcedure";
			strSQLConditionStr = "WorkProcedureNCodeID in(" + strTableForStr.ToString().TrimEnd(',') + ")";
			tempPTWorkProcedure = FetchHistoryData(mstrTableName, strSQLConditionStr);

			temptableExist = dealDataBySQLLite(mstrTableName, tempPTWorkProcedure, strSQLConditionStr, "WorkProcedureNCodeID");

			InsertOrReplaceIntoSQLite(temptableExist);

			//门构件路线的物料
			foreach (DataRow dr in tempPTRouteDetail.Rows)
			{
				// The work procedure IDs of the route rows are queued for the item export like any
				// other item ID.
				string strWorkProcedureNCodeID = dr["WorkProcedureNCodeID"].ToString();
				if (mExportedItemIDList.Contains(strWorkProcedureNCodeID))
				{
					continue;
				}
				if (tempStrList.Contains(strWorkProcedureNCodeID))
				{
					continue;
				}
				tempStrList.Add(strWorkProcedureNCodeID);
			}

			mQueueTable.Enqueue(new ThreadResult()
			{
				strContent = bWPJoinMMBOMDoor ? "处理门数据" : "处理窗数据",
				strTableName = mstrTableName,
				iProgressIndex = bWPJoinMMBOMDoor ? 10 : 0
			});
			#endregion

			// Last item export for this call; it also exports parents of the new items through
			// ContainMMItemBaseInForbidden.
			ContainMMItemBaseInForbidden(tempStrList);

			// Only a door export (bWPJoinMMBOMDoor true) sends the completion entry. A window
			// export leaves that to InsertWP.
			if (bWPJoinMMBOMDoor)
			{
				mQueueTable.Enqueue(new ThreadResult()
				{
					strContent = "处理门数据",
					strTableName = "门数据处理完毕",
					iProgressIndex = 11
				});
			}
		}

		/// <summary>
		/// 创建数据库的表信息
		/// </summary>
		public void CreateTable()
		{
			// Creates one SQLite table per server table listed below, plus SettingInfo. The create
			// statements have no existence check, so this expects an SQLite file that does not yet
			// hold these tables. The Insert methods write to these same table names.
			Int32 iRecords = 0;
			System.Text.StringBuilder sb = new StringBuilder();
			List<string> temptableName = new List<string>();
			List<string> tempcolumnName = new List<string>();
			enDataProxyError penDataProxyError = CYSAREX.Data.Contants.enDataProxyError.None;
			string strInfo = string.Empty;
			Int32 u = 0;
			DataView dv = null;
			string ColumnName = string.Empty;
			// This list must cover every table that InsertWP, InsertDoor and the item export write
			// to; a missing table makes its statements fail there.
			temptableName.Add("WPDoorStructSeries");
			temptableName.Add("WPFactorySeriesLevel");
			temptableName.Add("WPFactorySeries");
			temptableName.Add("WPFactorySeriesBindDetail");
			temptableName.Add("WPFactorySeriesFitting");
			temptableName.Add("WPFactorySeriesParmValue");
			temptableName.Add("WPFactorySeriesMaterial");
			temptableName.Add("WPFactorySeriesStruct");
			temptableName.Add("WPFactorySeriesStructDetail");
			temptableName.Add("WPFactorySeriesDefaultStruct");
			temptableName.Add("WPFactoryMaterialParmValue");
			temptableName.Add("WPFactorySeriesUnitConfig");
			temptableName.Add("WPFactorySeriesForbidUnit");
			temptableName.Add("WPFactorySeriesForbidCustomUnit");
			temptableName.Add("WPFactorySeriesSpecialUnit");
			temptableName.Add("WPFactorySeriesGemelFitting");
			temptableName.Add("WPFactorySeriesHingeFitting");
			temptableName.Add("WPFactoryGlassFormula");
			temptableName.Add("MMBOMDoorHeader");
			temptableName.Add("MMBOMDoorDetail");
			temptableName.Add("MMBOMDoorDetailFormu");
			temptableName.Add("MMBOMDoorHeaderParm");
			temptableName.Add("MMBOMDoorSNFormula");
			temptableName.Add("MMBOMDoorParmValueLimit");
			temptableName.Add("WPFormula");
			temptableName.Add("WPFormulaSingleCondition");
			temptableName.Add("WPFormulaMoreCondition");
			temptableName.Add("WPFormulaMoreVariableHeader");
			temptableName.Add("WPFormulaMoreVariableDetail");
			temptableName.Add("WPFormulaParmConditon");
			temptableName.Add("BDNCodeClass");
			temptableName.Add("MMBOMDoorParm");
			temptableName.Add("MMItemBase");
			temptableName.Add("BDNCode");
			temptableName.Add("BDAccessory");
			temptableName.Add("MMUOM");
			temptableName.Add("MMUOMGroup");
			temptableName.Add("MMItemCategory");
			temptableName.Add("MMBOMDoorWPPicture");
			temptableName.Add("MMBOMDoorWPPictureDetail");
			temptableName.Add("MMBOMDoorWPPictureParm");
			temptableName.Add("PTRouteDetail");
			temptableName.Add("PTWorkProcedure");
			temptableName.Add("WPFactorySeriesMouseMenuForbid");
			temptableName.Add("WPFactorySeriesConstraint");
			temptableName.Add("WPFactorySeriesConstraintUnit");
			// Reads the server catalog (sysobjects, syscolumns, systypes) for one user table
			// ('U'), ordered by column position, with each column's user type name.
			string CreateTableSQLStr = @"
select o.name as TableName, t.name as UserTypeName, c.name as ColumnName, c.colorder
from dbo.sysobjects o inner 
join dbo.syscolumns c on c.id = o.id
inner join dbo.systypes t on c.xusertype = t.usertype
where o.xtype = 'U' and o.name = '{0}' 
order by c.colorder";
			foreach (string strTableName in temptableName)
			{
				sb.Clear();
				tempcolumnName.Clear();
				// The catalog is queried again for each table, and the result is passed to
				// WinFunction.ParseDBReturn before the rows are read.
				dv = WSSynCaller.DirectQuery(string.Format(CreateTableSQLStr, strTableName), "", ref iRecords, ref penDataProxyError, ref strInfo, ref u);
				WinFunction.ParseDBReturn(iRecords, penDataProxyError, strInfo);
				// A name the catalog returns no columns for gets no SQLite table.
				if (dv.Count != 0)
				{
					sb.Append("create table  " + strTableName + " ( ");
					foreach (DataRowView drv in dv)
					{
						ColumnName = drv["ColumnName"].ToString().TrimEnd();
						// The column at position 1 becomes the primary key. For example,
						// FactorySeriesID of type t_ID yields "FactorySeriesID int primary key ,".
						// In full mode rows are written as plain inserts, so a key already in the
						// table makes that batch fail.
						if (drv["colorder"].ToString() == "1")
						{
							sb.Append(ColumnName + " " + GetSQLiteFieldType(drv["UserTypeName"].ToString()) + " primary key ,");
						}
						else
						{
							sb.Append(ColumnName + " " + GetSQLiteFieldType(drv["UserTypeName"].ToString()) + ",");
						}
						tempcolumnName.Add(ColumnName);
					}
					if (!mTableColumnDict.ContainsKey(strTableName))
					{
						mTableColumnDict.Add(strTableName, tempcolumnName);
					}
					// Each table is created on its own connection. The trailing comma of the
					// column list is trimmed before the closing parenthesis is added.
					using (var sqlconnection = new SQLiteConnection(mstrCon))
					{
						sqlconnection.Open();
						using (SQLiteCommand command = new SQLiteCommand(sb.ToString().TrimEnd(',') + " )", sqlconnection))
						{
							command.ExecuteNonQuery();
						}
						sqlconnection.Close();
					}
				}
			}

			sb.Clear();
			tempcolumnName.Clear();
			tempcolumnName.Add("SettingName");
			tempcolumnName.Add("SettingValue");
			tempcolumnName.Add("Description");
			if (!mTableColumnDict.ContainsKey("SettingInfo"))
			{
				mTableColumnDict.Add("SettingInfo", tempcolumnName);
			}

			// SettingInfo gets three fixed text columns and is created without reading the server
			// catalog.
			sb.Append("create table SettingInfo ( SettingName nvarchar(100),SettingValue nvarchar(100),Description nvarchar(100) )");

			SQLiteConnection sqlconnection2 = new SQLiteConnection(mstrCon);
			try
			{
				sqlconnection2.Open();
				using (SQLiteCommand command = new SQLiteCommand(sb.ToString(), sqlconnection2))
				{
					command.ExecuteNonQuery();
				}
			}
			finally
			{
				if (sqlconnection2 != null) sqlconnection2.Dispose();
			}
			#region 这里只是告诉用户已经执行到这里

			// The entry tells the progress consumer that table creation has finished.
			mQueueTable.Enqueue(new ThreadResult()
			{
				strContent = "处理相关表",
				strTableName = "创建门窗公式相关表",
			});
			#endregion
		}

		#region 通用方法

		/// <summary>
		/// 按照表名和条件提取工厂系列表数据
		/// </summary>
		/// <param name="tablename">表名称</param>
		/// <param name="Condition">条件</param>
		/// <returns>返回数据集</returns>
		private System.Data.DataTable FetchHistoryData(string tablename, string Condition)
		{
			// Reads all columns of one server table. The condition text is placed after "where"
			// exactly as given.
			string strSQLSelect = string.Empty;
			Int32 iRecords = 0;
			enDataProxyError penDataProxyError = CYSAREX.Data.Contants.enDataProxyError.None;
			string strInfo = string.Empty;
			Int32 u = 0;
			// A condition of exactly "0" returns an empty table with no columns and no query.
			// Conditions such as "X in (0)" do not match this and are still queried.
			if (Condition == "0")
			{
				return new System.Data.DataTable();
			}
			// An empty or whitespace condition selects the whole table.
			strSQLSelect = "select * from " + tablename;
			if (!string.IsNullOrWhiteSpace(Condition))
			{
				strSQLSelect = strSQLSelect + " where " + Condition;
			}

			System.Data.DataView dv = WSSynCaller.DirectQuery(strSQLSelect, "", ref iRecords, ref penDataProxyError, ref strInfo, ref u);
			// When the call reports information or records, the SELECT text is added to the
			// message passed to ParseDBReturn.
			if (strInfo != "" || iRecords > 0)
			{
				strInfo = strInfo + "\n" + strSQLSelect;
			}
			WinFunction.ParseDBReturn(iRecords, penDataProxyError, strInfo);

			// Returns the table behind the view, so all rows the query returned are included.
			return dv.Table;
		}

		/// <summary>
		/// 将数据库的数据导出到SQLite系统中
		/// </summary>
		/// <param name="dt">数据集</param>
		private void InsertOrReplaceIntoSQLite(List<string> dt)
		{
			// Runs the statements from dealDataBySQLLite in one transaction, joined with
			// semicolons into batches of up to 500. For example, 1201 statements run as three
			// commands at 500, 1000 and 1201. An empty list runs nothing and commits an empty
			// transaction; any failure rolls back the whole list for that table.
			var count = dt.Count;
			var i = 0;
			var sb = new StringBuilder();
			using (var cnn = new SQLiteConnection(mstrCon))
			{
				cnn.Open();
				using (var mytransaction = cnn.BeginTransaction())
				{
					try
					{
						using (var mycommand = new SQLiteCommand(cnn))
						{
							foreach (var s in dt)
							{
								i++;
								sb.AppendLine(s + ";");
								// i == count sends the last, shorter batch; i % 500 cuts the full
								// batches.
								if (i == count || i % 500 == 0)	//每发送500条Sql执行一次，数据过大问题
								{
									try
									{
										mycommand.CommandText = sb.ToString();
										mycommand.ExecuteNonQuery();
									}
									catch (Exception exp)
									{
										// The new exception carries the batch's SQL text after the
										// original error text; the builder is still cleared in
										// finally.
										var s1 = exp.ToString() + sb;
										throw new Exception(s1);
									}
									finally { sb.Clear(); }
								}
							}
						}
						// Commit happens only after every batch has succeeded.
						mytransaction.Commit();
					}
					catch (Exception ex)
					{
						// Rolls back every batch of this call and passes the failure on to the
						// caller.
						mytransaction.Rollback();
						throw ex;
					}
				}
			}
		}

		/// <summary>
		/// 导出物料特性相关的物料（只处理一次）
		/// </summary>
		private void ContainObjectInForbidden()
		{
			// Gathers each item of the item types and code classes queried below, without
			// duplicates, and exports them once per instance.
			List<string> tempStrList = new List<string>();
			string strNCodeItemID = string.Empty;
			// Once set, the flag makes this method a no-op for the rest of the instance's life.
			if (mbItemTypeExported)
			{
				return;
			}
			// Both lists are read in full before any export, and their item IDs are merged into
			// one list.
			System.Data.DataTable tempItemData = FetchHistoryData("MMItemBase", "ItemType IN (1,2,3)");
			System.Data.DataTable tempNCodeData = FetchHistoryData("BDNCode", "NCodeClassID in (2061,2067,2068)");
			foreach (DataRow dr in tempItemData.Rows)
			{
				strNCodeItemID = dr["NCodeItemID"].ToString().TrimEnd();
				if (tempStrList.Contains(strNCodeItemID))
				{
					continue;
				}
				tempStrList.Add(strNCodeItemID);
			}
			foreach (DataRow dr in tempNCodeData.Rows)
			{
				strNCodeItemID = dr["NCodeItemID"].ToString().TrimEnd();
				if (tempStrList.Contains(strNCodeItemID))
				{
					continue;
				}
				tempStrList.Add(strNCodeItemID);
			}
			// The flag is set before the export runs, so a failing export is not retried by later
			// calls.
			mbItemTypeExported = true;
			ContainMMItemBaseInForbidden(tempStrList);
		}

		/// <summary>
		/// 导出物料及其关联的单位、分类、编码和附件信息
		/// </summary>
		/// <param name="strItemIDList">物料ID集合</param>
		private void ContainMMItemBaseInForbidden(List<string> strItemIDList)
		{
			#region 数据定义区域
			//定义需要处理的物料分类ID
			StringBuilder nCodeClassID = new StringBuilder();
			//定义关联的单位组ID
			StringBuilder relateUOMGroupStringBuilder = new StringBuilder();
			//定义关联的单位ID
			StringBuilder relateJoinStringBuilder = new StringBuilder();
			string strNCodeClassID = string.Empty;
			//定义关联的物料ID
			StringBuilder relateNCodeItemIDStringBuilder = new StringBuilder();
			string strValue = string.Empty;
			List<string> createtableExist = new List<string>();
			#endregion

			// Exports item rows and then, in turn, their unit groups, units, categories, codes,
			// the classes of those codes, attachments and parent items (ContainParentMMItem at the
			// end calls back into this method). Blank IDs and IDs already in mExportedItemIDList
			// are skipped. The rest are marked exported before anything is fetched.
			foreach (string strItemID in strItemIDList)
			{
				if (!string.IsNullOrWhiteSpace(strItemID) && !mExportedItemIDList.Contains(strItemID))
				{
					relateNCodeItemIDStringBuilder.Append(strItemID + ",");
					mExportedItemIDList.Add(strItemID);
				}
			}
			// When no ID is new the list is "-1". Property item IDs found below are appended after
			// it, for example "-1,88," becoming "NCodeItemID IN (-1,88)" for the category, code
			// and attachment queries.
			if (string.IsNullOrWhiteSpace(relateNCodeItemIDStringBuilder.ToString()))
			{
				relateNCodeItemIDStringBuilder.Append("-1,");
			}

			//物料信息
			mstrTableName = "MMItemBase";
			// Only the IDs passed in select MMItemBase rows here; property items added later
			// appear only in the later queries.
			strValue = "NCodeItemID in (" + relateNCodeItemIDStringBuilder.ToString().TrimEnd(',') + ") ";
			System.Data.DataTable dt = FetchHistoryData(mstrTableName, strValue);

			createtableExist = dealDataBySQLLite(mstrTableName, dt, strValue, "NCodeItemID");

			InsertOrReplaceIntoSQLite(createtableExist);
			foreach (System.Data.DataRow dr in dt.Rows)
			{
				// A new property item ID is marked exported and appended to the ID string used by
				// the category, code and attachment queries below.
				string pNCodeItemID = dr["ItemPropertyNCodeID01"] == DBNull.Value ? "" : dr["ItemPropertyNCodeID01"].ToString();
				if (!string.IsNullOrWhiteSpace(pNCodeItemID) && !mExportedItemIDList.Contains(pNCodeItemID))
				{
					mExportedItemIDList.Add(pNCodeItemID);
					relateNCodeItemIDStringBuilder.Append(pNCodeItemID + ",");
				}

				// Unit group IDs are collected once per instance. With none new, the query is
				// "UOMGroupID in (0)".
				pNCodeItemID = dr["UOMGroupID"] == DBNull.Value ? "" : dr["UOMGroupID"].ToString();
				if (!string.IsNullOrWhiteSpace(pNCodeItemID) && !mExportedUOMGroupIDList.Contains(pNCodeItemID))
				{
					mExportedUOMGroupIDList.Add(pNCodeItemID);
					relateUOMGroupStringBuilder.Append(pNCodeItemID + ",");
				}
				// Only the secondary unit ID of each item selects MMUOM rows; each is taken once
				// per instance.
				pNCodeItemID = dr["SndUOMID"] == DBNull.Value ? "" : dr["SndUOMID"].ToString();
				if (!string.IsNullOrWhiteSpace(pNCodeItemID) && !mExportedUOMIDList.Contains(pNCodeItemID))
				{
					mExportedUOMIDList.Add(pNCodeItemID);
					relateJoinStringBuilder.Append(pNCodeItemID + ",");
				}
			}
			mQueueTable.Enqueue(new ThreadResult()
			{
				strContent = "处理公共表数据",
				strTableName = mstrTableName,
			});

			#region 处理物料单位组
			mstrTableName = "MMUOMGroup";
			// Empty builder becomes "0" so the IN list is never empty.
			if (string.IsNullOrWhiteSpace(relateUOMGroupStringBuilder.ToString()))
			{
				relateUOMGroupStringBuilder.Append("0");
			}
			strValue = "UOMGroupID in (" + relateUOMGroupStringBuilder.ToString().TrimEnd(',') + ") ";
			DataTable tempUOMGroupTable = FetchHistoryData(mstrTableName, strValue);
			createtableExist = dealDataBySQLLite(mstrTableName, tempUOMGroupTable, strValue, "UOMGroupID");
			InsertOrReplaceIntoSQLite(createtableExist);
			mQueueTable.Enqueue(new ThreadResult()
			{
				strContent = "处理公共表数据",
				strTableName = mstrTableName,
			});
			#endregion

			#region 处理物料单位换算
			mstrTableName = "MMUOM";
			if (string.IsNullOrWhiteSpace(relateJoinStringBuilder.ToString()))
			{
				relateJoinStringBuilder.Append("0");
			}
			strValue = "UOMID in (" + relateJoinStringBuilder.ToString().TrimEnd(',') + ") ";
			DataTable tempUOMTable = FetchHistoryData(mstrTableName, strValue);
			createtableExist = dealDataBySQLLite(mstrTableName, tempUOMTable, strValue, "UOMID");
			InsertOrReplaceIntoSQLite(createtableExist);
			mQueueTable.Enqueue(new ThreadResult()
			{
				strContent = "处理公共表数据",
				strTableName = mstrTableName,
			});
			#endregion

			#region 处理物料分类
			mstrTableName = "MMItemCategory";
			// Categories, codes and attachments are selected by the same ID string, which includes
			// the property items collected above.
			strValue = "NCodeItemID IN (" + relateNCodeItemIDStringBuilder.ToString().TrimEnd(',') + ")";
			DataTable tempItemCategoryTable = FetchHistoryData(mstrTableName, strValue);
			createtableExist = dealDataBySQLLite(mstrTableName, tempItemCategoryTable, strValue, "NCodeItemID");
			InsertOrReplaceIntoSQLite(createtableExist);
			mQueueTable.Enqueue(new ThreadResult()
			{
				strContent = "处理公共表数据",
				strTableName = mstrTableName,
			});
			#endregion

			#region 处理物料编码
			mstrTableName = "BDNCode";
			strValue = "NCodeItemID in (" + relateNCodeItemIDStringBuilder.ToString().TrimEnd(',') + ") ";
			DataTable table1 = FetchHistoryData(mstrTableName, strValue);

			createtableExist = dealDataBySQLLite(mstrTableName, table1, strValue, "NCodeItemID");
			InsertOrReplaceIntoSQLite(createtableExist);

			//自动匹配分类
			if (table1.Rows.Count > 0)
			{
				// Collects the distinct class IDs of the fetched code rows. Field<int> needs the
				// column to hold non-null Int32 values. Classes already exported are skipped.
				foreach (int e in table1.AsEnumerable().GroupBy(p => p.Field<int>("NCodeClassID")).Select(g => g.Key).ToList())
				{
					strNCodeClassID = e.ToString();
					if (mExportedNCodeClassIDList.Contains(strNCodeClassID))
					{
						continue;
					}
					nCodeClassID.Append(strNCodeClassID + ",");
					mExportedNCodeClassIDList.Add(strNCodeClassID);
				}

				// BDNCodeClass is queried only when at least one class is new.
				if (!string.IsNullOrWhiteSpace(nCodeClassID.ToString()))
				{
					DataTable table = FetchHistoryData("BDNCodeClass", string.Format("NCodeClassID in ({0})", nCodeClassID.ToString().TrimEnd(',')));
					createtableExist = this.dealDataBySQLLite("BDNCodeClass", table, string.Format("NCodeClassID in ({0})", nCodeClassID.ToString().TrimEnd(',')), "NCodeClassID");

					InsertOrReplaceIntoSQLite(createtableExist);
				}
			}

			mQueueTable.Enqueue(new ThreadResult()
			{
				strContent = "处理公共表数据",
				strTableName = mstrTableName,
			});
			#endregion

			#region 处理物料附件
			mstrTableName = "BDAccessory";
			// Takes attachments with bill type 0 whose file name is empty, null or '1', for the
			// collected item IDs. isnull becomes ifnull for the SQLite key lookup in modify mode.
			strValue = "AccessoryBillType=0 and ( isnull(AccessoryFileName,'')='' or isnull(AccessoryFileName,'')='1' ) and ACCessoryBillID in ( " + relateNCodeItemIDStringBuilder.ToString().TrimEnd(',') + ")";
			DataTable tempAccessoryTable = FetchHistoryData(mstrTableName, strValue);

			createtableExist = dealDataBySQLLite(mstrTableName, tempAccessoryTable, strValue, "AccessoryID");

			InsertOrReplaceIntoSQLite(createtableExist);
			mQueueTable.Enqueue(new ThreadResult()
			{
				strContent = "处理公共表数据",
				strTableName = mstrTableName,
			});
			#endregion

			//物料的上级物料
			ContainParentMMItem(table1);
		}

		/// <summary>
		/// 将数据行变换为插入语句
		/// </summary>
		/// <param name="strTableName">表名称</param>
		/// <param name="dt">数据行</param>
		/// <returns>返回语句字符串</returns>
		private string DataTable2SQLLite_Insert(string strTableName, DataRow dt)
		{
			// Builds one INSERT that lists every column of the row's table. For example, ID 5 and
			// Name A'B give "insert into T ( ID,Name ) values  ('5','A''B')". Every value is
			// quoted text, and SQLite converts it according to the column affinity. Only rows
			// without byte[] columns reach this method.
			string strFieldName = string.Empty;

			StringBuilder strInsert = new StringBuilder();
			StringBuilder strFields = new StringBuilder();
			StringBuilder strValues = new StringBuilder();

			System.Data.DataColumnCollection table = dt.Table.Columns;
			string strValue = string.Empty;
			foreach (DataColumn dc2 in table)
			{
				strFields.Append(dc2.ColumnName + ",");
			}
			strInsert.Append("insert into " + strTableName);
			strInsert.Append(string.Format(" ( {0} ) values ", strFields.ToString().TrimEnd(',')));
			foreach (DataColumn dc2 in table)
			{
				strFieldName = dc2.ColumnName;
				// DBNull is written as a bare null, not as quoted text.
				if (dt[strFieldName] == DBNull.Value)
				{
					strValues.Append("null,");
					continue;
				}
				// Trailing spaces are removed, for example from fixed-width character values.
				strValue = dt[strFieldName].ToString().TrimEnd();
				// Dates are written to the second, so fractions of a second are lost.
				if (dc2.DataType == typeof(System.DateTime))
				{
					strValue = Convert.ToDateTime(dt[strFieldName]).ToString("yyyy-MM-dd HH:mm:ss");
				}
				// A single quote is doubled so that it stays inside the quoted literal.
				if (strValue.Contains("'"))
				{
					strValue = strValue.Replace("'", "''");
				}
				// The comma after the last value is trimmed when the VALUES list is closed.
				strValues.Append(string.Format("'{0}',", strValue));
			}
			strInsert.Append(string.Format(" ({0}) ", strValues.ToString().TrimEnd(',')));
			return strInsert.ToString().TrimEnd(',');
		}

		/// <summary>
		/// 将带有图片字段的数据表插入到SQLite中
		/// </summary>
		/// <param name="strTableName">表名称</param>
		/// <param name="dt">数据表</param>
		private void InsertImageDataIntoSQLite(string strTableName, DataTable dt)
		{
			// Writes rows with byte[] columns one INSERT per row in a single transaction. Image
			// columns are bound as named parameters instead of literals; other values are built
			// the same way as in DataTable2SQLLite_Insert.
			List<string> imageColumnList = new List<string>();
			DataColumnCollection columns = dt.Columns;
			string strValue = string.Empty;
			using (SQLiteConnection sqlconnection = new SQLiteConnection(mstrCon))
			{
				sqlconnection.Open();
				using (var transaction = sqlconnection.BeginTransaction())
				{
					try
					{
						foreach (DataRow dr in dt.Rows)
						{
							string strFieldName = "";
							StringBuilder strInsert = new StringBuilder();
							StringBuilder strFields = new StringBuilder();
							StringBuilder strValues = new StringBuilder();
							strInsert.Append("insert into " + strTableName);
							foreach (DataColumn dc in columns)
							{
								strFieldName = dc.ColumnName;
								strFields.Append(strFieldName + ",");
								if (dr[strFieldName] == DBNull.Value)
								{
									strValues.Append("null,");
									continue;
								}
								strValue = "";
								// A non-null image column becomes the placeholder ":Column" in the
								// VALUES list. Its name is remembered in imageColumnList so a
								// parameter is bound for it.
								if (dc.DataType == typeof(byte[]))
								{
									if (!imageColumnList.Contains(strFieldName))
									{
										imageColumnList.Add(strFieldName);
									}
									// The placeholder name is the column name, which is what the
									// parameter bound below uses.
									strValue = " :" + strFieldName;
									strValues.Append(string.Format("{0},", strValue));
									continue;
								}
								if (dc.DataType == typeof(System.DateTime))
								{
									strValue = Convert.ToDateTime(dr[strFieldName]).ToString("yyyy-MM-dd HH:mm:ss");
								}
								else
								{
									strValue = dr[strFieldName].ToString().TrimEnd();
								}
								if (strValue.Contains("'"))
								{
									strValue = strValue.Replace("'", "''");
								}
								strValues.Append(string.Format("'{0}',", strValue));
							}
							strInsert.Append(string.Format(" ( {0} ) values ", strFields.ToString().TrimEnd(',')));
							strInsert.Append(string.Format(" ({0}) ", strValues.ToString().TrimEnd(',')));
							using (SQLiteCommand command = new SQLiteCommand(sqlconnection))
							{
								command.CommandText = strInsert.ToString().Trim();
								// imageColumnList grows across rows, so each command binds a
								// parameter for every image column seen so far, using "as byte[]"
								// on the current row's value.
								foreach (string strImageColumn in imageColumnList)
								{
									command.Parameters.Add(strImageColumn, System.Data.DbType.Binary).Value = dr[strImageColumn] as byte[];
								}
								try
								{
									command.ExecuteNonQuery();
								}
								catch (Exception exp)
								{
									throw new Exception(exp.Message + "\n" + command.CommandText);
								}
							}
						}
						transaction.Commit();
					}
					catch (Exception ex)
					{
						// On any failure all rows of this table are rolled back, and the exception
						// goes to WinFunction.DealWithError instead of being rethrown here.
						transaction.Rollback();
						WinFunction.DealWithError(ex);
					}
				}
			}
		}

		/// <summary>
		/// 将数据行变换为更新语句
		/// </summary>
		/// <param name="strTableName">表名称</param>
		/// <param name="dt">数据行</param>
		/// <param name="strKeyName">关键字</param>
		/// <returns>返回处理后的语句</returns>
		private string DataTable2SQLLite_Update(string strTableName, System.Data.DataRow dt, string strKeyName)
		{
			// Builds one UPDATE that sets every column, key included, and matches the row on the
			// key. For example, BOMDoorParmID 42 gives "update MMBOMDoorParm set
			// BOMDoorParmID='42',... where ifnull(BOMDoorParmID,-1)=42". Unlike the insert
			// builder, values are not trimmed.
			StringBuilder strUpdate = new StringBuilder();
			string strWhere = string.Empty;
			string strFieldName = string.Empty;
			string strValue = string.Empty;
			strUpdate.Append(string.Format("update {0} set ", strTableName));

			foreach (DataColumn dc2 in dt.Table.Columns)
			{
				strFieldName = dc2.ColumnName;
				if (dt[strFieldName] == DBNull.Value)
				{
					strUpdate.Append(string.Format(" {0}=null,", strFieldName));
				}
				else
				{
					// Quotes are doubled before the date check; a date value is then replaced by
					// its formatted text.
					strValue = dt[strFieldName].ToString().Replace("'", "''");
					if (dc2.DataType == typeof(System.DateTime))
					{
						strValue = Convert.ToDateTime(dt[strFieldName]).ToString("yyyy-MM-dd HH:mm:ss");
					}
					strUpdate.Append(string.Format(" {0}='{1}',", strFieldName, strValue));
				}
				if (strKeyName == strFieldName)
				{
					// The key value goes into the WHERE clause unquoted, and a null key is
					// compared as -1 through ifnull.
					strWhere = string.Format(" where ifnull({0},-1)={1}", strFieldName, dt[strFieldName] == DBNull.Value ? "-1" : dt[strFieldName]);
				}
			}
			return strUpdate.ToString().TrimEnd(',') + strWhere;
		}

		/// <summary>
		/// 将带有图片字段的数据表更新到SQLite中
		/// </summary>
		/// <param name="strTableName">表名称</param>
		/// <param name="dt">数据表</param>
		/// <param name="strKeyName">关键字</param>
		private void UpdateImageDataIntoSQLite(string strTableName, DataTable dt, string strKeyName)
		{
			// Updates rows that have byte[] columns one command per row in one transaction. The
			// key column is left out of the SET list and used only in the WHERE clause. Image
			// columns are bound as ":Column" parameters.
			List<string> imageColumnList = new List<string>();
			DataColumnCollection columns = dt.Columns;
			string strValue = string.Empty;
			using (SQLiteConnection sqlconnection = new SQLiteConnection(mstrCon))
			{
				sqlconnection.Open();
				using (var transaction = sqlconnection.BeginTransaction())
				{
					try
					{
						foreach (DataRow dr in dt.Rows)
						{
							string strFieldName = "";
							string strWhere = "";
							StringBuilder strUpdate = new StringBuilder();
							strUpdate.Append(string.Format("update {0} set ", strTableName));
							foreach (DataColumn dc in columns)
							{
								strFieldName = dc.ColumnName;
								// Skipping the key means it is never rewritten, only matched.
								if (strFieldName == strKeyName)
								{
									continue;
								}
								if (dr[strFieldName] == DBNull.Value)
								{
									strUpdate.Append(string.Format(" {0} = null,", strFieldName));
									continue;
								}
								if (dc.DataType == typeof(byte[]))
								{
									if (!imageColumnList.Contains(strFieldName))
									{
										imageColumnList.Add(strFieldName);
									}
									strUpdate.Append(string.Format(" {0} = :{0},", strFieldName));
									continue;
								}
								strValue = dr[strFieldName].ToString().Replace("'", "''");
								if (dc.DataType == typeof(System.DateTime))
								{
									strValue = Convert.ToDateTime(dr[strFieldName]).ToString("yyyy-MM-dd HH:mm:ss");
								}
								strUpdate.Append(string.Format(" {0}='{1}',", strFieldName, strValue));
							}
							// The WHERE clause is added only when the table has the key column.
							if (columns.Contains(strKeyName))
							{
								strWhere = string.Format(" where ifnull({0},-1)={1}", strKeyName, dr[strKeyName] == DBNull.Value ? "-1" : dr[strKeyName]);
							}
							using (SQLiteCommand command = new SQLiteCommand(sqlconnection))
							{
								// Trim(',') removes the comma after the last assignment before the
								// WHERE clause is appended.
								command.CommandText = strUpdate.ToString().Trim(',') + strWhere;
								foreach (string strImageColumn in imageColumnList)
								{
									command.Parameters.Add(strImageColumn, System.Data.DbType.Binary).Value = dr[strImageColumn] as byte[];
								}
								try
								{
									command.ExecuteNonQuery();
								}
								catch (Exception exp)
								{
									throw new Exception(exp.Message + "\n" + command.CommandText);
								}
							}
						}
						transaction.Commit();
					}
					catch (Exception ex)
					{
						transaction.Rollback();
						WinFunction.DealWithError(ex);
					}
				}
			}
		}

		/// <summary>
		/// 处理SQLite数据库的操作
		/// </summary>
		/// <param name="TableName">表名</param>
		/// <param name="dt">操作的数据</param>
		/// <param name="strSQLConditionStr">SQL条件语句</param>
		/// <param name="KeyStr">关键字</param>
		/// <returns>返回需要执行的语句</returns>
		private List<string> dealDataBySQLLite(string TableName, DataTable dt, string strSQLConditionStr, string KeyStr)
		{
			// Turns fetched rows into SQL for InsertOrReplaceIntoSQLite. Only when miCreateType is
			// 1 does it read the keys already in SQLite and update those rows; any other value
			// makes every row an insert. Rows in SQLite that are missing from the server data are
			// left as they are.
			var tempStrList = new List<string>();
			List<string> existKeyList = new List<string>();
			string strSQLSelect = string.Empty;
			bool bHasImage;

			//修改型生成时，先取出SQLite中已存在的关键字
			if (miCreateType == 1)
			{
				// Existing keys are read under the same condition used on the server, so the
				// comparison covers the same subset of rows.
				strSQLSelect = string.Format("select {0} from {1}", KeyStr, TableName);
				if (!string.IsNullOrWhiteSpace(strSQLConditionStr))
				{
					// The server's isnull function is named ifnull in SQLite. The replace rewrites
					// every "isnull" in the text.
					strSQLSelect = strSQLSelect + " where " + strSQLConditionStr.Replace("isnull", "ifnull");
				}
				foreach (DataRow dr in BDFormulaCommonHelper.SQLite_DirectQuery(strSQLSelect, TableName, mstrDBPath).Rows)
				{
					existKeyList.Add(dr[KeyStr].ToString());
				}
			}
			DataColumnCollection columns = dt.Columns;
			bHasImage = false;
			// One byte[] column is enough to send the whole table down the parameter-based image
			// path.
			foreach (DataColumn dc in columns)
			{
				if (dc.DataType == typeof(byte[]))
				{
					bHasImage = true;
					break;
				}
			}
			if (bHasImage)
			{
				//有图片字段时直接以参数方式写入
				if (existKeyList.Count > 0)
				{
					string strKeyIDStr = "";
					foreach (string strKeyID in existKeyList)
					{
						if (strKeyIDStr != "")
						{
							strKeyIDStr += ",";
						}
						strKeyIDStr += strKeyID;
					}
					DataView dv = dt.DefaultView;
					// Splits the rows by key: keys already in SQLite are updated, the rest are
					// inserted. For example, existing keys 3,4 and server rows 3,5 update 3 and
					// insert 5.
					dv.RowFilter = KeyStr + " in (" + strKeyIDStr + ")";
					DataTable updateTable = dv.ToTable();
					UpdateImageDataIntoSQLite(TableName, updateTable, KeyStr);
					// The same DataView is reused with the opposite filter, so the two tables
					// together hold every row exactly once.
					dv.RowFilter = KeyStr + " not in (" + strKeyIDStr + ")";
					DataTable insertTable = dv.ToTable();
					InsertImageDataIntoSQLite(TableName, insertTable);
				}
				else
				{
					InsertImageDataIntoSQLite(TableName, dt);
				}
				// Image tables are already written by now, so an empty list is returned and the
				// caller's InsertOrReplaceIntoSQLite has nothing to run.
				tempStrList = new List<string>();
			}
			else
			{
				foreach (DataRow dr in dt.Rows)
				{
					// A key found in SQLite becomes an UPDATE and any other row an INSERT; both
					// are collected in row order.
					if (existKeyList.Contains(dr[KeyStr].ToString()) && miCreateType == 1)
					{
						tempStrList.Add(DataTable2SQLLite_Update(TableName, dr, KeyStr));
					}
					else
					{
						tempStrList.Add(DataTable2SQLLite_Insert(TableName, dr));
					}
				}
			}
			return tempStrList;
		}

		/// <summary>
		/// 查找物料的上级物料并导出
		/// </summary>
		/// <param name="dt">物料编码数据</param>
		private void ContainParentMMItem(DataTable dt)
		{
			// Starts from the distinct parent IDs of the given code rows. A null parent counts as
			// 0, and Field<long> needs the column to hold Int64 values.
			List<string> parentIDList = dt.AsEnumerable().GroupBy(p => p.IsNull("ParentNCodeItemID") ? 0L : p.Field<long>("ParentNCodeItemID")).Select(g => g.Key.ToString()).ToList();
			StringBuilder strParentIDStr = new StringBuilder();
			foreach (string strParentID in parentIDList)
			{
				if (string.IsNullOrWhiteSpace(strParentID))
				{
					continue;
				}
				strParentIDStr.Append(strParentID + ",");
			}
			// With no code rows the first lookup runs with "0".
			if (string.IsNullOrEmpty(strParentIDStr.ToString()))
			{
				strParentIDStr.Append("0");
			}
			// Looks up the parents of the current parents through
			// ClientExcuteSQL.ExecuteViewQuery, keeping only rows that still have a parent.
			DataView dv = ClientExcuteSQL.ExecuteViewQuery(30804, "ParentNCodeItemID", string.Format("NCodeItemID in ({0}) and ParentNCodeItemID is not null", strParentIDStr.ToString().TrimEnd(',')));
			// Climbs one level per pass until no row has a parent. For example, parent 10 whose
			// parent is 7, which has none, finds 7 on the first pass and stops on the second,
			// leaving [10,7].
			while (dv.Count > 0)
			{
				strParentIDStr.Clear();
				foreach (DataRowView drv in dv)
				{
					if (!parentIDList.Contains(drv["ParentNCodeItemID"].ToString()))
					{
						parentIDList.Add(drv["ParentNCodeItemID"].ToString());
					}
					strParentIDStr.Append(drv["ParentNCodeItemID"].ToString() + ",");
				}
				if (string.IsNullOrEmpty(strParentIDStr.ToString()))
				{
					strParentIDStr.Append("0");
				}
				dv = ClientExcuteSQL.ExecuteViewQuery(30804, "ParentNCodeItemID", string.Format("NCodeItemID in ({0}) and ParentNCodeItemID is not null", strParentIDStr.ToString().TrimEnd(',')));
			}
			// The list is empty only when the given table had no rows.
			if (parentIDList.Count == 0)
			{
				return;
			}
			// Exports the whole chain; IDs already exported are skipped by
			// ContainMMItemBaseInForbidden.
			ContainMMItemBaseInForbidden(parentIDList);
		}

		/// <summary>
		/// 按照工厂系列取得未导出的门构件表头ID
		/// </summary>
		/// <param name="strFactorySeriesIDStr">工厂系列ID集合</param>
		/// <returns>返回门构件表头ID集合</returns>
		private string GetBOMDoorHeaderIDStr(string strFactorySeriesIDStr)
		{
			// Returns a comma list of BOM door header IDs whose item's WPFactorySeriesID (null
			// counts as 0) is in the given list, or "-1" when none remain, which InsertDoor treats
			// as nothing to export.
			StringBuilder strBOMDoorHeaderID = new StringBuilder();
			// The series list is placed directly inside IN (...), so the caller must pass at least
			// one ID; InsertWP passes "0" when it has none.
			string strSQLSelect = string.Format("select h.BOMDoorHeaderID from MMBOMDoorHeader h inner join MMItemBase b on h.ItemNCodeID=b.NCodeItemID where ISNULL(b.WPFactorySeriesID,0) in ({0})", strFactorySeriesIDStr);
			Int32 iRecords = 0;
			enDataProxyError penDataProxyError = CYSAREX.Data.Contants.enDataProxyError.None;
			string strInfo = string.Empty;
			Int32 u = 0;
			System.Data.DataView dv = WSSynCaller.DirectQuery(strSQLSelect, "", ref iRecords, ref penDataProxyError, ref strInfo, ref u);
			if (strInfo != "" || iRecords > 0)
			{
				strInfo = strInfo + "\n" + strSQLSelect;
			}
			WinFunction.ParseDBReturn(iRecords, penDataProxyError, strInfo);
			foreach (DataRowView drv in dv)
			{
				string strHeaderID = drv["BOMDoorHeaderID"].ToString();
				if (string.IsNullOrWhiteSpace(strHeaderID))
				{
					continue;
				}
				// Headers already exported are left out. Repeats within the result stay, and
				// InsertDoor removes them as it records each ID.
				if (mExportedBOMDoorHeaderIDList.Contains(strHeaderID))
				{
					continue;
				}
				strBOMDoorHeaderID.Append(strHeaderID + ",");
			}
			// The "-1" result makes InsertDoor return before touching any table.
			if (string.IsNullOrWhiteSpace(strBOMDoorHeaderID.ToString()))
			{
				strBOMDoorHeaderID.Append("-1");
			}
			return strBOMDoorHeaderID.ToString().TrimEnd(',');
		}
		#endregion
		#endregion

		public BDFormulaOutputClass()
		{
			// The queue collects progress entries for whoever reads mQueueTable.
			mQueueTable = new Queue<ThreadResult>();
			// -1 means full mode: only a value of 1, set by the caller, turns on updates of rows
			// already in SQLite.
			miCreateType = -1;
			mstrTableName = string.Empty;
			mstrCon = @"Data Source ={0}; Password=";
			// All export lists start empty and live as long as the instance. Reusing one instance
			// across InsertWP and InsertDoor calls skips records already exported; a new instance
			// exports them again.
			mExportedNCodeClassIDList = new List<string>();
			mExportedItemIDList = new List<string>();
			mExportedBOMDoorHeaderIDList = new List<string>();
			mExportedBOMDoorParmIDList = new List<string>();
			mExportedWorkProcedureIDList = new List<string>();
			mExportedWPPictureIDList = new List<string>();
			mExportedUOMGroupIDList = new List<string>();
			mExportedUOMIDList = new List<string>();
			mBOMDoorParmIDList = new List<string>();
			mTableColumnDict = new Dictionary<string, List<string>>();
			mstrDBPath = string.Empty;
		}
	}
}
