/*
 * Builds a table of window measurement items from a parsed result set with Frame, Leaf, Fan and
 * Connect tables. Frame and leaf rows are picked by frame code, and fan rows are reached only
 * through the picked leaves. Each item is then summed or counted from those rows, turned into a
 * string, and passed to dfw with its item name, a type number and the shared dtMessure table.
 * Counts use type 2, lengths and areas type 3, and the guard-rail pair type 1. Connect rows are
 * always read in full and are not filtered by frame code.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Collections.Generic;

using ZENROVIO.Base;
using ZENROVIO.BLLCommon;
using ZENROVIO.IBLLWP;

using ZENROVIO.DALProfile;

using ZENROVIO.IBLLMM;
using ZENROVIO.DALFactoryMM;

using ZENROVIO.DALFactorySM;
using ZENROVIO.DALFactorySBBase;

using ZENROVIO.DALFactoryWP;

using CYSAREX.DWPUB.Contants;


namespace ZENROVIO.BLLWP
{
    /// <summary>
    /// 墙披窗产品成本信息生成监控
    /// </summary>
    public partial class BLLSMInvoiceDetailWPSubject : BLLObjectBase, IBLLSMInvoiceDetailWPSubject
    {

        #region========加==========法=============
        /// <summary>
        /// 计算窗的各计量项数据
        /// </summary>
        /// <param name="dstResult">解析结果数据集（Frame、Leaf、Fan、Connect）</param>
        /// <param name="strGSLBCode">框编号，为空时取全部记录</param>
        /// <returns>计量项数据表（ParmCode、ParmValue、ParmDBType）</returns>
        private DataTable dft(DataSet dstResult, string strGSLBCode)
        {
            #region 声明字段及初始化

            // All four tables must be present in dstResult, because each one is read through .Rows
            // right after lookup. These initial DataTable instances are replaced by that lookup.
            DataTable dtWPWPFrame = new DataTable();
            DataTable dtWPWP = new DataTable();
            DataTable dtWPWPLeaf = new DataTable();
            DataTable DtConnect = new DataTable();

            bool IsWPWPConnect = false;
            bool IsWPWPFan;
            bool IsWPWPLeaf = false;

            DataTable dtMessure = null;
            string strValue = "";

            List<DataRow> LstFrame = new List<DataRow>();
            List<DataRow> LstFan = new List<DataRow>();
            List<DataRow> LstLeaf = null;

            int inum = 0;
            int iIsAgainst = 0;
            decimal pmj = 0;

            #endregion

            dtWPWPFrame = dstResult.Tables["Frame"];
            dtWPWPLeaf = dstResult.Tables["Leaf"];
            dtWPWP = dstResult.Tables["Fan"];  //扇数据
            DtConnect = dstResult.Tables["Connect"];
            // These flags are true when the table is empty. Each item below checks its flag first
            // and writes "0" instead of reading rows.
            IsWPWPLeaf = (dtWPWPLeaf.Rows.Count < 1) ? true : false;
            IsWPWPFan = (dtWPWP.Rows.Count < 1) ? true : false;
            IsWPWPConnect = (DtConnect.Rows.Count < 1) ? true : false;
            // This is the single output table. Every item below passes it to dfw, and it is
            // returned unchanged in shape: ParmCode, ParmValue and ParmDBType.
            dtMessure = new DataTable(); //记录计量项数据 
            dtMessure.Columns.Add("ParmCode", typeof(string));
            dtMessure.Columns.Add("ParmValue", typeof(string));
            dtMessure.Columns.Add("ParmDBType", typeof(int));

            #region === 获取当前记录信息 ===
            // Single quotes are doubled because the code is placed inside a quoted
            // DataTable.Select expression. A frame code of O'K becomes FrameN = 'O''K'. A null
            // code becomes "" here, but the "" == strGSLBCode test below is false for null, so
            // null selects rows whose FrameN is empty rather than all rows.
            string strFilterCode = (strGSLBCode ?? "").Replace("'", "''");
            LstFrame = ("" == strGSLBCode) ? dtWPWPFrame.Rows.OfType<DataRow>().ToList() : dtWPWPFrame.Select(string.Format("FrameN = '{0}'", strFilterCode)).ToList();
            LstLeaf = new List<DataRow>();
            if (IsWPWPLeaf == false)
            {
                // Leaves are filtered by the same FrameN as frames. When the leaf table is empty,
                // LstLeaf stays an empty list so the loops further down can still iterate it.
                LstLeaf = ("" == strGSLBCode) ? dtWPWPLeaf.Rows.OfType<DataRow>().ToList() : dtWPWPLeaf.Select(string.Format("FrameN = '{0}'", strFilterCode)).ToList();
            }
            if (IsWPWPFan == false)
            {
                // Fans are reached only through the leaves' LeafName. Fans with no matching leaf
                // are never counted. If two leaves share a name, the same fan rows are added once.
                foreach (DataRow item in LstLeaf)
                {
                    string strLeafName = item["LeafName"].ToString();
                    // The leaf name is escaped the same way as the frame code before it goes into
                    // the Select filter.
                    DataRow[] drFans = dtWPWP.Select(string.Format("LeafName = '{0}'", strLeafName.Replace("'", "''")));
                    if (drFans.Count() > 0)
                    {
                        LstFan.AddRange(drFans.Except(LstFan).ToList());
                    }
                }
            }
            #endregion

            #region===========================循环取值开始===========================

            #region===1.窗宽==================   

            // Widths of all picked frames are added. Frames of 1200 and 800 give "2000". The text
            // comes from decimal.ToString, so it follows the current culture's number format.
            strValue = LstFrame.Sum(p => Convert.ToDecimal(p["FW"])).ToString();
            dfw("窗宽", strValue, 3, dtMessure);

            #endregion

            #region ===2.窗高====================

            strValue = LstFrame.Sum(p => Convert.ToDecimal(p["FH"])).ToString();
            dfw("窗高", strValue, 3, dtMessure);

            #endregion

            #region ===3.转角料总长 LeafName = 'A'===========

            // Only Connect rows with LeafName "A" are summed, and ConnectM is divided by 1000.
            // Rows of 2500 and 1500 give 4. This uses every Connect row, whatever frame code was
            // passed.
            strValue = (IsWPWPConnect == false) ? DtConnect.Rows.OfType<DataRow>().Where(p => p["LeafName"].ToString() == "A").Sum(p => Convert.ToDecimal(p["ConnectM"]) / 1000).ToString() : "0";
            dfw("转角料总长", strValue, 3, dtMessure);

            #endregion

            #region ===4.连接件总长======

            // Here every Connect row is summed, but rows whose ConnectM text is empty are skipped
            // first so that Convert.ToDecimal is not given an empty string.
            strValue = (IsWPWPConnect == false) ? DtConnect.Rows.OfType<DataRow>().Where(p => p["ConnectM"].ToString() != "").Sum(p => Convert.ToDecimal(p["ConnectM"]) / 1000).ToString() : "0";
            dfw("连接件总长", strValue, 3, dtMessure);

            #endregion

            #region ===5.弧形框总长 flag=1======

            // Ygl is added only for frames with flag 1, and it is added as stored, with no unit
            // division.
            strValue = LstFrame.Sum(p => Convert.ToInt32(p["flag"]) == 1 ? Convert.ToDecimal(p["Ygl"]) : 0).ToString();
            dfw("弧形框总长", strValue, 3, dtMessure);

            #endregion

            #region =====6.转换料总长 LeafName = 'F'======

            // For leaves named "F", GauW times GauH is divided by 1,000,000. A 1000 by 500 leaf
            // adds 0.5.
            strValue = (IsWPWPLeaf == false) ? LstLeaf.Sum(p => p["LeafName"].ToString() == "F" ? (Convert.ToDecimal(p["GauW"]) * Convert.ToDecimal(p["GauH"])) / 1000000 : 0).ToString() : "0";
            dfw("转换料总长", strValue, 3, dtMessure);

            #endregion

            #region ===7.平开玻扇数 FMode=0 AND FEffect=0 AND FGap=1 ===========

            // This count compares fan fields after Convert.ToInt32, so "0" and "00" both match.
            // Most of the counts below compare the exact text instead.
            strValue = (IsWPWPFan == false) ? LstFan.Where(p => Convert.ToInt32(p["FMode"]) == 0 && Convert.ToInt32(p["FEffect"]) == 0 && Convert.ToInt32(p["FGap"]) == 1).Count().ToString() : "0";
            dfw("平开玻扇数", strValue, 2, dtMessure);

            #endregion

            #region ===8.上悬玻扇数 FMode = 0 AND FStatus = 1 AND FEffect <> 0============

            // Only fans with FMode "0", FStatus "1" and any FEffect text other than "0" are
            // counted.
            strValue = (IsWPWPFan == false) ? LstFan.Where(p => p["FMode"].ToString() == "0" && p["FStatus"].ToString() == "1" && p["FEffect"].ToString() != "0").Count().ToString() : "0";
            dfw("上悬玻扇数", strValue, 2, dtMessure);

            #endregion

            #region ===9.下倒玻扇数 FMode = 1 AND FEffect <> 0 OR FStatus = -1 ===========

            // && binds tighter than ||, so this reads as (FMode 1 and FEffect not 0) or FStatus
            // -1. A fan with FStatus -1 is counted whatever its mode or effect.
            strValue = (IsWPWPFan == false) ? LstFan.Where(p => (p["FMode"].ToString() == "1" && p["FEffect"].ToString() != "0" || p["FStatus"].ToString() == "-1")).Count().ToString() : "0";
            dfw("下倒玻扇数", strValue, 2, dtMessure);

            #endregion

            #region ===10.平开下倒玻扇数 (FMode=1 AND FEffect <> 0 ) OR (FMode=0 AND FEffect = 0 AND FStatus=-1 AND FGap=1)===========

            // The grouping is (FMode 1 and FEffect not 0) or (FMode 0, FEffect 0, FStatus -1 and
            // FGap 1). A fan can satisfy both this count and the one above.
            strValue = (IsWPWPFan == false) ? LstFan.Where(p => (p["FMode"].ToString() == "1" && p["FEffect"].ToString() != "0" || p["FMode"].ToString() == "0" &&
                                          p["FEffect"].ToString() == "0" && p["FStatus"].ToString() == "-1" && p["FGap"].ToString() == "1")).Count().ToString() : "0";
            dfw("平开下倒玻扇数", strValue, 2, dtMessure);

            #endregion

            #region ===11.平开上悬玻扇数 FMode=0 AND FGap=1 AND FStatus=1 ===========

            // Unlike the top-hung glass count, FEffect is not checked here. Only FMode, FGap and
            // FStatus decide.
            strValue = (IsWPWPFan == false) ? LstFan.Where(p => p["FMode"].ToString() == "0" && p["FGap"].ToString() == "1" && p["FStatus"].ToString() == "1").Count().ToString() : "0";
            dfw("平开上悬玻扇数", strValue, 2, dtMessure);

            #endregion

            #region ===12.平开纱扇数 FMode=0 AND FEffect=0 AND FGap=0 ====

            // This is the FGap 0 counterpart of the casement glass count, using the same integer
            // comparison.
            strValue = (IsWPWPFan == false) ? LstFan.Where(p => Convert.ToInt32(p["FMode"]) == 0 && Convert.ToInt32(p["FEffect"]) == 0 && Convert.ToInt32(p["FGap"]) == 0).Count().ToString() : "0";
            dfw("平开纱扇数", strValue, 2, dtMessure);

            #endregion

            #region ===13.上悬纱扇数 FMode = 0 AND FStatus = 1 AND FEffect = 0 ============

            // FEffect must be exactly "0" here, which is the opposite of the top-hung glass count.
            strValue = (IsWPWPFan == false) ? LstFan.Where(p => p["FMode"].ToString() == "0" && p["FStatus"].ToString() == "1" && p["FEffect"].ToString() == "0").Count().ToString() : "0";
            dfw("上悬纱扇数", strValue, 2, dtMessure);

            #endregion

            #region ===14.下倒纱扇数 FMode=1 AND FEffect = 0 OR FStatus = -1 ===========

            // With the same precedence as the glass version, any fan with FStatus -1 is counted
            // here too. Such a fan therefore appears in both the glass and screen bottom-hung
            // counts.
            strValue = (IsWPWPFan == false) ? LstFan.Where(p => (p["FMode"].ToString() == "1" && p["FEffect"].ToString() == "0" || p["FStatus"].ToString() == "-1")).Count().ToString() : "0";
            dfw("下倒纱扇数", strValue, 2, dtMessure);

            #endregion

            #region ===15.平开下倒纱扇数 (FMode=1 AND FEffect=0 ) OR(FMode=0 AND FEffect=0 AND FStatus=-1 AND FGap=0)===========

            // The grouping is (FMode 1 and FEffect 0) or (FMode 0, FEffect 0, FStatus -1 and FGap
            // 0).
            strValue = (IsWPWPFan == false) ? LstFan.Where(p => (p["FMode"].ToString() == "1" && p["FEffect"].ToString() == "0" ||
                                         p["FMode"].ToString() == "0" && p["FEffect"].ToString() == "0" &&
                                         p["FStatus"].ToString() == "-1" && p["FGap"].ToString() == "0")).Count().ToString() : "0";
            dfw("平开下倒纱扇数", strValue, 2, dtMessure);

            #endregion

            #region ===16.平开上悬纱扇数 FMode=0 AND FGap=0 AND FStatus=1 ====

            // This is the FGap 0 counterpart of the casement top-hung glass count.
            strValue = (IsWPWPFan == false) ? LstFan.Where(p => p["FMode"].ToString() == "0" && p["FGap"].ToString() == "0" && p["FStatus"].ToString() == "1").Count().ToString() : "0";
            dfw("平开上悬纱扇数", strValue, 2, dtMessure);

            #endregion

            #region ===17.固定位个数 IsLayer=0====================

            // Leaves with an IsLayer value other than 0 or 1 are counted in neither this item nor
            // the next.
            strValue = (IsWPWPLeaf == false) ? LstLeaf.Count(p => Convert.ToInt32(p["IsLayer"]) == 0).ToString() : "0";
            dfw("固定位个数", strValue, 2, dtMessure);

            #endregion

            #region ===18.活动位个数 IsLayer=1====================

            strValue = (IsWPWPLeaf == false) ? LstLeaf.Count(p => Convert.ToInt32(p["IsLayer"]) == 1).ToString() : "0";
            dfw("活动位个数", strValue, 2, dtMessure);

            #endregion

            #region ===19.横中梃支数 LeafName = 'C' ==========

            // Frame rows, not leaf rows, are checked here. Each frame whose LeafName is "C" adds
            // one.
            strValue = LstFrame.Sum(p => p["LeafName"].ToString() == "C" ? 1 : 0).ToString();
            dfw("横中梃支数", strValue, 2, dtMessure);

            #endregion

            #region ===20.竖中梃支数 LeafName = 'B'==========

            strValue = LstFrame.Sum(p => p["LeafName"].ToString() == "B" ? 1 : 0).ToString();
            dfw("竖中梃支数", strValue, 2, dtMessure);

            #endregion

            #region ===21.弧型框数量 flag=1====

            // The frames counted here are the same ones whose Ygl was summed earlier.
            strValue = LstFrame.Sum(p => Convert.ToInt32(p["flag"]) == 1 ? 1 : 0).ToString();
            dfw("弧型框数量", strValue, 2, dtMessure);

            #endregion

            #region ===22.窗面积 FW*FH====

            // Each frame's FW times FH is divided by 1,000,000. A 1500 by 1200 frame adds 1.8.
            strValue = LstFrame.Sum(p => (Convert.ToDecimal(p["FW"]) * Convert.ToDecimal(p["FH"])) / 1000000).ToString();
            dfw("窗面积", strValue, 3, dtMessure);

            #endregion

            #region ===23.固定位总面积 LeafName = 'F'==================

            // pmj is reset before each area loop, because the same variable accumulates every
            // area. When LstLeaf is empty, the loop adds nothing and the value is "0".
            pmj = 0;
            // This gives the same total as the earlier "F" length item. Unlike that item, it reads
            // LstLeaf without checking the leaf flag, which works because LstLeaf is an empty list
            // when there are no leaves.
            foreach (DataRow item in LstLeaf)
            {
                if (item["LeafName"].ToString() == "F")
                {
                    decimal nw = Convert.ToDecimal(item["GauW"]);
                    decimal nh = Convert.ToDecimal(item["GauH"]);
                    pmj += (nw * nh) / 1000000;
                }
            }
            strValue = pmj.ToString();
            dfw("固定位总面积", strValue, 3, dtMessure);

            #endregion

            #region ===24.活动位总面积 LeafName = 'A'========

            pmj = 0;
            foreach (DataRow item in LstLeaf)
            {
                if (item["LeafName"].ToString() == "A")
                {
                    decimal nw = Convert.ToDecimal(item["GauW"]);
                    decimal nh = Convert.ToDecimal(item["GauH"]);
                    pmj += (nw * nh) / 1000000;
                }
            }
            strValue = pmj.ToString();
            dfw("活动位总面积", strValue, 3, dtMessure);

            #endregion

            #region ===25.玻璃扇总面积 FMode=0===========

            pmj = 0;
            // Fan areas use the fan rows' own FW and FH columns, filtered by FMode text "0".
            foreach (DataRow item in LstFan)
            {
                if (item["FMode"].ToString() == "0")
                {
                    decimal nw = Convert.ToDecimal(item["FW"]);
                    decimal nh = Convert.ToDecimal(item["FH"]);
                    pmj += (nw * nh) / 1000000;
                }
            }
            strValue = pmj.ToString();
            dfw("玻璃扇总面积", strValue, 3, dtMessure);

            #endregion

            #region ===26.纱扇总面积 FMode=1===========

            pmj = 0;
            foreach (DataRow item in LstFan)
            {
                // The screen area uses FMode text "1". A fan with any other mode adds to neither
                // total.
                if (item["FMode"].ToString() == "1")
                {
                    decimal nw = Convert.ToDecimal(item["FW"]);
                    decimal nh = Convert.ToDecimal(item["FH"]);
                    pmj += (nw * nh) / 1000000;
                }
            }
            strValue = pmj.ToString();
            dfw("纱扇总面积", strValue, 3, dtMessure);

            #endregion

            #region ===27.百叶总面积 IsLayer=1===========

            pmj = 0;
            foreach (DataRow item in LstLeaf)
            {
                if (item["IsLayer"].ToString() == "1")
                {
                    // This area uses DisW and DisH rather than GauW and GauH, and it is selected
                    // by IsLayer "1" instead of by LeafName.
                    decimal nw = Convert.ToDecimal(item["DisW"]);
                    decimal nh = Convert.ToDecimal(item["DisH"]);
                    pmj += (nw * nh) / 1000000;
                }
            }
            strValue = pmj.ToString();
            dfw("百叶总面积", strValue, 3, dtMessure);

            #endregion

            #region ===28.是否带防护栏、防护栏个数 IsAgainst=1，Sum(AgainstCount)===========

            // Both columns are optional in the Frame table. If a column is missing, its item stays
            // 0.
            iIsAgainst = 0;
            inum = 0;
            foreach (DataRow item in LstFrame)
            {
                if (item.Table.Columns.Contains("IsAgainst") && item["IsAgainst"].ToString() == "1")
                {
                    // If any picked frame has IsAgainst "1", the flag becomes 1. It is never reset
                    // within the loop.
                    iIsAgainst = 1;
                }
                if (item.Table.Columns.Contains("AgainstCount"))
                {
                    // AgainstCount is added across every picked frame, whatever that frame's
                    // IsAgainst value is.
                    inum += Convert.ToInt32(item["AgainstCount"].ToString());
                }
            }
            strValue = iIsAgainst.ToString();
            dfw("是否带防护栏", strValue, 1, dtMessure);
            strValue = inum.ToString();
            dfw("防护栏个数", strValue, 1, dtMessure);

            #endregion

            #endregion

            // The table holds only what the dfw calls above put into dtMessure, in the item order
            // used here.
            return dtMessure;
        }

        #endregion
    }
}
