/*
 * Reads prices and door BOM parameter data from the database through WSSynCaller and returns them
 * as decimals, views or lists. Most query methods build a SQL string from their arguments and run
 * it with DirectQuery, Execute or GetOnePage. They then pass the error outputs to
 * WinFunction.ParseDBReturn and only afterwards read the result. The price methods return zero
 * both when no row matches and when the price column is null, so callers cannot tell those cases
 * apart. The stock-price methods read IMBalItem, while the Last methods take the newest approved
 * stock bill line, ordered by bill date, creation time and detail ID.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZalveZa.Data;
using ZalveZa.Helper;
using System.Runtime.CompilerServices;
namespace ZalveZa.PageCommon
{
    public partial class CommonHelper
    {
        /// <summary>
        /// Returns the StockPrice of the first IMBalItem row for the item whose attributes match
        /// the non-empty arguments.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        public static decimal GetGlassPrice( Int64 lItemNCodeID, decimal decItemAttrib1, decimal decItemAttrib2, decimal decItemAttrib3, string strItemAttrib5, string strItemAttrib6 )
        {
            int intErr = 0;
            CYSAREX.Data.Contants.enDataProxyError enumErr;
            string strErr;
            int intUpdateCount;
            string strSQL;
            System.Data.DataView dvMain;
            strSQL = " \r\nselect StockPrice\r\nfrom dbo.IMBalItem\r\nwhere ItemNCodeID = " + lItemNCodeID;
            // A zero attribute adds no condition, so it matches rows with any value in that
            // column; a nonzero one is compared against isnull(column,0). Example: attributes 1.5,
            // 0, 0 with blank strings give only "where ItemNCodeID = N and
            // isnull(ItemAttrib1,0)=1.5".
            if ( decItemAttrib1 != decimal.Zero )
            {
                strSQL = strSQL + " and isnull(ItemAttrib1,0)=" + decItemAttrib1;
            }
            if ( decItemAttrib2 != decimal.Zero )
            {
                strSQL = strSQL + " and isnull(ItemAttrib2,0)=" + decItemAttrib2;
            }
            if ( decItemAttrib3 != decimal.Zero )
            {
                strSQL = strSQL + " and isnull(ItemAttrib3,0)=" + decItemAttrib3;
            }
            // Trim is called directly, so both string attributes must be non-null here, unlike in
            // the Last methods, which map null to an empty string. Single quotes are doubled so
            // the value stays inside the SQL string literal.
            if ( strItemAttrib5.Trim() != "" )
            {
                strSQL = strSQL + " and isnull(ItemAttrib5,'')='" + strItemAttrib5.Replace( "'", "''" ) + "'";
            }
            if ( strItemAttrib6.Trim() != "" )
            {
                strSQL = strSQL + " and isnull(ItemAttrib6,'')='" + strItemAttrib6.Replace( "'", "''" ) + "'";
            }
            enumErr = 0;
            strErr = "";
            intUpdateCount = 0;
            // The view is read only after ParseDBReturn has been given the error outputs of this
            // call.
            dvMain = ZalveZa.Data.WSSynCaller.DirectQuery( strSQL, "", ref intErr, ref enumErr, ref strErr, ref intUpdateCount );
            ZalveZa.Helper.WinFunction.ParseDBReturn( intErr, enumErr, strErr );
            // The query has no ORDER BY, so when several balance rows match, whichever row comes
            // back first supplies the price.
            if ( dvMain.Count == 0 )
            {
                return decimal.Zero;
            }
            // A null StockPrice is handled the same way as a missing row and yields zero.
            if ( dvMain[0]["StockPrice"] == DBNull.Value )
            {
                return 0;
            }
            return Convert.ToDecimal( dvMain[0]["StockPrice"] );
        }
        /// <summary>
        /// Returns the CostPrice of the newest detail line that matches the item and all five
        /// attributes, on a header with ApproveStatus 2 and BDBillClassID 102.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        public static decimal GetLastGlassPrice( Int64 lItemNCodeID, decimal decItemAttrib1, decimal decItemAttrib2, decimal decItemAttrib3, string strItemAttrib5, string strItemAttrib6 )
        {
            int intErr = 0;
            CYSAREX.Data.Contants.enDataProxyError enumErr;
            string strErr;
            int intUpdateCount;
            string strSQL;
            System.Data.DataView dvMain;
            // Unlike GetGlassPrice, every attribute is always compared, so a zero argument matches
            // only rows whose attribute is zero or null, and a null or empty string matches only
            // empty or null values. The ordering picks the latest BillDate, then the latest
            // CreateTime, then the highest StockBillDetailID, which separates lines within one
            // bill.
            strSQL = string.Format( " \r\nselect  top 1 sd.CostPrice, bb.BillDate, bb.CreateTime\r\nfrom    dbo.IMStockBillDetail sd\r\n    inner join dbo.IMStockBillHeader bb on \r\n        sd.StockBillNo = bb.StockBillNo\r\nwhere   sd.ItemNCodeID = {0} and isnull(sd.ItemAttrib1,0)={1} and isnull(sd.ItemAttrib2,0)=isnull({2},0) and isnull(sd.ItemAttrib3,0)=isnull({3},0) and isnull(sd.ItemAttrib5,'')='{4}' and isnull(sd.ItemAttrib6,'')='{5}' and bb.ApproveStatus = 2 and bb.BDBillClassID = 102\r\norder   by bb.BillDate desc, bb.CreateTime desc, sd.StockBillDetailID desc\r\n", lItemNCodeID, decItemAttrib1, decItemAttrib2, decItemAttrib3, ( strItemAttrib5 ?? "" ).Replace( "'", "''" ), ( strItemAttrib6 ?? "" ).Replace( "'", "''" ) );
            enumErr = 0;
            strErr = "";
            intUpdateCount = 0;
            dvMain = ZalveZa.Data.WSSynCaller.DirectQuery( strSQL, "", ref intErr, ref enumErr, ref strErr, ref intUpdateCount );
            ZalveZa.Helper.WinFunction.ParseDBReturn( intErr, enumErr, strErr );
            if ( dvMain.Count == 0 )
            {
                return decimal.Zero;
            }
            if ( dvMain[0]["CostPrice"] == DBNull.Value )
            {
                return 0;
            }
            return Convert.ToDecimal( dvMain[0]["CostPrice"] );
        }
        /// <summary>
        /// Same lookup as GetLastGlassPrice, except that the caller supplies the bill class. It is
        /// written into the SQL as a quoted string, with quotes doubled, and a null class is sent
        /// as an empty string.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        public static decimal GetLastGlassPriceByBDBillClassID( Int64 lItemNCodeID, decimal decItemAttrib1, decimal decItemAttrib2, decimal decItemAttrib3, string strItemAttrib5, string strItemAttrib6, string strBDBillClassID )
        {
            int intErr = 0;
            CYSAREX.Data.Contants.enDataProxyError enumErr;
            string strErr;
            int intUpdateCount;
            string strSQL;
            System.Data.DataView dvMain;
            strSQL = string.Format( " \r\nselect  top 1 sd.CostPrice, bb.BillDate, bb.CreateTime\r\nfrom    dbo.IMStockBillDetail sd\r\n    inner join dbo.IMStockBillHeader bb on \r\n        sd.StockBillNo = bb.StockBillNo\r\nwhere   sd.ItemNCodeID = {0} and isnull(sd.ItemAttrib1,0)={1} and isnull(sd.ItemAttrib2,0)=isnull({2},0) and isnull(sd.ItemAttrib3,0)=isnull({3},0) and isnull(sd.ItemAttrib5,'')='{4}' and isnull(sd.ItemAttrib6,'')='{5}' and bb.ApproveStatus = 2 and bb.BDBillClassID = '{6}'\r\norder   by bb.BillDate desc, bb.CreateTime desc, sd.StockBillDetailID desc\r\n", lItemNCodeID, decItemAttrib1, decItemAttrib2, decItemAttrib3, ( strItemAttrib5 ?? "" ).Replace( "'", "''" ), ( strItemAttrib6 ?? "" ).Replace( "'", "''" ), ( strBDBillClassID ?? "" ).Replace( "'", "''" ) );
            enumErr = 0;
            strErr = "";
            intUpdateCount = 0;
            dvMain = ZalveZa.Data.WSSynCaller.DirectQuery( strSQL, "", ref intErr, ref enumErr, ref strErr, ref intUpdateCount );
            ZalveZa.Helper.WinFunction.ParseDBReturn( intErr, enumErr, strErr );
            if ( dvMain.Count == 0 )
            {
                return decimal.Zero;
            }
            if ( dvMain[0]["CostPrice"] == DBNull.Value )
            {
                return 0;
            }
            return Convert.ToDecimal( dvMain[0]["CostPrice"] );
        }
        /// <summary>
        /// Looks up StockPrice by item ID alone, with no attribute conditions, so an item stored
        /// under several attribute combinations returns whichever balance row comes first.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        public static decimal GetFittingPrice( Int64 lItemNCodeID )
        {
            int intErr = 0;
            CYSAREX.Data.Contants.enDataProxyError enumErr;
            string strErr;
            int intUpdateCount;
            string strSQL;
            System.Data.DataView dvMain;
            strSQL = " \r\nselect *\r\nfrom dbo.IMBalItem\r\nwhere ItemNCodeID = " + lItemNCodeID + "\r\n";
            enumErr = 0;
            strErr = "";
            intUpdateCount = 0;
            dvMain = ZalveZa.Data.WSSynCaller.DirectQuery( strSQL, "", ref intErr, ref enumErr, ref strErr, ref intUpdateCount );
            ZalveZa.Helper.WinFunction.ParseDBReturn( intErr, enumErr, strErr );
            if ( dvMain.Count == 0 )
            {
                return decimal.Zero;
            }
            if ( dvMain[0]["StockPrice"] == DBNull.Value )
            {
                return 0;
            }
            return Convert.ToDecimal( dvMain[0]["StockPrice"] );
        }
        /// <summary>
        /// Attribute-free counterpart of GetLastGlassPrice: it returns the CostPrice of the newest
        /// approved class-102 bill line for the item, whatever its attributes are.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        public static decimal GetLastFittingPrice( Int64 lItemNCodeID )
        {
            int intErr = 0;
            CYSAREX.Data.Contants.enDataProxyError enumErr;
            string strErr;
            int intUpdateCount;
            string strSQL;
            System.Data.DataView dvMain;
            // The ordering is the same as in the glass methods, so the same line wins when several
            // bills share a BillDate.
            strSQL = " \r\nselect top 1 CostPrice,BillDate,CreateTime\r\nfrom dbo.IMStockBillDetail sd\r\ninner join dbo.IMStockBillHeader bb on sd.StockBillNo = bb.StockBillNo\r\nwhere ItemNCodeID = " + lItemNCodeID + " and ApproveStatus=2 and BDBillClassID = 102\r\n" + "order by BillDate desc,CreateTime desc, sd.StockBillDetailID desc\r\n";
            enumErr = 0;
            strErr = "";
            intUpdateCount = 0;
            dvMain = ZalveZa.Data.WSSynCaller.DirectQuery( strSQL, "", ref intErr, ref enumErr, ref strErr, ref intUpdateCount );
            ZalveZa.Helper.WinFunction.ParseDBReturn( intErr, enumErr, strErr );
            if ( dvMain.Count == 0 )
            {
                return decimal.Zero;
            }
            if ( dvMain[0]["CostPrice"] == DBNull.Value )
            {
                return 0;
            }
            return Convert.ToDecimal( dvMain[0]["CostPrice"] );
        }
        /// <summary>
        /// Same as GetLastFittingPrice, but the bill class comes from the caller as a quoted
        /// string; null is sent as an empty string.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        public static decimal GetLastFittingPriceByBDBillClassID( Int64 lItemNCodeID, string strBDBillClassID )
        {
            int intErr = 0;
            CYSAREX.Data.Contants.enDataProxyError enumErr;
            string strErr;
            int intUpdateCount;
            string strSQL;
            System.Data.DataView dvMain;
            strSQL = " \r\nselect top 1 CostPrice,BillDate,CreateTime\r\nfrom dbo.IMStockBillDetail sd\r\ninner join dbo.IMStockBillHeader bb on sd.StockBillNo = bb.StockBillNo\r\nwhere ItemNCodeID = " + lItemNCodeID + " and ApproveStatus=2 and BDBillClassID = '" + ( strBDBillClassID ?? "" ).Replace( "'", "''" ) + "'\r\n" + "order by BillDate desc,CreateTime desc, sd.StockBillDetailID desc\r\n";
            enumErr = 0;
            strErr = "";
            intUpdateCount = 0;
            dvMain = ZalveZa.Data.WSSynCaller.DirectQuery( strSQL, "", ref intErr, ref enumErr, ref strErr, ref intUpdateCount );
            ZalveZa.Helper.WinFunction.ParseDBReturn( intErr, enumErr, strErr );
            if ( dvMain.Count == 0 )
            {
                return decimal.Zero;
            }
            if ( dvMain[0]["CostPrice"] == DBNull.Value )
            {
                return 0;
            }
            return Convert.ToDecimal( dvMain[0]["CostPrice"] );
        }
        /// <summary>
        /// Sends one configuration key and value to server procedure 1009800 as a single-row table
        /// named IN. The SessionID and LoginName columns are declared but never filled, so they go
        /// as null, and ConfigSort is always 0.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        static void _YesSync( object ConfigKey, object ConfigValue )
        {
            System.Data.DataTable dtParam = new System.Data.DataTable( "IN" );
            dtParam.Columns.Add( "SessionID", typeof( Int64 ) );
            dtParam.Columns.Add( "LoginName", typeof( string ) );
            dtParam.Columns.Add( "ConfigKey", typeof( string ) );
            dtParam.Columns.Add( "ConfigValue", typeof( string ) );
            dtParam.Columns.Add( "ConfigSort", typeof( short ) );
            System.Data.DataRow drParam = dtParam.NewRow();
            drParam[ "ConfigKey" ] = ConfigKey;
            drParam[ "ConfigValue" ] = ConfigValue;
            drParam[ "ConfigSort" ] = 0;
            dtParam.Rows.Add( drParam );
            // AcceptChanges moves the added row to the Unchanged state before the table is handed
            // to Execute.
            dtParam.AcceptChanges();
            int intErr = 0;
            CYSAREX.Data.Contants.enDataProxyError enumDataProxyError = 0;
            string strErr = "";
            int intUpdateCount = 0;
            System.Data.DataView dvMain = null;
            System.Data.DataSet dsMain = null;
            ZalveZa.Data.WSSynCaller.Execute( 1009800, dtParam, "", ref dvMain, ref dsMain, ref intErr, ref enumDataProxyError, ref strErr, ref intUpdateCount );
            ZalveZa.Helper.WinFunction.ParseDBReturn( intErr, enumDataProxyError, strErr );
        }
        /// <summary>
        /// Runs stored procedure 34911 through ClientExcuteSQL with a one-row table whose only
        /// column, TempID, is left null. The returned view and data set are discarded, and no error
        /// outputs are checked here.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        public static void ReCreateView()
        {
            System.Data.DataTable dtParam = new System.Data.DataTable();
            dtParam.Columns.Add( "TempID", typeof( Int64 ) );
            System.Data.DataRow drParam = dtParam.NewRow();
            dtParam.Rows.Add( drParam );
            System.Data.DataView dvMain = null;
            System.Data.DataSet dsMain = null;
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP( 34911, dtParam, ref dvMain, ref dsMain );
        }
        /// <summary>
        /// Sets the out discount to -0.99 whatever the inputs are.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        public static void GetDoorPriceDiscount_PriceSheet( System.Data.DataRow drv, Int64 lCustomerNCodeID, DateTime timeBillDate, decimal decQty, out decimal decDoorPriceDiscount )
        {
            decDoorPriceDiscount = -0.99M;
        }
        /// <summary>
        /// Sets all three out values to zero whatever the inputs are.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        public static void GetPriceByQty_Invoice( System.Data.DataRow drBillDetail, out decimal decRealQuotePrice, out int intPriceSourceType, out Int64 SPSheetID4Quote, decimal decDoorComputePriceQty, Int64 lCustomerNCodeID, string strBillDate )
        {
            decRealQuotePrice = decimal.Zero;
            intPriceSourceType = 0;
            SPSheetID4Quote = 0;
        }
        /// <summary>
        /// Loads the parameter rows of a parameter group and overlays on them the verify flag and
        /// default value stored for one door header, then returns the group view with the merged
        /// values.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        public static System.Data.DataView GetBOMParmSet( Int64 lDoorParmGroupHeaderID, Int64 lBOMDoorHeaderID )
        {
            int intErr;
            CYSAREX.Data.Contants.enDataProxyError enumErr;
            string strErr;
            int intSPID;
            string strWhere;
            string strFields;
            System.Data.DataView dvParm;
            System.Data.DataView dvParmValue;
            intErr = 0;
            enumErr = 0;
            strErr = "";
            dvParm = null;
            intSPID = 39800;
            strWhere = " DoorParmGroupHeaderID=" + lDoorParmGroupHeaderID;
            // The first query reads the group's parameter rows through paging procedure 39800,
            // filtered by group header ID.
            dvParm = ZalveZa.Data.WSSynCaller.GetOnePage( false, intSPID, strWhere, ref intErr, ref enumErr, ref strErr );
            ZalveZa.Helper.WinFunction.ParseDBReturn( intErr, enumErr, strErr );
            intErr = 0;
            enumErr = 0;
            strErr = "";
            intSPID = 34901;
            strWhere = " BOMDoorHeaderID=" + lBOMDoorHeaderID;
            strFields = "BOMDoorParmID,BOMDoorParmIsVerify,DefaultValue";
            // The second query reads only the ID, verify flag and default value of each parameter
            // for the door header, through procedure 34901.
            dvParmValue = ZalveZa.Data.WSSynCaller.GetOnePage( false, intSPID, strFields, strWhere, ref intErr, ref enumErr, ref strErr );
            ZalveZa.Helper.WinFunction.ParseDBReturn( intErr, enumErr, strErr );
            // Each group row is edited in place, so the returned view carries the merged data. A
            // null or empty BOMDoorParmID converts to an empty string, and that row is skipped.
            foreach ( System.Data.DataRowView drv in dvParm )
            {
                string strBOMDoorParmID = drv[ "BOMDoorParmID" ].ToString();
                if ( strBOMDoorParmID == "" )
                {
                    continue;
                }
                // RowFilter is reset on each pass, so dvParmValue[0] is the first value row for
                // the current parameter, and the filter stays on the last ID after the loop.
                // Parameters with no value row keep their group settings unchanged.
                dvParmValue.RowFilter = "BOMDoorParmID=" + strBOMDoorParmID;
                if ( dvParmValue.Count <= 0 )
                {
                    continue;
                }
                // The verify flag is copied only when it is non-null and nonzero, so a door value
                // of zero or null never clears a flag set on the group row. The default value
                // below is copied unconditionally, even when it is null.
                if ( dvParmValue[ 0 ][ "BOMDoorParmIsVerify" ] != DBNull.Value && Convert.ToInt32( dvParmValue[ 0 ][ "BOMDoorParmIsVerify" ] ) != 0 )
                {
                    drv[ "BOMDoorParmIsVerify" ] = dvParmValue[ 0 ][ "BOMDoorParmIsVerify" ];
                }
                drv[ "DefaultValue" ] = dvParmValue[ 0 ][ "DefaultValue" ];
            }
            return dvParm;
        }

        /// <summary>
        /// Collects the codes of every parameter whose ParmIsUsedByFormula or ParmCodeContent is 1
        /// or 2, across all doors.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        public static System.Collections.Generic.List<string> GetParmUsedByFormula()
        {
            System.Collections.Generic.List<string> lstBOMParmCode = new System.Collections.Generic.List<string>();
            string strSQL = @"
select p.BOMParmCode
from dbo.MMBOMDoorParm p
where p.ParmIsUsedByFormula in( 1, 2 ) or ParmCodeContent in( 1, 2 )";
            int intErr = 0;
            CYSAREX.Data.Contants.enDataProxyError enumErr = 0;
            string strErr = "";
            int intUpdateCount = 0;
            System.Data.DataView dv = ZalveZa.Data.WSSynCaller.DirectQuery( strSQL, "", ref intErr, ref enumErr, ref strErr, ref intUpdateCount );
            ZalveZa.Helper.WinFunction.ParseDBReturn( intErr, enumErr, strErr );
            // A null or empty view leaves the list empty. Otherwise codes are trimmed of trailing
            // spaces, blank codes are skipped, and duplicates are kept in query order.
            if ( dv != null && dv.Count > 0 )
            {
                foreach ( System.Data.DataRowView dr in dv )
                {
                    if ( dr[ "BOMParmCode" ].ToString().TrimEnd() != "" )
                    {
                        lstBOMParmCode.Add( dr[ "BOMParmCode" ].ToString().TrimEnd() );
                    }
                }
            }
            return lstBOMParmCode;
        }
        /// <summary>
        /// Builds the same list for one door header. A parameter qualifies when its value row or
        /// its definition has ParmIsUsedByFormula 1 or 2, or when ParmCodeContent is 1 or 2.
        /// Because of the outer parentheses, the header filter applies to all three cases.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        public static System.Collections.Generic.List<string> GetParmUsedByFormula( long lBOMDoorHeaderID )
        {
            System.Collections.Generic.List<string> lstBOMParmCode = new System.Collections.Generic.List<string>();
            string strSQL = string.Format( @"
select p.BOMParmCode
from MMBOMDoorParmValue v 
	inner join dbo.MMBOMDoorParm p on
		v.BOMDoorParmID = p.BOMDoorParmID
where ( (v.ParmIsUsedByFormula in( 1, 2 ) or p.ParmIsUsedByFormula in( 1, 2 ) ) or ParmCodeContent in( 1, 2 ) ) and v.BOMDoorHeaderID = {0} ", lBOMDoorHeaderID );
            int intErr = 0;
            CYSAREX.Data.Contants.enDataProxyError enumErr = 0;
            string strErr = "";
            int intUpdateCount = 0;
            System.Data.DataView dv = ZalveZa.Data.WSSynCaller.DirectQuery( strSQL, "", ref intErr, ref enumErr, ref strErr, ref intUpdateCount );
            ZalveZa.Helper.WinFunction.ParseDBReturn( intErr, enumErr, strErr );
            // A parameter with several value rows under the header appears once per row, since
            // duplicates are not removed.
            if ( dv != null && dv.Count > 0 )
            {
                foreach ( System.Data.DataRowView dr in dv )
                {
                    if ( dr[ "BOMParmCode" ].ToString().TrimEnd() != "" )
                    {
                        lstBOMParmCode.Add( dr[ "BOMParmCode" ].ToString().TrimEnd() );
                    }
                }
            }
            return lstBOMParmCode;
        }
    }
}
