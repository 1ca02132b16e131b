/*
 * A fast query form built on UIQueryFast that gives its base SMProcessStatistics_Query as the
 * presentation query type. The constructor runs InitializeComponent, which creates the components
 * container that Dispose releases later.
 */
using System;
using System.Windows.Forms;
using ZalveZa.IAdapter;
using ZalveZa.UIBase_Perm;
using ZalveZa.Presentation;


namespace ZalveZa.SM
{
    public partial class SMProcessStatistics_q: UIQueryFast  
    {
        protected override Type PresentationQueryType
        { 
            get { return typeof(ZalveZa.SM.Presentation.SMProcessStatistics_Query); }
        } 

        public SMProcessStatistics_q()
        {
            InitializeComponent();
        }
         
	    #region   Windows 窗体设计器生成的代码

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 释放资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is created in InitializeComponent, so the null check only matters if
            // disposal happens before construction has finished.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion

    }

}
