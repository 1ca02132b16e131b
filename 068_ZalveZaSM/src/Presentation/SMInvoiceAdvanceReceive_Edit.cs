/*
 * Edit page for advance invoice receipts that adds no behaviour of its own; editing and
 * permissions come entirely from PresentationEditPerm.
 */
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.Perm;
using ZalveZa.Presentation;
using CYSAREX.DWPUB.Contants;
using ZalveZa.ConfigData;
using ZalveZa.AppShop;
using ZalveZa.SM.CommonFunction;

namespace ZalveZa.SM.Presentation
{
	public class SMInvoiceAdvanceReceive_Edit : PresentationEditPerm
	{
		public SMInvoiceAdvanceReceive_Edit(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
			: base(pageParms, controls)
		{
		}
	}
}
