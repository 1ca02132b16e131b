/*
 * Holds a pair of editor references, a parent and the next one, as plain get/set properties with
 * no checks, so either may be null.
 */
using ZalveZa.Controls;

namespace ZalveZa.SM.Controls.ChooseItem
{
    public class EditorRelationList
    {
        public EditorRelationList()
        { }
        private TSEditor _parentEditor;
        public TSEditor ParentEditor
        {
            get { return _parentEditor; }
            set { _parentEditor = value; }
        }

        private TSEditor _nextEditor;
        public TSEditor NextEditor
        {
            get { return _nextEditor; }
            set { _nextEditor = value; }
        }
    }
}
