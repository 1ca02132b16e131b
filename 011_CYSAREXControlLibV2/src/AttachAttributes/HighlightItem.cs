using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace CYSAREX.ControlLibV2.AttachAttributes
{
    /// <summary>
    /// One entry of TextBlockAttribute.HighlightItems: a pattern, how its matches look, and the command a click
    /// on a match runs. Unset looks fall back to the TextBlock's own.
    /// </summary>
    public class HighlightItem
    {
        public string Text { get; set; }

        public Brush Foreground { get; set; }

        public Brush Background { get; set; }

        public FontWeight? FontWeight { get; set; }

        public Cursor Cursor { get; set; }

        public TextDecorationCollection TextDecorations { get; set; }

        public ICommand Command { get; set; }

        public object CommandParameter { get; set; }

        public void Button_Click(object sender, MouseButtonEventArgs e)
        {
            if (Command != null && Command.CanExecute(CommandParameter))
            {
                Command.Execute(CommandParameter);
            }
        }
    }
}
