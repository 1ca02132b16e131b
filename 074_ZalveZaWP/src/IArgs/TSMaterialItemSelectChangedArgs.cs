/*
 * Reports a selected factory series material id and whether it is for a screen. Both are fixed at
 * construction and read-only.
 */
namespace ZalveZa.WP.IArgs
{
    public class TSMaterialItemSelectChangedArgs
    {
        private long _FactorySeriesMaterialID;
        private bool _IsScreen;
        public long FactorySeriesMaterialID
        {
            get { return _FactorySeriesMaterialID; }
        }
        public bool IsScreen
        {
            get { return _IsScreen; }
        }
        public TSMaterialItemSelectChangedArgs(long lFactorySeriesMaterialID, bool bIsScreen)
        {
            _FactorySeriesMaterialID = lFactorySeriesMaterialID;
            _IsScreen = bIsScreen;
        }
    }
}
