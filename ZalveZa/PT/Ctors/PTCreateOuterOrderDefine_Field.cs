// PTCreateOuterOrderDefine_Field's constructor and editor fields, lost with its designer piece: the form the
// framework creates it in, the editors OnEditorCreated looks up (the warehouse editor it reads is looked up
// nowhere), and the optimisation result rows the create-outer-order page binds it to (AddInputColumns numbers them).
namespace ZalveZa.PT.Adapter
{
    partial class PTCreateOuterOrderDefine_Field
    {
        public PTCreateOuterOrderDefine_Field(System.Windows.Forms.Panel panel)
            : base(panel)
        {
        }

        private ZalveZa.UIControl.ITSEditor fld_inted_OuterOrderMaterialType_ITSEditor;
        private ZalveZa.UIControl.ITSEditor fld_out_SupplierNCodeID_ITSEditor;
        private ZalveZa.UIControl.ITSEditor fld_inted_BillDate_ITSEditor;
        private ZalveZa.UIControl.ITSEditor fld_out_DispatchAddress_ITSEditor;
        private ZalveZa.UIControl.ITSEditor fld_def_Description_ITSEditor;
        private ZalveZa.UIControl.ITSEditor fld_inted_WarehouseNCodeID_ITSEditor;

        internal System.Data.DataTable DataSource { get; set; }
    }
}
