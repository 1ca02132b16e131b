/*
 * Wraps server data calls for door structure series, factory series, BOM door data and report
 * lookups. Every method except WPDoorStructSeries_GetAll builds a one-row condition table whose
 * CustomerType column comes from the CustomerType property, passes it to ExecuteSP with a numeric
 * procedure id, and unpacks a DataTable or DataSet stored in one named column of the first
 * returned row, returning null when that row or column is missing. CustomerType relies on static
 * fields shared by all callers: a selection dialog may be shown on its first read, and
 * DVCustomType caches its view after the first successful load. WPDoorStructSeries_GetAll instead
 * sends inline SQL through WSSynCaller.DirectQuery.
 */
using System;
using System.Linq;
using CYSAREX.Data.Contants;
using ZalveZa.BaseType;
using ZalveZa.Helper;
using ZalveZa.PageCommon;
using System.Data;


namespace ZalveZa.CM.SeriesUpdate
{
    /// <summary>
    /// All members are static, so the customer type state below is shared by every caller in the
    /// process.
    /// </summary>
    public class SeriesUpdateHelper
    {
        /// <summary>
        /// Holds the customer type that CustomerType works from, either copied from App_CustomType
        /// or written through the setter; 0 means no value has been chosen yet.
        /// </summary>
        private static int intCustomerType = 0;
        /// <summary>
        /// Becomes true once the selection dialog has been opened, so CustomerType opens it at most
        /// once per process even if no value is chosen.
        /// </summary>
        private static bool IsSelected = false;
        /// <summary>
        /// Cache for DVCustomType; stays null until the first load returns a view.
        /// </summary>
        private static DataView dvCustomType = null;

        /// <summary>
        /// 获取当前操作员的客户类型
        /// </summary>
        public static int CustomerType
        {
            get
            {
                // Only when App_CustomType is exactly 4095 is the value taken from the setter or
                // the dialog; any other permission value is copied over intCustomerType on every
                // read, so a value set through the setter does not last in that case.
                if (ZalveZa.AppShop.ApplicationPermission.App_CustomType == 4095)
                {
                    // The dialog is opened only if nothing has been set yet and it has not been
                    // opened before; a value given through the setter first skips it.
                    if (intCustomerType == 0 && !IsSelected)
                    {
                        // IsSelected is set after the dialog call returns, so it stays false if
                        // ShowDialogPage throws and the dialog can be tried again on the next
                        // read.
                        RequestPage.ShowDialogPage(new CMSetCustomType());
                        IsSelected = true;
                    }
                }
                else
                {
                    intCustomerType = ZalveZa.AppShop.ApplicationPermission.App_CustomType;
                }

                // The filter is built by joining the integer into the text, which is possible
                // because intCustomerType is an int. For example, with a value of 5: if no row of
                // the cached view has ConstValue 5, the getter returns 5; if such a row exists, it
                // returns 9999.
                if (DVCustomType.ToTable().Select("ConstValue = " + intCustomerType).Length == 0)
                {
                    return intCustomerType;
                }

                // Reached only when the current value matches a ConstValue row in DVCustomType.
                return 9999;
            }
            // Writes the same field the getter reads; it does not reset IsSelected and does not
            // check the value against DVCustomType.
            set { intCustomerType = value; }
        }

        /// <summary>
        /// 获取客户定制类型Dataview
        /// </summary>
        public static DataView DVCustomType
        {
            get
            {
                // Loaded once and then reused; if ExecuteViewQuery returns null, the query runs
                // again on the next access.
                if (dvCustomType == null)
                {
                    // Query 18700 is run with a row filter on FieldName, and the resulting view is
                    // kept for the life of the process.
                    dvCustomType = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(18700, "FieldName = 'SOLRELIACustomerTypeAllowDownload'");
                }
                return dvCustomType;
            }
        }

