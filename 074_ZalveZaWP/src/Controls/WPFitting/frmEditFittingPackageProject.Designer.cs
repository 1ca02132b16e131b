namespace ZalveZa.WP.Controls.WPFitting
{
    partial class frmEditFittingPackageProject
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (!this.DesignMode)
                {
                    System.Drawing.Image editormanImg = this.pbEditPackageProject.BackgroundImage;
                    this.pbEditPackageProject.BackgroundImage = null;
                    editormanImg.Dispose();

                    // Design 환경이 아닐때만 Dispose
                    if (this.components != null)
                        this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region 구성요소 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEditFittingPackageProject));
            this.goBasePanel = new System.Windows.Forms.Panel();
            this.TSPnMainPnl = new ZalveZa.UIControl.TSPanel();
            this.gboxMain = new System.Windows.Forms.GroupBox();
            this.gboxTab = new System.Windows.Forms.GroupBox();
            this.gboxTSPageIDTemp = new System.Windows.Forms.GroupBox();
            this.pbEditPackageProject = new System.Windows.Forms.PictureBox();
            this.pnlCover = new System.Windows.Forms.Panel();
            this.goBasePanel.SuspendLayout();
            this.TSPnMainPnl.SuspendLayout();
            this.gboxMain.SuspendLayout();
            this.gboxTab.SuspendLayout();
            this.gboxTSPageIDTemp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbEditPackageProject)).BeginInit();
            this.SuspendLayout();
            // 
            // UIPageBase_FormBtnIC
            // 
            this.UIPageBase_FormBtnIC.Location = new System.Drawing.Point(950, 43);
            this.UIPageBase_FormBtnIC.Size = new System.Drawing.Size(85, 200);
            // 
            // UIPageBase_CloseBtnIC
            // 
            this.UIPageBase_CloseBtnIC.Location = new System.Drawing.Point(952, 5);
            // 
            // goBasePanel
            // 
            this.goBasePanel.Controls.Add(this.TSPnMainPnl);
            this.goBasePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.goBasePanel.Location = new System.Drawing.Point(0, 0);
            this.goBasePanel.Name = "goBasePanel";
            this.goBasePanel.Size = new System.Drawing.Size(1044, 520);
            this.goBasePanel.TabIndex = 1000;
            // 
            // TSPnMainPnl
            // 
            this.TSPnMainPnl.BackColor = System.Drawing.Color.Gainsboro;
            this.TSPnMainPnl.BandingColor = System.Drawing.Color.DodgerBlue;
            this.TSPnMainPnl.BandingGradiantColor = System.Drawing.Color.MidnightBlue;
            this.TSPnMainPnl.CaptionColor = System.Drawing.Color.White;
            this.TSPnMainPnl.ColorBanding = false;
            this.TSPnMainPnl.Controls.Add(this.gboxMain);
            this.TSPnMainPnl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TSPnMainPnl.GradiantAlignment = ZalveZa.UIControl.enTSGradiantAlignment.TopToBottom;
            this.TSPnMainPnl.GroupBoxStyle = false;
            this.TSPnMainPnl.Location = new System.Drawing.Point(0, 0);
            this.TSPnMainPnl.Name = "TSPnMainPnl";
            this.TSPnMainPnl.Padding = new System.Windows.Forms.Padding(5, 50, 5, 7);
            this.TSPnMainPnl.ShowCaption = true;
            this.TSPnMainPnl.ShowIMGButton = false;
            this.TSPnMainPnl.Size = new System.Drawing.Size(1044, 520);
            this.TSPnMainPnl.TabIndex = 15;
            this.TSPnMainPnl.TSPanelMemberType = ZalveZa.UIControl.enTSPanelType.TSPanelMain;
            this.TSPnMainPnl.Text = "부재메니저";
            // 
            // gboxMain
            // 
            this.gboxMain.BackColor = System.Drawing.Color.White;
            this.gboxMain.Controls.Add(this.pnlCover);
            this.gboxMain.Controls.Add(this.gboxTab);
            this.gboxMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gboxMain.Font = new System.Drawing.Font("새굴림", 9F);
            this.gboxMain.Location = new System.Drawing.Point(5, 50);
            this.gboxMain.Name = "gboxMain";
            this.gboxMain.Padding = new System.Windows.Forms.Padding(4);
            this.gboxMain.Size = new System.Drawing.Size(1034, 463);
            this.gboxMain.TabIndex = 15;
            this.gboxMain.TabStop = false;
            this.gboxMain.Text = "组件专家";
            // 
            // gboxTab
            // 
            this.gboxTab.BackColor = System.Drawing.Color.White;
            this.gboxTab.Controls.Add(this.gboxTSPageIDTemp);
            this.gboxTab.Dock = System.Windows.Forms.DockStyle.Left;
            this.gboxTab.Location = new System.Drawing.Point(4, 19);
            this.gboxTab.Name = "gboxTab";
            this.gboxTab.Padding = new System.Windows.Forms.Padding(5);
            this.gboxTab.Size = new System.Drawing.Size(1026, 440);
            this.gboxTab.TabIndex = 17;
            this.gboxTab.TabStop = false;
            this.gboxTab.Text = " ";
            // 
            // gboxTSPageIDTemp
            // 
            this.gboxTSPageIDTemp.BackColor = System.Drawing.Color.White;
            this.gboxTSPageIDTemp.Controls.Add(this.pbEditPackageProject);
            this.gboxTSPageIDTemp.Dock = System.Windows.Forms.DockStyle.Left;
            this.gboxTSPageIDTemp.Location = new System.Drawing.Point(5, 24);
            this.gboxTSPageIDTemp.Name = "gboxTSPageIDTemp";
            this.gboxTSPageIDTemp.Padding = new System.Windows.Forms.Padding(5);
            this.gboxTSPageIDTemp.Size = new System.Drawing.Size(1015, 410);
            this.gboxTSPageIDTemp.TabIndex = 0;
            this.gboxTSPageIDTemp.TabStop = false;
            this.gboxTSPageIDTemp.Text = "TSPageID 임시용 (삭제요)";
            // 
            // pbEditPackageProject
            // 
            this.pbEditPackageProject.BackgroundImage = global::ZalveZa.WP.Properties.Resources.FittingNewPackage;
            this.pbEditPackageProject.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbEditPackageProject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbEditPackageProject.Location = new System.Drawing.Point(5, 24);
            this.pbEditPackageProject.Name = "pbEditPackageProject";
            this.pbEditPackageProject.Size = new System.Drawing.Size(1005, 381);
            this.pbEditPackageProject.TabIndex = 1;
            this.pbEditPackageProject.TabStop = false;
            // 
            // pnlCover
            // 
            this.pnlCover.BackColor = System.Drawing.Color.White;
            this.pnlCover.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCover.Location = new System.Drawing.Point(4, 19);
            this.pnlCover.Name = "pnlCover";
            this.pnlCover.Size = new System.Drawing.Size(1026, 440);
            this.pnlCover.TabIndex = 18;
            // 
            // frmEditFittingPackageProject
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(1044, 520);
            this.Controls.Add(this.goBasePanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmEditFittingPackageProject";
            this.Text = "新建Fitting分包工程";
            this.Controls.SetChildIndex(this.goBasePanel, 0);
            this.goBasePanel.ResumeLayout(false);
            this.TSPnMainPnl.ResumeLayout(false);
            this.gboxMain.ResumeLayout(false);
            this.gboxTab.ResumeLayout(false);
            this.gboxTSPageIDTemp.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbEditPackageProject)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel goBasePanel;
        private ZalveZa.UIControl.TSPanel TSPnMainPnl;
        private System.Windows.Forms.GroupBox gboxMain;
        private System.Windows.Forms.GroupBox gboxTab;
        private System.Windows.Forms.GroupBox gboxTSPageIDTemp;
        private System.Windows.Forms.PictureBox pbEditPackageProject;
        private System.Windows.Forms.Panel pnlCover;
    }
}
