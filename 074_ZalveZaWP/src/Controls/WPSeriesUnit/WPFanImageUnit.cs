/*
 * Lists the fan unit programs chosen by _enFanType as 64×64 pictures in a flow panel. Pictures on
 * the forbid string, or that WPInCookie.intGetFanUnitEnabled reports as disabled, are greyed out
 * and disabled. GetFgUnitProgram maps the fan type to a list code for
 * CommInCookie.GetFgUnitProgramList. LoadUnitImage and UnitCount each call it, so every use
 * fetches the list again. Each picture's Tag holds the bare ID, which a double-click parses and
 * passes to TSSelectedUnitProgramEvent. Set _enFanType, mlDoorStructSeriesID, IsEditMode and the
 * forbid string before loading; repeated loads append to the panel.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using CYSAREX.Data;
using CYSAREX.Data.Contants;
using ZalveZa.WP.IArgs;
using ZalveZa.BaseType;
using ZalveZa.PageCommon;

namespace ZalveZa.WP.Controls.WPSeriesUnit
{
    /// <summary>
    /// 风机等选择的单元结构
    /// </summary>
    public class WPFanImageUnit : UserControl
    {
        /// <summary>
        /// Backing delegate for TSSelectedUnitProgramEvent; it is null until a host subscribes.
        /// </summary>
        private TSSelectedUnitProgramHandler selectedUnitProgramHandler;
        private ImageList mimlWPUnitImageList;
        private DataView dvTemp;

        /// <summary>
        /// Picks which list GetFgUnitProgram requests; the default FanMainTenace maps to list code
        /// 0.
        /// </summary>
        public enFanType _enFanType = enFanType.FanMainTenace;
        
        public long mlDoorStructSeriesID = 0;
        public bool mbIsEditMode = false;
        private IContainer components;
        private FlowLayoutPanel flowPanelUnitImages;
        private Label labelCharTitle;
        /// <summary>
        /// Searched for each row's FanUnitProgramID; while empty, only intGetFanUnitEnabled
        /// decides.
        /// </summary>
        public string mstrForbidUnitProgramIDStr = "";

        #region  过程接口
        public event TSSelectedUnitProgramHandler TSSelectedUnitProgramEvent
        {
            add
            {
                selectedUnitProgramHandler += value;
            }
            remove
            {
                selectedUnitProgramHandler -= value;
            }
        }
        #endregion
        #region  属性接口

        /// <summary>
        /// Write-only; the stored flag goes to intGetFanUnitEnabled for every row.
        /// </summary>
        public bool IsEditMode
        {
            set
            {
                mbIsEditMode = value;
            }
        }

        /// <summary>
        /// 显示的单元结构的多少？
        /// </summary>
        public int UnitCount
        {
            get
            {
                // Each read repeats the list fetch; a null view, as the default branch of
                // GetFgUnitProgram yields, makes the Count access throw NullReferenceException.
                DataView dvFgUProgram = this.GetFgUnitProgram();
                return dvFgUProgram.Count;
            }
            
        }

        #endregion
        public WPFanImageUnit()
        {
            InitializeComponent();
            
        }

        #region Method
        /// <summary>
        /// 加载单元结构图片
        /// </summary>
        public void LoadUnitImage()
        {
            // The fan type must already be set, because it picks the list fetched here.
            DataView dvFgUProgram =this.GetFgUnitProgram();

            // A null view adds nothing and leaves existing pictures in place.
            if (dvFgUProgram != null)
            {
                foreach (DataRowView drv in dvFgUProgram)
                {
                    PictureBox pic = new PictureBox();

                    pic.Size = new System.Drawing.Size(64, 64);
                    pic.SizeMode = PictureBoxSizeMode.StretchImage;
                    // Unlike the custom-unit control, no default image is assigned here; only
                    // disabled pictures get an image.
                    pic.DoubleClick += new EventHandler(pic_DoubleClick);
                    pic.Name = "picFgUnit_" + drv["FanUnitProgramID"]; ;
                   

                    // An ID found in the forbid string is disabled without the lookup; any other
                    // ID, or all IDs while the string is empty, go to intGetFanUnitEnabled.
                    if (mstrForbidUnitProgramIDStr.Length > 0)
                    {
                        if (mstrForbidUnitProgramIDStr.IndexOf(drv["FanUnitProgramID"].ToString()) == -1)
                        {
                            // The ID is converted to long for the lookup; a return of 0 disables
                            // the picture, and anything else leaves it enabled.
                            int iEnabled = WPInCookie.intGetFanUnitEnabled(mlDoorStructSeriesID, mbIsEditMode, Convert.ToInt64(drv["FanUnitProgramID"].ToString()), 1);
                                if (iEnabled == 0)
                                {
                                    pic.Enabled = false;
                                    pic.Image = ImageListStyle.WPImageListSmall.Images[2];
                                }
                            
                        }
                        else
                        {
                            // Image 2 of the shared small list marks the picture as unavailable;
                            // being disabled, it cannot be double-clicked.
                            pic.Enabled = false;
                            pic.Image = ImageListStyle.WPImageListSmall.Images[2];
                        }
                    }
                    else
                    {
                        int iEnabled = WPInCookie.intGetFanUnitEnabled(mlDoorStructSeriesID, mbIsEditMode, Convert.ToInt64(drv["FanUnitProgramID"].ToString()), 1);
                        if (iEnabled == 0)
                        {
                            pic.Enabled = false;
                            pic.Image = ImageListStyle.WPImageListSmall.Images[2];
                        }
                    }
               
                    // The Tag holds only the ID, for example "42", which the double-click handler
                    // turns into 42L.
                    pic.Tag = drv["FanUnitProgramID"].ToString();
                    flowPanelUnitImages.SetFlowBreak(pic, false);
                    flowPanelUnitImages.Controls.Add(pic);
                }
            }
        }

        private void pic_DoubleClick(object sender, System.EventArgs e)
        {
            // Ignored when the host has not subscribed.
            TSSelectedUnitProgramHandler handler = selectedUnitProgramHandler;
            // Tag must be a numeric string, or Convert.ToInt64 throws.
            if (handler != null)
                handler(Convert.ToInt64(((PictureBox)sender).Tag.ToString()));//把选中的WpinUnitProgramID传给页面
        }

        /// <summary>
        /// 获取单元结构列表
        /// </summary>
        /// <returns></returns>
        private DataView GetFgUnitProgram()
        {
            DataView dv = null;
            // Maps the fan type to a list code: maintenance, explosion-proof and fan gate share 0,
            // dirty is 1, dining hall is 2, normal-disinfect is 3, disinfect-normal is 4 and dual
            // is 5.
            switch (this._enFanType)
            { 
                case enFanType.FanMainTenace:
                case enFanType.FanExplosionproof:
                case enFanType.FanFanGate:
                    {
                        dv = ZalveZa.WP.CommUnit.CommInCookie.GetFgUnitProgramList(0);
                    }
                    break;
                case enFanType.FanDiningHall:
                    {
                        dv = ZalveZa.WP.CommUnit.CommInCookie.GetFgUnitProgramList(2);
                    }
                    break;
                case enFanType.FanNormalDisinfect:
                    {
                        dv = ZalveZa.WP.CommUnit.CommInCookie.GetFgUnitProgramList(3);
                    }
                    break;
                case enFanType.FanDisinfectNormal:
                    {
                        dv = ZalveZa.WP.CommUnit.CommInCookie.GetFgUnitProgramList(4);
                    }
                    break;
                case enFanType.FanDirty:
                    {
                        dv = ZalveZa.WP.CommUnit.CommInCookie.GetFgUnitProgramList(1);
                    }
                    break;
                case enFanType.FanDual:
                    {
                        dv = ZalveZa.WP.CommUnit.CommInCookie.GetFgUnitProgramList(5);
                    }
                    break;
                // Any other fan type leaves the view null, so LoadUnitImage shows nothing and
                // UnitCount throws.
                default:
                    break;
            }

            if (dv != null) return dv;

            return dv;
        }
        #endregion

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
