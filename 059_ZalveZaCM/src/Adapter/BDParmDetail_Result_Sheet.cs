/*
 * Adds grid behaviour to the parameter detail result page. Prompt filters limit which constant
 * codes and code classes can be picked. A prompt-return handler fills dependent columns with
 * defaults, and a begin-edit handler locks columns according to those same values. Value changes
 * record in pqu the BOMDoorParmID of saved rows whose formula or use type changed. When
 * IsConcernHistoryPrice is set on one row, it is cleared on every other row. On save,
 * ValidateMultiInput runs the base checks, asks for confirmation while pqu holds IDs, then sends
 * the modified rows to a stored procedure whose message the user must confirm.
 */
namespace ZalveZa.CM.Adapter
{
    using System;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.Data;
    using System.Collections.Generic;
    using ZalveZa.Controls;
    using ZalveZa.UIControl;
    using ZalveZa.Helper;
    using ZalveZa.UIBase;
    using ZalveZa.PageCommon.Adapter;
    using ZalveZa.AppShop;
    using CYSAREX.DWPUB.Contants;
    using ZalveZa.UIBase_Perm;
    using ZalveZa.SLDBAction;

    /// <summary>
    /// 部分明细_ResultAdapter
    /// </summary>
    ///
    public partial class BDParmDetail_Result : ItemAttribQueryPage_Result
    {
        /// <summary>
        /// Filters the constant prompt of ParmCodeContent. Without App_GTCalculate, constant values
        /// 50, 51 and 100 to 120 are hidden, which keeps codes 100 to 109 out of reach;
        /// grdMain_CellPromptReturn and grdMain_CellBeginEdit treat those codes specially. Other
        /// columns, and header cells with index -1, get no criteria.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void grdMain_CellPromptConstData( object sender, ZalveZa.Controls.CellPromptConstDataArgs e )
        {
            try
            {
                if( e.ColumnIndex > -1 && e.RowIndex > -1 )
                {
                    if( ( grdMain.Columns[e.ColumnIndex].DataPropertyName == "ParmCodeContent" ) && !ApplicationPermission.App_GTCalculate )
                    {
                        e.CustomerCriteria = "ConstValue not in (50,51) and ConstValue not between 100 and 120";
                    }
                }
            }
            catch( Exception ex )
            {
                // Errors go to WinFunction.DealWithError instead of escaping the grid event.
                WinFunction.DealWithError( ex );
            }
        }

