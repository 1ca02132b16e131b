/*
 * A permission-aware query form whose only customisation is the result adapter type it reports to
 * the UIQueryPerm base. Page parameters go straight to the base constructor, and the form itself
 * builds only an empty component container and font-based scaling.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using ZalveZa.UIBase_Perm;
using ZENROVIO.Base;
using ZENROVIO.Base.TypeDef;
using ZENROVIO.Base.Interface;
using ZalveZa.BaseType;

namespace ZalveZa.BD.SLDoorGlass
{
    public class frmConUnionSetting : UIQueryPerm
    {
        #region Windows 窗体设计器生成的代码
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public frmConUnionSetting(StringDict pageParms)
            : base(pageParms)
        {
            InitializeComponent();
        }

        // Query的抽象方法：获得结果适配器类型
        protected override Type AdapterResultType
        {
            get
            {
                // The base query machinery reads this type to know which adapter shapes the query
                // results; the type is fixed, so every instance reports the same adapter.
                return typeof(ZalveZa.BD.Adapter.frmConUnionSetting_Result);
            }
        }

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

        #region 设计窗体自动生成的代码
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
