/*
 * Finds tree nodes by text: the caller supplies a tree and a map from item ID to node text, and
 * each search press (Enter or the go-to button) selects the next entry whose text contains the
 * typed string. A per-ID searched flag records which entries have been checked, so repeated
 * presses step forward through matches instead of restarting, and editing the text resets every
 * flag. When all entries were checked before a press, a not-found message is shown instead.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using ZalveZa.UIBase;
using ZalveZa.Helper;
using ZalveZa.BaseType;

namespace ZalveZa.UIBase_Perm.Controls
{
    /// <summary>
    ///  节点定位
    /// </summary>
    public partial class BDTreeViewGoTo : UIPageBase
    {
        /// <summary>
        ///  树结构
        /// </summary>
        private BDNCodePage_tv _tvList;
        /// <summary>
        ///  数据视图
        /// </summary>
        private DataView _dvList;
        /// <summary>
        /// 项节点Text
        /// </summary>
        private Dictionary<long, string> _nodeText;
        /// <summary>
        /// 搜索过的
        /// </summary>
        private Dictionary<long, bool> _searched;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="tvList">树结构</param>
        /// <param name="dicNodeText">项节点Text</param>
        public BDTreeViewGoTo(BDNCodePage_tv tvList, Dictionary<long, string> dicNodeText)
        {
            InitializeComponent();

            this._tvList = tvList;
            this._nodeText = dicNodeText;

            this.DialogSizeAuto = true;
            this.PageTitle = "定位";

            // InitSearch must run after _nodeText is assigned, because it builds one flag per key
            // of that map, and the handlers wired below rely on those flags.
            InitSearch();

            this.txtNodeText.TextChanged += txtNodeText_TextChanged;
            this.txtNodeText.KeyPress += new KeyPressEventHandler(txtNodeText_KeyPress);
            this.btnClose.Click += new EventHandler(btnClose_Click);
            this.btnGoTo.Click += new EventHandler(btnGoTo_Click);
        }

        /// <summary>
        ///  初始化搜索
        /// </summary>
        private void InitSearch()
        {
            if (this._searched == null)
                this._searched = new Dictionary<long, bool>();
            // Clearing and then refilling leaves every key flagged false, so the next search
            // starts again from the first entry in dictionary order.
            this._searched.Clear();

            foreach (long lItemID in this._nodeText.Keys)
            {
                if (!this._searched.ContainsKey(lItemID))
                {
                    this._searched.Add(lItemID, false);
                }
            }
        }

        /// <summary>
        ///   输入框输入文本
        /// </summary>
        private void txtNodeText_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Any edit to the search text restarts the walk, so the new string is matched
                // against all entries.
                InitSearch();
            }
            catch (Exception error)
            {
                WinFunction.DealWithError(error);
            }
        }

        /// <summary>
        ///   输入框按键
        /// </summary>
        private void txtNodeText_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Character 13 is the carriage return sent by Enter, so Enter acts like the go-to
                // button.
                if (e.KeyChar == 13)
                {
                    SearchNodeText(this.txtNodeText.Text);
                }
            }
            catch (Exception error)
            {
                WinFunction.DealWithError(error);
            }
        }

        /// <summary>
        ///   关闭按钮点击
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception error)
            {
                WinFunction.DealWithError(error);
            }
        }

        /// <summary>
        ///  搜索节点文本内容
        /// </summary>
        /// <param name="strSearch">欲搜索的文本</param>
        private void SearchNodeText(string strSearch)
        {
            // This stays true only when the loop reaches no unchecked entry, that is, when every
            // flag was already true before this call. For example, with entries A, B and C where B
            // and C match, the first press checks A and B and selects B, and the second checks C
            // and selects C. The third finds every entry flagged and shows the message, and so
            // does each later press until the text changes.
            bool bExpWhenNodeNotFound = true;
            foreach (long lItemID in this._nodeText.Keys)
            {
                if (this._searched[lItemID])
                {
                    continue;
                }

                // The flag is set before the match test, so the entry just matched is skipped on
                // the next press.
                this._searched[lItemID] = true;
                bExpWhenNodeNotFound = false;

                string strNodeText = this._nodeText[lItemID];
                if (strNodeText.Contains(strSearch))
                {
                    this._tvList.SelectNodeByItemID(lItemID);
                    break;
                }
            }

            if (bExpWhenNodeNotFound)
            {
                WinFunction.ShowNormalMessage("找不到“" + strSearch + "”");
            }
        }

        /// <summary>
        ///   定位按钮点击
        /// </summary>
        private void btnGoTo_Click(object sender, EventArgs e)
        {
            try
            {
                SearchNodeText(this.txtNodeText.Text);
            }
            catch (Exception error)
            {
                WinFunction.DealWithError(error);
            }
        }

        /// <summary>
        ///  开始显示
        /// </summary>
        public override void PreShowPage()
        {
            // The ready event is raised only after the base preparation has run.
            base.PreShowPage();

            UIReadyEventArgs e = new UIReadyEventArgs();
            this.OnPageReady(e);
        }
    }
}
