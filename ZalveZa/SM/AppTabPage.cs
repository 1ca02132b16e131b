// SM's own page tabs (AppTabControl.cs, SMTab.cs): the tab page that holds one opened page, the control's page
// collection, its tab-close event and its button hit areas, which no file holds; written from their callers there
// (the framework's ZalveZa.UIBase_Perm.MenuTab holds the same family for the main window).
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZalveZa.IUI;

namespace ZalveZa.SM
{
    /// <summary>A tab of SMTab: the page shown under it and the tab it was opened from.</summary>
    public class AppTabPage : TabPage
    {
        public AppTabPage(string text)
        {
            this.Text = text;
        }

        /// <summary>The page shown under this tab.</summary>
        public IPageApp PageApp { get; set; }

        /// <summary>The tab selected when this one was opened; null for the first.</summary>
        public AppTabPage PrevPage { get; set; }
    }

    /// <summary>AppTabControl.TabPages: the control's page list, changed only through the control's
    /// Insert/Add/RemoveTabPage so every page's width is measured and dropped with it.</summary>
    internal class AppTabPageCollection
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

        public TabPage GetItem(int index)
        {
            return owner.GetTabPageList()[index];
        }

        public IEnumerator<TabPage> GetEnumerator()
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

        public void Insert(int index, TabPage page)
        {
            owner.InsertTabPage(index, page);
        }

        public void Remove(TabPage page)
        {
            owner.RemoveTabPage(page);
        }
    }

    /// <summary>A click on a tab's close mark: the tab's index.</summary>
    public class AppTabEventArgs : EventArgs
    {
        public AppTabEventArgs(int index)
        {
            this.Index = index;
        }

        public int Index { get; private set; }
    }

    public delegate void AppTabEventHandler(object sender, AppTabEventArgs e);

    /// <summary>The buttons right of AppTabControl's tabs that the mouse can be over.</summary>
    internal enum HitButton
    {
        None,
        Close,
        CloseAll,
        ScrollLeft,
        ScrollRight
    }

    internal partial class AppTabControl
    {
        /// <summary>Where SMTab inserts a newly opened page's tab: right after the selected tab.</summary>
        public int GetInsertIndex()
        {
            return this.SelectedIndex + 1;
        }
    }
}
