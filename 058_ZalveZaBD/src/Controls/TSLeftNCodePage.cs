/*
 * A user control that shows a coded list as a two-level tree, with a title node on top and one
 * child node for each data row whose parent key is null or 0. The caller sets TSViewID and the
 * key, parent-key, text-column and title properties, then calls BuildTreeView. BuildTreeView
 * fetches the rows from a view query and stores each row in its node's Tag. Selecting a node reads
 * the key from that Tag and raises TSTreeViewAfterSelect. The toolbar's add, edit and delete
 * buttons open an edit dialog or run a delete procedure, and then rebuild the tree.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using ZalveZa.Helper;
using ZalveZa.PageCommon.PageCommonHelper;
using ZalveZa.BaseType;

namespace ZalveZa.BD.Controls
{
    public class TSLeftNCodePage : UserControl
    {

        /// <summary>
        /// Replaced by a fresh query result on every BuildTreeView call.
        /// </summary>
        private DataView _TreeViewDataSource;
        private string _TreeKeyName;
        private string _TreeParentKeyName;
        private string _TopNCodeTitle;
        private string _NodeText_ColumnName;
       
        /// <summary>
        /// View id for GetTreeViewDataSource; it must be above 0, otherwise no source is returned
        /// and BuildTreeView cannot call ToTable on it.
        /// </summary>
        private int m_viewId;
        private string _NCodeClassID;

        public delegate void TSTreeViewEventHandler(object sender,TSTreeViewEventArgs e);
        //定义对应的事件
        public event TSTreeViewEventHandler TSTreeViewAfterSelect;
        //定义激发事件的函数
        //激发事件的函数，负责通知被激发的消息给客户端的方法
        protected virtual void OnTSTreeViewAfterSelect(TSTreeViewEventArgs e)
        {     
            // With no subscribers the event is null, so invoking it directly would throw.
            if (TSTreeViewAfterSelect != null)
            {
                TSTreeViewAfterSelect(this, e); // 激发该事件
            }
        }

        //编码删除后激发事件
        public event System.EventHandler TSTreeViewAfterDelete;
        //定义激发事件的函数
        //激发事件的函数，负责通知被激发的消息给客户端的方法
        protected virtual void OnTSTreeViewAfterDelete(EventArgs e)
        {
            if (TSTreeViewAfterDelete != null)
            {
                TSTreeViewAfterDelete(this, e);
            }
        }

        //设计时的构造函数    
        public TSLeftNCodePage()
        {                 
                InitializeComponent();        
            // Keeps the selected node highlighted after the tree loses focus, so the user can
            // still see what edit or delete will act on.
            this.tvNCode.HideSelection = false;

        }
             
        //页面加载时事件触发函数：增加TREE VIEW控件的AFTERSELECT响应方法
        protected override void OnLoad(EventArgs e)
        {
            // The selection handler is attached only in OnLoad, so selections made before the
            // control loads raise no TSTreeViewAfterSelect.
            base.OnLoad(e);

            //增加响应方法到TREEVIEW控件的AfterSelect事件上   
            tvNCode.AfterSelect += new TreeViewEventHandler(tvNCode_AfterSelect);
        }

        [System.ComponentModel.Description("事务ID")]
        public int TSViewID
        {
            get { return m_viewId; }
            set { m_viewId = value; }
        }

       [System.ComponentModel.Description("TREEVIEW的数据源")]
        public System.Data.DataView TSDVTreeViewDataSource
        {
            get { return _TreeViewDataSource; }
            set { _TreeViewDataSource = value; }
        }

        [System.ComponentModel.Description("主键名")]
        public string TSTreeKeyName
        {
            get { return _TreeKeyName; }
            set { _TreeKeyName = value; }
        }

        [System.ComponentModel.Description("父键名")]
        public string TSTreeParentKeyName
        {
            get { return _TreeParentKeyName; }
            set { _TreeParentKeyName = value; }
        }

        [System.ComponentModel.Description("TREEVIEW的标题")]
        public string TSTopNCodeTitle
        {
            get { return _TopNCodeTitle; }
            set { _TopNCodeTitle = value; }
        }

        [System.ComponentModel.Description("树的节点名称列名")]
        public string TSNodeText_ColumnName
        {
            get { return _NodeText_ColumnName; }
            set { _NodeText_ColumnName = value; }
        }

        [System.ComponentModel.Description("TREEVIEW控件的当前选中节点")]
        public TreeNode TSSelectNode
        {
            // Null when no node is selected; the title node has a null Tag.
            get { return tvNCode.SelectedNode; }
        }
        /// <summary>
        /// 新增编码对应编码类别字段赋值
        /// </summary>
        [System.ComponentModel.Description("编码类别")]
        public string TSNCodeClassID
        {
            get { return _NCodeClassID; }
            set { _NCodeClassID = value; }
        }


      //TREEVIEW的AFTERSELECT事件响应方法。实现从外部用页面获得被选中节点值的功能
        private void tvNCode_AfterSelect(object sender,TreeViewEventArgs e)
        {
            string sKeyValue = null;
            try
            {
                TSTreeViewEventArgs objEvent = new TSTreeViewEventArgs(e.Node);

                // The title node has no Tag, so selecting it reports an empty key value.
                if (objEvent.Node.Tag != null)
                {
                    DataRow drSelectNodeTag = objEvent.Node.Tag as DataRow;
                    if (drSelectNodeTag.Table.Columns.Contains(TSTreeKeyName))
                    {
                        // The key is passed as text: a key of 5 becomes "5", and DBNull becomes
                        // "".
                        sKeyValue = drSelectNodeTag[TSTreeKeyName].ToString();
                    }
                    else
                    {
                        sKeyValue = "";
                    }
                    objEvent.SelectionKeyValue = sKeyValue;
                }
                else
                {
                    objEvent.SelectionKeyValue = "";
                }
                // Subscribers get the raw row too, which is null for the title node.
                objEvent.SelectNodeTag = e.Node.Tag;
                OnTSTreeViewAfterSelect(objEvent);
            }
            catch (Exception exp)
            {
                WinFunction.DealWithError(exp);
            }
        }


        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // An id of 0 opens the dialog for a new entry; the tree is rebuilt after the call
                // returns so the new row appears.
                RequestPage.ShowDialogPage(new TSLeftNCodeEditPage(0L, this.m_viewId, TSTreeKeyName, TSNodeText_ColumnName, TSNCodeClassID));
                BuildTreeView();
            }
            catch (Exception exp)
            {
                WinFunction.DealWithError(exp);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            Int64 lngSelectedItemID;
            
            try
            {

                System.Windows.Forms.TreeNode snSelectedNode = tvNCode.SelectedNode;
                DataRow drSelected = null;

                // The three guards reject no selection, the title node and any Tag that is not a
                // DataRow, each with the same message.
                if (snSelectedNode == null)
                {
                    WinFunction.ShowNormalMessage("请选择正确的" + TSTopNCodeTitle + "！");
                    return;
                }

                if (snSelectedNode.Tag == null)
                {
                    WinFunction.ShowNormalMessage("请选择正确的" + TSTopNCodeTitle + "！");
                    return;
                }

                drSelected = snSelectedNode.Tag as DataRow;

                if (drSelected == null)
                {
                    WinFunction.ShowNormalMessage("请选择正确的" + TSTopNCodeTitle + "！");
                    return;
                }

                // Convert.ToInt64 throws on DBNull or on text that is not a number; the catch
                // below reports the error.
                lngSelectedItemID = Convert.ToInt64(drSelected[TSTreeKeyName]);

                System.Windows.Forms.DialogResult dltemp = WinFunction.ShowConfirmMessage("是否确认删除该" + TSTopNCodeTitle + "！");
                // Any answer other than Yes cancels, and nothing is deleted.
                if (dltemp != System.Windows.Forms.DialogResult.Yes) return;

                // Delete, rebuild, then notify, so listeners of TSTreeViewAfterDelete see the tree
                // without the removed entry.
                DeleteNCode(lngSelectedItemID);
                WinFunction.ShowNormalMessage("删除成功！");
                BuildTreeView();

                OnTSTreeViewAfterDelete(e);
            }
            catch (Exception exp)
            {
                WinFunction.DealWithError(exp);
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            DataRow drSelected = null;
            Int64 lngSelectedItemID;

            try
            {

                System.Windows.Forms.TreeNode snSelectedNode = tvNCode.SelectedNode;

                if (snSelectedNode == null)
                {
                    WinFunction.ShowNormalMessage("请选择正确的" + TSTopNCodeTitle + "！");
                    return;
                }

                // A null Tag also yields null here, so one check covers both the title node and a
                // Tag that is not a row.
                drSelected = snSelectedNode.Tag as DataRow;

                if (drSelected == null)
                {
                    WinFunction.ShowNormalMessage("请选择正确的" + TSTopNCodeTitle + "！");
                    return;
                }

                 lngSelectedItemID = Convert.ToInt64(drSelected[TSTreeKeyName]);
 
                
                // Same dialog as add, but given the existing id; the rebuild afterwards picks up
                // any change.
                RequestPage.ShowDialogPage(new TSLeftNCodeEditPage(lngSelectedItemID, this.m_viewId, TSTreeKeyName, TSNodeText_ColumnName, TSNCodeClassID));

                BuildTreeView();
               

            }
            catch (Exception exp)
            {
                WinFunction.DealWithError(exp);
            }
        }

        /// <summary>
        /// 建立TREEVIEW控件的方法
        /// </summary>		
        public void BuildTreeView()
        {
            System.Windows.Forms.TreeNode tnParentNode;
            DataView dv = null;
            DataRowView drv = null;

            // Fetches fresh data every time, so edits made in the dialogs show up.
            TSDVTreeViewDataSource = GetTreeViewDataSource();

            // ToTable copies the rows into a new table, so the RowFilter below changes only this
            // copy and not the stored source view.
            dv = TSDVTreeViewDataSource.ToTable().DefaultView;

            tvNCode.Nodes.Clear();
            tvNCode.BeginUpdate();

            // These column checks only show a message and do not stop the build.
            if (!dv.Table.Columns.Contains(TSTreeParentKeyName))
            {
                WinFunction.ShowNormalMessage("创建树发生错误！父节点号不存在！");
            }

            if (!dv.Table.Columns.Contains(TSTreeKeyName))
            {
                WinFunction.ShowNormalMessage("创建树发生错误！子节点号不存在！");
            }

            if (!dv.Table.Columns.Contains(TSNodeText_ColumnName))
            {
                WinFunction.ShowNormalMessage("创建树发生错误！节点名不存在！");
            }

            //找出父亲节点（也就是找出所有父节点编码为0的（isNull(sPareclass,0)=0））
            dv.RowFilter = "isnull(" + TSTreeParentKeyName + ",0)=0";

            // The title node gets no Tag, which is how the select, edit and delete handlers
            // recognise it.
            System.Windows.Forms.TreeNode tnTopNode = new System.Windows.Forms.TreeNode(TSTopNCodeTitle);
            tnTopNode.ImageIndex = 0;
            tnTopNode.SelectedImageIndex = 0;

            tvNCode.Nodes.Add(tnTopNode);
            //段
            for (int i = 0; i < dv.Count; i++)
            {
                drv = (DataRowView)dv[i];

                // TrimEnd(null) removes trailing whitespace, such as padding from fixed-width text
                // columns.
                string sNodeText = drv[TSNodeText_ColumnName].ToString().TrimEnd(null);
                long groupNo = Convert.ToInt64(drv[TSTreeKeyName]);

                if (drv[TSTreeParentKeyName] !=System.DBNull.Value)
                {
                    
                   Int64 lngUpItemID = Convert.ToInt64(drv[TSTreeParentKeyName]);
                   
                }

                tnParentNode = new System.Windows.Forms.TreeNode(sNodeText);

                //给TREEVIEW控件中的节点做Tag
                tnParentNode.Tag = drv.Row;
                // Image 1 marks data nodes and image 0 marks the title node.
                tnParentNode.ImageIndex = 1;
                tnParentNode.SelectedImageIndex = 1;

                tnTopNode.Nodes.Add(tnParentNode);
            }

            tvNCode.EndUpdate();

            // Expanded after EndUpdate so the first-level entries are visible at once.
            tnTopNode.Expand();
        }
     
        private void DeleteNCode(long lngNCodeID)
        {
            DataTable dt;

            // The procedure takes its input as a one-row table with an NCodeItemID column.
            dt = new DataTable("IN");
            dt.Columns.Add("NCodeItemID", typeof(Int64));
            DataRow dr = dt.NewRow();

            dr["NCodeItemID"] = lngNCodeID;
            dt.Rows.Add(dr);
            // AcceptChanges leaves the row in the Unchanged state before it is sent.
            dt.AcceptChanges();

            DataView dvReturn = null;
            System.Data.DataSet ds = null;

            // The returned view and data set are not read; a failure surfaces as an exception to
            // the caller's catch.
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001702, dt, ref dvReturn, ref ds);
            

            return;
        }

        /// <summary>
        /// 从数据库中获取树节点数据源
        /// </summary>
        /// <returns>DataView，如果没有事务ID返回NULL</returns>
        private DataView GetTreeViewDataSource()
        {
            //返回DataView
            if (TSViewID > 0)
            {
                // Runs the query for the current view id with an empty second argument, and casts
                // the result to a DataView.
                return (DataView)ClientExcuteSQL.ExecuteViewQuery(TSViewID, "");
            }

            // A view id of 0 or below gives null here.
            return null;
        }

        private void btnSetProduceCalendar_Click(object sender, EventArgs e)
        {
            try
            {
                // Only opens the calendar dialog; the tree is not rebuilt afterwards.
                RequestPage.ShowDialogPage(new frmSetProduceCalendar());
            }
            catch (Exception exp) 
            { 
                WinFunction.DealWithError(exp);
            }
        }

        #region 资源
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;

        private ZalveZa.Controls.ERPToolStrip tsCommand;
        /// <summary>
        /// Protected, so derived pages can reach the tree directly.
        /// </summary>
        protected System.Windows.Forms.TreeView tvNCode;
        private ZalveZa.Controls.ERPToolButtonPerm btnAdd;
        private ZalveZa.Controls.ERPToolButtonPerm btnDelete;
        private ZalveZa.Controls.ERPToolButtonPerm btnEdit;
        private ZalveZa.Controls.ERPToolButtonPerm btnSetProduceCalendar;


        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer components, then the base control and its children.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows 窗体设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TSLeftNCodePage));
            this.tsCommand = new ZalveZa.Controls.ERPToolStrip();
            this.btnAdd = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnDelete = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnEdit = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnSetProduceCalendar = new ZalveZa.Controls.ERPToolButtonPerm();
            this.tvNCode = new System.Windows.Forms.TreeView();
            this.tsCommand.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsCommand
            // 
            this.tsCommand.AutoSize = false;
            this.tsCommand.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnAdd,
            this.btnEdit,
            this.btnDelete,
            this.btnSetProduceCalendar});
            this.tsCommand.Location = new System.Drawing.Point(0, 0);
            this.tsCommand.Name = "tsCommand";
            this.tsCommand.Size = new System.Drawing.Size(244, 40);
            this.tsCommand.TabIndex = 4;
            this.tsCommand.Text = "toolStrip1";
            // 
            // btnAdd
            // 
            this.btnAdd.ButtonOperationCode = null;
            this.btnAdd.Image = ((System.Drawing.Image)(resources.GetObject("btnAdd.Image")));
            this.btnAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(33, 37);
            this.btnAdd.Text = "";
            this.btnAdd.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.ButtonOperationCode = null;
            this.btnDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnDelete.Image")));
            this.btnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(33, 37);
            this.btnDelete.Text = "";
            this.btnDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.ButtonOperationCode = null;
            this.btnEdit.Image = ((System.Drawing.Image)(resources.GetObject("btnEdit.Image")));
            this.btnEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(33, 37);
            this.btnEdit.Text = "";
            this.btnEdit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnSetProduceCalendar
            // 
            this.btnSetProduceCalendar.ButtonOperationCode = null;
            this.btnSetProduceCalendar.Image = ((System.Drawing.Image)(resources.GetObject("btnEdit.Image")));
            this.btnSetProduceCalendar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSetProduceCalendar.Name = "btnSetProduceCalendar";
            this.btnSetProduceCalendar.Size = new System.Drawing.Size(33, 37);
            this.btnSetProduceCalendar.Text = "";
            this.btnSetProduceCalendar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSetProduceCalendar.Click += new System.EventHandler(this.btnSetProduceCalendar_Click);
            // 
            // tvNCode
            // 
            this.tvNCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tvNCode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvNCode.Location = new System.Drawing.Point(0, 40);
            this.tvNCode.Name = "tvNCode";
            this.tvNCode.Size = new System.Drawing.Size(244, 347);
            this.tvNCode.TabIndex = 3;
            // 
            // TSLeftNCodePage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tvNCode);
            this.Controls.Add(this.tsCommand);
            this.Name = "TSLeftNCodePage";
            this.Size = new System.Drawing.Size(244, 387);
            this.tsCommand.ResumeLayout(false);
            this.tsCommand.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

    }


}
