/*
 * A WinForms menu control that tries to connect through an RAPIHelper when it loads. It reports
 * the connection only the first time it succeeds. A configuration handler fetches a settings page
 * by URL and prepares it, and TSPageReady later shows that stored page in the UIMenuTab two parent
 * levels up. Label and picture-box clicks resolve their ERPFlowIcon and pass it to MenuClick. The
 * page-interface members return fixed values and ignore assignments.
 */
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.Helper;
using ZalveZa.IUI;
using ZalveZa.UIControl;
using ZalveZa.PageCommon;
using ZalveZa.BaseType;
using System;
using System.Data;
using ZalveZa.UIBase_Perm.MenuTab;

namespace ZalveZa.PM
{
    /// <summary>
    /// 系统设置菜单
    /// </summary>
    public class PMMenu : UIMenu
    {        
        #region IPage 成员
        //验证是否连接成功
        private bool isConnect = false;

        /// <summary>
        /// Set by ConfigMenuClick and read by TSPageReady, so it stays null until the configuration
        /// handler has run.
        /// </summary>
        private IPageApp pgSetting = null;

        /// <summary>
        /// Created lazily on the first Load and reused after that.
        /// </summary>
        private RAPIHelper m_RAPIHelper;

        /// <summary>
        /// 构造函数
        /// </summary>
        public PMMenu()
        {
            InitializeComponent();
            // The connection attempt waits until the control loads rather than running during
            // construction.
            this.Load += new EventHandler(this.PMMenu_Load);
        }


        /// <summary>
        /// 配置管理菜单
        /// </summary>
        private void ConfigMenuClick(object sender, EventArgs e)
        {
            //获取配置文件管理界面
            pgSetting =
                (IPageApp)RequestPage.GetPageByURL("39001?_BizObjID=10169");
            // The direct cast throws if the returned page is not an IPageApp, so PreShowPage is
            // reached only for a valid page.
            pgSetting.PreShowPage();
        }

        /// <summary>
        /// 菜单的初始化函数
        /// </summary>
        /// <param name="dtMenu">菜单数据</param>
        protected override void Init(DataTable dtMenu)
        {
        }


        #region 菜单点击
        void lbl_MouseUp(object sender, EventArgs e)
        {
            try
            {
                // If the sender is not a Label, the as-cast yields null and reading Parent throws;
                // the catch hands that exception to DealWithError.
                ERPFlowIcon flowIcon = (sender as Label).Parent as ERPFlowIcon;
                MenuClick(flowIcon);
            }
            catch (Exception excp)
            {
                WinFunction.DealWithError(excp);
            }
        }
        /// <summary>
        /// 菜单点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void pb_Click(object sender, EventArgs e)
        {
            try
            {
                // Same resolution as lbl_MouseUp, but for a PictureBox sender.
                ERPFlowIcon flowIcon = (sender as PictureBox).Parent as ERPFlowIcon;
                MenuClick(flowIcon);
            }
            catch (Exception excp)
            {
                WinFunction.DealWithError(excp);
            }

        }
        /// <summary>
        /// 菜单点击
        /// </summary>
        /// <param name="flowIcon"></param>
        private void MenuClick(ERPFlowIcon flowIcon)
        {
           
        }

        private void PMMenu_Load(object sender, EventArgs e)
        {
            try
            {
                if (m_RAPIHelper == null)
                {
                    m_RAPIHelper = new RAPIHelper();
                }
                // Connect is called on every Load, even when an earlier Load already succeeded.
                m_RAPIHelper.Connect();

                // The flag makes the success message appear once; a later failure resets it, so
                // the next successful connect shows the message again.
                if (!isConnect)
                {
                    WinFunction.ShowNormalMessage("连接成功！");
                    isConnect = true;
                }
            }
            catch
            {
                // Any connection exception is swallowed without a message; only the flag changes.
                isConnect = false;
            }



        }

        private void TSPageReady(object sender, UIReadyEventArgs e)
        {
            // A cancelled ready event skips display. Otherwise the grandparent control must be a
            // UIMenuTab, or the as-cast gives null and the call throws.
            if (!e.UICancel)
            {
                 (this.Parent.Parent as UIMenuTab).TSShowMainPage(this.pgSetting, true);

            }
        }
        

        #endregion

        #region 关闭程序
        /// <summary>
        /// 关闭
        /// </summary>
        public void Close()
        {
        }
        #endregion

        /// <summary>
        /// Always reports false, and the setter discards assigned values.
        /// </summary>
        public bool DialogSizeAuto
        {
            get
            {
                return false;
            }
            set
            {

            }
        }
        public bool IsDataDirty
        {
            get { return false; }
        }

        public bool IsPageReady
        {
            get { return true; }
        }

        public event EventHandler PageDataDirty;

        public event UIReadyEventHandler PageReady;


        public bool PageReadyBindByShow
        {
            get
            {
                return true;
            }
            set
            {

            }
        }

        public string PageTitle
        {
            get
            {
                // The title is fixed, so assigning to it has no effect.
                return "系统管理菜单";
            }
            set
            {

            }
        }

        public event EventHandler PageTitleChanged;

        public IPlugin Plugin
        {
            get { return null; }
        }

        public void PreShowPage()
        {
        }

        public event EventHandler SWClosePage;

        public void ShortcutProcess(KeyEventArgs e)
        {
        }

        public void TSStyleChanged()
        {
        }
        #endregion

        public System.Drawing.Point PromptCellAddress
        {
            get
            {
                return Point.Empty;
            }
            set
            {
            }
        }

        public event PromptReturnEventHandler PromptReturn;

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only during explicit disposal, not from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlButton = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // pnlButton
            // 
            this.pnlButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlButton.Location = new System.Drawing.Point(0, 0);
            this.pnlButton.Name = "pnlButton";
            this.pnlButton.Size = new System.Drawing.Size(555, 358);
            this.pnlButton.TabIndex = 0;
            this.pnlButton.AutoScroll = true;
            // 
            // PMMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pnlButton);
            this.Name = "BDMenu";
            this.Size = new System.Drawing.Size(555, 358);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel pnlButton;
    }
}
