/*
 * Shows a dialog where the user picks a target category from a tree and moves the given items into
 * it. The constructor stores the item ID string, sets up the tree icons and fills the tree from
 * view query 30301, filtered by class ID. Each node's Tag holds its source DataRow. The submit
 * handler reads the selected node's row and sends that category ID with the stored ID string to
 * stored procedure 1001908, then closes the page.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using ZalveZa.BaseType;
using ZalveZa.Helper;
using ZalveZa.PageCommon.PageCommonHelper;
using ZalveZa.Styles;
using ZalveZa.UIBase;

namespace ZalveZa.SM.MaterialConfig
{
    public partial class BDTransferMeterial : UIPageBase
    {
        /// <summary>
        /// 要移动的项目的编号
        /// </summary>
        private string _strAryItemNCodeID;

        /// <summary>
        /// FillTreeView is called last, so the image list already exists when the nodes are built.
        /// </summary>
        public BDTransferMeterial(string strAryItemNCodeID, int iNCodeClassID)
        {
            InitializeComponent();

            _strAryItemNCodeID = strAryItemNCodeID;

            this.DialogSizeAuto = true;
            this.tvSeries.HideSelection = false;

            // The order of these images fixes their indices; index 2, the item image, is used for
            // every attached data node.
            tvSeries.ImageList = new ImageList();
            tvSeries.ImageList.ImageSize = Sheet.Images.TVCodeTop.Size;
            tvSeries.ImageList.Images.Add(Sheet.Images.TVCodeWarehouse);
            tvSeries.ImageList.Images.Add(Sheet.Images.TVCodeTop);
            tvSeries.ImageList.Images.Add(Sheet.Images.TVCodeItem);
            tvSeries.ImageList.Images.Add(Sheet.Images.TVCodeChild);

            FillTreeView(iNCodeClassID);
        }

        public override void PreShowPage()
        {
            base.PreShowPage();

            this.OnPageReady(new UIReadyEventArgs());
        }

        private void FillTreeView(int NCodeClassID)
        {
            string FilterStr = "NCodeClassID=" + NCodeClassID;
            DataView dv = ClientExcuteSQL.ExecuteViewQuery(30301, FilterStr);
            dv.Sort = "NCodeIsLeaf asc,fTVParentItemID asc";//必须先加载父节点，否则无法建立父子关系；先加载叶子节点

            //根节点
            TreeNode tvTop = new TreeNode(((NCodeClassID == 2061)
                ? "型材系列"
                : (NCodeClassID == 2068)
                ? "玻璃分类"
                : "配件分类"));
            this.tvSeries.Nodes.Add(tvTop);
            Dictionary<long, TreeNode> dicTVNodes = new Dictionary<long, TreeNode>();
            // Key 0 maps to the root, so rows with a null parent, which become 0 below, attach
            // directly under the root.
            dicTVNodes.Add(0, tvTop);

            foreach (DataRowView drv in dv)
            {
                string strItemName = drv["NCodeName"].ToString().TrimEnd();
                long lNCodeItemID = Convert.ToInt64(drv["NCodeItemID"]);
                long lParentItemID = drv["ParentNCodeItemID"] == DBNull.Value ? 0 : Convert.ToInt64(drv["ParentNCodeItemID"]);

                TreeNode tvNode = new TreeNode(strItemName);
                tvNode.Tag = drv.Row;
                // Dictionary.Add throws on a duplicate NCodeItemID, and on an ID of 0, which
                // collides with the root key.
                dicTVNodes.Add(lNCodeItemID, tvNode);

                // A row whose parent is not yet known stays in the dictionary but is never shown,
                // and so is any later child attached to it.
                if (!dicTVNodes.ContainsKey(lParentItemID))
                {
                    continue;
                }
                tvNode.ImageIndex = 2;
                dicTVNodes[lParentItemID].Nodes.Add(tvNode);

            }

            this.tvSeries.ExpandAll();
        }
        private void btnSubmit_Click(object sender, EventArgs e)
        {
            try
            {
                // The root has no Tag, so selecting it takes the else branch.
                if (tvSeries.SelectedNode != null && tvSeries.SelectedNode.Tag != null)
                {
                    // Trailing commas are removed, so "12,15," becomes "12,15".
                    _strAryItemNCodeID = _strAryItemNCodeID.TrimEnd(new char[] { ',' });

                    DataRow rowSeries = tvSeries.SelectedNode.Tag as DataRow;

                    long idParent = rowSeries["ParentNCodeItemID"] == DBNull.Value ? 0 : Convert.ToInt64(rowSeries["ParentNCodeItemID"]);
                    long idSeries = Convert.ToInt64(rowSeries["NCodeItemID"]);

                    // Only leaf nodes are accepted; selecting a category that has children shows
                    // the prompt and keeps the dialog open.
                    if (idSeries == 0 || tvSeries.SelectedNode.Nodes.Count > 0)
                    {
                        WinFunction.ShowNormalMessage("请选择需要移动到的目标类别！");
                        return;
                    }

                    //新客户端实体
                    DataTable dt = new DataTable();
                    dt.Columns.Add("MeterialSeriesNCodeID", typeof(long));
                    dt.Columns.Add("ItemNCodeIDStr", typeof(string));
                    DataRow dr = dt.NewRow();

                    dr["MeterialSeriesNCodeID"] = idSeries;

                    dr["ItemNCodeIDStr"] = _strAryItemNCodeID;

                    dt.Rows.Add(dr);

                    //传给后台
                    DataView dvResult = null;
                    DataSet dsResult = null;
                    ClientExcuteSQL.ExecuteSP(1001908, dt, ref dvResult, ref dsResult);

                    WinFunction.ShowNormalMessage("操作成功！");

                    this.Close();
                }
                else
                {
                    WinFunction.ShowNormalMessage("请选择需要移动到的目标类别！");
                }
            }
            catch (Exception ex)
            {
                // On any failure the error is handled here and the dialog stays open.
                WinFunction.DealWithError(ex);
            }
        }
    }
}
