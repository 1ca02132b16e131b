/*
 * Edit page for an accessory record. Every custom action goes to the base edit page first, and a
 * "Download" action then also downloads the file through the page's adapter field. The page status
 * switches between an edit state and an approved state depending on whether the record has an
 * approver.
 */
using System;
using System.Runtime.CompilerServices;

using ZalveZa.BD.Adapter;
using ZalveZa.Presentation;

namespace ZalveZa.BD.Presentation
{
    public class BDAccessory_Edit : PresentationEdit
    {
        public BDAccessory_Edit(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        #region 会影响表体操作
        /// <summary>
        /// 主要用于放一些按钮以及该按钮里的具体操作，为表体增删改等操作
        /// </summary>
        /// <param name="strAction"></param>
        [MethodImpl(MethodImplOptions.NoInlining)] protected override void CustomAction(string strAction)
        {
            base.CustomAction(strAction);
            // The base handler has already run by this point, so "Download" adds to the base
            // behaviour rather than replacing it.
            if (strAction == "Download")
            {
                ((BDAccessory_Field)this.AdapterField).DownloadFile();
            }
        }
        #endregion

        /// <summary>
        /// 主要修改大标题中单据的状态
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] protected override void OnChangeBillStatus(ChangeBillStatusEventArgs e)
        {
            string operation = "";
            operation = "_Edit";
            // An unset approver column holds DBNull.Value, so any other stored value selects the
            // approved status.
            if (e.DataRecord["AccessoryApprover"] != DBNull.Value) { operation = "_Approved"; }
            ChangePageStatus(operation);
        }
    }
}
