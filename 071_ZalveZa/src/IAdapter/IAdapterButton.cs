/*
 * Declares what a page's button adapter must offer: it is set up once through Init, then builds
 * and re-enables buttons from a page status string, finds buttons by name, tracks their checked
 * state, handles shortcut keys and raises click and checked events.
 */
using System;
using System.Windows.Forms;
using System.Data;

using ZalveZa.BaseType;

namespace ZalveZa.IAdapter
{
	public interface IAdapterButton
	{
		void Init(IAdapterButtonInitArgs args);
		bool CloseButtonVisible { get; set; }
		IERPButton GetButtonInAll(string name);
		void CreateButtonAuto(string strPageStatus);
		/// <summary>
		/// Takes the same page status string as CreateButtonAuto, so button states can follow each
		/// change of the page status.
		/// </summary>
		void ChangeButtonStatus(string strPageStatus);
		bool GetButtonChecked(string name);
		void SetButtonChecked(string name, bool bChecked);
		IERPButton AddButton(IAdapterButtonCreateArgs args);
		int IndexOf(IERPButton button);
		void ShortcutProcess(KeyEventArgs e);
		event EventHandler ButtonClick;
		event EventHandler CheckedChanged;

		/// <summary>
		/// 获取按钮所对应的打印模板
		/// </summary>
		DataTable GetReportTemplate();
	}
}
