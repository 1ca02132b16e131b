/*
 * Filters a project material list query to the BOM headers and invoice detail rows passed in page
 * parameters, and handles two custom actions. "btnOptimize" checks the selected material rows,
 * opens a profile-cutting optimization dialog and loads its results into the material result grid,
 * keeping a copy of the rows it sent. "btnMeterial" sums the selected optimization results by
 * item, length and color. It then uses that stored copy and a database query to find invoice
 * detail rows that already have a stock bill, and opens a new bill page filled with the totals.
 * The already-billed check in "btnMeterial" only has data once an optimization on this page has
 * succeeded.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using System.Linq;
using System.Text;
using ZalveZa.Data;
using ZalveZa.IUI;
using CYSAREX.Data.Contants;
using ZalveZa.BaseType;
using ZalveZa.UIBase;
using ZalveZa.Helper;
using ZalveZa.Presentation;
using ZalveZa.PERef;
using ZalveZa.AppContext;
using ZalveZa.UIBase_Perm;
using ZalveZa.Framework;
using ZalveZa.UIControl;
using ZalveZa.IAdapter;
using ZalveZa.Adapter;
using ZalveZa.IData;
using ZalveZa.PT.Presentation;
using ZalveZa.PrjLib.Presentation;
using ZalveZa.PrjLib_Perm.Presentation;

namespace ZalveZa.PT.Presentation
{
    /// <summary>
    /// 投标项目物料清单查询
    /// </summary>
    public partial class PTInvoiceMeterialList4Meterial_Query : PresentationQueryPerm
    {
        /// <summary>
        /// Adds a fixed filter to whatever grid criteria the user entered, then passes the field
        /// criteria and paging arguments through unchanged in a new event args object.
        /// </summary>
        protected override void OnPerformQuery( PerformQueryEventArgs e )
        {
            string _criteriaFields = e.FieldsCriteria;
            string _criteriaGrid = e.GridCriteria;
            int _pageIndex = e.ToPageIndex;
            bool _FirstPage = e.ToFirstPage;
            bool _lastPage = e.ToLastPage;

            //重写RowFilter使查询BOM Id可过滤多个值
            if ( _criteriaGrid != "" )
            {
                // Joins the user's grid filter to the fixed filter. With an empty grid filter
                // nothing is prefixed, so the expression never starts with "and".
                _criteriaGrid += " and ";
            }
            string _bomheaderid = ( ( string )PageParms[ "BOMHeaderIDStr" ].ToString( ).TrimEnd( ) );
            if ( _bomheaderid == "" )
            {
                // An empty BOM header list becomes 0 so the first "in (...)" list is never empty.
                _bomheaderid = "0";
            }
            string _invoicedetailidstr = ( ( string )PageParms[ "InvoiceDetailIDStr" ].ToString( ).TrimEnd( ) );
            string _cfBOMHeaderID = ( ( string )PageParms[ "CFBOMHeaderIDStr" ].ToString( ).TrimEnd( ) );
            // Example: with BOMHeaderIDStr "5,6", InvoiceDetailIDStr "11" and CFBOMHeaderIDStr
            // "9", the appended text reads BOMDoorFormulaType=0 and ((BOMHeaderID in (5,6) and
            // InvoiceDetailID in (11))or BOMHeaderID in (9)). Rows of the CF headers therefore
            // pass whatever their invoice detail ID.
            _criteriaGrid += "BOMDoorFormulaType=0 and ((BOMHeaderID in (" + _bomheaderid + ") and InvoiceDetailID in (" + _invoicedetailidstr + "))"
                + ( _cfBOMHeaderID == "" ? "" : ( "or BOMHeaderID in (" + _cfBOMHeaderID + ")" ) ) + ") ";

            base.OnPerformQuery( new PerformQueryEventArgs( _criteriaFields, _criteriaGrid, _pageIndex, _FirstPage, _lastPage ) );
        }

        /// <summary>
        /// Dispatches the two custom buttons. Any other action name goes straight to the base
        /// implementation at the end.
        /// </summary>
        protected override void CustomAction( string strAction )
        {
            // 型材优化
            if ( strAction == "btnOptimize" )
            {
                try
                {
                    // Counters and comma-terminated, 1-based row lists for the three rejection
                    // reasons and for rows already optimized; the lists feed the messages below.
                    int _nullINCodeIDCnt = 0;
                    int _errLenCount = 0;
                    int _errQtyCount = 0;
                    int _optimismCnt = 0;
                    string _nullINCodeIDRows = string.Empty;
                    string _errLenRows = string.Empty;
                    string _errQtyRows = string.Empty;
                    string _optimismRows = string.Empty;

                    // _dt receives only the schema of the result table; rows are added one by one
                    // through ImportRow.
                    DataView _dv = ( DataView )this.AdapterResult.ReadDataSource( );
                    DataTable _dt = ( DataTable )_dv.Table.Clone( );
                    DataTable _dt4Optimismed = null;
                    // The already-optimized lookup runs only when invoice detail IDs are given.
                    // Otherwise _dt4Optimismed stays null and no row is flagged as optimized.
                    if ( PageParms[ "InvoiceDetailIDStr" ].ToString( ).TrimEnd( ) != string.Empty )
                    {
                        _dt4Optimismed = this.QueryOptimoized( PageParms[ "InvoiceDetailIDStr" ].ToString( ).TrimEnd( ) ).Table;
                    }

                    // Reported row numbers are positions in the view plus one, so they follow the
                    // grid's order rather than the table's.
                    for ( int i = 0; i < _dv.Count; i++ )
                    {
                        DataRowView _drv = ( DataRowView )_dv[ i ];
                        long _invDetailID = _drv[ "InvoiceDetailID" ] == System.DBNull.Value ? 0 : Convert.ToInt64( _drv[ "InvoiceDetailID" ] );
                        // Only checked rows that have a BOMCustomerAutoID are considered; other
                        // rows are skipped without being counted anywhere.
                        if ( _drv[ "Z_Select" ] != null && _drv[ "Z_Select" ] != System.DBNull.Value && Convert.ToBoolean( _drv[ "Z_Select" ] ) == true
                            && _drv[ "BOMCustomerAutoID" ] != System.DBNull.Value )
                        {
                            // The checks are exclusive and run in order: missing item code, then
                            // non-positive length, then non-positive quantity. A rejected row is
                            // counted once, under the first failing check, and is not sent to
                            // optimization.
                            if ( _drv[ "ChildItemNCodeID" ] == System.DBNull.Value )
                            {
                                _nullINCodeIDCnt += 1;
                                _nullINCodeIDRows += string.Format( "{0},", ( i + 1 ) );
                            }
                            else if ( _drv[ "ItemAttrib1Value" ] == System.DBNull.Value || ( Convert.ToDecimal( _drv[ "ItemAttrib1Value" ] ) <= 0 ) )
                            {
                                _errLenCount += 1;
                                _errLenRows += string.Format( "{0},", ( i + 1 ) );
                            }
                            else if ( _drv[ "ChildItemQty" ] == System.DBNull.Value || ( Convert.ToDecimal( _drv[ "ChildItemQty" ] ) <= 0 ) )
                            {
                                _errQtyCount += 1;
                                _errQtyRows += string.Format( "{0},", ( i + 1 ) );
                            }
                            else if ( _dt4Optimismed != null && _dt4Optimismed.Select( "InvoiceDetailID = " + _invDetailID ).Length > 0 )
                            {
                                _optimismCnt += 1;
                                _optimismRows += string.Format( "{0},", ( i + 1 ) );
                                _dt.ImportRow( _drv.Row );
                            }
                            else
                            {
                                _dt.ImportRow( _drv.Row );
                            }
                        }
                    }

                    #region 文本提示
                    // Rejected rows are only reported. If no valid row remains, the method stops
                    // after an informational message; otherwise the user must answer Yes before
                    // the dialog opens.
                    StringBuilder _infos = new StringBuilder( );
                    if ( _nullINCodeIDCnt > 0 || _errLenCount > 0 || _errQtyCount > 0 )
                    {
                        _infos.Append( "" );
                        if ( _nullINCodeIDCnt > 0 )
                        {
                            // Substring drops the trailing comma of the row list. The count > 0
                            // guard ensures the list holds at least one entry.
                            _infos.AppendFormat( "没有型材编码 {0} 行（行号：{1}）\n", _nullINCodeIDCnt, _nullINCodeIDRows.Substring( 0, _nullINCodeIDRows.Length - 1 ) );
                        }
                        if ( _errLenCount > 0 )
                        {
                            _infos.AppendFormat( "长度小于等于0 {0} 行（行号：{1}）\n", _errLenCount, _errLenRows.Substring( 0, _errLenRows.Length - 1 ) );
                        }
                        if ( _errQtyCount > 0 )
                        {
                            _infos.AppendFormat( "数量小于等于0 {0} 行（行号：{1}）\n", _errQtyCount, _errQtyRows.Substring( 0, _errQtyRows.Length - 1 ) );
                        }
                    }
                    if ( _infos.Length > 0 )
                    {
                        _infos.Append( "" );
                        if ( _dt.Rows.Count == 0 )
                        {
                            _infos.Append( "" );
                            WinFunction.ShowNormalMessage( _infos.ToString( ) );
                            return;
                        }

                        if ( _optimismCnt > 0 )
                        {
                            _infos.AppendFormat( "\n\n存在已型材优化并领料 {0} 行（行号：{1}）\n\n", _optimismCnt, _optimismRows.Substring( 0, _optimismRows.Length - 1 ) );
                        }
                        else
                        {
                            _infos.Append( "" );
                        }
                        _infos.Append( "" );

                        if ( WinFunction.ShowConfirmMessage( _infos.ToString( ) ) != DialogResult.Yes )
                        {
                            return;
                        }
                    }
                    else
                    {
                        // With no rejected rows, at least one valid row is still required, and
                        // already-optimized rows still need a Yes.
                        if ( _dt.Rows.Count == 0 )
                        {
                            WinFunction.ShowNormalMessage( "请先选择有效的材料行！" );
                            return;
                        }
                        if ( _optimismCnt > 0 )
                        {
                            _infos.AppendFormat( "存在已型材优化并领料 {0} 行（行号：{1}）\n\n", _optimismCnt, _optimismRows.Substring( 0, _optimismRows.Length - 1 ) );
                            _infos.Append( "" );

                            if ( WinFunction.ShowConfirmMessage( _infos.ToString( ) ) != DialogResult.Yes )
                            {
                                return;
                            }
                        }
                    }

                    #endregion

                    // Renames the copied columns to the names the optimization dialog reads and
                    // that GetOptimizedInvoiceDetailIDs later reads from _dtOptimizeMeterial. Only
                    // the clone is renamed; the grid's own table keeps its names.
                    _dt.Columns[ "ChildItemNCodeID" ].ColumnName = "ItemNCodeID";
                    _dt.Columns[ "ChildItemNCode" ].ColumnName = "ItemNCode";
                    _dt.Columns[ "ChildItemNCodeName" ].ColumnName = "ItemNCodeName";
                    _dt.Columns[ "ItemAttrib1Value" ].ColumnName = "ItemAttrib1";
                    _dt.Columns[ "ItemAttrib4Value" ].ColumnName = "ItemAttrib4";
                    _dt.Columns[ "ChildItemQty" ].ColumnName = "ItemQty";

                    //型材优化请求.
                    frmPutMeterialOptimize _frm = new frmPutMeterialOptimize( );
                    _frm.materialTable = _dt;
                    // The stock table handed to the dialog is an empty clone of the material
                    // result schema.
                    _frm.stockTable = ( ( DataTable )( ( DataView )this.adapterResultMaterial.ReadDataSource( ) ).Table.Clone( ) );
                    RequestPage.ShowDialogPage( _frm );
                    // If the dialog closes without optimizing, the material grid and both stored
                    // copies stay as they were.
                    if ( _frm.optimized )
                    {
                        DataTable _dtOptimizeResult = _frm.resultTable;
                        DataTable _dtMeterialResult = ( ( DataTable )( ( DataView )this.adapterResultMaterial.ReadDataSource( ) ).Table.Clone( ) );
                        // Existing material result rows are cleared before the new ones are
                        // imported, so each optimization replaces the previous result.
                        this.adapterResultMaterial.DeleteAllRows( );
                        foreach ( DataRow row in _dtOptimizeResult.Rows )
                        {
                            // Maps dialog result columns to material grid columns. CuttingProgram
                            // receives the cut plan text that GetOptimizedInvoiceDetailIDs later
                            // parses in "length*count+length*count" form.
                            DataRow _dataRow = _dtMeterialResult.NewRow( );
                            _dataRow[ "SndPutMeterialQty" ] = row[ "MeterialCount" ];
                            _dataRow[ "ItemNCodeName" ] = row[ "ItemNCodeName" ];
                            _dataRow[ "ItemAttrib4" ] = row[ "ItemColor" ];
                            _dataRow[ "ItemAttrib1" ] = row[ "MeterialLength" ];
                            _dataRow[ "ItemNCodeID" ] = row[ "ItemNCodeID" ];
                            _dataRow[ "ItemNCode" ] = row[ "ItemNCode" ];
                            _dataRow[ "CuttingProgram" ] = row[ "CutProjectDesc" ];
                            _dataRow[ "MeterialLeftLength" ] = row[ "LeftLength" ];
                            _dtMeterialResult.Rows.Add( _dataRow );
                        }
                        this.adapterResultMaterial.ImportMultiInputData( _dtMeterialResult );

                        // Both copies are snapshots taken here. _dtOptimizeMeterial is what later
                        // ties bill creation back to invoice detail rows.
                        this.DTOptimizeResult = ( ( DataView )this.adapterResultMaterial.ReadDataSource( ) ).Table.Copy( );
                        this._dtOptimizeMeterial = _dt.Copy( );
                        // Moves to the second tab so the new results are visible.
                        if ( this.tabControl1 != null && this.tabControl1.SelectedIndex != 1 )
                        {
                            this.tabControl1.SelectedIndex = 1;
                        }
                    }
                }
                catch ( Exception ex )
                {
                    // Any exception in this branch ends here, including conversion failures on
                    // cell values, and the base action still runs afterwards.
                    WinFunction.DealWithError( ex );
                }
            }
            // 型材入库
            else if ( strAction == "btnMeterial" )
            {
                try
                {
                    #region 型材物料入库

                    // 权限控制
                    PerformVerifyPermission.VerifyPermissionByOptCode( "A7300_AddProduceStock" );
                    // Selected rows that have an item code are grouped by item code ID, length and
                    // color, with their quantities summed per group.
                    DataView _dvMeterial = ( DataView )this.adapterResultMaterial.ReadDataSource( );
                    DataTable _dtTableResult = ( DataTable )_dvMeterial.Table.Clone( );
                    _dtTableResult.Columns.Add( "RowIndex", typeof( int ) );
                    Dictionary<string, decimal> dic = new Dictionary<string, decimal>( 0 );
                    string _key = string.Empty;
                    decimal _qty = 0;

                    for ( int i = 0; i < _dvMeterial.Count; i++ )
                    {
                        DataRowView _drv = ( DataRowView )_dvMeterial[ i ];
                        if ( _drv[ "Z_Select" ] != null && _drv[ "Z_Select" ] != System.DBNull.Value && Convert.ToBoolean( _drv[ "Z_Select" ] ) == true
                            && _drv[ "ItemNCode" ] != System.DBNull.Value )
                        {
                            // The key parts are trimmed text, so values that differ only in
                            // trailing spaces fall into the same group.
                            _key = string.Format( "{0},{1},{2}", ( ( string )_drv[ "ItemNCodeID" ].ToString( ).TrimEnd( ) ),
                                ( ( string )_drv[ "ItemAttrib1" ].ToString( ).TrimEnd( ) ),
                                ( ( string )_drv[ "ItemAttrib4" ].ToString( ).TrimEnd( ) ) );
                            // An unparsable quantity leaves _qty at 0, because TryParse sets its
                            // out value to 0 on failure.
                            decimal.TryParse( _drv[ "SndPutMeterialQty" ].ToString( ), out _qty );
                            if ( !dic.ContainsKey( _key ) )
                            {
                                dic.Add( _key, _qty );
                            }
                            else
                            {
                                dic[ _key ] = dic[ _key ] + _qty;
                            }

                            // Each selected row is also copied, with its 1-based grid position as
                            // RowIndex, for the already-billed check.
                            DataRow _dr = _dtTableResult.NewRow( );
                            _dr.ItemArray = _drv.Row.ItemArray;
                            _dr[ "RowIndex" ] = ( i + 1 );
                            _dtTableResult.Rows.Add( _dr );
                        }
                    }

                    if ( _dtTableResult.Rows.Count == 0 )
                    {
                        WinFunction.ShowNormalMessage( "请先选择有效的优化结果行！" );
                        return;
                    }

                    // 是否已生成过型材入库单
                    //<投标物料清单,(优化结果行号)>
                    Dictionary<string, List<string>> _invDetailOfOmgIDInfo = null;
                    // Returns the invoice detail IDs whose material the selected results cover,
                    // and fills the map from invoice detail ID to result row numbers.
                    string _invDetailIDs = GetOptimizedInvoiceDetailIDs( _dtTableResult.DefaultView, out _invDetailOfOmgIDInfo );
                    if ( !string.IsNullOrEmpty( _invDetailIDs ) )
                    {
                        // Only IDs that already have a stock bill come back. Their result row
                        // numbers are gathered without duplicates for the warning.
                        DataView _dviOptimized = this.QueryOptimoized( _invDetailIDs );
                        //问题优化结果--用于错误提示.
                        List<string> _optimizeRows = new List<string>( 0 );
                        //判断已经优化(生成出库单)的物料.
                        if ( _dviOptimized != null && _dviOptimized.Count > 0 )
                        {
                            foreach ( DataRowView _dRow in _dviOptimized )
                            {
                                string _InvDetailID = _dRow[ "InvoiceDetailID" ].ToString( );
                                if ( _invDetailOfOmgIDInfo.ContainsKey( _InvDetailID ) )
                                {
                                    foreach ( string _omgID in _invDetailOfOmgIDInfo[ _InvDetailID ] )
                                    {
                                        if ( !_optimizeRows.Contains( _omgID ) )
                                        {
                                            _optimizeRows.Add( _omgID );
                                        }
                                    }
                                }
                            }
                            // The confirmation appears whenever such an ID is found, even if no
                            // row numbers were matched for it.
                            string _st = "所选的优化结果行中，包含已生成型材领料单的材料行。";
                            if ( _optimizeRows.Count > 0 )
                            {
                                _st += "\n行号：" + string.Join( ",", _optimizeRows.ToArray( ) );
                            }
                            _st += "\n确定继续？";
                            if ( WinFunction.ShowConfirmMessage( _st ) != DialogResult.Yes )
                            {
                                return;
                            }
                        }
                    }

                    // 制单参数
                    string _ncode = "10148";
                    string _userID = ( ( int )38002 ).ToString( );
                    string _imptData = "";
                    // Builds one record per group, with records separated by a carriage return and
                    // fields by a tab: item code ID, length, two empty fields, color, two empty
                    // fields, then the summed quantity. Example: key "77,1200,White" with a total
                    // of 6 gives "77\t1200\t\t\tWhite\t\t\t6".
                    foreach ( string _key2 in dic.Keys )
                    {
                        if ( _imptData != "" )
                        {
                            _imptData += "\r";
                        }
                        // Splitting on a comma undoes the join used to build the key: index 0 is
                        // the code ID, 1 the length and 2 the color.
                        string[] _arrKeys = _key2.Split( new char[] { ',' } );

                        // 物料型号
                        _imptData = _imptData + _arrKeys[ 0 ] + "\t";
                        _imptData = _imptData + _arrKeys[ 1 ] + "\t";
                        _imptData = _imptData + "" + "\t";
                        _imptData = _imptData + "" + "\t";
                        _imptData = _imptData + _arrKeys[ 2 ] + "\t";
                        _imptData = _imptData + "" + "\t";
                        _imptData = _imptData + "" + "\t";

                        // 本次入库数量
                        _imptData += dic[ _key2 ].ToString( );
                    }
                    // Opens a bill page in add mode with the import text, an optimization flag, a
                    // description and the invoice detail IDs found above. The IDs are empty when
                    // no optimization was stored.
                    RequestPage.ShowDialogPage( ( IPageApp )RequestPage.GetPageByURLParams( new string[] {
                        _userID,
                        "_PageStatus", "_Add",
                        "_BizObjID", _ncode,
                        "ImportItemInfo", _imptData,
                        "MeterialOptimize", "1",
                        "Description", "由型材优化生成。",
                        "OptimizedInvoiceDetailIDs", _invDetailIDs } ) );
                    #endregion
                }
                catch ( Exception ex )
                {
                    WinFunction.DealWithError( ex );
                }
            }

            // Runs for every action, including the two handled above, unless one of them returned
            // early.
            base.CustomAction( strAction );
        }

        /// <summary>
        /// 查询已生成型材入库单的投标物料清单行.
        /// </summary>
        /// <param name="invoiceDetailIDs">投标物料清单ID，以逗号分隔</param>
        /// <returns></returns>
        private DataView QueryOptimoized( string invoiceDetailIDs )
        {
            // Keeps only tokens that parse as long, so the SQL text holds only numbers. Null or
            // empty input, or input with no numeric token, queries for ID 0.
            List<string> _ids = new List<string>( 0 );
            foreach ( string _id in ( invoiceDetailIDs ?? string.Empty ).Split( new char[] { ',' } ) )
            {
                long _value;
                if ( long.TryParse( _id.Trim( ), out _value ) )
                {
                    _ids.Add( _value.ToString( ) );
                }
            }
            // A row counts as already billed when OptimizeToStockBillNo is neither NULL nor 0.
            string _sql = "\r\nselect  InvoiceDetailID \r\nfrom    dbo.SMInvoiceDetail \r\nwhere   InvoiceDetailID in ("
                + ( _ids.Count == 0 ? "0" : string.Join( ",", _ids.ToArray( ) ) )
                + ") and isnull( OptimizeToStockBillNo, 0 ) <> 0";
            int _ret = 0;
            enDataProxyError _err = default( enDataProxyError );
            string _msg = "";
            int _count = 0;
            DataView _dv = WSSynCaller.DirectQuery( _sql, string.Empty, ref _ret, ref _err, ref _msg, ref _count );
            // The call's return code, error and message go to WinFunction.ParseDBReturn before the
            // view is returned.
            WinFunction.ParseDBReturn( _ret, _err, _msg );
            return _dv;
        }

        /// <summary>
        /// 通过型材优化结果获取投标物料清单.
        /// out<投标物料清单,优化结果行号> 物料已消耗的型材优化结果
        /// </summary>
        /// <param name="dvMeterial"></param>
        /// <param name="op"></param>
        /// <returns></returns>
        private string GetOptimizedInvoiceDetailIDs( DataView dvMeterial, out Dictionary<string, List<string>> op )
        {
            // op is always assigned, so callers get an empty map even on the early return.
            op = new Dictionary<string, List<string>>( 0 );
            // Without a completed optimization on this page there is nothing to match against, so
            // no IDs are returned.
            if ( dvMeterial == null || dvMeterial.Count == 0 || this._dtOptimizeMeterial == null || this._dtOptimizeMeterial.Rows.Count == 0 )
            {
                return string.Empty;
            }

            #region 获取物料在型材优化结果的数量信息
            //<物料+长度+颜色,(<优化结果行,数量>)>
            Dictionary<string, Dictionary<string, int>> _invDetailOfOmgIDInfo = new Dictionary<string, Dictionary<string, int>>( 0 );
            // Phase one expands each result row's cut plan into required pieces per item code,
            // length and color, kept separately for each result row.
            foreach ( DataRowView _dRow in dvMeterial )
            {
                //优化结果--格式:(长度*根数+长度*根数).
                string _omgTemp = ( string )( _dRow[ "CuttingProgram" ].ToString( ).TrimEnd( ) );
                //物料数量.
                int _qty = Convert.ToInt32( _dRow[ "SndPutMeterialQty" ] );
                string _ncode = _dRow[ "ItemNCode" ].ToString( );
                string _color = ( string )( _dRow[ "ItemAttrib4" ].ToString( ).TrimEnd( ) );
                //记录优化结果行.
                string _rowIndex = ( ( string )( _dRow[ "RowIndex" ].ToString( ).TrimEnd( ) ) );
                // Example: CuttingProgram "1200*2+800*1" with SndPutMeterialQty 3 adds 6 pieces
                // under "<code>,1200.00,<color>" and 3 under "<code>,800.00,<color>" for that
                // row's RowIndex. Segments without exactly one '*' are skipped; a non-numeric part
                // throws.
                string[] _infos = _omgTemp.Split( new char[] { '+' } );
                //遍历型材优化刀型的物料.
                for ( int i = 0; i < _infos.Length; i++ )
                {
                    //优化刀型信息.长度，根数.
                    string[] _omgInfos = _infos[ i ].Split( new char[] { '*' } );
                    //型材优化结果记录行格式是否正确.
                    if ( _omgInfos.Length != 2 )
                    {
                        continue;
                    }
                    decimal _len = Convert.ToDecimal( _omgInfos[ 0 ] );
                    int _cutCount = Convert.ToInt32( _omgInfos[ 1 ] );
                    //key:物料+长度+颜色
                    string _key = _ncode + "," + _len.ToString( "0.00" ) + "," + _color;
                    int _cutQty = _cutCount * _qty;
                    Dictionary<string, int> _omgIDo;
                    if ( !_invDetailOfOmgIDInfo.ContainsKey( _key ) )
                    {
                        _omgIDo = new Dictionary<string, int>( 0 );
                        _invDetailOfOmgIDInfo.Add( _key, _omgIDo );
                    }
                    else
                    {
                        _omgIDo = _invDetailOfOmgIDInfo[ _key ];
                    }
                    //存储优化结果行的数量.值更新
                    if ( !_omgIDo.ContainsKey( _rowIndex ) )
                    {
                        _omgIDo.Add( _rowIndex, _cutQty );
                    }
                    else
                    {
                        _omgIDo[ _rowIndex ] = _omgIDo[ _rowIndex ] + _cutQty;
                    }
                }
            }
            #endregion

            #region 获取优化(根据投标物料清单累加计数)了的型材优化和投标物料清单（行）
            List<string> _optimizedInvDetailIDs = new List<string>( 0 );
            // Phase two walks the material rows sent to optimization and consumes pieces from
            // result rows with the same key, greedily, in dictionary order.
            foreach ( DataRowView _dRow in this._dtOptimizeMeterial.DefaultView )
            {
                // 已优化物料行：型材 + 长度 + 颜色
                string _ncode = _dRow[ "ItemNCode" ].ToString( );
                // A missing length or quantity counts as 0, and a zero quantity consumes nothing.
                decimal _len = ( _dRow[ "ItemAttrib1" ] == System.DBNull.Value ) ? 0 : Convert.ToDecimal( _dRow[ "ItemAttrib1" ] );
                string _color = ( string )( _dRow[ "ItemAttrib4" ].ToString( ).TrimEnd( ) );
                int _qty = _dRow[ "ItemQty" ] == System.DBNull.Value ? 0 : Convert.ToInt32( _dRow[ "ItemQty" ] );

                string _invDetailID = _dRow[ "InvoiceDetailID" ].ToString( ); //领(投标物料清单)

                // Round-tripping through "0.00" yields the same text as phase one for equal
                // lengths; for example, 1200 and 1200.000 both become "1200.00".
                string _key = string.Format( "{0},{1},{2}", _ncode, Convert.ToDecimal( _len.ToString( "0.00" ) ).ToString( "0.00" ), _color );
                if ( _invDetailOfOmgIDInfo.ContainsKey( _key ) )
                {
                    Dictionary<string, int> _omgRows = _invDetailOfOmgIDInfo[ _key ];

                    // Iterates over a copy of the keys because the loop writes back into _omgRows,
                    // which would invalidate an enumerator over the live key collection.
                    foreach ( string _val in new List<string>( _omgRows.Keys ) )
                    {
                        int _omgQty = _omgRows[ _val ];
                        // Result rows that are used up, and material rows that are fully
                        // satisfied, add nothing.
                        if ( _omgQty <= 0 || _qty <= 0 )
                        {
                            continue;
                        }

                        // An invoice detail ID enters the list the first time it consumes any
                        // pieces. Blank IDs stay out of the list but are still recorded in op.
                        if ( !_optimizedInvDetailIDs.Contains( _invDetailID ) && _invDetailID.Trim( ) != string.Empty )
                        {
                            _optimizedInvDetailIDs.Add( _invDetailID );
                        }

                        // Example: a result row with 6 pieces left and a material row needing 4
                        // leaves the result row with 2 and satisfies the material. A second
                        // material row needing 5 then takes those 2 and carries 3 on to the next
                        // result row.
                        if ( _omgQty <= _qty )
                        {
                            _omgRows[ _val ] = 0;
                            _qty -= _omgQty;
                        }
                        else
                        {
                            _omgRows[ _val ] = _omgQty - _qty;
                            _qty = 0;
                        }

                        //型材优化的优化结果集
                        List<string> _omgRowIndexs;
                        // op maps each invoice detail ID to the result row numbers it drew from,
                        // with each number listed once.
                        if ( op.ContainsKey( _invDetailID ) )
                        {
                            _omgRowIndexs = op[ _invDetailID ];
                        }
                        else
                        {
                            _omgRowIndexs = new List<string>( 0 );
                            op.Add( _invDetailID, _omgRowIndexs );
                        }
                        if ( !_omgRowIndexs.Contains( _val ) )
                        {
                            _omgRowIndexs.Add( _val );
                        }
                    }
                }
            }
            #endregion

            // Comma-separated, in the order the IDs first consumed pieces; empty when nothing
            // matched.
            return string.Join( ",", _optimizedInvDetailIDs.ToArray( ) );
        }
    }
}
