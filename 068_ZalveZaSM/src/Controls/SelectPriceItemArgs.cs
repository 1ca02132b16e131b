/*
 * Holds one selected sale price in a public decimal field that the constructor fills and callers
 * can still overwrite later.
 */
using System.Windows.Forms;

namespace ZalveZa.SM.Controls
{
    /// <summary>
    /// 賣價項目選定事件參數
    /// </summary>
    public class SelectPriceItemArgs
    {
        /// <summary>
        /// 選定賣價
        /// </summary>
        public decimal SelectedPrice;

        /// <summary>
        /// 事件
        /// </summary>
        /// <param name="decSelectedPrice">賣價</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SelectPriceItemArgs(decimal decSelectedPrice)
        {
            // The value is copied as given with no range check, so zero or negative prices reach
            // readers unchanged.
            SelectedPrice = decSelectedPrice;
        }
    }
}
