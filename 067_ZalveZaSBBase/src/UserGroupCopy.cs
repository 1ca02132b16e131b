/*
 * Binds this page to a presentation object that owns its logic. When parameters are given, the
 * constructor creates UserGroup_Edit over the page's controls. It then subscribes to that object's
 * events, which let it ask for button and field adapters built over the designer's buttons and
 * panels, report readiness, set the title and close the page. Later, PreShowPage asks it to open
 * from the parameters, and Close and IsDataDirty hand their work to it.
 */
using System;
using System.Windows.Forms;
using ZalveZa.Presentation;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.UIBase;
using ZalveZa.SBBase.Adapter;
using ZalveZa.SBBase.Presentation;
namespace ZalveZa.SBBase
{
    public partial class UserGroupCopy : UIPageBase
    {
        #region 变量定义
        /// <summary>
        /// Stays null when the page is built with null parameters; IsDataDirty then falls back to
        /// the base value.
        /// </summary>
        private PresentationEdit _Presentation = null;
        private StringDict _PageParms = null;
        #endregion
        #region 构造函数
        public UserGroupCopy(StringDict pageParms)
        {
            InitializeComponent();

            this.DialogSizeAuto = true;

            _PageParms = pageParms;

            if (_PageParms != null)
            {
                #region 页面逻辑处理类
                // 页面逻辑处理类
                _Presentation = new UserGroup_Edit(pageParms, this.Controls);
                #endregion

                #region 事件松绑
                _Presentation.UIClose += delegate(object e, EventArgs o) { this.Close(); };

                _Presentation.UIOpenButton += delegate(object e, UIOpenButtonEventArgs o)
                {
                    // The middle argument is a new ERPButton that is never added to this page's
                    // controls, so only the save and close buttons appear on the page.
                    o.ButtonAdapter = new UserGroup_Button(this.btnSave, new ERPButton(), this.btnClose
                 
                    );
                    o.ShowCloseButton = true;
                };

                _Presentation.UIOpenField += delegate(object e, UIOpenFieldEventArgs o)
                {
                    // The lower panel, pnlUserGroup at y 68, goes first, and the upper panel,
                    // pnlCUserGroup at y 15, goes second.
                    o.FieldAdapter = new UserGroupCopy_Field(this.pnlUserGroup, this.pnlCUserGroup);
                };

                _Presentation.UIReady += delegate(object e, UIReadyEventArgs o)
                {
                    OnPageReady(o);
                };

                _Presentation.UISetPageTitle += delegate(object e, string o)
                {
                    this.PageTitle = o;
                };
            }

            if (AppConfig.Settings.AllowDevConfig == true)
            {
                // 允许执行开发人员功能设置
                _Presentation.CreateDevConfigMenu(this);

            }
            

            #endregion

        }
        #endregion

      

       


        #region 重载
        // 准备和显示页面之前需要进行的处理
        // 准备和显示页面之前,需要进行的页面处理类相关的页面状态处理
        // 如有必要, 重载此函数
        public override void PreShowPage()
        {
            // 当完成的界面绘制工作, 并且已经初始化完全部的控件以后会执行这一方法。
            // 此后, 即可通过代码设定控件的属性值
            base.PreShowPage();

            // The presentation already holds the constructor's parameters, so no arguments are
            // passed here.
            _Presentation.OpenByParms();
        }


        public override void Close()
        {
            // base.Close is not called; closing goes through the presentation instead.
            _Presentation.CloseUIPage();
        }


        public PresentationEdit EditPresentation
        {
            get
            {
                return _Presentation;
            }
        }
        #endregion

        #region 数据变化定义
        /// <summary>
        /// 获取页面有无数据发生变化
        /// </summary>
        /// <remarks></remarks>
        public override bool IsDataDirty
        {
            get
            {
                if (_Presentation == null)
                {
                    return base.IsDataDirty;
                }
                else
                {
                    // Once the presentation exists, it alone decides whether there are unsaved
                    // changes.
                    return _Presentation.IsDataDirty;
                }
            }
        }



        #endregion


        #region 资源清理

        /// <summary>
        /// The designer's components container is released only on explicit disposal; the base
        /// class handles the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {

                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }
        #endregion
    }
}
