// PTProductionTaskProcessProject_Button's constructor, lost with its designer piece: the form UIQuery creates it in
// (over the page's tool strip).
namespace ZalveZa.PT.Adapter
{
    partial class PTProductionTaskProcessProject_Button
    {
        public PTProductionTaskProcessProject_Button(ZalveZa.Controls.ERPToolStrip tsCommand)
            : base(tsCommand)
        {
        }
    }
}
