/*
 * Builds a dialog where the user picks a permission-list filter, then returns the choice through
 * read-only properties. On Load it fetches two data pages through WSSynCaller. The user/group rows
 * go to one combo and one checked list. The operation-group rows, plus an inserted "T0" row
 * labelled as all systems, go to the other combo and checked list. The ItemCheck handler keeps
 * "T0" and the other operation groups mutually exclusive in the first tab's checked list, and
 * confirming writes the selected tab into BrowseMode and comma-joined ID strings, while cancelling
 * sets BrowseMode to 0.
 */
#region

using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using ZalveZa.Data;
using ZalveZa.Helper;

#endregion

namespace ZalveZa.SBBase
{
    public partial class frmPermissionListFilter : Form
    {
        public frmPermissionListFilter()
        {
            PrepareForm(this);
            this.InitializeComponent();
            // Load is hooked only after InitializeComponent has created the list controls that the
            // handler fills.
            this.Load += new EventHandler(this.frmPermissionListFilter_Load);
        }

        //按系统查询||按用户查询
        public byte BrowseMode
        {
            // Holds 0 after cancel, before any click, or if neither tab page is selected; 1 for
            // the first tab page and 2 for the second.
            get { return browseMode; }
        }

        //查询用户ID
        public string UserID
        {
            get { return userID; }
        }

        //查询用户名
        public string UserName
        {
            get { return userName; }
        }

        //查询用户组ID
        public string UserGroupID
        {
            get { return userGroupID; }
        }

        //查询操作组编码
        public string OperationGroupCode
        {
            get { return operationGroupCode; }
        }

        //查询用户ID清单
        public string UserIDCollection
        {
            // The three collection properties hold comma-separated values with no trailing comma,
            // or "" when nothing of that kind was checked.
            get { return userIDCollection; }
        }

        //查询用户组ID清单
        public string UserGroupIDCollection
        {
            get { return userGroupIDCollection; }
        }

        //查询操作组编码清单
        public string OperationGroupCodeCollection
        {
            get { return operationGroupCodeCollection; }
        }

        #region Member

        //按系统查询||按用户查询
        private byte browseMode;

        //查询用户ID
        private string userID;

        //查询用户名
        private string userName;

        //查询用户组ID
        private string userGroupID;

        //查询操作组编码
        private string operationGroupCode;

        //查询用户ID清单
        private string userIDCollection;

        //查询用户组ID清单
        private string userGroupIDCollection;

        //查询操作组编码清单
        private string operationGroupCodeCollection;

        #endregion

        #region Event

