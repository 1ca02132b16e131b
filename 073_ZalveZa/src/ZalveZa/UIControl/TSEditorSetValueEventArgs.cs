/*
 * Carries a value-set request for the editor: the member, value and index are fixed at
 * construction, while a handler may supply ValueDataRow and set Handled for the caller to read
 * back.
 */
using System.Data;

namespace ZalveZa.UIControl
{
    /// <summary>
    /// Event Args for the TSEditorSetValueEvent
    /// </summary>
    public class TSEditorSetValueEventArgs
    {
        private enTSTextBoxMemberType _SetByMember;
        private object _ToSetValue;
        /// <summary>
        /// Null until a handler assigns it; the constructor never sets it.
        /// </summary>
        private DataRow _ValueDataRow;
        private bool _Handled;
        private int _SelectedIndex;
        public TSEditorSetValueEventArgs(enTSTextBoxMemberType member, object value, int selectedIndex)
        {
            _SetByMember = member;
            _ToSetValue = value;
            // Both branches store selectedIndex as passed, so -1 stays -1 and 3 stays 3; no value
            // is remapped.
            if (selectedIndex != -1)
            {
                _SelectedIndex = selectedIndex;
            }
            else
            {
                _SelectedIndex = -1;
            }
        }

        public enTSTextBoxMemberType SetByMember
        {
            get { return _SetByMember; }
        }
        public object ToSetValue
        {
            get { return _ToSetValue; }
        }
        public DataRow ValueDataRow
        {
            get { return _ValueDataRow; }
            set { _ValueDataRow = value; }
        }

        public int SelectedIndex
        {
            get { return _SelectedIndex; }
        }
        public bool Handled
        {
            get { return _Handled; }
            set { _Handled = value; }
        }
      
    }
}
