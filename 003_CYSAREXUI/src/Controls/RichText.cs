using System.Windows.Documents;

namespace CYSAREX.UI.Controls
{
    /// <summary>
    /// A styled, clickable piece of a RichTextBlock's text: the first occurrence of DecorationText in it.
    /// </summary>
    public class RichText : Run
    {
        public string DecorationText
        {
            get { return Text; }
            set { Text = value; }
        }
    }
}
