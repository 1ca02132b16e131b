/*
 * A tab page that, besides its title, holds two references set from outside: the IPageApp it sits
 * in and the MainTabPage that opened it. Both are plain get/set properties with no checks, so
 * either stays null until assigned. The constructor builds the component container before applying
 * the title, and Dispose releases that container ahead of the base tab page.
 */
using System.Windows.Forms;
using System.ComponentModel;
using ZalveZa.IUI;
using ZalveZa.UIControl;

namespace ZalveZa.UIBase_Perm.MenuTab
{
    /// <summary>
    /// 应用系统主TAB控件
    /// </summary>
    public class MainTabPage : TabPage
    {
        #region  窗口成员
        private IPageApp m_IPageApp;     // 得到所在的app窗口
        /// <summary>
        /// Only a reference is kept, so disposing this page leaves the opening tab untouched.
        /// </summary>
        private MainTabPage m_OpenByTab; // 记录用那个TAB打开当前窗口
        private IContainer components;
        #endregion

        /// <summary>
        /// 应用系统主TAB控件构造函数
        /// </summary>
        /// <param name="text">TAB的标题</param>
        public MainTabPage(string text)
        {
            InitializeComponent();
            this.Text = text;
        }


        /// <summary>
        /// 得到所在的app窗口
        /// </summary>
        public IPageApp IPage
        {
            get { return m_IPageApp; }
            set { m_IPageApp = value; }
        }

        /// <summary>
        /// 记录用那个TAB打开当前窗口
        /// </summary>
        public MainTabPage OpenByTab
        {
            get { return m_OpenByTab; }
            set { m_OpenByTab = value; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Name = "MainTabPage";
        }
        #endregion
    }
}
