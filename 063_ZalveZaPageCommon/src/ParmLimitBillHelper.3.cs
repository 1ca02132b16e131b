/*
 * Builds and queries in-memory lookups of BOM parameter limits for a parts-editing form, and
 * applies the default values that follow from them. InitBOMDoorParmLimit loads the relation lines
 * that carry no group or item scope and fills the dictionaries cyc, cyd, cyh and cyi.
 * DefaultValueParmLimit later reads cyg and mlstParmControlled to push defaults into visible
 * editors. GetLimitByItem caches group parameter tables in cys through
 * GetLimitFromDBByDoorParmGroupID. It then picks which CheckUseableParmLimitRoute and
 * CheckUseableLimitRoute modes to run from the per-item and per-group dictionaries already filled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CYSAREX.Data.Contants;
using System.Data;
using System.Windows.Forms;
using ZalveZa.UIBase;
using ZalveZa.Controls;
using ZalveZa.UIControl;

namespace ZalveZa.PageCommon
{
    public partial class ParmLimitBillHelper
    {
        /// <summary>
        /// 设计器上绑定了属性的物料，会影别人
        /// 可能称为有策略的物料
        /// 产生可能影响别人的BOM传值项
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitBOMDoorParmLimit()
        {
            // Built further down as a comma-separated list of every loaded line ID, for the IN
            // clause of the second query.
            string strDoorParmRelateDataLineIDs;

            int nTotalRecords = 0;
            int nReturnValue = 0;
            CYSAREX.Data.Contants.enDataProxyError eDataProxyError = default(CYSAREX.Data.Contants.enDataProxyError); string strErrMessage = "";

            // Keeps only relation lines with no group header, item class or item set, and drops
            // any row where either the relation or the line is marked LimitForWeb. The
            // version-control filter is appended against alias d.
            string strSql = " " +
            "SELECT   d.*, r.BOMDoorParmID " +
            "FROM	dbo.MMDoorParmRelateDataLine d " +
                "INNER JOIN MMDoorParmRelate r ON " +
                    "d.DoorParmRelateID = r.DoorParmRelateID " +
            "WHERE    d.DoorParmGroupHeaderID IS NULL AND d.ItemClassNCodeID IS NULL AND d.ItemNCodeID IS NULL " +
                "AND   ISNULL(r.LimitForWeb,0)=0 AND   ISNULL(d.LimitForWeb,0)=0 " + GlobalBasalUtils.BaseVersionCtlSql(true, "d");

            DataView dvDoorParmRelateDataLine = ZalveZa.Data.WSSynCaller.DirectQuery(strSql, "", ref nTotalRecords, ref eDataProxyError, ref strErrMessage, ref nReturnValue);
            // Errors from the query are passed on here before the result is checked, so a failed
            // call still reaches DataProxyErrorDeal.
            DataProxyErrorDeal(nTotalRecords, eDataProxyError, strErrMessage);

            // Returns with cyc, cyd, cyh and cyi untouched when nothing matched, so the second
            // query never runs with an empty ID list.
            if (dvDoorParmRelateDataLine == null) return;
            if (dvDoorParmRelateDataLine.Count == 0) return;

            /// cyc：key：DoorParmRelateDataLineID ；value BOMDoorParmID
            /// cyd：key：DoorParmRelateDataLineID；value DoorParmRelateID
            foreach (DataRowView row in dvDoorParmRelateDataLine)
            {
                // The first row seen for a given line ID wins. Later rows with the same ID are
                // skipped rather than raising a duplicate-key error.
                if (!cyc.ContainsKey(Convert.ToInt64(row["DoorParmRelateDataLineID"])))
                    cyc.Add(Convert.ToInt64(row["DoorParmRelateDataLineID"]), Convert.ToInt32(row["BOMDoorParmID"]));
                if (!cyd.ContainsKey(Convert.ToInt64(row["DoorParmRelateDataLineID"])))
                    cyd.Add(Convert.ToInt64(row["DoorParmRelateDataLineID"]), Convert.ToInt32(row["DoorParmRelateID"]));
            }

            /// cyh
            /// key :BOM传值项ID
            /// value:查询结果集
            foreach (DataRow drv in dvDoorParmRelateDataLine.ToTable(true, new string[] { "BOMDoorParmID" }).Rows)
            {
                // The distinct view gives each BOMDoorParmID once. Select then gathers all loaded
                // rows for it. For example, rows with IDs 5, 5 and 7 give cyh[5] two rows and
                // cyh[7] one row.
                int nBOMDoorParmID = Convert.ToInt32(drv["BOMDoorParmID"]);
                DataRow[] drParms = (DataRow[])dvDoorParmRelateDataLine.Table.Select("BOMDoorParmID=" + nBOMDoorParmID);
                if (!cyh.ContainsKey(nBOMDoorParmID))
                    cyh.Add(nBOMDoorParmID, drParms);
            }

            // Each row appends its ID with a comma before it except the first, so IDs 11, 12 and
            // 15 become "11,12,15".
            strDoorParmRelateDataLineIDs = "";
            foreach (DataRowView row in dvDoorParmRelateDataLine)
            {
                strDoorParmRelateDataLineIDs += (strDoorParmRelateDataLineIDs == "" ? "" : ",") + row["DoorParmRelateDataLineID"].ToString();
            }

            if (strDoorParmRelateDataLineIDs != "")
            {
                // The ref variables are reset so values left over from the first query are not
                // read as results of the second.
                nTotalRecords = 0;
                eDataProxyError = default(CYSAREX.Data.Contants.enDataProxyError);
                strErrMessage = "";
                // Both RelateLimitForWeb and LimitForWeb must be unset or zero. Only lines loaded
                // above are included, and the version filter is applied against alias l.
                string strCriteria = string.Format("isnull(RelateLimitForWeb,0)=0 and isnull(LimitForWeb,0)=0 and DoorParmRelateDataLineID in( {0} ) {1}",
                    strDoorParmRelateDataLineIDs, GlobalBasalUtils.BaseVersionCtlSql(true, "l"));
                DataView dvParmRelate = ZalveZa.Data.WSSynCaller.GetOnePage(false, 258302, strCriteria, ref nTotalRecords, ref eDataProxyError, ref strErrMessage);
                DataProxyErrorDeal(nTotalRecords, eDataProxyError, strErrMessage);

                // Iterates over distinct (BOMDoorParmID, CriteriaBOMDoorParmID) pairs. For each
                // pair, cyi[upper][criteria] holds all rows matching both IDs.
                foreach (DataRow drLimited in dvParmRelate.ToTable(true, new string[] { "BOMDoorParmID", "CriteriaBOMDoorParmID" }).Rows)
                {
                    int nUpBOMDoorParmID = Convert.ToInt32(drLimited["BOMDoorParmID"]);
                    int nCriteriaBOMDoorParmID = Convert.ToInt32(drLimited["CriteriaBOMDoorParmID"]);

                    // A new upper ID gets a fresh inner dictionary seeded with its first criteria.
                    // For example, pairs (5,9) then (5,10) leave cyi[5] with keys 9 and 10.
                    if (!cyi.ContainsKey(nUpBOMDoorParmID))
                        cyi.Add(nUpBOMDoorParmID, new Dictionary<int, DataRow[]>() { { nCriteriaBOMDoorParmID, (DataRow[])dvParmRelate.Table.Select("BOMDoorParmID=" + nUpBOMDoorParmID + " and CriteriaBOMDoorParmID=" + nCriteriaBOMDoorParmID) } });
                    else
                    {
                        // Duplicate criteria IDs under an existing upper ID are ignored, so the
                        // first Select result is kept.
                        if (!cyi[nUpBOMDoorParmID].ContainsKey(nCriteriaBOMDoorParmID))
                            cyi[nUpBOMDoorParmID].Add(nCriteriaBOMDoorParmID, (DataRow[])dvParmRelate.Table.Select("BOMDoorParmID=" + nUpBOMDoorParmID + " and CriteriaBOMDoorParmID=" + nCriteriaBOMDoorParmID));
                    }
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void DefaultValueParmLimit(Dictionary<string, TSEditor> dicEditor, ref List<TSEditor> lstEditoHasDefaultValue)
        {
            // Only visible editors whose Tag is a DataRow are considered. The row supplies the
            // BOMDoorParmID used as the key into cyg.
            foreach (ZalveZa.Controls.TSEditor txtEditor in dicEditor.Values)
            {
                if (txtEditor.Visible)
                {
                    DataRow drRow = txtEditor.Tag as DataRow;
                    if (drRow != null)
                    {
                        int BOMDoorParmID = Convert.ToInt32(drRow["BOMDoorParmID"]);
                        ///是本BOM传值项之BOM传值项必须是受影响的(策略上上级OR第一个字段)
                        if (cyg.ContainsKey(BOMDoorParmID) && !mlstParmControlled.Contains(BOMDoorParmID))
                        {
                            // All rows cyg holds for this parameter are copied into a list, which
                            // is the form ReadonlyParmLimit takes.
                            DataRow[] drUpParms = cyg[BOMDoorParmID];
                            //获取默认值
                            List<DataRow> lstUpParm = new List<DataRow>();
                            string strLimitDefaultValue = "";
                            foreach (DataRow drUpParm in drUpParms)
                            {
                                lstUpParm.Add(drUpParm);
                                strLimitDefaultValue = strLimitDefaultValue != "" ? strLimitDefaultValue : drUpParm["LimitDefaultValue"].ToString().Trim();
                            }

                            bool bReadonly = false;
                            // The value written to the editor is what ReadonlyParmLimit returns
                            // for these rows.
                            strLimitDefaultValue = ReadonlyParmLimit(BOMDoorParmID, lstUpParm, false, out  bReadonly);

                            // An empty result leaves the editor unchanged. The caller's list is
                            // only appended to, never cleared, so it builds up across calls.
                            if (strLimitDefaultValue != "")
                            {
                                txtEditor.Value4DB = strLimitDefaultValue;
                                lstEditoHasDefaultValue.Add(txtEditor);
                            }
                        }
                    }
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetReadonlyParmLimit(ZalveZa.Controls.TSEditor txtEditor, out bool bReadonly,Dictionary<string, TSEditor> dicEditor)
        {
            bReadonly = false;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetReadonlyParmLimit()
        {
        }
        /// <summary>
        /// 检查该物料是否配置了BOM传值策略的限制条件
        /// </summary>
        /// <param name="lItemNCodeID">物料的流水号</param>
        /// <param name="strItemNCode">编码，支持无流水号编码查</param>
        /// <param name="strDoorParmGroupHeaderID">门板表的流水号，如果不是门板表则传空</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void GetLimitByItem(long lItemNCodeID, string strItemNCode, string strDoorParmGroupHeaderID)
        {
            // Both a non-zero item ID and a non-empty code are required. Otherwise a message is
            // shown and none of the caches are touched.
            if (lItemNCodeID == 0 || strItemNCode == "")
            {
                MessageBox.Show("必传入物料流水号与编码。");
                return;
            }

            if (cys == null)
                cys = new Dictionary<string, DataTable>();

            // Each group header ID is queried at most once. A null table from the lookup is also
            // stored, so that group is not queried again.
            if (strDoorParmGroupHeaderID != "" && !cys.ContainsKey(strDoorParmGroupHeaderID))
            {
                cys.Add(strDoorParmGroupHeaderID,
                    GetLimitFromDBByDoorParmGroupID(strDoorParmGroupHeaderID));
            }

            string strLimitItemClassNCode = GetParmLimitItemClassNCode(strItemNCode);
            // Route 0 runs only when the item and the group are both uncached, a group was given
            // and an item class code was found. The Convert.ToInt64 calls run only for a non-empty
            // group ID, because && stops early.
            if (!mdicParmLimit_Item.ContainsKey(lItemNCodeID) && strDoorParmGroupHeaderID != ""
                && !mdicParmLimit_Group.ContainsKey(Convert.ToInt64(strDoorParmGroupHeaderID)) && strLimitItemClassNCode != "")
            {
                CheckUseableParmLimitRoute(lItemNCodeID, strItemNCode, strDoorParmGroupHeaderID, 0);
            }
            else
            {
                // Otherwise each part is checked on its own: route 3 by class code, route 1 by
                // item ID and route 2 by group ID, each only where its cache lacks an entry.
                if (strLimitItemClassNCode != "")
                {
                    CheckUseableParmLimitRoute(0, strItemNCode, "", 3);
                }
                if (!mdicParmLimit_Item.ContainsKey(lItemNCodeID))
                {
                    CheckUseableParmLimitRoute(lItemNCodeID, strItemNCode, "", 1);
                }
                if (strDoorParmGroupHeaderID != "" && !mdicParmLimit_Group.ContainsKey(Convert.ToInt64(strDoorParmGroupHeaderID)))
                {
                    CheckUseableParmLimitRoute(0, "", strDoorParmGroupHeaderID, 2);
                }
            }

            // Repeats the same decision for the relate-limit dictionaries. Here the combined route
            // 0 returns at once, skipping the separate routes.
            string strRelateLimitItemClassNCode = GetParmRelateLimitItemClassNCode(strItemNCode);
            if (!mdicParmRelateLimit_Item.ContainsKey(lItemNCodeID) && strDoorParmGroupHeaderID != ""
                && !mdicParmRelateLimit_Group.ContainsKey(Convert.ToInt64(strDoorParmGroupHeaderID)) && strRelateLimitItemClassNCode != "")
            {
                CheckUseableLimitRoute(lItemNCodeID, strItemNCode, strDoorParmGroupHeaderID, 0);
                return;
            }
            if (strRelateLimitItemClassNCode != "")
            {
                CheckUseableLimitRoute(0, strItemNCode, "", 3);
            }
            if (!mdicParmRelateLimit_Item.ContainsKey(lItemNCodeID))
            {
                CheckUseableLimitRoute(lItemNCodeID, strItemNCode, "", 1);
            }
            if (strDoorParmGroupHeaderID != "" && !mdicParmRelateLimit_Group.ContainsKey(Convert.ToInt64(strDoorParmGroupHeaderID)))
            {
                CheckUseableLimitRoute(0, "", strDoorParmGroupHeaderID, 2);
            }
        }
        /// <summary>
        /// 找库，实时查询
        /// </summary>
        /// <param name="strDoorParmGroupHeaderID"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private System.Data.DataTable GetLimitFromDBByDoorParmGroupID(string strDoorParmGroupHeaderID)
        {
            int nTotalRecords = 0;
            int nReturnValue = 0;
            CYSAREX.Data.Contants.enDataProxyError eDataProxyError = default(CYSAREX.Data.Contants.enDataProxyError); string strErrMessage = "";

            long lDoorParmGroupHeaderID;
            // A group ID that does not parse as a long returns null without querying.
            if (!long.TryParse(strDoorParmGroupHeaderID, out lDoorParmGroupHeaderID)) return null;

            DataView dvD = ZalveZa.Data.WSSynCaller.DirectQuery("  " +
                "select BOMDoorParmID, DoorParmGroupHeaderID from dbo.MMBOMDoorParmGoupDetail " +
                "where  BOMDoorParmID is not null and DoorParmGroupHeaderID = " + lDoorParmGroupHeaderID
                , "", ref nTotalRecords, ref eDataProxyError, ref strErrMessage, ref nReturnValue);

            DataProxyErrorDeal(nTotalRecords, eDataProxyError, strErrMessage);

            // Returns the rows as a detached table. Null is returned both for a failed query and
            // for a group with no parameter rows.
            if (dvD != null && dvD.Count > 0)
                return dvD.ToTable();

            return null;
        }
    }
}
