/*
 * Empty page shell derived from UIPageBase. The constructor passes the page parameters to the base
 * class and then builds the designer layout; the page adds no behaviour of its own.
 */
using System.Windows.Forms;
using ZalveZa.PageCommon;
using ZalveZa.UIBase.Common;
using ZalveZa.UIBase;
using ZalveZa.StyleResource.ProgressBar;
using ZalveZa.UIControl.UIComboxGroup;
using ZalveZa.UIControl.UITextGroup;
using ZalveZa.BaseType;
using ZENROVIO.Base.WebService.BizClass;
using ZENROVIO.Base.WebService;
using ZENROVIO.Base.WPMVCModel;
using ZalveZa.PageCommon.PageSettings;
using ZENROVIO.Base.Entity;

namespace ZalveZa.WP.Controls.WPLattice
{
  public partial class frmLatticeManager : UIPageBase
  {
    #region Page & Page Control Function
    public frmLatticeManager(StringDict pageParms)
       : base(pageParms)
    {
      // Runs after the base constructor has received pageParms.
      InitializeComponent();
    }

    /// <summary>
    /// Has no steps of its own before the page is shown.
    /// </summary>
    public override void PreShowPage()
    {
    }

    protected override void Dispose(bool disposing)
    {
      base.Dispose(disposing);
    }
    #endregion
  }
}
