using ZalveZa.UIControl;

namespace ZalveZa.PageCommon.Adapter
{
    // The editor fields ItemWithAttributePage_Field.cs assigns in OnEditorCreated and no file declares, and its
    // secondary-unit flag.
    public partial class ItemWithAttributePage_Field
    {
        private ITSEditor txtItemNCodeID;
        private ITSEditor txtItemAttrib1;
        private ITSEditor txtItemAttrib2;
        private ITSEditor txtItemAttrib3;
        private ITSEditor txtItemAttrib4;
        private ITSEditor txtItemAttrib5;
        private ITSEditor txtItemAttrib6;
        private ITSEditor chkUseItemAttrib1;
        private ITSEditor chkUseItemAttrib2;
        private ITSEditor chkUseItemAttrib3;
        private ITSEditor chkUseItemAttrib4;
        private ITSEditor chkUseItemAttrib5;
        private ITSEditor chkUseItemAttrib6;
        private ITSEditor txtItemSndUOMRate;
        private ITSEditor txtSndUOMRate;
        private ITSEditor txtSndOrderQty;
        private ITSEditor txtConvertRateFormula;
        private ITSEditor txtConvertRateType;
        private ITSEditor txtSndUOMID;
        private bool mHasSndUOMID;
    }
}
