using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZalveZa.SM.MaterialConfig
{
    public partial class MMItemCompany_q
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.pnlAll = new System.Windows.Forms.Panel();
            this.pnlGrid = new System.Windows.Forms.Panel();
            this.pnlTree = new System.Windows.Forms.Panel();
            this.nCodePage = new ZalveZa.UIBase_Perm.Controls.BDNCodePage_tv();
            this.pnlAll.SuspendLayout();
            this.pnlTree.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(897, 44);
            // 
            // pnlButton
            // 
            this.pnlButton.Size = new System.Drawing.Size(897, 40);
            // 
            // pnlAll
            // 
            this.pnlAll.Controls.Add(this.pnlGrid);
            this.pnlAll.Controls.Add(this.pnlTree);
            this.pnlAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAll.Location = new System.Drawing.Point(0, 84);
            this.pnlAll.Name = "pnlAll";
            this.pnlAll.Size = new System.Drawing.Size(897, 472);
            this.pnlAll.TabIndex = 0;
            // 
            // pnlGrid
            // 
            this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGrid.Location = new System.Drawing.Point(206, 0);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Size = new System.Drawing.Size(691, 472);
            this.pnlGrid.TabIndex = 0;
            // 
            // pnlTree
            // 
            this.pnlTree.Controls.Add(this.nCodePage);
            this.pnlTree.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlTree.Location = new System.Drawing.Point(0, 0);
            this.pnlTree.Name = "pnlTree";
            this.pnlTree.Size = new System.Drawing.Size(206, 472);
            this.pnlTree.TabIndex = 0;
            // 
            // nCodePage
            // 
            this.nCodePage.CanNodeMove = false;
            this.nCodePage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nCodePage.IsExpand = false;
            this.nCodePage.Location = new System.Drawing.Point(0, 0);
            this.nCodePage.Name = "tvList";
            this.nCodePage.NCodeIDStr = "";
            this.nCodePage.RootName = null;
            this.nCodePage.SelectedItemName = null;
            this.nCodePage.SelectedItemTitle = null;
            this.nCodePage.Size = new System.Drawing.Size(206, 472);
            this.nCodePage.TabIndex = 13;
            this.nCodePage.TreeType = 0;
            this.nCodePage.TreeViewDataSource = null;
            this.nCodePage.TVNCodeClassID = 0;
            //
            // MMItemCompany_q
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlAll);
            this.Name = "MMItemCompany_q";
            this.Size = new System.Drawing.Size(897, 556);
            this.Controls.SetChildIndex(this.pnlButton, 0);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.pnlAll, 0);
            this.pnlAll.ResumeLayout(false);
            this.pnlTree.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlAll;
        private System.Windows.Forms.Panel pnlTree;
        private System.Windows.Forms.Panel pnlGrid;
        private UIBase_Perm.Controls.BDNCodePage_tv nCodePage;
    }

}
