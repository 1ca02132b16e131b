/*
 * Defines the form for adding a stock check header. It gives the UIDefine base the field adapter
 * type and the define-presentation type the base uses to build the form. The designer code only
 * creates the component container and sets font scaling. Dispose releases that container before
 * disposing the base.
 */
using System;
using ZalveZa.UIBase;
using ZalveZa.Presentation;
using System.Windows.Forms;
using ZalveZa.UIControl;

namespace ZalveZa.IM
{
    public class StockCheckHeader_add : UIDefine
    {
        public StockCheckHeader_add(ZalveZa.BaseType.StringDict pageParms)
            : base(pageParms)
        {
            InitializeComponent();
        }

        #region IAdapter Members

        protected override Type AdapterFieldType
        {
            get { return typeof(ZalveZa.IM.Adapter.StockCheckHeaderAdd_Field); }
        }

        protected override Type PresentationEditType
        {
            get
            {                
                return typeof(ZalveZa.IM.Presentation.StockCheckHeaderAdd_Define);
            }
        }
        #endregion
       

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container is released only on an explicit dispose, and only if
            // InitializeComponent has created it.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();                      
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }


        #endregion
        #endregion
    }
}
