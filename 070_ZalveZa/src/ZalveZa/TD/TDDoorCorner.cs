/*
 * Corner item of the 3D door model: a TDDoorItem that also carries a settable transformation for
 * the corner.
 */
using devDept.Geometry;
using devDept.Graphics;
using devDept.Eyeshot.Entities;

namespace ZalveZa.TD
{
    public class TDDoorCorner:TDDoorItem
    {
        public TDDoorCorner()
            : base()
        { }

        /// <summary>
        /// 转角变换矩阵
        /// </summary>
        public devDept.Geometry.Transformation CornerTransformation { get; set; }
    }

}
