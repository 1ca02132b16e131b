/*
 * Repositions a checkbox when one particular multi-input is read on a lattice-setting result page.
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
using System.Windows.Forms;
using ZalveZa.PageCommon;

namespace ZalveZa.WP.Adapter
{
    public class frmLatticeSettingLowerBinding_Result : ItemAttribQueryPage_Result
    {
        #region ReadMultiInput
        /// <summary>
        /// Only the code uSearchConditionDialogCustomSearchLatticeSettingStyle has an effect: it
        /// moves ckbvSetDoubleOpeningDoorFlag to x 800, y 0. Other codes do nothing, and the base
        /// override is never called.
        /// </summary>
        protected override void OnReadMultiInput(ReadMultiInputArgs args)
        {
            if (args.MultiInputCode == "uSearchConditionDialogCustomSearchLatticeSettingStyle")
            {
                ckbvSetDoubleOpeningDoorFlag.Location = new System.Drawing.Point(800,0);
            }
        }
        #endregion
    }
}
