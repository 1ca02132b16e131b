/*
 * Holds five string fields for item colour and size values, reachable only inside the assembly.
 * The constructor sets each of them to an empty string, so a new instance never carries null in
 * any field until other code assigns one.
 */
using System.Runtime.CompilerServices;

namespace ZalveZa.IM.ExcelImportStock
{
    public class VerifyItemAttribParam
    {
        #region ItemCColor

        internal string ItemCColor;

        #endregion
        #region ItemCColorCode

        internal string ItemCColorCode;

        #endregion
        #region ItemCColorName

        internal string ItemCColorName;

        #endregion
        #region ItemCSize

        internal string ItemCSize;

        #endregion
        #region ItemCSizeCode

        internal string ItemCSizeCode;

        #endregion
        #region VerifyItemAttribParam

        /// <summary>
        /// NoInlining keeps the JIT from inlining this constructor into its callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public VerifyItemAttribParam()
        {
            ItemCColor = string.Empty;
            ItemCColorCode = string.Empty;
            ItemCColorName = string.Empty;
            ItemCSize = string.Empty;
            ItemCSizeCode = string.Empty;
        }

        #endregion

    }
}