        private void frmPermissionListFilter_Load(object sender, EventArgs e)
        {
            try
            {
                // The three status variables are passed by ref to both fetches and overwritten by
                // each, so each ParseDBReturn call sees only the result of the fetch just before
                // it.
                int returnCode = 0;
                enDataProxyError proxyError = default(enDataProxyError);
                string errorMessage = "";

                //初始化"用户名"控件内容
                DataView userView = WSSynCaller.GetOnePage(false, 1400, "", ref returnCode, ref proxyError, ref errorMessage);
                WinFunction.ParseDBReturn(returnCode, proxyError, errorMessage);
                this.lstUserName1.DataSource = userView;
                // A second DataView over the same table gives the second list its own binding
                // position; bound to one shared view, both controls on the form would share a
                // currency manager and move their selection together.
                DataView userListView = new DataView(userView.Table);
                this.lstUserName2.DataSource = userListView;
                this.lstUserName2.DisplayMember = "Name";
                this.lstUserName1.DisplayMember = "Name";
                this.lstUserName2.ValueMember = "ID";
                this.lstUserName1.ValueMember = "ID";

                //初始化"操作组编码"控件内容
                DataView operationGroupView = WSSynCaller.GetOnePage(false, 2000, "ParentOperationGroupCode='T0'", ref returnCode, ref proxyError, ref errorMessage);
                WinFunction.ParseDBReturn(returnCode, proxyError, errorMessage);
                DataTable operationGroupTable = operationGroupView.Table;
                // The extra row is created from the fetched table's schema, so it carries the
                // OperationGroupCode and OperationGroup columns that the lists display and return.
                DataRow dataRow = operationGroupView.Table.NewRow();
                dataRow["OperationGroupCode"] = "T0";
                dataRow["OperationGroup"] = "所有系统";
                operationGroupTable.Rows.InsertAt(dataRow, 0);
                // AcceptChanges marks the inserted row as unchanged, so the table holds no pending
                // additions from here on.
                operationGroupTable.AcceptChanges();
                this.lstSystemList1.DataSource = operationGroupView;
                // A separate view again keeps the combo and the checked list at independent
                // positions; both show the inserted T0 row because they read the same table.
                DataView operationGroupListView = new DataView(operationGroupView.Table);
                this.lstSystemList2.DataSource = operationGroupListView;
                this.lstSystemList2.DisplayMember = "OperationGroup";
                this.lstSystemList1.DisplayMember = "OperationGroup";
                this.lstSystemList2.ValueMember = "OperationGroupCode";
                this.lstSystemList1.ValueMember = "OperationGroupCode";

                //初始化“操作组清单”控件内容：选中“所有系统”
                for (int index = 0; index < this.lstSystemList1.Items.Count; index++)
                {
                    // TrimEnd with an empty array trims trailing whitespace, so a value such as
                    // "T0 " still matches.
                    if (((DataRowView) this.lstSystemList1.Items[index])["OperationGroupCode"].ToString().TrimEnd(
                        new char[0]) == "T0")
                    {
                        this.lstSystemList1.SetItemChecked(index, true);
                        break;
                    }
                }

                //初始化“用户名清单”控件内容
                if (this.lstUserName2.Items.Count > 0)
                {
                    this.lstUserName2.SetItemChecked(0, true);
                }
            }
            catch (Exception ex)
            {
                // Any exception during loading is handed to DealWithError; controls already bound
                // stay bound.
                WinFunction.DealWithError(ex);
            }
        }

        //getReturn
        private void btnGetReturn_Click(object sender, EventArgs e)
        {
            int index;

            // Outputs are reset first so values from an earlier confirm cannot carry into the new
            // result.
            this.browseMode = 0;
            this.userID = "";
            this.userGroupID = "";
            this.operationGroupCode = "";
            this.userIDCollection = "";
            this.userGroupIDCollection = "";
            this.operationGroupCodeCollection = "";

            //=============按系统查询==============
            if (this.tabBrowseMode.SelectedTab == this.tabPageByUser)
            {
                this.browseMode = 1;
                // The Type column decides which output gets the selected ID: "User" fills UserID
                // and any other value fills UserGroupID, so in mode 1 only one of the two is
                // non-empty.
                if ((this.lstUserName1.SelectedItem as DataRowView)["Type"].ToString().TrimEnd(new char[0]) == "User")
                {
                    this.userID = this.lstUserName1.SelectedValue.ToString().TrimEnd(new char[0]);
                }
                else
                {
                    this.userGroupID = this.lstUserName1.SelectedValue.ToString().TrimEnd(new char[0]);
                }
                this.userName = this.lstUserName1.Text.TrimEnd(new char[0]);
                for (index = 0; index < this.lstSystemList1.CheckedItems.Count; index++)
                {
                    // The separator is added only once the string already has content; checked
                    // codes A then B give "A", then "A,B".
                    if (this.operationGroupCodeCollection != "")
                    {
                        this.operationGroupCodeCollection += ",";
                    }
                    this.operationGroupCodeCollection +=
                        ((DataRowView) this.lstSystemList1.CheckedItems[index])["OperationGroupCode"].ToString().
                            TrimEnd(new char[0]);
                }
            }
            //=============按用户查询==============
            else if (this.tabBrowseMode.SelectedTab == this.tabPageBySystem)
            {
                this.browseMode = 2;
                this.userName = "";
                // Mode 2 takes a single operation group code from the combo, and that code can
                // also be the inserted T0.
                this.operationGroupCode = this.lstSystemList2.SelectedValue.ToString().TrimEnd(new char[0]);
                for (index = 0; index < this.lstUserName2.CheckedItems.Count; index++)
                {
                    // Each checked row is routed by Type: "User" IDs go to UserIDCollection, all
                    // others to UserGroupIDCollection; checked user 5, group 9, user 7 give "5,7"
                    // and "9".
                    if ((this.lstUserName2.CheckedItems[index] as DataRowView)["Type"].ToString().TrimEnd(new char[0]) ==
                        "User")
                    {
                        if (this.userIDCollection != "")
                        {
                            this.userIDCollection += ",";
                        }
                        this.userIDCollection +=
                            ((DataRowView) this.lstUserName2.CheckedItems[index])["ID"].ToString().TrimEnd(new char[0]);
                    }
                    else
                    {
                        if (this.userGroupIDCollection != "")
                        {
                            this.userGroupIDCollection += ",";
                        }
                        this.userGroupIDCollection +=
                            ((DataRowView) this.lstUserName2.CheckedItems[index])["ID"].ToString().TrimEnd(new char[0]);
                    }
                }
            }

            this.Close();
        }