        /// <summary>
        /// 获取当前的的门框结构
        /// <para>返回值：返回 DataView</para>
        /// </summary>
        public static DataView WPDoorStructSeries_GetAll()
        {
            DataView dtResult;
            int intReturnValue = 0;
            CYSAREX.Data.Contants.enDataProxyError dbError = new enDataProxyError();
            string dbErrorString = "";
            int intSeqNumber = 0;

            // The series ids are fixed in code and joined straight into the IN list, so this
            // method does not use CustomerType.
            string strRelateMenu = "1,2,3,4,5,6,7";
            string sql = @"
select DoorStructSeriesID, DoorStructSeriesName, SeriesImage
from dbo.WPDoorStructSeries
where DoorStructSeriesID in (" + strRelateMenu + ")";
            // The ref arguments return the status code, error kind, error text and sequence number
            // that ParseDBReturn then checks.
            dtResult = ZalveZa.Data.WSSynCaller.DirectQuery(sql, ""
                , ref intReturnValue, ref dbError, ref dbErrorString, ref intSeqNumber);

            // The status is handed to ParseDBReturn before dtResult is returned; the table is
            // returned as DirectQuery produced it.
            WinFunction.ParseDBReturn(intReturnValue, dbError, dbErrorString);
            return dtResult;
        }

