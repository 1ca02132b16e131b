/*
 * Turns window-type (BOM header) parameter records into report-ready tables and loads related
 * lookup and invoice data for reports. FunctionForGetParmValue calls a stored procedure and pivots
 * the returned parameter values into one row per BOM header, with one string column per displayed
 * parameter. PopulateParmTable collects the distinct BOMHeaderID values from a result set, gets
 * that pivot through GetParmValueView, and inner-joins it back onto the result with Join. The
 * used-parameter, all-parameter and color lookups are kept in static fields after their first
 * non-null result, so later calls reuse them without another query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;

using CYSAREX.Data.Contants; 
using ZalveZa.Report;
using ZalveZa.Helper;

namespace ZalveZa.SM_Rpt.Function
{
    public class SMCommonFunction
    {
        #region configparm
        /// <summary>
        /// 窗型函数返回parm参数（2-17改进版）
        /// </summary>
        /// <param name="lstBOMHeader"></param>
        /// <param name="dtAllParmValue">返回参数及值 类型1</param>
        /// <param name="dictParmValue">----类型2</param>
        public static void FunctionForGetParmValue(List<string> lstBOMHeader, out DataTable dtAllParmValue, out Dictionary<long, DataTable> dictParmValue)
        {
            dtAllParmValue = new DataTable();
            dictParmValue = new Dictionary<long, DataTable>();
            // Built as a comma-separated list: ["5","7"] becomes "5,7", and an empty list leaves
            // it empty.
            string strBOMHeaderIDs= "" ;//多个以,分开
            for (int i = 0, j = lstBOMHeader.Count; i < j; i++)
            {
                if (strBOMHeaderIDs != "")
                    strBOMHeaderIDs += ",";
                strBOMHeaderIDs += lstBOMHeader[i];
            }

            DataTable dtIn = null;
            DataSet dsOutParmValue = null;
            DataRow drIN = null;

            //SQL语句
            int intSQLID = 1000113;//新版本
            //执行SQL的参数
            dtIn = new DataTable("IN");
            // Only BOMHeaderIDstr gets a value; the other columns only describe the parameter row
            // that the stored procedure receives.
            dtIn.Columns.Add("SessionID", typeof(long));
            dtIn.Columns.Add("LoginName", typeof(string));
            dtIn.Columns.Add("BOMHeaderIDstr", typeof(string));
            dtIn.Columns.Add("DTAllParm", typeof(DataTable));
            dtIn.Columns.Add("DTParmValue", typeof(DataTable));

            drIN = dtIn.NewRow();
            drIN["BOMHeaderIDstr"] = strBOMHeaderIDs;
            dtIn.Rows.Add(drIN);
            dtIn.AcceptChanges();

            //调用存储过程，返回所有参数及参数值
            DataView dvOut = null;
            // dvOut and dsOutParmValue start as null and are filled by reference; the rest of the
            // method only reads dsOutParmValue.
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(intSQLID, dtIn, ref dvOut, ref dsOutParmValue);

            //获得值
            if (dsOutParmValue != null)
            {
                //返回数据集的第一个表的第一行，包含所有参数表和参数值表
                if (dsOutParmValue.Tables.Count > 0 && dsOutParmValue.Tables[0].Rows.Count > 0)
                {
                    DataRow drOut = dsOutParmValue.Tables[0].Rows[0];
                    // The output row carries two nested DataTables: the parameter definitions and
                    // the flat list of parameter values for every requested header.
                    DataTable dtAllParm = dsOutParmValue.Tables[0].Rows[0]["@DTAllParm"] as DataTable;
                    DataView dvParmValue = new DataView(dsOutParmValue.Tables[0].Rows[0]["@DTParmValue"] as DataTable);
                    //取出所有的显示在WINFORM的参数，生成新的列

                    DataRow[] drDuli = dtAllParm.Select("ParamType = '0' and IsDisplay <> 0");

                    //为了提高效率，使用字典调表

                    dtAllParmValue.Columns.Add("BOMHeaderID", typeof(long));
                    //增加行
                    foreach (string strID in lstBOMHeader)
                    {
                        DataRow drNew = dtAllParmValue.NewRow();
                        // The string ID is stored in a long column, so each entry in lstBOMHeader
                        // must be numeric or the assignment throws. A duplicate ID adds a second
                        // row, but the dictionary below keeps only the first one.
                        drNew["BOMHeaderID"] = strID;
                        dtAllParmValue.Rows.Add(drNew);
                        //得到不同参数的值
                        dvParmValue.RowFilter = "BOMHeaderID = " + strID;
                        if (!dictParmValue.ContainsKey(Convert.ToInt64(strID)))
                            dictParmValue.Add(Convert.ToInt64(strID), dvParmValue.ToTable());
                    }
                    dtAllParmValue.AcceptChanges();

                    Dictionary<string, DataRow> dicAll = new Dictionary<string, DataRow>();
                    // Table.Rows reads the underlying table directly and ignores the RowFilter
                    // left over from the loop above, so every value row is indexed.
                    foreach (DataRow drItem in dvParmValue.Table.Rows)
                    {
                        long lngDoorParmID = Convert.ToInt64(drItem["BOMDoorParmID"]);
                        long lngID = Convert.ToInt64(drItem["BOMHeaderID"]);
                        // Key is "parmID,headerID", e.g. parameter 12 on header 5 gives "12,5".
                        // Add throws if the same pair appears twice in the value table.
                        dicAll.Add(lngDoorParmID+","+lngID, drItem);
                    }
                    //生成新的列 和 对应的列数据
                    foreach (DataRow drDuliParm in drDuli)
                    {
                        // TrimEnd removes trailing padding that fixed-width name columns can
                        // carry. If two parameters share a name, the first one creates the column
                        // and the later ones are skipped by the check below.
                        string strName = drDuliParm["ColumnName"].ToString().TrimEnd();
                        long lngDoorParmID = Convert.ToInt64(drDuliParm["BOMDoorParmID"]);
                        if (!dtAllParmValue.Columns.Contains(strName))
                        {
                            dtAllParmValue.Columns.Add(strName, typeof(string));
                            //增加值

                            //代原二次循环
                            foreach (DataRow drVAll in dtAllParmValue.Rows)
                            {
                                // A lookup by the composite key replaces a nested scan of the
                                // value rows. Headers without a value for this parameter keep
                                // DBNull in the column.
                                if (dicAll.ContainsKey(lngDoorParmID + "," + drVAll["BOMHeaderID"].ToString()))
                                {
                                    DataRow data = dicAll[lngDoorParmID + "," + drVAll["BOMHeaderID"].ToString()];
                                    drVAll[strName] = data["BOMDoorParmValue"];
                                }
                            }
                        }
                    }//end for drCommon
                }
            }
        }

        
        
        /// <summary>
        /// Builds a column name from one parameter row. A nonempty ParmCodeContent must parse as an
        /// integer, e.g. 15 gives "C_15". An empty content, or one that parses to 0, falls back to
        /// the parameter ID, e.g. 42 gives "P_42".
        /// </summary>
        string GenName(DataRow drNCParm)
        {
            int DoorParmID = Convert.ToInt32(drNCParm["BOMDoorParmID"]);
            string strNewName = "";
            string strCodeContent = drNCParm["ParmCodeContent"].ToString();
            int codeclassid = 0;
            if (strCodeContent != "")
            {
                codeclassid = Convert.ToInt32(strCodeContent);
            }
            if (codeclassid != 0)
            {
                strNewName = "C_" + codeclassid;
            }
            else
            {
                strNewName = "P_" + DoorParmID;
            }
            return strNewName;
        }
        #endregion

        /// <summary>
        /// Maps each distinct BOMHeaderID to the first source row found with that ID; it is rebuilt
        /// on every PopulateParmTable call.
        /// </summary>
        private Dictionary<long, DataRow> m_dicNameValue;
        private DataTable m_dtSource = null;

        /// <summary>
        /// 根据dtSource数据，构造新的表格，添加窗型参数列
        /// </summary>
        /// <param name="dtSource">查询结果</param>
        internal void PopulateParmTable(ref DataTable dtSource)
        {
            // The map is reset first so that IDs from an earlier call do not suppress IDs in this
            // one.
            m_dicNameValue = new Dictionary<long, DataRow>();

            DataView dvUsedParm = GetUsedParmView();
            // If no parameters are in use, the method returns here and dtSource keeps its original
            // content.
            if (dvUsedParm == null || dvUsedParm.Count <= 0)
                return;

            // The work is done on a copy; the caller's table is only replaced by reference when
            // the join at the end runs.
            DataTable dtCopy = dtSource.Copy();

            if (dtCopy != null && dtCopy.Rows.Count > 0)
            {
                int i, j;
                List<string> lstBOMHeaderID = new List<string>();
                //把结果集的BOMHeaderID 字段去重
                for (i = 0, j = dtCopy.Rows.Count; i < j; i++)
                {
                    // Rows with a null BOMHeaderID are not collected. Because Join below only
                    // keeps source rows that have a matching parameter row, these rows do not
                    // appear in the result.
                    if (dtCopy.Rows[i]["BOMHeaderID"] != System.DBNull.Value)
                    {
                        long lngBOMHeaderID = Convert.ToInt64(dtCopy.Rows[i]["BOMHeaderID"].ToString());
                        if (!m_dicNameValue.ContainsKey(lngBOMHeaderID))
                        {
                            lstBOMHeaderID.Add(dtCopy.Rows[i]["BOMHeaderID"].ToString());
                            m_dicNameValue.Add(lngBOMHeaderID, dtCopy.Rows[i]);
                        }
                    }
                }


                if (lstBOMHeaderID.Count > 0)
                {
                    DataView dvParmValue = GetParmValueView(lstBOMHeaderID);

                    // The join result replaces dtSource, so the caller receives a new table that
                    // holds the original columns plus the parameter columns.
                    dtSource = Join(dtCopy, dvParmValue.Table, new DataColumn[] { dtCopy.Columns["BOMHeaderID"] }, new DataColumn[] { dvParmValue.Table.Columns["BOMHeaderID"] });
                }
            }
        }

        /// <summary>
        /// 被使用的窗型参数
        /// </summary>
        private DataView GetUsedParmView()
        {
            // Returns the same cached static view as GetUsedBOMDoorParm.
            return GetUsedBOMDoorParm();
        }

        /// <summary>
        /// 根据窗型BOMID列表取得参数及参数值
        /// </summary>
        private DataView GetParmValueView(List<string> lstBOMHeaderID)
        {
            DataView dvParmValue = null;
            if (lstBOMHeaderID.Count > 0)
            {
                DataTable dtAllParm;
                Dictionary<long, DataTable> dic;
                // Only the pivot table is used here; the per-header dictionary is discarded.
                FunctionForGetParmValue(lstBOMHeaderID, out dtAllParm, out dic);
                dvParmValue = dtAllParm.DefaultView;
            }
            return dvParmValue;
        }

        /// <summary>
        /// Inner-joins two tables on matching columns. Each row of the first table is combined with
        /// every related row of the second, and rows without a match are dropped. Both inputs are
        /// copied into a temporary DataSet, so the caller's tables are not attached to the relation
        /// and are not changed.
        /// </summary>
        public DataTable Join(DataTable dtFirst, DataTable dtSecond, DataColumn[] FJC, DataColumn[] SJC)
        {
            DataTable dtNew = new DataTable("Join");
            DataSet ds = null;

            try
            {
                ds = new DataSet();
                ds.Tables.AddRange(new DataTable[] { dtFirst.Copy(), dtSecond.Copy() });

                //Set the columns in the parent DataTable.

                DataColumn[] FirstPK = new DataColumn[FJC.Length];
                for (int i = 0; i < FirstPK.Length; i++)
                {
                    // The join columns are looked up by name in the copies, because a DataRelation
                    // must use columns that belong to tables in the same DataSet.
                    FirstPK[i] = ds.Tables[0].Columns[FJC[i].ColumnName];
                }

                DataColumn[] SecondPK = new DataColumn[SJC.Length];
                for (int i = 0; i < SecondPK.Length; i++)
                {
                    SecondPK[i] = ds.Tables[1].Columns[SJC[i].ColumnName];
                }

                // Add the relationship to the DataSet.
                ds.Relations.Add(new DataRelation(string.Empty, FirstPK, SecondPK, false));

                int k1 = 0;

                for (int m1 = 0; m1 < dtFirst.Columns.Count; m1++)
                {
                    // First-table columns are kept unless the second table has a column with the
                    // same name; BOMHeaderID is always kept from the first table. k1 counts them,
                    // and they occupy positions 0 to k1-1.
                    if (!dtSecond.Columns.Contains(dtFirst.Columns[m1].ColumnName) || dtFirst.Columns[m1].ColumnName.Equals("BOMHeaderID"))
                    {
                        k1++;
                        dtNew.Columns.Add(dtFirst.Columns[m1].ColumnName, dtFirst.Columns[m1].DataType);
                    }
                }

                int k2 = 0;
                for (int j = 0; j < dtSecond.Columns.Count; j++)
                {
                    // Second-table columns that are not already present are added after them.
                    // Example: first {BOMHeaderID, Name, Qty} and second {BOMHeaderID, Width} give
                    // {BOMHeaderID, Name, Qty, Width} with k1=3 and k2=1.
                    if (!dtNew.Columns.Contains(dtSecond.Columns[j].ColumnName))
                    {
                        k2++;
                        dtNew.Columns.Add(dtSecond.Columns[j].ColumnName, dtSecond.Columns[j].DataType);
                    }
                }

                // BeginLoadData turns off notifications, index maintenance and constraints while
                // the rows are bulk-loaded; EndLoadData restores them.
                dtNew.BeginLoadData();
                foreach (DataRow drFirst in ds.Tables[0].Rows)
                {
                    DataRow[] childRows = drFirst.GetChildRows(ds.Relations[0]);
                    if (childRows == null) continue;

                    // A first row with no related rows is skipped, which gives the inner-join
                    // behavior.
                    if (childRows.Length == 0)
                        continue;

                    foreach (DataRow drSecond in childRows)
                    {
                        object[] objJoins = new object[dtNew.Columns.Count];
                        // The fill order depends on the column layout above: the first k1
                        // positions are read from the parent row and the next k2 from the child
                        // row, both by column name.
                        for (int n = 0; n < k1; n++)
                            objJoins[n] = drFirst[dtNew.Columns[n].ColumnName];
                        for (int n = k1; n < k1 + k2; n++)
                            objJoins[n] = drSecond[dtNew.Columns[n].ColumnName];
                        //每一行进行join的数据加载
                        dtNew.LoadDataRow(objJoins, true);
                    }
                }
                dtNew.EndLoadData();
            }
            finally
            {
                if (ds != null)
                {
                    // Disposing the DataSet in finally releases the copies even when building the
                    // relation or loading the rows throws.
                    ds.Dispose();
                }
            }
            return dtNew;
        }

        /// <summary>
        /// 窗型参数。仅查询窗型配置表中已经使用的参数，
        /// 用于配置表界面。生产订单、产品条码图形、产品条码明细表、领料单
        /// 界面调用了此函数。因为它们显示的是配置表中已经使用的参数，
        /// 所以使用此函数，不会显示多余参数
        /// </summary>
        public static DataView BOMDoorParm()
        {
            // These locals are passed by reference to the data call, which fills in the row count
            // and any error details.
            int intTotalRowsCount = default(int); //总记录数
            enDataProxyError enError = default(enDataProxyError); //错误
            string strErrorMsg = default(string); //错误信息
            //得到数据
            DataView dvSource = ZalveZa.Data.WSSynCaller.GetOnePage(false, 34900, "", ref intTotalRowsCount, ref enError, ref strErrorMsg);
            //里面已经有相应的错误信息，所以里面就可以实现。
            ZalveZa.Helper.WinFunction.ParseDBReturn(intTotalRowsCount, enError, strErrorMsg);
            // ParseDBReturn receives the row count and error details first; the view is returned
            // in any case.
            return dvSource;
        }

        /// <summary>
        /// 获取DataView实例。该实例需要根据Where条件查询
        /// </summary>
        public static DataView BOMDoorParm(string strWhere,string strFields)
        {
            int intTotalRowsCount = default(int); //总记录数
            enDataProxyError enError = default(enDataProxyError); //错误
            string strErrorMsg = default(string); //错误信息
            //得到数据
            DataView dvSource = ZalveZa.Data.WSSynCaller.GetOnePage(false, 34900, strFields, strWhere, ref intTotalRowsCount, ref enError, ref strErrorMsg);
            //里面已经有相应的错误信息，所以里面就可以实现。
            ZalveZa.Helper.WinFunction.ParseDBReturn(intTotalRowsCount, enError, strErrorMsg);
            return dvSource;
        }

        #region GetUsedBOMDoorParm

        /// <summary>
        /// 被使用的窗型参数(配置表，生产订单、产品条码图形、产品条码明细表、领料单界面使用)
        /// </summary>
        /// <returns>被使用的窗型表</returns>
        public static DataView GetUsedBOMDoorParm()
        {
            // Queried only once; a null result stays null and is requested again on the next call.
            if (usedBOMDoorParm == null)
            {
                DataTable dtb = new DataTable();
                // The stored procedure is given a single-row input table with one empty ID column.
                dtb.Columns.Add("ID",typeof(int));
                dtb.Rows.Add(dtb.NewRow());
                DataView view = null;
                DataSet ds = null;
                //查询SQL
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(34907,
                                                                             dtb, ref view, ref ds);
                usedBOMDoorParm = view;
            }
            return usedBOMDoorParm;
        }

        #endregion
        /// <summary>
        /// Static cache shared by every caller in the process, including PopulateParmTable through
        /// GetUsedParmView.
        /// </summary>
        static DataView usedBOMDoorParm = null;

        #region GetDisplayParm
        /// <summary>
        /// 得到系统里的所有参数
        /// </summary>
        /// <returns></returns>
        public static DataView GetDisplayParm()
        {
            // Like the other caches, this is filled on the first non-null result and is never
            // refreshed afterwards.
            if (displayParm == null)
            {
                int intTotalRowsCount = default(int); //总记录数
                enDataProxyError enError = default(enDataProxyError); //错误
                string strErrorMsg = default(string); //错误信息 
                //得到数据
                int intTimeOut = 0;
                displayParm = ZalveZa.Data.WSSynCaller.DirectQuery(
                    "select * from dbo.MMBOMDoorParm"
                    , null, ref intTotalRowsCount, ref enError, ref strErrorMsg, ref intTimeOut);
                //里面已经有相应的错误信息，所以里面就可以实现。
                ZalveZa.Helper.WinFunction.ParseDBReturn(intTotalRowsCount, enError, strErrorMsg);
            }
            return displayParm;
        }
        #endregion
        /// <summary>
        /// Static cache for GetDisplayParm.
        /// </summary>
        static DataView displayParm = null;

        /// <summary>
        /// 获取颜色数据表
        /// </summary>
        /// <returns></returns>
        internal static DataView GetNCodeView()
        {
            if (colorCodeName == null)
            {
                int intTotalRowsCount = default(int); //总记录数
                enDataProxyError enError = default(enDataProxyError); //错误
                string strErrorMsg = default(string); //错误信息 
                //得到数据
                int intTimeOut = 0;
                // Loads name and description pairs for one fixed code class; the result is cached
                // in colorCodeName.
                colorCodeName = ZalveZa.Data.WSSynCaller.DirectQuery(
                    "select NCodeName, Description from dbo.BDNCode where NCodeClassID=2017"
                    , null, ref intTotalRowsCount, ref enError, ref strErrorMsg, ref intTimeOut);
                //里面已经有相应的错误信息，所以里面就可以实现。
                ZalveZa.Helper.WinFunction.ParseDBReturn(intTotalRowsCount, enError, strErrorMsg);
            }
            return colorCodeName;
        }
        static DataView colorCodeName = null;

        /// <summary>
        /// 只保留以逗号分隔的数字ID
        /// </summary>
        private static string FilterIDList(string strIDs)
        {
            // A null or empty input is returned unchanged.
            if (string.IsNullOrEmpty(strIDs))
                return strIDs;
            List<string> lstID = new List<string>();
            foreach (string strItem in strIDs.Split(','))
            {
                long lngID;
                // Only tokens that parse as long are kept, and they are written back in canonical
                // form. For example "12, x,034" becomes "12,34", so no non-numeric text reaches
                // the IN lists built from this result.
                if (long.TryParse(strItem.Trim(), out lngID))
                    lstID.Add(lngID.ToString());
            }
            return string.Join(",", lstID.ToArray());
        }

        /// <summary>
        /// 根据InvoiceDetailIDStr获取开单窗型数量和面积等信息。
        /// 使用在开单销售窗型打印表。
        /// </summary>
        public static DataTable GetInvoiceDetailWPDoorInfo(string InvoiceDetailIDStr)
        {
            #region 查询SQL语句
            int intTotalRowsCount = default(int); //总记录数
            enDataProxyError enError = default(enDataProxyError); //错误
            string strErrorMsg = default(string); //错误信息 
            int intTimeOut = 0;
            // The ID list is inserted into the IN clause only after FilterIDList has reduced it to
            // numeric IDs. The glass color names come from correlated subqueries on BDNCode.
            System.Data.DataView dv = ZalveZa.Data.WSSynCaller.DirectQuery(@"
select sd.InvoiceDetailID, sdw.InvoiceDetailWPDoorInfoID, sdw.GlassDescription, sdw.GlassInstallType, sdw.GlassSpaceWidth, 
	sdw.WindowParmInfo,
(select b.NCodeName from BDNCode b where b.NCodeitemID=sdw.WPOuterGlassNCodeID) as WPOuterGlassNCodeName,
(select b.NCodeName from BDNCode b where b.NCodeitemID=sdw.WPinnerGlassNCodeID) as WPInnerGlassNCodeName
 from SMInvoiceDetailWPDoorInfo sdw
inner join SMInvoiceDetail sd on 
		sdw.InvoiceDetailWPDoorInfoID = sd.InvoiceDetailWPDoorInfoID
where sd.InvoiceDetailID in( "+FilterIDList(InvoiceDetailIDStr)+" )"
                , null, ref intTotalRowsCount, ref enError, ref strErrorMsg, ref intTimeOut);
            // The table under the view is returned, so the caller gets the DataTable rather than
            // the view.
            ZalveZa.Helper.WinFunction.ParseDBReturn(intTotalRowsCount, enError, strErrorMsg);
            #endregion

            return dv.Table;

        }


        /// <summary>
        /// 添加参数图片列
        /// </summary>
        /// <param name="dtMutiSelected">已选择列列表</param>
        /// <param name="dvParmALL">数据库中所有参数</param>
        /// <param name="lstColumnImg">参数图片名称</param>
        public static void AddParmImgColumn(DataTable dtMutiSelected, DataView dvParmALL, ref List<string> lstColumnImg)
        {
            //取得非数据库字表定义的参数
            DataRow[] drCodeClassList = dvParmALL.Table.Select("NCodeClassID>0");

            string strNewName;

            //循环
            int i = 0;
            while (i < drCodeClassList.Length)
            {
                strNewName = drCodeClassList[i]["ColumnName"].ToString().Trim();
                //已选择的参数列，如果还没有对应的图片列则添加
                if (dtMutiSelected.Columns.Contains(strNewName))
                {
                    if (!dtMutiSelected.Columns.Contains(strNewName + ""))
                    {
                        // The parameter name is added to lstColumnImg together with the new byte[]
                        // column, so the list records the image columns that were added.
                        lstColumnImg.Add(strNewName);
                        dtMutiSelected.Columns.Add(strNewName + "", typeof(byte[]));
                    }
                }
                i++;
            }//end for
        }


        /// <summary>
        /// 根据InvoiceDetailID查询开单零件信息（使用于报表）
        /// </summary>
        /// <param name="InvoiceDetailIDStr"></param>
        /// <returns></returns>
        public static DataView GetWP(string InvoiceDetailIDStr)
        {
            #region 查询SQL语句
            int intTotalRowsCount = default(int); //总记录数
            enDataProxyError enError = default(enDataProxyError); //错误
            string strErrorMsg = default(string); //错误信息 
            int intTimeOut = 0;
            // An empty ID string becomes "0" so the IN clause always contains a value.
            if (InvoiceDetailIDStr == "")
                InvoiceDetailIDStr = "0";
            // ItemNCodeName and NCodeName both come from the same MMItemBase column, so the result
            // exposes that name under two column names.
            System.Data.DataView dv = ZalveZa.Data.WSSynCaller.DirectQuery(String.Format(@"
select b.*, n.NCodeName as ItemNCodeName, n.NCodeName
from dbo.SMInvoiceDetailWPDoor b
	inner join dbo.SMInvoiceDetail sd on
		sd.InvoiceDetailID = b.InvoiceDetailID
    inner join dbo.MMItemBase n on
        n.NCodeItemID  = b.ItemNCodeID
where sd.InvoiceDetailID in( {0} )

", FilterIDList(InvoiceDetailIDStr))
                , null, ref intTotalRowsCount, ref enError, ref strErrorMsg, ref intTimeOut);
            ZalveZa.Helper.WinFunction.ParseDBReturn(intTotalRowsCount, enError, strErrorMsg);
            #endregion
            // The view is returned after ParseDBReturn has handled any error reported by the
            // query.
            return dv;
        }

    }//end class

}//end namespace
