/*
 * A query form that reports its size to the Page_q host when it is constructed, and calls the
 * host's WPAdd_Auto_Button callback when it is disposed. The constructor runs in a fixed order:
 * designer layout, host resize, then InitUI, InitControlData and InitLanuage. Both the
 * presentation query type and the adapter result type are null. The host is looked up by name each
 * time it is needed, in the constructor and in Dispose, rather than kept in a field.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

using ZalveZa;
using ZalveZa.BaseType;
using ZalveZa.UIBase;
using ZalveZa.Presentation;
using ZalveZa.UIControl;
using CYSAREX.DWPUB.Contants;
using RCTD;
using ZalveZa.StyleResource;
using ZalveZa.TD;
using ZalveZa.DoorDesign;

namespace ZalveZa.WP
{
    /// <summary>
    /// 被细分产品
    /// </summary>
    public class WPPreSubject_q : UIQuery
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
public WPPreSubject_q(StringDict pageParms)
            : base(pageParms)
        {
            InitializeComponent();
            Application.EnableVisualStyles();

            // changeFormSize is only called when a handler is attached, so a host with no resize
            // handler is left alone.
            Page_q page = ((Page_q)UIAssistant.GetUI("Page_q"));
            if (page.changeFormSize != null)
            {

                // The size is read after InitializeComponent, so the host gets the dimensions
                // produced by the font scaling set there.
                page.changeFormSize(this.Size.Width, this.Size.Height);
            }

            // These three steps run only after the host has been told the form's size.
            InitUI();
            //初始化数据
            InitControlData();
            InitLanuage();

        }

        protected override Type PresentationQueryType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
        }

        protected override Type AdapterResultType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
private void WPBaseInfo_q_UIAdapterOpenResult(object sender, UIOpenResultEventArgs e)
        {
        }

        /// <summary>
        /// 初始化窗体语言
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
private void InitLanuage()
        {
        }

        #region 方法

        /// <summary>
        /// 初始企页面数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
private void InitControlData()
        {
         }
        #region 保存

        /// <summary>
        /// 是否居室发生变化，产品名称是否需要重新刷新
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
private void HasJsGgxhChange_q_UIAdapterOpenResult(object sender, UIOpenResultEventArgs e)
        {
        }

        /// <summary>
        /// 询价
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
public void Save()
        {
        }

        #endregion

        #endregion


        [MethodImpl(MethodImplOptions.NoInlining)]
protected override void Dispose(bool disposing)
        {
            // The host callback runs before base.Dispose, while this form has not yet been torn
            // down. It runs on every Dispose call, whether disposing is true or false.
            Page_q page = ((Page_q)UIAssistant.GetUI("Page_q"));
            // When no WPAdd_Auto_Button handler is attached, disposal goes straight to the base
            // class.
            if (page.WPAdd_Auto_Button != null)
            {
                page.WPAdd_Auto_Button();
            }

            base.Dispose(disposing);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "WPPreSubject_q";
            this.ResumeLayout(false);
        }
    }
}
