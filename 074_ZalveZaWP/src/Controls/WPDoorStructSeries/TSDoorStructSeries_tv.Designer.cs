#pragma warning disable 1591

namespace ZalveZa.WP.Controls.WPDoorStructSeries
{
    partial class TSDoorStructSeries_tv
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
            this.components = new System.ComponentModel.Container();
            this.treeViewAllDoorStructSeries = new System.Windows.Forms.TreeView();
            this.menuStripWorking = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.该TSTree已定制为一级目录下只有门斯诺系列ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.添加TSTree同级目录TSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.添加TSTree子目录TSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除TSTree目录及数据库信息TSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStripWorking.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeViewAllDoorStructSeries
            // 
            this.treeViewAllDoorStructSeries.BackColor = System.Drawing.SystemColors.Control;
            this.treeViewAllDoorStructSeries.CheckBoxes = true;
            this.treeViewAllDoorStructSeries.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewAllDoorStructSeries.FullRowSelect = true;
            this.treeViewAllDoorStructSeries.HideSelection = false;
            this.treeViewAllDoorStructSeries.Location = new System.Drawing.Point(0, 0);
            this.treeViewAllDoorStructSeries.Name = "treeViewAllDoorStructSeries";
            this.treeViewAllDoorStructSeries.ShowPlusMinus = false;
            this.treeViewAllDoorStructSeries.Size = new System.Drawing.Size(150, 150);
            this.treeViewAllDoorStructSeries.TabIndex = 0;
            this.treeViewAllDoorStructSeries.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewAllDoorStructSeries_AfterSelect);
            this.treeViewAllDoorStructSeries.MouseClick += new System.Windows.Forms.MouseEventHandler(this.treeViewAllDoorStructSeries_MouseClick);
            // 
            // menuStripWorking
            // 
            this.menuStripWorking.Font = new System.Drawing.Font("宋体", 9F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.menuStripWorking.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.该TSTree已定制为一级目录下只有门斯诺系列ToolStripMenuItem,
            this.添加TSTree同级目录TSToolStripMenuItem,
            this.添加TSTree子目录TSToolStripMenuItem,
            this.删除TSTree目录及数据库信息TSToolStripMenuItem});
            this.menuStripWorking.Name = "menuStripWorking";
            this.menuStripWorking.Size = new System.Drawing.Size(247, 92);
            this.menuStripWorking.Opening += new System.ComponentModel.CancelEventHandler(this.menuStripWorking_Opening);
            // 
            // 该TSTree已定制为一级目录下只有门斯诺系列ToolStripMenuItem
            // 
            this.该TSTree已定制为一级目录下只有门斯诺系列ToolStripMenuItem.Name = "该TSTree已定制为一级目录下只有门斯诺系列ToolStripMenuItem";
            this.该TSTree已定制为一级目录下只有门斯诺系列ToolStripMenuItem.Size = new System.Drawing.Size(246, 22);
            this.该TSTree已定制为一级目录下只有门斯诺系列ToolStripMenuItem.Text = "该TSTree已定制为一级目录下只有门斯诺系列";
            // 
            // 添加TSTree同级目录TSToolStripMenuItem
            // 
            this.添加TSTree同级目录TSToolStripMenuItem.Name = "添加TSTree同级目录TSToolStripMenuItem";
            this.添加TSTree同级目录TSToolStripMenuItem.Size = new System.Drawing.Size(246, 22);
            this.添加TSTree同级目录TSToolStripMenuItem.Text = "添加TSTree同级目录(&S)";
            this.添加TSTree同级目录TSToolStripMenuItem.Click += new System.EventHandler(this.添加TSTree同级目录TSToolStripMenuItem_Click);
            // 
            // 添加TSTree子目录TSToolStripMenuItem
            // 
            this.添加TSTree子目录TSToolStripMenuItem.Name = "添加TSTree子目录TSToolStripMenuItem";
            this.添加TSTree子目录TSToolStripMenuItem.Size = new System.Drawing.Size(246, 22);
            this.添加TSTree子目录TSToolStripMenuItem.Text = "添加TSTree子目录(&S)";
            this.添加TSTree子目录TSToolStripMenuItem.Click += new System.EventHandler(this.添加TSTree子目录TSToolStripMenuItem_Click);
            // 
            // 删除TSTree目录及数据库信息TSToolStripMenuItem
            // 
            this.删除TSTree目录及数据库信息TSToolStripMenuItem.Name = "删除TSTree目录及数据库信息TSToolStripMenuItem";
            this.删除TSTree目录及数据库信息TSToolStripMenuItem.Size = new System.Drawing.Size(246, 22);
            this.删除TSTree目录及数据库信息TSToolStripMenuItem.Text = "删除TSTree目录及数据库信息(&D)";
            this.删除TSTree目录及数据库信息TSToolStripMenuItem.Click += new System.EventHandler(this.删除TSTree目录及数据库信息TSToolStripMenuItem_Click);
            // 
            // TSDoorStructSeries_tv
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.treeViewAllDoorStructSeries);
            this.Name = "TSDoorStructSeries_tv";
            this.Size = new System.Drawing.Size(150, 150);
            this.menuStripWorking.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TreeView treeViewAllDoorStructSeries;
        private System.Windows.Forms.ContextMenuStrip menuStripWorking;
        private System.Windows.Forms.ToolStripMenuItem 该TSTree已定制为一级目录下只有门斯诺系列ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 添加TSTree同级目录TSToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 添加TSTree子目录TSToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 删除TSTree目录及数据库信息TSToolStripMenuItem;

    }
}
#pragma warning restore 1591
