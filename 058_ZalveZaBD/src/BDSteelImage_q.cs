/*
 * Lets a query form manage a sketch image held in m_ctlSketchSelected: it loads a JPEG or BMP from
 * disk into that control, exports the control's current image to a file, and rebuilds the sketch's
 * marker points and font. All three button handlers act on the same control, so a picture chosen
 * here is what a later export writes. Each handler catches any exception and passes it to
 * WinFunction.DealWithError instead of letting it escape the event.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace ZalveZa.BD
{
    public partial class BDSteelImage_q : ZalveZa.UIBase.UIQuery
    {

        /// <summary>
        /// Saving only rebuilds the sketch points and font through SetSketchData.
        /// </summary>
        private void BDSteelImage_q_btnSave_Click(object e, EventArgs o)
        {
            try
            {
                SetSketchData();
            }
            catch (Exception myErr)
            {
                ZalveZa.Helper.WinFunction.DealWithError(myErr);
            }
        }


        private void BDSteelImage_q_btnOutPut_Click(object e, EventArgs o)
        {
            SaveFileDialog mySave = null;
            try
            {
                // The dialog is created only when an image exists; otherwise a message is shown
                // and the method returns before the dialog is touched.
                if (this.m_ctlSketchSelected.Image != null)
                {
                    mySave = new SaveFileDialog();
                }
                else
                {
                    ZalveZa.Helper.WinFunction.ShowNormalMessage("该图示没有图片！");
                    return;
                }
                mySave.Filter = "JPEG 文件(*.jpg)|*.jpg";

                if (mySave.ShowDialog() == DialogResult.OK)
                {
                    Image img = this.m_ctlSketchSelected.Image;
                    // The picture is copied into a new Bitmap of the same size, and that copy is
                    // what gets written to the chosen file.
                    Bitmap myBitMap = new Bitmap(img, img.Size);
                    myBitMap.Save(mySave.FileName);
                }
            }
            catch (Exception myErr)
            {
                ZalveZa.Helper.WinFunction.DealWithError(myErr);
            }
        }


        private void BDSteelImage_q_btnPictureChoose_Click(object e, EventArgs o)
        {
            Image myImg = null;

            try
            {
                OpenFileDialog myOpen = new OpenFileDialog();
                myOpen.InitialDirectory = Application.StartupPath;
                
                myOpen.Multiselect = false;
                myOpen.CheckFileExists = true;
                myOpen.Filter = "JPEG 文件(*.jpg)|*.jpg|BMP 文件(*.bmp)|*.bmp";

                if (myOpen.ShowDialog() == DialogResult.OK)
                {

                    // Image.FromFile keeps the chosen file open for as long as the image is in
                    // use.
                    myImg = Image.FromFile(myOpen.FileName);
                    this.m_ctlSketchSelected.Image = myImg;

                    // The control is resized to the picture so the whole image shows at its
                    // natural size.
                    this.m_ctlSketchSelected.Size = myImg.Size;
                }
            }
            catch (Exception myErr)
            {
                ZalveZa.Helper.WinFunction.DealWithError(myErr);
            }
        }


        public void SetSketchData()
        {
            List<ZalveZa.PageCommon.TSPoint> myPoints = new List<ZalveZa.PageCommon.TSPoint>();
            // Because myCount is the boxed value 12, the DBNull test passes and FontSize parses to
            // 12; a DBNull value would fall back to 10.
            object myCount = 12;
            Font myFont = null;
            int FontSize = 0;


            if (myCount != DBNull.Value)
            {
                FontSize = int.Parse(myCount.ToString());
            }
            else
            {
                FontSize = 10;
            }
            myFont = new Font("宋体", FontSize, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            // Five points lie on a diagonal: i = 0..4 gives (0,0), (50,50) … (200,200), each 20 by
            // 10 with code "15".
            for (int i = 0; i < 5; i++)
            {
                int myY = i * 50;
                int myX = i * 50;
                int myFactY = myFont.Height;
                ZalveZa.PageCommon.TSPoint myPoint = new ZalveZa.PageCommon.TSPoint(myX, myY) { Width = 20, Height = 10, Code = "15" };
                myPoints.Add(myPoint);
            }
            // Clearing first makes repeated saves replace the points instead of adding more;
            // RefreshInput runs only after both points and font are set.
            this.m_ctlSketchSelected.Points.Clear();
            this.m_ctlSketchSelected.Points.AddRange(myPoints);
            this.m_ctlSketchSelected.Font = myFont;
            this.m_ctlSketchSelected.RefreshInput();
        }

        protected override void Dispose(bool disposing)
        {

            // Child components are released only on an explicit Dispose, not during finalization.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlSteelShape = new System.Windows.Forms.Panel();
            this.gbSteelList = new System.Windows.Forms.GroupBox();
            this.gbSteel = new System.Windows.Forms.GroupBox();
            this.pnlSteelShape.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlSteelShape
            // 
            this.pnlSteelShape.Controls.Add(this.gbSteel);
            this.pnlSteelShape.Controls.Add(this.gbSteelList);
            this.pnlSteelShape.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSteelShape.Location = new System.Drawing.Point(0, 84);
            this.pnlSteelShape.Name = "pnlMain";
            this.pnlSteelShape.Size = new System.Drawing.Size(793, 465);
            this.pnlSteelShape.TabIndex = 12;
            // 
            // gbSteelList
            // 
            this.gbSteelList.Dock = System.Windows.Forms.DockStyle.Left;
            this.gbSteelList.Location = new System.Drawing.Point(0, 0);
            this.gbSteelList.Name = "gbSteelList";
            this.gbSteelList.Size = new System.Drawing.Size(253, 465);
            this.gbSteelList.TabIndex = 9;
            this.gbSteelList.TabStop = false;
            this.gbSteelList.Text = "";
            // 
            // gbSteel
            // 
            this.gbSteel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbSteel.Location = new System.Drawing.Point(253, 0);
            this.gbSteel.Name = "gbSteel";
            this.gbSteel.Size = new System.Drawing.Size(540, 465);
            this.gbSteel.TabIndex = 10;
            this.gbSteel.TabStop = false;
            this.gbSteel.Text = "";
            // 
            // BDSteelImage_q
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlSteelShape);
            this.Name = "BDSteelImage_q";
            this.Controls.SetChildIndex(this.pnlButton, 0);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.pnlSteelShape, 0);
            this.pnlSteelShape.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox gbSteelList;
        private System.Windows.Forms.Panel pnlSteelShape;
        #endregion

        private System.Windows.Forms.GroupBox gbSteel;
    }
}
