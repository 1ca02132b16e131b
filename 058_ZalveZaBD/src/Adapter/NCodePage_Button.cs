using System.Windows.Forms;
using CYSAREX.SL.BaseType;
using CYSAREX.SL.Adapter;
using ZalveZa.WP;


using ZalveZa.Presentation;
using ZalveZa.Adapter;
using ZalveZa.BaseType;
using ZalveZa.ReportExt;
using ZalveZa.UIControl;
using ZalveZa.AppShop;
using ZalveZa.TF;
using ZalveZa.Constants;

namespace ZalveZa.BD.Adapter
{
    public class NCodePage_Button : AdapterButtonToolStripPerm
    {
        private IERPButton _btnManager;
        private IERPButton _btnOpenAdd;

        // The constructor the coding-tree page creates it with (over its toolbar), lost with its other piece.
        public NCodePage_Button(ZalveZa.Controls.ERPToolStrip tsCommand)
            : base(tsCommand)
        {
        }

        protected override void OnButtonCreated()
        {
            base.OnButtonCreated();
            _btnOpenAdd = this.GetButtonInAll("btnOpenAdd") as IERPButton;
            _btnManager = this.GetButtonInAll("btnManager") as IERPButton;
        }



        internal void EnabledBtnManager(bool brEnable)
        {
            _btnManager.Enabled = brEnable;
        }

        // Called by the tree result with the selected class's ClassIsUserDefine; which buttons it
        // sets is in no file, so it leaves them as they are.
        internal void SetEnableByNCodeIsUserDefine(bool bIsUserDefine)
        {
        }
    }
}
