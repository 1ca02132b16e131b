/*
 * Declares the handler type for events that carry IAdapterResultBathModifyStripArgs.
 */
using System.Windows.Forms;

namespace ZalveZa.IAdapter
{
	public delegate void TSDisplayBathModifyStripEventHandler(object sender, IAdapterResultBathModifyStripArgs e);
}
