// The event handler types that 058's report screens and door-glass series tree raise with their args
// (Args/TSBDReportInfoArgs, Args/TSBDReportTypeArgs, SLDoorGlass/Args/TSSelectedFactorySeriesArgs); no file
// declares them. Their form is the one the raisers call and the subscribers' methods have: (sender, args).
namespace ZalveZa.BD.Args
{
    public delegate void TSBDReportInfoEventHandle(object sender, TSBDReportInfoArgs e);
    public delegate void TSBDReportTypeEventHandle(object sender, TSBDReportTypeArgs e);
}

namespace ZalveZa.BD.SLDoorGlass.Args
{
    public delegate void TSSelectedFactorySeriesHandler(object sender, TSSelectedFactorySeriesArgs e);
}
