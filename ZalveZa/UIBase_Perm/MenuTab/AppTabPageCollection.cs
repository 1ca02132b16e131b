using System.Windows.Forms;

namespace ZalveZa.UIBase_Perm.MenuTab
{
    public delegate void AppTabCloseEventHandler(object sender, AppTabCloseEventArgs e);

    /// <summary>
    /// AppTabControl.TabPages: the control's page list, changed only through the control's
    /// Insert/Add/RemoveTabPage so every page's width is measured and dropped with it.
    /// </summary>
    public class AppTabPageCollection
    {
        private readonly AppTabControl owner;

        public AppTabPageCollection(AppTabControl owner)
        {
            this.owner = owner;
        }

        public int Count
        {
            get { return owner.GetTabPageList().Count; }
        }

        public TabPage this[int index]
        {
            get { return owner.GetTabPageList()[index]; }
        }

        public System.Collections.Generic.IEnumerator<TabPage> GetEnumerator()
        {
            return owner.GetTabPageList().GetEnumerator();
        }

        public int IndexOf(TabPage page)
        {
            return owner.GetTabPageList().IndexOf(page);
        }

        public bool Contains(TabPage page)
        {
            return owner.GetTabPageList().Contains(page);
        }

        public void Add(TabPage page)
        {
            owner.AddTabPage(page);
        }

        public void Insert(int index, TabPage page)
        {
            owner.InsertTabPage(index, page);
        }

        public void Remove(TabPage page)
        {
            owner.RemoveTabPage(page);
        }

        public void RemoveAt(int index)
        {
            owner.RemoveTabPageAt(index);
        }

        /// <summary>Inserts a new page showing <paramref name="text"/>, as a tab control's page collection does (BD's alarm settings).</summary>
        public void Insert(int index, string text)
        {
            owner.InsertTabPage(index, new TabPage(text));
        }
    }
}
