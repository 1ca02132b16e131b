using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace ZalveZa.UIControl
{
    public partial class TSColumnFilterSort_New : PopupWindow
    {
        IContainer components = null;
        internal System.Windows.Forms.ToolStripMenuItem sortMenu;
        internal System.Windows.Forms.ToolStripMenuItem quarter1Item;
        internal System.Windows.Forms.ToolStripMenuItem quarter2Item;
        internal System.Windows.Forms.ToolStripMenuItem clearSortMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem quarter4Item;
        internal System.Windows.Forms.ToolStripSeparator separator1;
        internal System.Windows.Forms.ToolStripMenuItem filterMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem filterEqualsMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem filterNotEqualsMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem filterContainsMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem filterStartsWithMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem filterEndsWithMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem filterGreaterMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem filterLessMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem filterBetweenMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem filterBlankMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem filterNotBlankMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem filterTopTenMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem filterCustomMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem clearFilterMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem copyValueMenuItem;
        internal System.Windows.Forms.ToolStripSeparator separator2;
        internal System.Windows.Forms.ToolStripMenuItem groupByMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem thisMonthItem;
        internal System.Windows.Forms.ToolStripMenuItem nextMonthItem;
        internal System.Windows.Forms.ToolStripSeparator separator3;
        internal System.Windows.Forms.ToolStripSeparator separator4;
        internal System.Windows.Forms.ToolStripMenuItem hideColumnMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem nextWeekItem;
        internal System.Windows.Forms.ToolStripSeparator separator5;
        internal System.Windows.Forms.ToolStripMenuItem freezeColumnMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem todayItem;
        internal System.Windows.Forms.ToolStripMenuItem resizeMenuItem;
        internal System.Windows.Forms.ToolStripSeparator separator6;
        internal System.Windows.Forms.ToolStripMenuItem ascendingMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem dateLessEqualItem;
        internal System.Windows.Forms.ToolStripMenuItem exportMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem dateMoreEqualItem;
        internal System.Windows.Forms.ToolStripSeparator menuSeparator;
        internal System.Windows.Forms.ToolStripSeparator separator8;
        internal System.Windows.Forms.ToolStripMenuItem selectAllValuesMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem clearAllValuesMenuItem;
        internal System.Windows.Forms.ToolStripSeparator separator9;
        internal System.Windows.Forms.ToolStripMenuItem searchMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem searchClearMenuItem;
        internal System.Windows.Forms.ToolStripSeparator separator10;
        internal System.Windows.Forms.ToolStripMenuItem okMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem cancelMenuItem;
        internal System.Windows.Forms.ToolStripDropDownButton moreDropDown;
        internal System.Windows.Forms.ToolStripMenuItem moreSortMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem dateLessItem;
        internal System.Windows.Forms.ToolStripMenuItem dateMoreItem;
        internal System.Windows.Forms.ToolStripSeparator separator11;
        internal System.Windows.Forms.ToolStripMenuItem dateCustomItem;
        internal System.Windows.Forms.ToolStripMenuItem moreUnfreezeMenuItem;
        internal System.Windows.Forms.ToolStripSeparator separator12;
        internal System.Windows.Forms.ToolStripMenuItem moreExportMenuItem;
        internal System.Windows.Forms.ToolStripDropDownButton columnDropDown;
        internal System.Windows.Forms.ToolStripMenuItem columnSortMenuItem;
        internal System.Windows.Forms.ToolStripSeparator separator13;
        internal System.Windows.Forms.ToolStripMenuItem columnFilterMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem columnHideMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem columnFreezeMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem columnResizeMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem columnAutoSizeMenuItem;
        internal System.Windows.Forms.ToolStripSeparator separator14;
        internal System.Windows.Forms.ToolStripMenuItem columnWrapMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem columnCopyMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem numberBelowAverageMenuItem;
        internal ZalveZa.UIControl.TriStateTreeView valueTreeView;
        internal System.Windows.Forms.ToolStripSeparator separator15;
        internal System.Windows.Forms.ToolStripMenuItem dateEqualItem;
        internal System.Windows.Forms.ToolStripDropDownButton dateFilterButton;
        internal System.Windows.Forms.ToolStripButton refreshButton;
        internal System.Windows.Forms.ToolStripButton clearButton;
        internal System.Windows.Forms.ToolStripSeparator separator16;
        internal System.Windows.Forms.ToolStripButton pageFirstButton;
        internal System.Windows.Forms.ToolStripButton filterClearButton;
        internal System.Windows.Forms.ToolStripButton clearAllButton;
        internal System.Windows.Forms.ToolStripButton filterToggleButton;
        internal System.Windows.Forms.ToolStrip filterToolStrip;
        internal System.Windows.Forms.Panel bottomPanel;
        internal System.Windows.Forms.Panel leftPanel;
        internal System.Windows.Forms.Panel filterPanel;
        internal System.Windows.Forms.Panel bottomPanel2;
        internal System.Windows.Forms.Panel statusPanel;
        internal System.Windows.Forms.Button okButton;
        internal System.Windows.Forms.Label statusLabel;
        internal System.Windows.Forms.Button cancelButton;
        internal System.Windows.Forms.Panel buttonPanel;
        internal System.Windows.Forms.Button helpButton;
        private void InitializeControls()
        {
            this.components = new System.ComponentModel.Container();
            this.sortMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.quarter1Item = new System.Windows.Forms.ToolStripMenuItem();
            this.quarter2Item = new System.Windows.Forms.ToolStripMenuItem();
            this.clearSortMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.quarter4Item = new System.Windows.Forms.ToolStripMenuItem();
            this.separator1 = new System.Windows.Forms.ToolStripSeparator();
            this.filterMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.filterEqualsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.filterNotEqualsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.filterContainsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.filterStartsWithMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.filterEndsWithMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.filterGreaterMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.filterLessMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.filterBetweenMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.filterBlankMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.filterNotBlankMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.filterTopTenMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.filterCustomMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearFilterMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyValueMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.separator2 = new System.Windows.Forms.ToolStripSeparator();
            this.groupByMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.thisMonthItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nextMonthItem = new System.Windows.Forms.ToolStripMenuItem();
            this.separator3 = new System.Windows.Forms.ToolStripSeparator();
            this.separator4 = new System.Windows.Forms.ToolStripSeparator();
            this.hideColumnMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nextWeekItem = new System.Windows.Forms.ToolStripMenuItem();
            this.separator5 = new System.Windows.Forms.ToolStripSeparator();
            this.freezeColumnMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.todayItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resizeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.separator6 = new System.Windows.Forms.ToolStripSeparator();
            this.ascendingMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dateLessEqualItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dateMoreEqualItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.separator8 = new System.Windows.Forms.ToolStripSeparator();
            this.selectAllValuesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearAllValuesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.separator9 = new System.Windows.Forms.ToolStripSeparator();
            this.searchMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.searchClearMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.separator10 = new System.Windows.Forms.ToolStripSeparator();
            this.okMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cancelMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moreDropDown = new System.Windows.Forms.ToolStripDropDownButton();
            this.moreSortMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dateLessItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dateMoreItem = new System.Windows.Forms.ToolStripMenuItem();
            this.separator11 = new System.Windows.Forms.ToolStripSeparator();
            this.dateCustomItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moreUnfreezeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.separator12 = new System.Windows.Forms.ToolStripSeparator();
            this.moreExportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.columnDropDown = new System.Windows.Forms.ToolStripDropDownButton();
            this.columnSortMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.separator13 = new System.Windows.Forms.ToolStripSeparator();
            this.columnFilterMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.columnHideMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.columnFreezeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.columnResizeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.columnAutoSizeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.separator14 = new System.Windows.Forms.ToolStripSeparator();
            this.columnWrapMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.columnCopyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.numberBelowAverageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.valueTreeView = new ZalveZa.UIControl.TriStateTreeView();
            this.separator15 = new System.Windows.Forms.ToolStripSeparator();
            this.dateEqualItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dateFilterButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.refreshButton = new System.Windows.Forms.ToolStripButton();
            this.clearButton = new System.Windows.Forms.ToolStripButton();
            this.separator16 = new System.Windows.Forms.ToolStripSeparator();
            this.pageFirstButton = new System.Windows.Forms.ToolStripButton();
            this.filterClearButton = new System.Windows.Forms.ToolStripButton();
            this.clearAllButton = new System.Windows.Forms.ToolStripButton();
            this.filterToggleButton = new System.Windows.Forms.ToolStripButton();
            this.filterToolStrip = new System.Windows.Forms.ToolStrip();
            this.bottomPanel = new System.Windows.Forms.Panel();
            this.leftPanel = new System.Windows.Forms.Panel();
            this.filterPanel = new System.Windows.Forms.Panel();
            this.bottomPanel2 = new System.Windows.Forms.Panel();
            this.statusPanel = new System.Windows.Forms.Panel();
            this.okButton = new System.Windows.Forms.Button();
            this.statusLabel = new System.Windows.Forms.Label();
            this.cancelButton = new System.Windows.Forms.Button();
            this.buttonPanel = new System.Windows.Forms.Panel();
            this.helpButton = new System.Windows.Forms.Button();
            this.filterToolStrip.SuspendLayout();
            this.bottomPanel.SuspendLayout();
            this.leftPanel.SuspendLayout();
            this.filterPanel.SuspendLayout();
            this.bottomPanel2.SuspendLayout();
            this.statusPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // sortMenu
            // 
            this.sortMenu.CheckOnClick = true;
            this.sortMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.quarter1Item,
            this.quarter2Item,
            this.clearSortMenuItem,
            this.quarter4Item,
            this.separator1,
            this.filterMenuItem,
            this.filterEqualsMenuItem,
            this.filterNotEqualsMenuItem,
            this.filterContainsMenuItem,
            this.filterStartsWithMenuItem,
            this.filterEndsWithMenuItem,
            this.filterGreaterMenuItem,
            this.filterLessMenuItem,
            this.filterBetweenMenuItem,
            this.filterBlankMenuItem,
            this.filterNotBlankMenuItem,
            this.filterTopTenMenuItem});
            this.sortMenu.Name = "btnDateAll";
            this.sortMenu.Size = new System.Drawing.Size(166, 22);
            this.sortMenu.Text = "&全部";
            this.sortMenu.MouseEnter += new System.EventHandler(this.SortMenuItemClick);
            // 
            // quarter1Item
            // 
            this.quarter1Item.Name = "btnQuarter1";
            this.quarter1Item.Size = new System.Drawing.Size(142, 22);
            this.quarter1Item.Text = "";
            this.quarter1Item.Click += new System.EventHandler(this.OnQuarter1Click);
            // 
            // quarter2Item
            // 
            this.quarter2Item.Name = "btnQuarter2";
            this.quarter2Item.Size = new System.Drawing.Size(142, 22);
            this.quarter2Item.Text = "";
            this.quarter2Item.Click += new System.EventHandler(this.OnQuarter2Click);
            // 
            // clearSortMenuItem
            // 
            this.clearSortMenuItem.Name = "btnQuarter3";
            this.clearSortMenuItem.Size = new System.Drawing.Size(142, 22);
            this.clearSortMenuItem.Text = "";
            this.clearSortMenuItem.Click += new System.EventHandler(this.OnQuarter3Click);
            // 
            // quarter4Item
            // 
            this.quarter4Item.Name = "btnQuarter4";
            this.quarter4Item.Size = new System.Drawing.Size(142, 22);
            this.quarter4Item.Text = "";
            this.quarter4Item.Click += new System.EventHandler(this.OnQuarter4Click);
            // 
            // separator1
            // 
            this.separator1.Name = "toolStripSeparator16";
            this.separator1.Size = new System.Drawing.Size(139, 6);
            // 
            // filterMenuItem
            // 
            this.filterMenuItem.Name = "btnMonth01";
            this.filterMenuItem.Size = new System.Drawing.Size(142, 22);
            this.filterMenuItem.Text = "";
            this.filterMenuItem.Click += new System.EventHandler(this.OnMonth01Click);
            // 
            // filterEqualsMenuItem
            // 
            this.filterEqualsMenuItem.Name = "btnMonth02";
            this.filterEqualsMenuItem.Size = new System.Drawing.Size(142, 22);
            this.filterEqualsMenuItem.Text = "";
            this.filterEqualsMenuItem.Click += new System.EventHandler(this.OnMonth02Click);
            // 
            // filterNotEqualsMenuItem
            // 
            this.filterNotEqualsMenuItem.Name = "btnMonth03";
            this.filterNotEqualsMenuItem.Size = new System.Drawing.Size(142, 22);
            this.filterNotEqualsMenuItem.Text = "";
            this.filterNotEqualsMenuItem.Click += new System.EventHandler(this.OnMonth03Click);
            // 
            // filterContainsMenuItem
            // 
            this.filterContainsMenuItem.Name = "btnMonth04";
            this.filterContainsMenuItem.Size = new System.Drawing.Size(142, 22);
            this.filterContainsMenuItem.Text = "";
            this.filterContainsMenuItem.Click += new System.EventHandler(this.OnMonth04Click);
            // 
            // filterStartsWithMenuItem
            // 
            this.filterStartsWithMenuItem.Name = "btnMonth05";
            this.filterStartsWithMenuItem.Size = new System.Drawing.Size(142, 22);
            this.filterStartsWithMenuItem.Text = "";
            this.filterStartsWithMenuItem.Click += new System.EventHandler(this.OnMonth05Click);
            // 
            // filterEndsWithMenuItem
            // 
            this.filterEndsWithMenuItem.Name = "btnMonth06";
            this.filterEndsWithMenuItem.Size = new System.Drawing.Size(142, 22);
            this.filterEndsWithMenuItem.Text = "";
            this.filterEndsWithMenuItem.Click += new System.EventHandler(this.OnMonth06Click);
            // 
            // filterGreaterMenuItem
            // 
            this.filterGreaterMenuItem.Name = "btnMonth07";
            this.filterGreaterMenuItem.Size = new System.Drawing.Size(142, 22);
            this.filterGreaterMenuItem.Text = "";
            this.filterGreaterMenuItem.Click += new System.EventHandler(this.OnMonth07Click);
            // 
            // filterLessMenuItem
            // 
            this.filterLessMenuItem.Name = "btnMonth08";
            this.filterLessMenuItem.Size = new System.Drawing.Size(142, 22);
            this.filterLessMenuItem.Text = "";
            this.filterLessMenuItem.Click += new System.EventHandler(this.OnMonth08Click);
            // 
            // filterBetweenMenuItem
            // 
            this.filterBetweenMenuItem.Name = "btnMonth09";
            this.filterBetweenMenuItem.Size = new System.Drawing.Size(142, 22);
            this.filterBetweenMenuItem.Text = "";
            this.filterBetweenMenuItem.Click += new System.EventHandler(this.OnMonth09Click);
            // 
            // filterBlankMenuItem
            // 
            this.filterBlankMenuItem.Name = "btnMonth10";
            this.filterBlankMenuItem.Size = new System.Drawing.Size(142, 22);
            this.filterBlankMenuItem.Text = "";
            this.filterBlankMenuItem.Click += new System.EventHandler(this.OnMonth10Click);
            // 
            // filterNotBlankMenuItem
            // 
            this.filterNotBlankMenuItem.Name = "btnMonth11";
            this.filterNotBlankMenuItem.Size = new System.Drawing.Size(142, 22);
            this.filterNotBlankMenuItem.Text = "";
            this.filterNotBlankMenuItem.Click += new System.EventHandler(this.OnMonth11Click);
            // 
            // filterTopTenMenuItem
            // 
            this.filterTopTenMenuItem.Name = "btnMonth12";
            this.filterTopTenMenuItem.Size = new System.Drawing.Size(142, 22);
            this.filterTopTenMenuItem.Text = "";
            this.filterTopTenMenuItem.Click += new System.EventHandler(this.OnMonth12Click);
            // 
            // filterCustomMenuItem
            // 
            this.filterCustomMenuItem.CheckOnClick = true;
            this.filterCustomMenuItem.Name = "btnDateLastQuarter";
            this.filterCustomMenuItem.Size = new System.Drawing.Size(166, 22);
            this.filterCustomMenuItem.Text = "上一季度";
            this.filterCustomMenuItem.Click += new System.EventHandler(this.OnLastQuarterClick);
            // 
            // clearFilterMenuItem
            // 
            this.clearFilterMenuItem.CheckOnClick = true;
            this.clearFilterMenuItem.Name = "btnDateThisQuarter";
            this.clearFilterMenuItem.Size = new System.Drawing.Size(166, 22);
            this.clearFilterMenuItem.Text = "本季度";
            this.clearFilterMenuItem.Click += new System.EventHandler(this.OnThisQuarterClick);
            // 
            // copyValueMenuItem
            // 
            this.copyValueMenuItem.CheckOnClick = true;
            this.copyValueMenuItem.Name = "btnDateNextQuarter";
            this.copyValueMenuItem.Size = new System.Drawing.Size(166, 22);
            this.copyValueMenuItem.Text = "下一季度";
            this.copyValueMenuItem.Click += new System.EventHandler(this.OnNextQuarterClick);
            // 
            // separator2
            // 
            this.separator2.Name = "toolStripSeparator13";
            this.separator2.Size = new System.Drawing.Size(163, 6);
            // 
            // groupByMenuItem
            // 
            this.groupByMenuItem.CheckOnClick = true;
            this.groupByMenuItem.Name = "btnDateLastMonth";
            this.groupByMenuItem.Size = new System.Drawing.Size(166, 22);
            this.groupByMenuItem.Text = "&上一月";
            this.groupByMenuItem.Click += new System.EventHandler(this.OnLastMonthClick);
            // 
            // thisMonthItem
            // 
            this.thisMonthItem.CheckOnClick = true;
            this.thisMonthItem.Name = "btnDateThisMonth";
            this.thisMonthItem.Size = new System.Drawing.Size(166, 22);
            this.thisMonthItem.Text = "&本月";
            this.thisMonthItem.Click += new System.EventHandler(this.HandleThisMonthClick);
            // 
            // nextMonthItem
            // 
            this.nextMonthItem.CheckOnClick = true;
            this.nextMonthItem.Name = "btnDateNextMonth";
            this.nextMonthItem.Size = new System.Drawing.Size(166, 22);
            this.nextMonthItem.Text = "&下一月";
            this.nextMonthItem.Click += new System.EventHandler(this.HandleNextMonthClick);
            // 
            // separator3
            // 
            this.separator3.Name = "toolStripSeparator11";
            this.separator3.Size = new System.Drawing.Size(163, 6);
            // 
            // separator4
            // 
            this.separator4.Name = "toolStripSeparator14";
            this.separator4.Size = new System.Drawing.Size(163, 6);
            // 
            // hideColumnMenuItem
            // 
            this.hideColumnMenuItem.CheckOnClick = true;
            this.hideColumnMenuItem.Name = "btnDateLastWeek";
            this.hideColumnMenuItem.Size = new System.Drawing.Size(166, 22);
            this.hideColumnMenuItem.Text = "&上一周";
            this.hideColumnMenuItem.Click += new System.EventHandler(this.HandleLastWeekClick);
            // 
            // nextWeekItem
            // 
            this.nextWeekItem.CheckOnClick = true;
            this.nextWeekItem.Name = "btnDateNextWeek";
            this.nextWeekItem.Size = new System.Drawing.Size(166, 22);
            this.nextWeekItem.Text = "&下一周";
            this.nextWeekItem.Click += new System.EventHandler(this.HandleNextWeekClick);
            // 
            // separator5
            // 
            this.separator5.Name = "toolStripSeparator10";
            this.separator5.Size = new System.Drawing.Size(163, 6);
            // 
            // freezeColumnMenuItem
            // 
            this.freezeColumnMenuItem.CheckOnClick = true;
            this.freezeColumnMenuItem.Name = "btnDateYesterday";
            this.freezeColumnMenuItem.Size = new System.Drawing.Size(166, 22);
            this.freezeColumnMenuItem.Text = "&昨天";
            this.freezeColumnMenuItem.Click += new System.EventHandler(this.HandleYesterdayClick);
            // 
            // todayItem
            // 
            this.todayItem.CheckOnClick = true;
            this.todayItem.Name = "btnDateToday";
            this.todayItem.Size = new System.Drawing.Size(166, 22);
            this.todayItem.Text = "&今天";
            this.todayItem.Click += new System.EventHandler(this.HandleTodayClick);
            // 
            // resizeMenuItem
            // 
            this.resizeMenuItem.CheckOnClick = true;
            this.resizeMenuItem.Name = "btnDateTomorrow";
            this.resizeMenuItem.Size = new System.Drawing.Size(166, 22);
            this.resizeMenuItem.Text = "&明天";
            this.resizeMenuItem.Click += new System.EventHandler(this.HandleTomorrowClick);
            // 
            // separator6
            // 
            this.separator6.Name = "toolStripSeparator12";
            this.separator6.Size = new System.Drawing.Size(163, 6);
            // 
            // ascendingMenuItem
            // 
            this.ascendingMenuItem.CheckOnClick = true;
            this.ascendingMenuItem.Name = "btnDateBetween";
            this.ascendingMenuItem.Size = new System.Drawing.Size(166, 22);
            this.ascendingMenuItem.Text = "&介于";
            this.ascendingMenuItem.Click += new System.EventHandler(this.HandleBetweenClick);
            // 
            // dateLessEqualItem
            // 
            this.dateLessEqualItem.CheckOnClick = true;
            this.dateLessEqualItem.Name = "btnDateLessEqual";
            this.dateLessEqualItem.Size = new System.Drawing.Size(166, 22);
            this.dateLessEqualItem.Text = "小于等于";
            this.dateLessEqualItem.Click += new System.EventHandler(this.HandleLessAndEqualClick);
            // 
            // exportMenuItem
            // 
            this.exportMenuItem.CheckOnClick = true;
            this.exportMenuItem.Name = "btnDateThisWeek";
            this.exportMenuItem.Size = new System.Drawing.Size(166, 22);
            this.exportMenuItem.Text = "&本周";
            this.exportMenuItem.Click += new System.EventHandler(this.HandleThisWeekClick);
            // 
            // dateMoreEqualItem
            // 
            this.dateMoreEqualItem.CheckOnClick = true;
            this.dateMoreEqualItem.Name = "btnDateMoreEqual";
            this.dateMoreEqualItem.Size = new System.Drawing.Size(166, 22);
            this.dateMoreEqualItem.Text = "大于等于";
            this.dateMoreEqualItem.Click += new System.EventHandler(this.HandleMoreAndEqualClick);
            // 
            // menuSeparator
            // 
            this.menuSeparator.Name = "btnSep";
            this.menuSeparator.Size = new System.Drawing.Size(205, 6);
            // 
            // separator8
            // 
            this.separator8.Name = "toolStripSeparator5";
            this.separator8.Size = new System.Drawing.Size(163, 6);
            // 
            // selectAllValuesMenuItem
            // 
            this.selectAllValuesMenuItem.CheckOnClick = true;
            this.selectAllValuesMenuItem.Name = "btnTextEnd";
            this.selectAllValuesMenuItem.Size = new System.Drawing.Size(166, 22);
            this.selectAllValuesMenuItem.Text = "&结尾";
            this.selectAllValuesMenuItem.Click += new System.EventHandler(this.TextEndClick);
            // 
            // clearAllValuesMenuItem
            // 
            this.clearAllValuesMenuItem.CheckOnClick = true;
            this.clearAllValuesMenuItem.Name = "btnTextStart";
            this.clearAllValuesMenuItem.Size = new System.Drawing.Size(166, 22);
            this.clearAllValuesMenuItem.Text = "开&头";
            this.clearAllValuesMenuItem.Click += new System.EventHandler(this.TextStartClick);
            // 
            // separator9
            // 
            this.separator9.Name = "toolStripSeparator3";
            this.separator9.Size = new System.Drawing.Size(163, 6);
            // 
            // searchMenuItem
            // 
            this.searchMenuItem.CheckOnClick = true;
            this.searchMenuItem.Name = "btnTextNotEqual";
            this.searchMenuItem.Size = new System.Drawing.Size(166, 22);
            this.searchMenuItem.Text = "不等于...";
            this.searchMenuItem.Click += new System.EventHandler(this.TextNotEqualClick);
            // 
            // searchClearMenuItem
            // 
            this.searchClearMenuItem.CheckOnClick = true;
            this.searchClearMenuItem.Name = "btnTextEqual";
            this.searchClearMenuItem.Size = new System.Drawing.Size(166, 22);
            this.searchClearMenuItem.Text = "&等于...";
            this.searchClearMenuItem.Click += new System.EventHandler(this.TextEqualClick);
            // 
            // separator10
            // 
            this.separator10.Name = "toolStripSeparator4";
            this.separator10.Size = new System.Drawing.Size(163, 6);
            // 
            // okMenuItem
            // 
            this.okMenuItem.CheckOnClick = true;
            this.okMenuItem.Name = "btnTextNotLike";
            this.okMenuItem.Size = new System.Drawing.Size(166, 22);
            this.okMenuItem.Text = "不&包含";
            this.okMenuItem.Click += new System.EventHandler(this.OnNotIncludeClick);
            // 
            // cancelMenuItem
            // 
            this.cancelMenuItem.CheckOnClick = true;
            this.cancelMenuItem.Name = "btnTextLike";
            this.cancelMenuItem.Size = new System.Drawing.Size(166, 22);
            this.cancelMenuItem.Text = "&包含";
            this.cancelMenuItem.Click += new System.EventHandler(this.TextIncludeClick);
            this.cancelMenuItem.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnDateButtonMouseDown);
            // 
            // moreDropDown
            // 
            this.moreDropDown.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cancelMenuItem,
            this.okMenuItem,
            this.separator10,
            this.searchClearMenuItem,
            this.searchMenuItem,
            this.separator9,
            this.clearAllValuesMenuItem,
            this.selectAllValuesMenuItem,
            this.separator8,
            this.moreSortMenuItem});
            this.moreDropDown.Image = GetResourceIcon();
            this.moreDropDown.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.moreDropDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.moreDropDown.Name = "btnText";
            this.moreDropDown.Size = new System.Drawing.Size(205, 20);
            this.moreDropDown.Text = "文本";
            this.moreDropDown.MouseEnter += new System.EventHandler(this.StringFilterButtonClick);
            // 
            // moreSortMenuItem
            // 
            this.moreSortMenuItem.CheckOnClick = true;
            this.moreSortMenuItem.Name = "btnTextCustomFilter";
            this.moreSortMenuItem.Size = new System.Drawing.Size(166, 22);
            this.moreSortMenuItem.Text = "自定&义筛选...";
            this.moreSortMenuItem.Click += new System.EventHandler(this.OnCustomTextClick);
            // 
            // dateLessItem
            // 
            this.dateLessItem.CheckOnClick = true;
            this.dateLessItem.Name = "btnDateLess";
            this.dateLessItem.Size = new System.Drawing.Size(166, 22);
            this.dateLessItem.Text = "&小于";
            this.dateLessItem.Click += new System.EventHandler(this.HandleLessClick);
            // 
            // dateMoreItem
            // 
            this.dateMoreItem.CheckOnClick = true;
            this.dateMoreItem.Name = "btnDateMore";
            this.dateMoreItem.Size = new System.Drawing.Size(166, 22);
            this.dateMoreItem.Text = "&大于";
            this.dateMoreItem.Click += new System.EventHandler(this.HandleMoreClick);
            // 
            // separator11
            // 
            this.separator11.Name = "toolStripSeparator15";
            this.separator11.Size = new System.Drawing.Size(163, 6);
            // 
            // dateCustomItem
            // 
            this.dateCustomItem.CheckOnClick = true;
            this.dateCustomItem.Name = "btnDateCustom";
            this.dateCustomItem.Size = new System.Drawing.Size(166, 22);
            this.dateCustomItem.Text = "自定&义筛选...";
            this.dateCustomItem.Click += new System.EventHandler(this.OnCustomClick);
            // 
            // moreUnfreezeMenuItem
            // 
            this.moreUnfreezeMenuItem.CheckOnClick = true;
            this.moreUnfreezeMenuItem.Name = "btnNumberCustomFilter";
            this.moreUnfreezeMenuItem.Size = new System.Drawing.Size(178, 22);
            this.moreUnfreezeMenuItem.Text = "自定&义筛选...";
            this.moreUnfreezeMenuItem.Click += new System.EventHandler(this.OnCustomNumberClick);
            // 
            // separator12
            // 
            this.separator12.Name = "toolStripSeparator8";
            this.separator12.Size = new System.Drawing.Size(175, 6);
            // 
            // moreExportMenuItem
            // 
            this.moreExportMenuItem.CheckOnClick = true;
            this.moreExportMenuItem.Name = "btnNumberEqual";
            this.moreExportMenuItem.Size = new System.Drawing.Size(178, 22);
            this.moreExportMenuItem.Text = "&等于";
            this.moreExportMenuItem.Click += new System.EventHandler(this.OnEqualClick);
            // 
            // columnDropDown
            // 
            this.columnDropDown.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.moreExportMenuItem,
            this.columnSortMenuItem,
            this.separator13,
            this.columnFilterMenuItem,
            this.columnHideMenuItem,
            this.columnFreezeMenuItem,
            this.columnResizeMenuItem,
            this.columnAutoSizeMenuItem,
            this.separator14,
            this.columnWrapMenuItem,
            this.columnCopyMenuItem,
            this.numberBelowAverageMenuItem,
            this.separator12,
            this.moreUnfreezeMenuItem});
            this.columnDropDown.Image = GetResourceIcon();
            this.columnDropDown.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.columnDropDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.columnDropDown.Name = "btnNumber";
            this.columnDropDown.Size = new System.Drawing.Size(205, 20);
            this.columnDropDown.Text = "数字";
            this.columnDropDown.MouseEnter += new System.EventHandler(this.NumberFilterButtonClick);
            // 
            // columnSortMenuItem
            // 
            this.columnSortMenuItem.CheckOnClick = true;
            this.columnSortMenuItem.Name = "btnNumberNotEqual";
            this.columnSortMenuItem.Size = new System.Drawing.Size(178, 22);
            this.columnSortMenuItem.Text = "不等于";
            this.columnSortMenuItem.Click += new System.EventHandler(this.OnNotEqualClick);
            // 
            // separator13
            // 
            this.separator13.Name = "toolStripSeparator6";
            this.separator13.Size = new System.Drawing.Size(175, 6);
            // 
            // columnFilterMenuItem
            // 
            this.columnFilterMenuItem.CheckOnClick = true;
            this.columnFilterMenuItem.Name = "btnNummberMore";
            this.columnFilterMenuItem.Size = new System.Drawing.Size(178, 22);
            this.columnFilterMenuItem.Text = "&大于";
            this.columnFilterMenuItem.Click += new System.EventHandler(this.OnMoreClick);
            // 
            // columnHideMenuItem
            // 
            this.columnHideMenuItem.CheckOnClick = true;
            this.columnHideMenuItem.Name = "btnNummberMoreEqual";
            this.columnHideMenuItem.Size = new System.Drawing.Size(178, 22);
            this.columnHideMenuItem.Text = "大于等于";
            this.columnHideMenuItem.Click += new System.EventHandler(this.OnMoreOrEqualClick);
            // 
            // columnFreezeMenuItem
            // 
            this.columnFreezeMenuItem.CheckOnClick = true;
            this.columnFreezeMenuItem.Name = "btnNumberLess";
            this.columnFreezeMenuItem.Size = new System.Drawing.Size(178, 22);
            this.columnFreezeMenuItem.Text = "&小于";
            this.columnFreezeMenuItem.Click += new System.EventHandler(this.OnLessClick);
            // 
            // columnResizeMenuItem
            // 
            this.columnResizeMenuItem.CheckOnClick = true;
            this.columnResizeMenuItem.Name = "btnNumberLessEqual";
            this.columnResizeMenuItem.Size = new System.Drawing.Size(178, 22);
            this.columnResizeMenuItem.Text = "小于等于";
            this.columnResizeMenuItem.Click += new System.EventHandler(this.OnLessOrEqualClick);
            // 
            // columnAutoSizeMenuItem
            // 
            this.columnAutoSizeMenuItem.CheckOnClick = true;
            this.columnAutoSizeMenuItem.Name = "btnNumberBetween";
            this.columnAutoSizeMenuItem.Size = new System.Drawing.Size(178, 22);
            this.columnAutoSizeMenuItem.Text = "&介于";
            this.columnAutoSizeMenuItem.Click += new System.EventHandler(this.OnBetweenClick);
            // 
            // separator14
            // 
            this.separator14.Name = "toolStripSeparator7";
            this.separator14.Size = new System.Drawing.Size(175, 6);
            // 
            // columnWrapMenuItem
            // 
            this.columnWrapMenuItem.Name = "btnNumberMaxTen";
            this.columnWrapMenuItem.Size = new System.Drawing.Size(178, 22);
            this.columnWrapMenuItem.Text = "10 个最大值";
            this.columnWrapMenuItem.Click += new System.EventHandler(this.OnTopFilterClick);
            // 
            // columnCopyMenuItem
            // 
            this.columnCopyMenuItem.Name = "btnNumberMoreThanAvg";
            this.columnCopyMenuItem.Size = new System.Drawing.Size(178, 22);
            this.columnCopyMenuItem.Text = "高于平均值";
            this.columnCopyMenuItem.Click += new System.EventHandler(this.OnAboveAverageClick);
            // 
            // numberBelowAverageMenuItem
            // 
            this.numberBelowAverageMenuItem.Name = "btnNumberLessThanAvg";
            this.numberBelowAverageMenuItem.Size = new System.Drawing.Size(178, 22);
            this.numberBelowAverageMenuItem.Text = "低于平均值";
            this.numberBelowAverageMenuItem.Click += new System.EventHandler(this.OnBelowAverageClick);
            // 
            // valueTreeView
            // 
            this.valueTreeView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.valueTreeView.CheckBoxes = true;
            this.valueTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.valueTreeView.HideSelection = false;
            this.valueTreeView.Location = new System.Drawing.Point(1, 1);
            this.valueTreeView.Name = "tvList";
            this.valueTreeView.Size = new System.Drawing.Size(195, 116);
            this.valueTreeView.TabIndex = 0;
            // 
            // separator15
            // 
            this.separator15.Name = "toolStripSeparator9";
            this.separator15.Size = new System.Drawing.Size(163, 6);
            // 
            // dateEqualItem
            // 
            this.dateEqualItem.CheckOnClick = true;
            this.dateEqualItem.Name = "btnDateEqual";
            this.dateEqualItem.Size = new System.Drawing.Size(166, 22);
            this.dateEqualItem.Text = "&等于";
            this.dateEqualItem.Click += new System.EventHandler(this.HandleEqualClick);
            // 
            // dateFilterButton
            // 
            this.dateFilterButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dateEqualItem,
            this.separator15,
            this.dateMoreItem,
            this.dateMoreEqualItem,
            this.dateLessItem,
            this.dateLessEqualItem,
            this.ascendingMenuItem,
            this.separator6,
            this.resizeMenuItem,
            this.todayItem,
            this.freezeColumnMenuItem,
            this.separator5,
            this.nextWeekItem,
            this.exportMenuItem,
            this.hideColumnMenuItem,
            this.separator3,
            this.nextMonthItem,
            this.thisMonthItem,
            this.groupByMenuItem,
            this.separator2,
            this.copyValueMenuItem,
            this.clearFilterMenuItem,
            this.filterCustomMenuItem,
            this.separator4,
            this.sortMenu,
            this.separator11,
            this.dateCustomItem});
            this.dateFilterButton.Image = GetResourceIcon();
            this.dateFilterButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.dateFilterButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.dateFilterButton.Name = "btnDate";
            this.dateFilterButton.Size = new System.Drawing.Size(205, 20);
            this.dateFilterButton.Text = "日期";
            this.dateFilterButton.MouseEnter += new System.EventHandler(this.DateFilterButtonClick);
            // 
            // refreshButton
            // 
            this.refreshButton.Image = GetResourceButtonImage();
            this.refreshButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.refreshButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.refreshButton.Name = "btnClearFilter";
            this.refreshButton.Size = new System.Drawing.Size(205, 20);
            this.refreshButton.Text = "清除全部筛选";
            this.refreshButton.Click += new System.EventHandler(this.ClearFilterClick);
            // 
            // clearButton
            // 
            this.clearButton.Image = GetResourceMenuImage();
            this.clearButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.clearButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.clearButton.Name = "btnResetFilter";
            this.clearButton.Size = new System.Drawing.Size(205, 20);
            this.clearButton.Text = "重设当前筛选";
            this.clearButton.Click += new System.EventHandler(this.ResetFilterClick);
            // 
            // separator16
            // 
            this.separator16.Name = "toolStripSeparator1";
            this.separator16.Size = new System.Drawing.Size(205, 6);
            // 
            // pageFirstButton
            // 
            this.pageFirstButton.Image = GetResourceArrowImage();
            this.pageFirstButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.pageFirstButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.pageFirstButton.Name = "btnClearSort";
            this.pageFirstButton.Size = new System.Drawing.Size(205, 20);
            this.pageFirstButton.Text = "清除排序";
            this.pageFirstButton.Click += new System.EventHandler(this.ClearSortClick);
            // 
            // filterClearButton
            // 
            this.filterClearButton.Image = GetResourceIcon();
            this.filterClearButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.filterClearButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.filterClearButton.Name = "btnCustomSort";
            this.filterClearButton.Size = new System.Drawing.Size(205, 20);
            this.filterClearButton.Text = "自定义";
            this.filterClearButton.Click += new System.EventHandler(this.CustomSortClick);
            // 
            // clearAllButton
            // 
            this.clearAllButton.Image = GetResourceCheckImage();
            this.clearAllButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.clearAllButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.clearAllButton.Name = "btnDesc";
            this.clearAllButton.Size = new System.Drawing.Size(205, 20);
            this.clearAllButton.Text = "降序";
            this.clearAllButton.Click += new System.EventHandler(this.SortDescendingClick);
            // 
            // filterToggleButton
            // 
            this.filterToggleButton.Image = GetResourceFilterImage();
            this.filterToggleButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.filterToggleButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.filterToggleButton.Name = "btnAsc";
            this.filterToggleButton.Size = new System.Drawing.Size(205, 20);
            this.filterToggleButton.Text = "升序";
            this.filterToggleButton.Click += new System.EventHandler(this.SortAscendingClick);
            // 
            // filterToolStrip
            // 
            this.filterToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.filterToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.filterToggleButton,
            this.clearAllButton,
            this.filterClearButton,
            this.pageFirstButton,
            this.separator16,
            this.clearButton,
            this.refreshButton,
            this.dateFilterButton,
            this.columnDropDown,
            this.moreDropDown,
            this.menuSeparator});
            this.filterToolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.filterToolStrip.Location = new System.Drawing.Point(0, 0);
            this.filterToolStrip.Name = "toolStrip1";
            this.filterToolStrip.Size = new System.Drawing.Size(207, 221);
            this.filterToolStrip.TabIndex = 0;
            this.filterToolStrip.Text = "";
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.filterToolStrip);
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.bottomPanel.Location = new System.Drawing.Point(0, 0);
            this.bottomPanel.Name = "pnlMenu";
            this.bottomPanel.Size = new System.Drawing.Size(207, 224);
            this.bottomPanel.TabIndex = 3;
            // 
            // leftPanel
            // 
            this.leftPanel.Controls.Add(this.filterPanel);
            this.leftPanel.Controls.Add(this.statusPanel);
            this.leftPanel.Controls.Add(this.bottomPanel);
            this.leftPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.leftPanel.Location = new System.Drawing.Point(26, 0);
            this.leftPanel.Name = "panel2";
            this.leftPanel.Size = new System.Drawing.Size(207, 442);
            this.leftPanel.TabIndex = 9;
            // 
            // filterPanel
            // 
            this.filterPanel.Controls.Add(this.helpButton);
            this.filterPanel.Controls.Add(this.bottomPanel2);
            this.filterPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.filterPanel.Location = new System.Drawing.Point(0, 224);
            this.filterPanel.Name = "pnlList";
            this.filterPanel.Padding = new System.Windows.Forms.Padding(5);
            this.filterPanel.Size = new System.Drawing.Size(207, 145);
            this.filterPanel.TabIndex = 0;
            // 
            // bottomPanel2
            // 
            this.bottomPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.bottomPanel2.Controls.Add(this.valueTreeView);
            this.bottomPanel2.Location = new System.Drawing.Point(6, 22);
            this.bottomPanel2.Name = "pnlBorder";
            this.bottomPanel2.Padding = new System.Windows.Forms.Padding(1);
            this.bottomPanel2.Size = new System.Drawing.Size(197, 118);
            this.bottomPanel2.TabIndex = 1;
            // 
            // statusPanel
            // 
            this.statusPanel.Controls.Add(this.okButton);
            this.statusPanel.Controls.Add(this.statusLabel);
            this.statusPanel.Controls.Add(this.cancelButton);
            this.statusPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.statusPanel.Location = new System.Drawing.Point(0, 369);
            this.statusPanel.Name = "panel4";
            this.statusPanel.Padding = new System.Windows.Forms.Padding(2);
            this.statusPanel.Size = new System.Drawing.Size(207, 73);
            this.statusPanel.TabIndex = 1;
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.Location = new System.Drawing.Point(126, 2);
            this.okButton.Name = "btnCancel";
            this.okButton.Size = new System.Drawing.Size(69, 23);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "取消";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.CancelClick);
            // 
            // statusLabel
            // 
            this.statusLabel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.statusLabel.ForeColor = System.Drawing.Color.DarkRed;
            this.statusLabel.Location = new System.Drawing.Point(2, 30);
            this.statusLabel.Name = "lblInfo";
            this.statusLabel.Size = new System.Drawing.Size(203, 41);
            this.statusLabel.TabIndex = 2;
            this.statusLabel.Text = "";
            this.statusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.Location = new System.Drawing.Point(43, 2);
            this.cancelButton.Name = "btnConfirm";
            this.cancelButton.Size = new System.Drawing.Size(69, 23);
            this.cancelButton.TabIndex = 0;
            this.cancelButton.Text = "";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.ConfirmClick);
            // 
            // buttonPanel
            // 
            this.buttonPanel.BackgroundImage = GetResourceBackgroundImage();
            this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.buttonPanel.Location = new System.Drawing.Point(0, 0);
            this.buttonPanel.Name = "pnlMenuBack";
            this.buttonPanel.Size = new System.Drawing.Size(26, 442);
            this.buttonPanel.TabIndex = 8;
            this.buttonPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.PaintFilterIndicator);
            // 
            // helpButton
            // 
            this.helpButton.Location = new System.Drawing.Point(68, 0);
            this.helpButton.Name = "btnLoadAll";
            this.helpButton.Size = new System.Drawing.Size(70, 20);
            this.helpButton.TabIndex = 2;
            this.helpButton.Text = "取消";
            this.helpButton.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.helpButton.UseVisualStyleBackColor = true;
            this.helpButton.Click += new System.EventHandler(this.OnRefreshRequested);
            // 
            // TSColumnFilterSort_New
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(233, 442);
            this.ControlBox = false;
            this.Controls.Add(this.leftPanel);
            this.Controls.Add(this.buttonPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MinimumSize = new System.Drawing.Size(240, 450);
            this.Name = "TSColumnFilterSort_New";
            this.Text = "TSColumnFilterSort_New";
            this.filterToolStrip.ResumeLayout(false);
            this.filterToolStrip.PerformLayout();
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.leftPanel.ResumeLayout(false);
            this.filterPanel.ResumeLayout(false);
            this.bottomPanel2.ResumeLayout(false);
            this.statusPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
