namespace ZalveZa.WP.Controls.WPFactorySeries
{
    partial class frmDoubleColorSetting
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
    }
}
