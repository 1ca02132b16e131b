using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ZalveZa.Controls;
using ZalveZa.Helper;

namespace ZalveZa.PageCommon.MTOptimize
{
    partial class frmMTOptimize
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMTOptimize));
            this.erpToolStrip1 = new ZalveZa.Controls.ERPToolStrip();
            this.btnClose = new System.Windows.Forms.ToolStripButton();
            this.btnSubmit = new System.Windows.Forms.ToolStripButton();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.grdMeterial = new ZalveZa.Controls.TSDataGridViewExt();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.grdOptimizeResult = new ZalveZa.Controls.TSDataGridViewExt();
            this.optimizeDistribute1 = new OptimizeDistribute(this.components);
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.grdLeaving = new ZalveZa.Controls.TSDataGridViewExt();
            this.optimizeSetting1 = new OptimizeSetting();
            this.erpToolStrip1.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMeterial)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdOptimizeResult)).BeginInit();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdLeaving)).BeginInit();
            this.SuspendLayout();
            // 
            // erpToolStrip1
            // 
            this.erpToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.btnClose,
                this.btnSubmit});
            this.erpToolStrip1.Location = new System.Drawing.Point(0, 0);
            this.erpToolStrip1.Name = "erpToolStrip1";
            this.erpToolStrip1.Size = new System.Drawing.Size(1028, 35);
            this.erpToolStrip1.TabIndex = 10;
            this.erpToolStrip1.Text = "";
            // 
            // btnClose
            // 
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(33, 32);
            this.btnClose.Text = "";
            this.btnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // btnSubmit
            // 
            this.btnSubmit.Image = ((System.Drawing.Image)(resources.GetObject("btnSubmit.Image")));
            this.btnSubmit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(81, 32);
            this.btnSubmit.Text = "";
            this.btnSubmit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.grdMeterial);
            this.groupBox5.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBox5.Location = new System.Drawing.Point(0, 35);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(308, 596);
            this.groupBox5.TabIndex = 14;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "";
            // 
            // grdMeterial
            // 
            this.grdMeterial.AllowUserToDeleteRows = false;
            this.grdMeterial.AllowUserToOrderColumns = true;
            this.grdMeterial.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdMeterial.IncludeNCodeForbidden = false;
            this.grdMeterial.Location = new System.Drawing.Point(3, 17);
            this.grdMeterial.Name = "grdMeterial";
            this.grdMeterial.ReadOnly = true;
            this.grdMeterial.RowTemplate.Height = 23;
            this.grdMeterial.Size = new System.Drawing.Size(302, 576);
            this.grdMeterial.TabIndex = 3;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Controls.Add(this.optimizeSetting1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(308, 35);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(720, 596);
            this.panel2.TabIndex = 16;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.groupBox3);
            this.panel3.Controls.Add(this.splitter1);
            this.panel3.Controls.Add(this.groupBox4);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 162);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(720, 434);
            this.panel3.TabIndex = 1;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.grdOptimizeResult);
            this.groupBox3.Controls.Add(this.optimizeDistribute1);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox3.Location = new System.Drawing.Point(312, 0);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(408, 434);
            this.groupBox3.TabIndex = 16;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "";
            // 
            // grdOptimizeResult
            // 
            this.grdOptimizeResult.AllowUserToDeleteRows = false;
            this.grdOptimizeResult.AllowUserToOrderColumns = true;
            this.grdOptimizeResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdOptimizeResult.IncludeNCodeForbidden = false;
            this.grdOptimizeResult.Location = new System.Drawing.Point(3, 17);
            this.grdOptimizeResult.Name = "grdOptimizeResult";
            this.grdOptimizeResult.ReadOnly = true;
            this.grdOptimizeResult.RowTemplate.Height = 23;
            this.grdOptimizeResult.Size = new System.Drawing.Size(402, 369);
            this.grdOptimizeResult.TabIndex = 3;
            // 
            // optimizeDistribute1
            // 
            this.optimizeDistribute1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.optimizeDistribute1.Location = new System.Drawing.Point(3, 386);
            this.optimizeDistribute1.Name = "optimizeDistribute1";
            this.optimizeDistribute1.Size = new System.Drawing.Size(402, 45);
            this.optimizeDistribute1.TabIndex = 4;
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(309, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 434);
            this.splitter1.TabIndex = 15;
            this.splitter1.TabStop = false;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.grdLeaving);
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBox4.Location = new System.Drawing.Point(0, 0);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(309, 434);
            this.groupBox4.TabIndex = 14;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "";
            // 
            // grdLeaving
            // 
            this.grdLeaving.AllowUserToDeleteRows = false;
            this.grdLeaving.AllowUserToOrderColumns = true;
            this.grdLeaving.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdLeaving.IncludeNCodeForbidden = false;
            this.grdLeaving.Location = new System.Drawing.Point(3, 17);
            this.grdLeaving.Name = "grdLeaving";
            this.grdLeaving.ReadOnly = true;
            this.grdLeaving.RowTemplate.Height = 23;
            this.grdLeaving.Size = new System.Drawing.Size(303, 414);
            this.grdLeaving.TabIndex = 2;
            // 
            // optimizeSetting1
            // 
            this.optimizeSetting1.ConsiderLenStep = false;
            this.optimizeSetting1.ConsiderStock = true;
            this.optimizeSetting1.CuttingSew = 0;
            this.optimizeSetting1.Dock = System.Windows.Forms.DockStyle.Top;
            this.optimizeSetting1.Location = new System.Drawing.Point(0, 0);
            this.optimizeSetting1.MeasureRange = "";
            this.optimizeSetting1.Name = "optimizeSetting1";
            this.optimizeSetting1.OptimizeRange = "";
            this.optimizeSetting1.RegularRuler = 100;
            this.optimizeSetting1.RejectLenght = 0;
            this.optimizeSetting1.Size = new System.Drawing.Size(720, 162);
            this.optimizeSetting1.TabIndex = 0;
            // 
            // frmMTOptimize
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1028, 631);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.erpToolStrip1);
            this.Name = "frmMTOptimize";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "";
            this.erpToolStrip1.ResumeLayout(false);
            this.erpToolStrip1.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdMeterial)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdOptimizeResult)).EndInit();
            this.groupBox4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdLeaving)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private ZalveZa.Controls.ERPToolStrip erpToolStrip1;
        private System.Windows.Forms.ToolStripButton btnClose;
        private System.Windows.Forms.ToolStripButton btnSubmit;
        private System.Windows.Forms.GroupBox groupBox5;
        private ZalveZa.Controls.TSDataGridViewExt grdMeterial;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.GroupBox groupBox3;
        private ZalveZa.Controls.TSDataGridViewExt grdOptimizeResult;
        private OptimizeDistribute optimizeDistribute1;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.GroupBox groupBox4;
        private ZalveZa.Controls.TSDataGridViewExt grdLeaving;
        private OptimizeSetting optimizeSetting1;

        private void metrialRegularQuery_CellPromptBizObjCreated(object sender, CellPromptBizObjCreatedArgs e)
        {
            try
            {
                string vc_where = "";
                long material_id = 0;
                if (e.ColumnIndex > -1 && e.RowIndex > -1)
                {
                    string vc_cell_name = this.grdLeaving.Columns[e.ColumnIndex].DataPropertyName;


                    if (vc_cell_name.Equals("BOMDoorStructNCodeName"))
                    {
                        e.CriteriaCustomer = "NCodeClassID=1025";
                    }
                    else if (vc_cell_name.Equals("ChildItemNCodeID") || vc_cell_name.Equals("ChildItemNCodeName"))
                    {
                        if (this.grdLeaving["MeterialSeriesNCodeID", e.RowIndex].Value != System.DBNull.Value)
                        {
                            material_id = Convert.ToInt64(this.grdLeaving["MeterialSeriesNCodeID", e.RowIndex].Value);
                        }
                        else
                            material_id = 0;

                        if (material_id > 0)
                        {
                            vc_where = "MeterialSeriesNCodeID = " + material_id;
                        }
                        e.CriteriaCustomer = "ItemType = 1" + (vc_where == "" ? "" : " and " + vc_where);
                    }
                }
            }
            catch (System.Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }
    }
}
