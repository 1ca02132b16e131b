/*
 * A grid adapter that, after the base class reads multi-row input, writes the page's
 * InvoiceDetailID into every row of the insert table, adding that column first if the table lacks
 * it.
 */
using System;
using System.Linq;
using ZalveZa.Adapter;
using ZalveZa.AppShop;
using ZalveZa.DoorDesign;
using ZalveZa.Presentation;
using ZalveZa.UIControl;
using ZalveZa.WP;
using System.Windows.Forms;
using System.Data;
using ZalveZa.UIBase;
using ZalveZa.PERef;
using ZalveZa.BaseType;

namespace ZalveZa.SM.Presentation
{
    public class SMInvoiceHeader4CLable_Resul : AdapterResultGrid
    {
        public SMInvoiceHeader4CLable_Resul(global::ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
        protected override void OnReadMultiInput(ReadMultiInputArgs args)
        {
            // The base read runs first, so the stamping works on the tables it has already built.
            base.OnReadMultiInput(args);

            #region 填报、审核
            if (args.DSMultiInput.Tables.Contains(args.InsertTableName))
            {
                long id = 0;
                // A missing or empty parameter leaves id at 0, so the rows are left unchanged;
                // text that is not a number makes Convert.ToInt64 throw.
                if (this.PageParms.ContainsKey("InvoiceDetailID") && this.PageParms["InvoiceDetailID"] != "")
                {
                    id = Convert.ToInt64(this.PageParms["InvoiceDetailID"]);
                }
                if (id != 0)
                {
                    DataTable dt = args.DSMultiInput.Tables[args.InsertTableName];
                    // The column is added when absent so that the row assignment below has a
                    // column to write into.
                    if (!dt.Columns.Contains("InvoiceDetailID"))
                    {
                        dt.Columns.Add("InvoiceDetailID", typeof(Int64));
                    }
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Each row gets the same value, so a parameter "57" sets 57 in every row.
                        dt.Rows[i]["InvoiceDetailID"] = id;
                    }
                }
            }
            #endregion
        }
    }
}
