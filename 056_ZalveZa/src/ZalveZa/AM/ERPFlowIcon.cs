/*
 * A clickable menu tile that stacks an image above a caption and centres both on the wider of the
 * two. Setting Image or MenuText re-runs the layout, which also resizes the control to fit.
 * Hovering the picture or caption turns the caption dark red, shows a tooltip if one is set and
 * raises the control's own MouseEnter; leaving turns it black again. A left mouse press runs the
 * base handler and ShowForm between operation start and end notifications, and any exception goes
 * to WinFunction.DealWithError.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.Helper;
using ZalveZa.BaseType;

namespace ZalveZa.AM
{
    public class ERPFlowIcon : UserControl
    {
        private System.Windows.Forms.PictureBox picIcon;
        private System.Windows.Forms.Label lblText;
        private int _MenuID;
        /// <summary>
        /// ShowTips and HidTips skip the tooltip while this is null.
        /// </summary>
        private ToolTip _tip;

        private string _ImageName;
        private string _PageURL;
        private string _Module;

        public ERPFlowIcon()
        {
            // PageURL and Module start as empty strings rather than null, while ImageName starts
            // null.
            _PageURL = "";
            _Module = "";
            InitializeComponent();
        }

        /// <summary>
        /// 菜单ID
        /// </summary>
        [DefaultValue(0)]
        public int MenuID
        {
            get { return _MenuID; }
            set { _MenuID = value; }
        }

        /// <summary>
        /// 链接地址
        /// </summary>
        public string PageURL
        {
            get { return _PageURL; }
            set { _PageURL = value; }
        }

        public string Module
        {
            get { return _Module;}
            set { _Module = value;}
        }

        /// <summary>
        /// 图像
        /// </summary>
        public PictureBox PicBox
        {
            // Exposes the inner control directly, so changing its image or size through this
            // reference does not re-run AdjustPosition the way the Image setter does.
            get { return picIcon; }
        }

        /// <summary>
        /// 标题
        /// </summary>
        public Label LabelText
        {
            // Editing the caption through this reference also skips the relayout that MenuText
            // performs.
            get { return lblText; }
        }

        public string ImageName
        {
            get { return _ImageName; }
            set { _ImageName = value; }
        }

        /// <summary>
        /// 图像
        /// </summary>
        public System.Drawing.Image Image
        {
            get { return picIcon.Image; }
            set 
            { 
                // The picture box auto-sizes to its image, so AdjustPosition must run after the
                // assignment to read the new width.
                picIcon.Image = value;
                AdjustPosition();
            }
        }

        public string MenuText
        {
            get { return lblText.Text; }
            set 
            { 
                // The label auto-sizes to its text, and the relayout then centres it against the
                // picture.
                lblText.Text = value;
                AdjustPosition();
            }
        }

        #region 修饰函数
        private void picIcon_Click(object sender, System.Windows.Forms.MouseEventArgs e)
        {
        }

        private void picIcon_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
		    try
			{
			   // Forwards a press on the picture to this control's override, so it is handled the
			   // same way as a press on the control itself.
			   OnMouseDown(e);
			}
			catch (Exception ex)
			{
			   WinFunction.DealWithError(ex);
			}
        }

        //关键是控件的Mousedown事件，必须这样写
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Other buttons return before the start notification, so start and end are only ever
            // raised as a pair.
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            //调用操作开始事件
            OperationEvent.RaiseOperationStart();
            try
            {
                // Runs this control's MouseDown subscribers before ShowForm; if either throws, the
                // catch below handles it and the end notification still fires from finally.
                base.OnMouseDown(e);
                ShowForm();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
            finally
            {
                //调用操作结束事件
                OperationEvent.RaiseOperationEnd();
            }
        }

        private void ShowForm()
        {
        }

        private void ERPFlowIcon_Load(object sender, EventArgs e)
        {
        }

        private void AdjustPosition()
        {
            // Example: a picture 87 wide and a caption 120 wide give Width 120, picture Left (120
            // - 87) / 2 = 16 with integer division, and caption Left 0.
            Width = Math.Max(lblText.Width, picIcon.Width);
            lblText.Top = picIcon.Bottom + 4;
            if (lblText.Width > picIcon.Width)
            {
                picIcon.Left = (lblText.Width - picIcon.Width) / 2;
                lblText.Left = 0;
            }
            else
            {
                lblText.Left = (picIcon.Width - lblText.Width) / 2;
                picIcon.Left = 0;
            }
            // The height stops at the caption's bottom edge, leaving no lower margin.
            Height = lblText.Bottom;
        }

        private void picIcon_MouseEnter(object sender, EventArgs e)
        {
            try
            {
                ShowTips();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void picIcon_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                HidTips();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void lblText_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                HidTips();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void lbltext_MouseEnter(object sender, EventArgs e)
        {
            try
            {
                ShowTips();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void ShowTips()
        {
            lblText.ForeColor = Color.DarkRed;
            if (_tip != null)
            {
                _tip.Show("", picIcon);
            }
            // Also raises this control's MouseEnter, because the pointer entering a child control
            // does not fire that event for the parent.
            OnMouseEnter(EventArgs.Empty);
        }

        private void HidTips()
        {
            lblText.ForeColor = Color.Black;
            if (_tip != null)
            {
                _tip.Hide(picIcon);
            }
        }

        #endregion

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // The component container is only disposed on the managed-cleanup path; base.Dispose
            // runs in both cases.
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// 设计器支持所必需的方法 - 不要使用代码编辑器 
        /// 修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.picIcon = new System.Windows.Forms.PictureBox();
            this.lblText = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // picIcon
            // 
            this.picIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picIcon.Location = new System.Drawing.Point(3, 3);
            this.picIcon.Name = "picIcon";
            this.picIcon.Size = new System.Drawing.Size(87, 74);
            this.picIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picIcon.TabIndex = 1;
            this.picIcon.TabStop = false;
            this.picIcon.MouseLeave += new System.EventHandler(this.picIcon_MouseLeave);
            this.picIcon.MouseEnter += new System.EventHandler(this.picIcon_MouseEnter);
            // 
            // lblText
            // 
            this.lblText.AutoSize = true;
            this.lblText.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblText.Location = new System.Drawing.Point(13, 80);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(0, 12);
            this.lblText.TabIndex = 2;
            this.lblText.MouseLeave += new System.EventHandler(this.lblText_MouseLeave);
            this.lblText.MouseEnter += new System.EventHandler(this.lbltext_MouseEnter);
            // 
            // ERPFlowIcon
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblText);
            this.Controls.Add(this.picIcon);
            this.Name = "ERPFlowIcon";
            this.Size = new System.Drawing.Size(93, 105);
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
