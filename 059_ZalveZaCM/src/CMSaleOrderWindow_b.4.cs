/*
 * Builds a one-row DataTable that describes the window now held by WPWindowDesign, for the sale
 * order window page. DTWPDoorInfo first calls WPWindowDesign.LoadWindowInfo. It then defines the
 * outer "WPDoorInfo" table and three child tables for doors, districts and drawings, and fills the
 * children from the tables WPWindowDesign returns. The children are nested as DataTable-typed
 * cells of the single outer row. The header values come from WPWindowDesign getters and from this
 * page's own InvoiceDetailWPDoorInfoID and IsWPSplit members. AcceptChanges is called on every
 * table, so the result holds no pending changes.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CM_Business;
using ServerResModel;
using ZalveZa.AppConfig;
using ZalveZa.BaseType;
using ZalveZa.BD;
using ZalveZa.PageCommon;
using ZalveZa.SLDBAction;
using ZalveZa.StyleResource;
using ZalveZa.UIBase;
using ZalveZa.UIControl;
using ZalveZa.WP;
using ZalveZa.BLSteel;
using CYSAREX.WCF.Proxy;
using CYSAREX.DWPUB.Contants;
using ZalveZa.DoorDesign;
using AppShop;
using appfw.ui;
using System.Runtime.CompilerServices;

namespace ZalveZa.CM
{
    /// <summary>
    /// 销售订单（窗）
    /// </summary>
    public partial class CMSaleOrderWindow_b : UIPageBase
    {
        /// <summary>
        /// The attribute stops the JIT from inlining this method, so it always keeps its own stack
        /// frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable DTWPDoorInfo()
        {
            // This call comes before every other WPWindowDesign call in the method, so each getter
            // and table read below sees the state after it.
            WPWindowDesign.LoadWindowInfo();
            // Each value assigned later is converted to the type of its column here, so a getter
            // whose value can't convert makes the cell assignment throw. For example, FixedCount
            // is an int column, so GetFixedCount must give something convertible to int.
            DataTable WPDoorInfoTable = new DataTable("WPDoorInfo");
            WPDoorInfoTable.Columns.Add(new DataColumn("InvoiceDetailWPDoorInfoID", typeof(long)));
            WPDoorInfoTable.Columns.Add(new DataColumn("DoorStructSeriesID", typeof(long)));
            WPDoorInfoTable.Columns.Add(new DataColumn("WindowHeaderName", typeof(string)));
            WPDoorInfoTable.Columns.Add(new DataColumn("WindowSerialize", typeof(byte[])));
            WPDoorInfoTable.Columns.Add(new DataColumn("FixedCount", typeof(int)));
            WPDoorInfoTable.Columns.Add(new DataColumn("ActivityCount", typeof(int)));
            WPDoorInfoTable.Columns.Add(new DataColumn("WindowMoreInfo", typeof(string)));
            WPDoorInfoTable.Columns.Add(new DataColumn("IsWPDoubleColor", typeof(bool)));
            WPDoorInfoTable.Columns.Add(new DataColumn("WPInnerColorNCodeName", typeof(string)));
            WPDoorInfoTable.Columns.Add(new DataColumn("WPOuterColorNCodeName", typeof(string)));
            WPDoorInfoTable.Columns.Add(new DataColumn("WPColorNCodeName", typeof(string)));
            WPDoorInfoTable.Columns.Add(new DataColumn("IsWPDoubleGlass", typeof(bool)));
            WPDoorInfoTable.Columns.Add(new DataColumn("WPInnerGlassNCodeID", typeof(long)));
            WPDoorInfoTable.Columns.Add(new DataColumn("WPOuterGlassNCodeID", typeof(long)));
            WPDoorInfoTable.Columns.Add(new DataColumn("WPGlassNCodeID", typeof(long)));
            WPDoorInfoTable.Columns.Add(new DataColumn("GlassInstallType", typeof(int)));
            // This method never fills ComboSizeType through DoorParmGroupHeaderID, or BOMParmCode
            // and BOMDoorParmValue. In the returned row those cells hold DBNull.Value.
            WPDoorInfoTable.Columns.Add(new DataColumn("ComboSizeType", typeof(byte)));
            WPDoorInfoTable.Columns.Add(new DataColumn("ComboOuterWidth", typeof(decimal)));
            WPDoorInfoTable.Columns.Add(new DataColumn("ComboOuterHeight", typeof(decimal)));
            WPDoorInfoTable.Columns.Add(new DataColumn("ComboInnerWidth", typeof(decimal)));
            WPDoorInfoTable.Columns.Add(new DataColumn("ComboInnerHeight", typeof(decimal)));
            WPDoorInfoTable.Columns.Add(new DataColumn("ItemNCodeID", typeof(long)));
            WPDoorInfoTable.Columns.Add(new DataColumn("UOMID", typeof(int)));
            WPDoorInfoTable.Columns.Add(new DataColumn("SndUOMID", typeof(int)));
            WPDoorInfoTable.Columns.Add(new DataColumn("SndUOMRate", typeof(decimal)));
            WPDoorInfoTable.Columns.Add(new DataColumn("InvoiceQty", typeof(decimal)));
            WPDoorInfoTable.Columns.Add(new DataColumn("SndInvoiceQty", typeof(decimal)));
            WPDoorInfoTable.Columns.Add(new DataColumn("ItemAttrib1", typeof(decimal)));
            WPDoorInfoTable.Columns.Add(new DataColumn("ItemAttrib2", typeof(decimal)));
            WPDoorInfoTable.Columns.Add(new DataColumn("ItemAttrib3", typeof(decimal)));
            WPDoorInfoTable.Columns.Add(new DataColumn("ItemAttrib4", typeof(string)));
            WPDoorInfoTable.Columns.Add(new DataColumn("ItemAttrib5", typeof(string)));
            WPDoorInfoTable.Columns.Add(new DataColumn("ItemAttrib6", typeof(string)));
            WPDoorInfoTable.Columns.Add(new DataColumn("IsLockRate", typeof(bool)));
            WPDoorInfoTable.Columns.Add(new DataColumn("SalesUOMID", typeof(int)));
            WPDoorInfoTable.Columns.Add(new DataColumn("CommonQty", typeof(decimal)));
            WPDoorInfoTable.Columns.Add(new DataColumn("Description", typeof(string)));
            WPDoorInfoTable.Columns.Add(new DataColumn("BOMHeaderID", typeof(long)));
            WPDoorInfoTable.Columns.Add(new DataColumn("BOMDoorHeaderID", typeof(long)));
            WPDoorInfoTable.Columns.Add(new DataColumn("DoorParmGroupHeaderID", typeof(long)));
            WPDoorInfoTable.Columns.Add(new DataColumn("IsWPSplit", typeof(bool)));
            WPDoorInfoTable.Columns.Add(new DataColumn("GlassDescription", typeof(string)));
            WPDoorInfoTable.Columns.Add(new DataColumn("BOMParmCode", typeof(string)));
            WPDoorInfoTable.Columns.Add(new DataColumn("BOMDoorParmValue", typeof(string)));
            // These four columns hold whole DataTable objects as cell values rather than DataSet
            // relations, so a consumer must cast the cell back to DataTable to read the nested
            // rows.
            WPDoorInfoTable.Columns.Add(new DataColumn("Door", typeof(DataTable)));
            WPDoorInfoTable.Columns.Add(new DataColumn("District", typeof(DataTable)));//扇明细 
            WPDoorInfoTable.Columns.Add(new DataColumn("DistrictFittingItem", typeof(DataTable)));
            WPDoorInfoTable.Columns.Add(new DataColumn("GlassImage", typeof(DataTable)));//图形
            WPDoorInfoTable.Columns.Add(new DataColumn("WPGlassNCodeName", typeof(string)));
            WPDoorInfoTable.Columns.Add(new DataColumn("GlassSpaceWidth", typeof(int)));
            WPDoorInfoTable.Columns.Add(new DataColumn("FittingItemNCodeID", typeof(long)));
            WPDoorInfoTable.Columns.Add(new DataColumn("WindowParmInfo", typeof(string)));
            WPDoorInfoTable.Columns.Add(new DataColumn("MaterialClassTypeInfo", typeof(string)));
            // ItemNCode and ItemNCodeName are declared but the copy loop below never sets them, so
            // they stay DBNull in every door row.
            DataTable DoorTable = new DataTable("WPDoor");
            DoorTable.Columns.Add(new DataColumn("WPDoorName", typeof(string)));
            DoorTable.Columns.Add(new DataColumn("ItemNCodeID", typeof(long)));
            DoorTable.Columns.Add(new DataColumn("ItemNCode", typeof(string)));
            DoorTable.Columns.Add(new DataColumn("ItemNCodeName", typeof(string)));
            DoorTable.Columns.Add(new DataColumn("PushDoorType", typeof(int)));
            DoorTable.Columns.Add(new DataColumn("DoorStructSeriesID", typeof(long)));
            DoorTable.Columns.Add(new DataColumn("ComboBindDoorName", typeof(string)));
            DoorTable.Columns.Add(new DataColumn("FactorySeriesMaterialID", typeof(long)));
            DoorTable.Columns.Add(new DataColumn("GaugeW", typeof(decimal)));
            DoorTable.Columns.Add(new DataColumn("GaugeH", typeof(decimal)));
            /* 门扇表 */
            DataTable FittingDistrictTable = new DataTable("WPDistrict");
            FittingDistrictTable.Columns.Add(new DataColumn("WPDoorName", typeof(string)));
            FittingDistrictTable.Columns.Add(new DataColumn("WPDistrictName", typeof(string)));
            FittingDistrictTable.Columns.Add(new DataColumn("DistrictLength", typeof(decimal)));
            FittingDistrictTable.Columns.Add(new DataColumn("DistrictWidth", typeof(decimal)));
            FittingDistrictTable.Columns.Add(new DataColumn("DistrictArea", typeof(decimal)));
            FittingDistrictTable.Columns.Add(new DataColumn("DoorComputePriceQty", typeof(decimal)));
            FittingDistrictTable.Columns.Add(new DataColumn("DoorComputePrice", typeof(decimal)));
            FittingDistrictTable.Columns.Add(new DataColumn("DoorComputeAmount", typeof(decimal)));
            FittingDistrictTable.Columns.Add(new DataColumn("IsContainScreenWindow", typeof(bool)));
            FittingDistrictTable.Columns.Add(new DataColumn("CellConvertType", typeof(int)));
            FittingDistrictTable.Columns.Add(new DataColumn("IsContainAgainstLine", typeof(bool)));
            FittingDistrictTable.Columns.Add(new DataColumn("GlassInstallType", typeof(int)));
            FittingDistrictTable.Columns.Add(new DataColumn("IsContainLayer", typeof(bool)));
            FittingDistrictTable.Columns.Add(new DataColumn("WPUnitType", typeof(long)));
            FittingDistrictTable.Columns.Add(new DataColumn("FittingBOMDoorHeaderID", typeof(long)));
            FittingDistrictTable.Columns.Add(new DataColumn("WPInnerGlassNCodeID", typeof(long)));
            FittingDistrictTable.Columns.Add(new DataColumn("WPOuterGlassNCodeID", typeof(long)));
            FittingDistrictTable.Columns.Add(new DataColumn("WPDoubleGlassNCodeID", typeof(long)));
            FittingDistrictTable.Columns.Add(new DataColumn("ChildWPDoorName", typeof(string)));
            FittingDistrictTable.Columns.Add(new DataColumn("FittingPackageProjectID", typeof(long)));
            FittingDistrictTable.Columns.Add(new DataColumn("FittingPutModeID", typeof(long)));
            FittingDistrictTable.Columns.Add(new DataColumn("FittingPutModePictureID", typeof(long)));
            FittingDistrictTable.Columns.Add(new DataColumn("FittingPackageProjectIsChanged", typeof(bool)));
            FittingDistrictTable.Columns.Add(new DataColumn("GlassDescription", typeof(string)));
            FittingDistrictTable.Columns.Add(new DataColumn("GlassSpaceWidth", typeof(int)));
            FittingDistrictTable.Columns.Add(new DataColumn("IsWPDoubleGlass", typeof(bool)));
            FittingDistrictTable.Columns.Add(new DataColumn("FittingItemNCodeID", typeof(long)));
            FittingDistrictTable.Columns.Add(new DataColumn("ActivityGlassCount", typeof(int)));
            FittingDistrictTable.Columns.Add(new DataColumn("ActivityGauzeCount", typeof(int)));
            // GetDrawWmfImage and GetDrawWmfLockImage are called unqualified, so they are members
            // of this page. The vertical-view image comes from WPWindowDesign. All three results
            // are plain strings stored in string columns.
            string WindowPic = GetDrawWmfImage();
            string WindowLockPic = GetDrawWmfLockImage();//获取锁位图
            string WindowVerticalViewPic = WPWindowDesign.GetDrawWmfVerticalViewImage();//获取左右视图
            /*图形*/
            DataTable WPDoorImageTable = new DataTable("GlassImage");
            WPDoorImageTable.Columns.Add("WindowPic", typeof(string));
            WPDoorImageTable.Columns.Add("WindowLockPic", typeof(string));
            WPDoorImageTable.Columns.Add("WindowVerticalViewPic", typeof(string));//左右侧视图
            DataRow WPHeaderInfoRow = WPDoorImageTable.NewRow();
            WPHeaderInfoRow["WindowPic"] = WindowPic;
            WPHeaderInfoRow["WindowLockPic"] = WindowLockPic;
            WPHeaderInfoRow["WindowVerticalViewPic"] = WindowVerticalViewPic;
            WPDoorImageTable.Rows.Add(WPHeaderInfoRow);
            // After AcceptChanges the row's RowState is Unchanged, so GetChanges on this table
            // returns null.
            WPDoorImageTable.AcceptChanges();
            // If no door table comes back, DoorTable stays empty but is still attached to the
            // header row. The Door cell is therefore never missing, only possibly without rows.
            DataTable DoorParmTable = WPWindowDesign.GetWindowDoorTable();
            if (DoorParmTable != null)
            {
                foreach (DataRow BOMHeaderRow in DoorParmTable.Rows)
                {
                    // Only the named columns are copied, by column name. The source table must
                    // contain each of them or the indexer throws ArgumentException, and each value
                    // is converted to the DoorTable column type.
                    DataRow DoorRow = DoorTable.NewRow();
                    DoorRow["WPDoorName"] = BOMHeaderRow["WPDoorName"];
                    DoorRow["ItemNCodeID"] = BOMHeaderRow["ItemNCodeID"];
                    DoorRow["PushDoorType"] = BOMHeaderRow["PushDoorType"];
                    DoorRow["DoorStructSeriesID"] = BOMHeaderRow["DoorStructSeriesID"];
                    DoorRow["ComboBindDoorName"] = BOMHeaderRow["ComboBindDoorName"];
                    DoorRow["FactorySeriesMaterialID"] = BOMHeaderRow["FactorySeriesMaterialID"];
                    DoorRow["GaugeW"] = BOMHeaderRow["GaugeW"];
                    DoorRow["GaugeH"] = BOMHeaderRow["GaugeH"];
                    DoorTable.Rows.Add(DoorRow);
                }
            }
            DoorTable.AcceptChanges();
            // This table is put into the outer row exactly as returned, without the row-by-row
            // copy used for doors and districts, so its schema is whatever WPWindowDesign gives.
            DataTable DistrictFittingItemTable = WPWindowDesign.GetDistrictFittingItemTable();//扇配件
            DataTable CloneWPDistrictTable = WPWindowDesign.GetWindowDistrictTable();
            // When the district table is null, FittingDistrictTable stays empty but is still
            // attached as the District cell.
            if (CloneWPDistrictTable != null)
            {
                DataRow DistrictRow;
                foreach (DataRow RowDistrict in CloneWPDistrictTable.Rows)
                {
                    DistrictRow = FittingDistrictTable.NewRow();
                    DistrictRow["WPDoorName"] = RowDistrict["WPDoorName"];
                    DistrictRow["WPDistrictName"] = RowDistrict["WPDistrictName"];
                    // Convert.ToDecimal throws InvalidCastException on DBNull.Value, so every
                    // source district row must carry GaugeH and GaugeW values.
                    decimal GaugeH = Convert.ToDecimal(RowDistrict["GaugeH"]);
                    decimal DistrictWidth = Convert.ToDecimal(RowDistrict["GaugeW"]);
                    DistrictRow["DistrictLength"] = GaugeH;
                    DistrictRow["DistrictWidth"] = DistrictWidth;
                    // Area is height times width divided by 1,000,000. For example, GaugeH 1500
                    // and GaugeW 800 give 1,200,000 / 1,000,000 = 1.2.
                    DistrictRow["DistrictArea"] = GaugeH * DistrictWidth / new decimal(1000000);
                    // The pricing quantity reuses the area just computed, so with the example
                    // above DoorComputePriceQty is also 1.2.
                    DistrictRow["DoorComputePriceQty"] = DistrictRow["DistrictArea"];
                    // Both computed price fields are set to zero whatever the source row holds.
                    DistrictRow["DoorComputePrice"] = 0;//不显示总价
                    DistrictRow["DoorComputeAmount"] = 0;//不显示数量
                    // The source column is named IsContainScreen and the target
                    // IsContainScreenWindow. Renaming either side breaks this mapping.
                    DistrictRow["IsContainScreenWindow"] = RowDistrict["IsContainScreen"];
                    DistrictRow["CellConvertType"] = RowDistrict["CellConvertType"];
                    DistrictRow["IsContainAgainstLine"] = RowDistrict["IsContainAgainstLine"];
                    DistrictRow["GlassInstallType"] = RowDistrict["GlassInstallType"];
                    DistrictRow["IsContainLayer"] = RowDistrict["IsContainLayer"];
                    DistrictRow["WPUnitType"] = RowDistrict["WPUnitType"];
                    DistrictRow["WPInnerGlassNCodeID"] = RowDistrict["WPInnerGlassNCodeID"];
                    DistrictRow["WPOuterGlassNCodeID"] = RowDistrict["WPOuterGlassNCodeID"];
                    DistrictRow["WPDoubleGlassNCodeID"] = RowDistrict["WPDoubleGlassNCodeID"];
                    // In Steel client mode FittingPackageProjectID is not copied and stays DBNull
                    // in every district row.
                    if (Settings.ClientSoftFlag != Settings.enClientSoftFlag.Steel)
                    {
                        DistrictRow["FittingPackageProjectID"] = RowDistrict["FittingPackageProjectID"];
                    }
                    DistrictRow["GlassDescription"] = RowDistrict["GlassDescription"];
                    DistrictRow["GlassSpaceWidth"] = RowDistrict["GlassSpaceWidth"];
                    DistrictRow["IsWPDoubleGlass"] = RowDistrict["IsWPDoubleGlass"];
                    DistrictRow["FittingItemNCodeID"] = RowDistrict["FittingItemNCodeID"];
                    DistrictRow["ActivityGlassCount"] = RowDistrict["ActivityGlassCount"];
                    DistrictRow["ActivityGauzeCount"] = RowDistrict["ActivityGauzeCount"];
                    // This replaces the WPDoorName value set at the top of the loop with
                    // "door-district". For example, door "M1" and district "S2" become "M1-S2".
                    DistrictRow["WPDoorName"] = RowDistrict["WPDoorName"].ToString() + "-"
                        + RowDistrict["WPDistrictName"].ToString();
                    FittingDistrictTable.Rows.Add(DistrictRow);
                }
            }
            // The district rows are added as new rows, and accepting here leaves them Unchanged
            // like the door and image rows.
            FittingDistrictTable.AcceptChanges();
            /* 取值 */
            DataRow TempDataRow = WPDoorInfoTable.NewRow();
            TempDataRow["InvoiceDetailWPDoorInfoID"] = InvoiceDetailWPDoorInfoID;
            TempDataRow["DoorStructSeriesID"] = WPWindowDesign.GetDoorStructSeriesID();
            TempDataRow["WindowHeaderName"] = WPWindowDesign.GetWindowHeaderName();
            TempDataRow["WindowSerialize"] = WPWindowDesign.GetWindowSerialize();
            TempDataRow["FixedCount"] = WPWindowDesign.GetFixedCount();
            TempDataRow["ActivityCount"] = WPWindowDesign.GetActivityCount();
            TempDataRow["WindowMoreInfo"] = WPWindowDesign.GetWindowMoreInfo();
            TempDataRow["IsWPDoubleColor"] = WPWindowDesign.IsAddDoubleColor();
            TempDataRow["WPInnerColorNCodeName"] = WPWindowDesign.GetWindowInnerColorCodeName();
            TempDataRow["WPOuterColorNCodeName"] = WPWindowDesign.GetWindowOuterColorCodeName();
            TempDataRow["WPColorNCodeName"] = WPWindowDesign.GetWindowColorName();
            TempDataRow["IsWPDoubleGlass"] = WPWindowDesign.IsAddWindowDoubleGlass();
            TempDataRow["WPInnerGlassNCodeID"] = WPWindowDesign.GetWindowInnerGlassNCodeID();
            TempDataRow["WPOuterGlassNCodeID"] = WPWindowDesign.GetWindowOuterGlassNCodeID();
            TempDataRow["WPGlassNCodeID"] = WPWindowDesign.GetWindowGlassNCodeID();
            TempDataRow["GlassInstallType"] = WPWindowDesign.GetGlassInstallType();
            TempDataRow["IsWPSplit"] = IsWPSplit;
            TempDataRow["GlassDescription"] = WPWindowDesign.GetWindowGlassDescription();//获取配件玻璃特殊信息
            // The child tables are stored by reference. Any later change to DoorTable,
            // FittingDistrictTable or the other nested tables shows through the returned row's
            // cells.
            TempDataRow["Door"] = DoorTable;
            TempDataRow["District"] = FittingDistrictTable;//获取每个扇对象集合
            TempDataRow["DistrictFittingItem"] = DistrictFittingItemTable;
            TempDataRow["WPGlassNCodeName"] = WPWindowDesign.GetWindowGlassName();
            TempDataRow["GlassSpaceWidth"] = WPWindowDesign.GetGlassSpaceWidth();
            TempDataRow["GlassImage"] = WPDoorImageTable;
            TempDataRow["FittingItemNCodeID"] = WPWindowDesign.GetFittingItemNCodeID();
            TempDataRow["WindowParmInfo"] = WPWindowDesign.GetWindowParmInfo();
            TempDataRow["MaterialClassTypeInfo"] = WPWindowDesign.GetMaterialClassTypeInfo();
            // Only one header row is ever added, so callers can read WPDoorInfoTable.Rows[0]
            // directly.
            WPDoorInfoTable.Rows.Add(TempDataRow);
            WPDoorInfoTable.AcceptChanges();
            return WPDoorInfoTable;
        }

    }
}
