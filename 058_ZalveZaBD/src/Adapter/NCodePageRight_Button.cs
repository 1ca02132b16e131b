/*
 * A permission-aware toolstrip adapter that looks up the "btnImage" button once the base class has
 * created the buttons and keeps it in a field; status changes go straight to the base class.
 */
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.BaseType;
using ZalveZa.Constants;
using ZalveZa.ReportExt;
using ZalveZa.Helper;

namespace ZalveZa.BD.Adapter
{
    public class NCodePageRight_Button : AdapterButtonToolStripPerm
    {
        private IERPButton _btnImage;

        protected override void OnButtonCreated()
        {
            base.OnButtonCreated();

            this._btnImage = (IERPButton)this.GetButton("btnImage");
        }

        public override void ChangeButtonStatus(string strPageStatus)
        {
            base.ChangeButtonStatus(strPageStatus);


        }

    }
}