        //cancel
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Only BrowseMode is reset here, so a value of 0 is what marks a cancelled dialog
            // while the other properties keep earlier values.
            this.browseMode = 0;
            this.Close();
        }

        private void lstSystemList1_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            #region 选中所有系统类后，其他类不能选

            // The unchecks made below raise this event again with NewValue Unchecked; returning
            // here ends that nesting and lets plain unchecking pass without side effects.
            if (e.NewValue != CheckState.Checked)
            {
                return;
            }

            // the item being checked (the selected one when clicked; none is selected when the form's Load ticks T0)
            if (((DataRowView) this.lstSystemList1.Items[e.Index])["OperationGroupCode"].ToString().TrimEnd(
                new char[0]) == "T0")
            {
                // Checking T0 clears every other group, so T0 ends up as the only checked item.
                for (int index = 0; index < this.lstSystemList1.Items.Count; index++)
                {
                    if (((DataRowView) this.lstSystemList1.Items[index])["OperationGroupCode"].ToString().TrimEnd(
                        new char[0]) != "T0")
                    {
                        this.lstSystemList1.SetItemChecked(index, false);
                    }
                }
            }
            else
            {
                // Checking any other group clears T0; the loop returns after the first T0 match.
                for (int index = 0; index < this.lstSystemList1.Items.Count; index++)
                {
                    if (((DataRowView) this.lstSystemList1.Items[index])["OperationGroupCode"].ToString().TrimEnd(
                        new char[0]) == "T0")
                    {
                        this.lstSystemList1.SetItemChecked(index, false);
                        return;
                    }
                }
            }

