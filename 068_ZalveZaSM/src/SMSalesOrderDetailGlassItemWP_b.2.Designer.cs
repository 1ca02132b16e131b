namespace ZalveZa.SM
{
    partial class SMSalesOrderDetailGlassItemWP_b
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
            this.timerTabFire = new System.Windows.Forms.Timer(this.components);
            this.scCalutateQty = new System.Windows.Forms.SplitContainer();
            this.tsSplitterParmAdd = new ZalveZa.SM.ParmModule.TSParmSplitter();
            this.scDoor = new System.Windows.Forms.SplitContainer();
            this.zenrovioCal = new ZalveZa.WP.Controls.DrawWindow.TSDrawWindowCal();
            this.tsItemInfo = new ZalveZa.SM.Controls.TSItemInfo();
            ((System.ComponentModel.ISupportInitialize)(this.scCalutateQty)).BeginInit();
            this.scCalutateQty.Panel1.SuspendLayout();
            this.scCalutateQty.Panel2.SuspendLayout();
            this.scCalutateQty.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scDoor)).BeginInit();
            this.scDoor.Panel1.SuspendLayout();
            this.scDoor.Panel2.SuspendLayout();
            this.scDoor.SuspendLayout();
            this.SuspendLayout();
            // 
            // timerTabFire
            // 
            this.timerTabFire.Enabled = true;
            this.timerTabFire.Interval = 200;
            // 
            // scCalutateQty
            // 
            this.scCalutateQty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scCalutateQty.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.scCalutateQty.Panel1.Controls.Add(this.tsSplitterParmAdd);
            this.scCalutateQty.Panel1.Controls.Add(this.scDoor);
            this.scCalutateQty.Panel1.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.scCalutateQty_Panel1_ControlAdded);
            this.scCalutateQty.Panel1.Layout += new System.Windows.Forms.LayoutEventHandler(this.scCalutateQty_Panel1_Layout);
            // 
            // scCalutateQty.Panel2
            // 
            this.scCalutateQty.Panel2.Controls.Add(this.tsItemInfo);
            this.scCalutateQty.Panel2.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.scCalutateQty_Panel2_ControlAdded);
            this.scCalutateQty.Panel2.Layout += new System.Windows.Forms.LayoutEventHandler(this.scCalutateQty_Panel2_Layout);
            this.scCalutateQty.Size = new System.Drawing.Size(855, 609);
            this.scCalutateQty.SplitterDistance = 520;
            this.scCalutateQty.TabIndex = 0;
            // 
            // tsSplitterParmAdd
            // 
            this.tsSplitterParmAdd.AutoSize = true;
            this.tsSplitterParmAdd.Dock = System.Windows.Forms.DockStyle.Bottom;
            // 
            // scDoor
            // 
            this.scDoor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scDoor.Location = new System.Drawing.Point(0, 16);
            this.scDoor.Name = "scDoor";
            this.scDoor.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // scDoor.Panel1
            // 
            this.scDoor.Panel1.Controls.Add(this.zenrovioCal);
            this.scDoor.Panel1.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.scDoor_Panel1_ControlAdded);
            this.scDoor.Panel1.Layout += new System.Windows.Forms.LayoutEventHandler(this.scDoor_Panel1_Layout);
            this.scDoor.Size = new System.Drawing.Size(855, 504);
            this.scDoor.SplitterDistance = 263;
            this.scDoor.TabIndex = 0;
            // 
            // zenrovioCal
            // 
            this.zenrovioCal.AutoScroll = true;
            this.zenrovioCal.DefaultScale = 1;
            this.zenrovioCal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zenrovioCal.DRItem = null;
            this.zenrovioCal.IsInvoice = false;
            this.zenrovioCal.Location = new System.Drawing.Point(0, 0);
            this.zenrovioCal.Name = "zenrovioCal";
            this.zenrovioCal.Page = null;
            this.zenrovioCal.PriceDataRow = null;
            this.zenrovioCal.Scale = 1;
            this.zenrovioCal.Size = new System.Drawing.Size(855, 504);
            this.zenrovioCal.TabIndex = 0;
            this.zenrovioCal.WPColorNCodeName = null;
            this.zenrovioCal.WPGlassNCodeID = null;
            // 
            // tsItemInfo
            // 
            this.tsItemInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tsItemInfo.FillColor = false;
            this.tsItemInfo.Location = new System.Drawing.Point(0, 16);
            this.tsItemInfo.Name = "tsItemInfo";
            this.tsItemInfo.PageParam = null;
            this.tsItemInfo.Size = new System.Drawing.Size(855, 69);
            this.tsItemInfo.TabIndex = 0;
            // 
            // SMSalesOrderDetailGlassItemWP_b
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.scCalutateQty);
            this.Name = "SMSalesOrderDetailGlassItemWP_b";
            this.Size = new System.Drawing.Size(855, 609);
            this.scCalutateQty.Panel1.ResumeLayout(false);
            this.scCalutateQty.Panel1.PerformLayout();
            this.scCalutateQty.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scCalutateQty)).EndInit();
            this.scCalutateQty.ResumeLayout(false);
            this.scDoor.Panel1.ResumeLayout(false);
            this.scDoor.Panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scDoor)).EndInit();
            this.scDoor.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Timer timerTabFire;
        private System.Windows.Forms.SplitContainer scCalutateQty;
        private System.Windows.Forms.SplitContainer scDoor;
        private ZalveZa.WP.Controls.DrawWindow.TSDrawWindowCal zenrovioCal;
        private ZalveZa.SM.Controls.TSItemInfo tsItemInfo;
        private ZalveZa.SM.ParmModule.TSParmSplitter tsSplitterParmAdd;

    }
}
