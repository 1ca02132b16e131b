/*
 * Assigns keyboard shortcuts to buttons and dispatches key presses to them. Each shortcut is a set
 * of Alt, Control and Shift flags plus a key name. MakeShortcut fills in unset values from the
 * shortcut configuration table, adds an access-key mnemonic to the button text and records the
 * shortcut in a caller-owned dictionary. ShortcutProcess, fed from a key handler, clicks the first
 * matching button. If no button takes the key, a configured default key moves focus into a data
 * grid on the active form and starts editing it.
 */
using System;
using System.Collections.Generic;
using ZalveZa.BaseType;
using System.Data;
using System.Windows.Forms;
using System.Windows.Forms.Layout;
using ZalveZa.Controls;

namespace ZalveZa.UIBase
{
    /// <summary>
    /// Holds one key combination; the values are fixed at construction and exposed read-only.
    /// </summary>
    public class ShortcutKeyDefine
    {
        private bool bAlt;
        private bool bControl;
        private bool bShift;
        private string keyOther;

        /// <summary>
        /// Cached default grid shortcut; it stays null if the configuration has no single matching
        /// row.
        /// </summary>
        private static ShortcutKeyDefine shortcutDefault;
        /// <summary>
        /// Set after the first lookup, whether or not a row was found, so the table is read at most
        /// once per process.
        /// </summary>
        private static bool bFinish;

        public ShortcutKeyDefine(bool keyAlt, bool keyControl, bool keyShift, string keyOther)
        {
            this.bAlt = keyAlt;
            this.bControl = keyControl;
            this.bShift = keyShift;
            this.keyOther = keyOther;
        }

        public bool KeyAlt
        {
            get { return this.bAlt; }
        }

        public bool KeyControl
        {
            get { return this.bControl; }
        }

        public bool KeyShift
        {
            get { return this.bShift; }
        }

        public string KeyOther
        {
            get { return this.keyOther; }
        }

        public static void MakeShortcut(IERPButton item, Dictionary<IERPButton, ShortcutKeyDefine> dictShortcut)
        {
            MakeShortcut(item, dictShortcut, false, false, false, null, null);
        }

        /// <summary>
        /// Looks up the configuration row whose MTButtonAction equals the button name, escaping
        /// single quotes for the RowFilter expression. It does nothing when both key strings are
        /// non-null. If exactly one row matches, the three modifier flags are always overwritten,
        /// but keyOther and keyAccess are filled only when they are null or empty. Zero or several
        /// matching rows leave every argument unchanged.
        /// </summary>
        public static void GetDefaultShortcut(string buttonName, ref bool keyAlt, ref bool keyControl, ref bool keyShift, ref string keyOther, ref string keyAccess)
        {
            if (keyOther != null && keyAccess != null)
                return;

            DataView shortcutDataView = ZalveZa.ConfigData.RequestShortcut.Request().DefaultView;
            shortcutDataView.RowFilter = "MTButtonAction='" + (buttonName ?? "").Replace("'", "''") + "'";

            if (shortcutDataView.Count == 1)
            {
                keyAlt = Convert.ToBoolean(shortcutDataView[0]["KeyAlt"]);
                keyControl = Convert.ToBoolean(shortcutDataView[0]["KeyControl"]);
                keyShift = Convert.ToBoolean(shortcutDataView[0]["KeyShift"]);
                if (string.IsNullOrEmpty(keyOther))
                    keyOther = Convert.ToString(shortcutDataView[0]["KeyOther"]).TrimEnd();
                if (string.IsNullOrEmpty(keyAccess))
                    keyAccess = Convert.ToString(shortcutDataView[0]["KeyAccess"]).TrimEnd();
            }

        }

        /// <summary>
        /// Explicit arguments lose their modifier flags whenever a single configuration row matches
        /// and either key string is null, because the lookup overwrites the flags.
        /// </summary>
        public static void MakeShortcut(IERPButton item, Dictionary<IERPButton, ShortcutKeyDefine> dictShortcut, bool keyAlt, bool keyControl, bool keyShift, string keyOther, string keyAccess)
        {
            GetDefaultShortcut(item.Name, ref keyAlt, ref keyControl, ref keyShift, ref keyOther, ref keyAccess);

            // An access key "S" turns the text "Save" into "Save(&S)", so WinForms underlines S as
            // the mnemonic.
            if (keyAccess != "" && keyAccess != null)
                item.Text += "(&" + keyAccess + ")";

            ShortcutKeyDefine sk = new ShortcutKeyDefine(keyAlt, keyControl, keyShift, keyOther);

            // Calling this again for the same button replaces its shortcut instead of throwing on
            // a duplicate key.
            if (!dictShortcut.ContainsKey(item))
                dictShortcut.Add(item, sk);
            else
                dictShortcut[item] = sk;
        }

