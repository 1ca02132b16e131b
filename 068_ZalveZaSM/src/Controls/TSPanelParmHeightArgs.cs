/*
 * Wraps one integer height that is fixed when the object is built.
 */
namespace ZalveZa.SM.Controls { 
    public class TSPanelParmHeightArgs
    {
        private int _TSPanelParmHeight;



        public TSPanelParmHeightArgs(int iHeight) {
            _TSPanelParmHeight = iHeight;
        }
        /// <summary>
        /// With no setter, the value cannot change after the constructor runs.
        /// </summary>
        public int TSPanelParmHeight {
            get { return _TSPanelParmHeight; }
        }

    }
}
