using ZalveZa.UIBase_Perm;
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
    public partial class PermissionData : ZalveZa.UIBase_Perm.UIQueryPerm
    {

        /// <summary>
        /// 继承上级单击事件，交由表现层处理（是否继承上级、是否有全部数据权限）的联动，被拒绝时取消选中
        /// </summary>
        /// <param name="e">事件对象</param>
        /// <param name="o">无用对象</param>
        private void chkRightByParent_CheckedChanged(object e, EventArgs o)
        {
            bool isChecked = this.chkRightByParent.Checked;
            bool cancel = false;
            this.customQuery.ChangeRightByParent(isChecked, ref cancel, this.customQuery.CanEditPermission());
            if (cancel)
            {
                this.chkRightByParent.Checked = false;
            }
        }

        /// <summary>
        /// 有全部数据权限单击事件，交由表现层处理（是否继承上级、是否有全部数据权限）的联动
        /// </summary>
        /// <param name="e">事件对象</param>
        /// <param name="o">无用对象</param>
        private void chkHasAllDataPermission_CheckedChanged(object e, System.EventArgs o)
        {
            bool isChecked = this.chkHasAllDataPermission.Checked;
            bool cancel = false;
            this.customQuery.ChangeHasAllDataPermission(isChecked, ref cancel, this.customQuery.CanEditPermission());
        }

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
                return typeof(PermissionData_Query);
            }

        }
        [System.Diagnostics.DebuggerStepThrough]
        private PermissionData_Query GetCustomQuery()
        {
            return Activator.CreateInstance(this.PresentationQueryType, new object[] { this.PageParms, this.Controls }) as PermissionData_Query;
        }

        protected override System.Type AdapterResultType
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return typeof(PermissionData_Result);
            }

        }

        protected override System.Type AdapterButtonType
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return typeof(PermissionData_Button);
            }

        }

        #endregion

        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PermissionData));
            this.chkRightByParent = new System.Windows.Forms.CheckBox();
            this.chkHasAllDataPermission = new System.Windows.Forms.CheckBox();
            this.pnlTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Controls.Add(this.chkHasAllDataPermission);
            this.pnlTitle.Controls.Add(this.chkRightByParent);
            this.pnlTitle.Controls.SetChildIndex(this.chkRightByParent, 0);
            this.pnlTitle.Controls.SetChildIndex(this.chkHasAllDataPermission, 0);
            // 
            // chkRightByParent
            // 
            this.chkRightByParent.AutoSize = true;
            this.chkRightByParent.BackColor = System.Drawing.SystemColors.Control;
            this.chkRightByParent.Font = new System.Drawing.Font("SimSun", 9F);
            this.chkRightByParent.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkRightByParent.BackgroundImage")));
            this.chkRightByParent.Location = new System.Drawing.Point(541, 14);
            this.chkRightByParent.Name = "chkRightByParent";
            this.chkRightByParent.Size = new System.Drawing.Size(108, 16);
            this.chkRightByParent.TabIndex = 3;
            this.chkRightByParent.Text = "";
            this.chkRightByParent.UseVisualStyleBackColor = true;
            this.chkRightByParent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right));
            // 
            // chkHasAllDataPermission
            // 
            this.chkHasAllDataPermission.AutoSize = true;
            this.chkHasAllDataPermission.BackColor = System.Drawing.SystemColors.Control;
            this.chkHasAllDataPermission.Font = new System.Drawing.Font("SimSun", 9F);
            this.chkHasAllDataPermission.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkHasAllDataPermission.BackgroundImage")));
            this.chkHasAllDataPermission.Location = new System.Drawing.Point(661, 14);
            this.chkHasAllDataPermission.Name = "chkHasAllDataPermission";
            this.chkHasAllDataPermission.Size = new System.Drawing.Size(120, 16);
            this.chkHasAllDataPermission.TabIndex = 3;
            this.chkHasAllDataPermission.Text = "";
            this.chkHasAllDataPermission.UseVisualStyleBackColor = true;
            this.chkHasAllDataPermission.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right));
            // 
            // PermissionData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "PermissionData";
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.ResumeLayout(false);

        }
        private System.Windows.Forms.CheckBox chkRightByParent;
        private System.Windows.Forms.CheckBox chkHasAllDataPermission;
        #endregion

    }
}
