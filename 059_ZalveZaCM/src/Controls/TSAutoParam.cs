/*
 * A WinForms strip with two link labels that lets the host add a product parameter header. One
 * link opens a modal dialog and, if that dialog produces a nonzero id, raises ReturnNewParamHeader
 * carrying it. The other link only forwards its click as AddExistsParamClick, leaving the
 * selection to the host. Resizing restacks both links vertically, and exceptions in these handlers
 * go to WinFunction.DealWithError instead of propagating.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZalveZa.CM.Controls
{
    /// <summary>
    /// 自产用同步王的参数
    /// </summary>
    public class TSAutoParam : UserControl
    {
        #region Delegate
        public delegate void AddExistsParamEventHandler(object sender, EventArgs e);
        /// <summary>
        /// 点击应用现有数据的事件
        /// </summary>
        public event AddExistsParamEventHandler AddExistsParamClick;

        /// <summary>
        /// 返回产品参数表头的事件代理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public delegate void ReturnNewParamHeaderEventHandler(object sender, ZalveZa.CM.Args.ReturnNewParamHeaderArgs e);
        /// <summary>
        /// 返回新建的参数表头的事件
        /// </summary>
        public event ReturnNewParamHeaderEventHandler ReturnNewParamHeader;
        #endregion

        /// <summary>
        /// 构造
        /// </summary>
        public TSAutoParam()
        {
            InitializeComponent();
            // Fires on every client-size change, so the links are re-placed whenever the host
            // resizes the strip.
            this.ClientSizeChanged += delegate
            {
                try
                {
                    // Integer division truncates toward zero: at the default height of 19, (19 -
                    // 25) / 2 is -3, so lbAddNew sits at y = -3 and lbAddExistParam at y = 10.
                    this.lbAddNew.Location = new Point(0, (this.Height - 25) / 2);
                    // Both links share x = 0 and are stacked 13 pixels apart, just over the
                    // 12-pixel label height.
                    this.lbAddExistParam.Location = new Point(0, (this.Height - 25) / 2 + 13);
                }
                catch (Exception ex)
                {
                    ZalveZa.Helper.WinFunction.DealWithError(ex);
                }
            };
        }

        #region 事件触发
        /// <summary>
        /// 添加参数
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnReturnNewParamHeader(ZalveZa.CM.Args.ReturnNewParamHeaderArgs e)
        {
            if (this.ReturnNewParamHeader != null)
                this.ReturnNewParamHeader(this, e);
        }

        /// <summary>
        /// 链接地址东西
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lbAddNew_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // The constructor arguments are passed through unchanged; their meaning lies in
                // CMItemParam_d.
                CMItemParam_d d = new CMItemParam_d(0, 0);
                // Blocks until the dialog closes; only then is BOMDoorParmID read.
                ZalveZa.BaseType.RequestPage.ShowDialogPage((ZalveZa.IUI.IPageApp)d);
                // An id of zero is treated as no new header, so subscribers are not notified.
                if (d.BOMDoorParmID != 0)
                {
                    OnReturnNewParamHeader(new ZalveZa.CM.Args.ReturnNewParamHeaderArgs(d.BOMDoorParmID));
                }
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        private void lbAddExistParam_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                this.OnAddExistsParamClick(e);
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 使用已有的参数选项
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnAddExistsParamClick(EventArgs e)
        {
            // The sender passed is the link label, not this control, so handlers relying on sender
            // receive lbAddExistParam.
            if (this.AddExistsParamClick != null)
                this.AddExistsParamClick(this.lbAddExistParam, e);
        }
        #endregion

        #region 资源释放
        /// <summary>
        /// 资源释放
        /// </summary>
        /// <param name="disposing">是不是在释放</param>
        protected override void Dispose(bool disposing)
        {
            // The container is released only on explicit disposal; the null check covers the case
            // where no components were created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 控制依赖项
        /// <summary>
        /// 控件事件
        /// </summary>
        private void InitializeComponent()
        {
            this.lbAddExistParam = new System.Windows.Forms.LinkLabel();
            this.lbAddNew = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // lbAddExistParam
            // 
            this.lbAddExistParam.AutoSize = true;
            this.lbAddExistParam.Location = new System.Drawing.Point(86, 2);
            this.lbAddExistParam.Name = "lbAddExistParam";
            this.lbAddExistParam.Size = new System.Drawing.Size(89, 12);
            this.lbAddExistParam.TabIndex = 3;
            this.lbAddExistParam.TabStop = true;
            this.lbAddExistParam.Text = "从已有参数中挑选";
            this.lbAddExistParam.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbAddExistParam_LinkClicked);
            // 
            // lbAddNew
            // 
            this.lbAddNew.AutoSize = true;
            this.lbAddNew.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbAddNew.Location = new System.Drawing.Point(3, 2);
            this.lbAddNew.Name = "lbAddNew";
            this.lbAddNew.Size = new System.Drawing.Size(77, 12);
            this.lbAddNew.TabIndex = 2;
            this.lbAddNew.TabStop = true;
            this.lbAddNew.Text = "新增一列参数";
            this.lbAddNew.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbAddNew_LinkClicked);
            // 
            // TSAutoParam
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lbAddExistParam);
            this.Controls.Add(this.lbAddNew);
            this.Name = "TSAutoParam";
            this.Size = new System.Drawing.Size(187, 19);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private IContainer components;
        private LinkLabel lbAddExistParam;
        private LinkLabel lbAddNew;
    }
}
