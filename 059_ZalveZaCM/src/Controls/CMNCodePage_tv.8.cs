/*
 * A tree editor for a code table. setTreeView copies the rows of MainDataSet's MainDataSetName
 * table into the string-only table DataSetTree and puts one root per entry of nCode.NCodeSet under
 * tvMain. bindTo then hangs each row under the node whose key matches it. When a node is selected,
 * tvMain_Navigate moves BindSource to that row, strips the conInvalidData marker from the edit
 * boxes and sets up the NCodeID editor. The save, cancel and import handlers rebuild the tree and
 * call Function.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using ZalveZa.Helper;
using ZalveZa.PageCommon;
using ZalveZa.UIBase_Perm.Controls;
using ZalveZa.AppConfig;

namespace ZalveZa.CM.Controls
{
    public partial class CMNCodePage_tv : UserControl
    {
        // Fields this class creates here, declared in no piece (lost with the designer piece).
        private DataTable DataSetTree;
        private SetCMNCode _SetCMNCode;
        private void DGV_SelectionChanged(object sender, EventArgs e)
        {
            // The navigator is clicked only while init is false, so selection changes raised
            // during setup are ignored.
            if (!init)
            {
                bindingNavigator.PerformClick();
            }
        }

        private void AddBody_NCode(object sender, BDCMNCodeEventArgs e)
        {

            if (MessageBox.Show("按'是'将导入本厂专用外键。按'否'将导入所有。", "询问", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {

            }
        }


        #region frame


        #endregion

        #region Reload

        public void MainGridReload()
        {
        }

        #endregion

        #region "Private Method"

        private void ParseReturn(Int32 DBResult)
        {
            // Passes the database result code, together with dataProxy's last error and error
            // text, to WinFunction.ParseDBReturn.
            WinFunction.ParseDBReturn(DBResult, dataProxy.LastError, dataProxy.LastErrorText);
        }

      

        private void bindingNav_save(object sender, EventArgs e)
        {
            // The tree is rebuilt from the main table before Function runs, and setTreeView calls
            // Function itself as well.
            setTreeView();
            Function();
        }

        private void bindingNav_cancle(object sender, EventArgs e)
        {
            setTreeView();
            Function();
        }

 

        private void bindingNav_tvImport(object sender, EventArgs e)
        {
            if (WinFunction.ShowConfirmMessage(StyleResource.StyleResource.GetString(StringEnum.AskIsImport)) == DialogResult.Yes)
            {
                 _SetCMNCode = new SetCMNCode();
                 // Runs the import with both arguments null and then reports the result code
                 // through the proxy's error state.
                 Int32 result = _SetCMNCode.setImport(null, null);
                WinFunction.ParseDBReturn(result, dataProxy.LastError, dataProxy.LastErrorText);
                Function();
                setTreeView();
            }

           
        }



        #endregion


        /// <summary>
        /// treeView 构造显示
        /// </summary>
        /// <param name="value"></param>
        /// <param name="dt"></param>
        /// <param name="parent"></param>
        private void bindTo(string value, DataTable dt, TreeNode parent)
        {
            // Every call scans all of dt, sorted by Node then SerialNumber, so siblings are added
            // in that order. Each row whose headField equals value becomes a child of parent. The
            // recursion then passes that row's keyName. For example, under root value "A", a row
            // with headField "A" and keyName "A1" becomes a child, and rows with headField "A1"
            // become its children.
            DataView view = new DataView(dt);
            view.Sort = "Node,SerialNumber";
            int rows = view.Count;
            for (int i = 0; i < rows; i++)
            {
                DataRowView rowView = view[i];
                if (rowView[headField].ToString() == value)
                {
                    TreeNode childNode = new TreeNode(rowView[field].ToString() + "   " + rowView[fieldRemark].ToString());
                    // The Tag holds the DataSetTree row, which tvMain_Navigate uses to find the
                    // binding position.
                    childNode.Tag = rowView.Row;
                    childNode.ImageIndex = 1;
                    childNode.SelectedImageIndex = 2;
                    parent.Nodes.Add(childNode);
                    bindTo(rowView[keyName].ToString(), dt, childNode);
                }
            }
        }
    


        /// <summary>
        /// 构造表头
        /// </summary>
        private void tvDataSetTree()
        {

            // A new table is built on each rebuild, so rows from an earlier build never appear
            // twice.
            DataSetTree = new DataTable();
            for (int i = 0; i < DataSetTreeColumns.Length; i++)
            {
                DataSetTree.Columns.Add(DataSetTreeColumns[i], typeof(string));
            }

            // Refreshes the cached table, row collection and count that setTreeView loops over, so
            // this must run before that loop.
            dataTable = MainDataSet.Tables[MainDataSetName];
            rows = dataTable.Rows;
            count = rows.Count;

        }

        /// <summary>
        /// 重载方法
        /// </summary>
        private void setTreeView()
        {
            // The handler is detached so that clearing the nodes and selecting the first one do
            // not fire navigation partway through the rebuild.
            this.tvMain.AfterSelect -= new System.Windows.Forms.TreeViewEventHandler(this.tvMain_AfterSelect);
            tvDataSetTree();

            tvMain.Visible = false;

            tvMain.Nodes.Clear();

            #region 树


            //构造树
            for (int i = 0; i < count; i++)
            {
                DataRow row = rows[i];
                DataRow row1 = DataSetTree.NewRow();
                foreach (string str in DataSetTreeColumns)
                {
                    // The Node column is filled from the mergerStr column, and every other column
                    // is filled from the source column of the same name.
                    if (str == "Node")
                    {
                        row1[str] = row[mergerStr] as string;
                    }
                    else
                    {
                        row1[str] = row[str] as string;
                    }
                }
                DataSetTree.Rows.Add(row1);

            }

            tvNodes = tvMain.Nodes;


            foreach (ZalveZa.SLDBAction.NCode nc in nCode.NCodeSet)
            {
                // Each code set becomes a root with no Tag, and its NCodeID is the value that
                // first-level rows must carry in headField.
                TreeNode tn = new TreeNode(nc.NCodeName);

                tvNodes.Add(tn);

                tn = tvMain.Nodes[tvMain.Nodes.Count - 1];
                bindTo(nc.NCodeID, DataSetTree, tn);

            }

            #endregion


            // The first node is selected only when at least one code set exists.
            if (tvMain.Nodes.Count > 0)
            {
                tvMain.SelectedNode = tvMain.Nodes[0];
            }
            tvMain.Visible = true;
            this.tvMain.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvMain_AfterSelect);

            this.Function();

        }


        private void tvMain_Navigate(object sender, TreeViewEventArgs e)
        {
            if (e != null)
            {
                
                DataRow row = e.Node.Tag as DataRow;
                  
                    
                    // Root nodes have no DataRow Tag, so selecting one clears the binding and
                    // returns early.
                    if (row == null)
                    {
                        BindSource.DataSource = null;
                        return;
                       
                    }
                    else
                    {
                        if (row.HasErrors)
                        {
                            row.ClearErrors();
                        }

                        e.Node.Tag = row;
                    
                        // Tree rows are copied from dataTable in the same order, so the index matches.
                        BindSource.Position = DataSetTree.Rows.IndexOf(row);
                    
                        
                    }

                TextBox[] binds = new TextBox[] { tbo_NLeft, tbo_NRight, tbo_SerialNumber, tbo_NCodeChildType, tbo_Remark };
                for (int i = 0; i < binds.Length; i++)
                {
                    // Removes the marker that was appended to tbo_Remark on an earlier navigation,
                    // so the marker never builds up.
                    if (binds[i].Text.Contains(conInvalidData))
                    {
                        binds[i].Text = binds[i].Text.Replace(conInvalidData, string.Empty);
                    }
                }

                #region 有效数据

                // This holds only for nodes below the top level of the sending tree.
                if (!((TreeView)sender).Nodes.Contains(e.Node))
                {
                    //在末级增加按钮
                    tbo_NCodeID.MaximumSize = new System.Drawing.Size(110 - 20, 0);
                    btn_NCodeID.Visible = true;
                    tbo_NCodeID.Enabled = false;

                    // The ID box is disabled and filled from __NCodeID__, a dot and tbo_ID's text.
                    tbo_NCodeID.Text = __NCodeID__ + "." + tbo_ID.Text;
                    // Tags the remark with conInvalidData, and the next navigation strips it
                    // again.
                    tbo_Remark.Text += conInvalidData;

                    this.Function(true);
                   
                    tbo_NCodeID.Focus();


                }

                #endregion
            }
        
        
        }

       
    }
}
