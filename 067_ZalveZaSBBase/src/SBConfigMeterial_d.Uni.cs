/*
 * Builds the material-code tree in tvMeterial from server data. BindingTreeUI_Now loads non-leaf
 * codes, links each row under its parent through mdictNodes, pre-checks the types found in
 * _dicMaterialEnable, and expands the branches that hold checked items. BindingTreeUI_PartCircle
 * instead builds a flat two-level tree from a supplied view, renaming its columns so that its rows
 * carry the NCodeItemID key that CollectCheckedItemIDs reads.
 */
namespace ZalveZa.SBBase
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Windows.Forms;
    using CYSAREX.Data.Contants;
    using ZalveZa.BaseType;
    using ZalveZa.Helper;
    using ZalveZa.UIBase;
    using ZalveZa.AppShop;
    using ZalveZa.Controls;
    using ZalveZa.Styles;

    /// <summary>
    /// 类名：SBConfigMeterial_d
    /// </summary>
    public partial class SBConfigMeterial_d : UIQuery
    {
        private void BindingTreeUI_Now()
        {
            tvMeterial.Nodes.Clear();
            tvMeterial.BeginUpdate();

            // Sorting by NCode and then NCodeItemID is what lets parents be registered before
            // their children. _dicMaterialEnable must already be filled, because every row is
            // looked up in it below.
            DataView dvMeterialNycle = GetDataInDataView(30800, "NCodeIsLeaf = 0").Table.DefaultView;
            dvMeterialNycle.Sort = "NCode,NCodeItemID";
            TreeNode tn = new TreeNode("所有物料");
            tn.ImageIndex = 0;
            tn.SelectedImageIndex = 0;
            tvMeterial.Nodes.Add(tn);
            mdictNodes.Clear();
            // The root is registered under key 3, so rows whose fTVParentItemID is 3 attach
            // directly to it.
            mdictNodes.Add(3, tn);

            int iMterialNycleCount = dvMeterialNycle.Count;
            for (int i = 0; i < iMterialNycleCount; i++)
            {
                DataRowView dr = dvMeterialNycle[i];
                long parentItemID = Convert.ToInt64(dr["fTVParentItemID"]);
                // A row whose parent has not yet been added is dropped, and so is every later row
                // beneath it.
                if (!mdictNodes.ContainsKey(parentItemID))
                {
                    continue;
                }

                string strTVS = dr["NCode"].ToString().TrimEnd();
                string str = dr["NCodeName"].ToString().TrimEnd();
                long itemNCodeID = Convert.ToInt64(dr["NCodeItemID"]);

                // The label is the trimmed code followed by the name in brackets: code A1 with
                // name Pump gives "A1(Pump)", and an empty name gives just "A1".
                TreeNode tnode = new TreeNode(strTVS + (str == "" ? "" : "(") + str + (str == "" ? "" : ")"));
                if (_dicMaterialEnable.ContainsKey(itemNCodeID.ToString()))
                {
                    tnode.Checked = true;
                }

                tnode.Tag = dr.Row;
                tnode.ImageIndex = 1;
                tnode.SelectedImageIndex = 1;
                mdictNodes[parentItemID].Nodes.Add(tnode);
                // Dictionary.Add throws on a repeated NCodeItemID, so IDs must be unique within
                // the view.
                mdictNodes.Add(itemNCodeID, tnode);
            }

            FireNewNodeBigDad(tvMeterial.Nodes[0]);
            // Only second-level items are checked here; a checked one expands its parent so that
            // it is visible on first show.
            foreach (TreeNode tnKind in tvMeterial.Nodes[0].Nodes)
            {
                foreach (TreeNode tnItem in tnKind.Nodes)
                {
                    if (tnItem.Checked)
                    {
                        tnItem.Parent.Expand();
                    }
                }
            }
            tvMeterial.EndUpdate();

            tn.Expand();
            if (tn.NextNode != null)
            {
                tn.Nodes[0].Expand();
                tvMeterial.SelectedNode = tn.Nodes[0];
            }
        }

        private void BindingTreeUI_PartCircle(DataView dvTVMeterialKind)
        {
            TreeNode tn = new TreeNode("所有物料");
            tn.SelectedImageIndex = 0;
            tn.ImageIndex = 0;
            tn.Checked = true;

            Dictionary<string, string> dic = new Dictionary<string, string>();
            // The rename changes the caller's table itself, so a second call on the same table
            // fails to find the ItemNCodeID column.
            dvTVMeterialKind.Table.Columns["ItemNCodeID"].ColumnName = "NCodeItemID";
            dvTVMeterialKind.Table.Columns["ItemNCode"].ColumnName = "NCode";

            for (int i = 0; i < dvTVMeterialKind.Count; i++)
            {
                // Only the first row for each NCodeItemID is kept. Every child starts checked
                // because the root is checked.
                if (dic.ContainsKey(dvTVMeterialKind[i]["NCodeItemID"].ToString()))
                {
                    continue;
                }

                DataRow dr = dvTVMeterialKind[i].Row;
                TreeNode tnParent = new TreeNode(dr["ItemNCodeName"].ToString().TrimEnd());
                tnParent.Tag = dr;
                tnParent.Checked = tn.Checked;
                tnParent.SelectedImageIndex = 1;
                tnParent.ImageIndex = 1;
                tn.Nodes.Add(tnParent);

                dic.Add(dvTVMeterialKind[i]["NCodeItemID"].ToString(), dvTVMeterialKind[i]["ItemNCodeName"].ToString());
            }

            tvMeterial.Nodes.Add(tn);
        }

        private static DataView GetDataInDataView(int procNCodeItemID, object strFilter)
        {
            int iRecord = 0;
            enDataProxyError emError = enDataProxyError.None;
            string strError = "";
            DataView dataHome = ZalveZa.Data.WSSynCaller.GetOnePage(false, procNCodeItemID, (string)strFilter, ref iRecord, ref emError, ref strError);
            WinFunction.ParseDBReturn(iRecord, emError, strError);
            // Returns a new view over the fetched table, with no filter or sort of its own.
            DataView dvData = new DataView(dataHome.Table);

            return dvData;
        }

        private void FireNewNodeBigDad(TreeNode tn)
        {
            foreach (TreeNode child in tn.Nodes)
            {
                FireNewNodeBigDad(child);
            }
        }
    }
}
