using System.Windows.Forms;
using ZalveZa.PageCommon;

namespace ZalveZa.WP.Adapter
{
    public class SMInvoiceDetailWPSubject_Field : ZalveZa.Adapter.AdapterFieldPanel
    {
        #region 公共属性 & 方法 & 事件(Public Members)

        public object BOMHeaderID
        {
            get
            {
                return GetFieldValue("BOMHeaderID");
            }
        }

        public object InvoiceDetailID
        {
            get
            {
                return GetFieldValue("InvoiceDetailID");
            }

            set
            {
                SetFieldValue("InvoiceDetailID", value, true);
            }
        }

        public decimal DoorPriceAddMinus
        {
            get
            {
                return CommonMethod.ConvertObjectToDecimal(GetFieldValue("DoorPriceAddMinus"));
            }

            set
            {
                SetFieldValue("DoorPriceAddMinus", value, true);
            }
        }

        public decimal OriginalBillPrice
        {
            get
            {
                return CommonMethod.ConvertObjectToDecimal(GetFieldValue("OriginalBillPrice"));
            }

            set
            {
                SetFieldValue("OriginalBillPrice", value, true);
            }
        }

        public bool IsComputePrice
        {
            get
            {
                return true;
            }
        }


        #endregion


        #region 内部属性 & 方法 & 事件(Internal Members)

        protected override void OnGroupClick(ZalveZa.Presentation.FieldGroupClickEventArgs e)
        {
            switch (e.GroupAlias)
            {
                default:
                    break;
            }
        }

        protected override void OnCreateGroupControl(ZalveZa.Presentation.CreateGroupControlEventArgs e)
        {
            switch (e.GroupAlias)
            {
                default:
                    break;
            }
        }

        protected override void OnEditorCreated()
        {
        }


        protected override void OnSetFieldsValue(ZalveZa.Presentation.SetFieldsValueEventArgs e)
        {
            base.OnSetFieldsValue(e);
        }

        protected override void OnChangeFieldsStatus(ZalveZa.Presentation.ChangeFieldsStatusEventArgs e)
        {
            base.OnChangeFieldsStatus(e);
        }

        protected override void OnReadFieldsValue(ZalveZa.Presentation.ReadFieldsValueEventArgs e)
        {
            base.OnReadFieldsValue(e);
        }

        protected virtual void OnRecalculate()
        {
        }

        protected virtual void SetDoorPricePolicy(decimal decRealQuotePrice, long lngSalesPriceSheetID)
        {
        }
        #endregion
    }
}