        /// <summary>
        /// The dictionary is scanned in enumeration order, and the first match that qualifies is
        /// clicked.
        /// </summary>
        public static void ShortcutProcess(Dictionary<IERPButton, ShortcutKeyDefine> dictShortcut, KeyEventArgs e)
        {
            // Any key press with Alt held returns here and never reaches the grid fallback.
            if (e.Handled || e.Alt)
                return;

            // Only digits (48-57), letters A-Z (65-90), F1-F12 (112-123) and the listed navigation
            // and numeric-keypad keys are considered; other keys pass through untouched.
            if ((e.KeyValue >= 48 && e.KeyValue <= 57) ||
                (e.KeyValue >= 65 && e.KeyValue <= 90) ||
                (e.KeyValue >= 112 && e.KeyValue <= 123) ||
                (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Insert || e.KeyCode == Keys.Home || e.KeyCode == Keys.End ||
                 e.KeyCode == Keys.Next || e.KeyCode == Keys.Prior || e.KeyCode == Keys.NumPad0 || e.KeyCode == Keys.NumPad1 ||
                 e.KeyCode == Keys.NumPad2 || e.KeyCode == Keys.NumPad3 || e.KeyCode == Keys.NumPad4 || e.KeyCode == Keys.NumPad5 ||
                 e.KeyCode == Keys.NumPad6 || e.KeyCode == Keys.NumPad7 || e.KeyCode == Keys.NumPad8 || e.KeyCode == Keys.NumPad9 ||
                 e.KeyCode == Keys.Multiply || e.KeyCode == Keys.Add || e.KeyCode == Keys.Subtract || e.KeyCode == Keys.Divide ||
                 e.KeyCode == Keys.Decimal))
            {
                IERPButton existButton = null;
                foreach (KeyValuePair<IERPButton, ShortcutKeyDefine> kvp in dictShortcut)
                {
                    if (IsEqualKeys(kvp.Value, e))
                    {
                        existButton = kvp.Key;
                        if (existButton != null)
                        {
                            string buttonName = existButton.Name.ToUpper().TrimEnd();
                            // Hidden or disabled buttons are skipped unless their name starts with
                            // SYS_ or DEV_ (case-insensitive), so those buttons still respond
                            // while not shown. A skipped match lets the loop continue to later
                            // entries.
                            if ((existButton.Visible && existButton.Enabled) || (buttonName.StartsWith("SYS_") || buttonName.StartsWith("DEV_")))
                            {
                                existButton.PerformClick();
                                e.Handled = true;
                                break;
                            }
                        }
                    }
                }
                // Reached only when no button handled the key; the default grid shortcut gets a
                // chance.
                if (!e.Handled)
                    ProcessDefaultShortcut(e);
            }
        }

        /// <summary>
        /// The arguments are cast directly, so callers must pass a ShortcutKeyDefine and a
        /// KeyEventArgs. An empty key name never matches, and the modifiers must match exactly: a
        /// Ctrl shortcut does not fire for Ctrl+Shift.
        /// </summary>
        private static bool IsEqualKeys(object ov, object nv)
        {
            string sKeyEventString;
            int iKeyEventValue;

            ShortcutKeyDefine ov1 = (ShortcutKeyDefine)ov;
            KeyEventArgs nv1 = (KeyEventArgs)nv;

            if (ov1.KeyOther == "" || ov1.KeyOther == null)
                return false;

            if (nv1.Alt != ov1.KeyAlt || nv1.Control != ov1.KeyControl || nv1.Shift != ov1.KeyShift)
                return false;

            sKeyEventString = ov1.KeyOther.Trim().ToUpper();

            #region F1-F12
            // Function keys are matched numerically: for "F5" the remainder parses to 5, and F5's
            // KeyValue of 116 minus 111 gives 5. A single "F" is too short for this branch and is
            // matched as a letter at the end.
            if (sKeyEventString.StartsWith("F") && sKeyEventString.Length > 1)
            {
                sKeyEventString = sKeyEventString.Substring(1);
                iKeyEventValue = 0;
                try
                {
                    iKeyEventValue = Convert.ToInt32(sKeyEventString);
                }
                catch
                {
                }
                return iKeyEventValue == nv1.KeyValue - 111;
            }
            #endregion

            #region Special
            // Named keys are matched by alias; both "Del" and "Delete" map to Keys.Delete.
            if ((string.Compare(sKeyEventString, "Delete", true) == 0 || string.Compare(sKeyEventString, "Del", true) == 0) && nv1.KeyCode == Keys.Delete)
                return true;
            if ((string.Compare(sKeyEventString, "Insert", true) == 0 || string.Compare(sKeyEventString, "Ins", true) == 0) && nv1.KeyCode == Keys.Insert)
                return true;
            if (string.Compare(sKeyEventString, "Home", true) == 0 && nv1.KeyCode == Keys.Home)
                return true;
            if (string.Compare(sKeyEventString, "End", true) == 0 && nv1.KeyCode == Keys.End)
                return true;
            if (string.Compare(sKeyEventString, "PageDown", true) == 0 && nv1.KeyCode == Keys.Next)
                return true;
            if (string.Compare(sKeyEventString, "PageUp", true) == 0 && nv1.KeyCode == Keys.Prior)
                return true;
            if (string.Compare(sKeyEventString, "Multiply", true) == 0 && nv1.KeyCode == Keys.Multiply)
                return true;
            if (string.Compare(sKeyEventString, "Add", true) == 0 && nv1.KeyCode == Keys.Add)
                return true;
            if (string.Compare(sKeyEventString, "Subtract", true) == 0 && nv1.KeyCode == Keys.Subtract)
                return true;
            if (string.Compare(sKeyEventString, "Divide", true) == 0 && nv1.KeyCode == Keys.Divide)
                return true;
            if (string.Compare(sKeyEventString, "Decimal", true) == 0 && nv1.KeyCode == Keys.Decimal)
                return true;
            #endregion

            #region 0-9
            // A digit name matches the top-row key and the numeric keypad key alike; "3" matches
            // D3 and NumPad3.
            for (int i = 0; i <= 9; i++)
            {
                if (sKeyEventString == i.ToString() && (nv1.KeyCode == Keys.D0 + i || nv1.KeyCode == Keys.NumPad0 + i))
                    return true;
            }
            #endregion

            // Letters are matched by their key code as a character: KeyValue 65 gives "A". This
            // works because the configured name was upper-cased above.
            return sKeyEventString == ((char)nv1.KeyValue).ToString();
        }

