/*
 * Bundles what is needed to place a lock on a fan: the frame it sits in, the fan, the lock's 2D
 * position, a translation vector and an Align3D transform. The constructor sets all of them into
 * public fields.
 */
using ZalveZa.DoorDesign;

namespace ZalveZa.TD
{
    public class FanLockTranslateInfo
    {
        /// <summary>
        /// 现在所处的框
        /// </summary>
        public ZalveZa.DoorDesign.DoorFrame Frame;
        //平移量
        public devDept.Geometry.Vector3D VTranslate;
        //对齐变换量
        public devDept.Geometry.Align3D AlignTransfrom;
        //窗扇
        public ZalveZa.DoorDesign.DoorFan Fan;

        public System.Drawing.PointF LockLocation;

        public FanLockTranslateInfo(ZalveZa.DoorDesign.DoorFrame frame, ZalveZa.DoorDesign.DoorFan fan,
            System.Drawing.PointF lockLocation, devDept.Geometry.Vector3D vTranslate,
            devDept.Geometry.Align3D alignTransfrom)
        {
            Frame = frame;
            VTranslate = vTranslate;
            AlignTransfrom = alignTransfrom;
            Fan = fan;
            LockLocation = lockLocation;
        }
       
    }

}
