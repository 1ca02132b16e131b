/*
 * After the toolbar buttons are created, reads the PutMeterialHeaderNo page parameter and shows
 * the buttons that fit it. With no header number, save and close are hidden. With a header number,
 * btnCloseGet is hidden.
 */
using System;
using System.Windows.Forms;


using ZalveZa.Adapter;
using ZalveZa.UIBase;
using ZalveZa.Data;
using ZalveZa.Helper;
using ZalveZa.BaseType;
using ZalveZa.Presentation;
using CYSAREX.Data.Contants;



namespace ZalveZa.PT.Adapter
{
    public partial class PTPutMeterialOtherCost_Button : AdapterButtonToolStrip
    {

        protected override void OnButtonCreated()
        {
            base.OnButtonCreated();

            if (this.PageParms.ContainsKey("PutMeterialHeaderNo"))
            {
                this.mstrPutMeterialHeaderNo = this.PageParms["PutMeterialHeaderNo"].ToString().Trim();
            }
            btnCloseGet = (IERPButton)GetButton("btnCloseGet");
            btnClose = (IERPButton)GetButton("btnClose");
            btnSave = (IERPButton)GetButton("btnSave");

            // If the page parameter is absent, the field keeps whatever value it already had
            // before this comparison.
            if (this.mstrPutMeterialHeaderNo == "")
            {
                // Neither button is hidden unless both were found, so a missing button leaves both
                // visible.
                if (btnSave == null || btnClose == null)
                {
                    return;
                }
                btnSave.Visible = false;
                btnClose.Visible = false;
            }
            else
            {
                if (btnCloseGet != null)
                {
                    btnCloseGet.Visible = false;
                }
            }
        }

    }
}
