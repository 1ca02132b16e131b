/*
 * Adds an empty OnReadMultiInput override to this query result page. Every multi-input read is
 * ignored, and the inherited handling never runs for this page.
 */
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
using ZalveZa.UIControl.Combo;

namespace ZalveZa.WP.Adapter
{
    public partial class ProduceLockCode_Result : ItemAttribQueryPage_Result
    {
        #region ReadMultiInput
        protected override void OnReadMultiInput(ReadMultiInputArgs args)
        {
        }
        #endregion
    }
}
