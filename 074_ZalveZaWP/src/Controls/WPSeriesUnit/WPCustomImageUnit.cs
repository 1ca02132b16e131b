/*
 * Shows one 64×64 picture per row of a supplied custom unit-program view in a flow panel. Pictures
 * whose ID is on the forbid string, or that WPInCookie.intGetCustomUnitEnabled reports as disabled
 * for the current series and edit mode, are greyed out and disabled. Each picture's Tag holds
 * "ID:Name"; a double-click splits it and raises TSSelectedCustomUnitProgramEvent with both parts.
 * Set mlDoorStructSeriesID, IsEditMode and mstrForbidUnitProgramCustomIDStr before LoadUnitImage,
 * which reads them per row and appends to the panel without clearing it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using CYSAREX.Data;
using CYSAREX.Data.Contants;
using ZalveZa.WP.IArgs;
using ZalveZa.BaseType;
using ZalveZa.PageCommon;
using ZalveZa.UIControl;

namespace ZalveZa.WP.Controls.WPSeriesUnit
{
    /// <summary>
    /// 非标单元结构显示UserControl
    /// </summary>
    public class WPCustomImageUnit : UserControl
    {
        /// <summary>
        /// Backing delegate for TSSelectedCustomUnitProgramEvent; it stays null until a host
        /// subscribes.
        /// </summary>
        private TSSelectedCustomUnitProgramHandler selectedCustomUnitProgramHandler;
        private ImageList mimlWPUnitImageList;
        private DataView dvTemp;
        public long mlDoorStructSeriesID = 0;
        public bool mbIsEditMode = false;
        private IContainer components;
        private FlowLayoutPanel flowPanelUnitImages;
        private Label labelCharTitle;

        /// <summary>
        /// Searched for each row's CustomUnitProgramID; while empty, only the enabled lookup
        /// decides whether a picture is disabled.
        /// </summary>
        public string mstrForbidUnitProgramCustomIDStr =  "";

        #region  过程接口
        public event TSSelectedCustomUnitProgramHandler TSSelectedCustomUnitProgramEvent
        {
            add
            {
                selectedCustomUnitProgramHandler += value;
            }
            remove
            {
                selectedCustomUnitProgramHandler -= value;
            }
        }
        #endregion

        #region  属性接口

        /// <summary>
        /// Write-only; the stored flag is passed to intGetCustomUnitEnabled for every row.
        /// </summary>
        public bool IsEditMode
        {
            set
            {
                mbIsEditMode = value;
            }
        }

        #endregion

        public WPCustomImageUnit()
        {
            InitializeComponent();

        }

        #region Method
        /// <summary>
        /// 加载单元结构图片
        /// </summary>
        public void LoadUnitImage(DataView dvUnitProgram)
        {
            // A null view adds nothing and leaves any existing pictures in place.
            if (dvUnitProgram != null)
            {
                foreach (DataRowView drv in dvUnitProgram)
                {
                   

                    PictureBox pic = new PictureBox();

                    pic.Size = new System.Drawing.Size(64, 64);
                    pic.SizeMode = PictureBoxSizeMode.StretchImage;
                    // Image 5 is used as the default only when the list holds at least six images;
                    // otherwise the picture starts with no image.
                    if (mimlWPUnitImageList.Images.Count > 5)
                        pic.Image = mimlWPUnitImageList.Images[5];
                    pic.DoubleClick += new EventHandler(picFgUnitProgram_DoubleClick);
                    

                    pic.Name = "picFgUnit_" + drv["CustomUnitProgramID"].ToString();

                    // An ID found in the forbid string is disabled without the lookup; any other
                    // ID, or every ID while the string is empty, goes to intGetCustomUnitEnabled.
                    if (mstrForbidUnitProgramCustomIDStr.Length > 0)
                    {
                        if (mstrForbidUnitProgramCustomIDStr.IndexOf(drv["CustomUnitProgramID"].ToString()) == -1)
                        {
                            // A return of 0 disables the picture; any other value leaves it
                            // enabled with its default image.
                            int iEnabled = WPInCookie.intGetCustomUnitEnabled(mlDoorStructSeriesID, mbIsEditMode, Convert.ToInt32(drv["CustomUnitProgramID"].ToString()), 1);
                            if (iEnabled == 0)
                            {
                                pic.Enabled = false;
                                // Disabled pictures switch to image 2 of the shared small list,
                                // and a disabled control receives no mouse input, so it cannot
                                // raise the double-click selection.
                                pic.Image = ImageListStyle.WPImageListSmall.Images[2];
                            }
                        }
                        else
                        {
                            pic.Enabled = false;
                            pic.Image = ImageListStyle.WPImageListSmall.Images[2];
                        }
                    }
                    else
                    {
                        int iEnabled = WPInCookie.intGetCustomUnitEnabled(mlDoorStructSeriesID, mbIsEditMode, Convert.ToInt32(drv["CustomUnitProgramID"].ToString()), 1);
                        if (iEnabled == 0)
                        {
                            pic.Enabled = false;
                            pic.Image = ImageListStyle.WPImageListSmall.Images[2];
                        }
                    }

                    // For example, ID 17 and name "Door A" give "17:Door A", and the handler
                    // receives 17 and "Door A"; a name containing ':' arrives cut at that colon.
                    pic.Tag = drv["CustomUnitProgramID"].ToString() + ":" + drv["CustomUnitProgramName"].ToString();
                    // No forced break, so the pictures run on in the panel's flow order.
                    flowPanelUnitImages.SetFlowBreak(pic, false);
                    flowPanelUnitImages.Controls.Add(pic);


                }
            }
        }

        /// <summary>
        /// Highlights the picture in yellow, then passes the same ID and name parts as the
        /// double-click path.
        /// </summary>
        private void picFgUnitProgram_Click(object sender, System.EventArgs e)
        {
            PictureBox pic = (PictureBox)sender;
            pic.BackColor = Color.Yellow;


            selectedCustomUnitProgramHandler(Convert.ToInt64(pic.Tag.ToString().Split(':')[0]), pic.Tag.ToString().Split(':')[1]);//把选中的WpinUnitProgramID传给页面

        }

        /// <summary>
        /// Parses the Tag built in LoadUnitImage: the text before the first ':' becomes a long ID,
        /// and the text after it becomes the name.
        /// </summary>
        private void picFgUnitProgram_DoubleClick(object sender, System.EventArgs e)
        {
            // Ignored when the host has not subscribed.
            TSSelectedCustomUnitProgramHandler handler = selectedCustomUnitProgramHandler;
            if (handler != null)
                handler(Convert.ToInt64(((PictureBox)sender).Tag.ToString().Split(':')[0]), ((PictureBox)sender).Tag.ToString().Split(':')[1]);//把选中的WpinUnitProgramID传给页面
        }

        /// <summary>
        /// Calls the WPGetFgUnitProgramListView procedure with the series ID and sign, and returns
        /// the default view of the resulting table.
        /// </summary>
        private DataView GetFgUnitProgram(int WpinSeriesID, string SeriesSign)
        {

            if (WpinSeriesID.ToString().Length > 0)
            {
                IList oValues = new ArrayList();
                oValues.Add(new SqlParameter("@WpinSpecialSeries", WpinSeriesID.ToString()));
                oValues.Add(new SqlParameter("@SpecialSeriesSign", SeriesSign));
                return DataManager.Current().GetDataTable(enProcedure.WPGetFgUnitProgramListView,oValues, enDataProxyType.WebProxyDatabase, true).DefaultView;

            }
            else
                return null;


        }
        #endregion

        /// <summary>
        /// Raises the selection with ID 0 and an empty name instead of a picture's values.
        /// </summary>
        private void buttonHidden_Click(object sender, EventArgs e)
        {
           
            selectedCustomUnitProgramHandler(0, "");//把选中的WpinUnitProgramID传给页面
        }

        #region Component Designer generated code

        /// <summary>
        /// The components container owns the image list, so disposing it also releases the list.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.flowPanelUnitImages = new System.Windows.Forms.FlowLayoutPanel();
            this.mimlWPUnitImageList = new System.Windows.Forms.ImageList(this.components);
            this.labelCharTitle = new System.Windows.Forms.Label();
            this.SuspendLayout();
            this.flowPanelUnitImages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Controls.Add(this.flowPanelUnitImages);
            this.Controls.Add(this.labelCharTitle);
            this.ResumeLayout(false);


        }

        #endregion
    }
}
