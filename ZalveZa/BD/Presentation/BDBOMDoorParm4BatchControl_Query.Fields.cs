// Members of BDBOMDoorParm4BatchControl_Query (page 31042) that its file uses and no piece declares: the series
// page it sits in (set by BDBOMDoorParm4BatchControl.ParentControl) and whether the page adds parameters to the
// checked series or removes them (the page parameter IsAdd that FactorySeriesBatchControl passes on; "1" adds).
using ZalveZa.BD.WPFactorySeries;

namespace ZalveZa.BD.Presentation
{
    public partial class BDBOMDoorParm4BatchControl_Query
    {
        internal FactorySeriesBatchControl mFactorySeriesBatchControl;

        private bool IsBatchAdd
        {
            get { return this.PageParms.ContainsKey("IsAdd") && this.PageParms["IsAdd"] == "1"; }
        }
    }
}
