/*
 * Derives a query filter control from QueryFilterField, whose constructor builds the input table
 * that CriterialFilterString reads.
 */
using System.Windows.Forms;
using ZalveZa.UIBase_Perm;
using ZalveZa.SM.Controls.CustomerListViewModel;
using ZalveZa.Helper;
using ZalveZa.AppShop;

namespace ZalveZa.SM.Controls.CustomerListViewModel
{
    public partial class QueryFilterField4WebOrder : ZalveZa.SM.Controls.CustomerListViewModel.QueryFilterField
    {
        public QueryFilterField4WebOrder()
        {
            // Must run before any filter property is read, since it creates every input control.
            InitializeComponent();
        }
    }
}
