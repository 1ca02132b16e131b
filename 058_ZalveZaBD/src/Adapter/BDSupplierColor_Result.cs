/*
 * Supplier-color grid results page: after the base class reads multi-row input, every row of the
 * insert table gets the SourceColorNCodeID held by the page's BDSupplierColor_Query presentation.
 * The grid data-source hook only hands its arguments on to the base.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.Presentation;

using ZalveZa.PageCommon.Adapter;

namespace ZalveZa.BD.Adapter
{
    public  class BDSupplierColor_Result : ItemAttribQueryPage_Result
    {
        public BDSupplierColor_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }

        #region Method

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, System.Collections.Generic.List<DataColumn> lstAggregateAddColumns)
        {
         
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);

           
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnReadMultiInput(ReadMultiInputArgs args)
        {
            // The base handler runs first, so the value written below replaces whatever the base
            // put in SourceColorNCodeID.
            base.OnReadMultiInput(args);

            ZalveZa.BD.Presentation.BDSupplierColor_Query query_p = this.Presentation as ZalveZa.BD.Presentation.BDSupplierColor_Query;

            // If the insert table is absent from the input set, no row is changed.
            if (args.DSMultiInput.Tables.Contains(args.InsertTableName))
            {
                foreach (System.Data.DataRow dr in args.DSMultiInput.Tables[args.InsertTableName].Rows)
                {
                    // Every row gets the same query value, whether or not it already held one.
                    dr["SourceColorNCodeID"] = query_p.SourceColorNCodeID;
                }
            }
            
        }


        #endregion


    }
}
