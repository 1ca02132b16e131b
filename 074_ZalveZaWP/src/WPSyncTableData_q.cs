/*
 * Sets up a query window titled for syncing program data, on the UIQuery base, passing the page
 * parameters straight through. InitializeComponent sets only the size, font scaling and title.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.WP.IArgs;
using ZalveZa.StyleResource;
using CYSAREX.Data.Contants;
using ZalveZa.BaseType;
using ZalveZa.UIControl;
using ZalveZa.UIBase;

namespace ZalveZa.WP
{
    public class WPSyncTableData_q : ZalveZa.UIBase.UIQuery
    {
        private System.ComponentModel.IContainer components = null;

        public WPSyncTableData_q(StringDict pageParms)
            : base(pageParms)
        {
            //控件创建&初始化
            InitializeComponent();

         
        }


        /// <summary>
        /// Releases the components container only on managed disposal, then always calls the base
        /// query page's Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code


        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // WPSyncTableData_q
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(444, 354);
            this.Name = "WPSyncTableData_q";
            this.Text = "同步程序数据";
            this.ResumeLayout(false);

        }

        #endregion


    }
}
