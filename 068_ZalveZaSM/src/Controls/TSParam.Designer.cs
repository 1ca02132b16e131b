using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using ZalveZa.UIControl;
using ZalveZa.IUI;
using ZalveZa.Controls;
using ZalveZa.BaseType;
using ZalveZa.PageCommon;

namespace ZalveZa.SM.Controls
{
    public partial class TSParam
    {
        #region 初始化变量
        private long _SRecID = 0;
        /// <summary>
        /// 头部id
        /// </summary>
        private long _BOMDoorHeaderID = 0;
        /// <summary>
        /// 门头参数集合
        /// </summary>
        private Dictionary<string, ITSEditor> _dictEditors = new Dictionary<string, ITSEditor>();
        /// <summary>
        /// 门头页面参数值传入
        /// </summary>
        private StringDict _pageParam;
        /// <summary>
        /// 组件容器
        /// </summary>
        private IContainer _IContainer = null;
        /// <summary>
        /// 参数名称
        /// </summary>
        private Label label;
        /// <summary>
        /// 工具提示控件
        /// </summary>
        private ToolTip tToolTip;

        #endregion

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && _IContainer != null)
            {
                _IContainer.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 设置窗体布局
        /// <summary>
        /// 初始化布局
        /// </summary>
        private void InitializeComponent()
        {
            label = new System.Windows.Forms.Label();
            SuspendLayout();
            // 
            // label
            // 
            label.Location = new System.Drawing.Point(0, 0);
            label.Name = "lbNullParam";
            label.Size = new System.Drawing.Size(597, 82);
            label.TabIndex = 0;
            label.Text = "未设置参数";
            label.Dock = DockStyle.Fill;
            label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            label.Font = new System.Drawing.Font("SimSun", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));

            _IContainer = new Container();
            tToolTip = new ToolTip(_IContainer);

            Size = new System.Drawing.Size(597, 82);
            Controls.Add(label);
            ResumeLayout(false);
          
        }
        #endregion
    }
}
