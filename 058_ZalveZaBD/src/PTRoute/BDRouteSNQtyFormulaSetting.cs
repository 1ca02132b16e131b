/*
 * Loads, simulates and saves a quantity formula for one route detail. The constructor opens a
 * PresentationQuery for a business object and, through its UIOpenResult event, binds the query's
 * results to the parameter grid via an AdapterResultGrid. OnLoad reads the stored formula and
 * split flag, then rebuilds the grid data with an extra string column. Simulation sends the grid
 * rows, formula and product name as one row to a stored procedure and shows the returned value.
 * Saving sends the route detail id, trimmed formula and flag to another procedure. OnLoad and
 * simulation both cast the grid's DataSource to DataView, so the grid must be bound to one by
 * then.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.UIBase;
using ZalveZa.IAdapter;
using ZalveZa.Adapter;
using ZalveZa.Presentation;
using ZalveZa.Helper;
using System.Collections.Generic;
using ZalveZa.PageCommon;
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;
namespace ZalveZa.BD.PTRoute
{
    public class BDRouteSNQtyFormulaSetting: ZalveZa.UIBase.UIPageBase
    {
        PresentationQuery presQuery;
        ZalveZa.Adapter.AdapterResultGrid adapterResultGrid;

        /// <summary>
        /// Set once by the constructor; it is the filter when loading and the key when saving.
        /// </summary>
        private long RouteDetailID = 0;
        #region 界面代码
        public BDRouteSNQtyFormulaSetting(long lRouteDetailID)
        {
            InitializeComponent();
            RouteDetailID = lRouteDetailID;

            StringDict condition = new StringDict();
            condition.Add("_BizObjID", "11063");
            if (presQuery == null)
            {
                presQuery = new PresentationQuery(condition, this.Controls);
            }
            // Subscribed before OpenByConfig runs, so a UIOpenResult raised by that call reaches
            // the handler.
            presQuery.UIOpenResult += new UIOpenResultEventHandler(presQuery_UIOpenResult);

            // The developer configuration menu for the grid is added only when the application
            // settings allow it.
            if (ZalveZa.AppConfig.Settings.AllowDevConfig)
            {
                presQuery.CreateDevConfigMenu(new Control[] { grdParms });
            }
            presQuery.OpenByConfig();

            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.btnCal.Click += new System.EventHandler(this.btnCal_Click);
        }
        #endregion
        #region 方法
        void presQuery_UIOpenResult(object sender, UIOpenResultEventArgs e)
        {
            try
            {
                adapterResultGrid = new AdapterResultGrid(grdParms);

                // Handing the adapter back to the query is what routes its results into grdParms.
                e.ResultAdapter = adapterResultGrid;
            }
            catch (Exception exp)
            {
                 WinFunction.DealWithError(exp);
            }
        }

        public override void PreShowPage()
        {
            base.PreShowPage();
            this.OnPageReady(new UIReadyEventArgs());
        }
        #region 执行模拟计算
        private void btnCal_Click(object sender, EventArgs e)
        {
            try
            {
                // Commits any pending cell edit, so the ToTable copy below includes it.
                grdParms.EndEdit();
                // TrimEnd with an empty array trims trailing whitespace, so input of only spaces
                // counts as empty and stops the calculation.
                if (txtProductName.Text.TrimEnd(new char[] { }) == "")
                {
                    WinFunction.ShowNormalMessage("请填写产品名称");
                    return;
                }
                if (txtSNQtyFormula.Text.TrimEnd(new char[] { }) == "")
                {
                    WinFunction.ShowNormalMessage("请填写数量公式");
                    return;
                }
                // One row carries everything: DTParmValue holds a whole copy of the grid's table
                // as a DataTable value. SNQty is declared but left DBNull in the row.
                DataTable dtNew = new DataTable();
                dtNew.Columns.Add("DTParmValue", typeof(DataTable));
                dtNew.Columns.Add("SNQtyFormula", typeof(string));
                dtNew.Columns.Add("ProductName", typeof(string));
                dtNew.Columns.Add("SNQty", typeof(int));
                DataRow rNew = dtNew.NewRow();
                rNew["DTParmValue"] = ((DataView)grdParms.DataSource).ToTable();
                rNew["SNQtyFormula"] = txtSNQtyFormula.Text;
                rNew["ProductName"] = txtProductName.Text;
                dtNew.Rows.Add(rNew);

                DataView v = null;
                DataSet ds = null;
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(271511, dtNew, ref v, ref ds);
                // The result is read from the first row's "@SNQty" column. A DBNull there leaves
                // the previously shown result unchanged, and the success message still appears.
                if(ds.Tables.Count > 0 && ds.Tables[0].Rows[0]["@SNQty"] != System.DBNull.Value)
                {
                    txtCalResult.Value4DB = ds.Tables[0].Rows[0]["@SNQty"];
                }
                WinFunction.ShowNormalMessage("模拟计算成功");
            }
            catch(Exception exp)
            {
                WinFunction.DealWithError(exp);
            }
        }
        #endregion

        /// <summary>
        /// The base load runs first, then the stored formula is loaded. The grid data is then
        /// copied, given the BOMDoorParmValue column and rebound as a new DataView.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            LoadSNQtyFormula();
            DataTable dtParms = ((DataView)grdParms.DataSource).ToTable();
            dtParms.Columns.Add("BOMDoorParmValue", typeof(string));
            grdParms.DataSource = new DataView(dtParms);
        }

        private void LoadSNQtyFormula()
        {
            // The filter is built by concatenating the numeric id, for example "RouteDetailID=15".
            // Only the first returned row is used, and no row leaves the controls as they were.
            DataTable dtP = PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(98200, "SNQtyFormula,IsSplitSNCode", "RouteDetailID=" + RouteDetailID).ToTable();
            if(dtP.Rows.Count>0)
            {
                txtSNQtyFormula.Text = dtP.Rows[0]["SNQtyFormula"].ToString();
                // A DBNull flag leaves the box unchecked.
                cbIsSplitSNCode.Checked = dtP.Rows[0]["IsSplitSNCode"] != System.DBNull.Value && Convert.ToBoolean(dtP.Rows[0]["IsSplitSNCode"]);
            }
        }
        
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                DataTable dtNew = new DataTable();
                dtNew.Columns.Add("RouteDetailID", typeof(long));
                dtNew.Columns.Add("SNQtyFormula", typeof(string));
                dtNew.Columns.Add("IsSplitSNCode", typeof(bool));
                DataRow rNew = dtNew.NewRow();
                rNew["RouteDetailID"] = RouteDetailID;
                // Trailing whitespace is trimmed, but unlike the simulation there is no emptiness
                // check here.
                rNew["SNQtyFormula"] = txtSNQtyFormula.Text.TrimEnd(new char[] { });
                rNew["IsSplitSNCode"] = cbIsSplitSNCode.Checked;
                dtNew.Rows.Add(rNew);
                DataView v = null;
                DataSet ds = null;
                // The returned view and dataset are not inspected; success is reported whenever
                // the call does not throw.
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(98204, dtNew, ref v, ref ds);
                WinFunction.ShowNormalMessage("保存成功");
            }
            catch (Exception exp)
            {
                WinFunction.DealWithError(exp);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                // Any error raised while closing is reported through the shared error handler.
                this.Close();
            }
            catch (Exception exp)
            {
                WinFunction.DealWithError(exp);
            }
        }
        #endregion
        #region UserControl        
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Releases designer components before the base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Layout: the parameter grid sits in a read-only, left-docked panel, and the formula box,
        /// product name, read-only result box and split checkbox fill the remainder under the
        /// toolbar.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BDRouteSNQtyFormulaSetting));
            this.pnlAll = new System.Windows.Forms.Panel();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.txtCalResult = new ZalveZa.Controls.TSEditor();
            this.lblSNQtyFormula = new System.Windows.Forms.Label();
            this.txtSNQtyFormula = new System.Windows.Forms.TextBox();
            this.txtProductName = new ZalveZa.Controls.TSEditor();
            this.pnlParm = new System.Windows.Forms.Panel();
            this.gpParm = new System.Windows.Forms.GroupBox();
            this.grdParms = new ZalveZa.Controls.TSDataGridViewExt();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnClose = new System.Windows.Forms.ToolStripButton();
            this.btnCal = new System.Windows.Forms.ToolStripButton();
            this.btnSave = new System.Windows.Forms.ToolStripButton();
            this.cbIsSplitSNCode = new System.Windows.Forms.CheckBox();
            this.pnlAll.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.pnlParm.SuspendLayout();
            this.gpParm.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdParms)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlAll
            // 
            this.pnlAll.Controls.Add(this.pnlMain);
            this.pnlAll.Controls.Add(this.pnlParm);
            this.pnlAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAll.Location = new System.Drawing.Point(0, 35);
            this.pnlAll.Name = "pnlAll";
            this.pnlAll.Size = new System.Drawing.Size(733, 357);
            this.pnlAll.TabIndex = 0;
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.cbIsSplitSNCode);
            this.pnlMain.Controls.Add(this.txtCalResult);
            this.pnlMain.Controls.Add(this.lblSNQtyFormula);
            this.pnlMain.Controls.Add(this.txtSNQtyFormula);
            this.pnlMain.Controls.Add(this.txtProductName);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(326, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(407, 357);
            this.pnlMain.TabIndex = 1;
            // 
            // txtCalResult
            // 
            this.txtCalResult.CanBeEmpty = true;
            this.txtCalResult.Caption = "";
            this.txtCalResult.CaptionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.txtCalResult.IncludeNCodeForbidden = false;
            this.txtCalResult.Location = new System.Drawing.Point(243, 14);
            this.txtCalResult.Name = "txtCalResult";
            this.txtCalResult.NCodeClassID = 0;
            this.txtCalResult.PromptBizObjID = 0;
            this.txtCalResult.ReadOnly = true;
            this.txtCalResult.ResetInputPromptDataNextTime = false;
            this.txtCalResult.SelectionStart = 0;
            this.txtCalResult.ShowImageBox = false;
            this.txtCalResult.Size = new System.Drawing.Size(123, 25);
            this.txtCalResult.TabIndex = 44;
            this.txtCalResult.Text = "";
            this.txtCalResult.ValueMember = ((ZalveZa.UIControl.enTSTextBoxMemberType)(3));
            this.txtCalResult.WordWrap = true;
            // 
            // lblSNQtyFormula
            // 
            this.lblSNQtyFormula.AutoSize = true;
            this.lblSNQtyFormula.Location = new System.Drawing.Point(11, 168);
            this.lblSNQtyFormula.Name = "lblSNQtyFormula";
            this.lblSNQtyFormula.Size = new System.Drawing.Size(53, 12);
            this.lblSNQtyFormula.TabIndex = 43;
            this.lblSNQtyFormula.Text = "数量公式";
            // 
            // txtSNQtyFormula
            // 
            this.txtSNQtyFormula.Location = new System.Drawing.Point(70, 50);
            this.txtSNQtyFormula.Multiline = true;
            this.txtSNQtyFormula.Name = "txtSNQtyFormula";
            this.txtSNQtyFormula.Size = new System.Drawing.Size(296, 263);
            this.txtSNQtyFormula.TabIndex = 42;
            // 
            // txtProductName
            // 
            this.txtProductName.CanBeEmpty = true;
            this.txtProductName.Caption = "";
            this.txtProductName.IncludeNCodeForbidden = false;
            this.txtProductName.Location = new System.Drawing.Point(10, 14);
            this.txtProductName.Name = "txtProductName";
            this.txtProductName.NCodeClassID = 0;
            this.txtProductName.PromptBizObjID = 0;
            this.txtProductName.ResetInputPromptDataNextTime = false;
            this.txtProductName.SelectionStart = 0;
            this.txtProductName.ShowImageBox = false;
            this.txtProductName.Size = new System.Drawing.Size(227, 25);
            this.txtProductName.TabIndex = 40;
            this.txtProductName.Text = "";
            this.txtProductName.ValueMember = ((ZalveZa.UIControl.enTSTextBoxMemberType)(3));
            this.txtProductName.WordWrap = true;
            // 
            // pnlParm
            // 
            this.pnlParm.Controls.Add(this.gpParm);
            this.pnlParm.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlParm.Location = new System.Drawing.Point(0, 0);
            this.pnlParm.Name = "pnlParm";
            this.pnlParm.Size = new System.Drawing.Size(326, 357);
            this.pnlParm.TabIndex = 0;
            // 
            // gpParm
            // 
            this.gpParm.Controls.Add(this.grdParms);
            this.gpParm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gpParm.Location = new System.Drawing.Point(0, 0);
            this.gpParm.Name = "gpParm";
            this.gpParm.Size = new System.Drawing.Size(326, 357);
            this.gpParm.TabIndex = 4;
            this.gpParm.TabStop = false;
            this.gpParm.Text = "工艺参数";
            // 
            // grdParms
            // 
            this.grdParms.AllowUserToDeleteRows = false;
            this.grdParms.AllowUserToOrderColumns = true;
            this.grdParms.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdParms.IncludeNCodeForbidden = false;
            this.grdParms.Location = new System.Drawing.Point(3, 17);
            this.grdParms.Name = "grdParms";
            this.grdParms.ReadOnly = true;
            this.grdParms.RowTemplate.Height = 23;
            this.grdParms.Size = new System.Drawing.Size(320, 337);
            this.grdParms.TabIndex = 3;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnClose,
            this.btnCal,
            this.btnSave});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(733, 35);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnClose
            // 
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(33, 32);
            this.btnClose.Text = "关闭";
            this.btnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // btnCal
            // 
            this.btnCal.Image = ((System.Drawing.Image)(resources.GetObject("btnCal.Image")));
            this.btnCal.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCal.Name = "btnCal";
            this.btnCal.Size = new System.Drawing.Size(57, 32);
            this.btnCal.Text = "模拟计算";
            this.btnCal.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // btnSave
            // 
            this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
            this.btnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(33, 32);
            this.btnSave.Text = "保存";
            this.btnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // cbIsSplitSNCode
            // 
            this.cbIsSplitSNCode.AutoSize = true;
            this.cbIsSplitSNCode.Location = new System.Drawing.Point(70, 325);
            this.cbIsSplitSNCode.Name = "cbIsSplitSNCode";
            this.cbIsSplitSNCode.Size = new System.Drawing.Size(132, 16);
            this.cbIsSplitSNCode.TabIndex = 45;
            this.cbIsSplitSNCode.Text = "分拆组件条码为实体";
            this.cbIsSplitSNCode.UseVisualStyleBackColor = true;
            // 
            // BDRouteSNQtyFormulaSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlAll);
            this.Controls.Add(this.toolStrip1);
            this.DialogSizeAuto = true;
            this.Name = "BDRouteSNQtyFormulaSetting";
            this.PageTitle = "";
            this.Size = new System.Drawing.Size(733, 392);
            this.pnlAll.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.pnlParm.ResumeLayout(false);
            this.gpParm.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdParms)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.Panel pnlAll;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Panel pnlParm;
        private ZalveZa.Controls.TSDataGridViewExt grdParms;
        private ZalveZa.Controls.TSEditor txtProductName;
        private System.Windows.Forms.GroupBox gpParm;
        private System.Windows.Forms.Label lblSNQtyFormula;
        private System.Windows.Forms.TextBox txtSNQtyFormula;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnClose;
        private System.Windows.Forms.ToolStripButton btnCal;
        private System.Windows.Forms.ToolStripButton btnSave;
        private ZalveZa.Controls.TSEditor txtCalResult;
        private System.Windows.Forms.CheckBox cbIsSplitSNCode;
        #endregion
    }
}
