// The event data of TSPictureBoxHandler (063 TFQueryPanelCustomEventArgs.cs); the class is in no file and no
// file reads a member of it.
namespace ZalveZa.PageCommon.Controls
{
    public class TSPictureBoxArgs : System.EventArgs
    {
    }
}
