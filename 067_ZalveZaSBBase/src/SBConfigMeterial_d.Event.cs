/*
 * Handles the tree's check logic and the toolbar buttons. Checking or unchecking a node in
 * tvMeterial pushes that state down to every descendant, and unchecking also clears each ancestor;
 * the checked item IDs are then rebuilt into _strSelect. GetMaterialEnableState reads the enabled
 * type IDs from the server so the tree builder can pre-check them, and Save hands the current
 * selection to SubmitData4PutMeterialConfig.
 */
namespace ZalveZa.SBBase
{
    using System;
    using System.Data;
    using ZalveZa.Styles;
    using System.Windows.Forms;
    using ZalveZa.Helper;
    using ZalveZa.UIBase;
    using ZalveZa.BaseType;
    using System.Collections.Generic;
    using ZalveZa.PageCommon;
    using ZalveZa.AppShop;
    using CYSAREX.Data.Contants;

    /// <summary>
    /// 类名：SBConfigMeterial_d
    /// </summary>
    public partial class SBConfigMeterial_d : UIQuery
    {
        /// <summary>
        /// 取得已启用的物料类型
        /// </summary>
        private Dictionary<string, bool> GetMaterialEnableState()
        {
            Dictionary<string, bool> rtnDic = new Dictionary<string, bool>();

            int iRtn = 0;
            enDataProxyError emError = enDataProxyError.None;
            string strError = "";
            // The reply is passed to ParseDBReturn before any of its rows are read.
            DataView dvEnableConfig = ZalveZa.Data.WSSynCaller.GetOnePage(false, 245400, "", ref iRtn, ref emError, ref strError);
            WinFunction.ParseDBReturn(iRtn, emError, strError);

            foreach (DataRow dr in dvEnableConfig.Table.Rows)
            {
                // Duplicate ItemNCodeID rows collapse to one key. The value is always true, so
                // callers only test whether the ID's string form is present.
                if (!rtnDic.ContainsKey(dr["ItemNCodeID"].ToString()))
                {
                    rtnDic.Add(dr["ItemNCodeID"].ToString(), true);//启用的物料类型
                }
            }

            return rtnDic;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                this.SubmitData4PutMeterialConfig();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 物料编码勾选设置,向下设置子节点,向上设置父节点
        /// </summary>
        /// <param name="tn"></param>
        /// <param name="bCheck"></param>
        /// <param name="bDown"></param>
        private void SelectSetMeterial(TreeNode tn, bool bCheck, bool bDown)
        {
            // Going down sets the node and recurses into all its children. Going up sets the node
            // and follows Parent links to the root, so unchecking a leaf also unchecks its parent,
            // grandparent and so on.
            if (bDown)
            {
                tn.Checked = bCheck;
                foreach (TreeNode child in tn.Nodes)
                {
                    SelectSetMeterial(child, bCheck, true);
                }
            }
            else
            {
                tn.Checked = bCheck;
                if (tn.Parent != null)
                {
                    SelectSetMeterial(tn.Parent, bCheck, false);
                }
            }
        }

        /// <summary>
        /// 点击检查
        /// </summary>
        /// <param name="node"></param>
        private void TreeCheck_Advance(object sender, TreeViewEventArgs node)
        {
            try
            {
                // Detached while this handler changes Checked on other nodes, since each such
                // change would raise AfterCheck again and re-enter this method.
                tvMeterial.AfterCheck -= new TreeViewEventHandler(TreeCheck_Advance);

                bool bCheck = node.Node.Checked;

                foreach (TreeNode child in node.Node.Nodes)
                {
                    SelectSetMeterial(child, bCheck, true);
                }

                // Checking a node leaves its ancestors unchanged. Unchecking clears the whole path
                // up to the root, so no ancestor of the clicked node stays checked.
                if (bCheck == false)
                {
                    SelectSetMeterial(node.Node, bCheck, false);
                }

                BuildSelectString();

                tvMeterial.AfterCheck += new TreeViewEventHandler(TreeCheck_Advance);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 生成_strSelect,无选中时为"0"
        /// </summary>
        private void BuildSelectString()
        {
            _strSelect = "";
            CollectCheckedItemIDs(tvMeterial.Nodes[0]);
            // An empty selection becomes "0" here, so after a click _strSelect reads "0" rather
            // than an empty string.
            if (_strSelect == "")
            {
                _strSelect = "0";
            }
        }

        /// <summary>
        /// 收集已勾选节点的物料编码ID
        /// </summary>
        /// <param name="tn"></param>
        private void CollectCheckedItemIDs(TreeNode tn)
        {
            string strItemID = "";
            foreach (TreeNode child in tn.Nodes)
            {
                // The starting node is never collected, only its descendants, and untagged nodes
                // are skipped while their children are still searched. The walk is depth-first
                // pre-order, so checked IDs 12 under 5 give "5,12".
                if (child.Tag != null && child.Checked)
                {
                    if (_strSelect != "")
                    {
                        _strSelect = _strSelect + ",";
                    }
                    strItemID = (child.Tag as DataRow)["NCodeItemID"].ToString();
                    _strSelect = _strSelect + strItemID;
                }
                CollectCheckedItemIDs(child);
            }
        }
    }
}
