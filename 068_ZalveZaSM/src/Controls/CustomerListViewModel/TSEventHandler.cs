using ZalveZa.SM.Controls;
using ZalveZa.SM.Controls.CustomerListViewModel;

namespace ZalveZa.SM.Controls.CustomerListViewModel
{
    /// <summary>
    /// General-purpose event for the customer list view.
    /// </summary>
    public delegate void TSEventHandler(object sender, TSEventArgs e);
   
}
