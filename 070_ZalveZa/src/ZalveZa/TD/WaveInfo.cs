/*
 * Describes one wave span along the X axis and its type, and derives a start and end color pair
 * from that type when it is constructed. Up runs white to black, Down runs black to white, and
 * every other type is white at both ends. After construction only the end X can change, through
 * SetEndX, so the colors and the start stay as first set.
 */
using System.Drawing;

namespace ZalveZa.TD
{
    /// <summary>
    /// 波浪信息类
    /// </summary>
    public class WaveInfo
    {
        private double startX;
        private double endX;
        private Color startColor;
        private Color endColor;
        private enWaveType waveType;
        /// <summary>
        /// 起始X坐标
        /// </summary>
        public double StartX
        { get { return startX; } }
        /// <summary>
        /// 终止X坐标
        /// </summary>
        public double EndX
        {
            get { return endX; }
        }
        /// <summary>
        /// 起始颜色
        /// </summary>
        public Color StartColor
        {
            get { return startColor; }
        }
        /// <summary>
        /// 终止颜色
        /// </summary>
        public Color EndColor
        {
            get { return endColor; }
        }
        /// <summary>
        /// 波浪类型
        /// </summary>
        public enWaveType WaveType
        {
            get { return waveType; }
        }
        /// <summary>
        /// 定义波浪信息
        /// </summary>
        /// <param name="startX">起始坐标</param>
        /// <param name="endX">终止坐标</param>
        /// <param name="waveType">波浪类型</param>
        public WaveInfo(double startX, double endX,enWaveType waveType)
        {
            this.startX = startX;
            this.endX = endX;
            this.waveType = waveType;
            // Colors are chosen only here; a later SetEndX leaves them unchanged.
            enWaveType newWaveType = this.waveType;
            if (newWaveType == enWaveType.Up)
            {
                startColor = Color.White;
                endColor = Color.Black;
            }
            else if (newWaveType == enWaveType.Down)
            {
                startColor = Color.Black;
                endColor = Color.White;
            }
            else
            {
                startColor = Color.White;
                endColor = Color.White;
            }
        }

        /// <summary>
        /// 结束坐标后移
        /// </summary>
        internal void SetEndX(double dlbMoveX)
        {
            // The argument is the new absolute end, not an offset: with endX 5, SetEndX(2) leaves
            // endX at 2.
            endX = dlbMoveX;
        }

        public override string ToString()
        {
            // Three decimals use the current culture's separator, e.g. start 1.5, end 2, Up gives
            // "{ZalveZa.TD.WaveInfo(1.500 to 2.000 Up)}".
            return "{ZalveZa.TD.WaveInfo(" + startX.ToString("f3") + " to " + endX.ToString("f3") + " " + waveType.ToString() + ")}";
        }

        /// <summary>
        /// Values are explicit, and None is 0, so a default enWaveType is None.
        /// </summary>
        public enum enWaveType
        {
            None = 0,
            Flat = 1,
            Up = 2,
            Down = 3
        }
    }
}
