/*
 * A permission page with a tree view in a left panel and a TabPermission control filling the rest.
 * Choosing a tab swaps the tree for a new TVCustomerData built with a number tied to that tab
 * index. Node selections in the tree are then routed to the TabPermission handler for that same
 * index. intTreeViewType is the shared state linking the two handlers. It starts at 0, which
 * matches the tree the constructor creates.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZalveZa.SBBase.CustomerDataPermission
{
    public class PermissionDataSetting_b : ZalveZa.UIBase.UIPageBase
    {
        TabPermission tabPermission;
        TVCustomerData TVCustomerData;
        /// <summary>
        /// Holds the last selected tab index, from 0 to 3. It decides both which tree
        /// tabPermission_Selected builds and which handler TVCustomerData_AfterSelect calls.
        /// </summary>
        int intTreeViewType;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlTreeView;
        private System.Windows.Forms.Panel pnlSetting;

        public PermissionDataSetting_b()
        {
            this.InitializeComponent();

            // The constructor uses the same argument as case 0 in tabPermission_Selected, so the
            // first tree matches the default intTreeViewType of 0.
            this.TVCustomerData = new CustomerDataPermission.TVCustomerData(1012700);
            this.tabPermission = new CustomerDataPermission.TabPermission();

            this.pnlTreeView.Controls.Add(this.TVCustomerData);
            this.TVCustomerData.Dock = DockStyle.Fill;

            this.pnlSetting.Controls.Add(this.tabPermission);
            this.tabPermission.Dock = DockStyle.Fill;

            // This subscription covers only the first tree. Each replacement tree is wired up
            // again in tabPermission_Selected.
            this.TVCustomerData.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TVCustomerData_AfterSelect);
            this.tabPermission.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabPermission_Selected);
        }

        private void TVCustomerData_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {         
            // Each case lines up with a tab index. A value outside 0 to 3 forwards nothing.
            switch (intTreeViewType)
            {
                case 0:
                    this.tabPermission.TVCustomerData_AfterSelect(e);
                    break;
                case 1:
                    this.tabPermission.TVDepartmentData_AfterSelect(e);
                    break;
                case 2:
                    this.tabPermission.TVEmployeeData_AfterSelect(e);
                    break;
                case 3:
                    this.tabPermission.TVRegionData_AfterSelect(e);
                    break;
            }
        }

        private void tabPermission_Selected(object sender, System.Windows.Forms.TabControlEventArgs e)
        {
            // The index is stored before the tree is rebuilt, so later selections in the new tree
            // go to the handler for this tab.
            intTreeViewType = e.TabPageIndex;

            // The current tree is taken out of the panel first, so the new one added below does
            // not sit beside it.
            this.pnlTreeView.Controls.Remove(this.TVCustomerData);

            switch (intTreeViewType)
            {
                case 0:
                    this.TVCustomerData = new CustomerDataPermission.TVCustomerData(1012700);
                    break;
                case 1:
                    this.TVCustomerData = new CustomerDataPermission.TVCustomerData(1021700);
                    break;
                case 2:
                    this.TVCustomerData = new CustomerDataPermission.TVCustomerData(1028700);
                    break;
                case 3:
                    this.TVCustomerData = new CustomerDataPermission.TVCustomerData(1028900);
                    break;
            }

            // Each new instance needs its own Dock setting and AfterSelect subscription before it
            // is added, or it would not fill the panel and its selections would never reach
            // TabPermission.
            this.TVCustomerData.Dock = DockStyle.Fill;
            this.TVCustomerData.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TVCustomerData_AfterSelect);
            this.pnlTreeView.Controls.Add(this.TVCustomerData);
        }

        /// <summary>
        /// 直接打开本页面时显示
        /// </summary>
        public override void PreShowPage()
        {
            base.PreShowPage();

            ZalveZa.BaseType.UIReadyEventArgs uiEventargs = new ZalveZa.BaseType.UIReadyEventArgs();

            // A fresh, empty UIReadyEventArgs is raised after the base preparation, signalling
            // that the page is ready.
            OnPageReady(uiEventargs);
        }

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

        #region 组件设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlTreeView = new System.Windows.Forms.Panel();
            this.pnlSetting = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // pnlTreeView
            // 
            this.pnlTreeView.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlTreeView.Location = new System.Drawing.Point(0, 0);
            this.pnlTreeView.Name = "pnlTreeView";
            this.pnlTreeView.Size = new System.Drawing.Size(219, 583);
            this.pnlTreeView.TabIndex = 0;
            // 
            // pnlSetting
            // 
            this.pnlSetting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSetting.Location = new System.Drawing.Point(219, 0);
            this.pnlSetting.Name = "pnlSetting";
            this.pnlSetting.Size = new System.Drawing.Size(558, 583);
            this.pnlSetting.TabIndex = 1;
            // 
            // PermissionDataSetting_b
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlSetting);
            this.Controls.Add(this.pnlTreeView);
            this.Name = "PermissionDataSetting_b";
            this.PageTitle = "";
            this.Size = new System.Drawing.Size(777, 583);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