            #endregion
        }

        /// <summary>
        /// Wired to the tab control's Selected event but empty, so switching tabs keeps both pages'
        /// selections; the mode is read from SelectedTab only when confirming.
        /// </summary>
        private void tabBrowseMode_Selected(object sender, TabControlEventArgs e)
        {
        }

        #endregion

        #region 大框架代码

        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose call, not from a finalizer;
            // base.Dispose then releases the form and its controls.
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
            this.tabBrowseMode = new System.Windows.Forms.TabControl();
            this.tabPageByUser = new System.Windows.Forms.TabPage();
            this.lblSystemList1 = new System.Windows.Forms.Label();
            this.lblUserName1 = new System.Windows.Forms.Label();
            this.lstUserName1 = new System.Windows.Forms.ComboBox();
            this.tabPageBySystem = new System.Windows.Forms.TabPage();
            this.lblUserName2 = new System.Windows.Forms.Label();
            this.lblSystemList2 = new System.Windows.Forms.Label();
            this.lstSystemList2 = new System.Windows.Forms.ComboBox();
            this.pnlButton = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.lstSystemList1 = new System.Windows.Forms.CheckedListBox();
            this.lstUserName2 = new System.Windows.Forms.CheckedListBox();
            this.tabBrowseMode.SuspendLayout();
            this.tabPageByUser.SuspendLayout();
            this.tabPageBySystem.SuspendLayout();
            this.pnlButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabBrowseMode
            // 
            this.tabBrowseMode.Controls.Add(this.tabPageByUser);
            this.tabBrowseMode.Controls.Add(this.tabPageBySystem);
            this.tabBrowseMode.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular,
                                                              System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.tabBrowseMode.Location = new System.Drawing.Point(12, 12);
            this.tabBrowseMode.Name = "tabBrowseMode";
            this.tabBrowseMode.SelectedIndex = 0;
            this.tabBrowseMode.SizeMode = System.Windows.Forms.TabSizeMode.FillToRight;
            this.tabBrowseMode.Size = new System.Drawing.Size(460, 265);
            this.tabBrowseMode.TabIndex = 0;
            this.tabBrowseMode.Selected +=
                new System.Windows.Forms.TabControlEventHandler(this.tabBrowseMode_Selected);
            // 
            // tabPageByUser
            // 
            this.tabPageByUser.Controls.Add(this.lstSystemList1);
            this.tabPageByUser.Controls.Add(this.lstUserName1);
            this.tabPageByUser.Controls.Add(this.lblSystemList1);
            this.tabPageByUser.Controls.Add(this.lblUserName1);
            this.tabPageByUser.Location = new System.Drawing.Point(4, 21);
            this.tabPageByUser.Name = "tabPageByUser";
            this.tabPageByUser.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageByUser.Size = new System.Drawing.Size(452, 240);
            this.tabPageByUser.TabIndex = 7;
            this.tabPageByUser.Text = "按系统查询";
            this.tabPageByUser.UseVisualStyleBackColor = true;
            // 
            // lblSystemList1
            // 
            this.lblSystemList1.AutoSize = true;
            this.lblSystemList1.Location = new System.Drawing.Point(28, 51);
            this.lblSystemList1.Name = "lblSystemList1";
            this.lblSystemList1.Size = new System.Drawing.Size(65, 12);
            this.lblSystemList1.TabIndex = 0;
            this.lblSystemList1.Text = "操作组清单";
            // 
            // lblUserName1
            // 
            this.lblUserName1.AutoSize = true;
            this.lblUserName1.Location = new System.Drawing.Point(28, 18);
            this.lblUserName1.Name = "lblUserName1";
            this.lblUserName1.Size = new System.Drawing.Size(65, 12);
            this.lblUserName1.TabIndex = 0;
            this.lblUserName1.Text = "系统类名称";
            // 
            // lstUserName1
            // 
            this.lstUserName1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lstUserName1.FormattingEnabled = true;
            this.lstUserName1.Location = new System.Drawing.Point(115, 15);
            this.lstUserName1.Name = "lstUserName1";
            this.lstUserName1.Size = new System.Drawing.Size(310, 20);
            this.lstUserName1.TabIndex = 1;
            // 
            // tabPageBySystem
            // 
            this.tabPageBySystem.Controls.Add(this.lstUserName2);
            this.tabPageBySystem.Controls.Add(this.lstSystemList2);
            this.tabPageBySystem.Controls.Add(this.lblUserName2);
            this.tabPageBySystem.Controls.Add(this.lblSystemList2);
            this.tabPageBySystem.Location = new System.Drawing.Point(4, 21);
            this.tabPageBySystem.Name = "tabPageBySystem";
            this.tabPageBySystem.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageBySystem.Size = new System.Drawing.Size(452, 240);
            this.tabPageBySystem.TabIndex = 8;
            this.tabPageBySystem.Text = "按输入参数查询";
            this.tabPageBySystem.UseVisualStyleBackColor = true;
            // 
            // lblUserName2
            // 
            this.lblUserName2.AutoSize = true;
            this.lblUserName2.Location = new System.Drawing.Point(28, 53);
            this.lblUserName2.Name = "lblUserName2";
            this.lblUserName2.Size = new System.Drawing.Size(65, 12);
            this.lblUserName2.TabIndex = 3;
            this.lblUserName2.Text = "用户名清单";
            // 
            // lblSystemList2
            // 
            this.lblSystemList2.AutoSize = true;
            this.lblSystemList2.Location = new System.Drawing.Point(28, 18);
            this.lblSystemList2.Name = "lblSystemList2";
            this.lblSystemList2.Size = new System.Drawing.Size(65, 12);
            this.lblSystemList2.TabIndex = 4;
            this.lblSystemList2.Text = "操作组编码";
            // 
            // lstSystemList2
            // 
            this.lstSystemList2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lstSystemList2.FormattingEnabled = true;
            this.lstSystemList2.Location = new System.Drawing.Point(115, 15);
            this.lstSystemList2.Name = "lstSystemList2";
            this.lstSystemList2.Size = new System.Drawing.Size(310, 20);
            this.lstSystemList2.TabIndex = 5;
            // 
            // pnlButton
            // 
            this.pnlButton.Controls.Add(this.btnOK);
            this.pnlButton.Controls.Add(this.btnCancel);
            this.pnlButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButton.Location = new System.Drawing.Point(0, 279);
            this.pnlButton.Name = "pnlButton";
            this.pnlButton.Size = new System.Drawing.Size(484, 47);
            this.pnlButton.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(272, 10);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(88, 27);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消筛选";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(125, 10);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(88, 27);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "确定筛选";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnGetReturn_Click);
            // 
            // lstSystemList1
            // 
            this.lstSystemList1.CheckOnClick = true;
            this.lstSystemList1.FormattingEnabled = true;
            this.lstSystemList1.Location = new System.Drawing.Point(115, 51);
            this.lstSystemList1.Name = "lstSystemList1";
            this.lstSystemList1.Size = new System.Drawing.Size(310, 180);
            this.lstSystemList1.TabIndex = 8;
            this.lstSystemList1.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lstSystemList1_ItemCheck);
            // 
            // lstUserName2
            // 
            this.lstUserName2.CheckOnClick = true;
            this.lstUserName2.FormattingEnabled = true;
            this.lstUserName2.Location = new System.Drawing.Point(115, 51);
            this.lstUserName2.Name = "lstUserName2";
            this.lstUserName2.Size = new System.Drawing.Size(310, 180);
            this.lstUserName2.TabIndex = 7;
            // 
            // frmPermissionListFilter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 326);
            this.ControlBox = false;
            this.Controls.Add(this.pnlButton);
            this.Controls.Add(this.tabBrowseMode);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmPermissionListFilter";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "";
            this.tabBrowseMode.ResumeLayout(false);
            this.tabPageByUser.ResumeLayout(false);
            this.tabPageByUser.PerformLayout();
            this.tabPageBySystem.ResumeLayout(false);
            this.tabPageBySystem.PerformLayout();
            this.pnlButton.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl tabBrowseMode;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Panel pnlButton;
        private System.Windows.Forms.TabPage tabPageByUser;
        private System.Windows.Forms.TabPage tabPageBySystem;
        /// <summary>
        /// The "lst" prefix covers two kinds: lstUserName1 and lstSystemList2 are single-select
        /// combos, while lstUserName2 and lstSystemList1 below are checked lists that allow several
        /// picks.
        /// </summary>
        private System.Windows.Forms.ComboBox lstUserName1;
        private System.Windows.Forms.Label lblSystemList1;
        private System.Windows.Forms.Label lblUserName1;
        private System.Windows.Forms.ComboBox lstSystemList2;
        private System.Windows.Forms.Label lblUserName2;
        private System.Windows.Forms.Label lblSystemList2;
        private System.Windows.Forms.CheckedListBox lstUserName2;
        private System.Windows.Forms.CheckedListBox lstSystemList1;

        #endregion
    }
}
