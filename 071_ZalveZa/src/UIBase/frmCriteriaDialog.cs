/*
 * Shows an IPageApp page control inside a fixed-size modal-style dialog whose client area matches
 * the page. The page's title is copied into the caption when the form loads and again whenever the
 * page raises PageTitleChanged. On closing, if the control tree holds a DataGridView, focus moves
 * to the first text box, check box or button found. Exceptions in load and closing are passed to
 * WinFunction.DealWithError.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.Helper;
using ZalveZa.IUI;
using ZalveZa.Styles;
using ZalveZa.UIControl;

namespace ZalveZa.UIBase
{
    internal class frmCriteriaDialog : TSForm
    {
        private object fPage;
        private bool bMDIForm;
        private DialogResult fModalResult;
        private object components;

        public bool MDIForm
        {
            get
            {
                return this.bMDIForm;
            }
            set
            {
                this.bMDIForm = value;
            }
        }

        public frmCriteriaDialog(IPageApp APage)
        {
            // Cancel is the default result until something assigns ModalResult.
            this.fModalResult = DialogResult.Cancel;
            this.InitializeComponent();
            this.Icon = (Icon)Sheet.AppIcon;
            this.fPage = (object)APage;
            // The handler ignores its arguments and reads PageTitle through fPage, so it works for
            // both real events and the direct call in OnLoad.
            APage.PageTitleChanged += new EventHandler(this.APage_PageTitleChanged);
            Control pageControl = (Control)APage;
            this.Controls.Add(pageControl);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            // Set last, so the page's size replaces the 292x273 set in InitializeComponent.
            this.ClientSize = pageControl.Size;
        }

        private void APage_PageTitleChanged(object sender, EventArgs e)
        {
            this.Text = ((IPageApp)this.fPage).PageTitle;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            try
            {
                ((IPageApp)this.fPage).PreShowPage();
                // Reset on every load, so a result assigned during an earlier showing does not
                // carry over.
                this.ModalResult = DialogResult.Cancel;
                this.APage_PageTitleChanged((object)null, (EventArgs)null);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            try
            {
                System.Collections.Generic.List<Control> objList = new System.Collections.Generic.List<Control>();
                System.Collections.Generic.List<DataGridView> dataGridViewList = new System.Collections.Generic.List<DataGridView>();
                this.LoopFindControl(dataGridViewList, objList, (Control.ControlCollection)this.Controls);
                // With no grid anywhere in the tree, focus is left where it is.
                if (dataGridViewList.Count <= 0)
                    return;
                foreach (Control control in objList)
                {
                    // Takes the first match in depth-first order; labels and other leaf types are
                    // skipped.
                    if (control is TextBox || control is CheckBox || control is Button)
                    {
                        control.Focus();
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Walks the tree depth-first: grids are collected but not entered, containers are recursed
        /// into, and childless controls become focus candidates. For a panel holding a grid then a
        /// text box, the grid is collected, the text box is added, and the loop at that level
        /// stops.
        /// </summary>
        private void LoopFindControl(System.Collections.Generic.List<DataGridView> FindItemList, System.Collections.Generic.List<Control> FocusControlList, Control.ControlCollection fLoopControl)
        {
            foreach (Control control in fLoopControl)
            {
                if (control is DataGridView)
                {
                    FindItemList.Add((DataGridView)control);
                }
                else
                {
                    if (control.Controls.Count > 0)
                        this.LoopFindControl(FindItemList, FocusControlList, control.Controls);
                    else
                    {
                        FocusControlList.Add(control);
                        // The break only ends the loop over the current collection; outer levels
                        // keep going.
                        if (FindItemList.Count > 0)
                            break;
                    }
                }
            }
        }

        public DialogResult ModalResult
        {
            get
            {
                return this.fModalResult;
            }
            set
            {
                this.fModalResult = value;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components is only disposed when Dispose is called with disposing true and the field
            // is not null.
            if (disposing && this.components != null)
                ((IDisposable)this.components).Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(292, 273);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCriteriaDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "frmCriteriaDialog";
            this.ResumeLayout(false);
        }
    }
}
