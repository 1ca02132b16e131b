namespace CYSAREX.DWPUB.Contants
{
    public enum TSEnumCustomerAccessType
    {
        NONE = 0
    }

    public enum ItemSheetID
    {
        Door
    }

    /// <summary>A sales-order lookup request: the order ids and the kind of lookup.</summary>
    public class SalesSO
    {
        public string[] IDs { get; set; }
        public int Type { get; set; }
    }
}
