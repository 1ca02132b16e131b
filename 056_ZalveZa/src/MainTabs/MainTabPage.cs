/*
 * TabPage titled by its constructor text that carries an IPageApp and a partner MainTabPage, both
 * set and read through plain property accessors.
 */
using System.Windows.Forms;
using ZalveZa.IUI;

namespace MainTabs
{
  internal partial class MainTabPage : TabPage
  {
    private IPageApp mPageApp;
    private MainTabPage mPartnerTab;

    public MainTabPage(string text)
      : base(text)
    {
    }

    public IPageApp PageApp
    {
      get { return mPageApp; }
      set { mPageApp = value; }
    }

    public MainTabPage PartnerTab
    {
      get { return mPartnerTab; }
      set { mPartnerTab = value; }
    }
  }
}
