/*
 * Produces a one-row DataTable snapshot of the window currently held in solreLiaDrawWindowCal,
 * with its doors, districts, fitting items and images nested as table-valued cells. The calculator
 * is recomputed first, and only then are its scalar properties, door rows, district rows and
 * rendered pictures read and copied into new tables. Besides the calculator, the row takes
 * InvoiceDetailWPDoorInfoID and IsWPSplit from this page and the manual-price flag from
 * SalesOrderItemInfo. Every table built here is committed with AcceptChanges before it is
 * returned, so each row reports Unchanged rather than Added.
 */
using System;
using System.Data;

namespace ZalveZa.SM
{
    /// <summary>
    /// 生产指令-指令录入-窗扇玻璃项
    /// </summary>
    public partial class SMSalesOrderDetailGlassItemWP_b : ZalveZa.UIBase.UIPageBase
    {
        /// <summary>
        /// Builds a single-row "WPDoorInfo" table for the current window, with its doors, glazed
        /// sections (districts), fitting items and images nested as DataTable-typed columns.
        /// Nothing is written back to solreLiaDrawWindowCal; callers read everything from the returned
        /// table.
        /// </summary>
        public DataTable DTWPDoorInfo()
        {
            // Must run first: every value read below comes from solreLiaDrawWindowCal, so skipping this
            // would store whatever its last computation left behind.
            solreLiaDrawWindowCal.ComputeWindow();

            // Schema of the returned parent table; the method adds exactly one row to it, so
            // callers read the first row.
            DataTable dtWPDoorInfo = new DataTable("WPDoorInfo");
            // Filled from this page's own InvoiceDetailWPDoorInfoID field, not from the
            // calculator, so it identifies the record being edited on this page.
            dtWPDoorInfo.Columns.Add("InvoiceDetailWPDoorInfoID", typeof(long));
            dtWPDoorInfo.Columns.Add("DoorStructSeriesID", typeof(long));
            dtWPDoorInfo.Columns.Add("WindowHeaderName", typeof(string));
            dtWPDoorInfo.Columns.Add("WindowSerialize", typeof(byte[]));
            dtWPDoorInfo.Columns.Add("FixedCount", typeof(int));
            dtWPDoorInfo.Columns.Add("ActivityCount", typeof(int));
            dtWPDoorInfo.Columns.Add("WindowMoreInfo", typeof(string));
            dtWPDoorInfo.Columns.Add("IsWPDoubleColor", typeof(bool));
            dtWPDoorInfo.Columns.Add("WPInnerColorNCodeName", typeof(string));
            dtWPDoorInfo.Columns.Add("WPOuterColorNCodeName", typeof(string));
            dtWPDoorInfo.Columns.Add("WPColorNCodeName", typeof(string));
            dtWPDoorInfo.Columns.Add("IsWPDoubleGlass", typeof(bool));
            dtWPDoorInfo.Columns.Add("WPInnerGlassNCodeID", typeof(long));
            dtWPDoorInfo.Columns.Add("WPOuterGlassNCodeID", typeof(long));
            dtWPDoorInfo.Columns.Add("WPGlassNCodeID", typeof(long));
            dtWPDoorInfo.Columns.Add("GlassInstallType", typeof(int));
            dtWPDoorInfo.Columns.Add("ComboSizeType", typeof(byte));
            dtWPDoorInfo.Columns.Add("ComboOuterWidth", typeof(decimal));
            dtWPDoorInfo.Columns.Add("ComboOuterHeight", typeof(decimal));
            dtWPDoorInfo.Columns.Add("ComboInnerWidth", typeof(decimal));
            dtWPDoorInfo.Columns.Add("ComboInnerHeight", typeof(decimal));
            dtWPDoorInfo.Columns.Add("ItemNCodeID", typeof(long));
            dtWPDoorInfo.Columns.Add("UOMID", typeof(int));
            dtWPDoorInfo.Columns.Add("SndUOMID", typeof(int));
            dtWPDoorInfo.Columns.Add("SndUOMRate", typeof(decimal));
            dtWPDoorInfo.Columns.Add("InvoiceQty", typeof(decimal));
            dtWPDoorInfo.Columns.Add("SndInvoiceQty", typeof(decimal));
            dtWPDoorInfo.Columns.Add("ItemAttrib1", typeof(decimal));
            dtWPDoorInfo.Columns.Add("ItemAttrib2", typeof(decimal));
            dtWPDoorInfo.Columns.Add("ItemAttrib3", typeof(decimal));
            dtWPDoorInfo.Columns.Add("ItemAttrib4", typeof(string));
            dtWPDoorInfo.Columns.Add("ItemAttrib5", typeof(string));
            dtWPDoorInfo.Columns.Add("ItemAttrib6", typeof(string));
            dtWPDoorInfo.Columns.Add("IsLockRate", typeof(bool));
            dtWPDoorInfo.Columns.Add("SalesUOMID", typeof(int));
            // Shares the parent-row schema with the columns above; the columns that follow
            // continue the same single row.
            dtWPDoorInfo.Columns.Add("CommonQty", typeof(decimal));
            //窗户相关的自定义项
            dtWPDoorInfo.Columns.Add("Description", typeof(string));
            dtWPDoorInfo.Columns.Add("BOMHeaderID", typeof(long));
            dtWPDoorInfo.Columns.Add("BOMDoorHeaderID", typeof(long));
            dtWPDoorInfo.Columns.Add("DoorParmGroupHeaderID", typeof(long));
            dtWPDoorInfo.Columns.Add("IsWPSplit", typeof(bool));
            dtWPDoorInfo.Columns.Add("GlassDescription", typeof(string));
            dtWPDoorInfo.Columns.Add("BOMParmCode", typeof(string));
            dtWPDoorInfo.Columns.Add("BOMDoorParmValue", typeof(string));
            // These four columns are typed DataTable, so each cell carries a whole child table
            // (doors, districts, fitting items, images) inside the single parent row.
            dtWPDoorInfo.Columns.Add("Door", typeof(DataTable));
            dtWPDoorInfo.Columns.Add("District", typeof(DataTable));
            dtWPDoorInfo.Columns.Add("DistrictFittingItem", typeof(DataTable));
            dtWPDoorInfo.Columns.Add("GlassImage", typeof(DataTable));
            dtWPDoorInfo.Columns.Add("WPGlassNCodeName", typeof(string));
            dtWPDoorInfo.Columns.Add("GlassSpaceWidth", typeof(int));
            dtWPDoorInfo.Columns.Add("FittingItemNCodeID", typeof(long));
            dtWPDoorInfo.Columns.Add("WindowParmInfo", typeof(string));
            dtWPDoorInfo.Columns.Add("MaterialClassTypeInfo", typeof(string));
            dtWPDoorInfo.Columns.Add("DoorInfoJson", typeof(string));
            dtWPDoorInfo.Columns.Add("DoorData", typeof(string));
            // Typed int rather than bool, so the boolean page flag is mapped to 1 or 0 further
            // down instead of being stored as true or false.
            dtWPDoorInfo.Columns.Add("IsManualChangePrice", typeof(int));
            // Declared as byte here, while the WPDoor child table below declares its own
            // DoorInstallType column as string, so the window-level value and the per-door values
            // are stored with different types.
            dtWPDoorInfo.Columns.Add("DoorInstallType", typeof(byte));
            dtWPDoorInfo.Columns.Add("UseImport", typeof(bool));
            dtWPDoorInfo.Columns.Add("ImportTopView", typeof(byte[]));
            dtWPDoorInfo.Columns.Add("TopViewSerialize", typeof(byte[]));

            // One row per door of the window. WPDoorName is the key that the district rows repeat
            // in their own WPDoorName column, which lets a consumer group districts under their
            // door.
            DataTable dtWPDoor = new DataTable("WPDoor");
            dtWPDoor.Columns.Add("WPDoorName", typeof(string));
            dtWPDoor.Columns.Add("ItemNCodeID", typeof(long));
            dtWPDoor.Columns.Add("ItemNCode", typeof(string));
            dtWPDoor.Columns.Add("ItemNCodeName", typeof(string));
            dtWPDoor.Columns.Add("PushDoorType", typeof(int));
            dtWPDoor.Columns.Add("DoorStructSeriesID", typeof(long));
            dtWPDoor.Columns.Add("ComboBindDoorName", typeof(string));
            dtWPDoor.Columns.Add("FactorySeriesMaterialID", typeof(long));
            dtWPDoor.Columns.Add("GaugeW", typeof(decimal));
            dtWPDoor.Columns.Add("GaugeH", typeof(decimal));
            dtWPDoor.Columns.Add("CornerInstallType", typeof(int));
            dtWPDoor.Columns.Add("DoorInstallType", typeof(string));

            // One row per district, with sizes, glass settings and fitting data copied from the
            // calculator's district table, plus an area-based price quantity computed here.
            DataTable dtWPDistrict = new DataTable("WPDistrict");
            dtWPDistrict.Columns.Add("WPDoorName", typeof(string));
            dtWPDistrict.Columns.Add("WPDistrictName", typeof(string));
            dtWPDistrict.Columns.Add("DistrictLength", typeof(decimal));
            dtWPDistrict.Columns.Add("DistrictWidth", typeof(decimal));
            dtWPDistrict.Columns.Add("DistrictArea", typeof(decimal));
            dtWPDistrict.Columns.Add("DoorComputePriceQty", typeof(decimal));
            dtWPDistrict.Columns.Add("DoorComputePrice", typeof(decimal));
            dtWPDistrict.Columns.Add("DoorComputeAmount", typeof(decimal));
            dtWPDistrict.Columns.Add("IsContainScreenWindow", typeof(bool));
            dtWPDistrict.Columns.Add("CellConvertType", typeof(int));
            dtWPDistrict.Columns.Add("IsContainAgainstLine", typeof(bool));
            dtWPDistrict.Columns.Add("GlassInstallType", typeof(int));
            dtWPDistrict.Columns.Add("IsContainLayer", typeof(bool));
            dtWPDistrict.Columns.Add("WPUnitType", typeof(long));
            dtWPDistrict.Columns.Add("FittingBOMDoorHeaderID", typeof(long));
            dtWPDistrict.Columns.Add("WPInnerGlassNCodeID", typeof(long));
            dtWPDistrict.Columns.Add("WPOuterGlassNCodeID", typeof(long));
            dtWPDistrict.Columns.Add("WPDoubleGlassNCodeID", typeof(long));
            dtWPDistrict.Columns.Add("ChildWPDoorName", typeof(string));
            dtWPDistrict.Columns.Add("FittingPackageProjectID", typeof(long));
            dtWPDistrict.Columns.Add("FittingPutModeID", typeof(long));
            dtWPDistrict.Columns.Add("FittingPutModePictureID", typeof(long));
            dtWPDistrict.Columns.Add("FittingPackageProjectIsChanged", typeof(bool));
            dtWPDistrict.Columns.Add("GlassDescription", typeof(string));
            dtWPDistrict.Columns.Add("GlassSpaceWidth", typeof(int));
            dtWPDistrict.Columns.Add("IsWPDoubleGlass", typeof(bool));
            dtWPDistrict.Columns.Add("FittingItemNCodeID", typeof(long));
            dtWPDistrict.Columns.Add("ActivityGlassCount", typeof(int));
            dtWPDistrict.Columns.Add("ActivityGauzeCount", typeof(int));
            dtWPDistrict.Columns.Add("DistrictGlassImg", typeof(byte[]));
            dtWPDistrict.Columns.Add("WPPutModeSerialize", typeof(byte[]));
            dtWPDistrict.Columns.Add("WPPutModeImg", typeof(byte[]));
            dtWPDistrict.Columns.Add("UnitProgramMoreID", typeof(long));
            dtWPDistrict.Columns.Add("BOMDoorHeaderID", typeof(long));
            dtWPDistrict.Columns.Add("FittingStuffStyle", typeof(int));
            dtWPDistrict.Columns.Add("ArcFrameStileCount", typeof(int));
            // DTFitting and DTFan also hold whole tables per district, so the result is nested two
            // levels deep: parent row, then district row, then these tables.
            dtWPDistrict.Columns.Add("DTFitting", typeof(DataTable));
            dtWPDistrict.Columns.Add("DTFan", typeof(DataTable));
            dtWPDistrict.Columns.Add("DoorFanMaterialSetID", typeof(long));
            dtWPDistrict.Columns.Add("WPGlassStyleNCodeName", typeof(string));
            dtWPDistrict.Columns.Add("IsUseGlassStyle", typeof(bool));
            dtWPDistrict.Columns.Add("FixedCount", typeof(int));

            // The two drawn pictures come from helper methods of this page, while the other two
            // are cast straight from the calculator's properties. A null passes the string cast,
            // but any other non-string value throws InvalidCastException.
            string windowPic = GetDrawWmfImage();
            string windowLockPic = GetDrawWmfLockImage();
            string windowVerticalViewPic = (string)solreLiaDrawWindowCal.WindowVerticalViewPic;
            string windowAgainstImage = (string)solreLiaDrawWindowCal.WindowAgainstImage;

            // Single-row table holding the four window pictures, so they can travel as one
            // table-valued cell of the parent row.
            DataTable dtGlassImage = new DataTable("GlassImage");
            dtGlassImage.Columns.Add("WindowPic", typeof(string));
            dtGlassImage.Columns.Add("WindowLockPic", typeof(string));
            dtGlassImage.Columns.Add("WindowVerticalViewPic", typeof(string));
            dtGlassImage.Columns.Add("WindowAgainstImage", typeof(string));
            DataRow drImage = dtGlassImage.NewRow();
            drImage["WindowPic"] = windowPic;
            drImage["WindowLockPic"] = windowLockPic;
            drImage["WindowVerticalViewPic"] = windowVerticalViewPic;
            drImage["WindowAgainstImage"] = windowAgainstImage;
            dtGlassImage.Rows.Add(drImage);
            // Marks the image row Unchanged, so a consumer that calls GetChanges or checks
            // RowState sees this nested table as committed data rather than pending inserts.
            dtGlassImage.AcceptChanges();

            // A direct cast, so a value that is not a DataTable throws here. A null DTDoor is
            // allowed and simply leaves WPDoor with no rows.
            DataTable dtDoor = (DataTable)solreLiaDrawWindowCal.DTDoor;
            if (dtDoor != null)
            {
                // Each door is copied field by field by column name. The source table must contain
                // every column read below, or the DataRow indexer throws ArgumentException.
                foreach (DataRow item in dtDoor.Rows)
                {
                    DataRow row = dtWPDoor.NewRow();
                    row["WPDoorName"] = item["WPDoorName"];
                    row["ItemNCodeID"] = item["ItemNCodeID"];
                    row["PushDoorType"] = item["PushDoorType"];
                    row["DoorStructSeriesID"] = item["DoorStructSeriesID"];
                    row["ComboBindDoorName"] = item["ComboBindDoorName"];
                    row["FactorySeriesMaterialID"] = item["FactorySeriesMaterialID"];
                    row["GaugeW"] = item["GaugeW"];
                    row["GaugeH"] = item["GaugeH"];
                    row["CornerInstallType"] = item["CornerInstallType"];
                    row["DoorInstallType"] = item["DoorInstallType"];
                    dtWPDoor.Rows.Add(row);
                }
            }
            // Runs even when no rows were added, so WPDoor is always returned in the committed
            // state.
            dtWPDoor.AcceptChanges();

            // The fitting-item table is not copied row by row. It is placed as-is into the parent
            // row at the end, so any null or empty state it has is passed on unchanged.
            DataTable dtDistrictFittingItem = (DataTable)solreLiaDrawWindowCal.DTDistrictFittingItem;
            DataTable dtDistrict = (DataTable)solreLiaDrawWindowCal.DTDistrict;
            // As with doors, a null DTDistrict just yields an empty WPDistrict table.
            if (dtDistrict != null)
            {
                foreach (DataRow item in dtDistrict.Rows)
                {
                    DataRow row = dtWPDistrict.NewRow();
                    row["WPDoorName"] = item["WPDoorName"];
                    row["WPDistrictName"] = item["WPDistrictName"];

                    // Convert.ToDecimal returns 0 for a null reference but throws
                    // InvalidCastException for DBNull.Value, so every district row needs real
                    // gauge values.
                    decimal GaugeH = Convert.ToDecimal(item["GaugeH"]);
                    decimal GaugeW = Convert.ToDecimal(item["GaugeW"]);
                    // Length takes the height gauge and width takes the width gauge, so the names
                    // swap between the source and this table.
                    row["DistrictLength"] = GaugeH;
                    row["DistrictWidth"] = GaugeW;
                    // The gauge product is divided by 1,000,000. For example, a district of 1200
                    // by 1500 gives 1,800,000 divided by 1,000,000, which is 1.8.
                    row["DistrictArea"] = GaugeH * GaugeW / 1000000;
                    // The price quantity mirrors the computed area, while price and amount start
                    // at 0, so any later pricing step fills them in from this quantity.
                    row["DoorComputePriceQty"] = row["DistrictArea"];
                    row["DoorComputePrice"] = 0;
                    row["DoorComputeAmount"] = 0;
                    // Source and target column names differ here (IsContainScreen in the source,
                    // IsContainScreenWindow in this table), so a rename on either side must keep
                    // this mapping.
                    row["IsContainScreenWindow"] = item["IsContainScreen"];
                    row["CellConvertType"] = item["CellConvertType"];
                    row["IsContainAgainstLine"] = item["IsContainAgainstLine"];
                    row["GlassInstallType"] = item["GlassInstallType"];
                    row["IsContainLayer"] = item["IsContainLayer"];
                    row["WPUnitType"] = item["WPUnitType"];
                    row["WPInnerGlassNCodeID"] = item["WPInnerGlassNCodeID"];//玻璃结构
                    row["WPOuterGlassNCodeID"] = item["WPOuterGlassNCodeID"];
                    row["WPDoubleGlassNCodeID"] = item["WPDoubleGlassNCodeID"];
                    row["GlassDescription"] = item["GlassDescription"];
                    row["GlassSpaceWidth"] = item["GlassSpaceWidth"];
                    row["IsWPDoubleGlass"] = item["IsWPDoubleGlass"];
                    row["FittingItemNCodeID"] = item["FittingItemNCodeID"];
                    row["ActivityGlassCount"] = item["ActivityGlassCount"];
                    row["ActivityGauzeCount"] = item["ActivityGauzeCount"];
                    row["ArcFrameStileCount"] = item["ArcFrameStileCount"];
                    // Columns from this point on are optional in the source table and are copied
                    // only when present. Missing ones leave DBNull in the row instead of making
                    // the indexer throw.
                    if (dtDistrict.Columns.Contains("DoorFanMaterialSetID"))
                    {
                        row["DoorFanMaterialSetID"] = item["DoorFanMaterialSetID"];
                    }
                    // item.Table and dtDistrict refer to the same source table, so both styles of
                    // presence check test the same column set.
                    if (item.Table.Columns.Contains("DistrictGlassImg"))
                    {
                        row["DistrictGlassImg"] = item["DistrictGlassImg"];
                    }
                    if (item.Table.Columns.Contains("WPPutModeSerialize"))
                    {
                        row["WPPutModeSerialize"] = item["WPPutModeSerialize"];
                    }
                    if (item.Table.Columns.Contains("WPPutModeImg"))
                    {
                        row["WPPutModeImg"] = item["WPPutModeImg"];
                    }
                    // The nested fitting and fan tables are assigned as objects into the
                    // DataTable-typed cells, not rebuilt row by row.
                    if (item.Table.Columns.Contains("DTFitting"))
                    {
                        row["DTFitting"] = item["DTFitting"];
                    }
                    if (item.Table.Columns.Contains("DTFan"))
                    {
                        row["DTFan"] = item["DTFan"];
                    }
                    if (item.Table.Columns.Contains("WPGlassStyleNCodeName"))
                    {
                        row["WPGlassStyleNCodeName"] = item["WPGlassStyleNCodeName"];
                    }
                    if (item.Table.Columns.Contains("IsUseGlassStyle"))
                    {
                        row["IsUseGlassStyle"] = item["IsUseGlassStyle"];
                    }
                    // FixedCount is copied per district when available. The parent row's
                    // FixedCount is taken separately from the calculator's window-level property
                    // below.
                    if (dtDistrict.Columns.Contains("FixedCount"))
                    {
                        row["FixedCount"] = item["FixedCount"];
                    }
                    // Rows are added in the source order, so district order matches the
                    // calculator's DTDistrict.
                    dtWPDistrict.Rows.Add(row);
                }
            }
            // Commits all district rows, for the same RowState reason as the image and door
            // tables.
            dtWPDistrict.AcceptChanges();

            // The parent row gathers the calculator's window-level properties together with the
            // three child tables and the image table built above.
            DataRow dr = dtWPDoorInfo.NewRow();
            dr["InvoiceDetailWPDoorInfoID"] = InvoiceDetailWPDoorInfoID;
            dr["DoorStructSeriesID"] = solreLiaDrawWindowCal.DoorStructSeriesID;
            dr["WindowHeaderName"] = solreLiaDrawWindowCal.WindowHeaderName;
            dr["WindowSerialize"] = solreLiaDrawWindowCal.WindowSerialize;
            dr["FixedCount"] = solreLiaDrawWindowCal.FixedCount;
            dr["ActivityCount"] = solreLiaDrawWindowCal.ActivityCount;
            dr["WindowMoreInfo"] = solreLiaDrawWindowCal.WindowMoreInfo;
            dr["IsWPDoubleColor"] = solreLiaDrawWindowCal.IsWPDoubleColor;
            dr["WPInnerColorNCodeName"] = solreLiaDrawWindowCal.WPInnerColorNCodeName;
            dr["WPOuterColorNCodeName"] = solreLiaDrawWindowCal.WPOuterColorNCodeName;
            dr["WPColorNCodeName"] = solreLiaDrawWindowCal.WPColorNCodeName;
            dr["IsWPDoubleGlass"] = solreLiaDrawWindowCal.IsWPDoubleGlass;
            dr["WPInnerGlassNCodeID"] = solreLiaDrawWindowCal.WPInnerGlassNCodeID;
            dr["WPOuterGlassNCodeID"] = solreLiaDrawWindowCal.WPOuterGlassNCodeID;
            dr["WPGlassNCodeID"] = solreLiaDrawWindowCal.WPGlassNCodeID;
            dr["GlassInstallType"] = solreLiaDrawWindowCal.GlassInstallType;
            // IsWPSplit comes from this page, not from the calculator.
            dr["IsWPSplit"] = IsWPSplit;
            dr["GlassDescription"] = solreLiaDrawWindowCal.GlassDescription;
            // These cells hold the tables built in this method, so each is already committed when
            // the parent row is.
            dr["Door"] = dtWPDoor;
            dr["District"] = dtWPDistrict;
            // Unlike Door and District, this cell receives the calculator's own
            // DTDistrictFittingItem table rather than a freshly built copy.
            dr["DistrictFittingItem"] = dtDistrictFittingItem;
            dr["WPGlassNCodeName"] = solreLiaDrawWindowCal.WPGlassNCodeName;
            dr["GlassSpaceWidth"] = solreLiaDrawWindowCal.GlassSpaceWidth;
            dr["GlassImage"] = dtGlassImage;
            dr["FittingItemNCodeID"] = solreLiaDrawWindowCal.FittingItemNCodeID;
            dr["WindowParmInfo"] = solreLiaDrawWindowCal.WindowParmInfo;
            dr["MaterialClassTypeInfo"] = solreLiaDrawWindowCal.MaterialClassTypeInfo;
            dr["DoorInfoJson"] = solreLiaDrawWindowCal.DoorInfoJson;
            dr["DoorData"] = solreLiaDrawWindowCal.DoorData;
            // Maps the manual-price flag to 1 when set and 0 otherwise, matching the int type of
            // the IsManualChangePrice column.
            dr["IsManualChangePrice"] = SalesOrderItemInfo.IsManualChangePrice ? 1 : 0;
            dr["DoorInstallType"] = solreLiaDrawWindowCal.DoorInstallType;
            dr["UseImport"] = solreLiaDrawWindowCal.UseImport;
            dr["ImportTopView"] = solreLiaDrawWindowCal.ImportTopView;
            dr["TopViewSerialize"] = solreLiaDrawWindowCal.TopViewSerialize;
            dtWPDoorInfo.Rows.Add(dr);
            // Committing the parent last leaves the whole nested structure in the Unchanged state
            // when it is returned.
            dtWPDoorInfo.AcceptChanges();
            return dtWPDoorInfo;
        }
    }
}