        /// <summary>
        /// Runs after a prompt value is returned into a cell and fills the row's dependent columns
        /// from it, so the lock rules in grdMain_CellBeginEdit see consistent values.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void grdMain_CellPromptReturn( object sender, ZalveZa.UIControl.CellPromptReturnArgs e )
        {
            try
            {
                if( e.ColumnIndex > -1 && e.RowIndex > -1 )
                {
                    string _columnName = grdMain.Columns[ e.ColumnIndex ].DataPropertyName;

                    if( _columnName == "ParmCodeContent" )
                    {
                        // An empty cell (DBNull) counts as 0, which matches neither range and
                        // leaves the row unchanged.
                        int _parmCode = ( grdMain[ "ParmCodeContent", e.RowIndex ].Value == DBNull.Value ) ? 0 : Convert.ToInt32( grdMain[ "ParmCodeContent", e.RowIndex ].Value );

                        // Codes 100 to 104 and 105 to 109 get the same fixed settings and differ
                        // only in NCodeClassID, 3 or 2062; these are the two classes
                        // grdMain_CellPromptBizObjCreated adds when App_GTCalculate is granted.
                        // DefaultValue is cleared, and DoorParmUseType 1 is the value that lets
                        // NCodeClassID be edited.
                        if( _parmCode >= 100 && _parmCode <= 104 )
                        {
                            grdMain[ "DoorParmDBType", e.RowIndex ].Value = 2;
                            grdMain[ "ParmDigitsType", e.RowIndex ].Value = 0;
                            grdMain[ "ControlType", e.RowIndex ].Value = 4;
                            grdMain[ "DefaultValue", e.RowIndex ].Value = DBNull.Value;
                            grdMain[ "DoorParmUseType", e.RowIndex ].Value = 1;
                            grdMain[ "NCodeClassID", e.RowIndex ].Value = 3;
                        }
                        else if( _parmCode >= 105 && _parmCode <= 109 )
                        {
                            grdMain[ "DoorParmDBType", e.RowIndex ].Value = 2;
                            grdMain[ "ParmDigitsType", e.RowIndex ].Value = 0;
                            grdMain[ "ControlType", e.RowIndex ].Value = 4;
                            grdMain[ "DefaultValue", e.RowIndex ].Value = DBNull.Value;
                            grdMain[ "DoorParmUseType", e.RowIndex ].Value = 1;
                            grdMain[ "NCodeClassID", e.RowIndex ].Value = 2062;
                        }
                    }
                    else if( _columnName == "DoorParmDBType" )
                    {
                        // Digits only apply to type 3: any other type resets ParmDigitsType to 0,
                        // and grdMain_CellBeginEdit then locks it. For example, type 3 keeps its
                        // digits and gets ControlType 1, while type 1 gets digits 0 and
                        // ControlType 3.
                        int _dbType = ( grdMain[ "DoorParmDBType", e.RowIndex ].Value == DBNull.Value ) ? 0 : Convert.ToInt32( grdMain[ "DoorParmDBType", e.RowIndex ].Value );

                        if( _dbType != 3 )
                        {
                            grdMain[ "ParmDigitsType", e.RowIndex ].Value = 0;
                        }

                        if( _dbType == 1 )
                        {
                            grdMain[ "ControlType", e.RowIndex ].Value = 3;
                        }
                        else
                        {
                            grdMain[ "ControlType", e.RowIndex ].Value = 1;
                        }
                    }
                    else if( _columnName == "ControlType" )
                    {
                        // ControlType 2 or 4 forces DoorParmUseType 1, which grdMain_CellBeginEdit
                        // then locks. Any other control type, including an empty one read as 0,
                        // resets the use type and clears NCodeClassID to 0.
                        int _controlType = ( grdMain[ "ControlType", e.RowIndex ].Value == DBNull.Value ) ? 0 : Convert.ToInt32( grdMain[ "ControlType", e.RowIndex ].Value );

                        if( _controlType == 4 || _controlType == 2 )
                        {
                            grdMain[ "DoorParmUseType", e.RowIndex ].Value = 1;
                        }
                        else
                        {
                            grdMain[ "DoorParmUseType", e.RowIndex ].Value = 0;
                            grdMain[ "NCodeClassID", e.RowIndex ].Value = 0;
                        }
                    }
                }
            }
            catch( Exception ex )
            {
                WinFunction.DealWithError( ex );
            }
        }

