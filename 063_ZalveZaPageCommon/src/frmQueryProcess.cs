/*
 * Shows a small borderless waiting window while a data query runs on a background thread, and
 * closes itself when that thread ends. The constructor copies the query settings from a
 * QueryThreadEventArgs object. On Load, the form starts DoQueryProcess on a new thread and enables
 * the timer. The worker calls either WSSynCaller.GetOnePage or WSSynCaller.Execute, depending on
 * the query type, and writes the result view or an error message back into that same args object.
 * The timer animates the status label and polls the thread state, and the link label lets the user
 * abort the thread early.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;


using CYSAREX.Data.Contants;
using System.Threading;
using ZalveZa.Styles;

namespace ZalveZa.PageCommon
{
    public class frmQueryProcess : Form
    {
        /// <summary>
        /// Number of leading dots in the animated status text; timer1_Tick keeps it between 0 and
        /// 8.
        /// </summary>
        int m_iPointCount = 0;
        string m_strStartInfo = "正在连接服务器读取数据";
        DataTable m_dtSPIn;
        int m_iSPType;
        int m_iViewType;
        /// <summary>
        /// Shared with the worker thread: DoQueryProcess sets DVOut on success or ErrorMsg on
        /// failure on this object.
        /// </summary>
        ZalveZa.PageCommon.Presentation.QueryThreadEventArgs m_args;
        
        ZalveZa.PageCommon.Presentation.QueryType m_eQueryType;
        string m_strFilter;
        /// <summary>
        /// Created in the Load handler; timer1_Tick and lkbStock_LinkClicked read its ThreadState
        /// to decide when to close the form.
        /// </summary>
        Thread m_thQueryThread;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.LinkLabel lkbStock;



        #region "================ Constructor ================ "


        /// <param name="args"></param>
        public frmQueryProcess(ZalveZa.PageCommon.Presentation.QueryThreadEventArgs args)
        {
            // All query settings are copied from args here, before the thread exists, so the
            // worker only reads these fields.
            m_args = args;
            m_eQueryType = args.eQueryType;
            this.Icon = ZalveZa.Styles.Sheet.AppIcon;
            m_dtSPIn = args.DTSPIn;
            m_iSPType = args.SPType;
            m_iViewType = args.iViewType;
            m_strFilter = args.strFilter;
            InitializeComponent();
        }

        #endregion

        #region "============= Event Handler ============= "


        /// <param name="e"></param>
        /// <param name="o"></param>
        private void frmQueryProcess_Load(object e, EventArgs o)
        {
            try
            {
                // The thread is started before the timer is enabled, so the first tick already
                // finds a non-null thread to poll.
                m_thQueryThread = new Thread(DoQueryProcess);
                m_thQueryThread.Start();

                timer1.Enabled = true;

            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }




        /// <summary>
        /// Runs on the worker thread and touches no controls; its only output is the properties it
        /// sets on m_args.
        /// </summary>
        private void DoQueryProcess()
        {
            int iInfo;
            enDataProxyError eDataType;
            string strError;
            int iCommitFlag;
            System.Data.DataView dvSPOut;
            System.Data.DataView dvOut = null;
            System.Data.DataSet objDataSet;
            DataTable dtSPIn;
            string strReturnMsg;
            int iReturnFlag;
            string errorMsg;
            int iOutcount;
            enDataProxyError eErrorType;

            // ViewType queries fetch a page by view number and filter; every other query type goes
            // through Execute with the stored input table.
            if (m_eQueryType == Presentation.QueryType.ViewType)
            {
                iOutcount = 0;
                eErrorType = default(enDataProxyError);
                errorMsg = "";

                dvOut = ZalveZa.Data.WSSynCaller.GetOnePage(
                    false,
                    m_iViewType,
                    m_strFilter,
                    ref iOutcount,
                    ref eErrorType,
                    ref errorMsg);

                ZalveZa.Helper.WinFunction.ParseDBReturn(iOutcount, eErrorType, errorMsg);

                // Success requires all three out values to still hold their initial zero, default
                // and empty states; any other combination leaves DVOut unset and records the
                // message instead.
                if (iOutcount == 0 && eErrorType == default(enDataProxyError) && errorMsg == "")
                    m_args.DVOut = dvOut;
                else
                    m_args.ErrorMsg = errorMsg;
            }
            else
            {
                iInfo = 0;
                eDataType = default(enDataProxyError);
                strError = "";
                iCommitFlag = 0;
                dvSPOut = null;
                objDataSet = null;

                // Works on a copy, so renaming the table to "OUT" and accepting changes leave the
                // caller's table untouched; AcceptChanges marks every copied row as Unchanged.
                dtSPIn = (DataTable)m_dtSPIn.Copy();
                dtSPIn.TableName = "OUT";

                dtSPIn.AcceptChanges();

                strReturnMsg = "";
                iReturnFlag = 0;

                dvOut = ZalveZa.Data.WSSynCaller.Execute(
                    m_iSPType,
                    dtSPIn,
                    "",
                    ref dvSPOut,
                    ref objDataSet,
                    ref iInfo,
                    ref eDataType,
                    ref strError,            /* OUT  返回错误信息 */
                    ref iCommitFlag);

                // On failure, the stored message is strReturnMsg as filled by this call, not the
                // raw strError.
                ZalveZa.Helper.WinFunction.ParseDBReturn(iInfo, eDataType, strError, iCommitFlag, ref strReturnMsg, out iReturnFlag);

                if (iInfo == 0 && eDataType == default(enDataProxyError) && strError == "")
                    m_args.DVOut = dvOut;
                else
                    m_args.ErrorMsg = strReturnMsg;
            }
        }

        /// <param name="e"></param>
        /// <param name="o"></param>
        private void timer1_Tick(object e, EventArgs o)
        {
            try
            {
                m_iPointCount++;
                // The counter runs 1 to 8 and then wraps to 0, giving nine frames.
                if (m_iPointCount > 8)
                    m_iPointCount = 0;
                // There are always eight dots around the full-width stop; with a count of 3 the
                // text ends in "... 。.....".
                lblInfo.Text = m_strStartInfo + " " + "".PadLeft(m_iPointCount, '.') + "。" + "".PadLeft(8 - m_iPointCount, '.');
                // Closing works by polling: once the worker has finished, the next tick closes the
                // form.
                if (m_thQueryThread != null)
                    if (m_thQueryThread.ThreadState == ThreadState.Stopped)
                        this.Close();
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }


        /// <param name="e"></param>
        /// <param name="o"></param>
        private void lkbStock_LinkClicked(object e, LinkLabelLinkClickedEventArgs o)
        {
            try
            {
                if (m_thQueryThread != null)
                {
                    // Only a thread that is still running is aborted here and the form closed; if
                    // the thread has already stopped, the click does nothing and the timer closes
                    // the form.
                    if (m_thQueryThread.ThreadState != ThreadState.Stopped)
                    {
                        m_thQueryThread.Abort();
                        this.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }



        #endregion

        #region "================ Dispose ================ "

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region "================ Designer generated ================"

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.lblInfo = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lkbStock = new System.Windows.Forms.LinkLabel();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.Font = new System.Drawing.Font("SimSun", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblInfo.Location = new System.Drawing.Point(58, 22);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(161, 14);
            this.lblInfo.TabIndex = 0;
            this.lblInfo.Text = "";
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lkbStock);
            this.groupBox1.Controls.Add(this.lblInfo);
            this.groupBox1.Location = new System.Drawing.Point(0, -6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(359, 53);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            // 
            // lkbStock
            // 
            this.lkbStock.AutoSize = true;
            this.lkbStock.Location = new System.Drawing.Point(324, 9);
            this.lkbStock.Name = "lkbStock";
            this.lkbStock.Size = new System.Drawing.Size(29, 12);
            this.lkbStock.TabIndex = 1;
            this.lkbStock.TabStop = true;
            this.lkbStock.Text = "";
            this.lkbStock.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lkbStock_LinkClicked);
            // 
            // frmQueryProcess
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(359, 47);
            this.ControlBox = false;
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmQueryProcess";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.frmQueryProcess_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        #endregion


        
    }
}
