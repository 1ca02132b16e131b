/*
 * Carries a selected window header DataRow together with a byte array of serialized window data.
 * Both are set by the constructor and can be replaced through properties.
 */
using System.Data;
using ZalveZa.TD;
using ZalveZa.TD.Controls;

namespace ZalveZa.WP.IArgs
{
    public class TSSelectedWindowHeaderArgs
    {
        DataRow mdrSelectedWindowHeader = null;
        byte[] mbyWindowSerialize = null;

        /// <summary>
        /// 选中的门窗类型数据
        /// </summary>
        public DataRow SelectedWindowHeaderRow
        {
            get { return mdrSelectedWindowHeader; }
            set { mdrSelectedWindowHeader = value; }
        }

        public byte[] WindowSerialize
        {
            // The getter returns the stored array itself, not a copy. If one receiver changes its
            // contents, every other holder of this object sees the change.
            get { return mbyWindowSerialize; }
            set { mbyWindowSerialize = value; }
        }

        public TSSelectedWindowHeaderArgs(DataRow drSelectedWindowHeader, byte[] bWindowSerialize)
        {
            this.mdrSelectedWindowHeader = drSelectedWindowHeader;
            this.mbyWindowSerialize = bWindowSerialize;
        }
    }
}
