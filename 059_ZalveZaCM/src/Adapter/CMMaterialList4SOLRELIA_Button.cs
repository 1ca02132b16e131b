/*
 * After the base adapter has created the toolstrip buttons, this looks up the "PageConfig" item
 * and keeps it in btnPageConfig for later use.
 */
using ZalveZa.Adapter;
using ZalveZa.Helper;
using ZalveZa.Presentation;
using ZalveZa.IAdapter;
using ZalveZa.PageCommon.Adapter;
using ZalveZa.BaseType;

namespace ZalveZa.CM.Adapter
{
    public partial class CMMaterialList4SOLRELIA_Button : AdapterButtonToolStripPerm
    {
        protected override void OnButtonCreated()
        {
            base.OnButtonCreated();
            btnPageConfig = (FastReport.DevComponents.DotNetBar.ButtonItem)GetFastButtonItem("PageConfig");
        }
    }
}