        /// <summary>
        /// Decides per cell whether editing may start. The checks run in sequence and each later
        /// match overwrites e.Cancel, so their order decides the outcome. For a row with
        /// ParmCodeContent 105, BOMDoorParmFormula is first allowed when DoorParmUseType is 2 but
        /// then cancelled by the code range check. ParmDigitsType is first cancelled by that check,
        /// then reopened if DoorParmDBType is 3.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void grdMain_CellBeginEdit( object sender, System.Windows.Forms.DataGridViewCellCancelEventArgs e )
        {
            try
            {
                if( e.ColumnIndex > -1 && e.RowIndex > -1 )
                {
                    string _columnName;
                    _columnName = ( string ) grdMain.Columns[ e.ColumnIndex ].DataPropertyName;

                    if( _columnName == "BOMDoorParmFormula" )
                    {
                        // Only use type 2 opens the formula cell; grdMain_CellValueChanged sets
                        // type 2 when IsRefParmFormula is ticked.
                        if( grdMain[ "DoorParmUseType", e.RowIndex ].Value.ToString( ) == "2" )
                        {
                            //允许编辑

                            e.Cancel = false;
                        }
                        else
                        {
                            //不允许编辑

                            e.Cancel = true;
                        }
                    }

                    if( _columnName == "NCodeClassID" )
                    {
                        // NCodeClassID is editable only with use type 1, the value set for control
                        // types 2 and 4 and for codes 100 to 109.
                        if( grdMain[ "DoorParmUseType", e.RowIndex ].Value.ToString( ) == "1" )
                        {
                            e.Cancel = false;
                        }
                        else
                        {
                            e.Cancel = true;
                        }
                    }

                    // DBNull converts to an empty string, so both an empty and a null
                    // ParmCodeContent read as 0 here.
                    int _parmCode = ( grdMain[ "ParmCodeContent", e.RowIndex ].Value.ToString( ) == "" ) ? 0 : Convert.ToInt32( grdMain[ "ParmCodeContent", e.RowIndex ].Value );

                    // Rows with codes 100 to 109 get fixed settings from the prompt. Only the
                    // code, the name and ParmCodeContent itself stay editable; every other column
                    // is cancelled unless a later check reopens it.
                    if( _parmCode >= 100 && _parmCode <= 109 )
                    {
                        if( ( _columnName == "BOMParmCode" ) || ( _columnName == "BOMParmName" ) || ( _columnName == "ParmCodeContent" ) )
                        {
                            e.Cancel = false;
                        }
                        else
                        {
                            e.Cancel = true;
                        }
                    }

                    if( _columnName == "ParmDigitsType" )
                    {
                        // Digits can be edited only for DoorParmDBType 3, matching the reset to 0
                        // that grdMain_CellPromptReturn applies to other types.
                        int _dbType = ( grdMain[ "DoorParmDBType", e.RowIndex ].Value == DBNull.Value ) ? 0 : Convert.ToInt32( grdMain[ "DoorParmDBType", e.RowIndex ].Value );

                        if( _dbType == 3 )
                        {
                            e.Cancel = false;
                        }
                        else
                        {
                            e.Cancel = true;
                        }
                    }

                    if( _columnName == "DoorParmUseType" )
                    {
                        // When the control type fixes the use type to 1, the user may not change
                        // it; otherwise it stays editable.
                        int _controlType = ( grdMain[ "ControlType", e.RowIndex ].Value == DBNull.Value ) ? 0 : Convert.ToInt32( grdMain[ "ControlType", e.RowIndex ].Value );

                        if( _controlType == 4 || _controlType == 2 )
                        {
                            e.Cancel = true;
                        }
                        else
                        {
                            e.Cancel = false;
                        }
                    }
                }
            }
            catch( Exception ex )
            {
                WinFunction.DealWithError( ex );
            }
        }

        /// <summary>
        /// Sets the criteria of the NCodeClassID lookup. Without App_GTCalculate, only ShowType 90
        /// classes are offered; with it, classes 3 and 2062 are added, which
        /// grdMain_CellPromptReturn assigns for codes 100 to 109.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void grdMain_CellPromptBizObjCreated( object sender, ZalveZa.Controls.CellPromptBizObjCreatedArgs e )
        {
            try
            {
                if( e.ColumnIndex > -1 && e.RowIndex > -1 )
                {
                    if( grdMain.Columns[e.ColumnIndex].DataPropertyName == "NCodeClassID" )
                    {
                        if( !ApplicationPermission.App_GTCalculate )
                        {
                            e.CriteriaCustomer = "ShowType=90";
                        }
                        else
                        {
                            e.CriteriaCustomer = "ShowType=90 or NCodeClassID = 3 or NCodeClassID=2062";
                        }
                    }
                }
            }
            catch( Exception ex )
            {
                WinFunction.DealWithError( ex );
            }
        }

