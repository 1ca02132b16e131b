/*
 * A query page that builds a one-row parameter table named "OUT" for a list stored procedure from
 * the page's item filters. After each query it keeps only rows where PureQtyBal or SndPureQtyBal
 * is nonzero. The filtered view is copied into a new table, so what goes on holds only the
 * matching rows. Blank numeric attribute filters are sent as 0. Several filters are always sent as
 * empty strings.
 */
using System;

using System.Data;
using System.Windows.Forms;
using ZalveZa.Helper;
using ZalveZa.Presentation;

namespace ZalveZa.Proc.Server.DataAccessKit
{
    internal partial class IMBalStockValue_Query : PresentationQueryPerm
    {
        public IMBalStockValue_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        protected override void OnHandleQueryResult(HandleQueryResultEventArgs e)
        {
            base.OnHandleQueryResult(e);
            // The row filter hides rows where both balances are zero. ToTable then copies only the
            // visible rows, so the new DefaultView has no filter that a later change could clear
            // to bring those rows back.
            resultView = e.ResultData;
            resultView.RowFilter = "PureQtyBal<>0 or SndPureQtyBal<>0";
            e.ResultData = resultView.ToTable().DefaultView;
        }

        protected override DataTable MakeListPageBySPParmTable()
        {
            try
            {
                DataTable dtFieldDict = new DataTable("OUT");
                var ParmDTClass = dtFieldDict.Columns;
                // ItemType is a byte column, so Convert.ToByte below throws for non-numeric text
                // or values above 255, and that lands in the catch.
                ParmDTClass.Add("ItemType", typeof(byte));
                ParmDTClass.Add("ItemNCodeNameFilter", typeof(string));
                ParmDTClass.Add("ItemNCodeFilter", typeof(string));
                ParmDTClass.Add("ItemAttrib1Filter", typeof(Decimal));
                ParmDTClass.Add("ItemAttrib2Filter", typeof(Decimal));
                ParmDTClass.Add("ItemAttrib3Filter", typeof(Decimal));
                ParmDTClass.Add("ItemAttrib4Filter", typeof(string));
                ParmDTClass.Add("ItemAttrib5Filter", typeof(string));
                ParmDTClass.Add("ItemAttrib6Filter", typeof(string));
                ParmDTClass.Add("ItemModelFilter", typeof(string));
                ParmDTClass.Add("MeterialSeriesNCodeNameFilter", typeof(string));
                ParmDTClass.Add("StockStatusFilter", typeof(string));

                DataRow ParmRowClass = dtFieldDict.NewRow();


                ParmRowClass["ItemType"] = Convert.ToByte(ItemTypeFilter);
                // ItemNCodeNameFilter here, and ItemModelFilter, MeterialSeriesNCodeNameFilter and
                // StockStatusFilter below, are always sent empty, whatever the page holds.
                ParmRowClass["ItemNCodeNameFilter"] = "";
                ParmRowClass["ItemNCodeFilter"] = ItemNCodeFilter;

                // Only an empty string maps to zero: "" gives 0 and "12.5" gives 12.5. Other
                // non-numeric text throws and goes to the catch. Attributes 2 and 3 follow the
                // same rule.
                ParmRowClass["ItemAttrib1Filter"] = ItemAttrib1Filter == "" ? Decimal.Zero : Convert.ToDecimal(ItemAttrib1Filter);

                ParmRowClass["ItemAttrib2Filter"] = ItemAttrib2Filter == "" ? Decimal.Zero : Convert.ToDecimal(ItemAttrib2Filter);

                ParmRowClass["ItemAttrib3Filter"] = ItemAttrib3Filter == "" ? Decimal.Zero : Convert.ToDecimal(ItemAttrib3Filter);

                ParmRowClass["ItemAttrib4Filter"] = ItemAttrib4Filter;

                ParmRowClass["ItemAttrib5Filter"] = ItemAttrib5Filter;

                ParmRowClass["ItemAttrib6Filter"] = ItemAttrib6Filter;

                ParmRowClass["ItemModelFilter"] = "";

                ParmRowClass["MeterialSeriesNCodeNameFilter"] = "";

                ParmRowClass["StockStatusFilter"] = "";
                dtFieldDict.Rows.Add(ParmRowClass);
                // AcceptChanges leaves the single row in the Unchanged state rather than Added.
                dtFieldDict.AcceptChanges();
                return dtFieldDict;
            }
            catch (Exception e)
            {
                // On any failure the full exception text is shown, and an empty "OUT" table with
                // no columns or rows is returned instead of a partly filled parameter table.
                WinFunction.ShowErrorMessage(e.ToString());
                return new DataTable("OUT");
            }

        }

    }
}
