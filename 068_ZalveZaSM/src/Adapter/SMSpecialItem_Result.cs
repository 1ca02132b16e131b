/*
 * Adapts a paged result grid for special BOM items. After the base binds data, it hides the popup
 * manage button on the BOMDoorStructNCodeName column. When multi-row input is read, it stamps each
 * inserted and updated row with the page's BOMHeaderID and BOMDoorFormulaType. Two cell-prompt
 * handlers supply lookup settings per column: a fixed criteria string for BOMDoorStructNCodeName,
 * and fixed NCodeClassID and TreeType parameters for that column and for Description. Errors in
 * the handlers go to WinFunction.DealWithError instead of propagating.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using CYSAREX.DWPUB.Contants;
using ZalveZa.UIBase;
using ZalveZa.UIControl;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.Adapter;
using ZalveZa.Helper;
using ZalveZa.Presentation;
namespace ZalveZa.SM.Adapter
{
    public class SMSpecialItem_Result : ZalveZa.Adapter.AdapterResultGrid
    {
        public SMSpecialItem_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnGridSetDataSource(System.Data.DataView dvResult, int iToPageIndex, int iPageTotalCount, List<System.Data.DataColumn> lstAggregateAddColumns)
        {
            // Base binding runs first so the grid columns exist before the popup button is
            // changed; the Contains check skips grids that lack the column.
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
            if (this.grdMain.Columns.Contains("BOMDoorStructNCodeName"))
                ((TSDataGridViewTextBoxColumn)this.grdMain.Columns["BOMDoorStructNCodeName"]).PopupManageButtonVisible = false;

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnReadMultiInput(ReadMultiInputArgs args)
        {
            // The base call fills args.DSMultiInput first, so the stamping below works on the rows
            // it produced.
            base.OnReadMultiInput(args);
            // Both the insert and the update tables are stamped when present.
            if (args.DSMultiInput.Tables.Contains(args.InsertTableName))
            {
                foreach (System.Data.DataRow dt in args.DSMultiInput.Tables[args.InsertTableName].Rows)
                {
                    // Overwrites whatever the row held with the page-level parameter, so every
                    // saved row carries the current header and formula type.
                    dt["BOMHeaderID"]=this.PageParms["BOMHeaderID"];
                    dt["BOMDoorFormulaType"]=this.PageParms["BOMDoorFormulaType"];
                }
            }
            if (args.DSMultiInput.Tables.Contains(args.UpdateTableName))
            {
                foreach (System.Data.DataRow dt in args.DSMultiInput.Tables[args.UpdateTableName].Rows)
                {
                    dt["BOMHeaderID"]=this.PageParms["BOMHeaderID"];
                    dt["BOMDoorFormulaType"]=this.PageParms["BOMDoorFormulaType"];
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void grdMain_CellPromptBizObjCreated(object sender, CellPromptBizObjCreatedArgs e)
        {
            try
            {
                // A negative row or column index means a header cell, which gets no criteria. Only
                // the BOMDoorStructNCodeName column has its lookup narrowed.
                if (e.ColumnIndex > -1 && e.RowIndex > -1 && this.grdMain.Columns[e.ColumnIndex].DataPropertyName.Equals("BOMDoorStructNCodeName"))
                {
                    e.CriteriaCustomer = "NCodeClassID=1025";
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void grdMain_CellPromptParmsNeed(object sender, CellPromptParmsNeedArgs e)
        {
            string lsDataPropertyName;
            try
            {
                if (e.ColumnIndex > -1 && e.RowIndex > -1)
                {
                    lsDataPropertyName =(string)this.grdMain.Columns[e.ColumnIndex].DataPropertyName;
                    // Equals compares the property name exactly, so casing must match the column's
                    // DataPropertyName.
                    if (lsDataPropertyName.Equals("BOMDoorStructNCodeName"))
                    {
                        // Whether or not the key already exists, it holds "1025" after the
                        // assignment below, so any value a caller set earlier is replaced.
                        if (!e.PageParms.ContainsKey("NCodeClassID"))
                        {
                            e.PageParms.Add("NCodeClassID", "1025");
                        }
                        e.PageParms["NCodeClassID"] = "1025";
                        if (!e.PageParms.ContainsKey("TreeType"))
                        {
                            e.PageParms.Add("TreeType", "2");
                        }
                        e.PageParms["TreeType"] = "2";
                        // Returning here skips the Description branch once this column has been
                        // handled.
                        return;
                    }
                    // Any other column leaves e.PageParms unchanged.
                    if (lsDataPropertyName.Equals("Description"))
                    {
                        if (!e.PageParms.ContainsKey("NCodeClassID"))
                        {
                            e.PageParms.Add("NCodeClassID", "1019");
                        }
                        e.PageParms["NCodeClassID"] = "1019";
                        if (!e.PageParms.ContainsKey("TreeType"))
                        {
                            e.PageParms.Add("TreeType", "5");
                        }
                        e.PageParms["TreeType"] = "5";
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is reported here rather than thrown back into the grid's event
                // code.
                WinFunction.DealWithError(ex);
            }

        }
    }
}
