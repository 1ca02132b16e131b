/*
 * Shows a left-hand tree of code classes and, beside it, one child page per class. The constructor
 * fills the tree from a single data query and hooks selection and mouse-click events. Selecting a
 * class node highlights it and either re-shows the page cached for its class ID or requests a new
 * page. A new page is added to the cache at once, but it is docked into pnlSubPage only when it
 * raises PageReady. It leaves the cache when it raises SWClosePage, and its prompt results are
 * passed on as this page's own.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Drawing;

using CYSAREX.Data.Contants;

using ZalveZa.BaseType;
using ZalveZa.UIBase;
using ZalveZa.IUI;
using ZalveZa.Styles;
using ZalveZa.Controls;
using ZalveZa.UIControl;
using ZalveZa.Data;
using ZalveZa.Helper;


namespace ZalveZa.BD
{
    /// <summary>
    /// 页面主窗体控件
    /// </summary>
    public partial class IMNCodePage : UIPageBase
    {
        #region 变量定义...
        
        /// <summary>
        /// Child pages keyed by class ID. A key exists from the first selection of that class until
        /// its page raises SWClosePage, so each open class has at most one page.
        /// </summary>
        private Dictionary<int, IPageApp> miPageAppDic = new Dictionary<int, IPageApp>();
        /// <summary>
        /// 分类结点字体颜色
        /// </summary>
        protected Color MC_clrClassFontColor = Color.Black;
        /// <summary>
        /// 当前结点
        /// </summary>
        private TreeNode mTNSelected = null;
        /// <summary>
        /// 选中结点的背景颜色
        /// </summary>
        private Color mclrOtherColor = Color.LightGray;
        #endregion
     
        #region 页面方法...
        /// <summary>
        /// 构造函数
        /// </summary>
        public IMNCodePage()
        {
            InitializeComponent();

            //根结点
            this.PageTitle = "";

            //初始化树状表
            BuildTreeView();
            
            this.tvNCode.AfterSelect += new TreeViewEventHandler(this.tvNCode_AfterSelect); 
            this.tvNCode.NodeMouseClick += new TreeNodeMouseClickEventHandler(this.tvNCode_NodeMouseClick);
            
            this.btnCloseMT.Image = Sheet.GetMenuImage("btnCloseMT");
            
        }

        void tvNCode_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            try
            {
                // AfterSelect does not fire for a click on the node that is already selected, so
                // this handler covers that case and re-shows the page for the current node; clicks
                // on other nodes are left to AfterSelect.
                if (e.Button == MouseButtons.Left)
                {
                    if (e.Node != mTNSelected)
                    {
                        return;
                    }

                    NodeSelected((TreeNode)e.Node);
                }
                
            }
            catch (Exception x)
            {
                WinFunction.DealWithError(x);
            }
        }

        void tvNCode_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {

                NodeSelected((TreeNode)e.Node);


            }
            catch (Exception x)
            {
                WinFunction.DealWithError(x);
            }
        }

        
        /// <summary>
        /// 关闭按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCloseMT_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception x)
            {
                WinFunction.DealWithError(x);
            }
        }

        /// <summary>
        /// 初始化树状表
        /// </summary>
        public void BuildTreeView()
        {
            int iReturn;
            enDataProxyError enDataProxyErr;
            string sErrMsg;
            string sCondition;

            this.tvNCode.ImageList = new ImageList();
            
            // All images in the list are drawn at the size of TVCodeTop.
            this.tvNCode.ImageList.ImageSize = Sheet.Images.TVCodeTop.Size;         
           
            TreeView treeView1 = this.tvNCode;

            // The order of these additions fixes the indexes: 0 is used by the root node and 1 by
            // class nodes.
            treeView1.ImageList.Images.Add(Sheet.Images.TVCodeTop);
            treeView1.ImageList.Images.Add(Sheet.Images.TVCodeItem);
            treeView1.ImageList.Images.Add(Sheet.Images.TVCodeChild);

            iReturn = 0;
            enDataProxyErr = enDataProxyError.None;
            sErrMsg = "";
            sCondition = "ShowType=40";
          
            //获取各表真数据
            DataView dvwView = ZalveZa.Data.WSSynCaller.GetOnePage(false, (int) 34800, sCondition, ref iReturn, ref enDataProxyErr, ref sErrMsg);  
           
            // Any error reported by the call is handled here, before the result is used.
            WinFunction.ParseDBReturn(iReturn, enDataProxyErr, sErrMsg);

            // With no rows the method returns before BeginUpdate, so the tree stays empty and has
            // no root node.
            if (dvwView == null || dvwView.Count <= 0)
            {
                return;
            }

            tvNCode.BeginUpdate();

            // PageTitle is set to an empty string before the constructor calls this method, so the
            // root node has no text.
            TreeNode tNRoot = new TreeNode(this.PageTitle);
            tNRoot.ImageIndex = 0;
            tNRoot.SelectedImageIndex = 0;
            this.tvNCode.Nodes.Add(tNRoot);

            for (int i = 0; i <= dvwView.Count - 1; i++)
            {
                DataRowView drvRow = (DataRowView)dvwView[i];

                // TrimEnd with an empty array removes trailing whitespace, so a padded value such
                // as "Pumps   " becomes "Pumps".
                string sNCodeClassName = Convert.ToString(drvRow["NCodeClassName"]).TrimEnd(new char[0]);
                long lClassID = Convert.ToInt64(drvRow["NCodeClassID"]);

                TreeNode tNClass = new TreeNode(sNCodeClassName);  
                // The whole row is kept so that NodeSelected can read the class ID back from it.
                tNClass.Tag = drvRow.Row;
                tNClass.ForeColor = this.MC_clrClassFontColor;
                tNClass.ImageIndex = 1;
                tNClass.SelectedImageIndex = 1;
                tNRoot.Nodes.Add(tNClass);
                
            }

            this.tvNCode.EndUpdate();
            tNRoot.Expand();


        }


        /// <summary>
        /// 结点选中的方法
        /// </summary>
        /// <param name="tvNode"></param>
        private void NodeSelected(TreeNode tvNode)
        {
            //根结点不处理
            if (tvNode.Parent == null && tvNode.Index == 0)
            {
                // The root is the only top-level node, so a node with no parent and index 0 is the
                // root.
                return;
            }

            if (mTNSelected != null)
            {
                // Resets the previous node to the tree's background so that only one node is shown
                // highlighted.
                this.mTNSelected.BackColor = this.tvNCode.BackColor;
            }
            this.mTNSelected = tvNode;
            this.mTNSelected.BackColor = this.mclrOtherColor;

            // Takes the first column of the row stored in Tag, not the column named NCodeClassID.
            int iNCodeClassID = Convert.ToInt32(((DataRow)tvNode.Tag).ItemArray[0]);
            IPageApp smProgram = null;

            if (this.miPageAppDic.ContainsKey(iNCodeClassID))
            {
                smProgram = this.miPageAppDic[iNCodeClassID];
                Control ucPage = smProgram as Control;
                // A cached page is already in pnlSubPage and only needs to be raised and shown
                // again.
                ucPage.BringToFront();
                ucPage.Visible = true;
                return;
            }

            string sShowType = string.Empty;
            string sBizObjID = string.Empty;
            int iMenuID = 0;

            // For class 4 the request is {"31056", "_PageStatus", "_Add", "_BizObjID", "304",
            // "NCodeClassID", "4"}; any other class ID leaves sShowType and sBizObjID empty.
            switch (iNCodeClassID)
            {
                case 4:
                    iMenuID = 31056;
                    sShowType = iMenuID.ToString();
                    sBizObjID = "304";
                    break;
                case 5:
                    iMenuID = 38032;
                    sShowType = iMenuID.ToString();
                    sBizObjID = "305";
                    break;
            }

            smProgram = (IPageApp)RequestPage.GetPageByURLParams(new string[] { sShowType, "_PageStatus", "_Add", "_BizObjID", sBizObjID, "NCodeClassID", iNCodeClassID.ToString() });
            // Caching happens before PreShowPage, so a repeat selection while the page is still
            // loading finds the entry and does not request a second page.
            this.miPageAppDic.Add(iNCodeClassID, smProgram);

            smProgram.PageReady += new UIReadyEventHandler(smProgram_PageReady);
            smProgram.SWClosePage += new EventHandler(smProgram_SWClose);
            ((ITSPromptForm)smProgram).PromptReturn += new PromptReturnEventHandler(ucNCode_PromptReturn);
            // Handlers are attached first so that a PageReady raised during this call is caught.
            smProgram.PreShowPage();

        }

        /// <summary>
        /// 页面显示前的处理
        /// </summary>
        public override void PreShowPage()
        {
            base.PreShowPage();

            UIReadyEventArgs e = new UIReadyEventArgs();
            // Raises this page's own PageReady after the base processing, with default event
            // arguments.
            this.OnPageReady(e);
        }
        #endregion
         #region 事件处理方法...
       

        void smProgram_SWClose(object sender, EventArgs e)
        {
            IPageApp smProgram = sender as IPageApp;
            foreach (KeyValuePair<int, IPageApp> kp in this.miPageAppDic)
            {
                if (kp.Value == smProgram)
                {
                    // Returning at once after Remove ends the enumeration, so changing the
                    // dictionary during the foreach does not throw.
                    this.miPageAppDic.Remove(kp.Key);
                    return;
                }
            }
        }

        /// <summary>
        /// 子页面准备完成
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void smProgram_PageReady(object sender, UIReadyEventArgs e)
        {
            Control ucUserControl = (Control)sender;

            // Filling the panel and raising the new page hides any earlier child page behind it.
            ucUserControl.Dock = DockStyle.Fill;

            this.pnlSubPage.Controls.Add(ucUserControl);

            ucUserControl.BringToFront();

            ucUserControl.Visible = true;
        }

        private void ucNCode_PromptReturn(object sender, PromptReturnArgs e)
        {
            // Passes the child's prompt result on unchanged to whatever listens on this page.
            this.OnPromptReturn(e);
        }
        #endregion

        #region 释放资源...
        protected override void Dispose(bool disposing)
        {
                    if (disposing)
                    {
                            if (components != null)
                            {    
                                    // Only the designer container is disposed here; everything
                                    // else is left to the base class.
                                    components.Dispose();   
                            }
                    }
           base.Dispose(disposing);
        }
        #endregion

    }
}
