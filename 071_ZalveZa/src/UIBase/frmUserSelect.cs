/*
 * Shows a tree with one root node and one child per user row fetched from a data service, and lets
 * the user check entries. OnLoad builds the tree, and checking a node copies its state down to
 * every descendant. Save gathers the checked children's login names into ReturnData and closes the
 * page. Cancel sets ReturnData to null and closes. Errors in these handlers go to
 * WinFunction.DealWithError instead of propagating.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

using ZalveZa.AppConfig;
using ZalveZa.Helper;
using ZalveZa.BaseType;
using ZalveZa.Data;
using ZalveZa.UIControl;

namespace ZalveZa.UIBase
{

    /// <summary>
    /// 用户选择窗体
    /// </summary>
    public partial class frmUserSelect : UIPageBase
    {

        /// <summary>
        /// Starts as null and is reset to null by Cancel, so a caller can tell a cancelled page
        /// from a saved empty selection.
        /// </summary>
        private List<string> _ReturnData = null;
        public List<string> ReturnData
        {
            get { return _ReturnData; }
        }


        public override void PreShowPage()//重写原函数，加入初始化,界面初始化
        {
            base.PreShowPage();

            // A fresh UIReadyEventArgs is raised through base.OnPageReady only after
            // base.PreShowPage has finished.
            UIReadyEventArgs e = new UIReadyEventArgs();
            base.OnPageReady(e);//调用之前的窗体初始化事件
        }

         

        protected override void OnLoad(EventArgs e)
        {
            try
            {
                base.OnLoad(e);
                // Runs after base.OnLoad, so the tree is filled once base setup is done.
                BuildTV();

            }
            catch (Exception ee)
            {

                WinFunction.DealWithError(ee);
            }
        }

        private DataView GetUsers()
        {
            // The call fills these three by ref, and ParseDBReturn inspects them before the view
            // is handed back.
            int ErrorDataBase = 0;
            CYSAREX.Data.Contants.enDataProxyError ErrorDataProxy = new CYSAREX.Data.Contants.enDataProxyError();
            string RetrunMsg = string.Empty;
            DataView DV_Dept = WSSynCaller.GetOnePage(false, 1000, string.Empty, ref ErrorDataBase, ref ErrorDataProxy, ref RetrunMsg);
            WinFunction.ParseDBReturn(ErrorDataBase, ErrorDataProxy, RetrunMsg);

            return DV_Dept;
        }

        public void BuildTV()
        {

            // Clearing first keeps repeated calls from stacking duplicate nodes.
            tvUser.Nodes.Clear();

            DataView dvUsers = GetUsers();

            TreeNode tnAll = new TreeNode("用户");
            tnAll.ImageIndex = 0;
            tnAll.SelectedImageIndex = 0;
            tvUser.Nodes.Add(tnAll);

            // Rows come from the view's underlying Table, so any filter or sort on the view itself
            // is not applied here.
            foreach (DataRow thisRow in dvUsers.Table.Rows)
            {

                long userid = Convert.ToInt64(thisRow["UserID"]);
                string nodetext = thisRow["LoginNameCurr"].ToString().TrimEnd();

                TreeNode subnode = new TreeNode();

                subnode.Text = nodetext ;
                // The Tag holds the same trimmed login name as the text, and GetCheckedUsers reads
                // it back from there.
                subnode.Tag = nodetext;
                subnode.ImageIndex = 2;
                subnode.SelectedImageIndex = 2;

                tnAll.Nodes.Add(subnode);

            }

            tvUser.ExpandAll();

        }

        private void OnWindowNodeCheck(object sender, TreeViewEventArgs e)
        {
            try
            {
                // Only the node's descendants are changed; its parent keeps its own check state.
                nodeCheckedState(e.Node);
            }
            catch (Exception ee)
            {
                WinFunction.DealWithError(ee);
            }
        }

        /// <summary>
        /// Checks the state of the node.
        /// </summary>
        /// <param name="DealingNode">The dealing node.</param>
        private void nodeCheckedState(TreeNode DealingNode)
        {
            if (DealingNode == null)
            {
                return;
            }

            bool curNodState = DealingNode.Checked;

            // A leaf has nothing below it to update.
            if (DealingNode.Nodes.Count <= 0)
            {
                return;
            }

            foreach (TreeNode subNode in DealingNode.Nodes)
            {
                // Each child takes the parent's value and then passes it on through the recursive
                // call, so a whole subtree follows one click.
                subNode.Checked = curNodState;
                nodeCheckedState(subNode);
            }
        }

        private void GetCheckedUsers()
        {
            // A new list is always made, so after Save ReturnData is non-null even when nothing is
            // checked.
            _ReturnData = new List<string>();

            if (tvUser.Nodes.Count <= 0)
            {
                return;
            }

            // Only the direct children of the first root are read, so checking the root by itself
            // adds nothing.
            foreach (TreeNode checkNode in tvUser.Nodes[0].Nodes)
            {
                string thisuserid;
                if (!checkNode.Checked)
                {
                    continue;
                }

                if (checkNode.Tag == null)
                {
                    continue;
                }

                if (string.Equals(checkNode.Tag.ToString(), string.Empty))
                {
                    continue;
                }

                thisuserid = checkNode.Tag.ToString().TrimEnd();
                // The signed-in login name from Settings is dropped, so the current user is never
                // returned.
                if (thisuserid == Settings.LoginName)
                {
                    continue;
                }

                // Repeated names appear once, so two rows named "ann" give a single entry.
                if (_ReturnData.Contains(thisuserid))
                {
                    continue;
                }
                _ReturnData.Add(thisuserid);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // The selection is collected before Close, so ReturnData is ready when the page
                // closes.
                GetCheckedUsers();
                this.Close();

            }
            catch (Exception ee)
            {
                WinFunction.DealWithError(ee);
            }


        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                _ReturnData = null;
                this.Close();

            }
            catch (Exception ee)
            {
                WinFunction.DealWithError(ee);
            }


        }

        private IContainer components = null;
        private Button btnCancel;
        private Button btnSave;
        private TreeView tvUser;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The tree is docked at the top and 450 high, and both buttons sit below it at y 465.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new Button();
            this.btnSave = new Button();
            this.tvUser = new TreeView();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(141, 465);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new Point(35, 465);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(75, 23);
            this.btnSave.TabIndex = 9;
            this.btnSave.Text = "";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // tvUser
            // 
            this.tvUser.Dock = DockStyle.Top;
            this.tvUser.Location = new Point(0, 0);
            this.tvUser.Name = "tvUser";
            this.tvUser.Size = new Size(250, 450);
            this.tvUser.TabIndex = 8;
            // 
            // frmUserSelect
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.tvUser);
            this.Name = "frmUserSelect";
            this.Size = new Size(250, 500);
            this.ResumeLayout(false);
        }

    }
}
