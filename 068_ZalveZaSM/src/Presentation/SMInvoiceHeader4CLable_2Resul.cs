/*
 * Extends a grid result so that, when multi-row input is read, every row of the insert table is
 * stamped with the InvoiceDetailID page parameter. The base class reads the input first. This
 * override then converts the parameter, treating a missing or empty value as 0. Only when the
 * number is non-zero does it add the column if needed and write that number into each row.
 */
using System;
using System.Linq;
using ZalveZa.Presentation;
using ZalveZa.PageCommon;
using ZalveZa.Adapter;
using System.Data;
using CYSAREX.DWPUB.Contants;

namespace ZalveZa.SM.Presentation
{
    /// <summary>
    /// SMInvoiceHeader4CLable_2的查询结果。
    /// </summary>
    public class SMInvoiceHeader4CLable_2Resul : AdapterResultGrid
    {
        public SMInvoiceHeader4CLable_2Resul(global::ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
        protected override void OnReadMultiInput(ZalveZa.Presentation.ReadMultiInputArgs args)
        {
            base.OnReadMultiInput(args);
            // Nothing happens when the base read produced no table with the insert name, so no
            // other table gets the column.
            if (args.DSMultiInput.Tables.Contains(args.InsertTableName))
            {
                long iInvoiceDetailID;
                String strInvoiceDetailID;
                if (this.PageParms.ContainsKey("InvoiceDetailID"))
                {
                    if (PageParms["InvoiceDetailID"] != "")
                    {
                        strInvoiceDetailID = PageParms["InvoiceDetailID"];                            
                    }
                    else
                    {
                        strInvoiceDetailID = "0";
                    }

                }
                else
                {
                    strInvoiceDetailID = "0";
                }
                // A non-numeric parameter makes Convert.ToInt64 throw. For example, "15" becomes
                // 15 and every insert row then gets 15, while "0" or a missing key leaves the
                // table untouched.
                iInvoiceDetailID = (Convert.ToInt64(strInvoiceDetailID));
                if (iInvoiceDetailID != 0)
                {
                    DataTable dtMultiInput = (DataTable)args.DSMultiInput.Tables[args.InsertTableName];
                    if (dtMultiInput.Columns.Contains("InvoiceDetailID") == false)
                    {
                        dtMultiInput.Columns.Add("InvoiceDetailID", typeof(Int64));
                    }
                    // The same value overwrites the column in every row, including rows that
                    // already held a value.
                    for (int iCount = 0; iCount < dtMultiInput.Rows.Count; iCount++)
                    {
                        dtMultiInput.Rows[iCount]["InvoiceDetailID"] = iInvoiceDetailID;
                    }
                }
            }
        }

    }
}
