/*
 * Displays a G-code string in a page. The constructor builds the controls and then stores the text
 * through GCode, which reads and writes readOnlyTxt directly, so the text box holds the only copy.
 * The tsmShowMin menu item disposes the page.
 */
using System;
using System.Windows.Forms;
using ZalveZa.UIBase;
using ZENROVIO.Base;
using ZalveZa.StyleResource;

//============================================================================
//文件名：frmGCodeEdit.cs
//功能描述：G代码编辑显示
//============================================================================
namespace ZalveZa.WP.Controls.WPMachining
{
    public partial class frmGCodeEdit : UIPageBase
    {
        /// <summary>
        /// The property has no field of its own. Every get or set goes to readOnlyTxt, so it only
        /// works after InitializeComponent has created that control.
        /// </summary>
        public string GCode{get{return this.readOnlyTxt.Text;}set{this.readOnlyTxt.Text=value;}}
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="strCode"></param>
        public frmGCodeEdit(string strCode)
        {
            InitializeComponent();
            // This must come after InitializeComponent, because GCode writes into readOnlyTxt.
            GCode = strCode;
        }

        /// <summary>
        /// 页面数据加载前执行的函数
        /// </summary>
        public override void PreShowPage()
        {
            base.PreShowPage();
        }

        private void tsmShowMin_Click(object sender, EventArgs e)
        {
            // Choosing this menu item disposes the whole page rather than hiding it.
            Dispose();
        }
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
    }
}
