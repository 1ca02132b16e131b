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
    public partial class PermissionField : ZalveZa.UIBase.UIQuery
    {
        #region 设计器生成的代码
        protected override void Dispose(bool disposing)
        {
            if (disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }

            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.Container components = null;
        #region Protected Properties
        protected override System.Type PresentationQueryType
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return typeof(PermissionField_Query);
            }

        }
        [System.Diagnostics.DebuggerStepThrough]
        private PermissionField_Query GetCustomQuery()
        {
            return Activator.CreateInstance(this.PresentationQueryType, new object[] { this.PageParms, this.Controls }) as PermissionField_Query;
        }

        protected override System.Type AdapterResultType
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return typeof(PermissionField_Result);
            }

        }

        protected override System.Type AdapterButtonType
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return typeof(PermissionField_Button);
            }

        }

        #endregion

        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion

    }
}
