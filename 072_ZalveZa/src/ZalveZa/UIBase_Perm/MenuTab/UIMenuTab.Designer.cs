namespace ZalveZa.UIBase_Perm.MenuTab
{
    using ZalveZa.IUI;
    using System.Windows.Forms;
    using ZalveZa.Helper;

    public partial class UIMenuTab : System.Windows.Forms.UserControl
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.pblTab = new System.Windows.Forms.Panel();
            this.tabApp = new AppTabControl();
            this.pnlApp = new System.Windows.Forms.Panel();
            this.pblTab.SuspendLayout();
            this.SuspendLayout();
            //
            // pblTab
            //
            this.pblTab.Controls.Add(this.tabApp);
            this.pblTab.Dock = System.Windows.Forms.DockStyle.Top;
            this.pblTab.Location = new System.Drawing.Point(0, 0);
            this.pblTab.Name = "pblTab";
            this.pblTab.Size = new System.Drawing.Size(604, 31);
            this.pblTab.TabIndex = 0;
            //
            // tabApp
            //
            this.tabApp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(244)))), ((int)(((byte)(254)))));
            this.tabApp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabApp.Location = new System.Drawing.Point(0, 0);
            this.tabApp.Name = "tabApp";
            this.tabApp.Size = new System.Drawing.Size(604, 31);
            this.tabApp.TabIndex = 1;
            //
            // pnlApp
            //
            this.pnlApp.AutoScroll = true;
            this.pnlApp.BackColor = System.Drawing.Color.White;
            this.pnlApp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlApp.Location = new System.Drawing.Point(0, 31);
            this.pnlApp.Name = "pnlApp";
            this.pnlApp.Size = new System.Drawing.Size(604, 350);
            this.pnlApp.TabIndex = 1;
            //
            // UIMenuTab
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlApp);
            this.Controls.Add(this.pblTab);
            this.Name = "UIMenuTab";
            this.Size = new System.Drawing.Size(604, 381);
            this.pblTab.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private AppTabControl tabApp;
        private Panel pblTab;
        private Panel pnlApp;
    }
}
