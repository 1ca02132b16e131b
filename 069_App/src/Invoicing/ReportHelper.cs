/*
 * Builds the report data for an invoice report request and offers helpers that look up images and
 * accessory content through the data service. PrepareReportData takes the requested rows that
 * carry a detail ID, or all rows once the user confirms. It fills each row's image, preferring a
 * detail-level image over an item-level one. It then queries the district records of those details
 * and writes fixed, activity and total areas onto each row. Finally it registers the table as the
 * report's first data source. The other helpers each run one filtered service query, or encode an
 * image as GIF bytes.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using App.TableMapping;
using CYSAREX.Data.Contants;
using ZalveZa.BaseType;
using ZalveZa.Data;
using ZalveZa.Helper;
using ZalveZa.ReportExt;
using ZalveZa.SM_Rpt;

namespace Invoicing
{
    internal class ReportHelper
    {
        /// <summary>
        /// The argument must be a RequestReportArgs whose DataSource is a DataSet, since every
        /// access casts it. Handled is set before any work, so it stays set even when the method
        /// aborts.
        /// </summary>
        public static void PrepareReportData(object e)
        {
            string detailID = "";
            string itemNcodeIDs = "";

            ((RequestReportArgs)(e)).Handled = true;
            Helper.BuildParametersByReportArgs((RequestReportArgs)(e));

            DataTable dtSource = ((DataSet)(((RequestReportArgs)(e)).DataSource)).Tables[0];
            DataTable dtDetail = null, dtInDetail = null, dtItemDetail = null;
            DataView dv;

            // ToTable copies the filtered rows into a new table, so added columns and edits leave
            // dtSource alone. In the fallback below, dtDetail is dtSource itself and the source
            // table is changed.
            dtDetail = new DataView(dtSource) { RowFilter = "InvoiceDetailID is not null" }.ToTable();

            if (dtDetail.Rows.Count == 0)
            {
                // The default button is the second one. Answering No aborts preparation by
                // throwing an exception with an empty message.
                if (DialogResult.No == WinFunction.ShowConfirmMessage("没有选中要预览的数据源，将会显示全部数据，速度会比较慢。是否继续？", MessageBoxDefaultButton.Button2))
                {
                    throw new Exception("");
                }
                dtDetail = dtSource;
            }

            // Each column is added only when absent, so the report always sees it. Values stay
            // DBNull for rows that get no image or area.
            if (!(dtDetail.Columns.Contains("InvoiceDetailImage")))
            {
                dtDetail.Columns.Add("InvoiceDetailImage", typeof(byte[]));
            }
            if (!(dtDetail.Columns.Contains("WPTotalActivityArea")))
            {
                dtDetail.Columns.Add("WPTotalActivityArea", typeof(decimal));
            }
            if (!(dtDetail.Columns.Contains("WPTotalFixArea")))
            {
                dtDetail.Columns.Add("WPTotalFixArea", typeof(decimal));
            }
            if (!(dtDetail.Columns.Contains("WPTotalArea")))
            {
                dtDetail.Columns.Add("WPTotalArea", typeof(decimal));
            }

            // Only IDs that parse as long go into detailID. For example "12", "x", "15" gives
            // "12,15". Every row's item code is appended to itemNcodeIDs whether empty or not.
            foreach (DataRow dr in dtDetail.Rows)
            {
                string dtID = dr["InvoiceDetailID"].ToString().TrimEnd();
                string dtNcodeId = dr["ItemNCodeID"].ToString().TrimEnd();
                long parsedID;
                if (long.TryParse(dtID, out parsedID))
                {
                    if (detailID != "") detailID += ",";
                    detailID += dtID;
                }
                if (itemNcodeIDs != "") itemNcodeIDs += ",";
                itemNcodeIDs += dtNcodeId;
            }
            // Two batch lookups replace per-row queries: detail-level images by detail ID with
            // type "2", and item-level images by item code with type "1".
            dtInDetail = TSCommonData.GetDetailImg(detailID, "", "", "2");
            dtItemDetail = TSCommonData.GetDetailImg("", itemNcodeIDs, "", "1");

            foreach (DataRow dr in dtDetail.Rows)
            {
                string dtID = dr["InvoiceDetailID"].ToString().TrimEnd();
                string dtNcodeId = dr["ItemNCodeID"].ToString().TrimEnd();
                dr["DetailDescription"] = dr["DetailDescription"].ToString().Trim();
                DataRow[] dr2;
                // The detail-level image is tried first, and the item-code image only when that
                // finds nothing. The first match wins, and a row with neither is skipped and keeps
                // DBNull.
                dr2 = dtID == "" ? new DataRow[0] : dtInDetail.Select("AccessoryBillID=" + dtID + " and AccessoryFileName='2'");
                if (dr2.Length == 0)
                {
                    dr2 = dtNcodeId == "" ? new DataRow[0] : dtItemDetail.Select("AccessoryBillID=" + dtNcodeId + " and AccessoryFileName='1'");

                    if (dr2.Length == 0) continue;
                }
                dr["InvoiceDetailImage"] = dr2[0]["ImageByte"];
            }

            // Reads district rows for every door whose detail is in the detailID list. The item
            // base table is joined three times for the inner, outer and double glass codes and
            // once more for the fitting item.
            string sql = string.Format(
@"select d.InvoiceDetailWPDistrictID, d.InvoiceDetailWPDoorID, d.WPDistrictName, d.InvoiceDetailID,
    d.DistrictLength, d.DistrictWidth, d.DistrictArea, d.DoorComputePriceQty, d.DoorComputePrice,
    d.DoorComputeAmount, d.IsContainScreenWindow, d.CellConvertType, d.IsContainAgainstLine,
    d.GlassInstallType, d.IsContainLayer, d.WPUnitType, d.FittingBOMDoorHeaderID, do.WPDoorName,
    d.WPInnerGlassNCodeID, bdi.NCode as WPInnerGlassNCode, bdi.NCodeName as WPInnerGlassNCodeName,
    d.WPOuterGlassNCodeID, bdo.NCode as WPOuterGlassNCode, bdo.NCodeName as WPOuterGlassNCodeName,
    d.WPDoubleGlassNCodeID, bdd.NCode as WPDoubleGlassNCode, bdd.NCodeName as WPDoubleGlassNCodeName,
    d.FittingPackageProjectID, d.FittingPutModeID, d.FittingPutModePictureID ,d.GlassDescription,
    d.FittingPackageProjectIsChanged,d.GlassSpaceWidth, d.IsWPDoubleGlass,d.FittingItemNCodeID,
    ni.NCode as FittingItemNCode, ni.NCodeName as FittingItemNCodeName,isnull(d.ActivityGlassCount,0) as ActivityGlassCount,
    isnull(d.ActivityGauzeCount,0) as ActivityGauzeCount, ni.StuffStyle as FittingStuffStyle
from dbo.SMInvoiceDetailWPDistrict d
left join dbo.SMInvoiceDetailWPDoor do on
    d.InvoiceDetailWPDoorID = do.InvoiceDetailWPDoorID
left join MMItemBase bdi on
	d.WPInnerGlassNCodeID = bdi.NCodeItemID
left join MMItemBase bdo on
	d.WPOuterGlassNCodeID = bdo.NCodeItemID
left join MMItemBase bdd on
	d.WPDoubleGlassNCodeID = bdd.NCodeItemID
left outer join MMItemBase ni on
    ni.NCodeItemID = d.FittingItemNCodeID
where
do.InvoiceDetailID in ({0})", detailID);

            int recordCount = default(int);
            enDataProxyError eProxyError = default(enDataProxyError);
            string errorInfo = default(string);
            int returnValue = default(int);
            // A null view skips the area step entirely, leaving the area columns DBNull.
            dv = WSSynCaller.DirectQuery(sql, null, ref recordCount, ref eProxyError, ref errorInfo, ref returnValue);

            if (dv != null)
            {
                #region 计算区档面积
                foreach (DataRow dr in dtDetail.Rows)
                {
                    string minRemark = dr["InvoiceDetailID"].ToString().Trim();
                    // An empty detail ID can only occur in the all-rows fallback, and such rows
                    // get no areas.
                    if (minRemark == "") continue;
                    // Districts are split by name prefix, F for fixed and A for activity. With
                    // F1=2.5, F2=1.5 and A1=3 on detail 10, fixed is 4.0, activity 3.0 and total
                    // 7.0. Compute gives DBNull when nothing matches, which counts as 0 in the
                    // total.
                    object fixArea = dv.Table.Compute("sum(DistrictArea)", "WPDistrictName like 'F%' and InvoiceDetailID=" + minRemark);
                    dr["WPTotalFixArea"] = fixArea;
                    object activityArea = dv.Table.Compute("sum(DistrictArea)", "WPDistrictName like 'A%' and InvoiceDetailID=" + minRemark);
                    dr["WPTotalActivityArea"] = activityArea;
                    decimal districtArea = (fixArea == DBNull.Value ? 0m : Convert.ToDecimal(fixArea)) + (activityArea == DBNull.Value ? 0m : Convert.ToDecimal(activityArea));
                    dr["WPTotalArea"] = districtArea;
                }
                #endregion
            }

            // The default data sources are built first, then dtDetail is added under the report's
            // first data name and mapped to its business object.
            Helper.BuildDataSourceByReportArgs(((RequestReportArgs)(e)));
            ((RequestReportArgs)(e)).ReportParms.AddDataSource(((RequestReportArgs)(e)).ReportParms.GetDataName(0), null, dtDetail, null);
            TableBizObjMapper.EnsureTableBizObj(e, dtDetail);
        }

        /// <summary>
        /// 取得工程单图片
        /// </summary>
        /// <param name="headerIds"></param>
        /// <returns></returns>
        private static DataView GetBomImages(object headerIds)
        {
            int recordCount = default(int);
            enDataProxyError eProxyError = default(enDataProxyError);
            string errorInfo = "";
            // headerIds is placed inside an IN list as given, so it must already be a
            // comma-separated list. ParseDBReturn handles the service's error outputs before the
            // view is returned.
            DataView dv = ZalveZa.Data.WSSynCaller.GetOnePage(false, 55300, "BOMHeaderID in( " + headerIds + ")"
        , ref recordCount, ref eProxyError, ref errorInfo);
            WinFunction.ParseDBReturn(recordCount, eProxyError, errorInfo);
            return dv;
        }

        /// <summary>
        /// 取得配件结构图片
        /// </summary>
        /// <param name="bizObjId"></param>
        /// <returns></returns>
        private static DataView GetFittingStructureImages(object bizObjId)
        {
            int recordCount = 0;
            enDataProxyError eProxyError = default(enDataProxyError);
            string errorInfo = "";
            // Same query pattern as GetBomImages, but it matches a single BizObjID by equality.
            DataView dv = ZalveZa.Data.WSSynCaller.GetOnePage(false, 19600, "BizObjID =" + bizObjId
        , ref recordCount, ref eProxyError, ref errorInfo);
            WinFunction.ParseDBReturn(recordCount, eProxyError, errorInfo);
            return dv;
        }

        /// <summary>
        /// Casts the argument to Image and encodes it as GIF into a memory stream, returning the
        /// stream's bytes.
        /// </summary>
        private static byte[] ImageToBytes(object image)
        {
            MemoryStream memoryStream = null;
            try
            {
                memoryStream = new MemoryStream();
                ((Image)image).Save(memoryStream, ImageFormat.Gif);

                byte[] buffur = memoryStream.ToArray();
                return buffur;
            }
            catch (ArgumentNullException exception)
            {
                throw exception;
            }
            finally
            {
                if (memoryStream != null)
                {
                    memoryStream.Close();
                    memoryStream.Dispose();
                }
                memoryStream.Close();
            }
        }

        /// <summary>
        /// 根据ID和附件名称取图片信息
        /// 目前规定：配件与配件清单用同类型（1），均为NCodeItem的图片，
        /// 构配件结构图（2），为structTreeNodeImgages的图片
        /// </summary>
        /// <param name="dataId"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static string GetAccessoryContent(long dataId, object fileName)
        {
            byte accessoryBillType = 0;
            int iCount = default(int);
            CYSAREX.Data.Contants.enDataProxyError eProxyErrorType = default(CYSAREX.Data.Contants.enDataProxyError);
            string strErrorInfo = default(string);
            // The bill type is fixed at 0. Single quotes in fileName are doubled, so O'Brien
            // becomes O''Brien inside the filter literal.
            DataView dv = ZalveZa.Data.WSSynCaller.GetOnePage(false, 49802, "AccessoryBillID= " + dataId + " and AccessoryBillType =" +
                accessoryBillType + " and AccessoryFileName = '" + Convert.ToString(fileName).Replace("'", "''") + "'", ref iCount, ref eProxyErrorType, ref strErrorInfo);
            WinFunction.ParseDBReturn(iCount, eProxyErrorType, strErrorInfo);
            // Returns the first matching row's AccessoryContent as a string, or null when no
            // accessory matches.
            if (dv.Count != 0)
            {
                return dv[0]["AccessoryContent"].ToString();
            }
            return null;
        }

    }
}
