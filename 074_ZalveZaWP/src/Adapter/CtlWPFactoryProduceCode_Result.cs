using ZalveZa.Adapter;
using ZalveZa.IAdapter;
using ZalveZa.Presentation;

using ZalveZa.ControlBase;
using ZalveZa.PageCommon.BasePageCommon;
using ZalveZa.ControlBase.CommonControl;
using ZalveZa.ControlBase.PopupList;
using ZalveZa.PageCommon.Adapter;
using CYSAREX.DBAccess;
using ZalveZa.LOG;
using ZalveZa.DoorDesign;
using System.Windows.Forms;

namespace ZalveZa.WP.Adapter
{
    /// <summary>
    /// Adds nothing to ItemAttribQueryPage_Result, so this page gets the base query grid behaviour
    /// unchanged.
    /// </summary>
    public partial class CtlWPFactoryProduceCode_Result : ItemAttribQueryPage_Result
    {
    }
}
