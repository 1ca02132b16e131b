/*
 * Put-mode place result grid that overrides multi-input reading with an empty body.
 */
using System.Windows.Forms;
using ZalveZa.Adapter;
using CYSAREX.DWPUB.Contants;
using ZalveZa.Presentation;

namespace ZalveZa.WP.Adapter
{
    public partial class WPFittingPutModePlace_Result : AdapterResultGrid
    {
        protected override void OnReadMultiInput(ReadMultiInputArgs args)
        {
            
        }
    }
}
