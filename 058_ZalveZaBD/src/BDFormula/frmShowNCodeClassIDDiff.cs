/*
 * Compares two item tables passed in by the caller and shows the items whose class name in the
 * local table differs from the one in the server table. The comparison runs on a background thread
 * that fills a result table and then sets shared flags. Meanwhile a Windows Forms timer animates a
 * waiting message in a shrunken view and polls those flags. If any differences were found, the
 * timer binds them to the grid and expands the page so the user can choose Close (No) or Continue
 * (Yes). If none were found, the page closes itself with Yes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using ZalveZa.BaseType;
using ZalveZa.Helper;
using ZalveZa.UIControl;
using ZalveZa.UIBase;
using ZalveZa.Controls;

namespace ZalveZa.BD.BDFormula
{
    public class frmShowNCodeClassIDDiff : UIPageBase
    {
        private System.ComponentModel.IContainer components;
        private ERPToolStrip erpToolStrip1;
        private ToolStripButton btnClose;
        private ToolStripButton btnContinue;
        private Panel panel1;
        private Label lblWarning;
        private System.Windows.Forms.Timer timer1;
        private Panel panel2;
        private Label label1;
        private TSDataGridViewExt grdMain;



        /// <summary>
        /// Animation step for the waiting message; the timer cycles it through 0..8.
        /// </summary>
        int _idx;
        DataTable _dtServerBDNCode;
        /// <summary>
        /// Outcome read by the caller after the page closes. It is DialogResult.None unless a
        /// button or the no-difference path set it.
        /// </summary>
        public DialogResult frmDialogResult
        {
            get
            {
                return _frmDialogResult;
            }
        }


        DataTable _dtLocationDBNCode;
        /// <summary>
        /// Both flags are written by the background thread and read by the timer on the UI thread;
        /// the finished flag is set last.
        /// </summary>
        bool _BackgroundTreadIsFinished;
        bool _VerifyAndSetDataSourceExistsNCodeChanged;
        /// <summary>
        /// Result table built by SetDataSourceAndVerify; its column names match the
        /// DataPropertyName of each grid column.
        /// </summary>
        DataTable _dtSource;
        private DialogResult _frmDialogResult;

        /// <summary>
        /// Both tables must already hold the columns that SetDataSourceAndVerify reads, because it
        /// starts working on them right away.
        /// </summary>
        public frmShowNCodeClassIDDiff(DataTable DTLocationBDNCode, DataTable DTServerBDNCode)
        {
            InitializeComponent();
            this.DialogSizeAuto = true;

            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.btnContinue.Click += new EventHandler(this.btnContinue_Click);

            _dtLocationDBNCode = DTLocationBDNCode;
            _dtServerBDNCode = DTServerBDNCode;
            // Starts in the compact waiting view so only the progress message is visible while the
            // check runs.
            this.ChangeSizeAndVisible(true);

            // The thread only builds _dtSource and the flags; all control updates happen later in
            // timer1_Tick on the UI thread.
            Thread myThread = new Thread(new ThreadStart(this.SetDataSourceAndVerify));
            myThread.Start();
            this.timer1.Tick += new EventHandler(timer1_Tick);
            this.timer1.Enabled = true;

            // A Windows Forms timer ticks through the message loop, so no tick can bind the grid
            // before these columns exist.
            this.InitGridColumns();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                // Starting from 0, ticks give 1..8 and then wrap to 0. For _idx = 3 the text ends
                // with three dots, the full stop mark and five dots, so the mark appears to move
                // along a fixed width of eight dots.
                _idx++;
                if (_idx > 8)
                {
                    _idx = 0;
                }
                this.label1.Text = "系统正在执行数据检查，请勿关闭，请稍候 " + ("".PadLeft(_idx, '.') + "。" + ("".PadLeft(8 - _idx, '.')));

                // Pumps pending messages so the updated label repaints during the wait.
                Application.DoEvents();

                // The timer is disabled before acting, so the result is handled only once.
                if (_BackgroundTreadIsFinished)
                {
                    this.timer1.Enabled = false;
                    // Differences found: bind them and switch to the full view with toolbar,
                    // warning and grid so the user can decide.
                    if (_VerifyAndSetDataSourceExistsNCodeChanged)
                    {
                        this.grdMain.DataSource = this._dtSource.DefaultView;
                        this.ChangeSizeAndVisible(false);
                    }
                    else
                    {
                        // Nothing differs, so the page closes as if Continue had been pressed,
                        // without ever showing the grid.
                        this._frmDialogResult = DialogResult.Yes;
                        this.Close();
                    }
                }
            }
            catch (System.Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
               
            }

        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                // No tells the caller not to proceed.
                this._frmDialogResult = DialogResult.No;
                this.Close();
            }
            catch (System.Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
              
            }
        }

        void btnContinue_Click(object sender, EventArgs e)
        {
            try
            {
                // Yes tells the caller to proceed despite the listed differences.
                this._frmDialogResult = DialogResult.Yes;
                this.Close();
            }
            catch (System.Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);

            }
        }

        public override void PreShowPage()
        {
            base.PreShowPage();
            // Raises the ready event with a fresh argument object right after the base
            // preparation.
            UIReadyEventArgs e = new UIReadyEventArgs();
            this.OnPageReady(e);
        }

        private void InitGridColumns()
        {
            this.grdMain.AllowUserToOrderColumns = false;
            // The grid itself is left editable, but every column added below is read-only, so
            // cells cannot be changed.
            this.grdMain.ReadOnly = false;
            this.grdMain.AllowUserToResizeRows = false;
            this.grdMain.AllowUserToAddRows = false;
            this.grdMain.AllowUserToCopyRows = false;
            this.grdMain.AllowUserToDeleteRows = false;
            this.grdMain.Columns.Clear();

            // Columns are in fixed order: item id, then local name and class, then server name and
            // class.
            TSDataGridViewTextBoxColumn dataGridViewTextBoxColumn1 = new TSDataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn1.Visible = true;
            dataGridViewTextBoxColumn1.CanBeEmpty = false;
            dataGridViewTextBoxColumn1.ReadOnly = true;
            dataGridViewTextBoxColumn1.TSValueType = enTSTextBoxValueType.Integer;
            dataGridViewTextBoxColumn1.NeedSum = false;
            dataGridViewTextBoxColumn1.HeaderText = "";
            dataGridViewTextBoxColumn1.Width = 60;
            dataGridViewTextBoxColumn1.DataPropertyName = "NCodeItemID";
            dataGridViewTextBoxColumn1.Name = "NCodeItemID";
            dataGridViewTextBoxColumn1.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.grdMain.Columns.Add(dataGridViewTextBoxColumn1);

            TSDataGridViewTextBoxColumn dataGridViewTextBoxColumn = new TSDataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn.Visible = true;
            dataGridViewTextBoxColumn.CanBeEmpty = true;
            dataGridViewTextBoxColumn.ReadOnly = true;
            dataGridViewTextBoxColumn.TSValueType = enTSTextBoxValueType.AnyChar;
            dataGridViewTextBoxColumn.NeedSum = false;
            dataGridViewTextBoxColumn.HeaderText = "";
            dataGridViewTextBoxColumn.UpperHeaderText = "";
            dataGridViewTextBoxColumn.Width = 70;
            dataGridViewTextBoxColumn.DataPropertyName = "LocationNCodeName";
            dataGridViewTextBoxColumn.Name = "LocationNCodeName";
            dataGridViewTextBoxColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.grdMain.Columns.Add(dataGridViewTextBoxColumn);

            TSDataGridViewTextBoxColumn dataGridViewTextBoxColumn2 = new TSDataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn2.Visible = true;
            dataGridViewTextBoxColumn2.CanBeEmpty = true;
            dataGridViewTextBoxColumn2.ReadOnly = true;
            dataGridViewTextBoxColumn2.TSValueType = enTSTextBoxValueType.AnyChar;
            dataGridViewTextBoxColumn2.NeedSum = false;
            dataGridViewTextBoxColumn2.HeaderText = "";
            // The upper header groups the local name and class columns; the second group below
            // does the same for the server columns.
            dataGridViewTextBoxColumn2.UpperHeaderText = "当前机构";
            dataGridViewTextBoxColumn2.Width = 70;
            dataGridViewTextBoxColumn2.DataPropertyName = "LocationNCodeClassName";
            dataGridViewTextBoxColumn2.Name = "LocationNCodeClassName";
            dataGridViewTextBoxColumn2.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.grdMain.Columns.Add(dataGridViewTextBoxColumn2);

            TSDataGridViewTextBoxColumn dataGridViewTextBoxColumn3 = new TSDataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn3.Visible = true;
            dataGridViewTextBoxColumn3.CanBeEmpty = true;
            dataGridViewTextBoxColumn3.ReadOnly = true;
            dataGridViewTextBoxColumn3.TSValueType = enTSTextBoxValueType.AnyChar;
            dataGridViewTextBoxColumn3.NeedSum = false;
            dataGridViewTextBoxColumn3.HeaderText = "";
            dataGridViewTextBoxColumn3.UpperHeaderText = "";
            dataGridViewTextBoxColumn3.Width = 70;
            dataGridViewTextBoxColumn3.DataPropertyName = "ServerNCodeName";
            dataGridViewTextBoxColumn3.Name = "ServerNCodeName";
            dataGridViewTextBoxColumn3.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.grdMain.Columns.Add(dataGridViewTextBoxColumn3);

            TSDataGridViewTextBoxColumn tsDataGridViewTextBoxColumn4 = new TSDataGridViewTextBoxColumn();
            tsDataGridViewTextBoxColumn4.Visible = true;
            tsDataGridViewTextBoxColumn4.CanBeEmpty = true;
            tsDataGridViewTextBoxColumn4.ReadOnly = true;
            tsDataGridViewTextBoxColumn4.TSValueType = enTSTextBoxValueType.AnyChar;
            tsDataGridViewTextBoxColumn4.NeedSum = false;
            tsDataGridViewTextBoxColumn4.HeaderText = "";
            tsDataGridViewTextBoxColumn4.UpperHeaderText = "中心机构";
            tsDataGridViewTextBoxColumn4.Width = 70;
            tsDataGridViewTextBoxColumn4.DataPropertyName = "ServerNCodeClassName";
            tsDataGridViewTextBoxColumn4.Name = "ServerNCodeClassName";
            tsDataGridViewTextBoxColumn4.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.grdMain.Columns.Add(tsDataGridViewTextBoxColumn4);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmShowNCodeClassIDDiff));
            this.erpToolStrip1 = new ZalveZa.Controls.ERPToolStrip();
            this.btnClose = new System.Windows.Forms.ToolStripButton();
            this.btnContinue = new System.Windows.Forms.ToolStripButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblWarning = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.grdMain = new ZalveZa.Controls.TSDataGridViewExt();
            this.label1 = new System.Windows.Forms.Label();
            this.erpToolStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
            this.SuspendLayout();
            // 
            // erpToolStrip1
            // 
            this.erpToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnClose,
            this.btnContinue});
            this.erpToolStrip1.Location = new System.Drawing.Point(0, 0);
            this.erpToolStrip1.Name = "erpToolStrip1";
            this.erpToolStrip1.Size = new System.Drawing.Size(440, 35);
            this.erpToolStrip1.TabIndex = 2;
            this.erpToolStrip1.Text = "erpToolStrip1";
            // 
            // btnClose
            // 
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(69, 32);
            this.btnClose.Text = "";
            this.btnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // btnContinue
            // 
            this.btnContinue.Image = ((System.Drawing.Image)(resources.GetObject("btnContinue.Image")));
            this.btnContinue.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnContinue.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.Size = new System.Drawing.Size(33, 32);
            this.btnContinue.Text = "";
            this.btnContinue.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnContinue.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblWarning);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 35);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(440, 78);
            this.panel1.TabIndex = 3;
            // 
            // lblWarning
            // 
            this.lblWarning.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblWarning.ForeColor = System.Drawing.Color.Red;
            this.lblWarning.Location = new System.Drawing.Point(0, 0);
            this.lblWarning.Name = "lblWarning";
            this.lblWarning.Size = new System.Drawing.Size(440, 78);
            this.lblWarning.TabIndex = 0;
            this.lblWarning.Text = "";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label1);
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(440, 50);
            this.panel2.TabIndex = 4;
            // 
            // grdMain
            // 
            this.grdMain.AllowUserToDeleteRows = false;
            this.grdMain.AllowUserToOrderColumns = true;
            this.grdMain.CanPaste = true;
            this.grdMain.ColumnNotDisplayQuickFilter = ((System.Collections.Generic.List<string>)(resources.GetObject("grdMain.ColumnNotDisplayQuickFilter")));
            this.grdMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdMain.IncludeNCodeForbidden = false;
            this.grdMain.Location = new System.Drawing.Point(0, 113);
            this.grdMain.Name = "grdMain";
            this.grdMain.ReadOnly = true;
            this.grdMain.RowTemplate.Height = 23;
            this.grdMain.Size = new System.Drawing.Size(440, 437);
            this.grdMain.TabIndex = 31;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 10F);
            this.label1.Location = new System.Drawing.Point(25, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(315, 14);
            this.label1.TabIndex = 0;
            this.label1.Text = "";
            // 
            // frmShowNCodeClassIDDiff
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grdMain);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.erpToolStrip1);
            this.Controls.Add(this.panel2);
            this.Name = "frmShowNCodeClassIDDiff";
            this.Size = new System.Drawing.Size(440, 550);
            this.erpToolStrip1.ResumeLayout(false);
            this.erpToolStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public void SetDataSourceAndVerify()
        {
            // Columns here must match the grid's DataPropertyName values, or the bound grid shows
            // empty cells.
            _dtSource = new DataTable("Source");
            _dtSource.Columns.Add(new DataColumn("NCodeItemID", typeof(Int64)));
            _dtSource.Columns.Add(new DataColumn("LocationNCodeName", typeof(string)));
            _dtSource.Columns.Add(new DataColumn("LocationNCodeClassName", typeof(string)));
            _dtSource.Columns.Add(new DataColumn("ServerNCodeName", typeof(string)));
            _dtSource.Columns.Add(new DataColumn("ServerNCodeClassName", typeof(string)));

            // Each server row is looked up in the local table by item id; server rows with no
            // local mismatch add nothing.
            foreach (DataRow drServer in _dtServerBDNCode.Rows)
            {
                DataRow dr;
                DataRow drLocation;
                Int64 ServerNCodeItemID;
                Int64 ServerNCodeClassID;
                string ServerNCodeClassName;

                ServerNCodeItemID = Convert.ToInt64(drServer["NCodeItemID"]);
                ServerNCodeClassID = Convert.ToInt64(drServer["NCodeClassID"]);
                ServerNCodeClassName = drServer["NCodeClassName"].ToString();

                // Finds local rows whose OriginalKeyID equals the server item id and whose class
                // name differs from the server's; single quotes in the name are doubled so the
                // filter string stays valid.
                DataRow[] drTemp = _dtLocationDBNCode.Select(string.Format("OriginalKeyID = {0} and NCodeClassName <> '{2}'", ServerNCodeItemID, ServerNCodeClassID, ServerNCodeClassName.Replace("'", "''")));
                // No local row with that id, or the class names are equal, so there is no
                // difference to report.
                if (drTemp.Length == 0) continue;
                // Only the first matching local row is reported, even if several share the id.
                drLocation = drTemp[0];

                dr = _dtSource.NewRow();
                dr["NCodeItemID"] = ServerNCodeItemID;
                dr["LocationNCodeName"] = drLocation["NCodeName"];
                dr["LocationNCodeClassName"] = drLocation["NCodeClassName"];
                dr["ServerNCodeName"] = drServer["NCodeName"];
                dr["ServerNCodeClassName"] = drServer["NCodeClassName"];
                _dtSource.Rows.Add(dr);
            }

            // Marks every added row as Unchanged before the table is handed to the grid.
            _dtSource.AcceptChanges();

            // The result flag must be set before the finished flag, because the timer reads the
            // result as soon as it sees the finished flag.
            _VerifyAndSetDataSourceExistsNCodeChanged = _dtSource.Rows.Count > 0;
            _BackgroundTreadIsFinished = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {

                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 改变窗体的一些属性值。
        /// </summary>
        /// <param name="IfFreez">是否冻结对话框。</param>
        private void ChangeSizeAndVisible(bool IfFreez)
        {
            // True hides the toolbar, warning and grid and brings the message panel to the front.
            // False restores them and sends the panel back.
            if (IfFreez)
            {
                this.erpToolStrip1.Visible = false;
                this.lblWarning.Visible = false;
                this.grdMain.Visible = false;
                this.panel2.Visible = true;
                this.panel2.BringToFront();
                // The 50-pixel height matches the message panel; 550 in the other branch matches
                // the designed page size.
                this.Height = 50;
            }
            else
            {
                this.erpToolStrip1.Visible = true;
                this.lblWarning.Visible = true;
                this.grdMain.Visible = true;
                this.panel2.Visible = false;
                this.panel2.SendToBack();
                this.Height = 550;
            }


        }



    }
}
