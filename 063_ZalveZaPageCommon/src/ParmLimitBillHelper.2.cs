/*
 * Loads door-parameter limit and relation data through WSSynCaller into the helper's shared
 * collections, and checks every proxy call with CheckDataProxyResult before using its result.
 * GetMMDoorParmClassNCodeList reads the class IDs named in mdvParm and builds one filter string
 * from them. It fetches the matching leaf NCodes in a single page call and then splits them into
 * one DataView per class in mdicNCodeClassAndNCode. The other three methods run direct queries and
 * fill cye, cyb, cyj, mlstParmControlled, mlstParmCriteria, cyf and cyg. These collections are
 * only added to, never cleared, so repeated calls keep earlier entries.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using ZalveZa.Data;
using System.Data;
using System.Runtime.CompilerServices;

namespace ZalveZa.PageCommon
{
    /// <summary>
    /// Help to get parmLimit.
    /// </summary>
    public partial class ParmLimitBillHelper
    {
        /// <summary>
        /// Fetches every non-forbidden leaf NCode for the classes referenced by mdvParm, so mdvParm
        /// must already be filled. Class 3 is handled apart: its codes can be narrowed to those
        /// under given item-class prefixes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetMMDoorParmClassNCodeList()
        {
            int iResultCode = 0;
            CYSAREX.Data.Contants.enDataProxyError iErrorCode = CYSAREX.Data.Contants.enDataProxyError.None;
            string strErrorDescription = "";
            string strColumns;
            string strWhere;
            DataView dview = new DataView(mdvParm.Table);
            // Only parameter rows that name a class take part in the lookup.
            dview.RowFilter = "NCodeClassID is not null";
            string strNCodeClassIDs = "";
            List<string> lstNCodeClassID = new List<string>();
            int iNCodeClassID = 0;
            List<string> lstItemClassNCode = new List<string>();
            bool bNCodeClassID3IsAll = false;

            IEnumerator iteRowView = dview.GetEnumerator();
            try
            {
                while (iteRowView.MoveNext())
                {
                    DataRowView dviRow = (DataRowView)iteRowView.Current;
                    string strNCodeClassID = dviRow["NCodeClassID"].ToString();
                    // Each class other than 3 enters the IN list once; rows with classes 1, 2, 1
                    // give "1,2".
                    if (lstNCodeClassID.Contains(strNCodeClassID) == false && strNCodeClassID != "3")
                    {
                        lstNCodeClassID.Add(strNCodeClassID);
                        strNCodeClassIDs = string.Format("{0}{1}{2}",
                            strNCodeClassIDs, (strNCodeClassIDs == "" ? "" : ","), strNCodeClassID);
                        continue;
                    }
                    // A repeated class that is not 3 is skipped here.
                    if (strNCodeClassID != "3")
                        continue;

                    // iNCodeClassID stays 0 unless a class-3 row is seen, so later code uses it as
                    // that flag.
                    iNCodeClassID = 3;
                    if (lstNCodeClassID.Contains(iNCodeClassID.ToString()) == false)
                        lstNCodeClassID.Add(iNCodeClassID.ToString());

                    // A non-blank item-class NCode becomes a prefix restriction for class 3, while
                    // a row whose ItemClassNCodeID is also blank means no restriction at all.
                    string strItemClassNCode = dviRow["ItemClassNCode"].ToString().Trim();
                    if (strItemClassNCode != "")
                    {
                        if (lstItemClassNCode.Contains(strItemClassNCode) == false)
                            lstItemClassNCode.Add(strItemClassNCode);
                    }
                    else if (dviRow["ItemClassNCodeID"].ToString().Trim() == string.Empty)
                    {
                        // Once set, the collected prefixes are ignored and all class-3 leaf codes
                        // are fetched.
                        bNCodeClassID3IsAll = true;
                    }
                }
            }
            finally
            {
                if (iteRowView is IDisposable)
                    (iteRowView as IDisposable).Dispose();
            }

            iResultCode = 0;
            iErrorCode = CYSAREX.Data.Contants.enDataProxyError.None;
            strErrorDescription = "";
            string strWhereNCodeClass3 = "";
            if (iNCodeClassID == 3)
            {
                strWhereNCodeClass3 = " NCodeClassID=3 ";
                if (bNCodeClassID3IsAll == false)
                {
                    string strWhereItemClassNCode = "";
                    foreach (string strItemClassNCode in lstItemClassNCode)
                    {
                        // Quotes are doubled to keep the literal intact; prefixes A and B give "
                        // NCode like 'A.%' or  NCode like 'B.%'".
                        strWhereItemClassNCode = string.Format("{0}{1} NCode like '{2}.%'",
                            strWhereItemClassNCode, (strWhereItemClassNCode == "" ? "" : " or "), strItemClassNCode.Replace("'", "''"));
                    }
                    // With no prefixes and no "all" row, the clause stays just NCodeClassID=3, now
                    // wrapped in parentheses.
                    strWhereNCodeClass3 += (strWhereItemClassNCode == "" ? "" : " and (" + strWhereItemClassNCode + ")");
                    strWhereNCodeClass3 = "( " + strWhereNCodeClass3 + " )";
                }
            }

            strColumns = "NCodeItemID,NCode, NCodeName, NCodeClassID";
            strWhere = "NCodeForbidden=0 and NCodeIsLeaf=1 ";
            // Classes 1,2 plus class 3 give "and ( NCodeClassID in( 1,2 )  or ( NCodeClassID=3 and
            // (...) ) )". With no class at all, only the forbidden and leaf conditions filter the
            // page.
            if (string.IsNullOrEmpty(strNCodeClassIDs) == false)
                strWhere += " and ( NCodeClassID in( " + strNCodeClassIDs + " ) " + (strWhereNCodeClass3 == "" ? "" : " or " + strWhereNCodeClass3) + " )";
            else if (strWhereNCodeClass3 != "")
                strWhere += " and " + strWhereNCodeClass3;

            // ItemModel is requested only when class 3 is present.
            if (iNCodeClassID == 3)
                strColumns += ",ItemModel";

            dview = WSSynCaller.GetOnePage(
                false, 30302, strColumns, strWhere, ref iResultCode, ref iErrorCode, ref strErrorDescription);
            CheckDataProxyResult(iResultCode, iErrorCode, strErrorDescription);

            foreach (string strNCodeClassID in lstNCodeClassID)
            {
                // ToTable copies the filtered rows, so each stored view stays fixed when the
                // RowFilter changes for the next class.
                dview.RowFilter = "NCodeClassID=" + strNCodeClassID;
                DataView dvi = new DataView(dview.ToTable());
                // A class fetched again replaces its earlier view.
                if (mdicNCodeClassAndNCode.ContainsKey(strNCodeClassID))
                    mdicNCodeClassAndNCode[strNCodeClassID] = dvi;
                else
                    mdicNCodeClassAndNCode.Add(strNCodeClassID, dvi);
            }
        }

        /// <summary>
        /// Adds to cye, without duplicates, the BOMDoorParmID of every limit row not flagged
        /// LimitForWeb, narrowed further by the entry-date condition from
        /// GetRelateWhereSqlStrByEntDateFilter on alias r.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetMMBOMDoorParmLimit()
        {
            int iResultCode = 0;
            CYSAREX.Data.Contants.enDataProxyError iErrorCode = CYSAREX.Data.Contants.enDataProxyError.None;
            string strErrorDescription = "";
            int iRecordCount = 0;

            // isnull makes a NULL LimitForWeb count as 0, so such rows are included.
            DataView dview = WSSynCaller.DirectQuery(
                " \r\n" +
                "select\tr.BOMDoorParmID\r\n" +
                "from\tdbo.MMBOMDoorParmLimit r\r\n" +
                "where\tisnull(LimitForWeb,0)=0 " + GetRelateWhereSqlStrByEntDateFilter(true, "r"),
                "", ref iResultCode, ref iErrorCode, ref strErrorDescription, ref iRecordCount);
            CheckDataProxyResult(iResultCode, iErrorCode, strErrorDescription);
            // A null or empty result leaves cye unchanged.
            if (dview == null)
                return;
            if (dview.Count == 0)
                return;

            IEnumerator iteRowView = dview.GetEnumerator();
            try
            {
                while (iteRowView.MoveNext())
                {
                    int iBOMDoorParmID = Convert.ToInt32(((DataRowView)iteRowView.Current)["BOMDoorParmID"]);
                    if (cye.Contains(iBOMDoorParmID))
                        continue;
                    cye.Add(iBOMDoorParmID);
                }
            }
            finally
            {
                if (iteRowView is IDisposable)
                    (iteRowView as IDisposable).Dispose();
            }
        }

        /// <summary>
        /// Indexes parameter relations in both directions, as relation to its criteria and
        /// criterion to the parameters it controls. It also records every controlled and criteria
        /// ID and keeps the raw rows in cyf.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetMMDoorParmRelate()
        {
            int iResultCode = 0;
            CYSAREX.Data.Contants.enDataProxyError iErrorCode = CYSAREX.Data.Contants.enDataProxyError.None;
            string strErrorDescription = "";
            int iRecordCount = 0;

            // The inner join yields one row per detail and drops relations that have no detail
            // rows.
            DataView dview = WSSynCaller.DirectQuery(
                " \r\n" +
                "select\tr.BOMDoorParmID, d.CriteriaBOMDoorParmID, r.DoorParmRelateID, r.RelateParmCount, d.CriteriaBOMDoorParmSeq\r\n" +
                "from\tdbo.MMDoorParmRelate r\r\n" +
                "\tinner join dbo.MMDoorParmRelateDetail d on\r\n" +
                "\t\tr.DoorParmRelateID = d.DoorParmRelateID\r\n" +
                "where\tisnull(r.LimitForWeb,0)=0 ",
                "", ref iResultCode, ref iErrorCode, ref strErrorDescription, ref iRecordCount);
            CheckDataProxyResult(iResultCode, iErrorCode, strErrorDescription);
            if (dview == null)
                return;
            if (dview.Count == 0)
                return;

            IEnumerator iteRowView = dview.GetEnumerator();
            try
            {
                while (iteRowView.MoveNext())
                {
                    DataRowView dviRow = (DataRowView)iteRowView.Current;
                    int iBOMDoorParmID = Convert.ToInt32(dviRow["BOMDoorParmID"]);
                    int iCriteriaBOMDoorParmID = Convert.ToInt32(dviRow["CriteriaBOMDoorParmID"]);
                    long iDoorParmRelateId = Convert.ToInt64(dviRow["DoorParmRelateID"]);

                    // Both ID lists are deduplicated, so each parameter appears once however many
                    // relations use it.
                    if (mlstParmControlled.Contains(iBOMDoorParmID) == false)
                        mlstParmControlled.Add(iBOMDoorParmID);

                    if (mlstParmCriteria.Contains(iCriteriaBOMDoorParmID) == false)
                        mlstParmCriteria.Add(iCriteriaBOMDoorParmID);

                    // cyb keeps each detail's criterion in the order the rows arrive, with no
                    // duplicate check, unlike cyj.
                    if (cyb.ContainsKey(iDoorParmRelateId))
                    {
                        cyb[iDoorParmRelateId].Add(iCriteriaBOMDoorParmID);
                    }
                    else
                    {
                        List<int> ListCriteria = new List<int>();
                        ListCriteria.Add(iCriteriaBOMDoorParmID);
                        cyb.Add(iDoorParmRelateId, ListCriteria);
                    }

                    // cyj is the inverse map: rows (controlled 5, criteria 9) and (controlled 6,
                    // criteria 9) give cyj[9] = [5, 6].
                    if (cyj.ContainsKey(iCriteriaBOMDoorParmID))
                    {
                        if (cyj[iCriteriaBOMDoorParmID].Contains(iBOMDoorParmID) == false)
                            cyj[iCriteriaBOMDoorParmID].Add(iBOMDoorParmID);
                    }
                    else
                    {
                        List<int> ListParmControlled = new List<int>();
                        ListParmControlled.Add(iBOMDoorParmID);
                        cyj.Add(iCriteriaBOMDoorParmID, ListParmControlled);
                    }
                }
            }
            finally
            {
                if (iteRowView is IDisposable)
                    (iteRowView as IDisposable).Dispose();
            }

            // cyf is replaced only when rows were returned; the early returns keep its previous
            // value.
            cyf = dview;
        }

        /// <summary>
        /// Groups, per BOMDoorParmID, the limit rows that have no group header, item class or item,
        /// and stores each group's rows in cyg.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetMMBOMDoorParmLimitContainerParm()
        {
            int iResultCode = 0;
            CYSAREX.Data.Contants.enDataProxyError iErrorCode = CYSAREX.Data.Contants.enDataProxyError.None;
            string strErrorDescription = "";
            int iRecordCount = 0;

            // The date condition is appended after the line break, so it must begin with its own
            // connector.
            DataView dview = WSSynCaller.DirectQuery(
                " \r\n" +
                "select\t*\r\n" +
                "from\tdbo.MMBOMDoorParmLimit r\r\n" +
                "where   DoorParmGroupHeaderID is null and ItemClassNCodeID is null and ItemNCodeID is null\r\n" + GetRelateWhereSqlStrByEntDateFilter(true, "r"),
                "", ref iResultCode, ref iErrorCode, ref strErrorDescription, ref iRecordCount);
            CheckDataProxyResult(iResultCode, iErrorCode, strErrorDescription);
            if (dview == null)
                return;
            if (dview.Count == 0)
                return;

            // ToTable(true, ...) gives one row per distinct BOMDoorParmID, so each ID is processed
            // once.
            IEnumerator iteRowView = dview.ToTable(true, new string[] { "BOMDoorParmID" }).Rows.GetEnumerator();
            try
            {
                while (iteRowView.MoveNext())
                {
                    int iBOMDoorParmID = Convert.ToInt32(((DataRow)iteRowView.Current)["BOMDoorParmID"]);
                    // Select runs on the whole underlying table and returns every limit row for
                    // this ID; an ID already in cyg keeps its earlier array.
                    DataRow[] RowParmLimit = (DataRow[])dview.Table.Select("BOMDoorParmID=" + iBOMDoorParmID);
                    if (cyg.ContainsKey(iBOMDoorParmID))
                        continue;
                    cyg.Add(iBOMDoorParmID, RowParmLimit);
                }
            }
            finally
            {
                if (iteRowView is IDisposable)
                    (iteRowView as IDisposable).Dispose();
            }
        }
    }
}
