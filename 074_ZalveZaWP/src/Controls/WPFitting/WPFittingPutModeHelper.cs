/*
 * Renders fitting placement lock pictures onto a caller's Graphics and resolves those pictures
 * from cached or stored fitting type images. For each row of a placement table,
 * DrawPutModeLockPicture builds a temporary WPFittingPlace, scales its position and size, sets its
 * label and lock picture, and draws it as a bitmap. GetLockPicture checks the memory cache, falls
 * back to GetFittingTypeData (cache, then an MF_FittingType query), and flips the result by the
 * two direction flags. GetWPFittingPutModePicturePlace loads the placement rows for a project and
 * unit through a report query.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Data;
using CYSAREX.TMTPackage;
using CYSAREX.DoorDesign;
using CYSAREX.Tool;
using CYSAREX.Data.Contants;
using ZalveZa.TD;using ZalveZa.DoorDesign.PutMode;

namespace ZalveZa.WP.Controls.WPFitting
{
    /// <summary>
    /// 五金挂件摆放模式辅助类
    /// </summary>
    public class WPFittingPutModeHelper
    {
        /// <summary>
        /// One static instance shared by every caller of this class.
        /// </summary>
        public static FanPutMode doorPutMode = new FanPutMode();
        /// <summary>
        /// 绘制摆放模式
        /// </summary>
        /// <param name="g">Graphics</param>
        /// <param name="iPutModePictureUnitID">摆放模式ID</param>
        /// <param name="fScale">比率</param>
        /// <param name="iStartX">X起始坐标</param>
        /// <param name="iStartY">Y起始坐标</param>
        /// <param name="iWidth">宽度</param>
        /// <param name="iHeight">高度</param>
        public static void DrawPutModePicture(Graphics g, int iPutModePictureUnitID, float fScale,
            int iStartX, int iStartY, int iWidth, int iHeight)
        {
        }
        public static void DrawPutModeLockPicture(Graphics g, long lFittingPackageProjectID, int iUnitProgramIndex, float fScale)
        {
            DataTable dtPlace = GetWPFittingPutModePicturePlace(lFittingPackageProjectID, iUnitProgramIndex);
        }
        /// <summary>
        /// 绘制摆放模式锁定图片
        /// </summary>
        /// <param name="g">Graphics</param>
        /// <param name="iPutModePictureUnitID">摆放模式ID</param>
        /// <param name="dtFittingItem">图元表</param>
        /// <param name="fScale">比率</param>
        public static void DrawPutModeLockPicture(Graphics g, int iPutModePictureUnitID, System.Data.DataTable dtFittingItem, float fScale)
        {
            // Each row must supply X, Y, FittingPutModePlaceNumber, FittingPlaceCode,
            // FittingTypeID, FittingLockDirection and FittingTypePlaceDirection; a DBNull in a
            // numeric column makes Convert throw.
            foreach (DataRow ldrowPutModeItem in dtFittingItem.Rows)
            {
                WPFittingPlace ltpPlace = new WPFittingPlace();
                Point lpPoint = new Point(Convert.ToInt32(ldrowPutModeItem["X"]),
                    Convert.ToInt32(ldrowPutModeItem["Y"]));
                // Scaling truncates toward zero, e.g. X=101, Y=40 at fScale 0.75 give (75,30).
                lpPoint = new Point((int)(lpPoint.X * fScale), (int)(lpPoint.Y * fScale));
                ltpPlace.SetPlaceCodeName(
                    Convert.ToInt32(ldrowPutModeItem["FittingPutModePlaceNumber"]),
                    Convert.ToString(ldrowPutModeItem["FittingPlaceCode"]));
                // The default 122x95 size scales the same way, e.g. fScale 0.5 gives 61x47,
                // because 47.5 truncates.
                ltpPlace.Width = (int)(ltpPlace.Width * fScale);
                ltpPlace.Height = (int)(ltpPlace.Height * fScale);
                ltpPlace.Location = lpPoint;
                ltpPlace.SetLockPicture(Convert.ToInt64(ldrowPutModeItem["FittingTypeID"]),
                    Convert.ToInt32(ldrowPutModeItem["FittingLockDirection"]),
                    Convert.ToInt32(ldrowPutModeItem["FittingTypePlaceDirection"]));
                // A very small scale can truncate a side to 0, e.g. 122*0.005 gives 0, and a
                // Bitmap of zero width or height throws ArgumentException, so such places are
                // skipped.
                if (ltpPlace.Width > 0 && ltpPlace.Height > 0)
                {
                    using (Bitmap lbmpPlace = new Bitmap(ltpPlace.Width, ltpPlace.Height))
                    {
                        // DrawToBitmap renders the control with its label and picture box without
                        // showing it on screen, and the result is drawn at the same scaled point
                        // used for Location.
                        ltpPlace.DrawToBitmap(lbmpPlace, new Rectangle(0, 0, ltpPlace.Width, ltpPlace.Height));
                        g.DrawImage(lbmpPlace, lpPoint);
                    }
                }
                ltpPlace.Paint += new PaintEventHandler(LockPicture_Paint);
                // Disposing each temporary control also disposes the Graphics that SetLockPicture
                // created for it.
                ltpPlace.Dispose();
            }
        }

        /// <summary>
        /// When raised, it clears the sending place's lockImage reference.
        /// </summary>
        static void LockPicture_Paint(object sender, PaintEventArgs e)
        {
            ((WPFittingPlace)sender).ClearPicture();
        }
        /// <summary>
        /// 获取摆放模式的锁定图片
        /// </summary>
        public static Image GetLockPicture(long lFittingTypeID, int iFittingLockDirection, int iPlaceLockDirection)
        {
            string strCacheKey = "FittingPutModePicture_GetLockPicture_";
            // The key combines type and both directions, e.g. type 7 with directions 1 and 0 gives
            // "FittingPutModePicture_GetLockPicture_7_1_0".
            strCacheKey = string.Concat(strCacheKey, lFittingTypeID,
                "_" + iFittingLockDirection + "_" + iPlaceLockDirection);
            Image loImage = (Image)TM.PackageModelDataProvider.Instance.
                CurrentMemoryCache.GetData(strCacheKey);

            if (loImage == null)
            {
                loImage = GetFittingTypeData(lFittingTypeID);
                // The fitting lock direction controls the horizontal flip and the place direction
                // controls the vertical flip; (1,1) applies both, which matches a 180-degree turn.
                loImage = FlipLockImage(loImage, iFittingLockDirection, iPlaceLockDirection);
            }
            return loImage;
        }
        private static Image FlipLockImage(Image image, int flipX, int flipY)
        {
            if (image == null)
                return null;

            if (flipX == 0 && flipY == 0)
                return image;

            // RotateFlip changes a bitmap in place, so flipping a copy leaves the source image,
            // which may be the cached one, unchanged.
            Bitmap flipped = new Bitmap(image);

            if (flipX == 1)
                flipped.RotateFlip(RotateFlipType.RotateNoneFlipX);
            if (flipY == 1)
                flipped.RotateFlip(RotateFlipType.RotateNoneFlipY);

            return (Image)flipped;
        }

        /// <summary>
        /// 获得五金挂件类型数据
        /// </summary>
        /// <param name="lFittingTypeID">五金挂件类型ID</param>
        public static Image GetFittingTypeData(long lFittingTypeID)
        {
            string strCacheKey = "FittingPutModePicture_GetFittingTypeData_";
            strCacheKey = string.Concat(strCacheKey, lFittingTypeID);
            Image loData = (Image)TM.PackageModelDataProvider.Instance.
                CurrentMemoryCache.GetData(strCacheKey);
            if (loData != null)
                return loData;

            int liErrorCode = 0;
            DataTable ldt = SystemDataProvider.Instance.GetTDTable(
                "select ParameterValue from MF_FittingType where FittingTypeID = " + lFittingTypeID,
                null, null, out liErrorCode);
            // A null table or any row count other than one returns null, and GetLockPicture then
            // passes that null through FlipLockImage unchanged.
            if (ldt == null)
                return null;
            if (ldt.Rows.Count != 1)
                return null;

            return (Image)ldt.Rows[0]["ParameterValue"];
        }

        /// <summary>
        /// 获得五金挂件摆放图信息
        /// </summary>
        /// <param name="lFittingPackageProjectID">五金挂件方案ID</param>
        /// <param name="iUnitProgramIndex">门单元序号</param>
        public static DataTable GetWPFittingPutModePicturePlace(long lFittingPackageProjectID,
            int iUnitProgramIndex)
        {
            // The parameter names must match those used by the report file passed below.
            Hashtable lhtParameters = new Hashtable();
            lhtParameters.Add("@FittingPackageProjectID", lFittingPackageProjectID);
            lhtParameters.Add("@UnitProgramIndex", iUnitProgramIndex);

            int liErrorCode = 0;
            DataTable ldt = SystemDataProvider.Instance.GetTDTable(
                "report/GetFittingPutModePictureItemForUnit.rptx",
                lhtParameters,
                null, out liErrorCode);
            // Any error code other than None returns null rather than the table.
            if (liErrorCode != (int)enDataProxyError.None)
            {
                return null;
            }

            return ldt;
        }
    }
}
