/*
 * Provides a WinForms control for one fitting placement position, holding its number, part code
 * and IDs and showing "number-code" in a label with a lock picture beneath it. SetPlaceCodeName
 * fills the label and SetLockPicture asks WPFittingPutModeHelper.GetLockPicture for the image; a
 * null image leaves the current one in place. The helper creates one instance per placement row,
 * scales it, renders it to a bitmap and disposes it. The Graphics created in SetLockPicture is
 * held in a field until the next call or Dispose.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using CYSAREX.Data.Contants;
using CYSAREX.DoorDesign;
using CYSAREX.TMTPackage;
using ZalveZa.DoorDesign.Package;
using ZalveZa.TD;
using ZalveZa.DoorDesign.PutMode;

namespace ZalveZa.WP.Controls.WPFitting
{
    public class WPFittingPlace : UserControl
    {
        /// <summary>
        /// The two IDs stay 0 until a caller assigns them; number and code change only through
        /// SetPlaceCodeName.
        /// </summary>
        long fittingPutModePicturePlaceID = 0;
        int placeNumber;
        string placeCode = "";
        long fittingPutModePlaceID;

        /// <summary>
        /// 五金挂件摆放位置图片ID
        /// </summary>
        public long FittingPutModePicturePlaceID
        {
            get { return fittingPutModePicturePlaceID; }
            set { fittingPutModePicturePlaceID = value; }
        }
        /// <summary>
        /// 位置号
        /// </summary>
        public int PlaceNumber
        {
            get { return placeNumber; }
        }
        /// <summary>
        /// 部位代码
        /// </summary>
        public string PlaceCode
        {
            get { return placeCode; }
        }
        /// <summary>
        /// 五金挂件安装位置ID
        /// </summary>
        public long FittingPutModePlaceID
        {
            get { return fittingPutModePlaceID; }
            set { fittingPutModePlaceID = value; }
        }

        /// <summary>
        /// Written only by IsSelected, so it holds 0 or 1, and IsSelected reads true only for 1.
        /// </summary>
        private int selectedState;
        /// <summary>
        /// 是否被选中
        /// </summary>
        public bool IsSelected
        {
            get { return selectedState == 1; }
            set { selectedState = value ? 1 : 0; }
        }

        private int mouseDownX;
        private bool isMouseDown = false;
        System.Drawing.Graphics lockGraphics;
        System.Drawing.Pen lockPen;
        System.Drawing.Image lockImage;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelPlaceName;
        private System.Windows.Forms.PictureBox pictureBoxLock;

        /// <summary>
        /// 五金挂件摆放位置
        /// </summary>
        public WPFittingPlace()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds the label text from both values, e.g. number 3 and code "A01" give "3-A01", then
        /// invalidates so the control repaints.
        /// </summary>
        public void SetPlaceCodeName(int iNumber, string strCode)
        {
            placeNumber = iNumber;
            placeCode = strCode;
            this.labelPlaceName.Text = this.placeNumber.ToString() + "-" + this.placeCode;

            this.Invalidate();

        }

        private void WPFittingPlace_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
        }

        private void WPFittingPlace_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // The cast throws InvalidCastException if the sender is not a UserControl.
            System.Windows.Forms.UserControl control = (System.Windows.Forms.UserControl)sender;
            control.Focus();
            control.Cursor = System.Windows.Forms.Cursors.SizeAll;
            // Stores the press position in control coordinates together with the held-button flag.
            mouseDownX = e.X;
            isMouseDown = true;
        }

        private void WPFittingPlace_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
        }
        private void WPFittingPlace_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// equal
        /// </summary>
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        public void SetLockPicture(long lFittingTypeID, int iFittingLockDirection, int iPlaceLockDirection)
        {
            Image lockPicture = WPFittingPutModeHelper.GetLockPicture(lFittingTypeID, iFittingLockDirection, iPlaceLockDirection);
            // A missing picture returns before any state changes, so the previous Graphics and
            // picture stay as they were.
            if (lockPicture == null)
                return;

            // Disposing the old Graphics first means each call leaves at most one Graphics held by
            // the control.
            if (this.lockGraphics != null)
                this.lockGraphics.Dispose();
            this.lockGraphics = this.CreateGraphics();
            lockImage = lockPicture;
            this.pictureBoxLock.Image = lockPicture;

            this.Invalidate();
        }
        /// <summary>
        /// Only the value 1 flips an axis; (0,0) returns the same instance, while any other pair
        /// returns a copy, e.g. (2,0) gives an unflipped copy.
        /// </summary>
        private Image FlipImage(System.Drawing.Bitmap image, int flipX, int flipY)
        {
            if (flipX == 0 && flipY == 0)
                return (Image)image;

            Bitmap flipped = new Bitmap(image);

            if (flipX == 1)
                flipped.RotateFlip(RotateFlipType.RotateNoneFlipX);
            if (flipY == 1)
                flipped.RotateFlip(RotateFlipType.RotateNoneFlipY);

            return (Image)flipped;
        }
        public Image GetFittingTypeData(long lFittingTypeID)
        {
            // The key adds the type ID, e.g. ID 42 gives
            // "FittingPutModePicture_GetFittingTypeData_42".
            string strCacheKey = "FittingPutModePicture_GetFittingTypeData_";
            strCacheKey = string.Concat(strCacheKey, lFittingTypeID);

            Image loData = (Image)TM.PackageModelDataProvider.Instance.CurrentMemoryCache.GetData(strCacheKey);
            if (loData != null)
                return loData;

            int liErrorCode = 0;
            DataTable ldt = SystemDataProvider.Instance.GetTDTable(
                "select ParameterValue from MF_FittingType where FittingTypeID = " + lFittingTypeID, null, null,
                out liErrorCode);
            if (ldt == null)
                return null;
            // No matching row or more than one yields null instead of an image.
            if (ldt.Rows.Count != 1)
                return null;

            // The cast throws if the column holds something other than an Image, such as DBNull.
            return (Image)ldt.Rows[0]["ParameterValue"];
        }
        private void PictureBoxLock_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
        }

        /// <summary>
        /// Drops only the field reference; the picture box keeps showing its image.
        /// </summary>
        public void ClearPicture()
        {
            this.lockImage = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Releases the Graphics created by SetLockPicture along with the designer components.
            if (disposing && this.lockGraphics != null)
                this.lockGraphics.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a 122x95 control with the label at (1,28) and a 114x44 picture box at (4,49)
        /// that centers its image; callers that scale Width and Height leave these child positions
        /// unchanged.
        /// </summary>
        private void InitializeComponent()
        {
            this.pictureBoxLock = new System.Windows.Forms.PictureBox();
            this.labelPlaceName = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLock)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxLock
            // 
            this.pictureBoxLock.Location = new System.Drawing.Point(4, 49);
            this.pictureBoxLock.Name = "pictureBoxLock";
            this.pictureBoxLock.Size = new System.Drawing.Size(114, 44);
            this.pictureBoxLock.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxLock.TabIndex = 0;
            this.pictureBoxLock.TabStop = false;
            // 
            // labelPlaceName
            // 
            this.labelPlaceName.AutoSize = true;
            this.labelPlaceName.Enabled = false;
            this.labelPlaceName.ForeColor = System.Drawing.Color.Black;
            this.labelPlaceName.Location = new System.Drawing.Point(1, 28);
            this.labelPlaceName.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelPlaceName.Name = "labelPlaceName";
            this.labelPlaceName.Size = new System.Drawing.Size(17, 12);
            this.labelPlaceName.TabIndex = 3;
            this.labelPlaceName.Text = "A01";
            // 
            // WPFittingPlace
            // 
            this.Controls.Add(this.labelPlaceName);
            this.Controls.Add(this.pictureBoxLock);
            this.Name = "WPFittingPlace";
            this.Size = new System.Drawing.Size(122, 95);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLock)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

            this.Click += new System.EventHandler(this.WPFittingPlace_Click);
        }
    }
}
