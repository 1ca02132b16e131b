// The query values of a customer list view's search area (068 QueryFilterField panels, CustomerListView
// SetQueryFilterValue/GetQueryFilterValue): what a panel reads out and fills back in. Written from its callers.
namespace ZalveZa.SM.Controls.CustomerListViewModel
{
    public class QuertFilerValueObject
    {
        public long CustomNCodeID;
        public string CustomNCodeName;
        public long RegionNCodeID;
        public string RegionNCodeName;
        public string InvoiceName;
        public string CustomBrand;
        public long OtherFilter1ID;
        public string OtherFilter1Text;
        public bool TSCheckBoxAll;
        public string BillDate1From;
        public string BillDate1To;
    }
}
