/*
 * A user-by-user permission page: a tree of users fills the left panel and a permission editor
 * fills the right, with a splitter between them. Selecting a tree node whose Tag holds a data row
 * enables the editor and hands it the node and that row's UserID. Selecting a node without a Tag,
 * or no node, sets the editor's UserID to 0.
 */
using System;

using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using ZalveZa.UIBase;
using ZalveZa.BaseType;
using ZalveZa.Helper;
using ZalveZa.SBBase.CustomerDataPermission;

namespace ZalveZa.SBBase.DepartmentDataPermission
{
    public class DepartmentDataPermission_b : ZalveZa.UIBase.UIPageBase
    {
        private DepartmentPermission DepartmentPermission;
        private ZalveZa.SBBase.CustomerDataPermission.TVCustomerData tvUserData;
        private System.ComponentModel.IContainer components;
        private Panel panel1;
        private Splitter splitter1;
        private Panel panel2;
        #region Constructor/Dispose
        public DepartmentDataPermission_b()
        {
            this.InitializeComponent();
            this.DepartmentPermission = new DepartmentPermission();
            this.DepartmentPermission.Dock = DockStyle.Fill;
            // The editor stays disabled until a tagged node is selected; nothing in this class
            // sets it back to false.
            this.DepartmentPermission.Enabled = false;
            this.panel2.Controls.Add(this.DepartmentPermission);
            this.tvUserData = new TVCustomerData(1021700);
            this.tvUserData.Dock = DockStyle.Fill;
            this.tvUserData.AfterSelect += new TreeViewEventHandler(treeView_AfterSelect);
            this.panel1.Controls.Add(this.tvUserData);
        }


        private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                if (e.Node != null)
                {

                    if (e.Node.Tag != null)
                    {
                        this.DepartmentPermission.Enabled = true;

                        // The Tag must be a DataRowView with a UserID column. Any other Tag type
                        // makes the cast yield null, the indexer then throws, and the catch below
                        // reports it while the editor remains enabled.
                        long userID = Convert.ToInt64((e.Node.Tag as DataRowView)["UserID"]);
                        this.DepartmentPermission.SelectedNode = e.Node;
                        this.DepartmentPermission.UserID = userID;
                    }
                    else
                    {
                        this.DepartmentPermission.UserID = 0;
                    }
                }
                else
                {
                    this.DepartmentPermission.UserID = 0;
                }
            }
            catch (Exception error)
            {
                WinFunction.DealWithError(error);
            }
        }

        #region IDisposable 成员
        public override void PreShowPage()
        {
            base.PreShowPage();
            UIReadyEventArgs args = new UIReadyEventArgs();
            // Readiness is signalled right after base preparation, with default event arguments.
            this.OnPageReady(args);
        }
        /// <summary>
        /// Only the designer container is disposed here; the panels and the controls added to them
        /// are disposed by the base class as part of Controls.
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
        #endregion

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panel2 = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "pnlTreeView";
            this.panel1.Size = new System.Drawing.Size(219, 583);
            this.panel1.TabIndex = 0;
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(219, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 583);
            this.splitter1.TabIndex = 1;
            this.splitter1.TabStop = false;
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(222, 0);
            this.panel2.Name = "pnlSetting";
            this.panel2.Size = new System.Drawing.Size(555, 583);
            this.panel2.TabIndex = 2;
            // 
            // DepartmentDataPermission_b
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panel1);
            this.Name = "DepartmentDataPermission_b";
            this.PageTitle = "";
            this.Size = new System.Drawing.Size(777, 583);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
