/*
 * Builds the filter for an invoice-line query and, on a custom action, combines the checked result
 * rows into one record for ExecuteSP. OnPerformQuery turns the mstrInvoiceDetailID and
 * mstrItemNCodeID lists into a field criteria string, falling back to a condition no row meets.
 * CustomAction first runs the base action, then reads the selected and checked lines from the
 * result grid. For btnUnite it counts the checked rows by SNCodeType, joins their SNCode values
 * and writes one row with session and user settings. It then calls ExecuteSP with id 1107500 and
 * re-queries so the grid shows the outcome.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZalveZa.PageCommon;
using ZalveZa.Presentation;
using ZalveZa.Adapter;
using ZalveZa.Helper;
using System.Data;
using ZalveZa.AppConfig;
using CYSAREX.DWPUB.Contants;


namespace ZalveZa.SM.Presentation
{
    /// <summary>
    /// SMInvoiceHeader4CLable_2的查询。
    /// </summary>
    public partial class SMInvoiceHeader4CLable_Query : PresentationQuery
    {
        public SMInvoiceHeader4CLable_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
        /// <summary>
        /// Cached result grid, filled on the first CustomAction call by casting AdapterResult;
        /// later calls reuse it.
        /// </summary>
        SMInvoiceHeader4CLable_Resul mySqlResult;
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            String strRowFilter = "";
            // The ItemNCodeID condition is only added inside this branch, so an item list without
            // an invoice-line list yields no criteria. Example: "3,7" and "12" give
            // "InvoiceDetailID in (3,7) and ItemNCodeID in (12)".
            if (mstrInvoiceDetailID != "")
            {
                strRowFilter = strRowFilter + "InvoiceDetailID in (" + mstrInvoiceDetailID + ")";
                if (mstrItemNCodeID != "")
                {
                    if (strRowFilter != "")
                    {
                        strRowFilter = strRowFilter + " and ";
                    }
                    strRowFilter = strRowFilter + "ItemNCodeID in (" + mstrItemNCodeID + ")";
                }
            }
            
            // With no criteria, 1<>1 is false for every row, so the query returns an empty result
            // rather than every row.
            if (strRowFilter == "")
            {
                strRowFilter = "1<>1";
            }
            e.FieldsCriteria = strRowFilter;
            e.GridCriteria = "";
            base.OnPerformQuery(e);
        }
        /// <summary>
        /// Runs the base action first for every action name. The checked-row test below also
        /// applies to every action, and only btnUnite does further work.
        /// </summary>
        protected override void CustomAction(string strAction)
        {
            // Counters for SNCodeType 0 to 6, in that order; they restart at 0 on each call.
            int iKu = 0;
            int iShan = 0;
            int iBo = 0;
            int iLiang = 0;
            int iBan = 0;
            int iPei = 0;
            int iQi = 0;

            base.CustomAction(strAction);

            if (mySqlResult == null)
            {
                mySqlResult = this.AdapterResult as SMInvoiceHeader4CLable_Resul;
            }
            List<DataRow> al = mySqlResult.ReadSelectedLine();
            List<DataRow> ale;
            List<DataRow> ald;
            ale = new List<DataRow>();
            ald = new List<DataRow>();
            foreach (DataRow drv in al)
            {
                if (drv["InvoiceDetailID"] != System.DBNull.Value)
                {
                    ale.Add(drv);
                }
            }
            // Checked rows, not the selected line, drive the merge. With none checked, an error
            // message is shown and nothing else happens.
            ald = mySqlResult.ReadSelectedCheckBox();
            if (ald.Count <= 0)
            {
                WinFunction.ShowErrorMessage("请选择有效的数据行！");
                return;
            }

            if (strAction.Equals("btnUnite"))
            {
                // A fresh table with the columns handed to ExecuteSP; it receives exactly one row.
                DataTable dtInsert = new DataTable();
                if (dtInsert.Columns.Contains("SessionID") == false)
                {
                    dtInsert.Columns.Add("SessionID", typeof(Int64));
                }
                if (dtInsert.Columns.Contains("LoginName") == false)
                {
                    dtInsert.Columns.Add("LoginName", typeof(string));
                }
                if (dtInsert.Columns.Contains("LockerID") == false)
                {
                    dtInsert.Columns.Add("LockerID", typeof(Int64));
                }
                if (dtInsert.Columns.Contains("SNName") == false)
                {
                    dtInsert.Columns.Add("SNName", typeof(string));
                }
                if (dtInsert.Columns.Contains("ItemNCodeID") == false)
                {
                    dtInsert.Columns.Add("ItemNCodeID", typeof(Int64));
                }
                if (dtInsert.Columns.Contains("StrSNCode") == false)
                {
                    dtInsert.Columns.Add("StrSNCode", typeof(string));
                }
                if (dtInsert.Columns.Contains("InvoiceDetailID") == false)
                {
                    dtInsert.Columns.Add("InvoiceDetailID", typeof(Int64));
                }

                DataRow drSave;
                drSave = dtInsert.NewRow();
                String strBarName = "";
                String strSNCodeList = "";
                // Each checked row adds its quoted SNCode to the comma list and bumps the counter
                // for its type. Types outside 0 to 6 are listed but not counted.
                foreach (DataRow drv in ald)
                {
                    int iSNCodeType = Convert.ToInt32(drv["SNCodeType"]);
                    if (strSNCodeList != "")
                    {
                        strSNCodeList = strSNCodeList + ",";
                    }
                    strSNCodeList = strSNCodeList + "'" + drv["SNCode"].ToString() + "'";
                    switch (iSNCodeType)
                    {
                        case 0:
                            ++iKu;
                            break;
                        case 1:
                            ++iShan;
                            break;
                        case 2:
                            ++iBo;
                            break;
                        case 3:
                            ++iLiang;
                            break;
                        case 4:
                            ++iBan;
                            break;
                        case 5:
                            ++iPei;
                            break;
                        case 6:
                            ++iQi;
                            break;
                    }
                }

                // Session, login name and user id come from the application settings, not from the
                // checked rows.
                drSave["SessionID"] = ZalveZa.AppConfig.Settings.SessionID;                                                            
                drSave["LoginName"] = ZalveZa.AppConfig.Settings.LoginName;
                drSave["LockerID"] = ZalveZa.AppConfig.Settings.LoginUserID;

                // Example: types 0, 0, 1 give "2框1扇". Counters at zero add nothing, and the order
                // of the parts is fixed by these checks, not by row order.
                if (iKu > 0)
                {
                    strBarName = strBarName + iKu + "框";
                }                    
                if (iShan > 0)
                {
                    strBarName = strBarName + iShan + "扇";
                }                    
                if (iBo > 0)
                {
                    strBarName = strBarName + iBo + "玻";
                }                    
                if (iLiang > 0)
                {
                    strBarName = strBarName + iLiang + "亮";
                }                    
                if (iBan > 0)
                {
                    strBarName = strBarName + iBan + "板";
                }                    
                if (iPei > 0)
                {
                    strBarName = strBarName + iPei + "配";
                }
                if (iQi > 0)
                {
                    strBarName = strBarName + iQi + "其";
                }
                drSave["SNName"] = strBarName;
                // Example: SNCodes A, B and C give 'A','B','C'.
                drSave["StrSNCode"] = strSNCodeList;
                // ItemNCodeID is sent as 0 whatever the checked rows hold.
                drSave["ItemNCodeID"] = 0;
                dtInsert.Rows.Add(drSave);
                // AcceptChanges marks the single row Unchanged before the table is handed over.
                dtInsert.AcceptChanges();

                DataView ctlDataView = null;
                DataSet dSet = null;
                // ctlDataView and dSet start null and are passed by ref for ExecuteSP to fill;
                // nothing reads them afterwards.
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1107500, dtInsert, ref ctlDataView, ref dSet);
                // Re-running the query goes back through OnPerformQuery with the current ID lists
                // and refreshes the grid.
                this.PerformQuery();
            }
        }
    }
}
