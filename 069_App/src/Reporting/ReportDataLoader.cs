/*
 * Prepares the data for the optimization-result report that splits materials into separate rows.
 * PopulateReportSources reads a header table and a material table from the report arguments. It
 * gathers every positive A and B child item ID into one comma list and fetches the matching
 * material info in a single query. It then builds a cloned table with one row per child item that
 * was found, and registers the header, material and expanded tables as report sources. The private
 * helpers run data queries and pass each returned status to WinFunction.ParseDBReturn before
 * handing back the view. GetAccessoryContent looks up attachment content by bill ID and file name.
 */
namespace Reporting
{
    using System;
    using System.Collections;
    using System.Data;
    using CYSAREX.Data.Contants;
    using ZalveZa.BaseType;
    using ZalveZa.Helper;
    using ZalveZa.Data;

    /// <summary>
    /// Static helpers only; it keeps no state between calls, but PopulateReportSources reuses one
    /// DataView across all its material lookups.
    /// </summary>
    internal class ReportDataLoader
    {
        /// <summary>
        /// 优化结果分型材报表数据准备
        /// </summary>
        public static void PopulateReportSources(object sender)
        {
            // The sender must be a RequestReportArgs, or the cast throws before any work is done.
            RequestReportArgs ReportArgs = (RequestReportArgs)sender;
            ReportArgs.Handled = true;
            ZalveZa.ReportExt.Helper.BuildParametersByReportArgs(ReportArgs);

            /**********************************************************************
             * 第一步：打印数据准备：
             *  1.1、单据打印主表数据准备
             *  1.2、单据打印子表数据准备
             **********************************************************************/
            DataTable HeadData = (DataTable)ReportArgs.DataSource.Tables[0];
            // The DataSet must already hold at least two tables: index 0 is the header and index 1
            // is the material rows.
            DataTable MaterialData = (DataTable)ReportArgs.DataSource.Tables[1];
            ReportArgs.InitTableBizObj();

            // A value of 0 means the table had no entry in TableBizObj, and that 0 is never
            // written back in step four.
            int HeadData_BatchSetting = 0;
            int MaterialData_BatchSetting = 0;
            if (ReportArgs.TableBizObj.ContainsKey(HeadData))
            {
                HeadData_BatchSetting = ReportArgs.TableBizObj[HeadData];
            }
            if (ReportArgs.TableBizObj.ContainsKey(MaterialData))
            {
                MaterialData_BatchSetting = ReportArgs.TableBizObj[MaterialData];
            }

            /**********************************************************
             * 第二步：优化结果分型材取出数据
             **********************************************************/
            DataColumnCollection columns = MaterialData.Columns;
            // Both rate columns are added before the Clone below, so the expanded table inherits
            // them and can take the per-material rates.
            if (columns.Contains("AItemSndUOMRate") == false)
            {
                columns.Add("AItemSndUOMRate", typeof(System.Decimal));
            }
            if (columns.Contains("BItemSndUOMRate") == false)
            {
                columns.Add("BItemSndUOMRate", typeof(System.Decimal));
            }
            // Clone copies the schema, including the two added columns, but no rows.
            DataTable Ods_ChildMatInfo = MaterialData.Clone();

            IEnumerator enumerator = MaterialData.Rows.GetEnumerator();
            // Built up as a comma list, for example rows (A=12,B=0) and (A=0,B=7) give "12,7".
            // Duplicates are kept, so (A=5,B=5) gives "5,5".
            string materialNcodeIds = "";
            try
            {
                while (enumerator.MoveNext())
                {
                    DataRow current = (DataRow)enumerator.Current;
                    long a_Ncodeitemid;
                    long b_Ncodeitemid;
                    // A DBNull ID counts as 0, and 0 is skipped by the positive checks below.
                    if (current["ChildAItemNCodeID"] != System.DBNull.Value)
                    {
                        a_Ncodeitemid = System.Convert.ToInt64(current["ChildAItemNCodeID"]);
                    }
                    else
                    {
                        a_Ncodeitemid = 0;
                    }
                    if (current["ChildBItemNCodeID"] != System.DBNull.Value)
                    {
                        b_Ncodeitemid = System.Convert.ToInt64(current["ChildBItemNCodeID"]);
                    }
                    else
                    {
                        b_Ncodeitemid = 0;
                    }
                    if (a_Ncodeitemid > 0)
                    {
                        if (materialNcodeIds != "")
                        {
                            materialNcodeIds += ",";
                        }
                        materialNcodeIds += a_Ncodeitemid.ToString();
                    }
                    if (b_Ncodeitemid > 0)
                    {
                        if (materialNcodeIds != "")
                        {
                            materialNcodeIds += ",";
                        }
                        materialNcodeIds += b_Ncodeitemid.ToString();
                    }
                }
            }
            finally
            {
                IDisposable disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }

            DataView dataView = null;
            // When no positive ID exists the query is skipped and dataView stays null; every row
            // then takes the both-empty branch below.
            if (materialNcodeIds != "")
            {
                dataView = GetMaterialInfo(materialNcodeIds);
            }

            /**********************************************************
             * 第三步：优化结果分型材
             ********************************************************/
            DataRow material_info = null;
            DataRow bMaterial = null;
            foreach (DataRow row in MaterialData.Rows)
            {
                long a_NodeItemId;
                long b_NodeItemId;
                if (row["ChildAItemNCodeID"] != System.DBNull.Value)
                {
                    a_NodeItemId = System.Convert.ToInt64(row["ChildAItemNCodeID"]);
                }
                else
                {
                    a_NodeItemId = 0;
                }
                if (row["ChildBItemNCodeID"] != System.DBNull.Value)
                {
                    b_NodeItemId = System.Convert.ToInt64(row["ChildBItemNCodeID"]);
                }
                else
                {
                    b_NodeItemId = 0;
                }

                // Negative IDs also count as empty here. Such a row is copied unchanged, whereas a
                // row whose IDs find no material adds nothing to the expanded table.
                if (a_NodeItemId <= 0 && b_NodeItemId <= 0)
                {
                    // 没有物料的行原样记录，不过滤
                    Ods_ChildMatInfo.ImportRow(row);
                    continue;
                }

                //取到a物料
                if (a_NodeItemId > 0)
                {
                    // Returns null when the ID was not returned by the query, for example an item
                    // whose ItemType is not 1; no A row is added then.
                    material_info = GetMaterial(a_NodeItemId, dataView);
                    if (material_info != null)
                    {
                        DataRow newRow = Ods_ChildMatInfo.NewRow();
                        // The new row starts as a full copy of the source row, then its item
                        // fields are overwritten with the A material's values.
                        newRow.ItemArray = row.ItemArray;
                        newRow["ItemNCodeID"] = a_NodeItemId;
                        newRow["ItemNCode"] = material_info["NCode"];
                        newRow["ItemNCodeName"] = material_info["NCodeName"];
                        newRow["AItemSndUOMRate"] = material_info["ItemSndUOMRate"];
                        // ItemAttrib4 takes the A color from the copied row, so each split row
                        // shows the color of its own material.
                        newRow["ItemAttrib4"] = newRow["ChildAItemColor"];
                        newRow["ItemDescription"] = material_info["ItemDescription"];
                        Ods_ChildMatInfo.Rows.Add(newRow);
                        // The rate is also written back onto the source row, so the material table
                        // registered in step four carries it too.
                        row["AItemSndUOMRate"] = material_info["ItemSndUOMRate"];
                    }
                }

                //取到b物料
                if (b_NodeItemId > 0)
                {
                    // A row with both A and B found yields two expanded rows, A first and then B.
                    bMaterial = GetMaterial(b_NodeItemId, dataView);
                    if (bMaterial != null)
                    {
                        DataRow newRow = Ods_ChildMatInfo.NewRow();
                        newRow.ItemArray = row.ItemArray;
                        newRow["ItemNCodeID"] = b_NodeItemId;
                        newRow["ItemNCode"] = bMaterial["NCode"];
                        newRow["ItemNCodeName"] = bMaterial["NCodeName"];
                        newRow["BItemSndUOMRate"] = bMaterial["ItemSndUOMRate"];
                        newRow["ItemAttrib4"] = newRow["ChildBItemColor"];
                        newRow["ItemDescription"] = bMaterial["ItemDescription"];
                        Ods_ChildMatInfo.Rows.Add(newRow);
                        row["BItemSndUOMRate"] = bMaterial["ItemSndUOMRate"];
                    }
                }
            }
            // Runs after the expansion, so the rate columns written onto MaterialData are already
            // in place.
            ZalveZa.ReportExt.Helper.BuildDataSourceByReportArgs(ReportArgs);

            /**********************************************************
             * 第四步：登记报表数据源
             *******************************************************/
            IReportParms parms = ReportArgs.ReportParms;
            parms.AddDataSource(parms.GetDataName(0), null, HeadData, null);
            // If the map lacks the header table at this point and a non-zero value was saved
            // earlier, that saved value is put back.
            if (!ReportArgs.TableBizObj.ContainsKey(HeadData) && HeadData_BatchSetting != 0)
            {
                ReportArgs.TableBizObj.Add(HeadData, HeadData_BatchSetting);
            }
            parms.AddDataSource(parms.GetDataName(1), null, MaterialData, null);
            if (!ReportArgs.TableBizObj.ContainsKey(MaterialData) && MaterialData_BatchSetting != 0)
            {
                ReportArgs.TableBizObj.Add(MaterialData, MaterialData_BatchSetting);
            }
            // The expanded table is registered under this fixed name, and not through GetDataName
            // like the first two sources.
            parms.AddDataSource("优化结果分型材数据", null, Ods_ChildMatInfo, null);
            Ods_ChildMatInfo.TableName = "";
            // Because the name was cleared just above, the collection assigns the table a default
            // name. The DataSet receives a copy, so later changes to Ods_ChildMatInfo do not show
            // in it.
            ReportArgs.DataSource.Tables.Add(Ods_ChildMatInfo.Copy());
        }

