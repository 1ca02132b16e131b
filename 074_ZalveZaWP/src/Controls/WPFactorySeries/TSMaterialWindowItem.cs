/*
 * Displays one FactorySeriesValidateWindow record as a 202x202 tile with a title, a custom tag, a
 * thumbnail and a parameter count, and turns clicks on it into events for whatever hosts the tile.
 * Assigning a DataRow to DrFactorySeriesValidateWindow drives the whole flow: the setter marks the
 * tile as existing, fills the labels and thumbnail from the row, then copies the three IDs out of
 * it. Loading by ID fetches the row through a data worker and ends in that same setter. Every
 * event passes the tile itself as sender, so a listener can read its IDs.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Web;

using ZENROVIO.Base;
using CYSAREX.DWPUB.Contants;
using CYSAREX.Data.Contants;

namespace ZalveZa.WP.Controls.WPFactorySeries
{
    /// <summary>
    /// TSMaterialWindowItem에 대한 요약 설명입니다.
    /// </summary>
    public class TSMaterialWindowItem : System.Windows.Forms.UserControl
    {
        #region Events


        /// <summary>
        /// Raised with this tile as sender when the thumbnail is double-clicked.
        /// </summary>
        public event System.EventHandler TSDrawEvent;
        /// <summary>
        /// Raised when the parameter-count label is clicked.
        /// </summary>
        public event System.EventHandler TSlblParmClickEvent;
        /// <summary>
        /// Raised by a double-click on the title or on either small bottom-corner label, all three
        /// wired to label3_DoubleClick.
        /// </summary>
        public event System.EventHandler TSDeleteEvent;
        public event System.EventHandler TSImportEvent;



        #endregion


        #region Variables

        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>

        private System.Windows.Forms.Panel plTopLabel;
        private System.Windows.Forms.Label lblTtl;
        private System.Windows.Forms.PictureBox picThumbNail1;
        private System.Windows.Forms.Label lblParm;
        private System.Windows.Forms.Label lblCuNm;

        /// <summary>
        /// Both flags start true, so a tile with no row assigned reads as a new custom entry. IsAdd
        /// turns false once a row is set, and IsCustom then follows the row's IsCustom column.
        /// </summary>
        private bool m_IsCustom = true;
        private bool m_IsAdd = true;
        private long mintFactorySeriesID;
        private long mintFactorySeriesValidateWindowID;
        private long mintXMLID;
        /// <summary>
        /// Last row assigned through DrFactorySeriesValidateWindow, kept even when it is null.
        /// </summary>
        private DataRow mdrFactorySeriesValidateWindow;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel plDefault;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;

        #endregion

        #region Constructors & Destructor


        public TSMaterialWindowItem()
        {
            // 이 호출은 Windows.Forms 폼 디자이너에 필요합니다.
            InitializeComponent();

        }



        #endregion





        #region Properties
        public DataRow DrFactorySeriesValidateWindow
        {
            get
            {
                return mdrFactorySeriesValidateWindow;
            }
            // Assigning null only stores it, leaving IsAdd, labels, thumbnail and IDs as they
            // were. A non-null row needs the IsCustom, FactorySeriesValidateWindowName, XMLPath
            // and three ID columns. A DBNull ID makes Convert.ToInt64 throw after the display has
            // already been updated.
            set
            {
                mdrFactorySeriesValidateWindow = value;
                //추가이벤트와 수정이벤트
                if (mdrFactorySeriesValidateWindow != null)
                {
                    /// DataRow가 존재하면
                    this.IsAdd = false;
                    //확인
                    LoadFactorySeriesValidateWindow(mdrFactorySeriesValidateWindow);
                    //ID 가져오기
                    FactorySeriesValidateWindowID = Convert.ToInt64(mdrFactorySeriesValidateWindow["FactorySeriesValidateWindowID"]);
                    FactorySeriesID = Convert.ToInt64(mdrFactorySeriesValidateWindow["FactorySeriesID"]);
                    DoorStructSeriesID = Convert.ToInt64(mdrFactorySeriesValidateWindow["DoorStructSeriesID"]);
                }


            }
        }

        public long FactorySeriesValidateWindowID
        {
            get
            {
                return mintFactorySeriesValidateWindowID;
            }
            set
            {
                mintFactorySeriesValidateWindowID = value;
            }
        }


		
        public long FactorySeriesID
        {
            get
            {
                return mintFactorySeriesID;
            }
            set
            {
                mintFactorySeriesID = value;
            }
        }
		
        /// <summary>
        /// Backed by mintXMLID and filled from the row's DoorStructSeriesID column.
        /// </summary>
        public long DoorStructSeriesID
        {
            get
            {
                return mintXMLID;
            }
            set
            {
                mintXMLID = value;
            }
        }

        public bool IsAdd
        {
            get
            {
                return m_IsAdd;
            }
            set
            {
                m_IsAdd = value;
            }
        }

        public bool IsCustom
        {
            get
            {
                return m_IsCustom;
            }
            set
            {
                m_IsCustom = value;
            }
        }





        #endregion


        #region Method


        /// <summary>
        /// Renders the tile's current appearance into a new bitmap through TSBitmapHelper. The
        /// control keeps no reference to it, so the caller holds the only one.
        /// </summary>
        public Bitmap GetAddImage()
        {
            TSBitmapHelper tsBitmap = new TSBitmapHelper(true);
            Bitmap bmp = tsBitmap.TopMostControlToBitmap(this);
            return bmp;
        }


        /// <summary>
        /// Parses the code as a long, which throws on non-numeric text. It then fetches the row,
        /// which already fills the tile through the property setter, and fills the labels and
        /// thumbnail from it once more.
        /// </summary>
        private void LoadFactorySeriesValidateWindow(string strFactorySeriesValidateWindowCode)
        {
            DataRow dr = LoadFactorySeriesValidateWindow(Convert.ToInt64(strFactorySeriesValidateWindowCode));
            LoadFactorySeriesValidateWindow(dr);
        }

        private DataRow LoadFactorySeriesValidateWindow(long intFactorySeriesWindowID)
        {
            ZalveZaSchema.DWWindow.DataWorker ws = new ZalveZaSchema.DWWindow.DataWorker();
            DataRow dr = null;

            try
            {
                dr = ws.FillDataRow_FactorySeriesValidateWindow(intFactorySeriesWindowID); //DataRow 채우기

                // Going through the property rather than the field makes the setter mark the tile
                // as existing, fill the display and copy the IDs.
                DrFactorySeriesValidateWindow = dr;

            }
            catch
            {
                // Any failure in the fill rolls the worker back and is passed on to the caller.
                ws.RollBack();
                throw;
            }
            return dr;

        }



        private void LoadFactorySeriesValidateWindow(DataRow dr)
        {
            try
            {


                // IsCustom picks the tag text, so true shows "CUSTOM"; ToUpper applies to either
                // branch.
                IsCustom = Convert.ToBoolean(dr["IsCustom"]);
                lblCuNm.Text = (IsCustom ? "Custom" : "CYSAREX").ToUpper();
                lblTtl.Text = Convert.ToString(dr["FactorySeriesValidateWindowName"]);

                // Right-aligns the title 10 pixels from the panel edge. With the designer sizes,
                // 202 - 129 - 10 puts its left edge at 63.
                lblTtl.Left = plTopLabel.Width - lblTtl.Width - 10;
                string strWinCode = Convert.ToString(dr["XMLPath"]);

                plTopLabel.Refresh();
                lblTtl.Refresh();

                // Convert.ToString turns DBNull into an empty string, so a missing XMLPath skips
                // this block and the previous thumbnail and parm text stay on screen.
                if (!strWinCode.Equals(""))
                {
                    string strCode = strWinCode;
                    int intParmCount = 0;
                    // The old image is disposed before the new one is assigned, so repeated loads
                    // don't hold earlier bitmaps' GDI resources.
                    if (picThumbNail1.Image != null)
                        picThumbNail1.Image.Dispose();
                    picThumbNail1.Image = null;
                    // GetGirdWindowImage returns the picture and writes the design's parameter
                    // count into intParmCount, which the label below shows.
                    picThumbNail1.Image = FactorySeriesWindow.GetGirdWindowImage(strCode, ref intParmCount);
                    picThumbNail1.Refresh();
                    lblParm.Text = (" Parm : " + intParmCount);

                    // A design with no parameters is flagged in pink and brought in front of the
                    // thumbnail so it stays visible; otherwise the colour is reset to black.
                    if ((intParmCount < 1))
                    {
                        lblParm.BackColor = System.Drawing.Color.LightPink;
                        lblParm.BringToFront();
                    }
                    else
                    {
                        lblParm.BackColor = System.Drawing.Color.Black;
                    }


                }
            }
            catch (Exception ex)
            {
                throw;
            }

        }

        private void lblParm_Click(object sender, System.EventArgs e)
        {

            if (TSlblParmClickEvent != null)
            {
                TSlblParmClickEvent(this, EventArgs.Empty);
            }
        }
        private void picThumbNail1_DoubleClick(object sender, System.EventArgs e)
        {



            if (TSDrawEvent != null)
            {
                TSDrawEvent(this, EventArgs.Empty);
            }

        }



        /// <summary>
        /// Shared by label1, label2 and lblTtl. It raises TSDeleteEvent only when a handler is
        /// subscribed.
        /// </summary>
        private void label3_DoubleClick(object sender, System.EventArgs e)
        {
            if (TSDeleteEvent != null)
            {
                TSDeleteEvent(this, EventArgs.Empty);
            }
        }



        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Releases the thumbnail bitmap set by the loader, along with the designer
                // components.
                if (picThumbNail1 != null)
                    if (picThumbNail1.Image != null)
                        picThumbNail1.Image.Dispose();

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region 구성 요소 디자이너에서 생성한 코드 

        /// <summary> 
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.plTopLabel = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblParm = new System.Windows.Forms.Label();
            this.lblTtl = new System.Windows.Forms.Label();
            this.lblCuNm = new System.Windows.Forms.Label();
            this.picThumbNail1 = new System.Windows.Forms.PictureBox();
            this.plDefault = new System.Windows.Forms.Panel();
            this.plTopLabel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picThumbNail1)).BeginInit();
            this.SuspendLayout();
            // 
            // plTopLabel
            // 
            this.plTopLabel.BackColor = System.Drawing.Color.Gray;
            this.plTopLabel.Controls.Add(this.label2);
            this.plTopLabel.Controls.Add(this.label1);
            this.plTopLabel.Controls.Add(this.lblParm);
            this.plTopLabel.Controls.Add(this.lblTtl);
            this.plTopLabel.Controls.Add(this.lblCuNm);
            this.plTopLabel.Controls.Add(this.picThumbNail1);
            this.plTopLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plTopLabel.Location = new System.Drawing.Point(0, 0);
            this.plTopLabel.Name = "plTopLabel";
            this.plTopLabel.Size = new System.Drawing.Size(202, 202);
            this.plTopLabel.TabIndex = 6;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(0, 182);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(20, 17);
            this.label2.TabIndex = 8;
            this.label2.DoubleClick += new System.EventHandler(this.label3_DoubleClick);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(181, 182);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(20, 17);
            this.label1.TabIndex = 7;
            this.label1.DoubleClick += new System.EventHandler(this.label3_DoubleClick);
            // 
            // lblParm
            // 
            this.lblParm.BackColor = System.Drawing.Color.Black;
            this.lblParm.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblParm.ForeColor = System.Drawing.Color.White;
            this.lblParm.Location = new System.Drawing.Point(124, 75);
            this.lblParm.Name = "lblParm";
            this.lblParm.Size = new System.Drawing.Size(73, 28);
            this.lblParm.TabIndex = 5;
            this.lblParm.Text = "Parm : ";
            this.lblParm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblParm.Click += new System.EventHandler(this.lblParm_Click);
            // 
            // lblTtl
            // 
            this.lblTtl.BackColor = System.Drawing.Color.Transparent;
            this.lblTtl.Font = new System.Drawing.Font("굴림", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblTtl.Location = new System.Drawing.Point(62, 107);
            this.lblTtl.Name = "lblTtl";
            this.lblTtl.Size = new System.Drawing.Size(129, 28);
            this.lblTtl.TabIndex = 3;
            this.lblTtl.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblTtl.DoubleClick += new System.EventHandler(this.label3_DoubleClick);
            // 
            // lblCuNm
            // 
            this.lblCuNm.BackColor = System.Drawing.Color.Black;
            this.lblCuNm.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblCuNm.ForeColor = System.Drawing.Color.White;
            this.lblCuNm.Location = new System.Drawing.Point(87, 30);
            this.lblCuNm.Name = "lblCuNm";
            this.lblCuNm.Size = new System.Drawing.Size(43, 28);
            this.lblCuNm.TabIndex = 2;
            this.lblCuNm.Text = "Cus";
            this.lblCuNm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // picThumbNail1
            // 
            this.picThumbNail1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picThumbNail1.Location = new System.Drawing.Point(63, 52);
            this.picThumbNail1.Name = "picThumbNail1";
            this.picThumbNail1.Size = new System.Drawing.Size(128, 128);
            this.picThumbNail1.TabIndex = 6;
            this.picThumbNail1.TabStop = false;
            this.picThumbNail1.DoubleClick += new System.EventHandler(this.picThumbNail1_DoubleClick);
            // 
            // plDefault
            // 
            this.plDefault.BackColor = System.Drawing.Color.Gray;
            this.plDefault.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plDefault.Location = new System.Drawing.Point(0, 0);
            this.plDefault.Name = "plDefault";
            this.plDefault.Size = new System.Drawing.Size(202, 202);
            this.plDefault.TabIndex = 8;
            this.plDefault.Visible = false;
            // 
            // TSMaterialWindowItem
            // 
            this.BackColor = System.Drawing.Color.Gray;
            this.Controls.Add(this.plTopLabel);
            this.Controls.Add(this.plDefault);
            this.DoubleBuffered = true;
            this.Name = "TSMaterialWindowItem";
            this.Size = new System.Drawing.Size(202, 202);
            this.plTopLabel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picThumbNail1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
