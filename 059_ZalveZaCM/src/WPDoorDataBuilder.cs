/*
 * Builds a one-row DataTable named "WPIN" whose columns hold nested tables describing one door
 * order detail, along with its structure series ID. GetWPDoorData runs a stored procedure for the
 * detail, records each door name's item ID in doorItemIds, and loads the stored serialized drawing
 * into a DoorPage. It then writes sliding put-mode indexes and gauge sizes back into the returned
 * tables, computes material data and builds a bill-setting table. OnRequestDoorParms is attached
 * to the page before loading and reads doorItemIds, so that dictionary must be filled first.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Data;
using System.IO;
using ZalveZa.DoorDesign;
using ZalveZa.Helper;
using ZalveZa.WP;

namespace ZalveZa.CM
{
   internal class WPDoorDataBuilder
    {
        /// <summary>
        /// Maps a door name to its item code ID. GetWPDoorData fills it and OnRequestDoorParms
        /// reads it. Entries are only added, never replaced or cleared, so the first ID seen for a
        /// name is kept across calls on the same instance.
        /// </summary>
        public Dictionary<string, long> doorItemIds;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object GetWPDoorData(long invoiceDetailWPDoorInfoId)
        {
            long doorStructSeriesId = 0L;
            // Each column except DoorStructSeriesID holds a whole DataTable in one cell, and the
            // caller unpacks them by column name.
            DataTable result = new DataTable("WPIN");
            result.Columns.Add("LapData", typeof(System.Data.DataTable));
            result.Columns.Add("FrameUnitData", typeof(System.Data.DataTable));
            result.Columns.Add("BillSettingData", typeof(System.Data.DataTable));
            result.Columns.Add("DistrictInfo", typeof(System.Data.DataTable));
            result.Columns.Add("ParmInfo", typeof(System.Data.DataTable));
            result.Columns.Add("WPDoor", typeof(System.Data.DataTable));
            result.Columns.Add("DoorStructSeriesID", typeof(long));
            DataRow resultRow = result.NewRow();

            // The stored procedure takes its argument as a one-row table with a single
            // InvoiceDetailWPDoorInfoID column.
            DataTable parmTable = new DataTable();
            parmTable.Columns.Add("InvoiceDetailWPDoorInfoID", typeof(long));
            DataRow parmRow = parmTable.NewRow();
            parmRow["InvoiceDetailWPDoorInfoID"] = invoiceDetailWPDoorInfoId;
            parmTable.Rows.Add(parmRow);

            DataView dvResult = null;
            DataSet dsResult = null;
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1000147, parmTable, ref dvResult, ref dsResult);
            DataTable doorInfoTable = dvResult.Table;
            // With no detail row found, the schema-only table goes back with zero rows rather than
            // null.
            if (doorInfoTable == null || doorInfoTable.Rows.Count <= 0)
            {
                return result;
            }

            DataRow doorInfoRow = doorInfoTable.Rows[0];
            DataTable districtTable = doorInfoRow["District"] as DataTable;
            DataTable doorTable = doorInfoRow["Door"] as DataTable;
            // A null series ID becomes 0. For example, DBNull gives 0, and 42 gives 42L.
            if (doorInfoRow["DoorStructSeriesID"] == DBNull.Value)
            {
                doorStructSeriesId = 0;
            }
            else
            {
                doorStructSeriesId = Convert.ToInt32(doorInfoRow["DoorStructSeriesID"]);
            }

            // The column must exist before the gauge loop below assigns DoorSize on each door row.
            if (!doorTable.Columns.Contains("DoorSize"))
            {
                doorTable.Columns.Add("DoorSize", typeof(string));
            }
            // Only district rows matched by a sliding leaf get a value, and the rest stay DBNull.
            if (!districtTable.Columns.Contains("SlidingPutModeIndex"))
            {
                districtTable.Columns.Add("SlidingPutModeIndex", typeof(int));
            }

            foreach (DataRow doorRow in doorTable.Rows)
            {
                long itemNCodeId;
                if (doorRow["ItemNCodeID"] == DBNull.Value)
                {
                    itemNCodeId = 0L;
                }
                else
                {
                    itemNCodeId = Convert.ToInt64(doorRow["ItemNCodeID"]);
                }
                string doorName = doorRow["WPDoorName"].ToString();
                // For a duplicated WPDoorName the first row's ID wins, and a null ItemNCodeID is
                // stored as 0.
                if (!doorItemIds.ContainsKey(doorName))
                {
                    doorItemIds.Add(doorName, itemNCodeId);
                }
            }

            byte[] windowSerialize = doorInfoRow["WindowSerialize"] as byte[];
            DoorPage doorPage = new DoorPage();
            MemoryStream stream = new MemoryStream(windowSerialize);
            // Subscribing before Load lets frame stick data come from doorItemIds whenever the
            // page raises RequestDoorParms.
            doorPage.RequestDoorParms += new RequestDoorParmsEventHandler(OnRequestDoorParms);
            doorPage.Load(stream);
            doorPage.DrawViewType = doorPage.DrawViewTypeCal;
            DataTable parmInfo = (DataTable)WPCommonHelper.GetDoorData(doorStructSeriesId, doorPage);

            // Walks every frame, then every leaf under it, and acts only on DoorSliding leaves.
            List<DoorFrame> frames = new List<DoorFrame>();
            doorPage.CollectAllFrames(doorPage, ref frames);
            foreach (DoorFrame frame in frames)
            {
                List<DoorItem> leaves = new List<DoorItem>();
                CollectLeaves((DoorItemCollection)frame.ChildItems, ref leaves);
                foreach (DoorItem leaf in leaves)
                {
                    DoorSliding sliding = leaf as DoorSliding;
                    if (sliding == null)
                    {
                        continue;
                    }
                    // The filter matches on the leaf name and the frame combo name. Quotes are
                    // doubled so a name such as A'1 becomes A''1 inside the literal. Only the
                    // first matching row is updated.
                    DataRow[] districtRows = districtTable.Select("WPDistrictName='" + EscapeFilterValue(sliding.LeafName) + "' and WPDoorName='" + EscapeFilterValue(frame.FrameComboName) + "'");
                    if (districtRows.Length == 0)
                    {
                        continue;
                    }
                    districtRows[0]["SlidingPutModeIndex"] = sliding.SlidingPutModeIndex;
                }
            }

            // The lap and frame-unit tables returned here go into the result as they are, after
            // being renamed below.
            DoorStructData structData = (DoorStructData)doorPage.ComputeMeterial();
            DataTable lapData = (DataTable)structData.LapData;
            DataTable frameUnitData = (DataTable)structData.FrameUnitData;

            Dictionary<string, string> gaugeSizes = doorPage.GetDoorGaugesSizeStr();
            foreach (DataRow doorRow in doorTable.Rows)
            {
                // TrimEnd with an empty array strips trailing whitespace before the lookup. Doors
                // with no gauge entry keep DoorSize as DBNull.
                string doorName = doorRow["WPDoorName"].ToString().TrimEnd(new char[0]);
                if (!gaugeSizes.ContainsKey(doorName))
                {
                    continue;
                }
                doorRow["DoorSize"] = gaugeSizes[doorName];
            }

            // The FactorySeriesMaterialID column is only added, with no values, so both tables
            // share the same schema whether or not the computed data had it.
            if (!lapData.Columns.Contains("FactorySeriesMaterialID"))
            {
                lapData.Columns.Add("FactorySeriesMaterialID", typeof(long));
            }
            if (!frameUnitData.Columns.Contains("FactorySeriesMaterialID"))
            {
                frameUnitData.Columns.Add("FactorySeriesMaterialID", typeof(long));
            }

            // The rows below use DoorParmDBType 0 for the colour names and glass description, 1
            // for the two boolean flags, and 2 for the glass IDs and space width.
            DataTable billSetting = new DataTable();
            billSetting.Columns.Add("BillSettingCode", typeof(string));
            billSetting.Columns.Add("BillSettingName", typeof(string));
            billSetting.Columns.Add("BillSettingValue", typeof(string));
            billSetting.Columns.Add("DoorParmDBType", typeof(int));

            AddBillSetting(billSetting, "WPC_ALL", "颜色", doorInfoRow["WPColorNCodeName"].ToString().TrimEnd(new char[0]), 0);
            AddBillSetting(billSetting, "WPC_IN", "内颜色", doorInfoRow["WPInnerColorNCodeName"].ToString().TrimEnd(new char[0]), 0);
            AddBillSetting(billSetting, "WPC_OUT", "外颜色", doorInfoRow["WPOuterColorNCodeName"].ToString().TrimEnd(new char[0]), 0);
            // Convert.ToBoolean throws on DBNull, so these two flags must be present in the
            // procedure's row.
            AddBillSetting(billSetting, "WPC_IDIFF", "是否双色", Convert.ToBoolean(doorInfoRow["IsWPDoubleColor"]), 1);
            AddBillSetting(billSetting, "WPG_IDIFF", "是否中空玻璃", Convert.ToBoolean(doorInfoRow["IsWPDoubleGlass"]), 1);
            AddBillSetting(billSetting, "WPG_IN", "面玻", doorInfoRow["WPInnerGlassNCodeID"], 2);
            AddBillSetting(billSetting, "WPG_OUT", "底玻", doorInfoRow["WPOuterGlassNCodeID"], 2);
            AddBillSetting(billSetting, "WPG_All", "中空玻璃", doorInfoRow["WPGlassNCodeID"], 2);
            AddBillSetting(billSetting, "WPG_GD", "玻璃备注", doorInfoRow["GlassDescription"], 0);
            AddBillSetting(billSetting, "WPG_GSW", "中空距离", doorInfoRow["GlassSpaceWidth"], 2);

            // The tables are renamed so consumers can find them by these names.
            lapData.TableName = "dtLapData";
            frameUnitData.TableName = "dtFrameUnitData";
            billSetting.TableName = "dtBillSettingData";
            doorTable.TableName = "WPDoor";

            resultRow["LapData"] = lapData;
            resultRow["FrameUnitData"] = frameUnitData;
            resultRow["BillSettingData"] = billSetting;
            resultRow["DistrictInfo"] = districtTable;
            resultRow["ParmInfo"] = parmInfo;
            resultRow["WPDoor"] = doorTable;
            resultRow["DoorStructSeriesID"] = doorStructSeriesId;
            result.Rows.Add(resultRow);
            return result;
        }

        /// <summary>
        /// Appends one bill-setting row. The value is passed through as an object, so a DBNull or
        /// bool from the source row reaches the string column unchanged by this method.
        /// </summary>
        private static void AddBillSetting(DataTable billSetting, string code, string name, object value, int dbType)
        {
            DataRow row = billSetting.NewRow();
            row["BillSettingCode"] = code;
            row["BillSettingName"] = name;
            row["BillSettingValue"] = value;
            row["DoorParmDBType"] = dbType;
            billSetting.Rows.Add(row);
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted DataTable.Select literal. A
        /// null value passes through as null.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CollectLeaves(DoorItemCollection items, ref List<DoorItem> leaves)
        {
            // Depth-first: an item's children are collected before the item itself, and an item
            // that is a DoorLeaf with children is both searched and added.
            foreach (DoorItem item in (List<DoorItem>)items)
            {
                if (item.ChildItems.Count > 0)
                {
                    CollectLeaves((DoorItemCollection)item.ChildItems, ref leaves);
                }
                if (item is DoorLeaf)
                {
                    leaves.Add(item);
                }
            }
        }

        /// <summary>
        /// Handles only frames whose combo name is in doorItemIds. Handled is set before the data
        /// fetch, so it stays true even if the fetch throws. Any exception, including a failed cast
        /// of e.Frame, goes to WinFunction.DealWithError instead of propagating to the page.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnRequestDoorParms(object sender, RequestDoorParmsEventArgs e)
        {
            DataTable stickData = null;
            try
            {
                DoorFrame frame = (DoorFrame)e.Frame;
                if (doorItemIds.ContainsKey(frame.FrameComboName))
                {
                    e.Handled = true;
                    WPCommonHelper.GetFrameStickSingleData(doorItemIds[frame.FrameComboName], sender as DoorPage, frame, out stickData);
                    frame.DoorParms.AddFrameStickData(stickData);
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public WPDoorDataBuilder()
        {
            doorItemIds = new Dictionary<string, long>();
        }
    }
}
