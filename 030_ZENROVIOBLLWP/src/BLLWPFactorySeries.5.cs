/*
 * Imports rows from in-memory DataTables into database tables, reusing a matching stored row when
 * one is found and inserting otherwise. Coded items are walked downward from the roots, and a
 * caller-owned map from source ids to database ids lets each child point at its parent's new row.
 * Factory series levels instead recurse upward, so a parent level is stored before its child.
 * Formula and multi-variable header rows are matched on a key and then updated or inserted, and an
 * insert that reports id 0 throws. The static members cast untyped dal and args objects and
 * forward to IDALWPFactorySeries or to other factories.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using ZENROVIO.BLLWP;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IBLLWP;
using ZENROVIO.IDALWP;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.Contants;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALFactoryWP;

namespace ZENROVIO.BLLWP
{
	public partial class BLLWPFactorySeries : BLLObjectBase, IBLLWPFactorySeries
	{
		/// <summary>
		/// Call with parentId 0 to start at the roots, since isnull(ParentNCodeItemID,0)=0 selects
		/// rows with no parent or a zero parent. Each row is stored and its old-to-new id pair
		/// recorded in idMap. Its own children are then imported before the next sibling, so a
		/// parent's new id is in the map by the time its children are handled.
		/// </summary>
		private void ImportNCodeChildren(DALExecuteArgs args, DataTable table, long classId, long parentId, ref Dictionary<long, long> idMap)
		{
			DataRow[] rows = table.Select(string.Concat("isnull(ParentNCodeItemID,0)=", parentId));
			for (int i = 0; i < rows.Length; i++)
			{
				DataRow row = rows[i];
				long newId = 0L;
				long oldId = Convert.ToInt64(row["NCodeItemID"]);
				string name = row["NCodeName"].ToString().TrimEnd();
				// An item with the same name in the same class counts as already present; single
				// quotes are doubled so the name stays inside the filter's string literal.
				DataRow existing = (DataRow)dwd(drb, args, new t_nDesc("BDNCode"), new t_nDesc(string.Concat(new object[] {
					"NCodeName='",
					name.Replace("'", "''"),
					"' and NCodeClassID=",
					classId
				})));
				if (existing != null)
				{
					long existingId = Convert.ToInt64(existing["NCodeItemID"]);
					newId = existingId;
					string baseCode = existing["NCode"].ToString().TrimEnd();
					int suffix = 1;
					string code = baseCode;
					// Tries the base code first, then appends a growing number while dwk returns
					// true: base A01 tries A01, then A011, then A012, and so on.
					while (dwk(drb, args, new t_nDesc(code), new t_nDesc(name)))
					{
						code = string.Concat(baseCode, suffix);
						suffix++;
					}
					existing["NCode"] = code;
					// The stored row keeps its id and parent and only its code is rewritten; the
					// source row itself is not inserted.
					drq(args, existing, "BDNCode", "NCodeItemID", existingId);
				}
				else
				{
					// A parent imported earlier is rewritten to its new id; a parent missing from
					// idMap keeps its source value.
					if (parentId > 0L && idMap.ContainsKey(parentId))
					{
						row["ParentNCodeItemID"] = idMap[parentId];
					}
					string baseCode = row["NCode"].ToString().TrimEnd();
					int suffix = 1;
					string code = baseCode;
					while (dwk(drb, args, new t_nDesc(code), new t_nDesc(name)))
					{
						code = string.Concat(baseCode, suffix);
						suffix++;
					}
					row["NCode"] = code;
					row["NCodeClassID"] = classId;
					long insertedId;
					drp(args, row, "BDNCode", false, "NCodeItemID", out insertedId);
					if (insertedId == 0L)
					{
						throw new Exception("更新失败");
					}
					newId = insertedId;
				}
				// On a duplicate source id the first mapping is kept.
				if (newId > 0L && !idMap.ContainsKey(oldId))
				{
					idMap.Add(oldId, newId);
				}
				// The recursion filters by the source id oldId, not by the new one.
				ImportNCodeChildren(args, table, classId, oldId, ref idMap);
			}
		}
		
		/// <summary>
		/// 循环获取父层次编码
		/// </summary>
		private void CollectParentNCodes(long itemId, DataTable table, ref List<DataRow> result)
		{
			// Walks upward from itemId, adding only rows whose NCodeIsLeaf is 0, so the list runs
			// from the item or its nearest non-leaf ancestor up to the topmost one. The walk stops
			// when an id is absent from the table or when the parent is null or not positive.
			DataRow[] rows = table.Select(string.Concat("NCodeItemID=", itemId));
			if (rows.Length == 0)
			{
				return;
			}
			DataRow row = rows[0];
			int isLeaf = Convert.ToInt32(row["NCodeIsLeaf"]);
			long parentId = row["ParentNCodeItemID"] == DBNull.Value ? 0L : Convert.ToInt64(row["ParentNCodeItemID"]);
			if (isLeaf == 0)
			{
				result.Add(row);
			}
			if (parentId <= 0L)
			{
				return;
			}
			CollectParentNCodes(parentId, table, ref result);
		}
		
		private void ReadNCodeRows(DALExecuteArgs args, List<DataRow> rows)
		{
			// Iterating from the end visits a list built by CollectParentNCodes from its topmost
			// ancestor down; the values read are held only in locals.
			for (int i = rows.Count - 1; i >= 0; i--)
			{
				DataRow row = rows[i];
				long itemId = Convert.ToInt64(row["NCodeItemID"]);
				long parentId = 0L;
				if (row["ParentNCodeItemID"] != DBNull.Value)
				{
					parentId = Convert.ToInt64(row["ParentNCodeItemID"]);
				}
				string name = row["NCodeName"].ToString().TrimEnd();
			}
		}
		
		/// <summary>
		/// Returns the database id for source level levelId, or 0 if the table has no such row.
		/// Parents are resolved first by recursion: for a chain 5 → 2 → none, level 2 is matched or
		/// inserted, its id (say 9) is written into row 5's ParentLevelID, and level 5 is then
		/// looked up by name under 9.
		/// </summary>
		private long ImportFactorySeriesLevel(DALExecuteArgs args, DataTable table, long levelId)
		{
			long resultId = 0L;
			DataRow[] rows = table.Select(string.Concat("FactorySeriesLevelID=", levelId));
			if (rows.Length == 0)
			{
				return resultId;
			}
			DataRow row = rows[0];
			string levelName = row["FactorySeriesLevelName"].ToString().TrimEnd();
			long parentLevelId = row["ParentLevelID"] == DBNull.Value ? 0L : Convert.ToInt64(row["ParentLevelID"]);
			// The first lookup uses the parent id exactly as it appears in the source table. A
			// match returns at once only for a top-level level, with no parent import.
			DataRow existing = (DataRow)dwl(drb, args, new t_nDesc(levelName), new t_ID(parentLevelId));
			if (existing != null && parentLevelId <= 0L)
			{
				return Convert.ToInt64(existing["FactorySeriesLevelID"]);
			}
			// If the parent is not in the table, the call returns 0, ParentLevelID keeps its
			// source value, and the next lookup searches under 0.
			if (parentLevelId > 0L)
			{
				resultId = ImportFactorySeriesLevel(args, table, parentLevelId);
			}
			if (resultId > 0L)
			{
				row["ParentLevelID"] = resultId;
			}
			// A top-level row that reaches this point had no match in the first lookup, so it is
			// inserted; a child row is matched by name under its parent's new id.
			DataRow sameLevel = (DataRow)dwl(drb, args, new t_nDesc(levelName), new t_ID(resultId));
			long newLevelId;
			if (sameLevel != null)
			{
				newLevelId = (long)sameLevel["FactorySeriesLevelID"];
			}
			else
			{
				drp(args, row, "WPFactorySeriesLevel", false, "FactorySeriesLevelID", out newLevelId);
			}
			if (newLevelId == 0L)
			{
				throw new Exception("更新失败");
			}
			return newLevelId;
		}
		
		/// <summary>
		/// Returns true at the first column of first's table, other than NCodeItemID, whose two
		/// values are not object.Equals; second must carry every such column or its indexer throws.
		/// The comparison is type-sensitive, so a boxed int 1 and a boxed long 1 differ, while two
		/// DBNull values are equal.
		/// </summary>
		private bool RowValuesDiffer(DataRow first, DataRow second)
		{
			foreach (DataColumn column in first.Table.Columns)
			{
				string columnName = column.ColumnName;
				if (columnName == "NCodeItemID")
				{
					continue;
				}
				if (object.Equals(first[columnName], second[columnName]))
				{
					continue;
				}
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// A formula is matched by its code within the given door header. On a match, the source
		/// row, stamped with that header id, is written over the existing FormulaID; otherwise it
		/// is inserted.
		/// </summary>
		private long ImportFormula(DALExecuteArgs args, DataRow row, t_BigID bomDoorHeaderId)
		{
			string formulaCode = row["FormulaCode"].ToString().Trim();
			string formulaName = row["FormulaName"].ToString().Trim();
			long formulaId = 0L;
			string condition = string.Format("FormulaCode='{0}'  and BOMDoorHeaderID = {1}", formulaCode.Replace("'", "''"), bomDoorHeaderId.Value.ToString());
			DataRow existing = (DataRow)dwd(drb, args, new t_nDesc("WPFormula"), new t_nDesc(condition));
			if (existing != null)
			{
				formulaId = Convert.ToInt32(existing["FormulaID"]);
				row["BOMDoorHeaderID"] = bomDoorHeaderId.Value;
				drq(args, row, "WPFormula", "FormulaID", formulaId);
				return formulaId;
			}
			row["BOMDoorHeaderID"] = bomDoorHeaderId.Value;
			long insertedId;
			drp(args, row, "WPFormula", false, "FormulaID", out insertedId);
			if (insertedId == 0L)
			{
				throw new Exception("更新失败");
			}
			formulaId = insertedId;
			return formulaId;
		}
		
		/// <summary>
		/// The source row's own id is stored in ServerHeaderID and serves as the match key, so
		/// importing the same header again updates it instead of adding a second copy.
		/// </summary>
		private long ImportFormulaMoreVariableHeader(DALExecuteArgs args, DataRow row)
		{
			string sourceId = row["FormulaMoreVariableHeaderID"].ToString();
			long headerId = 0L;
			string condition = string.Format("ServerHeaderID='{0}'", sourceId.Replace("'", "''"));
			DataRow existing = (DataRow)dwd(drb, args, new t_nDesc("WPFormulaMoreVariableHeader"), new t_nDesc(condition));
			if (existing != null)
			{
				headerId = Convert.ToInt32(existing["FormulaMoreVariableHeaderID"]);
				drq(args, row, "WPFormulaMoreVariableHeader", "FormulaMoreVariableHeaderID", headerId);
				return headerId;
			}
			// The column is added to the caller's source table when it is missing, so the id can
			// be stored before the insert.
			if (!row.Table.Columns.Contains("ServerHeaderID"))
			{
				row.Table.Columns.Add("ServerHeaderID", typeof(long));
			}
			row["ServerHeaderID"] = Convert.ToInt64(sourceId);
			long insertedId;
			drp(args, row, "WPFormulaMoreVariableHeader", false, "FormulaMoreVariableHeaderID", out insertedId);
			if (insertedId == 0L)
			{
				throw new Exception("更新失败");
			}
			headerId = insertedId;
			return headerId;
		}
		
		/// <summary>
		/// Forwards directly to dwo with drb and the given arguments.
		/// </summary>
		public void WPFactorySeries_PutModeForbid(DALExecuteArgs args, t_BigID FactorySeriesID, t_nText PutModeForbid)
		{
			dwo(drb, args, FactorySeriesID, PutModeForbid);
		}
		
		internal static object CreateFactorySeriesDal()
		{
			return DataOpeartion.CreateWPFactorySeries();
		}
		
		internal static object GetBLLObject(int objectType)
		{
			return BLLHelper.RaiseGetBLLObjectEvent(objectType);
		}
		
		internal static object CreateFormulaDal()
		{
			return DataOpeartion.CreateWPFormula();
		}
		
		internal static object CreateFormulaSingleConditionDal()
		{
			return DataOpeartion.CreateWPFormulaSingleCondition();
		}
		
		internal static object CreateFormulaMoreConditionDal()
		{
			return DataOpeartion.CreateWPFormulaMoreCondition();
		}
		
		/// <summary>
		/// These wrappers take untyped dal and args and cast them; an object of any other type
		/// throws InvalidCastException before the DAL call is made.
		/// </summary>
		internal static void SaveMouseRightForbid(object dal, object args, t_BigID factorySeriesId, t_BigID itemId)
		{
			((IDALWPFactorySeries)dal).WPFactorySeriesMouseRightForbid_Save((DALExecuteArgs)args, factorySeriesId, itemId);
		}
		
		internal static void DeleteMouseRightForbid(object dal, object args, t_BigID factorySeriesId, t_BigID itemId)
		{
			((IDALWPFactorySeries)dal).WPFactorySeriesMouseRightForbid_Delete((DALExecuteArgs)args, factorySeriesId, itemId);
		}
		
		internal static void SaveConstraintUnit(object dal, object args, t_BigID factorySeriesId, t_BigID unitId, t_Bool flag1, t_Bool flag2, t_Float value1, t_Float value2, t_Bool flag3, t_Float value3, t_Float value4, t_Bool flag4, t_Float value5, t_Float value6)
		{
			((IDALWPFactorySeries)dal).WPFactorySeriesConstraintUnit_Save((DALExecuteArgs)args, factorySeriesId, unitId, flag1, flag2, value1, value2, flag3, value3, value4, flag4, value5, value6);
		}
		
		internal static void SaveConstraint(object dal, object args, t_BigID factorySeriesId,
			t_Bool flag1, t_Bool flag2, t_Float value1, t_Float value2, t_Bool flag3, t_Float value3, t_Float value4, t_Bool flag4, t_Float value5, t_Float value6,
			t_Bool flag5, t_Bool flag6, t_Float value7, t_Float value8, t_Bool flag7, t_Float value9, t_Float value10, t_Bool flag8, t_Float value11, t_Float value12,
			t_Bool flag9, t_Bool flag10, t_Float value13, t_Float value14, t_Bool flag11, t_Float value15, t_Float value16, t_Bool flag12, t_Float value17, t_Float value18,
			t_Bool flag13, t_Bool flag14, t_Float value19, t_Float value20, t_Bool flag15, t_Float value21, t_Float value22, t_Bool flag16, t_Float value23, t_Float value24,
			t_Bool flag17, t_Float value25, t_Float value26)
		{
			((IDALWPFactorySeries)dal).WPFactorySeriesConstraint_Save((DALExecuteArgs)args, factorySeriesId,
				flag1, flag2, value1, value2, flag3, value3, value4, flag4, value5, value6,
				flag5, flag6, value7, value8, flag7, value9, value10, flag8, value11, value12,
				flag9, flag10, value13, value14, flag11, value15, value16, flag12, value17, value18,
				flag13, flag14, value19, value20, flag15, value21, value22, flag16, value23, value24,
				flag17, value25, value26);
		}
		
		internal static void PushDefaultSetting(object dal, object args, t_BigID factorySeriesId, t_Bool flag1, t_Bool flag2)
		{
			((IDALWPFactorySeries)dal).WPFactorySeries_PushDefaultSetting((DALExecuteArgs)args, factorySeriesId, flag1, flag2);
		}
		
		internal static bool CheckLevel(object dal, object args, t_BigID factorySeriesId, t_BigID levelId)
		{
			return ((IDALWPFactorySeries)dal).WPFactorySeries_CheckLevel((DALExecuteArgs)args, factorySeriesId, levelId);
		}
		
		internal static void UpdateLevel(object dal, object args, t_BigID factorySeriesId, t_BigID levelId)
		{
			((IDALWPFactorySeries)dal).WPFactorySeries_UpdateLevel((DALExecuteArgs)args, factorySeriesId, levelId);
		}
		
		internal static void UpdateFactorySeries(object dal, object args, t_BigID factorySeriesId, t_nDesc seriesName, t_BigID levelId, t_Status status1, t_Status status2, t_Status status3)
		{
			((IDALWPFactorySeries)dal).WPFactorySeries_Update((DALExecuteArgs)args, factorySeriesId, seriesName, levelId, status1, status2, status3);
		}
		
		internal static object GetRefItem(object dal, object args, t_BigID factorySeriesId)
		{
			return ((IDALWPFactorySeries)dal).WPFactorySeries_RefItem((DALExecuteArgs)args, factorySeriesId);
		}
	}
}