        /// <summary>
        /// 获取当前在使用的出厂系列等级信息
        /// </summary>
        /// <returns></returns>
        public static DataTable GetFactorySeriseLevel()
        {
            // Exceptions from the CustomerType read, the table building and ExecuteSP are all
            // caught here rather than passed to the caller.
            try
            {
                DataTable dtResult = new DataTable();
                dtResult.Columns.Add("CustomerType", typeof(long));
                DataRow dr = dtResult.NewRow();
                // Reading CustomerType here may open the selection dialog on first use, before any
                // server call is made.
                dr["CustomerType"] = CustomerType;
                dtResult.Rows.Add(dr);
                // AcceptChanges leaves the single condition row in the Unchanged state before the
                // table is sent as input to the procedure.
                dtResult.AcceptChanges();

                DataView dvResult = null;
                DataSet dsResult = null;
                // Procedure 8001004 returns its result in dsResult; dvResult is passed only
                // because the signature requires it and is not read afterwards.
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(8001004, dtResult, ref dvResult, ref dsResult);
                // The Tables, Rows and Columns checks run in order, so an empty DataSet or a
                // missing column gives null instead of an index or argument error.
                if ((dsResult != null) && dsResult.Tables.Count > 0 && dsResult.Tables[0].Rows.Count > 0 && dsResult.Tables[0].Columns.Contains("@DTFactorySeriseLevel"))
                {
                    // The cell holds a whole table; the as cast gives null if the cell has another
                    // type or is DBNull.
                    return dsResult.Tables[0].Rows[0]["@DTFactorySeriseLevel"] as DataTable;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                if (ex.ToString().Contains(""))
                    WinFunction.ShowNormalMessage(@"没有找到相应账套，请联系供应商！");
                else
                    WinFunction.DealWithError(ex);

                // Returns null after the exception has been passed to a WinFunction method, so
                // callers cannot tell a failure apart from an empty result.
                return null;
            }
        }

        /// <summary>
        /// Sends procedure 8001002 a condition row with the customer type and the given
        /// FactorySeriesID; this method has no try block, so exceptions from CustomerType or
        /// ExecuteSP reach the caller.
        /// </summary>
        public static DataTable GetFactorySerise(long FactorySeriesID)
        {
            DataTable dtCondition;
            dtCondition = new DataTable();
            DataRow dr;
            dtCondition.Columns.Add("CustomerType", typeof(long));
            dtCondition.Columns.Add("FactorySeriesID", typeof(long));
            dr = dtCondition.NewRow();
            dr["CustomerType"] = CustomerType;
            dr["FactorySeriesID"] = FactorySeriesID;
            dtCondition.Rows.Add(dr);
            dtCondition.AcceptChanges();
            DataView dvResult = null;
            DataSet dsResult = null;
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(8001002, dtCondition, ref dvResult, ref dsResult);
            // Reads the "@DTFactorySeries" cell of the first result row, with the same null
            // fallbacks as the other lookups.
            if ((dsResult != null) && dsResult.Tables.Count > 0 && dsResult.Tables[0].Rows.Count > 0 && dsResult.Tables[0].Columns.Contains("@DTFactorySeries"))
            {
                return dsResult.Tables[0].Rows[0]["@DTFactorySeries"] as DataTable;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Sends procedure 8001000 the same two conditions as GetFactorySerise, but expects a whole
        /// DataSet in the result cell rather than a single table.
        /// </summary>
        public static DataSet GetFactorySeriseMoreInfo(long FactorySeriesID)
        {
            DataTable dtCondition;
            DataSet dsResult = null;
            dtCondition = new DataTable();
            DataRow dr;
            dtCondition.Columns.Add("CustomerType", typeof(long));
            dtCondition.Columns.Add("FactorySeriesID", typeof(long));
            dr = dtCondition.NewRow();
            dr["CustomerType"] = CustomerType;
            dr["FactorySeriesID"] = FactorySeriesID;
            dtCondition.Rows.Add(dr);
            dtCondition.AcceptChanges();
            DataView dvResult = null;
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(8001000, dtCondition, ref dvResult, ref dsResult);
            if (dsResult != null && dsResult.Tables.Count > 0 && dsResult.Tables[0].Rows.Count > 0 && dsResult.Tables[0].Columns.Contains("@DSResult"))
            {
                // The as cast gives null if the "@DSResult" cell holds anything other than a
                // DataSet.
                return dsResult.Tables[0].Rows[0]["@DSResult"] as DataSet;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 根据门型ItemNCodeID查询该门型BOM信息
        /// </summary>
        /// <param name="ItemNCodeID"></param>
        /// <returns></returns>
        public static DataSet GetSingleBOMDoorInfo(long ItemNCodeID)
        {
            // Sends procedure 8001001 a condition row with the customer type and the given
            // ItemNCodeID; exceptions are not caught here.
            DataTable dtCondition;
            DataSet dsResult = null;

            dtCondition = new DataTable();
            DataRow dr;
            dtCondition.Columns.Add("CustomerType", typeof(long));
            dtCondition.Columns.Add("ItemNCodeID", typeof(long));
            dr = dtCondition.NewRow();
            dr["CustomerType"] = CustomerType;
            dr["ItemNCodeID"] = ItemNCodeID;
            dtCondition.Rows.Add(dr);
            dtCondition.AcceptChanges();
            DataView dvResult = null;
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(8001001, dtCondition, ref dvResult, ref dsResult);

            // Uses the same "@DSResult" column name as GetFactorySeriseMoreInfo and
            // GetAllBOMDoorInfo.
            if (dsResult != null && dsResult.Tables.Count > 0 && dsResult.Tables[0].Rows.Count > 0 && dsResult.Tables[0].Columns.Contains("@DSResult"))
            {
                return dsResult.Tables[0].Rows[0]["@DSResult"] as DataSet;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 返回所有BOM门型信息
        /// </summary>
        /// <returns></returns>
        public static DataSet GetAllBOMDoorInfo()
        {
            // Procedure 8001005 receives only the customer type, so the result depends on no
            // caller input apart from the current customer type.
            DataTable dtCondition;
            DataSet dsResult = null;
            dtCondition = new DataTable();
            DataRow dr;
            dtCondition.Columns.Add("CustomerType", typeof(long));
            dr = dtCondition.NewRow();
            dr["CustomerType"] = CustomerType;
            dtCondition.Rows.Add(dr);
            dtCondition.AcceptChanges();
            DataView dvResult = null;
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(8001005, dtCondition, ref dvResult, ref dsResult);
            if (dsResult != null && dsResult.Tables.Count > 0 && dsResult.Tables[0].Rows.Count > 0 && dsResult.Tables[0].Columns.Contains("@DSResult"))
            {
                return dsResult.Tables[0].Rows[0]["@DSResult"] as DataSet;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Both filters go to procedure 8001003 as string columns exactly as given; they are not
        /// parsed or checked on the client, and a null argument is stored as a null cell value.
        /// </summary>
        public static DataTable GetFactorySeriseList(string strStructSeries, string strFactorySeriseLevel)
        {
            DataTable dtCondition;
            dtCondition = new DataTable();
            DataRow dr;
            dtCondition.Columns.Add("CustomerType", typeof(long));
            dtCondition.Columns.Add("StructSeries", typeof(string));
            dtCondition.Columns.Add("FactorySeriseLevel", typeof(string));
            dr = dtCondition.NewRow();
            dr["CustomerType"] = CustomerType;
            dr["StructSeries"] = strStructSeries;
            dr["FactorySeriseLevel"] = strFactorySeriseLevel;
            dtCondition.Rows.Add(dr);
            dtCondition.AcceptChanges();
            DataView dvResult = null;
            DataSet dsResult = null;
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(8001003, dtCondition, ref dvResult, ref dsResult);
            // The result is expected in a "@DTSeries" column; any other name in the first row
            // gives null.
            if (dsResult != null && dsResult.Tables.Count > 0 && dsResult.Tables[0].Rows.Count > 0 && dsResult.Tables[0].Columns.Contains("@DTSeries"))
            {
                return dsResult.Tables[0].Rows[0]["@DTSeries"] as DataTable;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Procedure 8001007 receives the given property id as text alongside the customer type;
        /// exceptions are not caught here.
        /// </summary>
        public static DataTable GetBOMDoorList(string strItemPropertyNCodeID01)
        {
            DataTable dtCondition;
            dtCondition = new DataTable();
            DataRow dr;
            dtCondition.Columns.Add("CustomerType", typeof(long));
            dtCondition.Columns.Add("ItemPropertyNCodeID01", typeof(string));

            dr = dtCondition.NewRow();
            dr["CustomerType"] = CustomerType;
            dr["ItemPropertyNCodeID01"] = strItemPropertyNCodeID01;
            dtCondition.Rows.Add(dr);
            dtCondition.AcceptChanges();

            DataView dvResult = null;
            DataSet dsResult = null;
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(8001007, dtCondition, ref dvResult, ref dsResult);
            // Reads the "@DTResult" cell, the column name shared by most of the table-returning
            // lookups below.
            if ((dsResult != null) && dsResult.Tables.Count > 0 && dsResult.Tables[0].Rows.Count > 0 && dsResult.Tables[0].Columns.Contains("@DTResult"))
            {
                return dsResult.Tables[0].Rows[0]["@DTResult"] as DataTable;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Procedure 8001006 takes only the customer type; failures are caught and turned into a
        /// null return.
        /// </summary>
        public static DataTable GetBOMDoorTree()
        {
            try
            {
                DataTable dtResult = new DataTable();
                dtResult.Columns.Add("CustomerType", typeof(long));
                DataRow dr = dtResult.NewRow();
                dr["CustomerType"] = CustomerType;
                dtResult.Rows.Add(dr);
                dtResult.AcceptChanges();

                DataView dvResult = null;
                DataSet dsResult = null;
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(8001006, dtResult, ref dvResult, ref dsResult);
                if ((dsResult != null) && dsResult.Tables.Count > 0 && dsResult.Tables[0].Rows.Count > 0 && dsResult.Tables[0].Columns.Contains("@DTResult"))
                {
                    return dsResult.Tables[0].Rows[0]["@DTResult"] as DataTable;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                if (ex.ToString().Contains(""))
                    WinFunction.ShowNormalMessage(@"没有找到相应账套，请联系供应商！");
                else
                    WinFunction.DealWithError(ex);

                // Returns null after the exception has been passed to a WinFunction method, as
                // GetFactorySeriseLevel does.
                return null;
            }
        }

        public static DataTable GetReportList()
        {
            try
            {
                DataTable dtResult = new DataTable();
                dtResult.Columns.Add("CustomerType", typeof(long));
                DataRow dr = dtResult.NewRow();
                dr["CustomerType"] = CustomerType;
                dtResult.Rows.Add(dr);
                dtResult.AcceptChanges();

                DataView dvResult = null;
                DataSet dsResult = null;
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(8001008, dtResult, ref dvResult, ref dsResult);
                if ((dsResult != null) && dsResult.Tables.Count > 0 && dsResult.Tables[0].Rows.Count > 0 && dsResult.Tables[0].Columns.Contains("@DTResult"))
                {
                    return dsResult.Tables[0].Rows[0]["@DTResult"] as DataTable;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                if (ex.ToString().Contains(""))
                    WinFunction.ShowNormalMessage(@"没有找到相应账套，请联系供应商！");
                else
                    WinFunction.DealWithError(ex);

                // Failures and an empty result both end in null, so callers need to check for null
                // either way.
                return null;
            }
        }

        public static DataSet GetReportData()
        {
            try
            {
                DataTable dtResult = new DataTable();
                dtResult.Columns.Add("CustomerType", typeof(long));
                DataRow dr = dtResult.NewRow();
                dr["CustomerType"] = CustomerType;
                dtResult.Rows.Add(dr);
                dtResult.AcceptChanges();

                DataView dvResult = null;
                DataSet dsResult = null;
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(8001009, dtResult, ref dvResult, ref dsResult);
                if ((dsResult != null) && dsResult.Tables.Count > 0 && dsResult.Tables[0].Rows.Count > 0 && dsResult.Tables[0].Columns.Contains("@DSBDReport"))
                {
                    // The as cast gives null if the cell holds a DataTable or DBNull instead of a
                    // DataSet.
                    return dsResult.Tables[0].Rows[0]["@DSBDReport"] as DataSet;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                if (ex.ToString().Contains(""))
                    WinFunction.ShowNormalMessage(@"没有找到相应账套，请联系供应商！");
                else
                    WinFunction.DealWithError(ex);

                return null;
            }
        }

        /// <summary>
        /// Procedure 8001010 takes only the customer type; its result column and error handling
        /// match GetReportList.
        /// </summary>
        public static DataTable GetBDReportType()
        {
            try
            {
                DataTable dtResult = new DataTable();
                dtResult.Columns.Add("CustomerType", typeof(long));
                DataRow dr = dtResult.NewRow();
                dr["CustomerType"] = CustomerType;
                dtResult.Rows.Add(dr);
                dtResult.AcceptChanges();

                DataView dvResult = null;
                DataSet dsResult = null;
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(8001010, dtResult, ref dvResult, ref dsResult);
                if ((dsResult != null) && dsResult.Tables.Count > 0 && dsResult.Tables[0].Rows.Count > 0 && dsResult.Tables[0].Columns.Contains("@DTResult"))
                {
                    return dsResult.Tables[0].Rows[0]["@DTResult"] as DataTable;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                if (ex.ToString().Contains(""))
                    WinFunction.ShowNormalMessage(@"没有找到相应账套，请联系供应商！");
                else
                    WinFunction.DealWithError(ex);

                return null;
            }
        }

        /// <summary>
        /// Adds the given ReportTypeID to the condition row next to the customer type and calls
        /// procedure 8001011.
        /// </summary>
        public static DataTable GetBDReportInfoByReportTypeID(long ReportTypeID)
        {
            try
            {
                DataTable dtResult = new DataTable();
                dtResult.Columns.Add("CustomerType", typeof(long));
                dtResult.Columns.Add("ReportTypeID", typeof(long));
                DataRow dr = dtResult.NewRow();
                dr["CustomerType"] = CustomerType;
                dr["ReportTypeID"] = ReportTypeID;
                dtResult.Rows.Add(dr);
                dtResult.AcceptChanges();

                DataView dvResult = null;
                DataSet dsResult = null;
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(8001011, dtResult, ref dvResult, ref dsResult);
                if ((dsResult != null) && dsResult.Tables.Count > 0 && dsResult.Tables[0].Rows.Count > 0 && dsResult.Tables[0].Columns.Contains("@DTResult"))
                {
                    return dsResult.Tables[0].Rows[0]["@DTResult"] as DataTable;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                // The same two-way message handling as the other catch blocks; the method then
                // returns null.
                if (ex.ToString().Contains(""))
                    WinFunction.ShowNormalMessage(@"没有找到相应账套，请联系供应商！");
                else
                    WinFunction.DealWithError(ex);

                return null;
            }
        }

        /// <summary>
        /// Builds the same condition row as GetBDReportInfoByReportTypeID but calls procedure
        /// 8001012, so the two differ only in the procedure id they use.
        /// </summary>
        public static DataTable GetBDReportTemplateByReportTypeID(long ReportTypeID)
        {
            try
            {
                DataTable dtResult = new DataTable();
                dtResult.Columns.Add("CustomerType", typeof(long));
                dtResult.Columns.Add("ReportTypeID", typeof(long));
                DataRow dr = dtResult.NewRow();
                dr["CustomerType"] = CustomerType;
                dr["ReportTypeID"] = ReportTypeID;
                dtResult.Rows.Add(dr);
                dtResult.AcceptChanges();

                DataView dvResult = null;
                DataSet dsResult = null;
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(8001012, dtResult, ref dvResult, ref dsResult);
                if ((dsResult != null) && dsResult.Tables.Count > 0 && dsResult.Tables[0].Rows.Count > 0 && dsResult.Tables[0].Columns.Contains("@DTResult"))
                {
                    return dsResult.Tables[0].Rows[0]["@DTResult"] as DataTable;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                // Shows a message through WinFunction before returning null, like the other
                // lookups that catch their exceptions.
                if (ex.ToString().Contains(""))
                    WinFunction.ShowNormalMessage(@"没有找到相应账套，请联系供应商！");
                else
                    WinFunction.DealWithError(ex);

                return null;
            }
        }
    }
}
