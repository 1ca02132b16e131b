/*
 * Takes the door and window design held by the wpDoorDesign control and turns it into a one-row
 * DataTable for the sales order page. DTWPDoorInfo first calls UpdateWPDoorInfo on the control. It
 * then builds the schemas for a main table and for door, district and image tables, and copies the
 * control's door and district rows into them, deriving each district's area on the way. Finally it
 * stores those tables, plus the control's own fitting-item table, inside DataTable-typed cells of
 * the single main row. Every table built here has AcceptChanges called on it before the main table
 * is returned.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using ZalveZa.UIBase;

using ZalveZa.AppConfig;
using ZalveZa.WP;
using ZalveZa.PageCommon;
using TPublic;
using ZalveZa.UIShop.ShopFacede;
using ZalveZa.CM;
using ZalveZa.PageCommon.Pub;

namespace ZalveZa.CM
{
    //(单据层)BLL业务逻辑分为大单据BLL ,单据结构层Define
    public partial class CMSaleOrder_b : ZalveZa.UIBase.UIPageBase
    {

        #region WP窗型信息Dataset
        /// <summary>
        /// WP窗型信息Dataset
        /// </summary>
        /// <returns></returns>
        public DataTable DTWPDoorInfo()
        {
            // This runs before any other read of wpDoorDesign in this method, so every value and
            // table copied below is read after it returns; a read moved above this call would
            // happen before it.
            this.wpDoorDesign.UpdateWPDoorInfo();

            // This table receives exactly one row, built at the end of the method. ComboSizeType,
            // the four Combo sizes, ItemNCodeID through CommonQty, Description, the three BOM and
            // parameter-group IDs, BOMParmCode and BOMDoorParmValue are never assigned here, so in
            // the returned row they hold DBNull.
            DataTable dtWPDoorInfo = new DataTable("WPDoorInfo"); //WP窗型主体表 
            dtWPDoorInfo.Columns.Add(new DataColumn("InvoiceDetailWPDoorInfoID", typeof(long)));
            dtWPDoorInfo.Columns.Add(new DataColumn("DoorStructSeriesID", typeof(long)));
            dtWPDoorInfo.Columns.Add(new DataColumn("WindowHeaderName", typeof(string)));
            // The byte array is taken as-is from wpDoorDesign.WindowSerialize and stored in the
            // cell without conversion.
            dtWPDoorInfo.Columns.Add(new DataColumn("WindowSerialize", typeof(byte[])));
            dtWPDoorInfo.Columns.Add(new DataColumn("FixedCount", typeof(int)));
            dtWPDoorInfo.Columns.Add(new DataColumn("ActivityCount", typeof(int)));
            dtWPDoorInfo.Columns.Add(new DataColumn("WindowMoreInfo", typeof(string)));
            dtWPDoorInfo.Columns.Add(new DataColumn("IsWPDoubleColor", typeof(bool)));
            dtWPDoorInfo.Columns.Add(new DataColumn("WPInnerColorNCodeName", typeof(string)));
            dtWPDoorInfo.Columns.Add(new DataColumn("WPOuterColorNCodeName", typeof(string)));
            dtWPDoorInfo.Columns.Add(new DataColumn("WPColorNCodeName", typeof(string)));
            dtWPDoorInfo.Columns.Add(new DataColumn("IsWPDoubleGlass", typeof(bool)));
            dtWPDoorInfo.Columns.Add(new DataColumn("WPInnerGlassNCodeID", typeof(long)));
            dtWPDoorInfo.Columns.Add(new DataColumn("WPOuterGlassNCodeID", typeof(long)));
            dtWPDoorInfo.Columns.Add(new DataColumn("WPGlassNCodeID", typeof(long)));
            dtWPDoorInfo.Columns.Add(new DataColumn("GlassInstallType", typeof(int)));
            dtWPDoorInfo.Columns.Add(new DataColumn("ComboSizeType", typeof(byte)));
            dtWPDoorInfo.Columns.Add(new DataColumn("ComboOuterWidth", typeof(decimal)));
            dtWPDoorInfo.Columns.Add(new DataColumn("ComboOuterHeight", typeof(decimal)));
            dtWPDoorInfo.Columns.Add(new DataColumn("ComboInnerWidth", typeof(decimal)));
            dtWPDoorInfo.Columns.Add(new DataColumn("ComboInnerHeight", typeof(decimal)));
            dtWPDoorInfo.Columns.Add(new DataColumn("ItemNCodeID", typeof(long)));
            dtWPDoorInfo.Columns.Add(new DataColumn("UOMID", typeof(int)));
            dtWPDoorInfo.Columns.Add(new DataColumn("SndUOMID", typeof(int)));
            dtWPDoorInfo.Columns.Add(new DataColumn("SndUOMRate", typeof(decimal)));
            dtWPDoorInfo.Columns.Add(new DataColumn("InvoiceQty", typeof(decimal)));
            dtWPDoorInfo.Columns.Add(new DataColumn("SndInvoiceQty", typeof(decimal)));
            dtWPDoorInfo.Columns.Add(new DataColumn("ItemAttrib1", typeof(decimal)));
            dtWPDoorInfo.Columns.Add(new DataColumn("ItemAttrib2", typeof(decimal)));
            dtWPDoorInfo.Columns.Add(new DataColumn("ItemAttrib3", typeof(decimal)));
            dtWPDoorInfo.Columns.Add(new DataColumn("ItemAttrib4", typeof(string)));
            dtWPDoorInfo.Columns.Add(new DataColumn("ItemAttrib5", typeof(string)));
            dtWPDoorInfo.Columns.Add(new DataColumn("ItemAttrib6", typeof(string)));
            dtWPDoorInfo.Columns.Add(new DataColumn("IsLockRate", typeof(bool)));
            dtWPDoorInfo.Columns.Add(new DataColumn("SalesUOMID", typeof(int)));
            dtWPDoorInfo.Columns.Add(new DataColumn("CommonQty", typeof(decimal)));
            dtWPDoorInfo.Columns.Add(new DataColumn("Description", typeof(string)));
            dtWPDoorInfo.Columns.Add(new DataColumn("BOMHeaderID", typeof(long)));
            dtWPDoorInfo.Columns.Add(new DataColumn("BOMDoorHeaderID", typeof(long)));
            dtWPDoorInfo.Columns.Add(new DataColumn("DoorParmGroupHeaderID", typeof(long)));
            dtWPDoorInfo.Columns.Add(new DataColumn("IsWPSplit", typeof(bool)));
            dtWPDoorInfo.Columns.Add(new DataColumn("GlassDescription", typeof(string)));
            dtWPDoorInfo.Columns.Add(new DataColumn("BOMParmCode", typeof(string)));
            dtWPDoorInfo.Columns.Add(new DataColumn("BOMDoorParmValue", typeof(string)));
            // These four columns hold whole DataTable objects rather than keys, so the child data
            // travels inside the main row by reference. A reader gets it back by casting the cell
            // value to DataTable.
            dtWPDoorInfo.Columns.Add(new DataColumn("Door", typeof(DataTable)));
            dtWPDoorInfo.Columns.Add(new DataColumn("District", typeof(DataTable)));
            dtWPDoorInfo.Columns.Add(new DataColumn("DistrictFittingItem", typeof(DataTable)));
            dtWPDoorInfo.Columns.Add(new DataColumn("GlassImage", typeof(DataTable)));
            dtWPDoorInfo.Columns.Add(new DataColumn("WPGlassNCodeName", typeof(string)));
            dtWPDoorInfo.Columns.Add(new DataColumn("GlassSpaceWidth", typeof(int)));
            dtWPDoorInfo.Columns.Add(new DataColumn("FittingItemNCodeID", typeof(long)));
            dtWPDoorInfo.Columns.Add(new DataColumn("WindowParmInfo", typeof(string)));
            dtWPDoorInfo.Columns.Add(new DataColumn("MaterialClassTypeInfo", typeof(string)));

            //WP窗型表
            DataTable dtWPDoor = new DataTable("WPDoor");
            // The copy loop below never sets ItemNCode or ItemNCodeName, so both stay DBNull in
            // every door row.
            dtWPDoor.Columns.Add(new DataColumn("WPDoorName", typeof(string)));
            dtWPDoor.Columns.Add(new DataColumn("ItemNCodeID", typeof(long)));
            dtWPDoor.Columns.Add(new DataColumn("ItemNCode", typeof(string)));
            dtWPDoor.Columns.Add(new DataColumn("ItemNCodeName", typeof(string)));
            dtWPDoor.Columns.Add(new DataColumn("PushDoorType", typeof(int)));
            dtWPDoor.Columns.Add(new DataColumn("DoorStructSeriesID", typeof(long)));
            dtWPDoor.Columns.Add(new DataColumn("ComboBindDoorName", typeof(string)));  //门与组合关系
            dtWPDoor.Columns.Add(new DataColumn("FactorySeriesMaterialID", typeof(long)));
            dtWPDoor.Columns.Add(new DataColumn("GaugeW", typeof(decimal)));
            dtWPDoor.Columns.Add(new DataColumn("GaugeH", typeof(decimal)));

            //WP分区表
            DataTable dtWPDistrict = new DataTable("WPDistrict");
            // DistrictLength, DistrictWidth, DistrictArea and the three DoorCompute columns are
            // derived in the loop below rather than copied. FittingBOMDoorHeaderID,
            // ChildWPDoorName, FittingPutModeID, FittingPutModePictureID and
            // FittingPackageProjectIsChanged are never set here and stay DBNull.
            dtWPDistrict.Columns.Add(new DataColumn("WPDoorName", typeof(string)));
            dtWPDistrict.Columns.Add(new DataColumn("WPDistrictName", typeof(string)));
            dtWPDistrict.Columns.Add(new DataColumn("DistrictLength", typeof(decimal)));
            dtWPDistrict.Columns.Add(new DataColumn("DistrictWidth", typeof(decimal)));
            dtWPDistrict.Columns.Add(new DataColumn("DistrictArea", typeof(decimal)));
            dtWPDistrict.Columns.Add(new DataColumn("DoorComputePriceQty", typeof(decimal)));
            dtWPDistrict.Columns.Add(new DataColumn("DoorComputePrice", typeof(decimal)));
            dtWPDistrict.Columns.Add(new DataColumn("DoorComputeAmount", typeof(decimal)));
            dtWPDistrict.Columns.Add(new DataColumn("IsContainScreenWindow", typeof(bool)));
            dtWPDistrict.Columns.Add(new DataColumn("CellConvertType", typeof(int)));
            dtWPDistrict.Columns.Add(new DataColumn("IsContainAgainstLine", typeof(bool)));
            dtWPDistrict.Columns.Add(new DataColumn("GlassInstallType", typeof(int)));
            dtWPDistrict.Columns.Add(new DataColumn("IsContainLayer", typeof(bool)));
            dtWPDistrict.Columns.Add(new DataColumn("WPUnitType", typeof(long)));
            dtWPDistrict.Columns.Add(new DataColumn("FittingBOMDoorHeaderID", typeof(long)));
            dtWPDistrict.Columns.Add(new DataColumn("WPInnerGlassNCodeID", typeof(long)));
            dtWPDistrict.Columns.Add(new DataColumn("WPOuterGlassNCodeID", typeof(long)));
            dtWPDistrict.Columns.Add(new DataColumn("WPDoubleGlassNCodeID", typeof(long)));
            dtWPDistrict.Columns.Add(new DataColumn("ChildWPDoorName", typeof(string)));
            dtWPDistrict.Columns.Add(new DataColumn("FittingPackageProjectID", typeof(long)));
            dtWPDistrict.Columns.Add(new DataColumn("FittingPutModeID", typeof(long)));
            dtWPDistrict.Columns.Add(new DataColumn("FittingPutModePictureID", typeof(long)));
            dtWPDistrict.Columns.Add(new DataColumn("FittingPackageProjectIsChanged", typeof(bool)));
            dtWPDistrict.Columns.Add(new DataColumn("GlassDescription", typeof(string)));
            dtWPDistrict.Columns.Add(new DataColumn("GlassSpaceWidth", typeof(int)));
            dtWPDistrict.Columns.Add(new DataColumn("IsWPDoubleGlass", typeof(bool)));
            dtWPDistrict.Columns.Add(new DataColumn("FittingItemNCodeID", typeof(long)));
            dtWPDistrict.Columns.Add(new DataColumn("ActivityGlassCount", typeof(int)));
            dtWPDistrict.Columns.Add(new DataColumn("ActivityGauzeCount", typeof(int)));

            //窗型图片
            string windowPic = GetDrawWmfImage();
            string windowLockPic = GetDrawWmfLockImage();
            // The explicit cast passes a null through but throws InvalidCastException if
            // WindowVerticalViewPic holds an object that is not a string.
            string windowVerticalViewPic = (string)this.wpDoorDesign.WindowVerticalViewPic;

            // The image table always gets exactly one row, holding the two drawn pictures and the
            // vertical-view picture.
            DataTable dtGlassImage = new DataTable("GlassImage");
            dtGlassImage.Columns.Add("WindowPic", typeof(string));
            dtGlassImage.Columns.Add("WindowLockPic", typeof(string));
            dtGlassImage.Columns.Add("WindowVerticalViewPic", typeof(string));
            DataRow drGlassImage = dtGlassImage.NewRow();
            drGlassImage["WindowPic"] = windowPic;
            drGlassImage["WindowLockPic"] = windowLockPic;
            drGlassImage["WindowVerticalViewPic"] = windowVerticalViewPic;
            dtGlassImage.Rows.Add(drGlassImage);
            // After AcceptChanges the added row's RowState is Unchanged rather than Added, so
            // GetChanges or an adapter update would not treat it as an insert.
            dtGlassImage.AcceptChanges();

            //门
            DataTable dtSrcWPDoor = (DataTable)this.wpDoorDesign.DtWPDoor;
            if (dtSrcWPDoor != null)
            {
                // Each source row must contain every column named below; a missing column makes
                // the indexer throw ArgumentException. Values, including DBNull, are copied as
                // objects with no conversion.
                foreach (DataRow drSrcWPDoor in dtSrcWPDoor.Rows)
                {
                    DataRow drWPDoor = dtWPDoor.NewRow();
                    drWPDoor["WPDoorName"] = drSrcWPDoor["WPDoorName"];
                    drWPDoor["ItemNCodeID"] = drSrcWPDoor["ItemNCodeID"];
                    drWPDoor["PushDoorType"] = drSrcWPDoor["PushDoorType"];
                    drWPDoor["DoorStructSeriesID"] = drSrcWPDoor["DoorStructSeriesID"];
                    drWPDoor["ComboBindDoorName"] = drSrcWPDoor["ComboBindDoorName"];//门与组合关系
                    drWPDoor["FactorySeriesMaterialID"] = drSrcWPDoor["FactorySeriesMaterialID"];
                    drWPDoor["GaugeW"] = drSrcWPDoor["GaugeW"];
                    drWPDoor["GaugeH"] = drSrcWPDoor["GaugeH"];
                    dtWPDoor.Rows.Add(drWPDoor);
                }
            }
            // The door rows are accepted for the same reason as the image row.
            dtWPDoor.AcceptChanges();

            // This table is not copied: the control's own instance goes into the main row, so both
            // references point to one object. No null check is made, so the cell is simply
            // assigned whatever the property returns.
            DataTable dtDistrictFittingItem = (DataTable)this.wpDoorDesign.DtDistrictFittingItem;

            //分区
            DataTable dtSrcWPDistrict = (DataTable)this.wpDoorDesign.DtWPDistrict;
            // If the control's DtWPDistrict is null, the district table stays empty but is still
            // attached.
            if (dtSrcWPDistrict != null)
            {
                foreach (DataRow drSrcDistrict in dtSrcWPDistrict.Rows)
                {
                    DataRow drDistrict = dtWPDistrict.NewRow();
                    drDistrict["WPDoorName"] = drSrcDistrict["WPDoorName"];
                    drDistrict["WPDistrictName"] = drSrcDistrict["WPDistrictName"];

                    // Length is read from GaugeH and width from GaugeW. Convert.ToDecimal gives 0
                    // for null but throws InvalidCastException for DBNull, and throws for text
                    // that is not a number.
                    decimal districtLength = Convert.ToDecimal(drSrcDistrict["GaugeH"]);
                    decimal districtWidth = Convert.ToDecimal(drSrcDistrict["GaugeW"]);
                    drDistrict["DistrictLength"] = districtLength;
                    drDistrict["DistrictWidth"] = districtWidth;
                    // Area is length times width divided by 1,000,000. For example, GaugeH 1500
                    // and GaugeW 1200 give 1,800,000 / 1,000,000 = 1.8.
                    drDistrict["DistrictArea"] = districtLength * districtWidth / 1000000m;
                    // The pricing quantity starts out equal to the area. Price and amount are set
                    // to 0 because this method does not compute them.
                    drDistrict["DoorComputePriceQty"] = drDistrict["DistrictArea"];
                    drDistrict["DoorComputePrice"] = 0;
                    drDistrict["DoorComputeAmount"] = 0;
                    // The source column is named IsContainScreen, while the target column is
                    // IsContainScreenWindow.
                    drDistrict["IsContainScreenWindow"] = drSrcDistrict["IsContainScreen"];
                    drDistrict["CellConvertType"] = drSrcDistrict["CellConvertType"];
                    drDistrict["IsContainAgainstLine"] = drSrcDistrict["IsContainAgainstLine"];
                    drDistrict["GlassInstallType"] = drSrcDistrict["GlassInstallType"];
                    drDistrict["IsContainLayer"] = drSrcDistrict["IsContainLayer"];
                    drDistrict["WPUnitType"] = drSrcDistrict["WPUnitType"];
                    drDistrict["WPInnerGlassNCodeID"] = drSrcDistrict["WPInnerGlassNCodeID"];
                    drDistrict["WPOuterGlassNCodeID"] = drSrcDistrict["WPOuterGlassNCodeID"];
                    drDistrict["WPDoubleGlassNCodeID"] = drSrcDistrict["WPDoubleGlassNCodeID"];
                    // When the client flag is Shop, FittingPackageProjectID is not copied and
                    // stays DBNull in every district row. Any other flag copies it.
                    if (Settings.ClientSoftFlag != Settings.enClientSoftFlag.Shop)
                    {
                        drDistrict["FittingPackageProjectID"] = drSrcDistrict["FittingPackageProjectID"];
                    }
                    drDistrict["GlassDescription"] = drSrcDistrict["GlassDescription"];
                    drDistrict["GlassSpaceWidth"] = drSrcDistrict["GlassSpaceWidth"];
                    drDistrict["IsWPDoubleGlass"] = drSrcDistrict["IsWPDoubleGlass"];
                    drDistrict["FittingItemNCodeID"] = drSrcDistrict["FittingItemNCodeID"];
                    drDistrict["ActivityGlassCount"] = drSrcDistrict["ActivityGlassCount"];
                    drDistrict["ActivityGauzeCount"] = drSrcDistrict["ActivityGauzeCount"];
                    dtWPDistrict.Rows.Add(drDistrict);
                }
            }
            // The district rows are accepted after the loop, so each one ends Unchanged whether or
            // not the source table was null.
            dtWPDistrict.AcceptChanges();

            //WP窗型主体行
            DataRow drWPDoorInfo = dtWPDoorInfo.NewRow();
            // InvoiceDetailWPDoorInfoID and, further down, IsWPSplit come from members of this
            // page class rather than from wpDoorDesign.
            drWPDoorInfo["InvoiceDetailWPDoorInfoID"] = InvoiceDetailWPDoorInfoID;
            drWPDoorInfo["DoorStructSeriesID"] = this.wpDoorDesign.DoorStructSeriesID;
            drWPDoorInfo["WindowHeaderName"] = this.wpDoorDesign.WindowHeaderName;
            drWPDoorInfo["WindowSerialize"] = this.wpDoorDesign.WindowSerialize;
            // FixedCount and ActivityCount go into int columns, so the control's values must
            // convert to Int32 or the assignment throws.
            drWPDoorInfo["FixedCount"] = this.wpDoorDesign.FixedCount;
            drWPDoorInfo["ActivityCount"] = this.wpDoorDesign.ActivityCount;
            drWPDoorInfo["WindowMoreInfo"] = this.wpDoorDesign.WindowMoreInfo;
            drWPDoorInfo["IsWPDoubleColor"] = this.wpDoorDesign.IsWPDoubleColor;
            drWPDoorInfo["WPInnerColorNCodeName"] = this.wpDoorDesign.WPInnerColorNCodeName;
            drWPDoorInfo["WPOuterColorNCodeName"] = this.wpDoorDesign.WPOuterColorNCodeName;
            drWPDoorInfo["WPColorNCodeName"] = this.wpDoorDesign.WPColorNCodeName;
            drWPDoorInfo["IsWPDoubleGlass"] = this.wpDoorDesign.IsWPDoubleGlass;
            drWPDoorInfo["WPInnerGlassNCodeID"] = this.wpDoorDesign.WPInnerGlassNCodeID;
            drWPDoorInfo["WPOuterGlassNCodeID"] = this.wpDoorDesign.WPOuterGlassNCodeID;
            drWPDoorInfo["WPGlassNCodeID"] = this.wpDoorDesign.WPGlassNCodeID;
            drWPDoorInfo["GlassInstallType"] = this.wpDoorDesign.GlassInstallType;
            drWPDoorInfo["IsWPSplit"] = IsWPSplit;
            drWPDoorInfo["GlassDescription"] = this.wpDoorDesign.GlassDescription;
            // The same dtWPDoor, dtWPDistrict and dtGlassImage objects built above are stored
            // here, so a later change made through the returned row is also a change to these
            // tables.
            drWPDoorInfo["Door"] = dtWPDoor;
            drWPDoorInfo["District"] = dtWPDistrict;
            drWPDoorInfo["DistrictFittingItem"] = dtDistrictFittingItem;
            drWPDoorInfo["WPGlassNCodeName"] = this.wpDoorDesign.WPGlassNCodeName;
            drWPDoorInfo["GlassSpaceWidth"] = this.wpDoorDesign.GlassSpaceWidth;
            drWPDoorInfo["GlassImage"] = dtGlassImage;
            drWPDoorInfo["FittingItemNCodeID"] = this.wpDoorDesign.FittingItemNCodeID;
            drWPDoorInfo["WindowParmInfo"] = this.wpDoorDesign.WindowParmInfo;
            drWPDoorInfo["MaterialClassTypeInfo"] = this.wpDoorDesign.MaterialClassTypeInfo;
            dtWPDoorInfo.Rows.Add(drWPDoorInfo);
            // The main row is accepted, so the caller receives one Unchanged row whose nested
            // tables also hold only Unchanged rows, apart from the control's fitting-item table,
            // which this method does not touch.
            dtWPDoorInfo.AcceptChanges();

            // The caller gets a table with exactly one row, whether or not the control's door and
            // district tables were null.
            return dtWPDoorInfo;
        }
        #endregion //WP窗型信息Dataset
	}
}
