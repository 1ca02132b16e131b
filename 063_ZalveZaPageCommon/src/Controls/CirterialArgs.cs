/*
 * Holds one filter string, which the constructor stores in a public, writable field.
 */
namespace ZalveZa.PageCommon.Controls
{
    /// <summary>
    /// 过滤条件切换
    /// </summary>
    public class CirterialArgs
    {
        public string CirterialFilterString = "";

        public CirterialArgs(string str)
        {
            // A null argument is stored as is, replacing the empty default.
            CirterialFilterString = str;
        }
    }
}
