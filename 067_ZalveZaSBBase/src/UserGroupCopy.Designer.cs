using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace ZalveZa.SBBase
{
    public partial class UserGroupCopy : ZalveZa.UIBase.UIPageBase
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {this.btnSave = new ZalveZa.Controls.ERPButton();
this.btnClose = new ZalveZa.Controls.ERPButton();
this.pnlCUserGroup = new System.Windows.Forms.Panel();
this.pnlUserGroup = new System.Windows.Forms.Panel();
this.SuspendLayout();
//
// btnSave
//
this.btnSave.Checked = true;
this.btnSave.Location = new System.Drawing.Point(287, 145);
this.btnSave.Name = "btnSave";
this.btnSave.Size = new System.Drawing.Size(81, 23);
this.btnSave.TabIndex = 21;
this.btnSave.Text = "";
this.btnSave.UseVisualStyleBackColor = true;
//
// btnClose
//
this.btnClose.Checked = true;
this.btnClose.Location = new System.Drawing.Point(380, 144);
this.btnClose.Name = "btnClose";
this.btnClose.Size = new System.Drawing.Size(81, 23);
this.btnClose.TabIndex = 19;
this.btnClose.Text = "";
this.btnClose.UseVisualStyleBackColor = true;
//
// pnlCUserGroup
//
this.pnlCUserGroup.Location = new System.Drawing.Point(9, 15);
this.pnlCUserGroup.Name = "pnlCUserGroup";
this.pnlCUserGroup.Size = new System.Drawing.Size(452, 40);
this.pnlCUserGroup.TabIndex = 18;
//
// pnlUserGroup
//
this.pnlUserGroup.Location = new System.Drawing.Point(9, 68);
this.pnlUserGroup.Name = "pnlUserGroup";
this.pnlUserGroup.Size = new System.Drawing.Size(452, 63);
this.pnlUserGroup.TabIndex = 17;
//
// UserGroupCopy
//
this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
this.Controls.Add(this.btnSave);
this.Controls.Add(this.btnClose);
this.Controls.Add(this.pnlCUserGroup);
this.Controls.Add(this.pnlUserGroup);
this.Name = "UserGroupCopy";
this.Size = new System.Drawing.Size(470, 180);
this.ResumeLayout(false);


        }
        #endregion
        private IContainer components = null; // 由自己添加 必须
        private ZalveZa.Controls.ERPButton btnSave;
        private ZalveZa.Controls.ERPButton btnClose;
        private System.Windows.Forms.Panel pnlCUserGroup;
        private System.Windows.Forms.Panel pnlUserGroup;
    }
}
