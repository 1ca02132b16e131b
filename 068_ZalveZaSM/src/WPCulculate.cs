/*
 * Gathers everything a quote form needs for one window or door into a single-row DataTable whose
 * columns each hold a sub-table or value. GetWPCulculateData runs a stored procedure, fills the
 * shared frame-name map and then rebuilds the layout from its serialized bytes through a DoorPage.
 * RequestDoorParms is attached to that page before loading and reads the map, so the map must be
 * filled first. After loading, each frame's leaves decide whether its parameters are reapplied,
 * materials are computed, and fixed bill-setting rows are built from the query row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using ZalveZa.DoorDesign;
using ZalveZa.PageCommon;
using ZalveZa.Helper;
using ZalveZa.SLDBAction;
using ZalveZa.WP;
using System.IO;
using CYSAREX.DWPUB.Contants;
using System.Windows.Forms;

namespace ZalveZa.SM
{
    public class WPCulculate
    {
        /// <summary>
        /// Maps a frame name (WPDoorName) to its ItemNCodeID. It is filled in GetWPCulculateData
        /// and read by RequestDoorParms. It is never cleared, so on a reused instance the first ID
        /// stored for a name keeps winning over later calls.
        /// </summary>
        public Dictionary<string, long> mdicFrameItemNCodeID = new Dictionary<string, long>();
        #region 窗体加载报价数据
        /// <summary>
        /// 查询数据据层
        /// </summary>
        public object  GetWPCulculateData(long lInvoiceDetailID, long lInvoiceDetailWPDoorInfoID)
        {
            long lDoorStructSeriesID = 0;
            // Result shape: one row whose columns carry the sub-tables. When no data is found, the
            // caller gets this table with its columns but with no rows.
            DataTable dtWPInfo = new DataTable("WPIN");
            dtWPInfo.Columns.Add("LapData", typeof(DataTable));
            dtWPInfo.Columns.Add("FrameUnitData", typeof(DataTable));
            dtWPInfo.Columns.Add("BillSettingData", typeof(DataTable));
            dtWPInfo.Columns.Add("DistrictInfo", typeof(DataTable));
            dtWPInfo.Columns.Add("WPDoor", typeof(DataTable));
            dtWPInfo.Columns.Add("DoorStructSeriesID", typeof(long));
            dtWPInfo.Columns.Add("ParmInfo", typeof(DataTable));
            DataRow drWPInfo = dtWPInfo.NewRow();

            #region 查询型材数据

            // Parameter table handed to the stored procedure, holding one row of the two IDs and
            // the glass-image flag.
            DataTable dtQueryParm = new DataTable();
            dtQueryParm.Columns.Add("InvoiceDetailWPDoorInfoID", typeof(long));
            dtQueryParm.Columns.Add("InvoiceDetailID", typeof(long));
            dtQueryParm.Columns.Add("IsReadGlassImage", typeof(bool));
            DataRow drQueryParm = dtQueryParm.NewRow();
            drQueryParm["InvoiceDetailWPDoorInfoID"] = lInvoiceDetailWPDoorInfoID;
            drQueryParm["InvoiceDetailID"] = lInvoiceDetailID;
            drQueryParm["IsReadGlassImage"] = 0;
            dtQueryParm.Rows.Add(drQueryParm);

            DataView dvWPData = null;
            DataSet dsWPData = null;
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1000147, dtQueryParm, ref dvWPData, ref dsWPData);
            DataTable dtWPData = dvWPData.Table;
            // Only the first returned row is used below. Each of its District, Door and
            // WindowSerialize columns holds a nested table or a byte array.
            if (dtWPData == null || dtWPData.Rows.Count <= 0)
                return dtWPInfo;

            #endregion

            DataRow drWPData = dtWPData.Rows[0];
            DataTable dtDistrict = drWPData["District"] as DataTable;
            //读取子窗主要数据
            DataTable dtDoorInfo = drWPData["Door"] as DataTable;

            //根据窗户序列获取子窗数据
            lDoorStructSeriesID = drWPData["DoorStructSeriesID"] == DBNull.Value ? 0 : Convert.ToInt32(drWPData["DoorStructSeriesID"]);

            // DoorSize is filled later from the page's gauge sizes, once materials have been
            // computed.
            if (!dtDoorInfo.Columns.Contains("DoorSize"))
                dtDoorInfo.Columns.Add("DoorSize", typeof(string));
            // SlidingPutModeIndex is filled from the sliding leaves found in the frame loop below.
            if (!dtDistrict.Columns.Contains("SlidingPutModeIndex"))
                dtDistrict.Columns.Add("SlidingPutModeIndex", typeof(int));

            // Must run before mDoorInfo.Load, because RequestDoorParms looks frames up in this
            // map. A missing ItemNCodeID is stored as 0, and a repeated frame name keeps its first
            // entry.
            foreach (DataRow dr1 in dtDoorInfo.Rows)
            {
                long itemNCodeID = dr1["ItemNCodeID"] != DBNull.Value ? Convert.ToInt64(dr1["ItemNCodeID"]) : 0;
                if (!mdicFrameItemNCodeID.ContainsKey(dr1["WPDoorName"].ToString()))
                    mdicFrameItemNCodeID.Add(dr1["WPDoorName"].ToString(), itemNCodeID);
            }

            byte[] arrWindowSerialize = drWPData["WindowSerialize"] as Byte[];
            DoorPage mDoorInfo = new DoorPage();
            // The load mode and the event handler are both set before Load, so they are already in
            // force while the stream is read.
            mDoorInfo.LoadStructDefaultType = enLoadStructDefaultType.图扇无型材;
            MemoryStream stream = new MemoryStream(arrWindowSerialize);
            mDoorInfo.RequestDoorParms += new RequestDoorParmsEventHandler(RequestDoorParms);
            mDoorInfo.Load(stream);
            mDoorInfo.DrawViewType = mDoorInfo.DrawViewTypeCal;
            // Parameter data for the series and the loaded page, returned to the caller as
            // ParmInfo.
            DataTable dtParm = (DataTable)WPCommonHelper.GetDoorData(lDoorStructSeriesID, mDoorInfo);

            List<DoorFrame> lstFrame = new List<DoorFrame>();
            // Gathers every frame of the page into lstFrame so each frame can be treated on its
            // own.
            mDoorInfo.CollectAllFrames(mDoorInfo, ref lstFrame);
            foreach (DoorFrame mFrame in lstFrame)
            {
                List<DoorItem> lstLeaf = new List<DoorItem>();
                GetDoorFrameList(mFrame.ChildItems, ref lstLeaf);
                // Defaults to 2 and switches to 1 if any leaf of the frame is a DoorLeafActive
                // with XMLVersion 1. Only then is ReapplyFrameParms called for that frame.
                int iAssignSource = 2;
                foreach (DoorItem mItem in lstLeaf)
                {
                    if (mItem is DoorLeafActive && mItem.XMLVersion == 1)
                    {
                        iAssignSource = 1;
                    }
                    if (mItem is DoorSliding)
                    {
                        DoorSliding mDSliding = mItem as DoorSliding;
                        // Both names are escaped because they are spliced into a Select filter
                        // string. Only the first matching district row gets the sliding mode.
                        DataRow[] drDistrCon = dtDistrict.Select("WPDistrictName='" + EscapeFilterValue(mDSliding.LeafName) + "' and WPDoorName='" + EscapeFilterValue(mFrame.FrameComboName) + "'");
                        if (drDistrCon.Length > 0)
                        {
                            drDistrCon[0]["SlidingPutModeIndex"] = mDSliding.SlidingPutModeIndex;
                        }
                    }
                }
                if (iAssignSource == 1)
                {
                    mDoorInfo.ReapplyFrameParms(mFrame);
                }
                // Runs for every frame, whether or not the full reapply above took place.
                mDoorInfo.ReapplyFrameParmsIfNoMaterial(mFrame);
            }
            // Any exception from the forbid check is swallowed, so the quote still loads when that
            // check fails.
            try
            {
                WPCommonHelper.ValidateUnitForbid(dtDoorInfo, mDoorInfo);//组装型材禁组配置
            }
            catch (Exception)
            {
            }

            // The result is cast to DoorStructData to pull out the lap table and the frame-unit
            // table.
            object objBillSetDW = mDoorInfo.ComputeMeterial();
            DataTable dtLapData = (DataTable)((DoorStructData)objBillSetDW).LapData;
            DataTable dtFrame = (DataTable)((DoorStructData)objBillSetDW).FrameUnitData;

            Dictionary<string, string> dicProfileDrawingSize = mDoorInfo.GetDoorGaugesSizeStr();
            foreach (DataRow dr1 in dtDoorInfo.Rows)
            {
                // The frame name is trimmed so trailing padding from the database does not stop a
                // match with the gauge-size keys.
                string frameName = dr1["WPDoorName"].ToString().TrimEnd();
                if ( dicProfileDrawingSize.ContainsKey(frameName))
                    dr1["DoorSize"] = dicProfileDrawingSize[frameName];
            }

            // Added only when absent, so both output tables always carry this column for the
            // caller.
            if (!dtLapData.Columns.Contains("FactorySeriesMaterialID"))
                dtLapData.Columns.Add("FactorySeriesMaterialID", typeof(long));
            if (!dtFrame.Columns.Contains("FactorySeriesMaterialID"))
                dtFrame.Columns.Add("FactorySeriesMaterialID", typeof(long));

            // Fixed list of bill settings read from the query row. Trimmed strings get
            // DoorParmDBType 0, the two booleans get 1, and values passed through unchanged get 2.
            DataTable dtBillSettingData = new DataTable();
            dtBillSettingData.Columns.Add("BillSettingCode", typeof(string));
            dtBillSettingData.Columns.Add("BillSettingName", typeof(string));
            dtBillSettingData.Columns.Add("BillSettingValue", typeof(string));
            dtBillSettingData.Columns.Add("DoorParmDBType", typeof(int));

            DataRow drBill = dtBillSettingData.NewRow();
            drBill["BillSettingCode"] = "WPC_ALL";
            drBill["BillSettingName"] = "颜色";
            drBill["BillSettingValue"] = drWPData["WPColorNCodeName"].ToString().TrimEnd();
            drBill["DoorParmDBType"] = 0;
            dtBillSettingData.Rows.Add(drBill);

            drBill = dtBillSettingData.NewRow();
            drBill["BillSettingCode"] = "WPC_IN";
            drBill["BillSettingName"] = "内颜色";
            drBill["BillSettingValue"] = drWPData["WPInnerColorNCodeName"].ToString().TrimEnd();
            drBill["DoorParmDBType"] = 0;
            dtBillSettingData.Rows.Add(drBill);

            drBill = dtBillSettingData.NewRow();
            drBill["BillSettingCode"] = "WPC_OUT";
            drBill["BillSettingName"] = "外颜色";
            drBill["BillSettingValue"] = drWPData["WPOuterColorNCodeName"].ToString().TrimEnd();
            drBill["DoorParmDBType"] = 0;
            dtBillSettingData.Rows.Add(drBill);

            drBill = dtBillSettingData.NewRow();
            drBill["BillSettingCode"] = "WPC_IDIFF";
            drBill["BillSettingName"] = "是否双色";
            // The two flag values are turned into booleans before they are stored in the string
            // column.
            drBill["BillSettingValue"] = Convert.ToBoolean(drWPData["IsWPDoubleColor"]);
            drBill["DoorParmDBType"] = 1;
            dtBillSettingData.Rows.Add(drBill);

            drBill = dtBillSettingData.NewRow();
            drBill["BillSettingCode"] = "WPG_IDIFF";
            drBill["BillSettingName"] = "是否中空玻璃";
            drBill["BillSettingValue"] = Convert.ToBoolean(drWPData["IsWPDoubleGlass"]);
            drBill["DoorParmDBType"] = 1;
            dtBillSettingData.Rows.Add(drBill);

            drBill = dtBillSettingData.NewRow();
            drBill["BillSettingCode"] = "WPG_IN";
            drBill["BillSettingName"] = "面玻";
            drBill["BillSettingValue"] = drWPData["WPInnerGlassNCodeID"];
            drBill["DoorParmDBType"] = 2;
            dtBillSettingData.Rows.Add(drBill);

            drBill = dtBillSettingData.NewRow();
            drBill["BillSettingCode"] = "WPG_OUT";
            drBill["BillSettingName"] = "底玻";
            drBill["BillSettingValue"] = drWPData["WPOuterGlassNCodeID"];
            drBill["DoorParmDBType"] = 2;
            dtBillSettingData.Rows.Add(drBill);

            drBill = dtBillSettingData.NewRow();
            drBill["BillSettingCode"] = "WPG_All";
            drBill["BillSettingName"] = "中空玻璃";
            drBill["BillSettingValue"] = drWPData["WPGlassNCodeID"];
            drBill["DoorParmDBType"] = 2;
            dtBillSettingData.Rows.Add(drBill);

            drBill = dtBillSettingData.NewRow();
            drBill["BillSettingCode"] = "WPG_GD";
            drBill["BillSettingName"] = "玻璃备注";
            drBill["BillSettingValue"] = drWPData["GlassDescription"].ToString();
            drBill["DoorParmDBType"] = 0;
            dtBillSettingData.Rows.Add(drBill);

            drBill = dtBillSettingData.NewRow();
            drBill["BillSettingCode"] = "WPG_GSW";
            drBill["BillSettingName"] = "中空距离";
            drBill["BillSettingValue"] = drWPData["GlassSpaceWidth"];
            drBill["DoorParmDBType"] = 2;
            dtBillSettingData.Rows.Add(drBill);

            drBill = dtBillSettingData.NewRow();
            drBill["BillSettingCode"] = "WPC_GT";
            drBill["BillSettingName"] = "玻璃装配方式";
            drBill["BillSettingValue"] = drWPData["GlassInstallType"];
            drBill["DoorParmDBType"] = 2;
            dtBillSettingData.Rows.Add(drBill);

            drBill = dtBillSettingData.NewRow();
            drBill["BillSettingCode"] = "WPC_FITTING";
            drBill["BillSettingName"] = "配件";
            drBill["BillSettingValue"] = drWPData["FittingItemNCodeID"];
            drBill["DoorParmDBType"] = 2;
            dtBillSettingData.Rows.Add(drBill);

            // Each table is named so the caller can tell the tables apart once they are taken out
            // of the result row.
            dtLapData.TableName = "dtLapData";
            dtFrame.TableName = "dtFrameUnitData";
            dtBillSettingData.TableName = "dtBillSettingData";
            dtDoorInfo.TableName = "WPDoor";

            drWPInfo["LapData"] = dtLapData;
            drWPInfo["FrameUnitData"] = dtFrame;
            drWPInfo["BillSettingData"] = dtBillSettingData;
            drWPInfo["DistrictInfo"] = dtDistrict;
            drWPInfo["ParmInfo"] = dtParm;
            drWPInfo["WPDoor"] = dtDoorInfo;
            drWPInfo["DoorStructSeriesID"] = lDoorStructSeriesID;
            dtWPInfo.Rows.Add(drWPInfo);
            return dtWPInfo;
        }
        /// <summary>
        /// 获取边框型材规格
        /// </summary>
        private void RequestDoorParms(object sender, RequestDoorParmsEventArgs e)
        {
            // Errors are handed to WinFunction.DealWithError rather than thrown, so a failing
            // frame lookup does not stop the load.
            try
            {
                // Only frames listed in mdicFrameItemNCodeID are handled. Any other frame leaves
                // e.Handled unchanged.
                if (mdicFrameItemNCodeID.ContainsKey(e.Frame.FrameComboName))
                {
                    DataTable dtParms;
                    e.Handled = true;
                    // Fetches the frame stick data for the stored ItemNCodeID and adds it to that
                    // frame's own DoorParms.
                    WPCommonHelper.GetFrameStickSingleData(mdicFrameItemNCodeID[e.Frame.FrameComboName], sender as DoorPage,
                        e.Frame, out dtParms, false);
                    e.Frame.DoorParms.AddFrameStickData(dtParms);
                }
            }
            catch (Exception ePro)
            {
                WinFunction.DealWithError(ePro);
            }
        }
        /// <summary>
        /// 查找窗体下面的所有扇
        /// </summary>
        private void GetDoorFrameList(DoorItemCollection colItem, ref List<DoorItem> lstItem)
        {
            // Walks the tree depth-first and adds a node's descendants before the node itself.
            // Only DoorLeaf items are kept. Items of other types are still searched for leaves
            // below them.
            foreach (DoorItem mDoorItem in colItem)
            {
                if (mDoorItem.ChildItems.Count > 0)
                {
                    GetDoorFrameList(mDoorItem.ChildItems, ref lstItem);
                }
                if (mDoorItem is DoorLeaf)
                {
                    lstItem.Add(mDoorItem);
                }
            }
        }

        private static string EscapeFilterValue(string strValue)
        {
            // Doubles each single quote so the value stays one literal inside a DataTable.Select
            // filter; for example A'1 becomes A''1. A null input comes back as null.
            return strValue == null ? null : strValue.Replace("'", "''");
        }
        #endregion
    }
}
