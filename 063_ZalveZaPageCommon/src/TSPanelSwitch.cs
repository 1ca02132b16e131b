/*
 * A user control that shows one of two background images and swaps them when its embedded TSSwitch
 * reports a new selection. The constructor resolves both images: a bg.png or bg1.png file in the
 * startup folder is used when present, otherwise the matching embedded resource. The control then
 * wires the switch's selection event, its own resize and its load handler. On resize the switch is
 * kept pinned to the bottom-right corner.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using ZalveZa.Properties;
using System.IO;
using ZalveZa.Helper;


namespace ZalveZa.PageCommon
{
    public class TSPanelSwitch : System.Windows.Forms.UserControl
    {
        private System.Drawing.Image bgImage;
        private System.Drawing.Image bg1Image;
        private System.Drawing.Image currentImage;
        private System.ComponentModel.IContainer components;
        private ZalveZa.PageCommon.TSSwitch tsSwitch1;

        public TSPanelSwitch()
        {
            InitializeComponent();
            {
                // Each image is looked up separately, so one file can override its resource while
                // the other image still comes from resources.
                string startupPath = Application.StartupPath;
                if (File.Exists(startupPath + "\\bg.png"))
                {
                    try
                    {
                        bgImage = Image.FromFile(startupPath + "\\bg.png");
                    }
                    catch (Exception ex)
                    {
                        WinFunction.DealWithError(ex);
                    }
                }
                else
                {
                    bgImage = Resources.bg;
                }

                if (File.Exists(startupPath + "\\bg1.png"))
                {
                    try
                    {
                        bg1Image = Image.FromFile(startupPath + "\\bg1.png");
                    }
                    catch (Exception ex)
                    {
                        WinFunction.DealWithError(ex);
                    }
                }
                else
                {
                    bg1Image = Resources.bg1;
                }
            }
            // Index 0 is the starting selection, so the first image is current before any switch
            // event arrives.
            currentImage = bgImage;
            // Handlers are attached after InitializeComponent because tsSwitch1 only exists once
            // that method has created it.
            tsSwitch1.TSSelectTabIndexChanged += new TSSelectTabIndexHandler(this.tsSwitch1_TSSelectTabIndexChanged);
            this.SizeChanged += new System.EventHandler(this.TSPanelSwitch_SizeChanged);
            this.Load += new System.EventHandler(this.TSPanelSwitch_Load);
        }

        private void TSPanelSwitch_Load(object sender, EventArgs e)
        {
            BackgroundImage = bgImage;
        }

        private void TSPanelSwitch_SizeChanged(object sender, EventArgs e)
        {
            // With the designer sizes of 300x245 for the control and 49x26 for the switch, the
            // switch lands at (251, 219), flush with the bottom-right corner.
            tsSwitch1.Location = new Point(this.Width - tsSwitch1.Width, this.Height - tsSwitch1.Height);
        }

        private void tsSwitch1_TSSelectTabIndexChanged(object sender, TSSelectTabIndexArgs e)
        {
            this.Invalidate();
            // Only indexes 0 and 1 change the image, matching the TSTabCount of 2 set on the
            // switch; any other index keeps the current background.
            if (e.SelectIndex == 0)
            {
                currentImage = bgImage;
                BackgroundImage = bgImage;
            }
            else if (e.SelectIndex == 1)
            {
                currentImage = bg1Image;
                BackgroundImage = bg1Image;
            }
        }

        /// <summary>
        /// 界面重绘
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }

        /// <summary>
        /// 清理当前使用的所有资源。
        /// </summary>
        /// <param name="disposing">若应释放托管资源，则为 true；否则为 false。</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TSPanelSwitch));
            this.tsSwitch1 = new ZalveZa.PageCommon.TSSwitch();
            this.SuspendLayout();
            // 
            // tsSwitch1
            // 
            this.tsSwitch1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tsSwitch1.BackgroundImage")));
            this.tsSwitch1.Location = new System.Drawing.Point(180, 216);
            this.tsSwitch1.Name = "tsSwitch1";
            this.tsSwitch1.Size = new System.Drawing.Size(49, 26);
            this.tsSwitch1.TabIndex = 0;
            this.tsSwitch1.TSTabCount = 2;
            // 
            // TSPanelSwitch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tsSwitch1);
            this.Name = "TSPanelSwitch";
            this.Size = new System.Drawing.Size(300, 245);
            this.ResumeLayout(false);
        }

        #endregion
    }
        /// <summary>
        /// Carries the tab index that a TSSwitch selected to handlers of its
        /// TSSelectTabIndexChanged event.
        /// </summary>
        public class TSSelectTabIndexArgs
        {
            public int SelectIndex;
            public TSSelectTabIndexArgs(int SelectIndex)
            {
                this.SelectIndex = SelectIndex;
            }
        }

}
