/*
 * Declares a user control with a public dictionary of TSWPWindowSuiteLeafItem keyed by long, a
 * single item field and its own static door and series IDs. No shown code fills these members.
 * isqlectDoorData returns null for any door ID.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using CYSAREX.DWPUB.Contants;
using CYSAREX.Data;
using ZalveZa.PERef;
using ZalveZa.TD;

namespace ZalveZa.WP
{
    public class TSWPWindowSuiteLeafDrawing : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// These are separate from TSWPWindowSuiteLeaf's static fields, and GetgrdID there does not
        /// set them.
        /// </summary>
        private static long m_DoorID = 0;
        private static long m_DoorStructSeriesID = 0;
        /// <summary>
        /// This is never created here, so it stays null until a caller assigns it.
        /// </summary>
        public Dictionary<long, TSWPWindowSuiteLeafItem> mdicWindowSuiteLeafItem;
        TSWPWindowSuiteLeafItem iDataIndex;
        #region 设计器生成的代码
        private System.ComponentModel.IContainer components;
        #endregion
        public TSWPWindowSuiteLeafDrawing()
        {
            InitializeComponent();
        }
        protected override void OnLoad(EventArgs e)
        {

        }
        /// <summary>
        /// 系列ID 
        /// </summary>
        public long FactorySeriesID { set; get; }

        /// <summary>
        /// 绑定grd 给grd加载所有数据
        /// </summary>
        public void GetgrdImg()
        {
        }
        /// <summary>
        /// Returns null for every door ID, so callers must handle a null DataView.
        /// </summary>
        private DataView isqlectDoorData(long l_DoorID)
        {
            return null;
        }
        /// <summary>
        /// Disposes the designer container only on an explicit Dispose, before the base cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {  
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }            
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TSWPWindowSuiteLeafDrawing
            // 
            this.Name = "TSWPWindowSuiteLeafDrawing";
            this.ResumeLayout(false);

        }       
    }
}
