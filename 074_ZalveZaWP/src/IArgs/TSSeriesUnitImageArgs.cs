/*
 * Identifies a unit program for a series unit image by its long ID and a byte-sized program type.
 * Both are set by the constructor and writable through properties.
 */
namespace ZalveZa.WP.IArgs
{
    public class TSSeriesUnitImageArgs
    {
        private long mlngUnitProgramID = 0;
        private byte mbyWPUnitProgramType = 0;

        /// <summary>
        /// 单元内容ID
        /// </summary>
        public long UnitProgramID
        {
            get { return mlngUnitProgramID; }
            set { mlngUnitProgramID = value; }
        }

        /// <summary>
        /// 单元方案内容类型
        /// </summary>
        public byte WPUnitProgramType
        {
            get { return mbyWPUnitProgramType; }
            set { mbyWPUnitProgramType = value; }
        }

        /// <summary>
        /// The type parameter is a byte, so an int type value, such as TSSelectedUnitProgramArgs
        /// holds, must be cast. In an unchecked cast, values above 255 wrap around, so 256 arrives
        /// as 0.
        /// </summary>
        public TSSeriesUnitImageArgs(long lUnitProgramID, byte bWPUnitProgramType)
        {
            this.mlngUnitProgramID = lUnitProgramID;
            this.mbyWPUnitProgramType = bWPUnitProgramType;
        }
    }

}
