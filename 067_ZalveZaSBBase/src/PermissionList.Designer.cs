using ZalveZa.UIBase;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.UIBase;
using ZalveZa.UIControl;
using ZalveZa.SBBase.Presentation;
using ZalveZa.Presentation;
using ZalveZa.BaseType;
using ZalveZa.PageCommon;
using CYSAREX.SBBase.Contants;
using ZalveZa.SBBase.Adapter;
namespace ZalveZa.SBBase
{
    public partial class PermissionList : ZalveZa.UIBase.UIQuery
    {
        #region 设计器生成的代码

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
        #region Protected Properties
        protected override System.Type PresentationQueryType
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return typeof(PermissionList_Query);
            }
        }

        protected override System.Type AdapterResultType
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return typeof(PermissionList_Result);
            }
        }
        #endregion

        private System.ComponentModel.Container components = null;

        /// <summary>
        /// 页面准备完成之后的操作，会自动绑定数据
        /// </summary>

        /// <param name="args">事件类型</param>
        protected override void OnPageReady(UIReadyEventArgs args)
        {
            base.OnPageReady(args);

            this.QueryPresentation.PerformAction("btnFilter");
        }

        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }
}
