/*
 * Builds a tile-style launcher of report and analysis pages from the user's permission menu, and
 * opens the page the user picks. The constructor reads the permission menu view and indexes its
 * rows by MenuID. It then copies a fixed, ordered set of known IDs into a new table, tagging each
 * with an icon name and one of three group keys. LoadMenuBar turns each row of that table into an
 * ERPFlowIcon button, sorts the buttons into three UIMenuGroup panels and stacks the non-empty
 * panels vertically. Clicking a button's picture or label builds a page URL with a module log
 * parameter and shows that page either through RequestPage or, after PageReady, through the parent
 * AMMenuTab.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Threading;
using ZalveZa.BaseType;
using ZalveZa.AppShop;
using ZalveZa.IUI;
using ZalveZa.PageCommon;
using ZalveZa.UIControl;
using ZalveZa.UIBase_Perm.MenuTab;
using ZalveZa.Helper;
using ZalveZa.Styles;

namespace ZalveZa.AM
{
    public partial class AMMenu : UserControl, IPageApp, ITSPromptForm
    {
        /// <summary>
        /// Holds the page created by the last click. OpenModulePage sets it and
        /// Page_ReadyEventHandler reads it, so a ready callback shows whichever page was opened
        /// most recently.
        /// </summary>
        private IPageApp openPage = null;

        /// <summary>
        /// Backing delegates for the interface events below; their accessors update them with
        /// compare-and-exchange loops.
        /// </summary>
        private EventHandler pageDataDirty;
        private UIReadyEventHandler pageReady;
        private EventHandler pageTitleChanged;
        private EventHandler swClosePage;
        private PromptReturnEventHandler promptReturn;
        /// <summary>
        /// Container released in Dispose; it starts null, and the null check there skips disposal
        /// while it stays null.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// Scrollable host for the group panels; it fills the control and has AutoScroll on, so
        /// groups larger than the control can be scrolled.
        /// </summary>
        private Panel pnlButton;

        #region Initialization

        /// <summary>
        /// The size is applied after InitializeComponent, replacing the designer's 555 by 358, and
        /// before LoadMenuBar, which reads this.Width to size each group.
        /// </summary>
        public AMMenu(Size size)
        {
            // Called before InitializeComponent, so pnlButton does not exist yet during this call.
            PrepareControl(this);
            InitializeComponent();
            this.Size = size;
            DataView dvMenu = CommonHelper.DVPermissionMenu;
            // Both extra columns are added only when missing; a second Add of the same name on a
            // table that already has it would throw.
            if (!dvMenu.Table.Columns.Contains("MenuImage"))
            {
                dvMenu.Table.Columns.Add("MenuImage", typeof(System.String));
            }
            if (!dvMenu.Table.Columns.Contains("MenuGroupType"))
            {
                dvMenu.Table.Columns.Add("MenuGroupType", typeof(System.String));
            }
            // lstGroupID records every MenuID including repeats, while dicRow keeps only the first
            // row seen for each ID. The checks below use either one to test whether the user holds
            // that menu.
            List<int> lstGroupID = new List<int>();
            Dictionary<int, DataRow> dicRow = new Dictionary<int, DataRow>();
            foreach (DataRowView drv in dvMenu)
            {
                // Convert.ToInt32 expects every permission row to carry a MenuID; the number is
                // the key for the fixed lookups below.
                int iMenuID = Convert.ToInt32(drv["MenuID"]);
                lstGroupID.Add(iMenuID);
                if (dicRow.ContainsKey(iMenuID))
                {
                    continue;
                }
                dicRow.Add(iMenuID, drv.Row);
            }
            // Clone copies only the schema and is taken after the two columns were added, so the
            // new table has MenuImage and MenuGroupType but no rows. Rows are appended in the
            // order of the checks below, and that order is the button order within each group.
            DataTable nDT = dvMenu.Table.Clone();

            // Each ID the user holds adds one row with its icon name and group key, and an ID the
            // user lacks is skipped. With only 31 and 204 granted, the table ends with two rows:
            // 31 in BaseGroup, then 204 in FinanceGroup.
            if (lstGroupID.Contains(30))
            {
                AddCopiedMenuRow(nDT, dicRow, 30, "MenuIcon347", "FinanceGroup");
            }
            if (dicRow.ContainsKey(211))
            {
                AddCopiedMenuRow(nDT, dicRow, 211, "MenuIcon347", "FinanceGroup");
            }
            if (lstGroupID.Contains(31))
            {
                AddCopiedMenuRow(nDT, dicRow, 31, "MenuIcon404", "BaseGroup");
            }
            if (lstGroupID.Contains(32))
            {
                AddCopiedMenuRow(nDT, dicRow, 32, "MenuIcon348", "BaseGroup");
            }
            if (lstGroupID.Contains(34))
            {
                AddCopiedMenuRow(nDT, dicRow, 34, "MenuIcon348", "BaseGroup");
            }
            if (lstGroupID.Contains(33))
            {
                AddCopiedMenuRow(nDT, dicRow, 33, "MenuIcon348", "BaseGroup");
            }
            // Menu 37 is offered only when this application permission flag is on, in addition to
            // the user holding it.
            if (ApplicationPermission.App_LaborageByJob)
            {
                if (lstGroupID.Contains(37))
                {
                    AddCopiedMenuRow(nDT, dicRow, 37, "MenuIcon348", "BaseGroup");
                }
            }
            if (lstGroupID.Contains(38))
            {
                AddCopiedMenuRow(nDT, dicRow, 38, "MenuIcon404", "BaseGroup");
            }
            if (lstGroupID.Contains(39))
            {
                AddCopiedMenuRow(nDT, dicRow, 39, "MenuIcon404", "BaseGroup");
            }
            if (lstGroupID.Contains(43))
            {
                AddCopiedMenuRow(nDT, dicRow, 43, "MenuIcon404", "BaseGroup");
            }
            if (lstGroupID.Contains(44))
            {
                AddCopiedMenuRow(nDT, dicRow, 44, "MenuIcon404", "BaseGroup");
            }
            if (dicRow.ContainsKey(169))
            {
                AddCopiedMenuRow(nDT, dicRow, 169, "MenuIcon404", "BaseGroup");
            }

            // From here rows are built field by field rather than copied, so columns other than
            // MenuName, MenuID, PageURL and the two added ones keep their column defaults in the
            // new table.
            if (dicRow.ContainsKey(172))
            {
                AddNamedMenuRow(nDT, dicRow, 172, "MenuIcon404", "BaseGroup");
            }
            if (dicRow.ContainsKey(174))
            {
                AddNamedMenuRow(nDT, dicRow, 174, "MenuIcon404", "BaseGroup");
            }
            if (dicRow.ContainsKey(175))
            {
                AddNamedMenuRow(nDT, dicRow, 175, "MenuIcon404", "BaseGroup");
            }
            if (dicRow.ContainsKey(176))
            {
                AddNamedMenuRow(nDT, dicRow, 176, "MenuIcon404", "BaseGroup");
            }
            if (dicRow.ContainsKey(183))
            {
                AddNamedMenuRow(nDT, dicRow, 183, "MenuIcon404", "BaseGroup");
            }
            if (dicRow.ContainsKey(185))
            {
                AddNamedMenuRow(nDT, dicRow, 185, "MenuIcon404", "BaseGroup");
            }
            if (dicRow.ContainsKey(186))
            {
                AddNamedMenuRow(nDT, dicRow, 186, "MenuIcon404", "BaseGroup");
            }
            if (dicRow.ContainsKey(192))
            {
                AddNamedMenuRow(nDT, dicRow, 192, "MenuIcon404", "BaseGroup");
            }
            if (dicRow.ContainsKey(193))
            {
                AddNamedMenuRow(nDT, dicRow, 193, "MenuIcon404", "BaseGroup");
            }
            if (dicRow.ContainsKey(204))
            {
                AddNamedMenuRow(nDT, dicRow, 204, "MenuIcon347", "FinanceGroup");
            }
            if (dicRow.ContainsKey(205))
            {
                AddNamedMenuRow(nDT, dicRow, 205, "MenuIcon347", "FinanceGroup");
            }
            if (dicRow.ContainsKey(206))
            {
                AddNamedMenuRow(nDT, dicRow, 206, "MenuIcon404", "FinanceGroup");
            }
            if (dicRow.ContainsKey(207))
            {
                AddNamedMenuRow(nDT, dicRow, 207, "MenuIcon404", "FinanceGroup");
            }
            if (dicRow.ContainsKey(208))
            {
                AddNamedMenuRow(nDT, dicRow, 208, "MenuIcon404", "FinanceGroup");
            }
            if (dicRow.ContainsKey(209))
            {
                AddNamedMenuRow(nDT, dicRow, 209, "MenuIcon404", "FinanceGroup");
            }
            // MaterialSell rows go to the third group; IDs 210, 212, 213, 214 and 217 use it.
            if (dicRow.ContainsKey(210))
            {
                AddNamedMenuRow(nDT, dicRow, 210, "MenuIcon404", "MaterialSell");
            }
            if (dicRow.ContainsKey(212))
            {
                AddNamedMenuRow(nDT, dicRow, 212, "MenuIcon404", "MaterialSell");
            }
            if (dicRow.ContainsKey(213))
            {
                AddNamedMenuRow(nDT, dicRow, 213, "MenuIcon404", "MaterialSell");
            }
            if (dicRow.ContainsKey(214))
            {
                AddNamedMenuRow(nDT, dicRow, 214, "MenuIcon404", "MaterialSell");
            }
            if (dicRow.ContainsKey(216))
            {
                AddNamedMenuRow(nDT, dicRow, 216, "MenuIcon404", "FinanceGroup");
            }
            if (dicRow.ContainsKey(217))
            {
                AddNamedMenuRow(nDT, dicRow, 217, "MenuIcon404", "MaterialSell");
            }

            // Buttons come only from the filtered table, so rows of the permission view that match
            // none of the checks above produce no button.
            LoadMenuBar(nDT);
        }

        /// <summary>
        /// Copies every value of the first stored row for the ID, then overwrites the icon and
        /// group columns. The ID must be in dicRow, or the indexer throws KeyNotFoundException;
        /// every caller checks this first.
        /// </summary>
        private static void AddCopiedMenuRow(DataTable table, Dictionary<int, DataRow> dicRow, int iMenuID, string sMenuImage, string sGroupType)
        {
            DataRow dr = table.NewRow();
            // Assigning ItemArray lines up because the target table is a clone of the source
            // schema, so column count and order match.
            dr.ItemArray = dicRow[iMenuID].ItemArray;
            dr["MenuImage"] = sMenuImage;
            dr["MenuGroupType"] = sGroupType;
            table.Rows.Add(dr);
        }

        /// <summary>
        /// Sets only name, ID, URL, icon and group. A Description column, if present, keeps its
        /// default; when that default is DBNull, LoadMenuBar reads it as an empty module string.
        /// </summary>
        private static void AddNamedMenuRow(DataTable table, Dictionary<int, DataRow> dicRow, int iMenuID, string sMenuImage, string sGroupType)
        {
            DataRow dr = table.NewRow();
            dr["MenuName"] = dicRow[iMenuID]["MenuName"].ToString();
            dr["MenuImage"] = sMenuImage;
            dr["MenuGroupType"] = sGroupType;
            dr["MenuID"] = iMenuID;
            dr["PageURL"] = dicRow[iMenuID]["PageURL"].ToString();
            table.Rows.Add(dr);
        }

        /// <summary>
        /// Turns each row into a button, assigns it to a group by MenuGroupType, then places the
        /// non-empty groups top to bottom inside pnlButton.
        /// </summary>
        private void LoadMenuBar(DataTable sourceMenu)
        {
            // With zero rows every group stays empty, so no group is added to the panel.
            int iButtonCount = sourceMenu.Rows.Count;
            int iButtonWidth = 160;
            int iButtonHeight = 120;
            int iRowItemCount = 5;

            // All three groups share the same 160 by 120 button size and five-per-row limit; only
            // their header text differs.
            UIMenuGroup uIMenuGroup = new UIMenuGroup("查询分析");
            uIMenuGroup.ButtonWidth = iButtonWidth;
            uIMenuGroup.ButtonHeight = iButtonHeight;
            uIMenuGroup.RowItemCountMAX = iRowItemCount;//每行个数
            uIMenuGroup.IsMiddleCenter = true;

            UIMenuGroup piFinance = new UIMenuGroup("财务报表");
            piFinance.ButtonWidth = iButtonWidth;
            piFinance.ButtonHeight = iButtonHeight;
            piFinance.RowItemCountMAX = iRowItemCount;
            piFinance.IsMiddleCenter = true;

            UIMenuGroup puMaterial = new UIMenuGroup("型材销售");
            puMaterial.ButtonWidth = iButtonWidth;
            puMaterial.ButtonHeight = iButtonHeight;
            puMaterial.RowItemCountMAX = iRowItemCount;
            puMaterial.IsMiddleCenter = true;

            for (int i = 0; i < iButtonCount; i++)
            {
                DataRow row = sourceMenu.Rows[i];
                string sGroupType = row["MenuGroupType"].ToString();
                // Values are trimmed only at the end here, which strips trailing padding from
                // fixed-width text; PageURL is trimmed on both sides later in OpenModulePage.
                string sMenuImageName = row["MenuImage"].ToString().TrimEnd();
                string sMenuName = row["MenuName"].ToString().TrimEnd();
                string sContent = row["PageURL"].ToString().TrimEnd();
                // A null MenuID leaves the button ID at 0 instead of throwing.
                int iMenuID = 0;
                if (row["MenuID"] != DBNull.Value)
                {
                    iMenuID = Convert.ToInt32(row["MenuID"]);
                }
                string sModule = "";
                // Description is optional in the schema. When it is absent every Module is empty,
                // and the log parameter becomes "_ModuleLog=_" followed by the menu text.
                if (sourceMenu.Columns.Contains("Description"))
                {
                    sModule = row["Description"].ToString().Trim();
                }

                ERPFlowIcon button = new ERPFlowIcon();
                button.MenuID = iMenuID;
                button.PageURL = sContent;
                button.Image = Sheet.GetMenuImage(sMenuImageName);
                button.MenuText = sMenuName;
                button.Module = sModule;
                button.Height = 72;
                // Clicks are wired on the picture and label children, not on the icon itself. The
                // handlers rely on each child's Parent being the ERPFlowIcon to recover the
                // button.
                button.PicBox.Click += new EventHandler(this.OpenLinkBut_ClickEventHandler);
                button.LabelText.Click += new EventHandler(this.OpenLinkBut_LabelClickEventHandler);
                button.BringToFront();
                // The comparison is ordinal and case-sensitive, and the keys must match the
                // strings the constructor wrote.
                if (sGroupType.Equals("BaseGroup"))
                {
                    uIMenuGroup.Add(button);
                }
                else if (sGroupType.Equals("FinanceGroup"))
                {
                    piFinance.Add(button);
                }
                else if (sGroupType.Equals("MaterialSell"))
                {
                    puMaterial.Add(button);
                }
            }

            // Panels are added in the order base, material sale, finance, and only when they hold
            // at least one button.
            if (uIMenuGroup.Controls.Count > 0)
            {
                this.pnlButton.Controls.Add(uIMenuGroup);
            }
            if (puMaterial.Controls.Count > 0)
            {
                this.pnlButton.Controls.Add(puMaterial);
            }
            if (piFinance.Controls.Count > 0)
            {
                this.pnlButton.Controls.Add(piFinance);
            }

            // Stacking starts 30 pixels down, and each placed group pushes the next one down by
            // its own height. For example, a base group 250 high and a material group 130 high
            // place the finance group at y 410.
            int iWidth = this.Width;
            int oTop = 30;
            if (this.pnlButton.Controls.Contains(uIMenuGroup))
            {
                uIMenuGroup.Location = new System.Drawing.Point(0, oTop);
                oTop = oTop + uIMenuGroup.Height;
                // Width is the larger of the group's TotalWidth and the control width. With a
                // control width of 555 and a TotalWidth of 820, the group is 820 wide and the
                // panel scrolls horizontally.
                uIMenuGroup.Width = uIMenuGroup.TotalWidth > iWidth ? uIMenuGroup.TotalWidth : iWidth;
            }
            if (this.pnlButton.Controls.Contains(puMaterial))
            {
                puMaterial.Location = new System.Drawing.Point(0, oTop);
                oTop = oTop + puMaterial.Height;
                puMaterial.Width = puMaterial.TotalWidth > iWidth ? puMaterial.TotalWidth : iWidth;
            }
            if (this.pnlButton.Controls.Contains(piFinance))
            {
                piFinance.Location = new System.Drawing.Point(0, oTop);
                oTop = oTop + piFinance.Height;
                piFinance.Width = piFinance.TotalWidth > iWidth ? piFinance.TotalWidth : iWidth;
            }
            uIMenuGroup.BringToFront();
            piFinance.BringToFront();
        }

        /// <summary>
        /// Label click path. Errors from OpenModulePage, including the empty URL case, go to
        /// WinFunction.DealWithError instead of leaving the handler.
        /// </summary>
        private void OpenLinkBut_LabelClickEventHandler(object sender, EventArgs e)
        {
            try
            {
                ERPFlowIcon button = (sender as Label).Parent as ERPFlowIcon;
                OpenModulePage(button);

            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Picture click path; it works like the label handler but casts sender to PictureBox.
        /// </summary>
        private void OpenLinkBut_ClickEventHandler(object sender, EventArgs e)
        {
            try
            {
                ERPFlowIcon button = (sender as PictureBox).Parent as ERPFlowIcon;
                OpenModulePage(button);

            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Builds the page address and asks RequestPage for the page object. In tab style it shows
        /// the page directly; otherwise it shows the page through the parent tab once the page
        /// reports ready.
        /// </summary>
        private void OpenModulePage(ERPFlowIcon button)
        {
            string sMenuText = button.MenuText;
            // The module log value is Module, an underscore, then the menu text, so Module "M"
            // with text "T" gives "_ModuleLog=M_T".
            string sModuleLog = "_ModuleLog=" + button.Module + "_" + sMenuText;
            string sPageURL = button.PageURL.Trim();
            // A button with no URL raises an exception carrying the menu text, which the click
            // handlers pass on to the error handler.
            if (sPageURL == "")
            {
                throw new Exception(sMenuText + "");
            }
            // Appends with & when the URL already has a query and with ? otherwise. "Rpt?a=1"
            // becomes "Rpt?a=1&_ModuleLog=M_T", and "Rpt" becomes "Rpt?_ModuleLog=M_T".
            sPageURL = sPageURL + (sPageURL.Contains("?") ? "&" : "?") + sModuleLog;
            openPage = RequestPage.GetPageByURL(sPageURL);
            // A null page means nothing is shown, and openPage is left null.
            if (openPage == null)
            {
                return;
            }
            if (SettingHelper.TSUseTabAppStyle)
            {
                RequestPage.ShowMainPage(openPage);
            }
            else
            {
                // The handler is attached only for the duration of PreShowPage.
                // Page_ReadyEventHandler therefore runs only if the page raises PageReady during
                // that call, and a later raise reaches no handler from this class.
                openPage.PageReady += new UIReadyEventHandler(Page_ReadyEventHandler);
                openPage.PreShowPage();
                // Removal with a fresh delegate works because delegate removal matches by target
                // and method, not by instance.
                openPage.PageReady -= new UIReadyEventHandler(Page_ReadyEventHandler);
            }
        }

        #endregion

        /// <summary>
        /// Unless the page cancelled, shows openPage in the AMMenuTab that is this control's
        /// grandparent; the cast expects the control to sit exactly two levels below that tab.
        /// </summary>
        private void Page_ReadyEventHandler(object sender, UIReadyEventArgs e)
        {
            if (!e.UICancel)
            {
                AMMenuTab mautp = this.Parent.Parent as AMMenuTab;
                mautp.TSShowMainPage(openPage, true);
            }
        }

        #region IPageApp 成员

        /// <summary>
        /// Add and remove run a compare-and-exchange loop. Each pass reads the field, builds the
        /// combined or reduced delegate, and retries if another thread replaced the field in
        /// between, so concurrent subscriptions are not lost.
        /// </summary>
        public event EventHandler PageDataDirty
        {
            add
            {
                EventHandler entryCopy;
                EventHandler entry3 = this.pageDataDirty;
                do
                {
                    entryCopy = entry3;
                    EventHandler handler3 = (EventHandler)Delegate.Combine(entryCopy, value);
                    entry3 = Interlocked.CompareExchange<EventHandler>(ref this.pageDataDirty, handler3, entryCopy);
                }
                while (entry3 != entryCopy);
            }
            remove
            {
                EventHandler entryCopy;
                EventHandler entry3 = this.pageDataDirty;
                do
                {
                    entryCopy = entry3;
                    EventHandler handler3 = (EventHandler)Delegate.Remove(entryCopy, value);
                    entry3 = Interlocked.CompareExchange<EventHandler>(ref this.pageDataDirty, handler3, entryCopy);
                }
                while (entry3 != entryCopy);

            }
        }

        /// <summary>
        /// The properties below report fixed values and ignore assignments: this page is never the
        /// current tab, never dirty, and always ready.
        /// </summary>
        public bool IsCurrentAppTab
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

        public bool IsDataDirty
        {
            get { return false; }
        }

        public bool IsPageReady
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Same compare-and-exchange pattern as PageDataDirty, here for ready handlers.
        /// </summary>
        public event UIReadyEventHandler PageReady
        {
            add
            {
                UIReadyEventHandler handler;
                UIReadyEventHandler entryCopy = this.pageReady;
                do
                {
                    handler = entryCopy;
                    UIReadyEventHandler handler2 = (UIReadyEventHandler)Delegate.Combine(handler, value);
                    entryCopy = Interlocked.CompareExchange<UIReadyEventHandler>(ref this.pageReady, handler2, handler);
                }
                while (entryCopy != handler);
            }
            remove
            {
                UIReadyEventHandler handler;
                UIReadyEventHandler entryCopy = this.pageReady;
                do
                {
                    handler = entryCopy;
                    UIReadyEventHandler handler2 = (UIReadyEventHandler)Delegate.Remove(handler, value);
                    entryCopy = Interlocked.CompareExchange<UIReadyEventHandler>(ref this.pageReady, handler2, handler);
                }
                while (entryCopy != handler);
            }
        }

        public bool PageReadyBindByShow
        {
            get
            {
                return true;
            }
            set
            {
            }
        }

        /// <summary>
        /// The title is fixed, and the setter discards its value.
        /// </summary>
        public string PageTitle
        {
            get
            {
                return "查询分析菜单";
            }
            set
            {
            }
        }

        public event EventHandler PageTitleChanged
        {
            add
            {
                EventHandler entryCopy;
                EventHandler entry3 = this.pageTitleChanged;
                do
                {
                    entryCopy = entry3;
                    EventHandler handler3 = (EventHandler)Delegate.Combine(entryCopy, value);
                    entry3 = Interlocked.CompareExchange<EventHandler>(ref this.pageTitleChanged, handler3, entryCopy);
                }
                while (entry3 != entryCopy);
            }
            remove
            {
                EventHandler entryCopy;
                EventHandler entry3 = this.pageTitleChanged;
                do
                {
                    entryCopy = entry3;
                    EventHandler handler3 = (EventHandler)Delegate.Remove(entryCopy, value);
                    entry3 = Interlocked.CompareExchange<EventHandler>(ref this.pageTitleChanged, handler3, entryCopy);
                }
                while (entry3 != entryCopy);
            }
        }

        /// <summary>
        /// No plugin is attached to this page.
        /// </summary>
        public IPlugin Plugin
        {
            get { return null; }
        }

        /// <summary>
        /// Does nothing; the menu is built in the constructor.
        /// </summary>
        public void PreShowPage()
        {

        }

        public event EventHandler SWClosePage
        {
            add
            {
                EventHandler entryCopy;
                EventHandler entry3 = this.swClosePage;
                do
                {
                    entryCopy = entry3;
                    EventHandler handler3 = (EventHandler)Delegate.Combine(entryCopy, value);
                    entry3 = Interlocked.CompareExchange<EventHandler>(ref this.swClosePage, handler3, entryCopy);
                }
                while (entry3 != entryCopy);
            }
            remove
            {
                EventHandler entryCopy;
                EventHandler entry3 = this.swClosePage;
                do
                {
                    entryCopy = entry3;
                    EventHandler handler3 = (EventHandler)Delegate.Remove(entryCopy, value);
                    entry3 = Interlocked.CompareExchange<EventHandler>(ref this.swClosePage, handler3, entryCopy);
                }
                while (entry3 != entryCopy);
            }
        }

        /// <summary>
        /// Keyboard shortcuts and style changes are ignored by this page.
        /// </summary>
        public void ShortcutProcess(KeyEventArgs e)
        {
        }

        public void TSStyleChanged()
        {
        }

        #endregion

        #region ITSPromptForm 成员

        /// <summary>
        /// Empty, so a close request through ITSPromptForm leaves the control as it is.
        /// </summary>
        public void Close()
        {
        }

        public bool DialogSizeAuto
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

        /// <summary>
        /// Always reports Point.Empty, and assigned addresses are dropped.
        /// </summary>
        public Point PromptCellAddress
        {
            get
            {
                return Point.Empty;
            }
            set
            {
            }
        }

        /// <summary>
        /// Same compare-and-exchange pattern as the other events, here for prompt return handlers.
        /// </summary>
        public event PromptReturnEventHandler PromptReturn
        {
            add
            {
                PromptReturnEventHandler entryCopy;
                PromptReturnEventHandler entry3 = this.promptReturn;
                do
                {
                    entryCopy = entry3;
                    PromptReturnEventHandler handler3 = (PromptReturnEventHandler)Delegate.Combine(entryCopy, value);
                    entry3 = Interlocked.CompareExchange<PromptReturnEventHandler>(ref this.promptReturn, handler3, entryCopy);
                }
                while (entry3 != entryCopy);
            }
            remove
            {
                PromptReturnEventHandler entryCopy;
                PromptReturnEventHandler entry3 = this.promptReturn;
                do
                {
                    entryCopy = entry3;
                    PromptReturnEventHandler handler3 = (PromptReturnEventHandler)Delegate.Remove(entryCopy, value);
                    entry3 = Interlocked.CompareExchange<PromptReturnEventHandler>(ref this.promptReturn, handler3, entryCopy);
                }
                while (entry3 != entryCopy);
            }
        }
        #endregion

        #region Component

        /// <summary>
        /// Releases the component container only on explicit disposal, then lets the base class
        /// dispose the control and its children.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates pnlButton docked to fill the control with auto scroll, and sets a white
        /// background and font-based scaling; layout is suspended while these settings are applied.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlButton = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // pnlButton
            // 
            this.pnlButton.AutoScroll = true;
            this.pnlButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlButton.Location = new System.Drawing.Point(0, 0);
            this.pnlButton.Name = "pnlButton";
            this.pnlButton.Size = new System.Drawing.Size(555, 358);
            this.pnlButton.TabIndex = 0;
            // 
            // AMMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pnlButton);
            this.Name = "AMMenu";
            this.Size = new System.Drawing.Size(555, 358);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
