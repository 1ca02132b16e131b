/*
 * Adds a checkable material-type tree beside the query result grid. The first time the grid gets a
 * data source, BuildTree4SOLRELIA builds one checked root with three checked children tagged "0",
 * "1" and "2". When a check box changes, the handler keeps the root and children consistent and
 * then re-runs the query. GetTreeValue turns the checked children into a comma-joined tag string.
 * CreateGridColumn hides the Z_Select column and brings the grid to the front.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.UIControl;
using ZalveZa.Helper;
using FastReport;
using ZalveZa.IAdapter;
using ZalveZa.BaseType;
using ZalveZa.PageCommon.Adapter;
 

namespace ZalveZa.CM.Adapter
{
    public partial class CMMaterialList4SOLRELIA_Result : ItemAttribQueryPage_Result
    {
        #region --自定义变量
        /// <summary>
        /// Set after the first data source arrives, so later refreshes keep the user's check state
        /// instead of rebuilding the tree.
        /// </summary>
        bool IsTheeViewBuild = false;
        #endregion

        #region --事件

        private  void BaseItemPropertiesQueryPage_Result_TreeViewAfterCheck(object sender, TreeViewEventArgs e)
        {
            try
            {
                // The handler detaches itself while it changes other nodes. Otherwise each child's
                // Checked change would raise AfterCheck again and start its own query.
                treeview.AfterCheck -= new TreeViewEventHandler(BaseItemPropertiesQueryPage_Result_TreeViewAfterCheck);
             
                bool blnChecked = e.Node.Checked;

                #region -
                // Checking or unchecking the root copies that state to every child.
                if (e.Node.Level == 0)
                {
                    foreach (TreeNode item in e.Node.Nodes)
                    {
                        item.Checked = blnChecked;
                    }
                }
                else if (e.Node.Level == 1 && !e.Node.Checked)
                {
                    // Unchecking a child clears the root. Checking a child never re-checks the
                    // root, even when all three end up checked.
                    treeview.Nodes[0].Checked = false;
                    
                }
              
                #endregion

                // Re-attaching before PerformQuery means one user click causes one query, after
                // all the cascaded changes are done.
                treeview.AfterCheck += new TreeViewEventHandler(BaseItemPropertiesQueryPage_Result_TreeViewAfterCheck);
                //刷新表体数据
                Presentation.PerformQuery();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 数据源改变的时候
        /// </summary>
        /// <param name="dvResult"></param>
        /// <param name="iToPageIndex"></param>
        /// <param name="iPageTotalCount"></param>
        /// <param name="lstAggregateAddColumns"></param>
        protected override void OnGridSetDataSource(System.Data.DataView dvResult, int iToPageIndex, int iPageTotalCount, System.Collections.Generic.List<System.Data.DataColumn> lstAggregateAddColumns)
        {
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
            if (!IsTheeViewBuild)
            {
                BuildTree4SOLRELIA();
                IsTheeViewBuild = true;
            }
        }

        /// <summary>
        /// 树状图内容为物料类型时
        /// </summary>
        public void BuildTree4SOLRELIA()
        {
            TreeNode objMateria = null;
            TreeNode objman = null;
            TreeNode objMan = null;


            // Clearing first means any later call resets the tree to all three children checked.
            treeview.Nodes.Clear();
            objman = new TreeNode("物料类型");
            objman.ImageIndex = 0;
            objman.SelectedImageIndex = 0;
            objman.Checked = true;
            objMateria = new TreeNode("型材");
            objMateria.Tag = "0";
            // Children copy the root's checked state, so every type is selected at first. The Tag
            // strings are what GetTreeValue returns.
            objMateria.Checked = objman.Checked;
            objMateria.ImageIndex = 1;
            objMateria.SelectedImageIndex = 1;
            objman.Nodes.Add(objMateria);

            objMan = new TreeNode("玻璃");
            objMan.Tag = "1";
            objMan.Checked = objman.Checked;
            objMan.ImageIndex = 1;
            objMan.SelectedImageIndex = 1;
            objman.Nodes.Add(objMan);

            // objMan is reused for the third node; it was already added to the root, so
            // reassigning it does not affect the second node.
            objMan=new TreeNode("配件");
            objMan.Tag = "2";
            objMan.Checked = objman.Checked;
            objMan.ImageIndex = 1;
            objMan.SelectedImageIndex = 1;
            objman.Nodes.Add(objMan);


            treeview.Nodes.Add(objman);
            treeview.ExpandAll();

        }

        /// <summary>
        /// 取树状图选择值
        /// </summary>
        internal void GetTreeValue(out string strTreeValue)
        {
              strTreeValue = "";
              // Only the root's children are read, and the code indexes Nodes[0], so the tree must
              // already be built. For example, with the first and third children checked the
              // result is "0,2"; with none checked it is "".
              foreach (TreeNode item in treeview.Nodes[0].Nodes)
              {
                  if (item.Checked)
                  {
                      // A comma is added only between two non-empty parts, so the string never
                      // starts with a separator.
                      if (strTreeValue != "" && item.Tag.ToString() != "") strTreeValue = strTreeValue + ",";
                      strTreeValue = strTreeValue + item.Tag.ToString();
                  }
              }
        }

        public override void CreateGridColumn(IAdapterResultCreateColumnArgs args)
        {
            try
            {
                // Columns come from the base call first, which is why Z_Select can then be looked
                // up and hidden when present.
                base.CreateGridColumn(args);

                //是否选择
                if (grdMain.Columns.Contains("Z_Select"))
                {
                   ((TSDataGridViewTextBoxColumn)grdMain.Columns["Z_Select"]).Visible = false;
                }
                grdMain.BringToFront();//将dataGridView显示在最前面
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion
    }
}
