// The namespace of the door-structure parameter events that the parameter panels (CM's TSCMParmPanel, SM's
// TSParmPanelEx/TSBillParmPanelEx) import; the panels' built pieces use none of its types.
namespace ZalveZa.SLDBAction.IArgs
{
}
