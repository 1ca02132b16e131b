/*
 * Dialog that lets the user pick process-rule rows from two tree views and hands them back to the
 * caller. The left tree lists rows queried by a 程序编码 prefix taken from Program.dhTransfer. When
 * iSelectType is 1, selecting a left node reloads the right tree with the rows whose 上层工艺 matches
 * that node's 工艺代码. On OK, type 1 first prepends the chosen name to the shared 程序编码 entry and then
 * merges rows. Other types either collect every listed row into m_dicSort when m_strName is 工艺代码,
 * or merge the selected right-tree rows into the caller's list m_lsSelectRows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CYSAREX.Data;
using ZalveZa.BasicInfo;

namespace ZalveZa.WP
{
    /// <summary>
    /// 工艺编制<选择工艺程序或工艺流程>
    /// </summary>
    public class frmWPProgramSelect : ZalveZa.UIControl.TSForm
    {
        #region 字段
        private long m_ExProgramID;
        /// <summary>
        /// Selection mode: 1 turns on right-tree loading and the 程序编码 prepend on OK. It also picks
        /// the "0" or "&gt;0" filter in Dataview.
        /// </summary>
        private int iSelectType;
        private int iInsertSp;
        private string strKey;
        /// <summary>
        /// Caller's list, kept by reference: OK adds and removes rows in it in place, so the caller
        /// reads the result from the same list.
        /// </summary>
        private List<DataRow> m_lsSelectRows;
        /// <summary>
        /// Column read from the picked row; its value is matched against m_strNameColumn of the
        /// list's table in the Select filters.
        /// </summary>
        private string m_strName;
        private string m_strNameColumn;
        internal bool blnGF;
        private DataTable m_DtSource;
        private int iGmFlag;
        /// <summary>
        /// Filled only by OK when m_strName is 工艺代码: every listed row, keyed by 程序顺序 in ascending
        /// order.
        /// </summary>
        private SortedDictionary<long, string> m_dicSort;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btn_Cancel;
        private System.Windows.Forms.Button btn_OK;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.TreeView tv_Parm;

        private System.Windows.Forms.Label lbl_Remark;
        #endregion 字段

        #region 构造

        /// <summary>
        /// 工艺编制<选择工艺程序或工艺流程>
        /// </summary>
        /// <param name="lExProgramID">工艺程序的ID</param>
        /// <param name="iSelectType">选择类型(0-只选工艺流程，1-只选工艺程序)</param>
        /// <param name="iInsertSP">修改或者追加 0为修改 1 追加 2为追加末尾</param>
        /// <param name="strKey">键值Key</param>
        /// <param name="lsSelectRows"></param>
        /// <param name="strName">选择返回的名称</param>
        /// <param name="strNameColumn">选择返回的ID</param>
        public frmWPProgramSelect(long lExProgramID, int iSelectType, int iInsertSP, string strKey, List<DataRow> lsSelectRows, string strName, string strNameColumn)
        {
            // Both constructors fill the left tree right after layout, so Dataview reads whatever
            // 程序编码 is in Program.dhTransfer at construction time, not when the form is shown.
            InitializeComponent();
            this.m_ExProgramID = lExProgramID;
            this.iSelectType = iSelectType;
            this.iInsertSp = iInsertSP;
            this.strKey = strKey;
            this.m_lsSelectRows = lsSelectRows;
            this.m_strName = strName;
            this.m_strNameColumn = strNameColumn;
            BuildTV();
        }

        /// <summary>
        /// 工艺编制<选择带入参的工艺流程和工艺程序>
        /// </summary>
        /// <param name="dtSource"></param>
        /// <param name="lExProgramID">工艺程序的ID</param>
        /// <param name="iFormulaParmType">选择类型(0-只选工艺流程，1-只选工艺程序)</param>
        public frmWPProgramSelect(System.Data.DataTable dtSource, long lExProgramID, int iFormulaParmType)
        {
            InitializeComponent();
            this.m_ExProgramID = lExProgramID;
            this.iSelectType = iFormulaParmType;
            this.m_DtSource = dtSource;
            // Starts empty, so a first OK adds only children whose 内外序标识 is "0", or the selected
            // leaf row; m_strName and m_strNameColumn stay null here.
            this.m_lsSelectRows = new List<DataRow>();
            BuildTV4HasParm();
        }



        #endregion 构造

        #region 方法

        /// <summary>
        /// Layout: the left group holds treeView1, then a splitter, and the right group holds
        /// tv_Parm; the bottom panel holds the remark label and buttons. treeView1's AfterSelect is
        /// wired to treeView1_NodeMouseDoubleClick, so the right tree reloads on every selection
        /// change, by mouse or keyboard.
        /// </summary>
        private void InitializeComponent()
        {
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.btn_OK = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.tv_Parm = new System.Windows.Forms.TreeView();
            this.lbl_Remark = new System.Windows.Forms.Label();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeView1
            // 
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView1.ImageIndex = 0;
            this.treeView1.Indent = 10;
            this.treeView1.ItemHeight = 35;
            this.treeView1.Location = new System.Drawing.Point(3, 17);
            this.treeView1.Name = "treeView1";
            this.treeView1.SelectedImageIndex = 0;
            this.treeView1.ShowPlusMinus = false;
            this.treeView1.Size = new System.Drawing.Size(460, 664);
            this.treeView1.TabIndex = 0;
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_NodeMouseDoubleClick);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.btn_Cancel.Location = new System.Drawing.Point(420, 3);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(75, 36);
            this.btn_Cancel.TabIndex = 3;
            this.btn_Cancel.Text = "取消(&C)";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // btn_OK
            // 
            this.btn_OK.Dock = System.Windows.Forms.DockStyle.Right;
            this.btn_OK.Location = new System.Drawing.Point(339, 3);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(75, 36);
            this.btn_OK.TabIndex = 2;
            this.btn_OK.Text = "确定(&O)";
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btn_Cancel);
            this.panel2.Controls.Add(this.btn_OK);
            this.panel2.Controls.Add(this.lbl_Remark);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 720);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(3);
            this.panel2.Size = new System.Drawing.Size(1201, 42);
            this.panel2.TabIndex = 15;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.groupBox3);
            this.panel3.Controls.Add(this.splitter1);
            this.panel3.Controls.Add(this.groupBox4);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(1201, 720);
            this.panel3.TabIndex = 16;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.treeView1);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBox3.Location = new System.Drawing.Point(0, 0);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Padding = new System.Windows.Forms.Padding(3);
            this.groupBox3.Size = new System.Drawing.Size(466, 684);
            this.groupBox3.TabIndex = 14;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "I目录";
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(466, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(8, 684);
            this.splitter1.TabIndex = 15;
            this.splitter1.TabStop = false;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.tv_Parm);
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Right;
            this.groupBox4.Location = new System.Drawing.Point(466, 0);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(735, 684);
            this.groupBox4.TabIndex = 16;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "II 变参";
            // 
            // tv_Parm
            // 
            this.tv_Parm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tv_Parm.ImageIndex = 0;
            this.tv_Parm.Indent = 10;
            this.tv_Parm.ItemHeight = 35;
            this.tv_Parm.Location = new System.Drawing.Point(3, 17);
            this.tv_Parm.Name = "tv_Parm";
            this.tv_Parm.SelectedImageIndex = 0;
            this.tv_Parm.ShowPlusMinus = false;
            this.tv_Parm.Size = new System.Drawing.Size(729, 664);
            this.tv_Parm.TabIndex = 0;
            // 
            // lbl_Remark
            // 
            this.lbl_Remark.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbl_Remark.AutoSize = true;
            this.lbl_Remark.ForeColor = System.Drawing.Color.Blue;
            this.lbl_Remark.Location = new System.Drawing.Point(8, 12);
            this.lbl_Remark.Name = "lbl_Remark";
            this.lbl_Remark.Size = new System.Drawing.Size(167, 17);
            this.lbl_Remark.TabIndex = 4;
            this.lbl_Remark.Text = "提示：公式中的工艺代码";
            // 
            // frmWPProgramSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1201, 762);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.MaximizeBox = true;
            this.MinimizeBox = true;
            this.Name = "frmWPProgramSelect";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "工艺规则 <带入参选取>";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Only the WhiteBlue16 style moves the remark label to (10, 17); every other style
            // keeps the designer position (8, 12).
            switch (ZalveZa.StyleResource.Style.CurStyle)
            {
                case ZalveZa.StyleResource.Style.enStyle.WhiteBlue14Small:
                    break;
                case ZalveZa.StyleResource.Style.enStyle.WhiteBlue16:
                    this.lbl_Remark.Location = new System.Drawing.Point(10, 17);
                    break;
                default:
                    break;
            }



        }

        /// <summary>
        /// Both selection modes run the same query and differ in one filter argument; the result
        /// feeds the left tree.
        /// </summary>
        private System.Data.DataView Dataview()
        {
            string strProgramName = string.Empty;
            // Without a 程序编码 entry the starts-with prefix is the empty string.
            if (Program.dhTransfer.ContainsKey("程序编码"))
            {
                strProgramName = Program.dhTransfer["程序编码"].ToString();
            }
            // Type 0 passes "0" and every other type passes ">0" in the same filter position; all
            // other limits and the ordering are identical.
            if (iSelectType == 0)
            {
                return ZalveZa.BasicInfo.DataproxyInfo.GetDataTable(enGDType.ExeRuleBPE._TableName, new DataLimit(strProgramName, enLogical.开始于, enDBColumnName.程序编码), new DataLimit(0), new DataLimit(587, enLogical.等于, enDBColumnName.工艺优先级), new DataLimit("工艺程序"), new DataLimit("0"), new OrderBy(Program.SortDbColumn));
            }
            else
            {
                return ZalveZa.BasicInfo.DataproxyInfo.GetDataTable(enGDType.ExeRuleBPE._TableName, new DataLimit(strProgramName, enLogical.开始于, enDBColumnName.程序编码), new DataLimit(0), new DataLimit(587, enLogical.等于, enDBColumnName.工艺优先级), new DataLimit("工艺程序"), new DataLimit(">0"), new OrderBy(Program.SortDbColumn));
            }
        }

        public void BuildTV()
        {
            // Only replaces the designer hint; without the key the label keeps its original text.
            if (Program.dhTransfer.ContainsKey("程序编码"))
            {
                lbl_Remark.Text = "提示：选择工艺程序或工艺流程要添加的位置";
            }
            DataView dv = Dataview();
            // The root carries no Tag, so selecting it yields no row: getDicSortDbColumn returns
            // null and OK does nothing.
            TreeNode tn = new TreeNode("总目录");
            tn.StateImageIndex = 0;
            foreach (DataRowView dr in dv)
            {
                // Rows with a blank or whitespace-only name get no node.
                if (string.IsNullOrEmpty(dr[ZalveZa.BasicInfo.enDBColumnName.程序名称.ToString()].ToString().Trim()))
                {
                    continue;
                }

                TreeNode tntmp = new TreeNode();
                // Shown text is the trimmed name plus the Program.getbz suffix derived from 标识.
                // The DataRowView in Tag is what every later lookup reads.
                tntmp.Text = dr[ZalveZa.BasicInfo.enDBColumnName.程序名称.ToString()].ToString().Trim()+Program.getbz(ZalveZa.BasicInfo.enGDType.ExeRuleBPE._TableName,dr["标识"].ToString());
                tntmp.ToolTipText = dr["描述信息"].ToString();
                tntmp.Tag = dr; 
                tn.Nodes.Add(tntmp);
            }
            // Clearing first keeps a rebuild from stacking a second root.
            treeView1.Nodes.Clear();
            treeView1.Nodes.Add(tn);
        }

        /// <summary>
        /// 工艺编制 选取参数
        /// </summary>
        public void BuildTV4HasParm()
        {
            // Retitles the dialog; nodes here use the untrimmed name and carry no getbz suffix,
            // unlike BuildTV.
            this.Text = "工艺规则 <工艺程序带入参选取>";
            DataView dv = Dataview();
            TreeNode tnParent = new TreeNode("总目录");
            tnParent.StateImageIndex = 0;
            foreach (DataRowView dr in dv)
            {
                if (string.IsNullOrEmpty(dr[ZalveZa.BasicInfo.enDBColumnName.程序名称.ToString()].ToString().Trim()))
                {
                    continue;
                }

                TreeNode tntmp = new TreeNode();
                tntmp.Text = dr[ZalveZa.BasicInfo.enDBColumnName.程序名称.ToString()].ToString();
                tntmp.ToolTipText = dr["描述信息"].ToString();
                tntmp.Tag = dr;

                tnParent.Nodes.Add(tntmp);
            }
            treeView1.Nodes.Clear();
            treeView1.Nodes.Add(tnParent);
        }

        /// <summary>
        /// 获取下级节点
        /// </summary>
        /// <returns></returns>
        private System.Data.DataView DataviewNext()
        {
            // Same prefix rule as Dataview, read again at each call so a changed 程序编码 entry takes
            // effect.
            string strProgramName = string.Empty;
            if (Program.dhTransfer.ContainsKey("程序编码"))
            {
                strProgramName = Program.dhTransfer["程序编码"].ToString();
            }
            // Child rows come from ExeRuleBPP with "<=0" and without the 工艺优先级 limit; the parent
            // match is done afterwards in code.
            return ZalveZa.BasicInfo.DataproxyInfo.GetDataTable(
                enGDType.ExeRuleBPP._TableName,
               new DataLimit(strProgramName, enLogical.开始于, enDBColumnName.程序编码),
                 new DataLimit(0),
              new DataLimit("工艺程序"),
              new DataLimit("<=0"),
              new OrderBy(Program.SortDbColumn));
        }

        /// <summary>
        /// Runs on AfterSelect and forwards the newly selected node.
        /// </summary>
        private void treeView1_NodeMouseDoubleClick(object sender, TreeViewEventArgs e)
        {
            // 计算变参 点击后生成下一级
            treeView1_NodeMouseClick(e.Node);
        }

        /// <summary>
        /// 计算变参 点击后生成下一级
        /// </summary>
        /// <param name="node"></param>
        private void treeView1_NodeMouseClick(System.Windows.Forms.TreeNode node)
        {
            // Only type 1 fills the right tree; for other types tv_Parm stays empty.
            if (this.iSelectType == 1)
            {
                if (node.IsSelected == true)
                {
                    // Cleared first so the right tree only ever shows children of the latest
                    // selection.
                    tv_Parm.Nodes.Clear();
                    // The whole child set is queried on each selection and filtered row by row
                    // below.
                    DataView drNextView = DataviewNext();
                    foreach (DataRowView dr in drNextView)
                    {
                        // A child belongs to the clicked node when its 上层工艺 equals the node's
                        // 工艺代码, compared without regard to case. The root "总目录" node carries no
                        // row, so no child matches it.
                        if (dr != null && node.Tag is DataRowView && string.Compare(((DataRowView)node.Tag)["工艺代码"].ToString(), dr["上层工艺"].ToString(), true) == 0)
                        {
                            TreeNode tntmp = new TreeNode();
                            tntmp.Text = dr[ZalveZa.BasicInfo.enDBColumnName.程序名称.ToString()].ToString();
                            tntmp.ToolTipText = dr["描述信息"].ToString();
                            tntmp.Tag = dr;
                            tv_Parm.Nodes.Add(tntmp);
                        }
                    }
                }
            }
        }



        /// <summary>
        /// Returns a one-entry map of 程序顺序 to 程序名称 for the current selection, or null when there is
        /// none.
        /// </summary>
        private Dictionary<long, string> getDicSortDbColumn()
        {
            Dictionary<long, string> dic = new Dictionary<long, string>();

            TreeView tv = null;
            // A selection in the right tree wins over one in the left tree.
            if (tv_Parm.Nodes.Count > 0 && tv_Parm.SelectedNode != null)
            {
                tv = tv_Parm;
            }
            else if (this.treeView1.Nodes.Count>0 && this.treeView1.SelectedNode != null)
            {
                tv = treeView1;
            }
            // A null result, from no selection or from the untagged root, makes OK return without
            // closing.
            if (tv != null && tv.SelectedNode.Tag is DataRowView)
            {
                DataRowView rv = tv.SelectedNode.Tag as DataRowView;
                long l = Convert.ToInt64(rv[enDBColumnName.程序顺序.ToString()]);
                dic.Add(l, rv[enDBColumnName.程序名称.ToString()].ToString());

                return dic;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Collects every row shown in both trees, not just the selected one, walking top-level
        /// nodes plus two levels beneath. Example: the left root with rows A(1), B(2), C(3) and
        /// right nodes D(5), E(4) gives five entries.
        /// </summary>
        private Dictionary<long, string> getDicSortDbColumn_s()
        {
            Dictionary<long, string> dic = new Dictionary<long, string>();
            foreach (TreeView tv in new TreeView[] { this.treeView1, this.tv_Parm })
            {
                for (int i = 0; i < tv.Nodes.Count; i++)
                {
                    if (tv.Nodes[i].Tag is DataRowView)
                    {
                        DataRowView rv = tv.Nodes[i].Tag as DataRowView;
                        long l = Convert.ToInt64(rv[enDBColumnName.程序顺序.ToString()]);
                        // Dictionary.Add throws ArgumentException when two listed rows share a
                        // 程序顺序.
                        dic.Add(l, rv[enDBColumnName.程序名称.ToString()].ToString());
                    }

                    foreach (TreeNode n in tv.Nodes[i].Nodes)
                    {
                        if (n.Tag is DataRowView)
                        {
                            DataRowView rv = n.Tag as DataRowView;
                            long l = Convert.ToInt64(rv[enDBColumnName.程序顺序.ToString()]);
                            dic.Add(l, rv[enDBColumnName.程序名称.ToString()].ToString());
                        }

                        if (n.Nodes.Count > 0)
                        {
                            foreach (TreeNode n1 in n.Nodes)
                            {
                                if (n1.Tag is DataRowView)
                                {
                                    DataRowView rv = n1.Tag as DataRowView;
                                    long l = Convert.ToInt64(rv[enDBColumnName.程序顺序.ToString()]);
                                    dic.Add(l, rv[enDBColumnName.程序名称.ToString()].ToString());
                                }
                            }
                        }
                    }
                }
            }

            return dic;

        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            //  计算变参
            if (this.iSelectType == 1)
            {
                // Type 1 path: needs a selection in either tree, then falls through to the row
                // merge below.
                Dictionary<long, string> s2 = getDicSortDbColumn();
                this.iGmFlag = 0;
                if (s2 != null)
                {
                    this.treeView1.Enabled = false;
                    // The separator is char 2, e.g. name "A" and existing value "X" become "A" +
                    // (char)2 + "X". Disabling the left tree stops the selection from changing
                    // afterwards.
                    Program.dhTransfer["程序编码"] = s2.First().Value + (char)2 + Program.dhTransfer["程序编码"];
                }
                else
                {
                    // Nothing selected: the dialog stays open.
                    return;
                }
            }
            else
            {
                // Only for 工艺代码 does OK return the whole listing; other names fall through to the
                // row merge.
                if (this.m_strName == ZalveZa.BasicInfo.enDBColumnName.工艺代码.ToString())
                {
                    // Copying into a SortedDictionary orders the collected rows by 程序顺序 ascending.
                    SortedDictionary<long, string> SDic = new SortedDictionary<long, string>();
                    Dictionary<long, string> s=getDicSortDbColumn_s();
                    foreach (var item in s)
                    {
                        SDic.Add(item.Key, item.Value);
                    }
                    this.iGmFlag = 0;
                    if (s != null)
                    {
                        this.m_dicSort = SDic;
                        this.DialogResult = DialogResult.OK; 
                        this.Close();
                        return;
                    }
                    else
                    {
                        return;
                    }
                }
            }
            #region MyRegion

            // With no right-tree selection, a wait message appears and the dialog stays open. The
            // right tree is filled only for type 1, so other types always stop here unless the
            // 工艺代码 branch closed the dialog.
            if (this.tv_Parm.SelectedNode == null)
            {
                ShowDialogForm.showMsg("请稍等……");
                return;
            }

            if (this.tv_Parm.SelectedNode == null)
            {
                return;
            }

            // A selected node with children merges each tagged child instead of the node itself.
            if (this.tv_Parm.SelectedNode.Nodes.Count > 0)
            {
                foreach (TreeNode item in this.tv_Parm.SelectedNode.Nodes)
                {
                    if (item.Tag == null)
                    {
                        continue;
                    }

                    if (this.m_lsSelectRows.Count > 0)
                    {
                        // The filter is built by joining strings, with a single quote in the name
                        // doubled. A match needs both the name column and the
                        // 内外序标识 value to agree, and only the first match is replaced, which keeps
                        // one row per name and 内外序标识 pair.
                        DataRow[] drs = this.m_lsSelectRows[0].Table.Select(this.m_strNameColumn + "='" + ((DataRowView)item.Tag)[this.m_strName].ToString().Replace("'", "''") + "' and " + ZalveZa.BasicInfo.enDBColumnName.内外序标识.ToString() + "=" + Convert.ToString(((DataRowView)item.Tag)[ZalveZa.BasicInfo.enDBColumnName.内外序标识.ToString()]));
                        if (drs.Length > 0)
                        {
                            // Select searches the whole table of the first row, and Remove matches
                            // by row reference. A match that is in the table but not in the list
                            // leaves the list unchanged.
                            this.m_lsSelectRows.Remove(drs[0]);
                        }

                        this.m_lsSelectRows.Add(((DataRowView)item.Tag).Row);
                    }
                    else
                    {
                        // With an empty list only children whose 内外序标识 is "0" are added, and
                        // nothing is replaced.
                        if (((DataRowView)item.Tag)[ZalveZa.BasicInfo.enDBColumnName.内外序标识.ToString()].ToString() == "0")
                        {
                            this.m_lsSelectRows.Add(((DataRowView)item.Tag).Row);
                        }
                    }
                }
            }
            else
            {
                // Leaf selection: without a row in its Tag, OK returns and the dialog stays open.
                if (this.tv_Parm.SelectedNode != null && this.tv_Parm.SelectedNode.Tag != null)
                {
                    if (this.m_lsSelectRows.Count > 0)
                    {
                        // Unlike the child branch, this match uses the name column only.
                        DataRow[] drs = this.m_lsSelectRows[0].Table.Select(this.m_strNameColumn + "='" + ((DataRowView)this.tv_Parm.SelectedNode.Tag)[this.m_strName].ToString().Replace("'", "''")+"'");
                        // For type 1, a leaf removes the row matching its top-level parent's name,
                        // or its own name if it is top-level. Removing by the parent's name
                        // happens even when the parent is not the selected node.
                        if (iSelectType == 1)
                        {
                            #region 一层工艺流程 一层工艺执行
                            //找到父节点
                            for (int i = 0; i <tv_Parm.Nodes.Count;i++)
                            {
                                for (int j = 0; j <  tv_Parm.Nodes[i].Nodes.Count; j++)
                                {
                                    if (tv_Parm.Nodes[i].Nodes[j] == this.tv_Parm.SelectedNode)
                                    {
                                        if (tv_Parm.Nodes[i].Tag is DataRowView)
                                        {
                                            DataRow []ps = m_lsSelectRows[0].Table.Select(this.m_strNameColumn + "='" + ((DataRowView)tv_Parm.Nodes[i].Tag)[this.m_strName].ToString().Replace("'", "''") + "'");
                                            if (ps.Length > 0)
                                            {
                                                this.m_lsSelectRows.Remove(ps[0]);
                                            }
                                        }
                                        break;
                                    }
                                }

                                if (tv_Parm.Nodes[i] == this.tv_Parm.SelectedNode)
                                {
                                    if (tv_Parm.Nodes[i].Tag is DataRowView)
                                    {
                                        DataRow[] ps = m_lsSelectRows[0].Table.Select(this.m_strNameColumn + "='" + ((DataRowView)tv_Parm.Nodes[i].Tag)[this.m_strName].ToString().Replace("'", "''") + "'");
                                        if (ps.Length > 0)
                                        {
                                            this.m_lsSelectRows.Remove(ps[0]);
                                        }
                                    }
                                    break;
                                }
                            }
                         
                            #endregion  
                        }
                        else
                        {
                            if (drs.Length > 0)
                            {
                                this.m_lsSelectRows.Remove(drs[0]);
                            }
                        }

                    }
                    // The selected row is always appended, so a matched row is in effect replaced
                    // and an unmatched one grows the list.
                    this.m_lsSelectRows.Add(((DataRowView)this.tv_Parm.SelectedNode.Tag).Row);
                }
                else
                {
                    return;
                }
            }

            // Reached only after a merge; the caller reads m_lsSelectRows after this OK result.
            DialogResult = DialogResult.OK;
            Close();

            #endregion
        }

        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            // Cancel leaves m_lsSelectRows as it was only if OK never ran. Once a type 1 OK has
            // run, 程序编码 has already been prepended even if the dialog stayed open.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the component container when one was created, then lets the base form
            // dispose its controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion 方法
    }
}
