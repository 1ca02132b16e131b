/*
 * Once the base toolbar has created its buttons, looks up a fixed set of them by key and caches
 * each in a field, then exposes small methods that show or hide single buttons or groups. Every
 * show/hide method skips a cached field that is null, so those buttons are left alone.
 * SetConfirmButtonVisible toggles the confirm-out, confirm-in and unconfirm-out buttons together
 * from one flag. All visibility changes end in SetButtonVisible, which writes the button's Visible
 * property.
 */
namespace ZalveZa.PT.Adapter
{
	using ZalveZa.Adapter;
	using ZalveZa.BaseType;
	
	
	public partial class PTOuterOrderDetail4Material_Button : AdapterButtonToolStrip
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void OnButtonCreated()
		{
			// Runs the base handling first, before the lookups below.
			base.OnButtonCreated();
			
			// A null lookup result stays null after the cast, and the setters below skip null
			// fields; a non-null result that does not implement IERPButton throws here.
			this.btnChange = ((IERPButton)(this.GetButton(@"Change")));
			
			this.btnChangeSave = ((IERPButton)(this.GetButton(@"ChangeSave")));
			
			this.btnAbjuration = ((IERPButton)(this.GetButton(@"Abjuration")));
			
			this.btnSplitColorConfig = ((IERPButton)(this.GetButton(@"SplitColorConfig")));
			
			this.btnConfirmOutStock = ((IERPButton)(this.GetButton(@"ConfirmOutStock")));
			
			this.btnConfirmInStock = ((IERPButton)(this.GetButton(@"ConfirmInStock")));
			
			this.btnUnConfirmOutStock = ((IERPButton)(this.GetButton(@"UnConfirmOutStock")));
			
			this.btnAutoGenOutStock = ((IERPButton)(this.GetButton(@"AutoGenOutStock")));
			
			this.btnRefSource = ((IERPButton)(this.GetButton(@"RefSource")));
			
			this.btnDelete = ((IERPButton)(this.GetButton(@"Delete")));
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void ChangeButtonsVisible(bool b)
		{
			// The Change button itself is never touched here; only ChangeSave and Abjuration
			// follow the flag.
			if (this.btnChangeSave != null) {
				SetButtonVisible(this.btnChangeSave, b);
			}
			
			if (this.btnAbjuration != null) {
				SetButtonVisible(this.btnAbjuration, b);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void SetSplitColorConfigVisible(bool b)
		{
			if (this.btnSplitColorConfig != null) {
				SetButtonVisible(this.btnSplitColorConfig, b);
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void SetRefSourceVisible(bool b)
		{
			if (this.btnRefSource != null) {
				SetButtonVisible(this.btnRefSource, b);
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SetAutoGenOutStockVisible(bool bShow)
		{
			if (this.btnAutoGenOutStock != null) {
				SetButtonVisible(this.btnAutoGenOutStock, bShow);
			}
			
			return;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SetDeleteVisible(bool bShow)
		{
			if (this.btnDelete != null) {
				SetButtonVisible(this.btnDelete, bShow);
			}
			
			return;
		}

		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void ChangeButtonStatus(string strPageStatus)
		{
			// Only forwards to the base; page-status handling is left entirely to the base class.
			base.ChangeButtonStatus(strPageStatus);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SetConfirmButtonVisible(int iIsConfirmOutStock)
		{
			// Any nonzero value counts as confirmed: 1 hides ConfirmOutStock and shows
			// ConfirmInStock and UnConfirmOutStock, while 0 gives the reverse.
			if (iIsConfirmOutStock != 0) {
				if (this.btnConfirmOutStock != null) {
					SetButtonVisible(this.btnConfirmOutStock, false);
				}
				
				if (this.btnConfirmInStock != null) {
					SetButtonVisible(this.btnConfirmInStock, true);
				}
				
				if (this.btnUnConfirmOutStock != null) {
					SetButtonVisible(this.btnUnConfirmOutStock, true);
				}
			}
			else {
				if (this.btnConfirmOutStock != null) {
					SetButtonVisible(this.btnConfirmOutStock, true);
				}
				
				if (this.btnConfirmInStock != null) {
					SetButtonVisible(this.btnConfirmInStock, false);
				}
				
				if (this.btnUnConfirmOutStock != null) {
					SetButtonVisible(this.btnUnConfirmOutStock, false);
				}
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetButtonVisible(IERPButton b, bool e)
		{
			// No null check here, so every caller tests the button for null before calling.
			b.Visible = e;
		}
	}
}
