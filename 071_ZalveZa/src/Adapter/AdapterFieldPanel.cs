/*
 * Lays out field controls and collapsible group separator lines on the grid panel pnlFields, which
 * sits inside pnlPage. CreateGroupControl and PlaceControl first pass their work to pluginEdit,
 * and run their own virtual handlers only when the plugin leaves the event unhandled.
 * groupControlLine maps group indexes to separators. Each visible control placed with a known
 * group index joins that separator's GroupControls, so clicking, expanding or collapsing the group
 * toggles its visibility through OnGroupClick. A group must be created before its controls are
 * placed, or they join no group.
 */
namespace ZalveZa.Adapter
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using ZalveZa.Helper;
    using ZalveZa.Plugin;
    using ZalveZa.Presentation;
    using ZalveZa.UIControl;

    public partial class AdapterFieldPanel : AdapterFieldBase
    {
        protected Panel pnlPage;
        protected TSAutoPanel pnlFields;
        
        /// <summary>
        /// Keyed by group index; OnCreateGroupControl adds with Dictionary.Add, so creating the
        /// same index twice throws.
        /// </summary>
        private Dictionary<int, TSSepLine> groupControlLine;

        /// <summary>
        /// Keeps pnlPage sized to pnlFields, and does nothing while pnlFields has layout suspended.
        /// When pnlFields is docked Fill, Top or Bottom, only the height is copied. Otherwise the
        /// width becomes the panel's preferred minimum, capped at 95% of the primary screen's
        /// working area; a 1920-pixel-wide area caps it at 1824.
        /// </summary>
        private void pnlPage_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                if (!this.pnlFields.IsSuspendLayout)
                {
                    if (this.pnlFields.Dock == DockStyle.Fill || this.pnlFields.Dock == DockStyle.Top || this.pnlFields.Dock == DockStyle.Bottom)
                    {
                        this.pnlPage.Height = this.pnlFields.Height;
                    }
                    else
                    {
                        int panelWidth = this.pnlFields.GetPanelPreferMinWidth();
                        Rectangle workArea = Screen.PrimaryScreen.WorkingArea;
                        if (panelWidth > workArea.Width * 0.95)
                        {
                            panelWidth = (int)(workArea.Width * 0.95);
                        }

                        // Unhooking before setting Width keeps that change from raising
                        // SizeChanged back into this handler while it runs; the handler is hooked
                        // again afterwards.
                        this.pnlFields.SizeChanged -= new EventHandler(this.pnlPage_SizeChanged);

                        this.pnlFields.Width = panelWidth;
                        // Adds 4 pixels of width and 20 below the bottom of pnlFields; a width of
                        // 800 with Bottom at 300 gives a page of 804 by 320.
                        this.pnlPage.Size = new Size(panelWidth + 4, this.pnlFields.Bottom + 20);

                        this.pnlFields.SizeChanged += new EventHandler(this.pnlPage_SizeChanged);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors go to WinFunction.DealWithError instead of leaving the event handler.
                WinFunction.DealWithError(ex);
            }
        }

        protected internal override void PageSuspendLayout()
        {
            this.pnlFields.SuspendLayout();
        }

        protected internal override void PageResumeLayout(bool performLayout)
        {
            this.pnlFields.ResumeLayout(performLayout);
        }

        /// <summary>
        /// The plugin gets the event first and can set Handled to stop the default separator from
        /// being created.
        /// </summary>
        public override void CreateGroupControl(string groupName, int groupIndex, int column, int row, int columnSpan, int rowSpan)
        {
            PlgCreateGroupControlEventArgs e = new PlgCreateGroupControlEventArgs(groupName, groupIndex, column, row, columnSpan, rowSpan, new CreateGroupControlMethod(OnCreateGroupControl));

            if (this.pluginEdit != null)
            {
                this.pluginEdit.OnCreateGroupControl(e);
            }

            if (!e.Handled)
            {
                this.OnCreateGroupControl(e);
            }
        }

        protected virtual void OnCreateGroupControl(CreateGroupControlEventArgs e)
        {
            string groupName = (string)e.GroupName;
            int groupIndex = e.GroupIndex;
            int column = e.Column;
            int row = e.Row;
            int columnSpan = e.ColumnSpan;
            int rowSpan = e.RowSpan;

            // The separator spans every column the panel has at this moment, not the requested
            // columnSpan.
            TSSepLine groupSap = this.InitGroupControlLine(groupName);
            groupControlLine.Add(groupIndex, groupSap);

            this.pnlFields.Controls.Add(groupSap);
            this.pnlFields.SetControlPosition(groupSap, column, row, this.pnlFields.ColumnCount, rowSpan);
        }

        private TSSepLine InitGroupControlLine(string groupName)
        {
            TSSepLine dockPnl = new TSSepLine();
            dockPnl.Text = groupName;
            dockPnl.Click += new EventHandler(this.grpSapOnClick);

            return dockPnl;
        }

        /// <summary>
        /// Handles a click on a separator: finds its group index by searching the dictionary for
        /// the sender, or keeps -1 if none matches. It then applies the visibility change between
        /// suspend and resume so the panel lays out once.
        /// </summary>
        private void grpSapOnClick(object sender, EventArgs e)
        {
            this.PageSuspendLayout();

            TSSepLine dockPnl = (TSSepLine)sender;

            int groupIndex = -1;

            foreach (KeyValuePair<int, TSSepLine> grp in this.groupControlLine)
            {
                if (dockPnl == grp.Value)
                {
                    groupIndex = grp.Key;
                    break;
                }
            }

            FieldGroupClickEventArgs eArgs = new FieldGroupClickEventArgs(groupIndex, dockPnl, dockPnl.IsExpanded, dockPnl.GroupControls);

            this.OnGroupClick(eArgs);

            this.PageResumeLayout(true);
        }

        /// <summary>
        /// Same plugin-first order as CreateGroupControl; the plugin sees the control before the
        /// panel does.
        /// </summary>
        public override void PlaceControl(Control ctrl, string fieldName, bool isToEditor, int groupIndex, int column, int row, int columnSpan, int rowSpan)
        {
            PlgPlaceControlEventArgs e = new PlgPlaceControlEventArgs(ctrl, fieldName, isToEditor, groupIndex, column, row, columnSpan, rowSpan, new PlaceControlMethod(OnPlaceControl));

            if (this.pluginEdit != null)
            {
                this.pluginEdit.OnPlaceControl(e);
            }

            if (!e.Handled)
            {
                this.OnPlaceControl(e);
            }
        }
        protected virtual void OnPlaceControl(PlaceControlEventArgs e)
        {
            Control ctrl = (Control)e.Control;
            string fieldName = (string)e.FieldName;
            bool isToEditor = e.IsToEditor;
            int groupIndex = e.GroupIndex;
            int column = e.Column;
            int row = e.Row;
            int columnSpan = e.ColumnSpan;
            int rowSpan = e.RowSpan;

            //若新的ColSpan已经大于已经定义的ColCount，则对ColCount重新赋值
            if (column + columnSpan > this.pnlFields.ColumnCount)
            {
                this.pnlFields.ColumnCount = column + columnSpan;
            }
            if (row + rowSpan > this.pnlFields.RowCount)
            {
                this.pnlFields.RowCount = row + rowSpan;
            }

            //对窗口的位置进行设置
            this.pnlFields.Controls.Add(ctrl);
            this.pnlFields.SetControlPosition(ctrl, column, row, columnSpan, rowSpan);

            // Every placed control gets zero margin and a fixed height of 20, whatever height it
            // had.
            ctrl.Margin = new Padding(0);
            ctrl.Height = 20;

            TSSepLine dockPnl = null;

            if (this.groupControlLine.ContainsKey(groupIndex))
            {
                dockPnl = this.groupControlLine[groupIndex];
            }

            // Only a control that is visible now and whose group index was already created joins
            // the group. A control hidden at placement is never toggled by its group.
            if (dockPnl != null && ctrl.Visible)
            {
                dockPnl.GroupControls.Add(ctrl);
            }
        }

        /// <summary>
        /// Sets the flag first and then reuses the group-click path to show the group's controls.
        /// Unknown indexes and groups that are already expanded are ignored.
        /// </summary>
        public override void ExpandGroup(int iGroupSeq)
        {
            if (this.groupControlLine.ContainsKey(iGroupSeq))
            {
                TSSepLine grpSap = null;
                grpSap = this.groupControlLine[iGroupSeq];
                if (!grpSap.IsExpanded)
                {
                    grpSap.IsExpanded = true;
                    this.grpSapOnClick(groupControlLine[iGroupSeq]);
                }
            }
        }

        /// <summary>
        /// The mirror of ExpandGroup: clears the flag and hides the controls, and only acts on a
        /// known group that is currently expanded.
        /// </summary>
        public override void CollapseGroup(int iGroupSeq)
        {
            if (this.groupControlLine.ContainsKey(iGroupSeq))
            {
                TSSepLine grpSap = null;
                grpSap = this.groupControlLine[iGroupSeq];
                if (grpSap.IsExpanded)
                {
                    grpSap.IsExpanded = false;
                    this.grpSapOnClick(groupControlLine[iGroupSeq]);
                }
            }
        }

        /// <summary>
        /// Applies a group's current expanded state without a sender, for ExpandGroup and
        /// CollapseGroup. It uses the same lookup as the click handler but suspends pnlFields
        /// directly.
        /// </summary>
        private void grpSapOnClick(TSSepLine grpSap)
        {
            int groupIndex = -1;
            FieldGroupClickEventArgs eArgs;
            this.pnlFields.SuspendLayout();
            foreach (KeyValuePair<int, TSSepLine> grp in this.groupControlLine)
            {
                if (grp.Value == grpSap)
                {
                    groupIndex = grp.Key;
                    break;
                }
            }
            eArgs = new FieldGroupClickEventArgs(groupIndex, grpSap, grpSap.IsExpanded, grpSap.GroupControls);

            this.OnGroupClick(eArgs);
            this.pnlFields.ResumeLayout(true);
        }

        /// <summary>
        /// The default response sets each grouped control's Visible to the group's expanded state;
        /// derived classes can override it.
        /// </summary>
        protected virtual void OnGroupClick(FieldGroupClickEventArgs e)
        {
            bool isExpanded = e.IsExpanded;

            foreach (Control ctrl in e.GroupControls)
            {
                ctrl.Visible = isExpanded;
            }
        }

        /// <summary>
        /// Reapplies every group's current expanded state to its controls, so collapsed groups hide
        /// them again, and then tells the plugin.
        /// </summary>
        protected override void ResetEditorVisibleByGroup()
        {
            FieldGroupClickEventArgs eArgs;
            foreach (KeyValuePair<int, TSSepLine> grp in this.groupControlLine)
            {
                TSSepLine grpSap = grp.Value;

                eArgs = new FieldGroupClickEventArgs(grp.Key, grpSap, grpSap.IsExpanded, grpSap.GroupControls);

                OnGroupClick(eArgs);
            }

            if (this.pluginEdit != null)
            {
                this.pluginEdit.OnResetEditorVisibleByGroup(EventArgs.Empty);
            }
        }
    }
}
