namespace ZalveZa.CM.Controls
{
    partial class TSCMButton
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TSCMButton));
            this.plMouseDown = new TSCMPictureLabel();
            this.plMouseMove = new TSCMPictureLabel();
            this.plNormal = new TSCMPictureLabel();
            ((System.ComponentModel.ISupportInitialize)(this.plNormal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.plMouseMove)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.plMouseDown)).BeginInit();
            this.SuspendLayout();
            // 
            // plNormal
            // 
            this.plNormal.Cursor = System.Windows.Forms.Cursors.Hand;
            this.plNormal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plNormal.Image = ((System.Drawing.Image)(resources.GetObject("plNormal.Image")));
            this.plNormal.LabelColor = System.Drawing.Color.Black;
            this.plNormal.Location = new System.Drawing.Point(0, 0);
            this.plNormal.Name = "plNormal";
            this.plNormal.Size = new System.Drawing.Size(70, 26);
            this.plNormal.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.plNormal.TabIndex = 0;
            this.plNormal.TabStop = false;
            this.plNormal.Text = "";
            // 
            // plMouseMove
            // 
            this.plMouseMove.Cursor = System.Windows.Forms.Cursors.Hand;
            this.plMouseMove.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plMouseMove.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.plMouseMove.Image = ((System.Drawing.Image)(resources.GetObject("plMouseMove.Image")));
            this.plMouseMove.LabelColor = System.Drawing.Color.White;
            this.plMouseMove.Location = new System.Drawing.Point(0, 0);
            this.plMouseMove.Name = "plMouseMove";
            this.plMouseMove.Size = new System.Drawing.Size(70, 26);
            this.plMouseMove.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.plMouseMove.TabIndex = 0;
            this.plMouseMove.TabStop = false;
            this.plMouseMove.Text = "";
            this.plMouseMove.Visible = false;
            // 
            // plMouseDown
            // 
            this.plMouseDown.Cursor = System.Windows.Forms.Cursors.Hand;
            this.plMouseDown.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plMouseDown.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.plMouseDown.Image = ((System.Drawing.Image)(resources.GetObject("plMouseDown.Image")));
            this.plMouseDown.LabelColor = System.Drawing.Color.White;
            this.plMouseDown.Location = new System.Drawing.Point(0, 0);
            this.plMouseDown.Name = "plMouseDown";
            this.plMouseDown.Size = new System.Drawing.Size(70, 26);
            this.plMouseDown.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.plMouseDown.TabIndex = 0;
            this.plMouseDown.TabStop = false;
            this.plMouseDown.Text = "";
            this.plMouseDown.Visible = false;
            // 
            // TSCMButton
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.plMouseDown);
            this.Controls.Add(this.plMouseMove);
            this.Controls.Add(this.plNormal);
            this.Name = "TSCMButton";
            this.Size = new System.Drawing.Size(70, 26);
            ((System.ComponentModel.ISupportInitialize)(this.plMouseDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.plMouseMove)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.plNormal)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        public TSCMPictureLabel plNormal;
        public TSCMPictureLabel plMouseMove;
        public TSCMPictureLabel plMouseDown;
    }
}