        #region 根据物料ncodeid获取物料信息
        /// <summary>
        /// 获取物料信息
        /// </summary>
        /// <param name="ncodeid"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        private static DataRow GetMaterial(long ncodeid, object info)
        {
            DataRow row = null;
            // A null view yields null, which makes the caller skip that material.
            if (info == null)
            {
                return row;
            }
            ((DataView)info).RowFilter = "NCodeItemID=" + ncodeid;
            // The filter set above replaces any earlier one on the shared view, so each call sees
            // only the rows for its own ID.
            if (((DataView)info).Count > 0)
            {
                // Only the first match is used if several rows share the ID.
                row = ((DataView)info)[0].Row;
            }
            return row;
        }
        #endregion

        /// <summary>
        /// 按BOM主键获取BOM信息
        /// </summary>
        private static DataView GetBomHeaderInfo(string bomHeaderIds)
        {
            int stotal = 0;
            enDataProxyError result = default(enDataProxyError);
            string errDesc = "";
            // The ID list is placed inside the IN clause as given, so it must be a non-empty comma
            // list of numbers.
            DataView info = WSSynCaller.GetOnePage(false, 55300, "BOMHeaderID in( " + bomHeaderIds + ")", ref stotal, ref result, ref errDesc);
            WinFunction.ParseDBReturn(stotal, result, errDesc);
            return info;
        }

