/*
 * Runs a material query from a category tree. On load, the tree control is set up for itemType.
 * When a node is selected, that node's ID and the IDs of all its descendants are gathered, and the
 * query runs filtered by them. Both paths send exceptions to WinFunction.DealWithError instead of
 * letting them propagate.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ZalveZa.UIBase_Perm;
using ZalveZa.UIBase_Perm.Controls;

namespace ZalveZa.SM.MaterialConfig
{
    public partial class MMItemCompany_q : UIQueryPerm
    {
        #region Event Handler

        /// <summary>
        /// 树节点选择事件
        /// </summary>
        private void tvList_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                // A node whose Tag is not a DataRow takes the else branch. That branch sets
                // MeterialSeriesNCodeID to 0 and leaves MeterialSeriesNCodeIDs as it was.
                DataRow dr = e.Node.Tag as DataRow;

                // DefaultView is the table's single shared view, so the RowFilter set below stays
                // on it after this handler returns.
                DataView dv = dr != null ? dr.Table.DefaultView : null;
                StringBuilder sb = new StringBuilder();

                string parentItemID = string.Empty;

                if (dr != null) //选择的是有效结点
                {
                    // A null item ID becomes "0", so the first filter then looks for rows whose
                    // parent ID is 0.
                    parentItemID = dr["fTVItemID"] == DBNull.Value ? "0" : dr["fTVItemID"].ToString();
                    dv.RowFilter = "fTVParentItemID = " + parentItemID;
                    sb.Append(parentItemID + ",");

                    StringBuilder sbTemp = new StringBuilder();

                    // Each pass collects one level of descendants and filters the view to their
                    // children; the loop ends when a level has none. Example: node 5 with children
                    // 7 and 8, where 9 sits under 8, gives "5,7,8,9,".
                    while (dv.Count > 0)
                    {
                        foreach (DataRowView drv in dv)
                        {
                            parentItemID = drv["fTVItemID"] == DBNull.Value ? "0" : drv["fTVItemID"].ToString();
                            sb.Append(parentItemID + ",");

                            sbTemp.Append(parentItemID + ",");
                        }
                        // sbTemp holds only the IDs read in this pass, so the next filter reaches
                        // exactly one level deeper.
                        dv.RowFilter = string.Format("fTVParentItemID in ({0})", sbTemp.ToString().TrimEnd(new char[] { ',' }));
                        sbTemp.Clear();
                    }

                    if (string.IsNullOrWhiteSpace(sb.ToString())) //没有子结果，查询条件用“0”
                    {
                        sb.Append("0");
                    }

                    //设置查询参数
                    adapterPresentationQuery.MeterialSeriesNCodeID = dr["fTVItemID"] == DBNull.Value ? 0 : Convert.ToInt64(dr["fTVItemID"]);
                    // Trailing comma removed, so the example above becomes "5,7,8,9".
                    adapterPresentationQuery.MeterialSeriesNCodeIDs = sb.ToString().TrimEnd(new char[] { ',' });

                    //查询并同时更新结果
                    adapterPresentationQuery.PerformQuery();
                }
                else //选择了无效结点
                {
                    //设置查询参数
                    adapterPresentationQuery.MeterialSeriesNCodeID = 0;
                    //查询并同时更新结果
                    adapterPresentationQuery.PerformQuery();
                }
            }
            catch(Exception ex)
            {
                // Errors are reported here, and the previous query results stay as they were.
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        #endregion

        #region Event

        protected override void OnLoad(EventArgs e)
        {
            try
            {
                base.OnLoad(e);

                // The tree is built for itemType before the same value is copied into the query's
                // ItemType.
                neTab_tv(itemType);

                adapterPresentationQuery.ItemType = itemType;
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        private void neTab_tv(int e)
        {
            // Item types 1, 2 and 3 load the profile series, glass series and accessory category
            // trees. Any other value leaves the tree as the designer set it, with no data source.
            switch (e)
            {
                //玻璃系列
                case 2:
                    {
                        nCodePage.TreeType = 4;
                        nCodePage.RootName = "玻璃系列";
                        nCodePage.SelectedItemTitle = "所属玻璃系列：";
                        nCodePage.TVNCodeClassID = 2068;
                        // The data source is filtered to the class ID set just above, and
                        // ReBuldTreeView is called only after every property is set.
                        nCodePage.TreeViewDataSource = nCodePage.GetNCodeTVDataByView(1006601, "NCodeClassID=" + nCodePage.TVNCodeClassID);

                        nCodePage.ReBuldTreeView();
                        break;
                    }
                //型材系列
                case 1:
                    {
                        nCodePage.TreeType = 4;

                        nCodePage.RootName = "型材系列";
                        nCodePage.SelectedItemTitle = "所属型材系列：";
                        nCodePage.TVNCodeClassID = 2061;
                        nCodePage.TreeViewDataSource = nCodePage.GetNCodeTVDataByView(1006601, "NCodeClassID=" + nCodePage.TVNCodeClassID);
                        nCodePage.ReBuldTreeView();
                        break;
                    }
                //配件分类
                case 3:
                    {
                        nCodePage.TreeType = 4;

                        nCodePage.RootName = "配件分类";
                        nCodePage.SelectedItemTitle = "所属配件分类：";
                        nCodePage.TVNCodeClassID = 2067;
                        nCodePage.TreeViewDataSource = nCodePage.GetNCodeTVDataByView(1006601, "NCodeClassID = " + nCodePage.TVNCodeClassID);

                        nCodePage.ReBuldTreeView();
                        break;
                    }
            }
        }

        #endregion

        
    }
}
