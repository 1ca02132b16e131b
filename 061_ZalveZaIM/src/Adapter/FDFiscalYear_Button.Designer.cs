namespace ZalveZa.IM.Adapter
{
    public class FDFiscalYear_Button : ZalveZa.Adapter.AdapterButtonToolStrip
    {
        public FDFiscalYear_Button(ZalveZa.Controls.ERPToolStrip tsCommand)
            : base(tsCommand)
        {
        }

        public void SetButtonStatus(bool bVisible)
        {
            ((ZalveZa.BaseType.IERPButton)GetButton("MultiSubmit")).Visible = bVisible;
        }
    }
}
