using ZalveZa.UIBase;
namespace ZalveZa.CM
{
    partial class CMUpdateProduct
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnFactorySeries;
        private System.Windows.Forms.Button btnBOMDoor;
        private System.Windows.Forms.Button btnCustomType;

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

        #region Web 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnBOMDoor = new System.Windows.Forms.Button();
            this.btnFactorySeries = new System.Windows.Forms.Button();
            this.btnCustomType = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnBOMDoor
            // 
            this.btnBOMDoor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBOMDoor.Location = new System.Drawing.Point(17, 76);
            this.btnBOMDoor.Name = "btnBOMDoor";
            this.btnBOMDoor.Size = new System.Drawing.Size(197, 34);
            this.btnBOMDoor.TabIndex = 3;
            this.btnBOMDoor.Text = "";
            this.btnBOMDoor.UseVisualStyleBackColor = true;
            // 
            // btnFactorySeries
            // 
            this.btnFactorySeries.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFactorySeries.Location = new System.Drawing.Point(17, 18);
            this.btnFactorySeries.Name = "btnFactorySeries";
            this.btnFactorySeries.Size = new System.Drawing.Size(197, 34);
            this.btnFactorySeries.TabIndex = 2;
            this.btnFactorySeries.Text = "btnFactorySeries";
            this.btnFactorySeries.UseVisualStyleBackColor = true;
            // 
            // btnCustomType
            // 
            this.btnCustomType.Font = new System.Drawing.Font("宋体", 8F);
            this.btnCustomType.Location = new System.Drawing.Point(93, 53);
            this.btnCustomType.Name = "btnCustomType";
            this.btnCustomType.Size = new System.Drawing.Size(41, 20);
            this.btnCustomType.TabIndex = 4;
            this.btnCustomType.Text = "";
            this.btnCustomType.UseVisualStyleBackColor = true;
            // 
            // CMUpdateProduct
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnCustomType);
            this.Controls.Add(this.btnBOMDoor);
            this.Controls.Add(this.btnFactorySeries);
            this.Name = "CMUpdateProduct";
            this.PageTitle = "";
            this.Size = new System.Drawing.Size(230, 128);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
