/*
 * A user control that shows one root node with every account not barred from login beneath it,
 * sorted by login name. Each account is labelled with its permission count for the category chosen
 * by the constructor argument. The constructor sets up the node images, fills the tree once
 * through LoadUserGroup and wires the tree's selection event. Selections are passed on to
 * subscribers of this control's own AfterSelect event.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using ZalveZa.UIBase;
using CYSAREX.DWPUB.Contants;
using ZalveZa.Helper;
using ZalveZa.StyleResource;
using ZalveZa.Styles;
using ZalveZa.UIControl;

namespace ZalveZa.SBBase.CustomerDataPermission
{
    public class TVCustomerData : UserControl
    {
        /// <summary>
        /// Passed to UserInfo.GetUserInfo when the permission counts are loaded.
        /// </summary>
        private int m_SelectType;

        private IContainer components = null;
        private GroupBox gbUser;
        private TreeView tvUserGroup;

        #region Event

        /// <summary>
        /// Holds the subscribers that tvUserGroup_AfterSelect invokes.
        /// </summary>
        private TreeViewEventHandler _evtAfterSelect;
        /// <summary>
        /// 节点选择完毕后触发的事件
        /// </summary>
        public event TreeViewEventHandler AfterSelect
        {
            add
            {
                _evtAfterSelect += value;
            }
            remove
            {
                _evtAfterSelect -= value;
            }
        }

        #endregion


        #region Constructor

        public TVCustomerData(int iSelectType)
        {
            InitializeComponent();

            m_SelectType = iSelectType;

            // The order of the Add calls sets the image indices: TVCodeTop is 0 (used by the root)
            // and TVCodeItem is 1 (used by each account).
            this.tvUserGroup.ImageList = new ImageList();
            this.tvUserGroup.ImageList.ImageSize = Sheet.Images.TVCodeTop.Size;
            this.tvUserGroup.ImageList.Images.Add(Sheet.Images.TVCodeTop);
            this.tvUserGroup.ImageList.Images.Add(Sheet.Images.TVCodeItem);
            this.tvUserGroup.ImageList.Images.Add(Sheet.Images.TVCodeChild);

            LoadUserGroup();

            // InitializeComponent has already subscribed this handler, so removing and re-adding
            // it leaves exactly one subscription.
            this.tvUserGroup.AfterSelect -=
                    new TreeViewEventHandler(tvUserGroup_AfterSelect);
            this.tvUserGroup.AfterSelect +=
                    new TreeViewEventHandler(tvUserGroup_AfterSelect);
        }

        #endregion

        #region Method

        /// <summary>
        /// 加载权限树
        /// </summary>
        private void LoadUserGroup()
        {
            DataView dv;
            TreeNode nRoot;
            TreeNodeCollection nodeCollection;

            // Maps UserID to its label text. It holds either "所有" or the count column's value as a
            // string.
            Dictionary<long, string> dic_CusCount = new Dictionary<long, string>();
            DataView dvCountInfo = UserInfo.GetUserInfo(m_SelectType, "");
            foreach (DataRowView rowView in dvCountInfo)
            {
                long userID = System.Convert.ToInt64(rowView["UserID"]);
                // Only the first row for each user counts; later duplicates are skipped.
                if (dic_CusCount.ContainsKey(userID))
                    continue;

                DataTable dt = dvCountInfo.Table;
                // The first of these flag columns found in the table decides the category. For
                // example, HasAllCustomerRight=1 gives "所有", and 0 with PermissionCustomerCount=5
                // gives "5". If none of the columns exist, no entry is added.
                if (dt.Columns.Contains("HasAllCustomerRight"))
                    dic_CusCount.Add(userID, System.Convert.ToInt32(rowView["HasAllCustomerRight"]) == 1 ? "所有" : rowView["PermissionCustomerCount"].ToString());
                else if (dt.Columns.Contains("HasAllDepartmentRight"))
                    dic_CusCount.Add(userID, System.Convert.ToInt32(rowView["HasAllDepartmentRight"]) == 1 ? "所有" : rowView["PermissionDepartmentCount"].ToString());
                else if (dt.Columns.Contains("HasAllEmployeeRight"))
                    dic_CusCount.Add(userID, System.Convert.ToInt32(rowView["HasAllEmployeeRight"]) == 1 ? "所有" : rowView["PermissionEmployeeCount"].ToString());
                else if (dt.Columns.Contains("HasAllRegionRight"))
                    dic_CusCount.Add(userID, System.Convert.ToInt32(rowView["HasAllRegionRight"]) == 1 ? "所有" : rowView["PermissionRegionCount"].ToString());
            }

            dv = UserInfo.GetUserInfo(1000, "IsForbidLogin=0");
            nRoot = new TreeNode("所有账户");
            nRoot.Name = "所有账户";
            nRoot.ImageIndex = 0;
            nRoot.SelectedImageIndex = 0;
            this.tvUserGroup.Nodes.Add(nRoot);

            // Sorting the view before the loop makes the child nodes appear in ascending
            // login-name order.
            dv.Sort = "LoginNameCurr asc";
            TreeNode node2 = this.tvUserGroup.Nodes["所有账户"];
            nodeCollection = node2.Nodes;
            for (int j = 0; j < dv.Count; j++)
            {
                DataRowView dr = dv[j];
                long customerID = Convert.ToInt32(dr["UserID"]);
                string sCurUserName = "";

                // A user missing from dic_CusCount gets "(授权数:0)". For example, "alice" with an
                // entry of 5 becomes "alice(授权数:5)".
                if (dic_CusCount.ContainsKey(customerID))
                    sCurUserName = dr["LoginNameCurr"].ToString().TrimEnd() + "(授权数:" + dic_CusCount[customerID].ToString() + ")";
                else
                    sCurUserName = dr["LoginNameCurr"].ToString().TrimEnd() + "(授权数:0)";
                TreeNode nNode = new TreeNode(sCurUserName);
                nNode.Name = sCurUserName;
                // Subscribers can read the account's row from e.Node.Tag. The root node has no
                // Tag.
                nNode.Tag = dr;
                nNode.ImageIndex = 1;
                nNode.SelectedImageIndex = 1;
                nodeCollection.Add(nNode);
            }

            nRoot.Expand();
        }

        #endregion

        
        #region Event handler

        /// <summary>
        /// Forwards the tree's event unchanged. Any exception thrown by a subscriber goes to
        /// WinFunction.DealWithError instead of propagating.
        /// </summary>
        private void tvUserGroup_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                if (_evtAfterSelect != null)
                    _evtAfterSelect(sender, e);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        #endregion

        #region Designer Generated Code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbUser = new System.Windows.Forms.GroupBox();
            this.tvUserGroup = new System.Windows.Forms.TreeView();
            this.gbUser.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbUser
            // 
            this.gbUser.Controls.Add(this.tvUserGroup);
            this.gbUser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbUser.Location = new System.Drawing.Point(3, 3);
            this.gbUser.Margin = new System.Windows.Forms.Padding(5);
            this.gbUser.Name = "gbUser";
            this.gbUser.Padding = new System.Windows.Forms.Padding(6);
            this.gbUser.Size = new System.Drawing.Size(169, 454);
            this.gbUser.TabIndex = 0;
            this.gbUser.TabStop = false;
            this.gbUser.Text = "";
            // 
            // tvUserGroup
            // 
            this.tvUserGroup.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tvUserGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvUserGroup.HideSelection = false;
            this.tvUserGroup.Location = new System.Drawing.Point(6, 20);
            this.tvUserGroup.Name = "tvUserGroup";
            this.tvUserGroup.Size = new System.Drawing.Size(157, 428);
            this.tvUserGroup.TabIndex = 1;
            this.tvUserGroup.AfterSelect +=new TreeViewEventHandler(this.tvUserGroup_AfterSelect);
            // 
            // TVCustomerData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbUser);
            this.Name = "TVCustomerData";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(175, 460);
            this.gbUser.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #region
        
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on an explicit dispose, then lets the base
            // class release the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

    }
}
