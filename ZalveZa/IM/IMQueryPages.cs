// IM's query pages whose files are lost and that its page factory (Factory/ClassCommandFactory) creates from the
// page parameters: the framework's query pages over the presentations (and criteria) that 061 holds for them.
using System;
using ZalveZa.BaseType;
using ZalveZa.UIBase;
using ZalveZa.UIBase_Perm;

namespace ZalveZa.IM
{
    /// <summary>Page 38012: stock-check bills.</summary>
    public class StockCheckHeader_q : UIQuery
    {
        public StockCheckHeader_q(StringDict pageParms) : base(pageParms) { }

        protected override Type PresentationQueryType
        {
            get { return typeof(ZalveZa.IM.Presentation.StockCheckHeader_Query); }
        }

        // its rows' double-click opens a count on its kind's page (StockCheckHeader_Result)
        protected override Type AdapterResultType
        {
            get { return typeof(ZalveZa.IM.Adapter.StockCheckHeader_Result); }
        }
    }

    /// <summary>
    /// Page 38020: the stock items the new stock manager hid (its hide list, opened with the list's object 20053);
    /// no presentation of its own is in the files: the framework's query over the object's configuration.
    /// </summary>
    public class HiddenList_q : UIQuery
    {
        public HiddenList_q(StringDict pageParms) : base(pageParms) { }
    }

    /// <summary>
    /// Page 38021: stock balances by warehouse, the picker a bill line's F12 opens (063's multi-unit result) over
    /// the item kind's object (10145/10153/10163) in multi-prompt mode; no presentation of its own is in the files:
    /// the framework's query over the object's configuration.
    /// </summary>
    public class IMBalWarehouse_q : UIQuery
    {
        public IMBalWarehouse_q(StringDict pageParms) : base(pageParms) { }
    }

    /// <summary>Page 38018: stock bills a bill refers to as its source.</summary>
    public class IMStockBillHeaderRef_q : UIQuery
    {
        public IMStockBillHeaderRef_q(StringDict pageParms) : base(pageParms) { }

        protected override Type PresentationQueryType
        {
            get { return typeof(ZalveZa.IM.Presentation.IMStockBillHeaderRef_Query); }
        }
    }

    /// <summary>Page 38031: stock bills of an outer flow (opened by PT's outer-flow page).</summary>
    public class StockBillHeaderFast_q : UIQueryFast
    {
        public StockBillHeaderFast_q(StringDict pageParms) : base(pageParms) { }

        protected override Type PresentationQueryType
        {
            get { return typeof(ZalveZa.IM.Presentation.StockBillHeaderFast_Query); }
        }

        protected override Type AdapterCriteriaType
        {
            get { return typeof(ZalveZa.IM.Adapter.StockBillHeaderFast_Criteria); }
        }
    }

    /// <summary>Page 38032: warehouse locations.</summary>
    public class IMLocation_q : UIQueryPerm
    {
        public IMLocation_q(StringDict pageParms) : base(pageParms) { }

        protected override Type PresentationQueryType
        {
            get { return typeof(ZalveZa.IM.Presentation.IMLocation_Query); }
        }
    }

    /// <summary>Page 38033: stock balances by warehouse location.</summary>
    public class IMLocationBalStock_q : UIQueryPerm
    {
        public IMLocationBalStock_q(StringDict pageParms) : base(pageParms) { }

        protected override Type PresentationQueryType
        {
            get { return typeof(ZalveZa.IM.Presentation.IMLocationBalStock_Query); }
        }

        protected override Type AdapterCriteriaType
        {
            get { return typeof(ZalveZa.IM.Adapter.IMLocationBalStock_Criteria); }
        }

        protected override Type AdapterResultType
        {
            get { return typeof(ZalveZa.IM.Adapter.IMLocationBalStock_Result); }
        }
    }

    /// <summary>Page 38023: a new material stock-check bill (its header fields and the stock rows it counts).</summary>
    public class IMMeterialStockCheckHeaderAdd_b : UIBill
    {
        public IMMeterialStockCheckHeaderAdd_b(StringDict pageParms) : base(pageParms) { }

        protected override Type PresentationEditType
        {
            get { return typeof(ZalveZa.IM.Presentation.IMMeterialStockCheckHeaderAdd_Bill); }
        }

        protected override Type AdapterFieldType
        {
            get { return typeof(ZalveZa.IM.Adapter.IMMeterialStockCheckHeaderAdd_Field); }
        }

        protected override Type PresentationChildType
        {
            get { return typeof(ZalveZa.IM.Presentation.IMMeterialStockCheckHeaderAdd_Query); }
        }

        protected override Type OnGetChildAdapterResultType(ZalveZa.Presentation.UIOpenResultEventArgs e)
        {
            return typeof(ZalveZa.IM.Adapter.IMMeterialStockCheckHeaderAdd_Result);
        }
    }
}

namespace ZalveZa.IM
{
    /// <summary>
    /// The stock-count colour set (opened as a dialog by the stock-count bills' btnStockColorSetting with the
    /// object 20002 and the count's number, warehouse, series, end date and read-only flag): its presentation
    /// saves the chosen colours, its result ticks the saved ones.
    /// </summary>
    public class IMMeterialStockCheckColorConfig_q : UIQuery
    {
        public IMMeterialStockCheckColorConfig_q(StringDict pageParms) : base(pageParms) { }

        protected override Type PresentationQueryType
        {
            get { return typeof(ZalveZa.IM.Presentation.IMMeterialStockCheckColorConfig_Query); }
        }

        protected override Type AdapterResultType
        {
            get { return typeof(ZalveZa.IM.Adapter.IMMeterialStockCheckColorConfig_Result); }
        }
    }
}

namespace ZalveZa.IM
{
    /// <summary>
    /// Page 38022: a material stock count by colour (opened by the stock-count list for a material count by date,
    /// object 11135): its header fields and the counted rows with a column per colour of the count's colour set.
    /// </summary>
    public class IMMeterialStockCheckDetail_b : UIBill
    {
        public IMMeterialStockCheckDetail_b(StringDict pageParms) : base(pageParms) { }

        protected override Type PresentationEditType
        {
            get { return typeof(ZalveZa.IM.Presentation.IMMeterialStockCheckDetail_Bill); }
        }

        protected override Type AdapterFieldType
        {
            get { return typeof(ZalveZa.IM.Adapter.IMMeterialStockCheckDetail_Field); }
        }

        protected override Type PresentationChildType
        {
            get { return typeof(ZalveZa.IM.Presentation.IMMeterialStockCheckDetail_Query); }
        }

        protected override Type OnGetChildAdapterResultType(ZalveZa.Presentation.UIOpenResultEventArgs e)
        {
            return typeof(ZalveZa.IM.Adapter.IMMeterialStockCheckDetail_Result);
        }
    }
}
