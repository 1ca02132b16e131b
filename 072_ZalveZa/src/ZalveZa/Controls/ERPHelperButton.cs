/*
 * A drop-down tool strip button that carries an integer classification number, exposed through
 * TutorialsClassifyNo with no checks, and owns a components container that is disposed along with
 * it.
 */
using System;
using System.Windows.Forms;
using ZalveZa.Controls;
using System.ComponentModel;
namespace ZalveZa.Controls
{
    public class ERPHelperButton : ToolStripDropDownButton
    {
        private System.ComponentModel.IContainer components = null;

        public ERPHelperButton()
        {
            InitializeComponent();
            
        }

        private Int32 FTutorialsClassifyNo;
        /// <summary>
        /// 引用库类型.
        /// </summary>
        public Int32 TutorialsClassifyNo
        {
            get { return FTutorialsClassifyNo; }
            set { FTutorialsClassifyNo = value; }
        }


        protected override void OnDropDownItemClicked(ToolStripItemClickedEventArgs e)
        {
            // The base handler runs first, so the standard item-clicked handling happens before
            // the menu item below is built.
            base.OnDropDownItemClicked(e);
            ERPToolStripMenuItem t = new ERPToolStripMenuItem();
            t.Name = "test";
            t.Text = "2222";
        }

        //释放掉这些资源.
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
