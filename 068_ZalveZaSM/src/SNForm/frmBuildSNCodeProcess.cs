/*
 * Generates SN codes for a list of selected rows on a background worker while a progress bar
 * fills, then closes itself. The constructor stores the rows, sizes the bar to the row count and
 * starts the worker at once, so the caller only needs to show the form. DoWork builds a one-row
 * parameter table for each row that has an InvoiceDetailID and calls ExecuteSP with id 1013301,
 * reporting progress after each attempt. Failures are grouped by message and shown together at the
 * end. ProgressChanged moves the bar, and RunWorkerCompleted closes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using ZalveZa.Helper;
using ZalveZa.AppConfig;
using ZalveZa.Styles;
using ZalveZa.UIBase;

namespace ZalveZa.SM.SNForm
{
    public partial class frmBuildSNCodeProcess : Form
    {
        /// <summary>
        /// Rows to process. Each one is read for InvoiceDetailID and, when its call fails, for
        /// CustomBrand.
        /// </summary>
        private List<DataRow> lstSelectInvoiceDetailID;

        /// <summary>
        /// When DBNoCache is nonzero and DBName is not blank, calls go through ExecuteSP_ByUIBase
        /// with these values. Otherwise the plain ExecuteSP route is used.
        /// </summary>
        internal string DBName = "";
        internal int DBNoCache = 0;

        public frmBuildSNCodeProcess(List<DataRow> lstSelectCheckBox)
        {
            this.DBName = string.Empty;

            InitializeComponent();
            /************以下是自行植入代码***********/
            //生成SN码
            this.lstSelectInvoiceDetailID = lstSelectCheckBox;

            this.Icon = Sheet.AppIcon;

            //进度条
            this.pgProcess.Minimum = 0;
            // The maximum is the count minus one because reported values start at 0. With 3 rows
            // the worker reports 0, 1 and 2.
            this.pgProcess.Maximum = lstSelectCheckBox.Count - 1;

            // Handlers are attached before RunWorkerAsync below, because the worker starts inside
            // the constructor.
            this.backgroundWorker1.DoWork += new DoWorkEventHandler(backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker1_RunWorkerCompleted);
            this.backgroundWorker1.ProgressChanged += new ProgressChangedEventHandler(backgroundWorker1_ProgressChanged);

            this.backgroundWorker1.RunWorkerAsync(this);
        }

        void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            long TSSNBuildRule = 0;
            DataView dvResult = null;
            DataSet dsResult = null;
            try
            {

                // The rule is read once and copied into every row's parameter table.
                Settings.GetConfigValue("TSSNBuildRule", ref TSSNBuildRule);

              

                int inpro = 0;
                // Maps each distinct error message to a comma-joined list of the CustomBrand
                // values of the rows that failed with it.
                Dictionary<string, string> custprd = new Dictionary<string, string>();

                #region 多线程生产SN
                foreach (System.Data.DataRow onerow in lstSelectInvoiceDetailID)
                {
                    if (onerow["InvoiceDetailID"] != DBNull.Value)
                    {
                        // Each invoice detail gets its own one-row table and its own call, so one
                        // failure does not stop the remaining rows.
                        DataTable dtInvoice;
                        dtInvoice = new System.Data.DataTable();
                        dtInvoice.Columns.Add("InvoiceDetailID", typeof(long));
                        dtInvoice.Columns.Add("TSSNBuildRule", typeof(int));
                        DataRow dr = dtInvoice.NewRow();
                        dr["InvoiceDetailID"] = onerow["InvoiceDetailID"];
                        dr["TSSNBuildRule"] = TSSNBuildRule;
                        dtInvoice.Rows.Add(dr);
                        dtInvoice.AcceptChanges();

                        try
                        {
                            if (DBNoCache == 0 || string.IsNullOrWhiteSpace(DBName))
                            {
                                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1013301, dtInvoice, ref dvResult, ref dsResult); 
                            }
                            else
                            {
                                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP_ByUIBase(DBNoCache, 0, "", DBName, false, 1013301, dtInvoice, ref dvResult, ref dsResult);
                            }
                        }
                        catch (Exception ex)
                        {
                            // For example, rows with brands A and B that both fail with message M
                            // end up as the entry M → "A,B".
                            if(custprd.ContainsKey(ex.Message))
                            {
                                custprd[ex.Message] = custprd[ex.Message] + "," + onerow["CustomBrand"].ToString().TrimEnd();
                            }
                            else {
                                custprd.Add(ex.Message, onerow["CustomBrand"].ToString().TrimEnd());
                            }
                        }
                        finally
                        {
                            // This sits in finally so the counter advances whether the call
                            // succeeded or threw.
                            backgroundWorker1.ReportProgress(inpro++);
                        }
                    }
                }

                string msg = "";
                foreach (KeyValuePair<string, string> k in custprd)
                {
                    if (msg != "") msg += "\n";

                    // Each group becomes the message, a newline, and then the list of affected
                    // production orders.
                    msg += k.Key + "\n受影响生产单：" + k.Value;
                }

                if (msg != "")
                {
                    WinFunction.ShowNormalMessage(msg);
                }

               
                #endregion

            }
            catch (Exception ex)
            {
                // This catches errors outside the per-row calls, such as reading settings. The
                // worker then still completes and the form closes.
                WinFunction.DealWithError(ex);
            }
        }

        void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                // BackgroundWorker raises this on the UI thread, so the control is set directly.
                this.pgProcess.Value = e.ProgressPercentage;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// The form closes whenever the worker ends, whether or not any row failed.
        /// </summary>
        void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                //关闭当前窗口
                this.Close();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

    }
}
