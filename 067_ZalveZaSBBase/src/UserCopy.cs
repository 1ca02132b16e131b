/*
 * Hosts a user-copy edit page that hands its data work to a presentation object and lays that data
 * out on the group boxes, panel and buttons built in the designer part. The constructor creates
 * the presentation only when page parameters are given and subscribes to its events. Then
 * PreShowPage asks it to open from those parameters, and the handlers answer by supplying field
 * and button adapters, setting the title and reporting readiness. Closing and the dirty check are
 * routed through the same presentation.
 */
using System;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.UIBase;
using ZalveZa.Presentation;

namespace ZalveZa.SBBase
{
    /// <summary>
    /// 用户　。
    /// </summary>
    public partial class UserCopy : UIPageBase
    {
        /// <summary>
        /// Parameters passed to the constructor, or null when the parameterless constructor is
        /// used.
        /// </summary>
        private StringDict _pageParms;

        #region - 构造函数 -
        /// <summary>
        /// Passing null means no presentation is created and no events are wired.
        /// </summary>
        public UserCopy() : this(null) { }
        public UserCopy(StringDict pageParms)
        {
            #region 祖传代码
            PrepareBasePage(this);
            InitializeComponent();
            this.DialogSizeAuto = true;
            // 页面参数。
            _pageParms = pageParms;
            #region 初始化页面与设配器
            // Only with parameters is the presentation built, so EditPresentation stays null
            // otherwise.
            if (_pageParms != null)
            {
                // The presentation is given the page's own control collection.
                EditPresentation = new ZalveZa.SBBase.Presentation.UserCopy_Edit(pageParms, Controls);
                EditPresentation.UIClose += new EventHandler(EditPresentation_UIClose);//点击关闭按钮时触发
                //  设置按钮适配器
                EditPresentation.UIOpenButton += new UIOpenButtonEventHandler(EditPresentation_UIOpenButton);
                //  设置适配器。
                EditPresentation.UIOpenField += new UIOpenFieldEventHandler(EditPresentation_UIOpenField);
                #region 数据流框架事件
                // 数据流框架事件。--------------------------------------------
                EditPresentation.UIReady += new UIReadyEventHandler(EditPresentation_UIReady);// 当页面设置完成，开始设置页面内容时。
                EditPresentation.UISetPageTitle += new UISetPageTitleEventHandler(EditPresentation_UISetPageTitle);// 设置页面标题。
                #endregion 数据流框架事件
            }
            #endregion 初始化页面与设配器
            #region 开发模式
            // 开发模式。--------------------------------------------------
            // 只会在开发模式下运行。
            if (AppConfig.Settings.AllowDevConfig == true)
            {
                EditPresentation.CreateDevConfigMenu(new Control[] { this });
            }
            #endregion 开发模式
            #endregion 祖传代码
        }
        #endregion - 构造函数 -
        #region 数据流
        // 数据流。
        // 设置页面标题。
        void EditPresentation_UISetPageTitle(object sender, string e)
        {
            this.PageTitle = e;
        }
        // 页面预初始化化。
        public override void PreShowPage()
        {
            base.PreShowPage();
            // Runs after the base preparation, asking the presentation to load the page from the
            // parameters it was built with.
            EditPresentation.OpenByParms();
        }
        // 当页面设置完成，开始设置页面内容时。
        void EditPresentation_UIReady(object sender, UIReadyEventArgs e)
        {
            OnPageReady(e);
        }
        // 显示数据字段时触发。
        void EditPresentation_UIOpenField(object sender, UIOpenFieldEventArgs e)
        {
            #region 指定的显示方式
            // A new field adapter is built on each raise, bound to the user, password and top
            // group boxes and the active panel.
            e.FieldAdapter = new ZalveZa.SBBase.Adapter.UserCopy_Field(gbUser, gbPassword, gbmi, pnlActive);
            #endregion 指定的显示方式
        }
        // 显示按钮时触发。
        void EditPresentation_UIOpenButton(object sender, UIOpenButtonEventArgs e)
        {
            #region 按钮适配器
            // The second button slot gets a freshly created ERPButton that is not added to any
            // container on this page, while save, close and employee use the designer buttons.
            e.ButtonAdapter = new ZalveZa.SBBase.Adapter.User_Button(btnSave, new ERPButton(), btnClose, btnEmployee);
            e.ShowCloseButton = true;
            btnEmployee.Enabled = true;
            #endregion 按钮适配器
        }
        // 关闭页面时触发。
        public override void Close()
        {
            // Closing goes through the presentation's CloseUIPage instead of the base Close.
            EditPresentation.CloseUIPage();
        }

        //点击关闭按钮时触发
        void EditPresentation_UIClose(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion 数据流
        #region 公共属性
        /// <summary>
        /// 编辑页面的界面类。
        /// </summary>
        public PresentationEdit EditPresentation { get; private set; }
        /// <summary>
        /// 页面数据是否被修改。
        /// </summary>
        public override bool IsDataDirty
        {
            get
            {
                // Without a presentation the base class decides whether the data is dirty.
                if (EditPresentation == null)
                {
                    return base.IsDataDirty;
                }
                else
                {
                    return EditPresentation.IsDataDirty;
                }
            }
        }
        #endregion 公共属性
        #region Release
        // 资源释放。
        protected override void Dispose(bool disposing)
        {
            // Only the designer's components container is released here; everything else is left
            // to the base Dispose.
            if (disposing == true && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion Release
    }
}
