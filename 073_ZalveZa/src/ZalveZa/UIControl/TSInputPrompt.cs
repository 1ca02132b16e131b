/*
 * Adds a suggestion popup to a TSTextBox. Each text change made while the box has focus works out
 * a screen position and width just below the text, or below the caret when cursor positioning is
 * on. It then raises BeforeInputPrompt, whose handler may cancel, move, resize or supply the data,
 * and fills and shows a BindableListControl that is created on first use. While the popup is
 * visible, Up and Down move its selection, and Return (or Tab, when TabToSelect is set) passes the
 * selected index to the popup and hides it. Selections the popup reports are raised again as this
 * object's PromptReturn, and losing focus hides the popup.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Controls;
using Control = System.Windows.Forms.Control;

namespace ZalveZa.UIControl {
    public class TSInputPrompt {
        /// <summary>
        /// Stays null until the first text change that is not cancelled, then is reused; every
        /// handler checks for null first.
        /// </summary>
        private BindableListControl popupControl = null;
        private TSTextBox textBox = null;
        /// <summary>
        /// Filled from the constructor's params array, so a call with no column names leaves it
        /// empty rather than null.
        /// </summary>
        private List<string> columns = null;
        /// <summary>
        /// When true, the popup starts at the caret's horizontal offset instead of the text box's
        /// left edge.
        /// </summary>
        private bool bPopupPosByCursor = false;
        private Control ownerControl = null;
        private bool tabToSelect = false;

        public event PromptReturnEventHandler PromptReturn;

        public event BeforeInputPromptEventHandler BeforeInputPrompt;

        /// <summary>
        /// The four text box events are subscribed here, and nothing in this class unsubscribes
        /// them.
        /// </summary>
        public TSInputPrompt(TSTextBox textBox, bool bPopupPosByCursor, params string[] columns) {
            this.columns = new List<string>();
            this.ownerControl = textBox;
            this.textBox = textBox;
            textBox.TextChanged += new EventHandler(this.textBox_TextChanged);
            textBox.KeyDown += new KeyEventHandler(this.textBox_KeyDown);
            textBox.LostFocus += new EventHandler(this.textBox_LostFocus);
            textBox.TabKeyPress += new TabKeyPressEventHandler(this.textBox_TabKeyPress);
            this.bPopupPosByCursor = bPopupPosByCursor;
            this.columns.AddRange(columns);
        }

        /// <summary>
        /// When true, a Tab press while the popup is visible is marked handled and selects the
        /// current item.
        /// </summary>
        public bool TabToSelect
        {
            get {
                return this.tabToSelect;
            }
            set {
                this.tabToSelect = value;
            }
        }

        private void textBox_LostFocus(object sender, EventArgs e) {
            if (this.popupControl != null) {
                this.popupControl.Hide();
            }
        }

        public Control OwnerControl
        {
            get {
                return this.ownerControl;
            }
        }

        private void textBox_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Another handler already consumed this key, so it is left alone.
                if (e.Handled) {
                    return;
                }
                // With no popup showing, the arrow and Return keys pass through to the text box
                // unchanged.
                if (this.popupControl == null || !this.popupControl.Visible) {
                    return;
                }
                if (e.KeyCode == Keys.Up) {
                    e.Handled = true;
                    // Up stops at index 0 and Down stops at the last row of bgl(), so the
                    // selection never wraps; with 3 rows at index 2, Down leaves it at 2.
                    if (this.popupControl.SelectedIndex > 0) {
                        this.popupControl.SelectedIndex--;
                    }
                } else if (e.KeyCode == Keys.Down) {
                    e.Handled = true;
                    if (this.popupControl.SelectedIndex < this.popupControl.bgl().Count - 1) {
                        this.popupControl.SelectedIndex++;
                    }
                } else if (e.KeyCode == Keys.Return) {
                    e.Handled = true;
                    this.popupControl.bgr(this.popupControl.SelectedIndex);
                    this.popupControl.Hide();
                }
            }
            catch (Exception ex)
            {
                CommonFuntion.ShowError(this, ex);
            }
        }

        private void textBox_TabKeyPress(object sender, TabKeyPressEventArgs e) {
            try {
                if (e.Handled) {
                    return;
                }
                if (this.popupControl != null && this.popupControl.Visible && this.TabToSelect) {
                    e.Handled = true;
                    this.popupControl.bgr(this.popupControl.SelectedIndex);
                    this.popupControl.Hide();
                }
            } catch (Exception ex) {
                CommonFuntion.ShowError(this, ex);
            }
        }

        private void textBox_TextChanged(object sender, EventArgs e) {
            Point point = Point.Empty;
            int height = 0;
            int popupWidth = 200;
            string text = "";
            // Text set while the box has no focus, such as by code, shows no popup.
            if (this.textBox == null || !this.textBox.Focused) {
                return;
            }
            text = this.textBox.Text;
            int left = 0;
            height = this.textBox.Height;
            // When hir() returns a box, the popup takes that box's left edge and width; otherwise
            // it starts at 0 with a width of 200.
            TextBox innerTextBox = this.textBox.hir();
            if (innerTextBox != null) {
                left = innerTextBox.Left;
                popupWidth = innerTextBox.Width;
            }
            if (this.bPopupPosByCursor) {
                string textBeforeCursor;
                // If the text before the caret measures 48.7 pixels wide, the popup moves right by
                // 48 and, only when an inner box set the width, narrows by 48.
                if (this.textBox.SelectionStart > 0) {
                    textBeforeCursor = text.Substring(0, this.textBox.SelectionStart);
                } else {
                    textBeforeCursor = "";
                }
                SizeF textSize;
                using (Graphics graphics = this.textBox.CreateGraphics()) {
                    textSize = graphics.MeasureString(textBeforeCursor, this.textBox.Font);
                }
                int textWidth = (int)textSize.Width;
                left += textWidth;
                if (innerTextBox != null) {
                    popupWidth -= textWidth;
                }
            }
            point = new Point(left, height);
            // The y offset equals the box height, so the point lies on the box's bottom edge, in
            // screen coordinates.
            point = this.textBox.PointToScreen(point);
            BeforeInputPromptEventArgs args = new BeforeInputPromptEventArgs(text, point, popupWidth);
            this.OnBeforeInputPrompt(args);
            if (args.Cancel) {
                if (this.popupControl != null) {
                    this.popupControl.Hide();
                }
                return;
            }
            // The handler may have replaced both values, but the width only takes effect when the
            // popup is first built.
            point = args.PopupLocation;
            popupWidth = args.PopupWidth;
            if (this.popupControl == null) {
                this.popupControl = new BindableListControl(this.textBox, popupWidth);
                this.popupControl.iby = this.columns;
                this.popupControl.PromptReturn += new PromptReturnEventHandler(this.popupControl_PromptReturn);
            }
            // The handler's data is bound on every change, even when the popup is already open.
            this.popupControl.bgm(args.PromptData);
            // Position is set only when opening, so the popup stays put while the user keeps
            // typing.
            if (!this.popupControl.Visible) {
                // Flips the popup above the box when it would pass the bottom of the working area;
                // with Y 900, popup height 200, box height 20 and working height 1040, 1100 >
                // 1040, so Y becomes 680.
                if (point.Y + this.popupControl.Height > Screen.PrimaryScreen.WorkingArea.Height) {
                    point = new Point(point.X, point.Y - this.popupControl.Height - height);
                }
                // Moves the popup left so its right edge meets the working area's width.
                if (point.X + this.popupControl.Width > Screen.PrimaryScreen.WorkingArea.Width) {
                    point = new Point(Screen.PrimaryScreen.WorkingArea.Width - this.popupControl.Width, point.Y);
                }
                this.popupControl.Location = point;
            }
            this.popupControl.Show();
            this.popupControl.BringToFront();
        }

        private void OnBeforeInputPrompt(BeforeInputPromptEventArgs args) {
            if (this.BeforeInputPrompt != null) {
                this.BeforeInputPrompt(this, args);
            }
        }

        private void popupControl_PromptReturn(object sender, PromptReturnArgs e) {
            this.OnPromptReturn(e);
        }

        /// <summary>
        /// Subclasses can override this to change how a returned selection is raised.
        /// </summary>
        protected virtual void OnPromptReturn(PromptReturnArgs args) {
            if (this.PromptReturn != null) {
                this.PromptReturn(this, args);
            }
        }
    }
}
