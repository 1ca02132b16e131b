// The tab strip of the material configuration (30029, BDMaterialConfig: profiles, glass, fittings): written from its
// caller. A strip of buttons, one a page, captioned by ItemTexts (else the page's text); choosing one selects its page
// and raises SelectedTabChanged (the page shows its own detail).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZalveZa.SM.MaterialConfig
{
    public class MaterialTabControl : UserControl
    {
        private readonly MaterialTabPageCollection pages;
        private readonly FlowLayoutPanel strip = new FlowLayoutPanel();
        private int selectedIndex = -1;

        public event EventHandler SelectedTabChanged;

        public MaterialTabControl()
        {
            pages = new MaterialTabPageCollection(this);
            strip.Dock = DockStyle.Fill;
            strip.WrapContents = false;
            Controls.Add(strip);
        }

        /// <summary>Draws a line round the strip.</summary>
        public bool ShowBorder
        {
            get { return BorderStyle != BorderStyle.None; }
            set { BorderStyle = value ? BorderStyle.FixedSingle : BorderStyle.None; }
        }

        /// <summary>The captions of the tabs, in order.</summary>
        public List<string> ItemTexts { get; set; }

        public MaterialTabPageCollection GetTabPages()
        {
            return pages;
        }

        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                if (value == selectedIndex)
                    return;
                selectedIndex = value;
                ShowTabs();
                if (SelectedTabChanged != null)
                    SelectedTabChanged(this, EventArgs.Empty);
            }
        }

        public MaterialTabPage SelectedTab
        {
            get { return selectedIndex >= 0 && selectedIndex < pages.Count ? pages[selectedIndex] : null; }
        }

        internal void ShowTabs()
        {
            strip.Controls.Clear();
            for (int i = 0; i < pages.Count; i++)
            {
                RadioButton tab = new RadioButton();
                tab.Appearance = Appearance.Button;
                tab.AutoSize = true;
                tab.Text = ItemTexts != null && i < ItemTexts.Count ? ItemTexts[i] : pages[i].Text;
                tab.Name = pages[i].Name;
                tab.Checked = i == selectedIndex;
                int index = i;
                tab.Click += delegate { SelectedIndex = index; };
                strip.Controls.Add(tab);
            }
        }
    }

    public class MaterialTabPageCollection : Collection<MaterialTabPage>
    {
        private readonly MaterialTabControl owner;

        internal MaterialTabPageCollection(MaterialTabControl owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, MaterialTabPage item)
        {
            base.InsertItem(index, item);
            owner.ShowTabs();
        }
    }

    public class MaterialTabPage
    {
        private readonly List<Control> pageControls = new List<Control>();

        public MaterialTabPage(string text)
        {
            Text = text;
        }

        public string Name { get; set; }
        public string Text { get; set; }

        /// <summary>Records the detail page shown for this tab.</summary>
        public void AddPageControl(Control control)
        {
            pageControls.Add(control);
        }
    }
}
