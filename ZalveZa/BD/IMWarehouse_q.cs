// Page 31056 (warehouses: the codes of class 4, business object 304), which the stock coding page IMNCodePage
// (31057) opens beside its class tree, as it opens IM's location page 38032 for class 5: the framework's query
// page with its permission presentation, built as IM's location page is (no presentation of its own stands in
// the files).
using ZalveZa.BaseType;
using ZalveZa.UIBase_Perm;

namespace ZalveZa.BD
{
    public class IMWarehouse_q : UIQueryPerm
    {
        public IMWarehouse_q(StringDict pageParms)
            : base(pageParms)
        {
        }
    }
}
