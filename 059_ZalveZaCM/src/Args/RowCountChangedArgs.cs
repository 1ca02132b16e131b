/*
 * Holds a row count and a height as public, writable fields that the constructor fills.
 */
namespace ZalveZa.CM.Args
{
    public class RowCountChangedArgs
    {
        public RowCountChangedArgs(int iRowCount, int iHeight)
        {
            this.RowCount = iRowCount;
            this.Height = iHeight;
        }
        public int RowCount;
        public int Height;
    }
}
