/*
 * Wraps one IERPButton as argument data, fixed once through the constructor.
 */
using ZalveZa.BaseType;
using ZalveZa.UIControl;
using ZalveZa.Presentation;

namespace ZalveZa.IAdapter
{
    public class IAdapterButtonClearArgs
    {
        #region Constructor
        /// <param name="button"></param>
        public IAdapterButtonClearArgs(IERPButton button)
        {
            this.button = button;
        }
        #endregion

        #region Property
        /// <summary>
        /// There is no setter, so receivers can read the button but not replace it, and a null
        /// button is stored unchecked.
        /// </summary>
        private IERPButton button;
        public IERPButton Button { get { return this.button; } }
        #endregion
    }
}