        #region 获取物料信息
        /// <summary>
        /// 获取物料信息
        /// </summary>
        /// <param name="ncodeidstring"></param>
        /// <returns></returns>
        private static DataView GetMaterialInfo(string ncodeidstring)
        {
            int stotal = 0;
            enDataProxyError result = default(enDataProxyError);
            string errDesc = "";
            int rowCount = 0;
            // Joins the item base with the code table to add the description, and keeps only
            // ItemType 1. For the list "12,7" the condition reads "i.NCodeItemID in( 12,7) and
            // i.ItemType=1".
            DataView info = WSSynCaller.DirectQuery("\r\nselect i.NCodeItemID,i.NCode,i.NCodeName,i.ItemSndUOMRate, n.Description as ItemDescription\r\nfrom MMItemBase i\r\n    inner join dbo.BDNCode n on n.NCodeItemID = i.NCodeItemID\r\nwhere\r\n"
                    + " i.NCodeItemID in( " + ncodeidstring + ") and i.ItemType=1"
                    , ""
                    , ref stotal
                    , ref result
                    , ref errDesc
                    , ref rowCount);

            // The status is checked before the view is returned, so the caller receives the view
            // only after ParseDBReturn has seen the result.
            WinFunction.ParseDBReturn(stotal, result, errDesc);
            return info;
        }
        #endregion

        /// <summary>
        /// 按业务对象主键获取业务对象信息
        /// </summary>
        private static DataView GetBizObjInfo(string bizObjId)
        {
            int stotal = 0;
            enDataProxyError result = default(enDataProxyError);
            string errDesc = "";
            // bizObjId is spliced in unquoted, so it must be a numeric literal.
            DataView info = WSSynCaller.GetOnePage(false, 19600, "BizObjID =" + bizObjId, ref stotal, ref result, ref errDesc);
            WinFunction.ParseDBReturn(stotal, result, errDesc);
            return info;
        }

        /// <summary>
        /// 获取附件内容
        /// </summary>
        /// <param name="accessoryBillId">附件所属单据主键</param>
        /// <param name="accessoryFileName">附件文件名</param>
        /// <returns>附件内容，找不到时返回null</returns>
        public static string GetAccessoryContent(long accessoryBillId, object accessoryFileName)
        {
            // Only attachments whose bill type is 0 are looked up.
            byte accessoryBillType = 0;
            int stotal = 0;
            enDataProxyError result = default(enDataProxyError);
            string errDesc = "";
            // Single quotes are doubled so the name fits inside the quoted literal below; a null
            // name becomes an empty string through Convert.ToString.
            string fileName = Convert.ToString(accessoryFileName).Replace("'", "''");
            DataView info = WSSynCaller.GetOnePage(false, 49802,
                "AccessoryBillID= " + accessoryBillId + " and AccessoryBillType =" + accessoryBillType + " and AccessoryFileName = '" + fileName + "'",
                ref stotal, ref result, ref errDesc);
            WinFunction.ParseDBReturn(stotal, result, errDesc);
            // No matching attachment returns null, not an empty string.
            if (info.Count == 0)
            {
                return null;
            }
            // Only the first match is read, and a DBNull content comes back as an empty string
            // through ToString.
            return info[0]["AccessoryContent"].ToString();
        }
    }
}
