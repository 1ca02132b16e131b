/*
 * Filler item of the 3D door model. It adds the sides it fills, the press-line sides, base points
 * of its region and a spacing value.
 */
using System.Collections.Generic;
using ZalveZa.DoorDesign;
using System.Drawing;

namespace ZalveZa.TD
{
    public class TDDoorFiller:TDDoorItem
    {
        /// <summary>
        /// Only the base constructor runs, so the three lists start null until assigned.
        /// </summary>
        public TDDoorFiller()
            : base()
        { }

        /// <summary>
        /// 当前填充的边
        /// </summary>
        public List<DoorSide> FillerSide { get; set; }

        /// <summary>
        /// 填充区域的基点
        /// </summary>
        public List<PointF> DistrictBasePoints { get; set; }

        /// <summary>
        /// 压线侧
        /// </summary>
        public List<DoorSide> PressLineSide { get; set; }

        /// <summary>
        /// 相隔多少mm
        /// </summary>
        public double Space { get; set; }
    }
}
