using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using Common;
using ZalveZa.BaseType;
using ZalveZa.SLDBAction;
using ZalveZa.UIBase;
using ZalveZa.UIControl;
using ZalveZa.SM.ModifyBill;
using ZalveZa.SM.Args;
using ZalveZa.SM.Controls;
using ZENROVIO.Base.Common;
using ZalveZa.WP;
using ZalveZa.DoorDesign;
namespace ZalveZa.SM.ParmModule
{
    partial class TSParmPanelEx
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.ComponentModel.ComponentResourceManager resources;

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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            resources = new System.ComponentModel.ComponentResourceManager(typeof(TSParmPanelEx));
            this.import_panel_move = new ZalveZa.SM.ParmModule.TSPanelMove(this.components);
            this.import_panel_cnt = new ZalveZa.SM.ParmModule.TSPanelContainer();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.mUI_codeStruct = new System.Windows.Forms.LinkLabel();
            this.mUI_Process_Param = new System.Windows.Forms.LinkLabel();
            this.mUI_BOMParam_Detail = new System.Windows.Forms.LinkLabel();
            this.linkLabel5 = new System.Windows.Forms.LinkLabel();
            this.mUI_BOMParam = new System.Windows.Forms.LinkLabel();
            this.mUI_Audoor_Param = new System.Windows.Forms.LinkLabel();
            this.mUI_Ador_Param = new System.Windows.Forms.LinkLabel();
            this.mUI_Other_Param = new System.Windows.Forms.LinkLabel();
            this.tsPanel8 = new System.Windows.Forms.Panel();
            this.tsAutoParamNameCri = new ZalveZa.SM.Controls.TSAutoParam();
            this.label2 = new System.Windows.Forms.Label();
            this.linkLabel4 = new System.Windows.Forms.LinkLabel();
            this.tsListView1 = new System.Windows.Forms.ListView();
            this.matchparm_panelMove = new ZalveZa.UIControl.TSMovePanel(this.components);
            this.import_panel_cnt.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tsPanel8.SuspendLayout();
            this.SuspendLayout();
            // 
            // import_panel_move
            // 
            this.import_panel_move.m_DoubleClickChangeSize = true;
            this.import_panel_move.m_ParentWindow = this;
            this.import_panel_move.m_UseParent = true;
            this.import_panel_move.MoveControl = null;
            // 
            // import_panel_cnt
            // 
            this.import_panel_cnt.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.import_panel_cnt.AutoSize = true;
            this.import_panel_cnt.BackColor = System.Drawing.SystemColors.Control;
            this.import_panel_cnt.Controls.Add(this.groupBox1);
            this.import_panel_cnt.Controls.Add(this.tsPanel8);
            this.import_panel_cnt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.import_panel_cnt.Font = new System.Drawing.Font("宋体", 10F);
            this.import_panel_cnt.Location = new System.Drawing.Point(0, 0);
            this.import_panel_cnt.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.import_panel_cnt.Name = "import_panel_cnt";
            this.import_panel_cnt.Size = new System.Drawing.Size(659, 768);
            this.import_panel_cnt.TabIndex = 2;
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.mUI_codeStruct);
            this.groupBox1.Controls.Add(this.mUI_Process_Param);
            this.groupBox1.Controls.Add(this.mUI_BOMParam_Detail);
            this.groupBox1.Controls.Add(this.linkLabel5);
            this.groupBox1.Controls.Add(this.mUI_BOMParam);
            this.groupBox1.Controls.Add(this.mUI_Audoor_Param);
            this.groupBox1.Controls.Add(this.mUI_Ador_Param);
            this.groupBox1.Controls.Add(this.mUI_Other_Param);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // mUI_codeStruct
            // 
            resources.ApplyResources(this.mUI_codeStruct, "mUI_codeStruct");
            this.mUI_codeStruct.Cursor = System.Windows.Forms.Cursors.Hand;
            this.mUI_codeStruct.Name = "mUI_codeStruct";
            this.mUI_codeStruct.TabStop = true;
            this.mUI_codeStruct.VisitedLinkColor = System.Drawing.Color.CornflowerBlue;
            this.mUI_codeStruct.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.mUI_codeStruct_LinkClicked);
            // 
            // mUI_Process_Param
            // 
            resources.ApplyResources(this.mUI_Process_Param, "mUI_Process_Param");
            this.mUI_Process_Param.Cursor = System.Windows.Forms.Cursors.Hand;
            this.mUI_Process_Param.Name = "mUI_Process_Param";
            this.mUI_Process_Param.TabStop = true;
            this.mUI_Process_Param.UseCompatibleTextRendering = true;
            this.mUI_Process_Param.VisitedLinkColor = System.Drawing.Color.CornflowerBlue;
            this.mUI_Process_Param.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.mUI_Process_Param_LinkClicked);
            // 
            // mUI_BOMParam_Detail
            // 
            resources.ApplyResources(this.mUI_BOMParam_Detail, "mUI_BOMParam_Detail");
            this.mUI_BOMParam_Detail.Cursor = System.Windows.Forms.Cursors.Hand;
            this.mUI_BOMParam_Detail.LinkColor = System.Drawing.Color.DodgerBlue;
            this.mUI_BOMParam_Detail.Name = "mUI_BOMParam_Detail";
            this.mUI_BOMParam_Detail.TabStop = true;
            this.mUI_BOMParam_Detail.VisitedLinkColor = System.Drawing.Color.CornflowerBlue;
            this.mUI_BOMParam_Detail.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.mUI_BOMParam_Detail_LinkClicked);
            // 
            // linkLabel5
            // 
            resources.ApplyResources(this.linkLabel5, "linkLabel5");
            this.linkLabel5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkLabel5.Name = "linkLabel5";
            this.linkLabel5.TabStop = true;
            this.linkLabel5.VisitedLinkColor = System.Drawing.Color.CornflowerBlue;
            this.linkLabel5.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel5_LinkClicked);
            // 
            // mUI_BOMParam
            // 
            this.mUI_BOMParam.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            resources.ApplyResources(this.mUI_BOMParam, "mUI_BOMParam");
            this.mUI_BOMParam.Cursor = System.Windows.Forms.Cursors.Hand;
            this.mUI_BOMParam.Name = "mUI_BOMParam";
            this.mUI_BOMParam.TabStop = true;
            this.mUI_BOMParam.UseCompatibleTextRendering = true;
            this.mUI_BOMParam.VisitedLinkColor = System.Drawing.Color.CornflowerBlue;
            this.mUI_BOMParam.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.mUI_BOMParam_LinkClicked);
            // 
            // mUI_Audoor_Param
            // 
            resources.ApplyResources(this.mUI_Audoor_Param, "mUI_Audoor_Param");
            this.mUI_Audoor_Param.Cursor = System.Windows.Forms.Cursors.Hand;
            this.mUI_Audoor_Param.Name = "mUI_Audoor_Param";
            this.mUI_Audoor_Param.TabStop = true;
            this.mUI_Audoor_Param.VisitedLinkColor = System.Drawing.Color.CornflowerBlue;
            this.mUI_Audoor_Param.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.mUI_Audoor_Param_LinkClicked);
            // 
            // mUI_Ador_Param
            // 
            resources.ApplyResources(this.mUI_Ador_Param, "mUI_Ador_Param");
            this.mUI_Ador_Param.Cursor = System.Windows.Forms.Cursors.Hand;
            this.mUI_Ador_Param.Name = "mUI_Ador_Param";
            this.mUI_Ador_Param.TabStop = true;
            this.mUI_Ador_Param.VisitedLinkColor = System.Drawing.Color.CornflowerBlue;
            this.mUI_Ador_Param.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.mUI_Ador_Param_LinkClicked);
            // 
            // mUI_Other_Param
            // 
            resources.ApplyResources(this.mUI_Other_Param, "mUI_Other_Param");
            this.mUI_Other_Param.Cursor = System.Windows.Forms.Cursors.Hand;
            this.mUI_Other_Param.Name = "mUI_Other_Param";
            this.mUI_Other_Param.TabStop = true;
            this.mUI_Other_Param.VisitedLinkColor = System.Drawing.Color.CornflowerBlue;
            this.mUI_Other_Param.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.mUI_Other_Param_LinkClicked);
            // 
            // tsPanel8
            // 
            this.tsPanel8.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.tsPanel8.Controls.Add(this.tsAutoParamNameCri);
            this.tsPanel8.Controls.Add(this.label2);
            this.tsPanel8.Controls.Add(this.linkLabel4);
            this.tsPanel8.Controls.Add(this.tsListView1);
            this.tsPanel8.Controls.Add(this.matchparm_panelMove);
            resources.ApplyResources(this.tsPanel8, "tsPanel8");
            this.tsPanel8.Name = "tsPanel8";
            // 
            // tsAutoParamNameCri
            // 
            this.tsAutoParamNameCri.BackColor = System.Drawing.Color.Transparent;
            this.tsAutoParamNameCri.Cursor = System.Windows.Forms.Cursors.Default;
            this.tsAutoParamNameCri.Desc = "ModelNameCri";
            this.tsAutoParamNameCri.EditorMode = ZalveZa.UIBase.EditorMode.None;
            this.tsAutoParamNameCri.IsSearchMode = false;
            resources.ApplyResources(this.tsAutoParamNameCri, "tsAutoParamNameCri");
            this.tsAutoParamNameCri.Multiselect = false;
            this.tsAutoParamNameCri.Name = "tsAutoParamNameCri";
            this.tsAutoParamNameCri.ParamList = null;
            this.tsAutoParamNameCri.ParmCode = "MatchStr";
            this.tsAutoParamNameCri.ParmCodeWithoutColor = null;
            this.tsAutoParamNameCri.ParmName = "厂家规格型号";
            this.tsAutoParamNameCri.ParmValue = null;
            this.tsAutoParamNameCri.NodeSelectedChanged += new System.EventHandler(this.tsAutoParamNameCri_NodeSelectedChanged);
            this.tsAutoParamNameCri.NodeLeave += new ZalveZa.SM.Controls.NodeLeaveEventHandler(this.tsAutoParamNameCri_NodeLeave);
            this.tsAutoParamNameCri.NodeEnter += new ZalveZa.SM.Controls.NodeEnterEventHandler(this.tsAutoParamNameCri_NodeEnter);
            // 
            // label2
            // 
            this.label2.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Name = "label2";
            // 
            // linkLabel4
            // 
            resources.ApplyResources(this.linkLabel4, "linkLabel4");
            this.linkLabel4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkLabel4.Name = "linkLabel4";
            this.linkLabel4.TabStop = true;
            this.linkLabel4.UseCompatibleTextRendering = true;
            this.linkLabel4.VisitedLinkColor = System.Drawing.Color.CornflowerBlue;
            this.linkLabel4.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel4_LinkClicked);
            // 
            // tsListView1
            // 
            resources.ApplyResources(this.tsListView1, "tsListView1");
            this.tsListView1.Name = "tsListView1";
            this.tsListView1.SelectedIndexChanged += new System.EventHandler(this.tsListView1_SelectedIndexChanged);
            // 
            // matchparm_panelMove
            // 
            this.matchparm_panelMove.m_DoubleClickChangeSize = false;
            this.matchparm_panelMove.m_ParentWindow = this;
            this.matchparm_panelMove.m_UseParent = false;
            this.matchparm_panelMove.MoveControl = null;
            // 
            // TSParmPanelEx
            // 
            this.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.import_panel_cnt);
            this.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.Name = "TSParmPanelEx";
            this.Load += new System.EventHandler(this.TSParmPanelEx_Load);
            this.SizeChanged += new System.EventHandler(this.TSParmPanelEx_SizeChanged);
            this.VisibleChanged += new System.EventHandler(this.TSParmPanelEx_VisibleChanged);
            this.Resize += new System.EventHandler(this.TSParmPanelEx_Resize);
            this.import_panel_cnt.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tsPanel8.ResumeLayout(false);
            this.tsPanel8.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
