namespace CYSAREX.Common.Models
{
    /// <summary>
    /// One goods entry of the goods service's reply, read by QueryProductMealHelper.GetGoodsInfo.
    /// The files read none of its fields, so it declares none.
    /// </summary>
    public class GoodsModel
    {
    }
}