        /// <summary>
        /// Loads the shortcut configured under the fixed action _UIBase_DataGrid on first use and
        /// caches it. Only the flags and the key name are kept.
        /// </summary>
        private static ShortcutKeyDefine GetDefaultShortcut()
        {
            bool bAlt = false;
            bool bControl = false;
            bool bShift = false;
            string keyOther = "";
            string keyAccess = "";
            if (!bFinish)
            {
                DataView shortcutDataView = ZalveZa.ConfigData.RequestShortcut.Request().DefaultView;
                shortcutDataView.RowFilter = "MTButtonAction='_UIBase_DataGrid'";

                if (shortcutDataView.Count == 1)
                {
                    bAlt = Convert.ToBoolean(shortcutDataView[0]["KeyAlt"]);
                    bControl = Convert.ToBoolean(shortcutDataView[0]["KeyControl"]);
                    bShift = Convert.ToBoolean(shortcutDataView[0]["KeyShift"]);
                    if (string.IsNullOrEmpty(keyOther))
                        keyOther = Convert.ToString(shortcutDataView[0]["KeyOther"]).TrimEnd();
                    if (string.IsNullOrEmpty(keyAccess))
                        keyAccess = Convert.ToString(shortcutDataView[0]["KeyAccess"]).TrimEnd();

                    shortcutDefault = new ShortcutKeyDefine(bAlt, bControl, bShift, keyOther);
                }

                bFinish = true;
            }

            return shortcutDefault;
        }

        /// <summary>
        /// Sets Handled only when a grid is found and put into edit mode.
        /// </summary>
        private static void ProcessDefaultShortcut(object KeyEvent)
        {

            ShortcutKeyDefine keyDefine = GetDefaultShortcut();

            if (keyDefine == null)
                return;

            if (!IsEqualKeys(keyDefine, KeyEvent))
                return;

            Form activeForm = (Form)Form.ActiveForm;

            if (activeForm == null)
                return;

            List<TSDataGridViewExt> dataGridViewList = new List<TSDataGridViewExt>();

            IGetDataGrid(activeForm.Controls, ref dataGridViewList);

            TSDataGridViewExt targetDataGrid = null;
            // Chooses the first grid that does not already contain focus, so repeated presses move
            // between grids. With grids [A (focused), B], B is chosen. If every grid contains
            // focus, the first grid in the list is kept.
            foreach (TSDataGridViewExt tsDataGrid in dataGridViewList)
            {
                if (targetDataGrid == null)
                    targetDataGrid = tsDataGrid;

                if (!tsDataGrid.ContainsFocus)
                {
                    targetDataGrid = tsDataGrid;
                    break;
                }
            }

            if (targetDataGrid == null)
                return;

            targetDataGrid.Focus();
            // Passing true selects the cell's content so that typing replaces it. The editing
            // control then gets focus so that keystrokes go to the cell.
            targetDataGrid.BeginEdit(true);
            if (targetDataGrid.EditingControl != null)
                targetDataGrid.EditingControl.Focus();

            ((KeyEventArgs)KeyEvent).Handled = true;

        }

        /// <summary>
        /// Walks the control tree depth-first in collection order. It does not descend into a grid
        /// once found, so grids nested inside a grid are not collected.
        /// </summary>
        private static void IGetDataGrid(ArrangedElementCollection arrangedElementCollection, ref List<TSDataGridViewExt> dataGridViewExtList)
        {
            foreach (Control childControl in arrangedElementCollection)
            {
                if (typeof(TSDataGridViewExt).IsAssignableFrom(childControl.GetType()))
                {
                    dataGridViewExtList.Add((TSDataGridViewExt)childControl);
                    continue;
                }
                if (childControl.Controls != null && childControl.Controls.Count > 0)
                    IGetDataGrid(childControl.Controls, ref dataGridViewExtList);
            }
        }
    }
}
