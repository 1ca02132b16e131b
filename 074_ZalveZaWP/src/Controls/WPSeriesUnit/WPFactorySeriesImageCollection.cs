/*
 * A WinForms user control that shows unit images in a white, docked, auto-scrolling panel and
 * passes their selections on to its own subscribers. The constructor opens the shared database
 * connection and shows a message box if that fails. LoadUnitImage asks a helper to fill the panel
 * with 120x120 images and hands it OnUnitProgramSelected as the callback, so a click on an image
 * reaches TSSelectedUnitProgramEvent. IsEditMode sets the edit-mode flag on each image kept in
 * mDictUnitProgram.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.WP;
using ZalveZa.WP.Controls;
using ZalveZa.WP.Data;
using CYSAREX.DWPUB.Contants;
using CYSAREX.Data.Contants;
using ZalveZa.WP.IArgs;
using ZalveZa.WP.Helper;

namespace ZalveZa.WP.Controls.WPSeriesUnit
{
    /// <summary>
    /// 工厂系列图片集
    /// </summary>
    public class WPFactorySeriesImageCollection : UserControl
    {
        /// <summary>
        /// Backing delegate for the custom event accessors; it is null until a handler is attached,
        /// which is why OnUnitProgramSelected checks it before invoking.
        /// </summary>
        private TSSelectedUnitProgramHandler mUnitProgramSelectedEvent;
        private long mDoorStructSeriesID = 0;
        /// <summary>
        /// Keys are the image controls that the IsEditMode setter walks.
        /// </summary>
        private Dictionary<WPFactorySeriesUnitImage, int> mDictUnitProgram = new Dictionary<WPFactorySeriesUnitImage, int>();

        /// <summary>
        /// 选择机种结构事件
        /// </summary>
        public event TSSelectedUnitProgramHandler TSSelectedUnitProgramEvent
        {
            add { mUnitProgramSelectedEvent += value; }
            remove { mUnitProgramSelectedEvent -= value; }
        }

        /// <summary>
        /// 获取或设置门结构系列ID
        /// </summary>
        public long DoorStructSeriesID
        {
            get { return mDoorStructSeriesID; }
            set { mDoorStructSeriesID = value; }
        }

        /// <summary>
        /// 是否编辑模式
        /// </summary>
        public bool IsEditMode
        {
            // Write-only: the value is not kept here, so only images already in the dictionary at
            // the time of the call get the flag.
            set
            {
                foreach (WPFactorySeriesUnitImage pUnitImage in mDictUnitProgram.Keys)
                {
                    pUnitImage.IsEditMode = value;
                }
            }
        }

        /// <summary>
        /// 工厂系列图片集构造函数
        /// </summary>
        public WPFactorySeriesImageCollection()
        {
            InitializeComponent();
            // A failed connection only triggers the message box; construction continues and the
            // background is still set to white.
            if (TSProject.TSDBCommon.TSCommonBind.ConnOpen() != EnumDataError.SUCCEED)
            {
                MessageBox.Show("数据库连接失败！");
            }
            this.BackColor = Color.White;            
        }


        /// <summary>
        /// 加载单位图片。只是加载控件。
        /// </summary>
        public void LoadUnitImage()
        {
            #region Load UnitProgram Image

            // The panel, a fixed 120x120 image size and the forwarding callback all go to the
            // helper, which places the images inside WP_Fpanel.
            WPFactorySeriesUnitImageHelper.AddNewUnitImageByNoneStruct(this.WP_Fpanel, new Size(120, 120), this.OnUnitProgramSelected);

            #endregion
        }

        #region 初始图片不会根据数据库改变年份
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            DataTable pdtSeries = null;
            // The series query runs only when DoorStructSeriesID was set above zero before the
            // control loads; with the default 0 nothing is queried. A null or empty table ends the
            // method early.
            if (this.DoorStructSeriesID > 0)
            {
                pdtSeries = BODoorSeries.GetTBAdminATypeComboxSource(new Int64[] { this.DoorStructSeriesID });
                if (null == pdtSeries)
                {
                    return;
                }
                if (pdtSeries.Rows.Count <= 0)
                {
                    return;
                }
            }
        }

        #endregion

        private void OnUnitProgramSelected(object sender, TSSelectedUnitProgramArgs e)
        {
            // With no subscribers the selection is ignored rather than raising a null reference.
            if (mUnitProgramSelectedEvent != null)
            {
                mUnitProgramSelectedEvent(sender, e);
            }
        }

        public void UpdateUnitProgramSelected()
        {
        }

        /// <summary>
        /// Disposes the designer container first, then lets the base class dispose the control and
        /// its children.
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

        private System.ComponentModel.IContainer components = null;
        private WPFactorySeriesUnitImage wpFactorySeriesUnitImage1;
        private WPFactorySeriesUnitImage wpFactorySeriesUnitImage2;
        private WPFactorySeriesUnitImage wpFactorySeriesUnitImage3;
        private WPFactorySeriesUnitImage wpFactorySeriesUnitImage4;
        private WPFactorySeriesUnitImage wpFactorySeriesUnitImage5;
        private WPFactorySeriesUnitImage wpFactorySeriesUnitImage6;
        private System.Windows.Forms.Panel WP_Fpanel;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.WP_Fpanel = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // WP_Fpanel
            // 
            this.WP_Fpanel.AutoScroll = true;
            this.WP_Fpanel.BackColor = System.Drawing.Color.White;
            this.WP_Fpanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WP_Fpanel.Location = new System.Drawing.Point(0, 0);
            this.WP_Fpanel.Name = "WP_Fpanel";
            this.WP_Fpanel.Size = new System.Drawing.Size(321, 496);
            this.WP_Fpanel.TabIndex = 0;
            // 
            // WPFactorySeriesImageCollection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.WP_Fpanel);
            this.Name = "WPFactorySeriesImageCollection";
            this.Size = new System.Drawing.Size(321, 496);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
