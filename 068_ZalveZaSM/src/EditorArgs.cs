/*
 * Holds one SMInvoiceDetailDoorForEditor and returns it, typed as object, through TSMoreInfo.
 */
using ZalveZa.SM.Controls;

namespace ZalveZa.SM
{
	public class EditorArgs
	{
		private SMInvoiceDetailDoorForEditor editor;

		public object TSMoreInfo
		{
			get
			{
				return this.editor;
			}
		}

		public EditorArgs(SMInvoiceDetailDoorForEditor _SMInvoiceDetailDoorForEditor)
		{
			this.editor = _SMInvoiceDetailDoorForEditor;
		}
	}
}
