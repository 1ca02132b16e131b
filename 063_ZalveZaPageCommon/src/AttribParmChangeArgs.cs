/*
 * Wraps a single boolean, fixed at construction and exposed read-only through IsChangeItemAttrib.
 */
namespace ZalveZa.PageCommon
{
    public class AttribParmChangeArgs
    {
        bool _bIsChangeItemAttrib = false;
        public bool IsChangeItemAttrib { get { return _bIsChangeItemAttrib; } }
        public AttribParmChangeArgs(bool _bIsChangeItemAttrib)
        {
            this._bIsChangeItemAttrib = _bIsChangeItemAttrib;
        }
    }
}
