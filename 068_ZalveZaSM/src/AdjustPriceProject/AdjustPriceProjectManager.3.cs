/*
 * Builds the page's two tree views and its query panel from stored-procedure results.
 * LoadProductTree fills aoyp with three root branches (doors by item category, windows by factory
 * series, new windows by door-structure series) and hangs product rows under them, each product
 * node carrying its source DataRow in Tag. LoadProjectTree fills aoxq with one root holding every
 * project. InitQueryPanel creates the query object and wires QueryPanel_OpenResult, which builds
 * the result object over aoxv. Both tree loaders rebuild their ImageList with the same call
 * sequence, so the image indices set on nodes refer to positions in that freshly built list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using ZalveZa.BaseType;
using ZalveZa.Presentation;
using ZalveZa.SM.Adapter;
using ZalveZa.SM.Presentation;
using ZalveZa.UIBase;

namespace ZalveZa.SM.AdjustPriceProject
{
    public partial class AdjustPriceProjectManager : UIPageBase
    {
        /// <summary>
        /// Each branch is assembled through a dictionary from ID to TreeNode. A row is attached
        /// only when its parent key is already in the dictionary, so the sort order passed to apeo
        /// decides whether child rows are reached after their parents. For example, with root key
        /// 0, a row (id 5, parent 0) goes under the root, and then a row (id 9, parent 5) goes
        /// under it; a row read before its parent is skipped.
        /// </summary>
        private void LoadProductTree()
        {
            aoyp.ImageList = new ImageList();
            apeg(aoyp.ImageList, apef(apee(aped())));
            aoyp.ImageList.Images.Add(apei(aped()));
            aoyp.ImageList.Images.Add(apek(aped()));
            aoyp.ImageList.Images.Add(apel(aped()));
            aoyp.ImageList.Images.Add(apem(aped()));
            aoyp.Nodes.Clear();

            var itemQuery = apdb(ProcedureDefine.ProcBLSteelServices_GetItemDataset, "");
            apeo(itemQuery, "fTVParentItemID,fTVItemText asc");
            var dtItemData = (DataTable)apcp(itemQuery);
            var m_dicInstructionList = new Dictionary<long, TreeNode>();
            // 添加"门"节点
            var rootNode = new TreeNode();
            rootNode.Text = "门产品列表";
            rootNode.Checked = true;
            rootNode.ImageIndex = 0;
            rootNode.SelectedImageIndex = 0;
            // Key 0 stands for the door root, so category rows whose parent ID is 0 attach
            // directly under it.
            m_dicInstructionList.Add(0, rootNode);
            for (var i = 0; i < dtItemData.Rows.Count; i++)
            {
                // Null IDs become -1. Because Dictionary.Add throws on a repeated key, category
                // IDs must be unique and none may be -1, or the later Add of the "无类别" node fails.
                var id = dtItemData.Rows[i]["fTVItemID"] != DBNull.Value
                    ? Convert.ToInt64(dtItemData.Rows[i]["fTVItemID"])
                    : -1;
                var name = dtItemData.Rows[i]["fTVItemName"] != DBNull.Value
                    ? dtItemData.Rows[i]["fTVItemName"].ToString()
                    : "";
                var parentID = dtItemData.Rows[i]["fTVParentItemID"] != DBNull.Value
                    ? Convert.ToInt64(dtItemData.Rows[i]["fTVParentItemID"])
                    : -1;
                // Rows whose parent is unknown are dropped silently, together with any descendants
                // that would have hung off them.
                if (!m_dicInstructionList.ContainsKey(parentID)) continue;
                var node = new TreeNode();
                node.Text = name;
                node.Name = id.ToString();
                // 处理 node 的图片
                node.ImageIndex = 2;
                node.SelectedImageIndex = 2;
                m_dicInstructionList[parentID].Nodes.Add(node);
                m_dicInstructionList.Add(id, node);
            }

            // Catch-all category under the door root with key -1. Products whose
            // ItemPropertyNCodeID01 is null map to -1 and land here, provided both series IDs are
            // also null.
            var noCategoryNode = new TreeNode();
            noCategoryNode.Text = "无类别";
            noCategoryNode.Name = "-1";
            noCategoryNode.ImageIndex = 2;
            noCategoryNode.SelectedImageIndex = 2;
            m_dicInstructionList[0].Nodes.Add(noCategoryNode);
            m_dicInstructionList.Add(-1, noCategoryNode);

            var seriesQuery = apdb(ProcedureDefine.PubNewInformationServices_GetFactorySeriesDataTable, "");
            // Series rows are ordered by parent first, so top-level series (parent 0) are
            // registered before series that refer to them.
            apeo(seriesQuery, "ParentFactorySeriesID asc,FactorySeriesIsLeaf asc,FactorySeriesID asc");
            var dtFactorySeriesDataList = (DataTable)apcp(seriesQuery);
            var m_disListSeriesDic = new Dictionary<long, TreeNode>();
            // 添加"窗"节点
            var windowRootNode = new TreeNode();
            windowRootNode.Text = "窗产品列表";
            windowRootNode.Checked = true;
            windowRootNode.ImageIndex = 0;
            windowRootNode.SelectedImageIndex = 0;
            m_disListSeriesDic.Add(0, windowRootNode);
            for (int i = 0; i < dtFactorySeriesDataList.Rows.Count; i++)
            {
                // Unlike the door loop, null IDs default to 0 here, so a series with a null parent
                // attaches to the window root.
                long factorySeriesId = dtFactorySeriesDataList.Rows[i]["FactorySeriesID"] != DBNull.Value
                    ? Convert.ToInt64(dtFactorySeriesDataList.Rows[i]["FactorySeriesID"])
                    : 0;
                var factorySeriesName = dtFactorySeriesDataList.Rows[i]["FactorySeriesName"] != DBNull.Value
                    ? dtFactorySeriesDataList.Rows[i]["FactorySeriesName"].ToString()
                    : "";
                long parentFactorySeriesId = dtFactorySeriesDataList.Rows[i]["ParentFactorySeriesID"] !=
                                             DBNull.Value
                    ? Convert.ToInt64(dtFactorySeriesDataList.Rows[i]["ParentFactorySeriesID"])
                    : 0;
                if (!m_disListSeriesDic.ContainsKey(parentFactorySeriesId)) continue;
                TreeNode childNode = new TreeNode();
                childNode.Text = factorySeriesName;
                childNode.Name = factorySeriesId.ToString();
                childNode.ImageIndex = 2;
                childNode.SelectedImageIndex = 2;
                m_disListSeriesDic[parentFactorySeriesId].Nodes.Add(childNode);
                m_disListSeriesDic.Add(factorySeriesId, childNode);
            }

            // Only items whose ItemType is 0, 21, 30 or 40 are loaded. Each row is placed either
            // under a door category or under a window series, never both.
            var dtData = (DataTable)apcp(apdb(ProcedureDefine.ProcOptimizeApplication_GetItemView,
                "ItemType in(0,21,30,40)"));
            for (var j = 0; j < dtData.Rows.Count; j++)
            {
                var bomDoorHeaderId = dtData.Rows[j]["BOMDoorHeaderID"] != DBNull.Value
                    ? Convert.ToInt64(dtData.Rows[j]["BOMDoorHeaderID"])
                    : -1;
                var itemNCodeName = dtData.Rows[j]["ItemNCodeName"] != DBNull.Value
                    ? dtData.Rows[j]["ItemNCodeName"].ToString()
                    : "";
                var itemNCodeId = dtData.Rows[j]["ItemPropertyNCodeID01"] != DBNull.Value
                    ? Convert.ToInt64(dtData.Rows[j]["ItemPropertyNCodeID01"])
                    : -1;
                var factorySeriesId = dtData.Rows[j]["FactorySeriesID"] != DBNull.Value
                    ? Convert.ToInt64(dtData.Rows[j]["FactorySeriesID"])
                    : -1;
                var wpFactorySeriesId = dtData.Rows[j]["WPFactorySeriesID"] != DBNull.Value
                    ? Convert.ToInt64(dtData.Rows[j]["WPFactorySeriesID"])
                    : -1;
                // The door branch is chosen only when the category key is known and both series
                // IDs are null. For example, NCodeID 7 with FactorySeriesID null and
                // WPFactorySeriesID null goes under category 7. NCodeID 7 with FactorySeriesID 12
                // falls through to series 12.
                if (m_dicInstructionList.ContainsKey(itemNCodeId) && factorySeriesId == -1 &&
                    wpFactorySeriesId == -1)
                {
                    var itemNode = new TreeNode();
                    itemNode.Text = itemNCodeName;
                    itemNode.Name = bomDoorHeaderId.ToString();
                    // The DataRow is kept in Tag so later handlers can read the product's fields
                    // from the node.
                    itemNode.Tag = dtData.Rows[j];
                    itemNode.ImageIndex = 3;
                    itemNode.SelectedImageIndex = 3;
                    m_dicInstructionList[itemNCodeId].Nodes.Add(itemNode);
                    apev();
                    continue;
                }

                // Placement uses FactorySeriesID alone. WPFactorySeriesID only affects the door
                // test above, so a row with FactorySeriesID null and a non-null WPFactorySeriesID
                // finds no series and is skipped.
                if (!m_disListSeriesDic.ContainsKey(factorySeriesId)) continue;
                // The product is added as a child of the matched series node, so every product of
                // a series is kept and the series label stays.
                var seriesNode = m_disListSeriesDic[factorySeriesId];
                var productNode = new TreeNode();
                productNode.Text = itemNCodeName;
                productNode.Name = bomDoorHeaderId.ToString();
                productNode.Tag = dtData.Rows[j];
                productNode.ImageIndex = 3;
                productNode.SelectedImageIndex = 3;
                seriesNode.Nodes.Add(productNode);
                apev();
            }

            // Roots are added to the view only after their subtrees are complete, in the order
            // door, window, new window.
            aoyp.Nodes.Add(rootNode);
            aoyp.Nodes.Add(windowRootNode);

            var m_dicDoorStructureList = new Dictionary<long, TreeNode>();
            // 添加"新窗"节点
            var md_RootNode = new TreeNode();
            md_RootNode.Text = "新窗产品列表";
            md_RootNode.Checked = true;
            md_RootNode.ImageIndex = 0;
            // Key 0 is the new-window root. Door-structure series are placed flat beneath it with
            // no parent lookup.
            m_dicDoorStructureList.Add(0, md_RootNode);
            // A series row with a null ID maps to 0 and collides with the root key, which makes
            // Add throw.
            var md_dtSeries = (DataTable)apcp(apaj());
            for (var j = 0; j < md_dtSeries.Rows.Count; j++)
            {
                var doorStructSeriesId = md_dtSeries.Rows[j]["DoorStructSeriesID"] != DBNull.Value
                    ? Convert.ToInt64(md_dtSeries.Rows[j]["DoorStructSeriesID"])
                    : 0;
                var doorStructSeriesName = md_dtSeries.Rows[j]["DoorStructSeriesName"] != DBNull.Value
                    ? md_dtSeries.Rows[j]["DoorStructSeriesName"].ToString()
                    : "";
                var seriesNode = new TreeNode();
                seriesNode.Text = doorStructSeriesName;
                seriesNode.Name = doorStructSeriesId.ToString();
                seriesNode.ImageIndex = 2;
                seriesNode.SelectedImageIndex = 2;
                m_dicDoorStructureList[0].Nodes.Add(seriesNode);
                m_dicDoorStructureList.Add(doorStructSeriesId, seriesNode);
            }

            // Products are grouped by DoorStructSeriesID, and their label is the factory series
            // name rather than the item name.
            var md_dtData = (DataTable)apcp(apai());
            for (var j = 0; j < md_dtData.Rows.Count; j++)
            {
                var bomDoorHeaderId = md_dtData.Rows[j]["BOMDoorHeaderID"] != DBNull.Value
                    ? Convert.ToInt64(md_dtData.Rows[j]["BOMDoorHeaderID"])
                    : -1;
                var factorySeriesName = md_dtData.Rows[j]["FactorySeriesName"] != DBNull.Value
                    ? md_dtData.Rows[j]["FactorySeriesName"].ToString()
                    : "";
                var doorStructSeriesId = md_dtData.Rows[j]["DoorStructSeriesID"] != DBNull.Value
                    ? Convert.ToInt64(md_dtData.Rows[j]["DoorStructSeriesID"])
                    : -1;
                // Product rows with a null or unknown series ID are skipped.
                if (!m_dicDoorStructureList.ContainsKey(doorStructSeriesId)) continue;
                var childNode = new TreeNode();
                childNode.Text = factorySeriesName;
                childNode.Name = bomDoorHeaderId.ToString();
                childNode.Tag = md_dtData.Rows[j];
                childNode.ImageIndex = 3;
                childNode.SelectedImageIndex = 3;
                m_dicDoorStructureList[doorStructSeriesId].Nodes.Add(childNode);
            }

            aoyp.Nodes.Add(md_RootNode);
            apew(aoyp);
            // Nodes[0] is the door root, because it was added first.
            apex(aoyp.Nodes[0]);
        }

        /// <summary>
        /// Fills aoxq with a single root named "0" labelled "方案", with one child per project. Each
        /// child is keyed by ProjectID and uses image 1, switching to image 2 when selected.
        /// </summary>
        private void LoadProjectTree()
        {
            // The project list is fetched before the tree is cleared, so a failing query leaves
            // the old tree in place.
            var projects = (DataTable)apcp(apdb(ProcedureDefine.AdjustPriceProjectServices_GetProjectList, ""));
            aoxq.Nodes.Clear();
            aoxq.ImageList = new ImageList();
            apeg(aoxq.ImageList, apef(apee(aped())));
            aoxq.ImageList.Images.Add(apei(aped()));
            aoxq.ImageList.Images.Add(apek(aped()));
            aoxq.ImageList.Images.Add(apel(aped()));
            aoxq.ImageList.Images.Add(apem(aped()));
            aoxq.Nodes.Add("0", "方案", 0, 0);
            for (int i = 0; i < projects.Rows.Count; i++)
            {
                // A DBNull value turns into an empty string through ToString, so a project with a
                // null ID or name is still listed.
                string id = projects.Rows[i]["ProjectID"].ToString();
                string name = projects.Rows[i]["ProjectName"].ToString();
                aoxq.Nodes[0].Nodes.Add(id, name, 1, 2);
                apev();
            }

            apew(aoxq);
        }
        
        /// <summary>
        /// Creates the query object against this page's controls, registers QueryPanel_OpenResult
        /// on it, optionally places it into aoxv, and then calls apfd. The handler is registered
        /// before apfd runs.
        /// </summary>
        private void InitQueryPanel()
        {
            var m_dicParameter = new StringDict();
            // The query object reads this business-object ID from the parameter dictionary.
            m_dicParameter.Add("_BizObjID", "11059");

            aoxd = new MMAdjustPriceBillParm_Query(m_dicParameter, this.Controls);
            apfa(aoxd, new UIOpenResultEventHandler(QueryPanel_OpenResult));
            //如果查询界面添加到面板容器中，需要执行这个方法
            if (apfb())
            {
                apfc(aoxd, new Control[] { aoxv });
            }
            apfd(aoxd);
        }

        /// <summary>
        /// Runs when the query panel raises its open-result event. A new result object over aoxv
        /// replaces aoxg each time.
        /// </summary>
        private void QueryPanel_OpenResult(object sender, UIOpenResultEventArgs e)
        {
            try
            {
                aoxg = new MMAdjustPriceBillParm_Result(aoxv);
                apfe(e, aoxg);
            }
            catch (Exception ex)
            {
                // Exceptions are handed to apbc rather than escaping the event handler.
                apbc(ex);
            }
        }
    }
}
