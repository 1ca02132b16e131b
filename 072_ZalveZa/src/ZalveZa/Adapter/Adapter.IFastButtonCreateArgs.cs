/*
 * Holds what a button needs at creation: name, text, image and image position, all read-only after
 * construction. The bBig flag chooses both the image source and the position. When true, the image
 * comes from Sheet.GetMenuImage and sits on top. When false, it comes from Sheet.GetButtonImage
 * and sits on the left.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using CYSAREX.Base;
using ZalveZa;
using ZalveZa.Styles;
using CYSAREX.PM.Perm;
using ZalveZa.IAdapter;

namespace ZalveZa.Adapter
{
	public class IFastButtonCreateArgs
	{
		private string strName = "";
		public string Name
		{
			get
			{
				return strName;
			}
		}
		private string strText = "";
		public string Text
		{
			get
			{
				return strText;
			}
		}
		private Image imageButton;
		public Image ButtonImage
		{
			get
			{
				return imageButton;
			}
		}
		/// <summary>
		/// This Top initializer is always overwritten by one of the constructor's two branches.
		/// </summary>
		private FastReport.DevComponents.DotNetBar.eImagePosition eImagePosition = FastReport.DevComponents.DotNetBar.eImagePosition.Top;
		public FastReport.DevComponents.DotNetBar.eImagePosition EImagePosition
		{
			get
			{
				return eImagePosition;
			}
		}
		public IFastButtonCreateArgs(string strName, string strText, string strImageName, bool bBig)
		{
			this.strName = strName;
			this.strText = strText;
			if (bBig)
			{
				eImagePosition = FastReport.DevComponents.DotNetBar.eImagePosition.Top;
				// A null result stays null, but a non-Image object makes the cast throw
				// InvalidCastException.
				imageButton = (Image)(Sheet.GetMenuImage(strImageName));
			}
			else
			{
				eImagePosition = FastReport.DevComponents.DotNetBar.eImagePosition.Left;
				imageButton = (Image)(Sheet.GetButtonImage(strImageName));
			}
		}
	}
}
