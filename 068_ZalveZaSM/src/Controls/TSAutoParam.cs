/*
 * A small user control shows two link labels: one opens a dialog to create a new parameter, and
 * the other asks the host to add an existing one. A click on the new-parameter link shows an
 * SMItemParam_d dialog. Only if the dialog comes back with a nonzero BOMDoorParmID does the
 * control raise ReturnNewParamHeader with that ID. A click on the existing-parameter link just
 * forwards to the AddExistsParamClick subscribers. Resizing the control re-centres both links
 * vertically.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.Helper;
using ZalveZa.BaseType;

namespace ZalveZa.SM.Controls
{
    /// <summary>
    /// 选择门系列中的规则项处理对象
    /// </summary>
    public class TSAutoParam : UserControl
    {
        public event AddExistsParamEventHandler AddExistsParamClick;
        public delegate void AddExistsParamEventHandler(object sender, EventArgs e);

        //返回BOMDoorParmID
        public event ReturnNewParamHeaderEventHandler ReturnNewParamHeader;
        public delegate void ReturnNewParamHeaderEventHandler(object sender, ReturnNewParamHeaderArgs e);

        /// <summary>
        /// 构造函数
        /// </summary>
        public TSAutoParam()
        {
            InitializeComponent();

            // This handler is hooked after InitializeComponent, so both labels already exist
            // before any resize moves them.
            this.ClientSizeChanged += new EventHandler(TSAutoParam_ClientSizeChanged);
        }

        void TSAutoParam_ClientSizeChanged(object e, EventArgs o)
        {
            try
            {
                // Integer division centres a 25-pixel band. At the default height of 32, (32 - 25)
                // / 2 = 3, so this link sits at Y 3 and the next one at Y 16.
                this.lbAddNew.Location = new Point(0, (this.Height - 25) / 2 );
                this.lbAddExistParam.Location = new Point(0, ((this.Height - 25) / 2)+13);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 触发返回记入表头参数对象信息
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnReturnNewParamHeader(ReturnNewParamHeaderArgs e)
        {
            // Raising is skipped when nothing has subscribed, which avoids invoking a null
            // delegate.
            if (ReturnNewParamHeader != null)
                ReturnNewParamHeader(this, e);
        }

        void lbAddNew_LinkClicked(object e, LinkLabelLinkClickedEventArgs o)
        {
            ReturnNewParamHeaderArgs rnpha;

            try
            {
                SMItemParam_d t = new SMItemParam_d(0,0);
                RequestPage.ShowDialogPage(t);
                // A zero ID is treated as no parameter produced, so no event is raised.
                if ( t.BOMDoorParmID != 0)
                {
                    rnpha = new ReturnNewParamHeaderArgs(t.BOMDoorParmID);
                    OnReturnNewParamHeader(rnpha);
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }

        }

       /// <summary>
        /// 添加现有参数的触发方法
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        void lbAddExistParam_LinkClicked(object e, LinkLabelLinkClickedEventArgs o)
        {

            try
            {
                // The link-click arguments are forwarded as plain EventArgs, and the sender
                // becomes the link label itself.
                OnAddExistsParamClick(o as EventArgs);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 当按钮.被点击的时候发生
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnAddExistsParamClick(EventArgs e)
        {
            if (this.AddExistsParamClick != null)
            {
                this.AddExistsParamClick(lbAddExistParam, e);
            }

        }

        /// <summary>
        /// 清楚所有的资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // components starts as null and is never assigned in InitializeComponent, so this
                // check prevents a call on null.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lbAddExistParam = new System.Windows.Forms.LinkLabel();
            this.lbAddNew = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // lbAddExistParam
            // 
            this.lbAddExistParam.AutoSize = true;
            this.lbAddExistParam.Location = new System.Drawing.Point(3, 17);
            this.lbAddExistParam.Name = "lbAddExistParam";
            this.lbAddExistParam.Size = new System.Drawing.Size(89, 12);
            this.lbAddExistParam.TabIndex = 3;
            this.lbAddExistParam.TabStop = true;
            this.lbAddExistParam.Text = "添加现有参数>>";
            this.lbAddExistParam.LinkClicked += new LinkLabelLinkClickedEventHandler(lbAddExistParam_LinkClicked);
            // 
            // lbAddNew
            // 
            this.lbAddNew.AutoSize = true;
            this.lbAddNew.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbAddNew.Location = new System.Drawing.Point(3, 2);
            this.lbAddNew.Name = "lbAddNew";
            this.lbAddNew.Size = new System.Drawing.Size(77, 12);
            this.lbAddNew.TabIndex = 2;
            this.lbAddNew.TabStop = true;
            this.lbAddNew.Text = "添加新参数>>";
            this.lbAddNew.LinkClicked += new LinkLabelLinkClickedEventHandler(lbAddNew_LinkClicked);
            // 
            // TSAutoParam
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(lbAddExistParam);
            this.Controls.Add(lbAddNew);
            this.Name = "TSAutoParam";
            this.Size = new System.Drawing.Size(100, 32);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.LinkLabel lbAddExistParam;
        private System.Windows.Forms.LinkLabel lbAddNew;
    }
}
