/*
 * Limits the lookup prompt of the OtherPaymentNCode column in a result grid. The constructor hooks
 * two grid events. One handler sets a criteria filter for the prompt, and the other writes the
 * prompt's page parameters. Both handlers act only when the row and column indexes are
 * nonnegative. Both send any exception to WinFunction.DealWithError instead of letting it escape.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using ZalveZa;
using ZalveZa.Adapter;
using ZalveZa.BaseType;
using ZalveZa.Helper;
using ZalveZa.Presentation;
using ZalveZa.UIBase;
using ZalveZa.Controls;
using CYSAREX.DWPUB.Contants;
using ZalveZa.PERef;

namespace ZalveZa.RP.Adapter
{
    public class RPOtherPaymentHeader_Result : AdapterResultGrid
    {
        /// <summary>
        /// Hooks both handlers onto grdMain, the inherited grid built from dataGrid; each new
        /// instance adds its own subscriptions.
        /// </summary>
        public RPOtherPaymentHeader_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
            grdMain.CellPromptBizObjCreated += grdMain_CellPromptBizObjCreated;
            grdMain.CellPromptParmsNeed += grdMain_CellPromptParmsNeed;
        }

        private void grdMain_CellPromptBizObjCreated(object sender, CellPromptBizObjCreatedArgs e)
        {
            try
            {
                if (e.ColumnIndex >= 0)
                {
                    // The loop body always ends in break, so it runs at most once and acts as a
                    // check that the event is for a data row rather than the header.
                    while (e.RowIndex >= 0)
                    {
                        if (grdMain.Columns[e.ColumnIndex].Name == "OtherPaymentNCode")
                        {
                            // The prompt will list only records matching NCodeClassID=8; prompts
                            // on other columns keep whatever criteria they already had.
                            e.CriteriaCustomer = "NCodeClassID=8";
                        }
                        break;
                    }

                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
            
        }

        /// <summary>
        /// For OtherPaymentNCode this puts NCodeClassID "8" and TreeType "5" into e.PageParms,
        /// which must be a Dictionary&lt;string, string&gt; or the cast throws and is handled
        /// below.
        /// </summary>
        private void grdMain_CellPromptParmsNeed(object sender, CellPromptParmsNeedArgs e)
        {
            try
            {
                if (e.ColumnIndex >= 0)
                {
                    if (true)
                    {
                        while (e.RowIndex >= 0)
                        {
                            if (grdMain.Columns[e.ColumnIndex].Name == "OtherPaymentNCode")
                            {
                                // Updating an existing key instead of always adding keeps Add from
                                // throwing on a repeat, so each key holds one entry.
                                if (((Dictionary<string, string>)e.PageParms).ContainsKey("NCodeClassID"))
                                {
                                    ((Dictionary<string, string>)e.PageParms)["NCodeClassID"] = "8";
                                }
                                else
                                {
                                    ((Dictionary<string, string>)e.PageParms).Add("NCodeClassID", "8");
                                }
                                if (((Dictionary<string, string>)e.PageParms).ContainsKey("TreeType"))
                                {
                                    ((Dictionary<string, string>)e.PageParms)["TreeType"] = "5";
                                }
                                else
                                {
                                    ((Dictionary<string, string>)e.PageParms).Add("TreeType", "5");
                                }
                            }
                            break;
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
    }
}
