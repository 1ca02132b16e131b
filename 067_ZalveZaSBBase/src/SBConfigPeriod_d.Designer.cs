using System.ComponentModel;

namespace ZalveZa.SBBase
{
    partial class SBConfigPeriod_d
    {

        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// UIDefine 主要負責圖層介面與布局的雛形
        /// </summary>
        private void WindowsFormsApplication1_Form1_New()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }
}
