/*
 * Copies rows describing codes, material items and series levels from source tables into local
 * tables, matching by name or key so that existing local records are reused rather than
 * duplicated. aqd and aqf look up an existing local record first and insert only when none
 * matches, returning the local ID. aqe also updates the item row when it already exists locally.
 * aqf walks up the parent chain recursively so that each parent level is resolved before its child
 * and records every old-to-new level ID in the caller's map. aqg and aqh build the INSERT and
 * UPDATE text from a row's columns, keeping only columns that GetIDParam reports for the target
 * table, and run it through TableCommonInsert.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;

using ZENROVIO.BLLCommon;

using CYSAREX.DWPUB;
using CYSAREX.DWPUB.BLL;
using DW = ZENROVIO;

namespace ZENROVIO.BLLBD
{
    /// <summary>
    /// 同步服务器的公式
    /// </summary>
    public partial class BLLBDUpdateFormulaFromServer : BLLObjectBase
    {
        #region 同步描述性分级码
        //更新描述性分级码(BDNCode)
        private long aqd(DW.DALProfile.DALExecuteArgs e, DataTable table, Int64 itemID)
        {
            // Returns 0 when the source table has no matching leaf row; otherwise returns the
            // local NCodeItemID, either reused or newly inserted.
            Int64 result = 0;
            DataRow rw = null;//当前记录
            DataRow[] aDt = null;//符合条件的记录数组

            string NCodeName;
            string NCode;
            DataRow drNCode;//NCode检查结果
            DataRow drNCodeName;//NCodeName检查结果
            Int64 NCodeItemID;//名称编码ID

            // Only leaf rows of class 1025 are considered, and only the first match is used.
            aDt = table.Select("NCodeIsLeaf = 1 and NCodeClassID=1025 and NCodeItemID=" + itemID);
            if (aDt.Length == 0)
                return result;

            rw = aDt[0];
            NCodeName = rw["NCodeName"].ToString().TrimEnd();
            NCode = rw["NCode"].ToString().TrimEnd();

            // A local code with the same name in class 1025 wins, and its ID is returned without
            // inserting anything; single quotes are doubled so the name stays inside the filter
            // literal.
            drNCodeName = (DataRow)ara(apr, e, new t_nDesc("BDNCode"), new t_nDesc("NCodeClassID=1025 and NCodeName='" + NCodeName.Replace("'", "''") + "'"));
            if (drNCodeName != null)
                return Convert.ToInt64(drNCodeName["NCodeItemID"]);

            // The parent link is cleared before inserting, so the new local code is stored without
            // a parent.
            rw["ParentNCodeItemID"] = DBNull.Value;
            // Reaching here means no local name matched; if the code value itself is already taken
            // locally, the insert is refused with an exception.
            drNCode = (DataRow)ara(apr, e, new t_nDesc("BDNCode"), new t_nDesc("NCodeClassID=1025 and NCode='" + NCode.Replace("'", "''") + "'"));
            if (drNCode != null)
                throw new Exception("" + drNCode["NCodeName"].ToString().Trim() + NCode);

            // The key column NCodeItemID is passed so that aqg leaves it out of the column list
            // and reports the key value the database returns.
            aqg(e, rw, "BDNCode", false, "NCodeItemID", out NCodeItemID);
            if (NCodeItemID == 0)
                throw new Exception("更新失败");
            result = NCodeItemID;
            return result;
        }
        #endregion

        #region 同步物料编码
        //更新物料编码(MMItemBase)
        private long aqe(DW.DALProfile.DALExecuteArgs e, DataTable codeTable, DataTable itemTable, long itemID)
        {
            // The item table goes through aqu, and the result is passed to aqi to map both the
            // series ID and the item ID to local IDs.
            DataTable itemData = (DataTable)aqu(itemTable);
            long newItemID = 0;
            DataRow rw;
            // Only the first code row whose NCodeItemID equals the given ID is copied; with none,
            // 0 is returned and nothing is written.
            DataRow[] aDt = ((DataTable)aqu(codeTable)).Select("NCodeItemID=" + itemID);
            if (aDt.Length == 0)
                return newItemID;

            rw = aDt[0];
            // A null series ID is read as 0, which skips the series mapping; the original series
            // value then stays in the row.
            long seriesID = rw["MeterialSeriesNCodeID"] == DBNull.Value ? 0L : Convert.ToInt64(rw["MeterialSeriesNCodeID"]);
            long newSeriesID = 0;
            if (seriesID > 0)
                newSeriesID = aqi(e, itemData, seriesID);
            newItemID = aqi(e, itemData, itemID);

            // The unit-of-measure group and secondary unit are replaced only when apu or apt hold
            // the old ID as a key; unknown IDs keep their original value.
            if (!string.IsNullOrEmpty(rw["UOMGroupID"].ToString()))
            {
                long groupID = Convert.ToInt64(rw["UOMGroupID"].ToString());
                if (apu.ContainsKey(groupID))
                    rw["UOMGroupID"] = apu[groupID];
            }
            if (!string.IsNullOrEmpty(rw["SndUOMID"].ToString()))
            {
                long uomID = Convert.ToInt64(rw["SndUOMID"].ToString());
                if (apt.ContainsKey(uomID))
                    rw["SndUOMID"] = apt[uomID];
            }

            // An existing MMItemBase row for the mapped item ID is updated in place; otherwise a
            // new row is inserted with the same mapped ID.
            if (ara(apr, e, new t_nDesc("MMItemBase"), new t_nDesc("NCodeItemID=" + newItemID)) != null)
            {
                // The row is rewritten with the local IDs before it is saved, so the source
                // DataRow itself is changed as a side effect.
                rw["NCodeItemID"] = newItemID;
                if (newSeriesID > 0)
                    rw["MeterialSeriesNCodeID"] = newSeriesID;
                aqh(e, rw, "MMItemBase", "NCodeItemID", newItemID);
            }
            else
            {
                long insertedID;
                rw["NCodeItemID"] = newItemID;
                if (newSeriesID > 0)
                    rw["MeterialSeriesNCodeID"] = newSeriesID;
                // The ID reported by the insert is not used; the method returns the mapped item ID
                // either way.
                aqg(e, rw, "MMItemBase", false, "NCodeItemID", out insertedID);
            }
            return newItemID;
        }
        #endregion

        #region 同步系列分级
        //更新系列分级
        private Int64 aqf(DW.DALProfile.DALExecuteArgs e, DataTable levels, Int64 levelID, Dictionary<long, long> levelMap)
        {
            // resultID carries the resolved parent's local ID into the name lookup, and stays 0
            // for a root level.
            Int64 resultID = 0;
            DataRow rw;
            // Returns 0 when the level ID is not in the source table, which also ends the
            // recursion for a missing parent.
            DataRow[] dr = levels.Select("FactorySeriesLevelID=" + levelID);
            if (dr.Length != 0)
            {
                rw = dr[0];
                string fascinatingWords = rw["FactorySeriesLevelName"].ToString().TrimEnd();
                // A null ParentLevelID or DoorStructSeriesID is read as 0, so the level is treated
                // as a root or as having no series.
                Int64 parentLevel = rw["ParentLevelID"] == System.DBNull.Value ? 0L : System.Convert.ToInt64(rw["ParentLevelID"]);
                Int64 SeriesID =rw["DoorStructSeriesID"] == System.DBNull.Value ? 0L : System.Convert.ToInt64(rw["DoorStructSeriesID"]);
                if (parentLevel > 0)
                {
                    // Recursion resolves the whole parent chain first; for level 30 under 20 under
                    // 10, level 10 is resolved first, then 20, and each gets a levelMap entry. The
                    // chain must end, because a cycle in ParentLevelID would recurse without end.
                    resultID = this.aqf(e, levels, parentLevel, levelMap);
                    if (!levelMap.ContainsKey(parentLevel))
                        levelMap.Add(parentLevel, resultID);
                }
                // A local level matches when its name, resolved parent ID and series ID are all
                // equal.
                DataRow rw8 = apr.GetFactorySeriesLevelByName(e, new t_nDesc(fascinatingWords), new t_ID(resultID), new t_ID(SeriesID));
                if (rw8 == null)
                {
                    // With no match, the row's parent is redirected to the local parent before it
                    // is inserted; a root row keeps its value.
                    if (resultID > 0L)
                        rw["ParentLevelID"] = resultID;
                    DataRow dericRepTwo = apr.GetFactorySeriesLevelByName(e, new t_nDesc(fascinatingWords), new t_ID(resultID), new t_ID(SeriesID));

                    Int64 numTwo;
                    //如果不存在相同 的。
                    if (dericRepTwo == null)
                    {
                        this.aqg(e, rw, "WPFactorySeriesLevel", false, "FactorySeriesLevelID", out numTwo);
                    }
                    else
                    {
                        // This cast unboxes directly, so the column must hold an Int64 value.
                        numTwo = (Int64)dericRepTwo["FactorySeriesLevelID"];
                    }
                    if (numTwo == 0L)
                    {
                        throw new Exception("系列分级(WPFactorySeriesLevel)更新失败");
                    }
                    // A duplicate level ID keeps its first mapping; later calls do not overwrite
                    // it.
                    if (!levelMap.ContainsKey(levelID))
                        levelMap.Add(levelID, numTwo);
                    resultID = numTwo;
                    return numTwo;
                }
                else
                {
                    resultID = System.Convert.ToInt64(rw8["FactorySeriesLevelID"]);

                    if (!levelMap.ContainsKey(levelID))
                        levelMap.Add(levelID, resultID);
                    return resultID;
                }
            }
            else
            {
                return 0;
            }
        }
        #endregion
        
        #region 同步信息
        /// <summary>
        /// 增行：将行记录插入到指定数据表
        /// </summary>
        /// <param name="row">要增加的行记录</param>
        /// <param name="strTableName">数据表名</param>
        /// <param name="identityInsert">是否打开IDENTITY_INSERT</param>
        /// <param name="varFitIDColumn">主键列名</param>
        /// <param name="varFitIDValue">新增记录的主键值</param>
        private void aqg(DW.DALProfile.DALExecuteArgs e, DataRow row, string strTableName, bool identityInsert, string varFitIDColumn, out long varFitIDValue)
        {
            DataView vdv;
            StringBuilder sb;
            StringBuilder sbColumns;
            StringBuilder sbValues;
            string columnName;
            string varValue;
            byte[] blbv1;// byte数组
            t_BigID o_ID = default(t_BigID);

            // The key value stays 0 unless the insert runs and returns a value.
            varFitIDValue = 0;
            // The view lists the target table's columns with their colstat flag; source columns
            // missing from it are dropped from the insert.
            vdv = new DataView((DataTable)apr.GetIDParam(e, new t_nDesc(strTableName)));
            sb = new StringBuilder();
            sbColumns = new StringBuilder();
            sbValues = new StringBuilder();

            for (int cde = 0; cde < row.Table.Columns.Count; cde++)
            {
                columnName = row.Table.Columns[cde].ColumnName;
                vdv.RowFilter = "ColumnName='" + columnName + "'";
                if (vdv.Count == 0)
                    continue;
                // For a colstat 1 column, the key column is always skipped, and every such column
                // is skipped for BDAccessory; other colstat 1 columns are still inserted.
                if (Convert.ToInt32(vdv[0]["colstat"]) == 1)
                {
                    //自增列:主键列及BDAccessory表不插入
                    if (string.Equals(columnName, varFitIDColumn, StringComparison.OrdinalIgnoreCase))
                        continue;
                    if (strTableName == "BDAccessory")
                        continue;
                }

                if (sbColumns.ToString() != "")
                    sbColumns.Append(",");
                sbColumns.Append(columnName);
                if (sbValues.ToString() != "")
                    sbValues.Append(",");

                Type columnType = row.Table.Columns[cde].DataType;
                if (columnType == typeof(DateTime))
                {
                    // Dates are rewritten as yyyy-MM-dd HH:mm:ss; a DBNull date becomes the null
                    // keyword.
                    varValue = row[columnName].ToString().TrimEnd();
                    if (!string.IsNullOrEmpty(varValue))
                        varValue = Convert.ToDateTime(varValue).ToString("yyyy-MM-dd HH:mm:ss");
                    sbValues.Append(row[columnName] == DBNull.Value ? "null" : "'" + varValue.Replace("'", "''") + "'");
                }
                else if (columnType == typeof(string))
                {
                    // A DBNull string becomes an empty quoted literal, because DBNull.ToString()
                    // returns an empty string.
                    varValue = row[columnName].ToString().TrimEnd();
                    sbValues.Append("'" + varValue.Replace("'", "''") + "'");
                }
                else if (columnType == typeof(byte[]))
                {
                    blbv1 = row[columnName] as byte[];
                    if (blbv1 == null)
                    {
                        sbValues.Append("null");
                        continue;
                    }

                    // Bytes are written as a hexadecimal literal; for example, the bytes 0x1A and
                    // 0x02 produce 0x1A02, and an empty array produces just 0x.
                    StringBuilder sbTempSaveValue = new StringBuilder();
                    for (int iTemp = 0; iTemp < blbv1.Length; iTemp++)
                    {
                        sbTempSaveValue.Append(blbv1[iTemp].ToString("X2"));
                    }
                    sbValues.Append("0x" + sbTempSaveValue.ToString());
                }
                else if (row[columnName] == DBNull.Value)
                {
                    sbValues.Append("null");
                }
                else
                {
                    // Other values, such as numbers and booleans, are written unquoted, using the
                    // current culture's text form.
                    sbValues.Append(row[columnName].ToString().TrimEnd());
                }
            }

            // IDENTITY_INSERT is switched on and off in the same batch only when the caller asks
            // for it.
            if (identityInsert == true)
                sb.Append("set IDENTITY_INSERT " + strTableName + " on ");
            sb.Append("insert " + strTableName + "(" + sbColumns.ToString() + ")");
            sb.Append("values (" + sbValues.ToString() + ")");
            if (identityInsert == true)
                sb.Append("set IDENTITY_INSERT " + strTableName + " off ");

            // The built statement is sent only when a key column name is given, and the returned
            // ID is copied into varFitIDValue.
            if (varFitIDColumn != "")
            {
                apr.TableCommonInsert(e, new t_BigDesc(sb.ToString()), out o_ID);
                if (o_ID.Value != null)
                    varFitIDValue = (Int64)o_ID.Value;
            }
        }

        /// <summary>
        /// 更新：按主键更新指定数据表的行记录
        /// </summary>
        /// <param name="row">要更新的行记录</param>
        /// <param name="strTableName">数据表名</param>
        /// <param name="varFitIDDescription">主键列名</param>
        /// <param name="varFitIDColumn">主键值</param>
        private void aqh(DW.DALProfile.DALExecuteArgs e, DataRow row, string strTableName, string varFitIDDescription, long varFitIDColumn)
        {
            // varFitIDDescription holds the key column name and varFitIDColumn holds the key value
            // used in the WHERE clause.
            StringBuilder builder = new StringBuilder();
            StringBuilder builderTwo = new StringBuilder();
            t_BigID o_ID = default(t_BigID);
            DataView rw = new DataView((DataTable)apr.GetIDParam(e, new t_nDesc(strTableName)));
            string varValue;

            for (int cde = 0; cde < row.Table.Columns.Count; cde++)
            {
                string varFitIDColumn_Temp = row.Table.Columns[cde].ColumnName;
                rw.RowFilter = "ColumnName='" + varFitIDColumn_Temp + "'";
                if (rw.Count == 0)
                    continue;
                // Any colstat 1 column, as well as the key column itself, is left out of the SET
                // list, so those columns are never updated.
                if (Convert.ToInt32(rw[0]["colstat"]) == 1)
                    continue;
                if (string.Equals(varFitIDColumn_Temp, varFitIDDescription, StringComparison.OrdinalIgnoreCase))
                    continue;

                if (builder.ToString() != "")
                    builder.Append(",");

                Type columnType = row.Table.Columns[cde].DataType;
                if (columnType == typeof(DateTime))
                {
                    varValue = row[varFitIDColumn_Temp].ToString().TrimEnd();
                    if (!string.IsNullOrEmpty(varValue))
                        varValue = Convert.ToDateTime(varValue).ToString("yyyy-MM-dd HH:mm:ss");
                    // Values are formatted as in aqg: dates are normalised, a DBNull string
                    // becomes an empty literal, bytes become 0x hex, and other values are written
                    // unquoted.
                    builder.Append(varFitIDColumn_Temp + (row[varFitIDColumn_Temp] == DBNull.Value ? "=null" : "='" + varValue.Replace("'", "''") + "'"));
                }
                else if (columnType == typeof(string))
                {
                    varValue = row[varFitIDColumn_Temp].ToString().TrimEnd();
                    builder.Append(varFitIDColumn_Temp + "='" + varValue.Replace("'", "''") + "'");
                }
                else if (columnType == typeof(byte[]))
                {
                    byte[] varvalues = row[varFitIDColumn_Temp] as byte[];
                    if (varvalues == null)
                    {
                        builder.Append(varFitIDColumn_Temp + "=null");
                        continue;
                    }

                    StringBuilder sbTempSaveValue = new StringBuilder();
                    for (int iTemp = 0; iTemp < varvalues.Length; iTemp++)
                    {
                        sbTempSaveValue.Append(varvalues[iTemp].ToString("X2"));
                    }
                    builder.Append(varFitIDColumn_Temp + "=0x" + sbTempSaveValue.ToString());
                }
                else if (row[varFitIDColumn_Temp] == DBNull.Value)
                {
                    builder.Append(varFitIDColumn_Temp + "=null");
                }
                else
                {
                    builder.Append(varFitIDColumn_Temp + "=" + row[varFitIDColumn_Temp].ToString().TrimEnd());
                }
            }

            // Nothing is executed when there is no key column name or no column left to set.
            if (varFitIDDescription != "" && builder.ToString() != "")
            {
                builderTwo.Append("update " + strTableName + " set " + builder.ToString());
                builderTwo.Append(" where " + varFitIDDescription + "=" + varFitIDColumn.ToString());
                apr.TableCommonInsert(e, new t_BigDesc(builderTwo.ToString()), out o_ID);
            }
        }
        #endregion
    }
}