        /// <summary>
        /// Records changes that affect formulas and keeps dependent columns consistent after a cell
        /// value changes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void grdMain_CellValueChanged( object sender, System.Windows.Forms.DataGridViewCellEventArgs e )
        {
            try
            {
                if( e.ColumnIndex > -1 && e.RowIndex > -1 )
                {
                    string _columnName = grdMain.Columns[ e.ColumnIndex ].DataPropertyName;

                    //记录变动行

                    if( grdMain[ "BOMDoorParmID", e.RowIndex ].Value != DBNull.Value )
                    {
                        // Only rows that already have a BOMDoorParmID are recorded. Their ID goes
                        // into pqu on each change to the formula or use type, and
                        // ValidateMultiInput asks for confirmation while pqu is not empty.
                        if( ( _columnName == "BOMDoorParmFormula" ) || ( _columnName == "DoorParmUseType" ) )
                        {
                            long _parmId;
                            _parmId = Convert.ToInt64( grdMain[ "BOMDoorParmID", e.RowIndex ].Value );
                            pqu.Add( _parmId );
                        }
                    }

                    if( _columnName == "IsConcernHistoryPrice" )
                    {
                        // Setting the flag to 1 on one row writes 0 to every other row, leaving
                        // this row the only one marked. Those writes raise this event again but
                        // fail the test for 1, so the loop does not repeat.
                        if( grdMain[ "IsConcernHistoryPrice", e.RowIndex ].Value.ToString( ) == "1" )
                        {
                            int _rowCount = grdMain.Rows.Count;
                            for( int _i = 0; _i < _rowCount; _i++ )
                            {
                                if( _i != e.RowIndex )
                                {
                                    grdMain[ "IsConcernHistoryPrice", _i ].Value = 0;
                                }
                            }
                        }
                    }
                    else if( _columnName == "IsRefParmFormula" )
                    {
                        // Ticking IsRefParmFormula sets DoorParmUseType 2, which opens
                        // BOMDoorParmFormula for editing; unticking sets 0. The write raises this
                        // event for DoorParmUseType, so a saved row is then also recorded in pqu.
                        if( Convert.ToBoolean( grdMain[ "IsRefParmFormula", e.RowIndex ].Value ) )
                        {
                            grdMain[ "DoorParmUseType", e.RowIndex ].Value = 2;
                        }
                        else
                        {
                            grdMain[ "DoorParmUseType", e.RowIndex ].Value = 0;
                        }
                    }
                }
            }
            catch( Exception ex )
            {
                WinFunction.DealWithError( ex );
            }
        }

        /// <summary>
        /// Runs the base validation first and returns at once on failure. Otherwise, when pqu holds
        /// changed IDs, the user must confirm formula regeneration, and answering No fails
        /// validation. CheckChangedParms still runs afterwards, so its message can also appear, and
        /// its refusal fails validation too.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override bool ValidateMultiInput(out bool bInputNotEmpty)
        {
            bool _ret = base.ValidateMultiInput( out bInputNotEmpty );
            if( !_ret )
            {
                return _ret;
            }

            //公式发生修改，提示操作员进行重新生成公式的选择

            if( pqu.Count > 0 )
            {
                if( WinFunction.ShowConfirmMessage( "部分参数公式发生修改，系统将对相关物料重新生成公式。是否继续？" ) == System.Windows.Forms.DialogResult.Yes )
                {
                    // Clearing pqu after Yes means a later save asks again only for new changes.
                    pqu.Clear( );
                }
                else
                {
                    _ret = false;
                }
            }

            bool _allowSave;
            string _returnMsg;
            CheckChangedParms( out _allowSave, out _returnMsg );
            if( !_allowSave )
            {
                _ret = false;
            }

            return _ret;
        }

