/*
 * Builds a page with three tabs: a program tree beside a locate button, a reference data viewer,
 * and a sync button. InitializeComponent connects the button clicks, the menu items, and the tree
 * and viewer mouse events to handlers in this class. The constructor sets IsRefSource and
 * IsShowForbidden to true before it builds the controls. The context menu is created through the
 * components container, so Dispose releases it along with the page.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using ZalveZa.StyleResource;
using System.Data;
using ZalveZa.BaseType;
using CYSAREX.Data.Contants;
using ZENROVIO.Base;
using System.Drawing;
using ZalveZa.WP.IArgs;

namespace ZalveZa.WP
{
    public class WPDoorWaistProgram_q : ZalveZa.UIBase.UIPageBase
    {
        /// <summary>
        /// Holds the components created with it, such as the context menu. It stays null until
        /// InitializeComponent assigns it, which is why Dispose checks it first.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public bool IsRefSource
        {
            set;
            get;
        }

        public bool IsShowForbidden
        {
            set;
            get;
        }
       
        public WPDoorWaistProgram_q(StringDict pageParms)
            : base(pageParms)
        {
            // Both flags default to true. They have public setters, so the code that creates the
            // page can change them after construction.
            this.IsRefSource = true;
            this.IsShowForbidden = true;
            //控件创建&初始化
            InitializeComponent();
        }

        public override void PreShowPage()
        {

        }
        /// <summary>
        /// 窗体的Load函数
        /// </summary>
        /// <param name="e">EventArgs,Load函数事件参数</param>
        protected override void OnLoad(System.EventArgs e)
        {
       
        }

        void tabcon_ref_TSSelectedDoorWaistProgramLevelEvent(object obj, TSSelectedDoorWaistProgramLevelArgs args)
        {
            
        }

        void cms_ctrl_ref_ts_new_ItemClicked(object sender, EventArgs e)
        {

        }

        private void cms_ctrl_ref_ts_modify_ItemClicked(object sender, EventArgs e)
        {
            
        }

        private void cms_ctrl_ref_ts_del_ItemClicked(object sender, EventArgs e)
        {
           
        }

        private void cms_ctrl_ref_ts_obtain_ItemClicked(object sender, EventArgs e)
        {
            
        }

        private void BindAllData()
        {          
        }

        private void loadData(DataView dv)
        {
        
        }

        private void tv_ctrl_ref_ts_ts_MouseDown(object sender, MouseEventArgs e)
        {
           
        }

        private void btnConfirm_Click(object sender, EventArgs e)
        {
           
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
         
        }

        private void btnSnycData_Click(object sender, EventArgs e)
        {
         
        }

        private void ToggleButton(bool IsEnable)
        {
            
        }

        private void RefreshData(List<long> lstid, bool isRefreshComboxData)
        {
            
        }

        private void BindCurrTypeData(List<long> lstType)
        {
          
        }

        private void btnLocateCurrent_Click(object sender, EventArgs e)
        {
           
        }

        private void dv_ctrl_ref_ts_OnDoubleClickDataRow(object sender, EventArgs args)
        {
           
        }

        private void tv_ctrl_ref_ts_ts_MouseDoubleClick(object sender, MouseEventArgs e)
        {
          
        }

        protected override void Dispose(bool disposing)
        {
            // The container is released only on managed disposal (disposing is true). base.Dispose
            // runs in both cases so the base page can release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Suspends layout on each container before filling it and resumes in the same order at the
        /// end, so layout runs once rather than after every property change.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tab_que_bottom_ts = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.lblCurrType = new ZalveZa.UIControl.TSLabel();
            this.label1 = new ZalveZa.UIControl.TSLabel();
            this.lblFullType = new ZalveZa.UIControl.TSLabel();
            this.btnLocateCurrent = new ZalveZa.UIControl.TSButton();
            this.tabcon_ref_ts = new System.Windows.Forms.TabControl();
            this.tabPage10 = new System.Windows.Forms.TabPage();
            this.tv_ctrl_ref_ts_ts = new ZalveZa.UIControl.TSTreeView();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.dv_ctrl_ref_ts = new ZalveZa.UIControl.TSDataViewer();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.btnSnycData = new ZalveZa.UIControl.TSButton();
            this.cms_ctrl_ref_ts = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cms_ctrl_ref_ts_new = new System.Windows.Forms.ToolStripMenuItem();
            this.cms_ctrl_ref_ts_modify = new System.Windows.Forms.ToolStripMenuItem();
            this.cms_ctrl_ref_ts_del = new System.Windows.Forms.ToolStripMenuItem();
            this.cms_ctrl_ref_ts_obtain = new System.Windows.Forms.ToolStripMenuItem();
            this.cms_ctrl_ref_ts_refresh = new System.Windows.Forms.ToolStripMenuItem();
            this.tab_que_bottom_ts.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabcon_ref_ts.SuspendLayout();
            this.tabPage10.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.cms_ctrl_ref_ts.SuspendLayout();
            this.SuspendLayout();
            // 
            // tab_que_bottom_ts
            // 
            this.tab_que_bottom_ts.Controls.Add(this.tabPage1);
            this.tab_que_bottom_ts.Controls.Add(this.tabPage2);
            this.tab_que_bottom_ts.Controls.Add(this.tabPage3);
            this.tab_que_bottom_ts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tab_que_bottom_ts.Location = new System.Drawing.Point(0, 0);
            this.tab_que_bottom_ts.Name = "tab_que_bottom_ts";
            this.tab_que_bottom_ts.SelectedIndex = 0;
            this.tab_que_bottom_ts.Size = new System.Drawing.Size(1170, 750);
            this.tab_que_bottom_ts.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.lblCurrType);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.lblFullType);
            this.tabPage1.Controls.Add(this.btnLocateCurrent);
            this.tabPage1.Controls.Add(this.tabcon_ref_ts);
            this.tabPage1.Location = new System.Drawing.Point(8, 8);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(1154, 734);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "门套切割员程序";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // lblCurrType
            // 
            this.lblCurrType.AutoSize = true;
            this.lblCurrType.Location = new System.Drawing.Point(1095, 706);
            this.lblCurrType.Name = "lblCurrType";
            this.lblCurrType.Size = new System.Drawing.Size(53, 12);
            this.lblCurrType.TabIndex = 86;
            this.lblCurrType.Text = "qt_TS_5";
            this.lblCurrType.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(750, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(120, 12);
            this.label1.TabIndex = 85;
            this.label1.Text = "(说明：线性StypeNo)";
            this.label1.Visible = false;
            // 
            // lblFullType
            // 
            this.lblFullType.AutoSize = true;
            this.lblFullType.Location = new System.Drawing.Point(580, 18);
            this.lblFullType.Name = "lblFullType";
            this.lblFullType.Size = new System.Drawing.Size(137, 12);
            this.lblFullType.TabIndex = 84;
            this.lblFullType.Text = "(说明：全高StypeNo)";
            this.lblFullType.Visible = false;
            // 
            // btnLocateCurrent
            // 
            this.btnLocateCurrent.Location = new System.Drawing.Point(323, 13);
            this.btnLocateCurrent.Name = "btnLocateCurrent";
            this.btnLocateCurrent.Size = new System.Drawing.Size(159, 23);
            this.btnLocateCurrent.TabIndex = 42;
            this.btnLocateCurrent.Text = "显示所切割【门套】的程序";
            this.btnLocateCurrent.UseVisualStyleBackColor = true;
            this.btnLocateCurrent.Click += new System.EventHandler(this.btnLocateCurrent_Click);
            // 
            // tabcon_ref_ts
            // 
            this.tabcon_ref_ts.Controls.Add(this.tabPage10);
            this.tabcon_ref_ts.Location = new System.Drawing.Point(13, 43);
            this.tabcon_ref_ts.Name = "tabcon_ref_ts";
            this.tabcon_ref_ts.SelectedIndex = 0;
            this.tabcon_ref_ts.Size = new System.Drawing.Size(325, 643);
            this.tabcon_ref_ts.TabIndex = 41;
            // 
            // tabPage10
            // 
            this.tabPage10.Controls.Add(this.tv_ctrl_ref_ts_ts);
            this.tabPage10.Location = new System.Drawing.Point(8, 8);
            this.tabPage10.Name = "tabPage10";
            this.tabPage10.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage10.Size = new System.Drawing.Size(309, 627);
            this.tabPage10.TabIndex = 0;
            this.tabPage10.Text = "腰型库程序";
            this.tabPage10.UseVisualStyleBackColor = true;
            // 
            // tv_ctrl_ref_ts_ts
            // 
            this.tv_ctrl_ref_ts_ts.BackColor = System.Drawing.Color.White;
            this.tv_ctrl_ref_ts_ts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tv_ctrl_ref_ts_ts.Location = new System.Drawing.Point(3, 3);
            this.tv_ctrl_ref_ts_ts.Name = "tv_ctrl_ref_ts_ts";
            this.tv_ctrl_ref_ts_ts.Size = new System.Drawing.Size(303, 621);
            this.tv_ctrl_ref_ts_ts.TabIndex = 0;
            this.tv_ctrl_ref_ts_ts.maKeyDelete = ZalveZa.UIControl.TSTreeViewMenuNodeKey.ctlKeyNone;
            this.tv_ctrl_ref_ts_ts.maKeyModify = ZalveZa.UIControl.TSTreeViewMenuNodeKey.ctlKeyNone;
            this.tv_ctrl_ref_ts_ts.maKeyNew = ZalveZa.UIControl.TSTreeViewMenuNodeKey.ctlKeyNone;
            this.tv_ctrl_ref_ts_ts.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.tv_ctrl_ref_ts_ts_MouseDoubleClick);
            this.tv_ctrl_ref_ts_ts.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tv_ctrl_ref_ts_ts_MouseDown);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.dv_ctrl_ref_ts);
            this.tabPage2.Location = new System.Drawing.Point(8, 8);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(1154, 734);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "参考程序";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // dv_ctrl_ref_ts
            // 
            this.dv_ctrl_ref_ts.BackColor = System.Drawing.Color.Silver;
            this.dv_ctrl_ref_ts.cstrShowDisableValue = "";
            this.dv_ctrl_ref_ts.DataField = "";
            this.dv_ctrl_ref_ts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dv_ctrl_ref_ts.Location = new System.Drawing.Point(3, 3);
            this.dv_ctrl_ref_ts.maKeyDelete = ZalveZa.UIControl.TSDataViewerMenuNodeKey.ctlKeyNone;
            this.dv_ctrl_ref_ts.maKeyModify = ZalveZa.UIControl.TSDataViewerMenuNodeKey.ctlKeyNone;
            this.dv_ctrl_ref_ts.maKeyNew = ZalveZa.UIControl.TSDataViewerMenuNodeKey.ctlKeyNone;
            this.dv_ctrl_ref_ts.Name = "dv_ctrl_ref_ts";
            this.dv_ctrl_ref_ts.ShowCheckBoxs = false;
            this.dv_ctrl_ref_ts.ShowRowLimitMessage = true;
            this.dv_ctrl_ref_ts.Size = new System.Drawing.Size(1148, 728);
            this.dv_ctrl_ref_ts.TabIndex = 0;
            this.dv_ctrl_ref_ts.TipDisplay = ZalveZa.UIControl.TSDataViewerTip.ctlDisplayTip;
            this.dv_ctrl_ref_ts.OnDoubleClickDataRow += new ZalveZa.UIControl.DoubleClickDataRowHandler(this.dv_ctrl_ref_ts_OnDoubleClickDataRow);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.btnSnycData);
            this.tabPage3.Location = new System.Drawing.Point(8, 8);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(1154, 734);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "门套程序数据同步";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // btnSnycData
            // 
            this.btnSnycData.Location = new System.Drawing.Point(129, 271);
            this.btnSnycData.Name = "btnSnycData";
            this.btnSnycData.Size = new System.Drawing.Size(173, 37);
            this.btnSnycData.TabIndex = 0;
            this.btnSnycData.Text = "门套程序数据同步";
            this.btnSnycData.UseVisualStyleBackColor = true;
            this.btnSnycData.Click += new System.EventHandler(this.btnSnycData_Click);
            // 
            // cms_ctrl_ref_ts
            // 
            this.cms_ctrl_ref_ts.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cms_ctrl_ref_ts_new,
            this.cms_ctrl_ref_ts_modify,
            this.cms_ctrl_ref_ts_del,
            this.cms_ctrl_ref_ts_obtain,
            this.cms_ctrl_ref_ts_refresh});
            this.cms_ctrl_ref_ts.Name = "contextMenuStrip1";
            this.cms_ctrl_ref_ts.Size = new System.Drawing.Size(101, 114);
            // 
            // cms_ctrl_ref_ts_new
            // 
            this.cms_ctrl_ref_ts_new.Name = "cms_ctrl_ref_ts_new";
            this.cms_ctrl_ref_ts_new.Size = new System.Drawing.Size(100, 22);
            this.cms_ctrl_ref_ts_new.Text = "新增";
            this.cms_ctrl_ref_ts_new.Click += new System.EventHandler(this.cms_ctrl_ref_ts_new_ItemClicked);
            // 
            // cms_ctrl_ref_ts_modify
            // 
            this.cms_ctrl_ref_ts_modify.Name = "cms_ctrl_ref_ts_modify";
            this.cms_ctrl_ref_ts_modify.Size = new System.Drawing.Size(100, 22);
            this.cms_ctrl_ref_ts_modify.Text = "修改";
            this.cms_ctrl_ref_ts_modify.Click += new System.EventHandler(this.cms_ctrl_ref_ts_modify_ItemClicked);
            // 
            // cms_ctrl_ref_ts_del
            // 
            this.cms_ctrl_ref_ts_del.Name = "cms_ctrl_ref_ts_del";
            this.cms_ctrl_ref_ts_del.Size = new System.Drawing.Size(100, 22);
            this.cms_ctrl_ref_ts_del.Text = "删除";
            this.cms_ctrl_ref_ts_del.Click += new System.EventHandler(this.cms_ctrl_ref_ts_del_ItemClicked);
            // 
            // cms_ctrl_ref_ts_obtain
            // 
            this.cms_ctrl_ref_ts_obtain.Name = "cms_ctrl_ref_ts_obtain";
            this.cms_ctrl_ref_ts_obtain.Size = new System.Drawing.Size(100, 22);
            this.cms_ctrl_ref_ts_obtain.Text = "取得";
            this.cms_ctrl_ref_ts_obtain.Click += new System.EventHandler(this.cms_ctrl_ref_ts_obtain_ItemClicked);
            // 
            // cms_ctrl_ref_ts_refresh
            // 
            this.cms_ctrl_ref_ts_refresh.Name = "cms_ctrl_ref_ts_refresh";
            this.cms_ctrl_ref_ts_refresh.Size = new System.Drawing.Size(100, 22);
            this.cms_ctrl_ref_ts_refresh.Text = "刷新";
            // 
            // WPDoorWaistProgram_q
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.ClientSize = new System.Drawing.Size(1170, 750);
            this.Controls.Add(this.tab_que_bottom_ts);
            this.KeyPreview = true;
            this.Name = "WPDoorWaistProgram_q";
            this.Text = "WPLogUserQue";
            this.tab_que_bottom_ts.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabcon_ref_ts.ResumeLayout(false);
            this.tabPage10.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.cms_ctrl_ref_ts.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tab_que_bottom_ts;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabControl tabcon_ref_ts;
        private System.Windows.Forms.TabPage tabPage10;
        private System.Windows.Forms.TabPage tabPage2;
        /// <summary>
        /// The tree's new, modify and delete keys are all set to ctlKeyNone. MouseDown and
        /// MouseDoubleClick are routed to this page's handlers.
        /// </summary>
        private ZalveZa.UIControl.TSTreeView tv_ctrl_ref_ts_ts;
        /// <summary>
        /// Double-clicking a data row raises OnDoubleClickDataRow, which is routed to
        /// dv_ctrl_ref_ts_OnDoubleClickDataRow. Checkboxes are hidden, and a row-limit message is
        /// shown.
        /// </summary>
        private ZalveZa.UIControl.TSDataViewer dv_ctrl_ref_ts;
        private ZalveZa.UIControl.TSButton btnLocateCurrent;
        /// <summary>
        /// Built with the components container as its owner, so the page's Dispose call releases
        /// it.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip cms_ctrl_ref_ts;
        private System.Windows.Forms.ToolStripMenuItem cms_ctrl_ref_ts_new;
        private System.Windows.Forms.ToolStripMenuItem cms_ctrl_ref_ts_modify;
        private System.Windows.Forms.ToolStripMenuItem cms_ctrl_ref_ts_del;
        private System.Windows.Forms.ToolStripMenuItem cms_ctrl_ref_ts_obtain;
        /// <summary>
        /// Unlike the other four menu items, no Click handler is attached to this one in
        /// InitializeComponent.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem cms_ctrl_ref_ts_refresh;
        private ZalveZa.UIControl.TSLabel lblFullType;
        private ZalveZa.UIControl.TSLabel label1;
        /// <summary>
        /// Starts hidden, with preset text, at the bottom right of the first tab.
        /// </summary>
        private ZalveZa.UIControl.TSLabel lblCurrType;
        private System.Windows.Forms.TabPage tabPage3;
        private ZalveZa.UIControl.TSButton btnSnycData;

    }
}
