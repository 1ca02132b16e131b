/*
 * Extends the WPF TextBlock with an IsTextTrimmed flag telling whether the text is too large for
 * the space it has. The flag is recomputed when the size changes, when Text changes, and when the
 * control is loaded again. Text changes are observed through a value-changed handler on the Text
 * property descriptor, attached on Loaded and detached on Unloaded. When TextTrimming is None the
 * flag is false; otherwise the text is measured and compared with the actual size.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Controls;

namespace CYSAREX.ControlLibV2.Controls
{
    /// <summary>
    /// 自定义的TextBlock
    /// </summary>
    public class TextBlock : System.Windows.Controls.TextBlock
    {
        public static readonly DependencyProperty IsTextTrimmedProperty =
            DependencyProperty.Register
            ("IsTextTrimmed",
            typeof(bool), typeof(TextBlock), new PropertyMetadata(false));

        public bool IsTextTrimmed
        {
            get { return (bool)GetValue(IsTextTrimmedProperty); }
            private set { SetValue(IsTextTrimmedProperty, value); }
        }


        public static readonly DependencyProperty IsWrapProperty =
            DependencyProperty.Register
            ("IsWrap",
            typeof(bool), typeof(TextBlock), new PropertyMetadata(false));

        public bool IsWrap
        {
            get { return (bool)GetValue(IsWrapProperty); }
            set { SetValue(IsWrapProperty, value); }
        }



        /// <summary>
        /// isBinding turns true once the Text handler is created; isDetached is true between an
        /// Unloaded that removed the handler and the next Loaded.
        /// </summary>
        private bool isBinding;
        private bool isDetached;
        private EventHandler textChangedHandler;
        public TextBlock()
        {
            SizeChanged += TextBlock_SizeChanged;
            Loaded += TextBlock_Loaded;
            Unloaded += TextBlock_Unloaded;
        }

        /// <summary>
        /// While attached, the property descriptor keeps a reference to this element, so the
        /// handler is removed on Unloaded to let a control that left the tree be released.
        /// </summary>
        private void TextBlock_Unloaded(object sender, RoutedEventArgs e)
        {
            if (isBinding && !isDetached)
            {
                DependencyPropertyDescriptor.FromProperty(TextProperty, typeof(TextBlock))?.RemoveValueChanged(this, textChangedHandler);
                isDetached = true;
            }
        }

        /// <summary>
        /// Recomputes IsTextTrimmed after each Text change, using the same rule as the size and
        /// load handlers.
        /// </summary>
        private void ExecuteCommandIfNotNull(Binding binding, TextBlock textBlock)
        {
            {
                if (TextTrimming == TextTrimming.None)
                {
                    IsTextTrimmed = false;
                }
                else
                {
                    // Dispatcher.Invoke runs the measurement on the element's thread and waits for
                    // its result.
                    IsTextTrimmed = Dispatcher.Invoke(() =>
                    {
                        return CalculateIsTextTrimmed();
                    });
                }
            }
        }
        private void TextBlock_Loaded(object sender, RoutedEventArgs e)
        {
            if (sender is TextBlock textBlock)
            {
                // The text-change handler is created on the first Loaded; later Loaded events,
                // for example after reparenting, re-attach it if Unloaded detached it and
                // recompute the flag.
                if (!isBinding)
                {
                    isBinding = true;
                    var binding = new Binding
                    {
                        Source = textBlock,
                        Path = new PropertyPath("Text")
                    };
                    DependencyPropertyDescriptor tbTextPropertyDescriptor =
        DependencyPropertyDescriptor.FromProperty(TextProperty, typeof(TextBlock));
                    textChangedHandler = new EventHandler((s2, e2) => ExecuteCommandIfNotNull(binding, textBlock));
                    tbTextPropertyDescriptor?.AddValueChanged(textBlock, textChangedHandler);
                }
                else
                {
                    if (isDetached)
                    {
                        DependencyPropertyDescriptor.FromProperty(TextProperty, typeof(TextBlock))?.AddValueChanged(textBlock, textChangedHandler);
                        isDetached = false;
                    }
                    // Recomputes on every later Loaded, since Text changes made while the handler
                    // was detached were not seen.
                    if (TextTrimming == TextTrimming.None)
                    {
                        IsTextTrimmed = false;
                    }
                    else
                    {
                        IsTextTrimmed = Dispatcher.Invoke(() =>
                        {
                            return CalculateIsTextTrimmed();
                        });
                    }
                }
            }
        }
        private void TextBlock_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (TextTrimming == TextTrimming.None)
            {
                IsTextTrimmed = false;
            }
            else
            {
                IsTextTrimmed = Dispatcher.Invoke(() =>
                {
                    return CalculateIsTextTrimmed();
                });
            }
        }

        /// <summary>
        ///     判断文本内容是否超出长度需要显示省略号
        /// </summary>
        private bool CalculateIsTextTrimmed()
        {
            // Empty text never counts as trimmed, and a zero ActualWidth means there is no layout
            // yet, so both return false.
            if (string.IsNullOrEmpty(Text) || 0d.Equals(ActualWidth))
                return false;
            Typeface typeface = new Typeface(FontFamily,
                FontStyle, FontWeight, FontStretch);
#pragma warning disable 618
            // Measures the whole text on one line with the control's font and current culture; the
            // checks below allow up to 3 pixels of overflow.
            FormattedText tempFormatText = new FormattedText(Text, Thread.CurrentThread.CurrentCulture,
                FlowDirection.LeftToRight, typeface, FontSize, Foreground);
#pragma warning restore 618
            // A single line taller than the control cannot fit.
            if (tempFormatText.Height > ActualHeight + 3)
            {
                return true;
            }
            double tempStringWidth = tempFormatText.Width;
            if (tempStringWidth > ActualWidth + 3)
            {
                // Only TextWrapping.Wrap uses the line estimate; NoWrap and WrapWithOverflow count
                // as trimmed once the single-line width overflows.
                if (TextWrapping.Wrap.Equals(TextWrapping))
                {
                    int multiline = 0;
                    // This gives an estimate of the number of wrapped lines. For example, a
                    // 250-wide string in a 100-wide block gives 2.5, which rounds up to 3 lines;
                    // any fractional part counts as one more line.
                    double temp = tempFormatText.Width / ActualWidth;
                    if (temp % 1 >= 0.5)
                    {
                        multiline = (int)Math.Ceiling(temp);
                    }
                    else
                    {
                        multiline = (int)Math.Ceiling(temp);
                    }
                    // The estimated lines are stacked and compared with the height: 3 lines of 16
                    // pixels need 48, and in a 40-high block 48 > 43, so the text counts as
                    // trimmed.
                    if (tempFormatText.Height * multiline > ActualHeight + 3)
                    {
                        return true;
                    }
                }
                else
                {
                    return true;
                }
            }

            return false;
        }



    }
}
