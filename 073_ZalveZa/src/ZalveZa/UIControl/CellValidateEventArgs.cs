/*
 * Passes a text-box cell and its column to a validation handler and returns the outcome. Pass
 * starts true and ValidateMessage starts empty, so the args report success unless a handler
 * changes them. The cell and column stay fixed once constructed.
 */
namespace ZalveZa.UIControl
{
    public class CellValidateEventArgs
    {
        public CellValidateEventArgs(TSDataGridViewTextBoxCell tsCell, TSDataGridViewTextBoxColumn tsColumn)
        {
            // Assigning through the property instead of the field has the same effect, because the
            // setter only stores the value.
            ValidateMessage = "";
            m_Pass = true;
            m_TSColumn = tsColumn;
            m_TSCell = tsCell;
        }

        private string m_ValidateMessage;
        public string ValidateMessage
        {
            get
            {
                return m_ValidateMessage;
            }
            set
            {
                m_ValidateMessage = value;
            }
        }

        private bool m_Pass;
        public bool Pass
        {
            get
            {
                return m_Pass;
            }
            set
            {
                m_Pass = value;
            }
        }

        private TSDataGridViewTextBoxColumn m_TSColumn;
        public TSDataGridViewTextBoxColumn TSColumn
        {
            get
            {
                return m_TSColumn;
            }
        }

        private TSDataGridViewTextBoxCell m_TSCell;
        public TSDataGridViewTextBoxCell TSCell
        {
            get
            {
                return m_TSCell;
            }
        }
    }
}
