/*
 * Lays out a toolbar with a search button and a print button above a TSWPWindowSuiteLeafDrawing,
 * which fills the rest of the control. GetgrdID stores a door ID and a series ID in static fields,
 * so every instance sees the same values until the next call. InitializeComponent wires the two
 * toolbar buttons to their click handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using CYSAREX.DWPUB.Contants;
using CYSAREX.Data;
using ZalveZa.PERef;
using ZalveZa.TD;

namespace ZalveZa.WP
{
    public class TSWPWindowSuiteLeaf : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Public and static, so any code can read it without an instance; GetgrdID writes it.
        /// </summary>
        public static long DoorID = 0;
        private static long m_DoorStructSeriesID = 0;
        #region 设计器生成的代码
        private System.ComponentModel.IContainer components;
        private ERPToolStrip erpToolStrip1;
        private ERPToolButton SearchCode;
        private ERPToolButton tb_RecordPrt;
        private TSWPWindowSuiteLeafDrawing tsdwrIndex;
        #endregion
        public TSWPWindowSuiteLeaf()
        {
            InitializeComponent();
        }
        protected override void OnLoad(EventArgs e)
        {
           
        }

        /// <summary>
        /// Overwrites both static values at once, so a later call replaces them for every instance.
        /// </summary>
        public static void GetgrdID(long id, long DoorStructSeriesID)
        {
            DoorID = id;
            m_DoorStructSeriesID = DoorStructSeriesID;
        }
       
        /// <summary>
        /// 系列ID 
        /// </summary>
        public long FactorySeriesID { set; get; }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SearchCode_Click(object sender, EventArgs e)
        { }
        private void tb_RecordPrt_Click(object sender, EventArgs e)
        {
            
        }

      

        /// <summary>
        /// 载入编号图片
        /// </summary>
        public void LoadImage()
        {
        }

        /// <summary>
        /// Disposes the designer container only on an explicit Dispose, then lets the base class
        /// release the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {  
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }            
            }
            base.Dispose(disposing);


        }
        /// <summary>
        /// The drawing control starts at y 21, the toolbar's height, and fills the area left below
        /// the toolbar.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TSWPWindowSuiteLeaf));
            this.erpToolStrip1 = new ZalveZa.Controls.ERPToolStrip();
            this.SearchCode = new ZalveZa.Controls.ERPToolButton();
            this.tb_RecordPrt = new ZalveZa.Controls.ERPToolButton();
            this.tsdwrIndex = new TSWPWindowSuiteLeafDrawing();
            this.erpToolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // erpToolStrip1
            // 
            this.erpToolStrip1.ImageScalingSize = new System.Drawing.Size(17, 17);
            this.erpToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SearchCode,
            this.tb_RecordPrt});
            this.erpToolStrip1.Location = new System.Drawing.Point(0, 0);
            this.erpToolStrip1.Name = "erpToolStrip1";
            this.erpToolStrip1.Size = new System.Drawing.Size(817, 21);
            this.erpToolStrip1.TabIndex = 1;
            this.erpToolStrip1.Text = "erpToolStrip1";
            // 
            // SearchCode
            // 
            this.SearchCode.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.SearchCode.AutoSize = false;
            this.SearchCode.BackColor = System.Drawing.Color.Transparent;
            this.SearchCode.Image = ((System.Drawing.Image)(resources.GetObject("SearchCode.Image")));
            this.SearchCode.ImageTransparentColor = System.Drawing.Color.White;
            this.SearchCode.Name = "SearchCode";
            this.SearchCode.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.SearchCode.Size = new System.Drawing.Size(21, 18);
            this.SearchCode.Tag = "高级查询?";
            this.SearchCode.Text = "高级查询";
            this.SearchCode.Click += new System.EventHandler(this.SearchCode_Click);
            // 
            // tb_RecordPrt
            // 
            this.tb_RecordPrt.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tb_RecordPrt.AutoSize = false;
            this.tb_RecordPrt.BackColor = System.Drawing.Color.Transparent;
            this.tb_RecordPrt.Image = ((System.Drawing.Image)(resources.GetObject("tb_RecordPrt.Image")));
            this.tb_RecordPrt.ImageTransparentColor = System.Drawing.Color.White;
            this.tb_RecordPrt.Name = "tb_RecordPrt";
            this.tb_RecordPrt.Size = new System.Drawing.Size(23, 18);
            this.tb_RecordPrt.Text = "打印";
            this.tb_RecordPrt.Click += new System.EventHandler(this.tb_RecordPrt_Click);
            // 
            // tsdwrIndex
            // 
            this.tsdwrIndex.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tsdwrIndex.FactorySeriesID = ((long)(0));
            this.tsdwrIndex.Location = new System.Drawing.Point(0, 21);
            this.tsdwrIndex.Name = "tsdwrIndex";
            this.tsdwrIndex.Size = new System.Drawing.Size(817, 516);
            this.tsdwrIndex.TabIndex = 2;
            // 
            // TSWPWindowSuiteLeaf
            // 
            this.Controls.Add(this.tsdwrIndex);
            this.Controls.Add(this.erpToolStrip1);
            this.Name = "TSWPWindowSuiteLeaf";
            this.Size = new System.Drawing.Size(817, 537);
            this.erpToolStrip1.ResumeLayout(false);
            this.erpToolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
