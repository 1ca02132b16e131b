/*
 * Lets a handler see the typed text before an input prompt pops up. The handler can supply the
 * rows to offer as a DataView, cancel the prompt, or move and resize the popup. PromptData starts
 * null and Cancel starts false.
 */
using System.Drawing;
using System.Data;

namespace ZalveZa.UIControl
{
    public class BeforeInputPromptEventArgs
    {
        private string m_inputText;
        private DataView m_PromptData;
        private bool m_Cancel;
        private int m_PopupWidth;
        private Point m_PopupLocation;

        /// <summary>
        /// Takes the text typed so far together with the popup's proposed position and width, which
        /// a handler may then change.
        /// </summary>
        public BeforeInputPromptEventArgs(string inputText, Point popupLocation, int popupWidth)
        {
            m_inputText = inputText;
            m_PopupWidth = popupWidth;
            m_PopupLocation = Point.Empty;
            m_PopupLocation = popupLocation;
        }

        public string InputText
        {
            get { return m_inputText; }
        }

        public DataView PromptData
        {
            get { return m_PromptData; }
            set { m_PromptData = value; }
        }

        public bool Cancel
        {
            get { return m_Cancel; }
            set { m_Cancel = value; }
        }

        public int PopupWidth
        {
            get { return m_PopupWidth; }
            set { m_PopupWidth = value; }
        }

        public Point PopupLocation
        {
            get { return m_PopupLocation; }
            set { m_PopupLocation = value; }
        }


    }
}
