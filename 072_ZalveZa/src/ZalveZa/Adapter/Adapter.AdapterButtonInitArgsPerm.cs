using System.Windows.Forms;
using System.Resources;
using FastReport.DevComponents.DotNetBar;
using CYSAREX.Base;
using ZalveZa;
using ZalveZa.Styles;
using CYSAREX.PM.Perm;
using ZalveZa.IAdapter;

namespace ZalveZa.Adapter
{
	public class IAdapterButtonInitArgsPerm:IAdapterButtonInitArgs
	{
		/// <summary>
		/// Permission operation code that travels with the base button init arguments.
		/// </summary>
		public string ButtonOperationCode;
	}
}
