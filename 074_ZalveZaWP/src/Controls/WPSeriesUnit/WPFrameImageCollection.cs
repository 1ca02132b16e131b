/*
 * A WinForms user control that shows a left-docked ToolStrip of unit buttons, looked up by unit
 * type in mdicUnitProgram. UnitReplaceImage sets a button's picture and tooltip. A click on a
 * button paints every button white and the clicked one red, then raises TSSelectedUnitProgramEvent
 * with the button's Tag as an int. mdicUnitProgram must be assigned before either path runs, since
 * both dereference it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZalveZa.WP.IArgs;
using CYSAREX.DWPUB.Contants;
using ZalveZa.TD;
using System.Data;

namespace ZalveZa.WP.Controls.WPSeriesUnit
{
    public class WPFrameImageCollection : UserControl
    {
        //推拉窗组合点击事件
        public event TSSelectedUnitProgramHandler TSSelectedUnitProgramEvent;

        //单元类型对应的按钮
        //key- UnitType ; value-ToolStripButton
        public Dictionary<long, ToolStripButton> mdicUnitProgram;

        public enFrameType _enFrameType = enFrameType.enNormal;

        public long mlDoorStructSeriesID = 7;

        //是否编辑状态
        public bool mbIsEditMode = false;

        //禁止的推拉窗类型
        public string mstrForbidUnitProgramIDStr = string.Empty;

        //只显示的推拉窗类型
        public string mstrOnlyVisibleUnitProgramIDStr = string.Empty;

        public bool IsEditMode
        {
            // Write-only: there is no getter, so the value is read back through mbIsEditMode.
            set { mbIsEditMode = value; }
        }

        public WPFrameImageCollection()
        {
            InitializeComponent();
        }

        //载入推拉单元类型组合
        public void LoadUnitImage()
        {
        }


        //获取WP单元显示列表

        public DataView GetWPUniProgram()
        {
            // Every frame-type branch returns null, so callers must handle a null DataView.
            if (this._enFrameType == enFrameType.enNormal)
            {
                return null;
            }
            else if (this._enFrameType == enFrameType.enMoldBath)
            {
                return null;
            }
            else
            {
                return null;
            }
        }
        //方法弃用
        private void toolUnit_Click(object sender, EventArgs e)
        {
            if (!(sender is ToolStripButton))
                return;
            foreach (ToolStripButton item in this.mdicUnitProgram.Values)
            {
                item.BackColor = System.Drawing.Color.White;
            }
            // The type check above guarantees this cast is not null.
            ToolStripButton tsbtn = sender as ToolStripButton;
            tsbtn.BackColor = System.Drawing.Color.Red;
            // Convert.ToInt32 turns a null Tag into 0, and throws on a non-numeric Tag string.
            if (this.TSSelectedUnitProgramEvent != null)
                this.TSSelectedUnitProgramEvent(this, new TSSelectedUnitProgramArgs(null, Convert.ToInt32(tsbtn.Tag)));
        }


        //为单元组合类型图片赋值
        public void UnitReplaceImage(int iWPUnitType, System.Drawing.Image image)
        {
            ToolStripButton aButton;
            // The int unit type widens to the long key, and an unknown type leaves all buttons
            // unchanged.
            if (this.mdicUnitProgram.TryGetValue(iWPUnitType, out aButton))
            {
                aButton.Image = image;
                // A null image or an image without a Tag throws here, after the image has already
                // been set.
                aButton.ToolTipText = image.Tag.ToString();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
                imgls.Dispose();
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
            this.toolUnit = new System.Windows.Forms.ToolStrip();
            this.imgls = new System.Windows.Forms.ImageList(this.components);
            this.dtWPUnitDT = new System.Data.DataView();
            this.SuspendLayout();
            // 
            // toolUnit
            // 
            this.toolUnit.Dock = System.Windows.Forms.DockStyle.Left;
            this.toolUnit.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolUnit.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.toolUnit.Location = new System.Drawing.Point(0, 0);
            this.toolUnit.Name = "toolUnit";
            this.toolUnit.Size = new System.Drawing.Size(118, 348);
            this.toolUnit.TabIndex = 0;
            // 
            // imgls
            // 
            this.imgls.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.imgls.ImageSize = new System.Drawing.Size(81, 42);
            this.imgls.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // dtWPUnitDT
            // 
            this.dtWPUnitDT.AllowNew = false;
            this.dtWPUnitDT.Table = null;
            // 
            // WPFrameImageCollection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toolUnit);
            this.Name = "WPFrameImageCollection";
            this.Size = new System.Drawing.Size(124, 354);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// imgls was constructed with this container, so disposing the container also reaches it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStrip toolUnit;
        private System.Windows.Forms.ImageList imgls;
        private System.Data.DataView dtWPUnitDT;
    }
}
