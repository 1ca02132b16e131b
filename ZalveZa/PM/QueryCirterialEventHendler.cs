namespace ZalveZa.PM.IEventArgs
{
    /// <summary>
    /// The purchase header criteria panel's "criteria changed" event (PurchaseHeaderCriterial raises it with its
    /// WHERE text; PurchaseOrderHeader_q handles it as (object, QueryCirterialEventArgs)).
    /// </summary>
    public delegate void QueryCirterialEventHendler(object sender, QueryCirterialEventArgs e);
}
