/*
 * Bundles an NCode item's id, name, image and class id for a handler; the constructor sets all
 * four, and each is exposed through a getter only.
 */
namespace ZalveZa.CM.Args
{
    public class TSCMNCodeImageArgs
    {
        public TSCMNCodeImageArgs(long lNCodeItemID, string strNCodeName, System.Drawing.Image imgNCode, int iNCodeClassID)
        {
            this._NCodeImg = imgNCode;
            this._NCodeName = strNCodeName;
            this._NCodeItemID = lNCodeItemID;
            this._NCodeClassID = iNCodeClassID;
        }

        /// <summary>
        /// The Image reference is kept as passed in, so the caller and every handler share one
        /// object, and disposing it anywhere affects all of them.
        /// </summary>
        private System.Drawing.Image _NCodeImg;
        public System.Drawing.Image NCodeImg
        {
            get { return _NCodeImg; }
        }
        private string _NCodeName;
        public string NCodeName
        {
            get { return _NCodeName; }
        }
        private long _NCodeItemID;
        public long NCodeItemID
        {
            get { return _NCodeItemID; }
        }
        private int _NCodeClassID;
        public int NCodeClassID
        {
            get { return _NCodeClassID; }
        }
    }
}