        /// <summary>
        /// Only forwards to the base implementation, with no extra handling.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnGridSetDataSource(System.Data.DataView dvResult, int iToPageIndex, int iPageTotalCount, System.Collections.Generic.List<System.Data.DataColumn> lstAggregateAddColumns)
        {
            base.OnGridSetDataSource( dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns );
        }

        /// <summary>
        /// Asks the server whether the modified rows may be saved. bAllowSave starts true and
        /// becomes false only when the server returns a non-empty message and the user does not
        /// answer Yes. sReturnMsg carries that message, trimmed at the end.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CheckChangedParms(out bool bAllowSave, out string sReturnMsg)
        {
            bAllowSave = true;
            sReturnMsg = "";

            System.Data.DataView _dvSource = ( System.Data.DataView ) ReadDataSource( );
            // Clone copies only the schema, and ImportRow copies each row with its Modified state.
            // Added rows are not sent, and with no modified rows the method returns before any
            // server call.
            System.Data.DataTable _dtChanged = _dvSource.Table.Clone( );
            foreach( System.Data.DataRowView _drv in _dvSource )
            {
                if( _drv.Row.RowState == System.Data.DataRowState.Modified )
                {
                    _dtChanged.ImportRow( _drv.Row );
                }
            }

            if( _dtChanged.Rows.Count == 0 )
            {
                return;
            }

            // The procedure takes its arguments as one row: the changed rows travel as a nested
            // DataTable in DTParm, and ReturnMsg is left empty. AcceptChanges marks that row
            // Unchanged before the call.
            System.Data.DataTable _dtParam = new System.Data.DataTable( );
            _dtParam.Columns.Add( "DTParm", typeof( System.Data.DataTable ) );
            _dtParam.Columns.Add( "ReturnMsg", typeof( string ) );
            System.Data.DataRow _drParam = _dtParam.NewRow( );
            _drParam[ "DTParm" ] = _dtChanged;
            _dtParam.Rows.Add( _drParam );
            _dtParam.AcceptChanges( );

            System.Data.DataView _dvResult = null;
            System.Data.DataSet _dsResult = null;
            // Procedure 34906 fills _dsResult; the first row of its first table holds the answer
            // in column @ReturnMsg.
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP( 34906, _dtParam, ref _dvResult, ref _dsResult );

            // A result without a table or without a row leaves the save allowed.
            if( _dsResult.Tables.Count <= 0 )
            {
                return;
            }
            if( _dsResult.Tables[0].Rows.Count <= 0 )
            {
                return;
            }

            sReturnMsg = _dsResult.Tables[0].Rows[0]["@ReturnMsg"].ToString( ).TrimEnd( );
            if( sReturnMsg != "" )
            {
                if( WinFunction.ShowConfirmMessage( sReturnMsg ) != System.Windows.Forms.DialogResult.Yes )
                {
                    bAllowSave = false;
                }
                else
                {
                    bAllowSave = true;
                }
            }
        }

        /// <summary>
        /// Returns the data rows behind the selected cells, one per grid row even when several of
        /// its cells are selected, in the order the rows first appear in SelectedCells. For
        /// example, cells in rows 4, 2 and 4 give the rows at index 4 and 2.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Collections.Generic.List<System.Data.DataRow> ReadSelectedLines()
        {
            System.Collections.Generic.List<System.Data.DataRow> ret = new System.Collections.Generic.List<System.Data.DataRow>( );
            System.Collections.Generic.List<int> selLines = new System.Collections.Generic.List<int>( );
            foreach( System.Windows.Forms.DataGridViewCell _cell in grdMain.SelectedCells )
            {
                if( !selLines.Contains( _cell.RowIndex ) )
                {
                    selLines.Add( _cell.RowIndex );
                    // Each grid row's DataBoundItem is cast to DataRowView, so the grid must be
                    // bound to a DataView for its rows to be read.
                    ret.Add( ( ( System.Data.DataRowView ) grdMain.Rows[_cell.RowIndex].DataBoundItem ).Row );
                }
            }
            return ret;
        }
    }
}
