using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ZalveZa.UIBase_Perm.MenuTab
{
    public class UIMenuGroup : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// 总宽度，从左边距开始计算
        /// </summary>
        private int totalWidth = 30;
        private int totalHeight = 20;
        private string text = "";
        private int horMargin;
        private List<Control> menuControls;
        /// <summary>
        /// 每个按钮的宽度
        /// </summary>
        private int buttonWidth = -1;
        private int buttonHeight = -1;
        private int rowItemCountMAX = -1;
        private bool isMiddleCenter;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// 菜单组
        /// </summary>
        /// <param name="strTitle">标题</param>
        public UIMenuGroup(string strTitle)
        {
            InitializeComponent();

            this.text = strTitle;

            this.menuControls = new List<Control>();

            this.Paint += new PaintEventHandler(UIFunctionDivButtonGroup_Paint);
        }

        private void UIFunctionDivButtonGroup_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                int x = this.text.Length * 14 + 40 + 20;
                System.Drawing.Graphics a = e.Graphics;
                
                using (Font titleFont = new Font("宋体", 14, FontStyle.Bold, GraphicsUnit.Pixel)) a.DrawString(this.text, titleFont, Brushes.SkyBlue, 40, 2);
                a.FillRectangle(Brushes.SkyBlue,new Rectangle(5, 10, 20, 1));
                a.FillRectangle(Brushes.SkyBlue, new Rectangle(x, 10, this.Width - 70, 1));
            }
            catch(Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        public void Add(System.Windows.Forms.Control ctlMenu)
        {
            int xRowItemCountMAX = 0;
            if (ZalveZa.AppConfig.Settings.ClientSoftFlag == ZalveZa.AppConfig.Settings.enClientSoftFlag.WinCE)
            {
                xRowItemCountMAX = 8;
            }
            else
            {
                xRowItemCountMAX = 6;
            }

            int xRowItemCountMAX_ = this.RowItemCountMAX == -1 ? xRowItemCountMAX : this.RowItemCountMAX;
            int xButtonHeight = this.ButtonHeight == -1 ? (ZalveZa.AppConfig.Settings.ClientSoftFlag == ZalveZa.AppConfig.Settings.enClientSoftFlag.WinCE ? 80 : 100) : this.ButtonHeight;
            int xButtonWidth = this.ButtonWidth==-1? (ctlMenu.Width > 120 ? ctlMenu.Width : 120) : (ctlMenu.Width > this.ButtonWidth ? ctlMenu.Width : this.ButtonWidth);

            if (this.totalWidth + xButtonWidth > 60 + (xButtonWidth * xRowItemCountMAX_))
            {
                //另启一行
                this.totalWidth = 30;
                this.totalHeight += xButtonHeight;
                this.Height += xButtonHeight;
            }
            //控件显示位置
            ctlMenu.Location = this.IsMiddleCenter ? new System.Drawing.Point(this.totalWidth + ((xButtonWidth - ctlMenu.Width) / 2), this.totalHeight) :new Point(this.totalWidth, this.totalHeight);

            this.totalWidth += xButtonWidth;
            this.Controls.Add(ctlMenu); 
        }

        /// <summary>
        /// 从左边开始计算的总宽度
        /// </summary>
        public int TotalWidth
        {
            get { return this.totalWidth; }
        }

        /// <summary>
        /// 每个按钮的宽度，若不设置将根据表格的实际宽度自动设置
        /// </summary>
        public int ButtonWidth
        {
            get { return buttonWidth; }
            set { buttonWidth = value; }
        }

        /// <summary>
        /// 每个按钮的高度
        /// </summary>
        public int ButtonHeight
        {
            get { return this.buttonHeight; }
            set { this.buttonHeight = value; }
        }

        public int RowItemCountMAX
        {
            get { return this.rowItemCountMAX; }
            set { this.rowItemCountMAX = value; }
        }

        public bool IsMiddleCenter
        {
            get { return this.isMiddleCenter; }
            set { this.isMiddleCenter = value; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null) this.components.Dispose();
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
            this.SuspendLayout();
            // 
            // UIMenuGroup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "UIMenuGroup";
            this.Size = new System.Drawing.Size(536, 110);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
