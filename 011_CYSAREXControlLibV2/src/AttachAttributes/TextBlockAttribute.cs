/*
 * Attached properties for a WPF TextBlock that cover two jobs: showing the full text as a tooltip
 * when it does not fit, and splitting the text into highlighted Runs. The tooltip path subscribes
 * SizeChanged when AutoTooltip turns on and remeasures on each resize, while a separate
 * recalculation sets the read-only IsTextTrimmed and the IsWrap flag. Highlighting comes in two
 * independent modes. HighlightItems matches each item's text as a regular expression against the
 * TextBlock's own Text and styles each match from that item. SourceText plus HighlightText finds
 * space-separated terms case-insensitively in SourceText and styles them from the TextBlock's
 * attached highlight properties. When either mode renders, it clears and rebuilds Inlines, and a
 * left click on a highlighted Run goes to the item's handler or to HighlightCommand.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using CYSAREX.ControlLibV2.Controls;
using CYSAREX.ControlLibV2.Models.Structs;
using TextBlock = System.Windows.Controls.TextBlock;

namespace CYSAREX.ControlLibV2.AttachAttributes
{
    /// <summary>
    /// Has only static members, and every property here is registered as attached, so all state
    /// lives on the element the value is set on, not on this class.
    /// </summary>
    public class TextBlockAttribute
    {
        #region 自动ToolTip

        /// <summary>
        /// The default is true, and Inherits is set, so a value set on a container reaches each
        /// descendant that does not set its own value.
        /// </summary>
        public static readonly DependencyProperty AutomaticToolTipEnabledProperty = DependencyProperty.RegisterAttached("AutomaticToolTipEnabled", typeof(bool), typeof(TextBlockAttribute), new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// TriggerTextRecalculation writes this flag as whether the TextBlock holds more than one
        /// inline; the default is false.
        /// </summary>
        public static readonly DependencyProperty IsWrapProperty = DependencyProperty.RegisterAttached("IsWrap", typeof(bool), typeof(TextBlockAttribute), new PropertyMetadata(false));

        /// <summary>
        /// Turning this on subscribes SizeChanged, so the tooltip is re-evaluated after every
        /// resize; only a TextBlock reacts to it.
        /// </summary>
        public static readonly DependencyProperty AutoTooltipProperty = DependencyProperty.RegisterAttached("AutoTooltip", typeof(bool), typeof(TextBlockAttribute), new PropertyMetadata(false, OnAutoTooltipChanged));

        /// <summary>
        /// Read-only attached property: only code holding this key can write it, so callers outside
        /// can read IsTextTrimmed but cannot set it.
        /// </summary>
        private static readonly DependencyPropertyKey IsTextTrimmedKey = DependencyProperty.RegisterAttachedReadOnly("IsTextTrimmed", typeof(bool), typeof(TextBlockAttribute), new PropertyMetadata(false));

        /// <summary>
        /// 设置是否自动ToolTip
        /// </summary>
        /// <param name="dp"></param>
        /// <param name="value"></param>
        public static void SetAutomaticToolTipEnabled(DependencyObject dp, bool value)
        {
            dp.SetValue(AutomaticToolTipEnabledProperty, value);
        }

        /// <summary>
        /// Public identifier for reading and binding; writes must go through IsTextTrimmedKey.
        /// </summary>
        public static readonly DependencyProperty IsTextTrimmedProperty = IsTextTrimmedKey.DependencyProperty;

        [AttachedPropertyBrowsableForType(typeof(TextBlock))]
        public static bool GetIsTextTrimmed(TextBlock target)
        {
            return (bool)target.GetValue(IsTextTrimmedProperty);
        }

        /// <summary>
        /// 获取是否自动ToolTip
        /// </summary>
        /// <param name="dp"></param>
        [System.Windows.AttachedPropertyBrowsableForType(typeof(System.Windows.DependencyObject))]
        public static bool GetAutomaticToolTipEnabled(DependencyObject dp)
        {
            return (bool)dp.GetValue(AutomaticToolTipEnabledProperty);
        }

        /// <summary>
        /// Gives the width of the whole Text laid out with the TextBlock's font and no width limit,
        /// counting trailing spaces, so "abc " measures wider than "abc".
        /// </summary>
        private static double CalcTextWidth(TextBlock textBlock)
        {
            var fmttxt = CreateFormattedText(textBlock.Text, textBlock.FlowDirection
                , new Typeface(textBlock.FontFamily, textBlock.FontStyle, textBlock.FontWeight, textBlock.FontStretch)
                , textBlock.FontSize);
            return fmttxt.WidthIncludingTrailingWhitespace;
        }

        /// <summary>
        /// The brush only affects drawing, not size, so a fixed black brush is enough when the
        /// result is used only for measuring.
        /// </summary>
        public static FormattedText CreateFormattedText(string text, FlowDirection flowDirection, Typeface typeface, double fontSize)
        {
            return new FormattedText(text, CultureInfo.CurrentUICulture, flowDirection, typeface, fontSize, Brushes.Black);
        }

        public static bool GetIsWrap(DependencyObject dp)
        {
            return (bool)dp.GetValue(IsWrapProperty);
        }

        public static void SetIsWrap(DependencyObject dp, bool value)
        {
            dp.SetValue(IsWrapProperty, value);
        }

        /// <summary>
        /// The callback fires only on an actual change, so a true value subscribes SizeChanged once
        /// and a later false value removes that handler; elements that are not a TextBlock are
        /// ignored.
        /// </summary>
        private static void OnAutoTooltipChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is not TextBlock textBlock)
            {
                return;
            }

            if ((bool)e.NewValue)
            {
                // Evaluated at once so the tooltip is already right before the first resize
                // happens.
                UpdateTooltip(textBlock);

                textBlock.SizeChanged += TextBlock_SizeChanged;
            }
            else
            {
                textBlock.SizeChanged -= TextBlock_SizeChanged;
            }
        }

        public static void SetAutoTooltip(DependencyObject dp, bool value)
        {
            dp.SetValue(AutoTooltipProperty, value);
        }

        public static bool GetAutoTooltip(DependencyObject dp)
        {
            return (bool)dp.GetValue(AutoTooltipProperty);
        }

        private static void TextBlock_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (sender is not TextBlock textBlock)
            {
                return;
            }

            UpdateTooltip(textBlock);
        }

        /// <summary>
        /// Shows the full Text as the tooltip when the actual width is narrower than the width the
        /// text wants, or the measured text width does not agree with it, and clears it otherwise.
        /// </summary>
        private static void UpdateTooltip(TextBlock textBlock)
        {
            // Measuring with unlimited space makes DesiredSize the width the whole text wants,
            // regardless of the width the layout gave it.
            textBlock.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));

            // DesiredSize includes Margin, so the margins are removed while Padding stays in; for
            // example, a desired 120 with margins of 10 and 10 gives 100.
            var ActualWidth = textBlock.DesiredSize.Width - textBlock.Margin.Left - textBlock.Margin.Right;

            // Shows the tooltip if the rendered width is below the wanted width (100 wanted, 80
            // actual), or if the one-line text width plus padding is more than 1 pixel away from
            // the wanted width.
            if (textBlock.ActualWidth < ActualWidth || Math.Abs(CalcTextWidth(textBlock) + textBlock.Padding.Left + textBlock.Padding.Right - ActualWidth) > 1)
            {
                ToolTipService.SetToolTip(textBlock, textBlock.Text);
            }
            else
            {
                // Null removes the tooltip, so text that fits again after widening shows none.
                ToolTipService.SetToolTip(textBlock, null);
            }
        }

        /// <summary>
        /// Recomputes IsTextTrimmed and IsWrap for the TextBlock that raised the size change.
        /// </summary>
        private static void OnTextBlockSizeChanged(object sender, SizeChangedEventArgs e)
        {
            TriggerTextRecalculation(sender);
        }

        private static void TriggerTextRecalculation(object? sender)
        {
            if (sender is not TextBlock textBlock)
            {
                return;
            }

            // Without TextTrimming no ellipsis can appear, so the flag is set to false without
            // measuring.
            if (textBlock.TextTrimming == TextTrimming.None)
            {
                textBlock.SetValue(IsTextTrimmedKey, false);
            }
            else
            {
                // Dispatcher.Invoke waits for the result, so the value is ready before SetValue;
                // the work is queued on the TextBlock's own dispatcher at DataBind priority.
                var isTrimmed = textBlock.Dispatcher.Invoke(() => CalculateIsTextTrimmed(textBlock), DispatcherPriority.DataBind);
                textBlock.SetValue(IsTextTrimmedKey, isTrimmed);
            }

            // True when the TextBlock holds more than one inline, as after highlighting splits its
            // text into several Runs.
            var isWrap = textBlock.Dispatcher.Invoke(() => textBlock.Inlines.Count > 1, DispatcherPriority.DataBind);
            textBlock.SetValue(IsWrapProperty, isWrap);
        }

        private static bool CalculateIsTextTrimmed(TextBlock textBlock)
        {
            // Before a valid arrange, ActualWidth and ActualHeight are not final, so the
            // previously stored value is returned unchanged.
            if (!textBlock.IsArrangeValid)
            {
                return GetIsTextTrimmed(textBlock);
            }

            var typeface = new Typeface(textBlock.FontFamily, textBlock.FontStyle, textBlock.FontWeight, textBlock.FontStretch);

            // FormattedText is used to measure the whole width of the text held up by TextBlock container
            var formattedText = new FormattedText(textBlock.Text, Thread.CurrentThread.CurrentCulture, textBlock.FlowDirection, typeface, textBlock.FontSize, textBlock.Foreground)
            {
                MaxTextWidth = textBlock.ActualWidth
            };

            // Counts as trimmed if the text, wrapped at ActualWidth, is taller than the control
            // (three 16 px lines give 48, which exceeds 16), or if its widest unbreakable stretch
            // (MinWidth) is wider than ActualWidth.
            return formattedText.Height > textBlock.ActualHeight || formattedText.MinWidth > formattedText.MaxTextWidth;
        }

        #endregion 自动ToolTip

        /// <summary>
        /// SourceText and HighlightText share one callback, so changing either one rebuilds the
        /// inlines from the current pair.
        /// </summary>
        public static readonly DependencyProperty SourceTextProperty = DependencyProperty.RegisterAttached("SourceText", typeof(string), typeof(TextBlockAttribute), new PropertyMetadata(null, OnHighlightTextChanged));

        /// <summary>
        /// A separate highlight mode: each item's Text is matched as a regex against the
        /// TextBlock's own Text and styled from that item.
        /// </summary>
        public static readonly DependencyProperty HighlightItemsProperty = DependencyProperty.RegisterAttached("HighlightItems", typeof(HighlightItem[]), typeof(TextBlockAttribute), new PropertyMetadata(null, OnHighlightItemsChanged));

        public static readonly DependencyProperty HighlightTextProperty = DependencyProperty.RegisterAttached("HighlightText", typeof(string), typeof(TextBlockAttribute), new PropertyMetadata(null, OnHighlightTextChanged));

        public static readonly DependencyProperty HighlightForegroundProperty = DependencyProperty.RegisterAttached("HighlightForeground", typeof(System.Windows.Media.Brush), typeof(TextBlockAttribute), new PropertyMetadata(null));

        public static readonly DependencyProperty HighlightBackgroundProperty = DependencyProperty.RegisterAttached("HighlightBackground", typeof(System.Windows.Media.Brush), typeof(TextBlockAttribute), new PropertyMetadata(null));

        /// <summary>
        /// Nullable, so null means falling back to the TextBlock's own FontWeight.
        /// </summary>
        public static readonly DependencyProperty HighlightFontWeightProperty = DependencyProperty.RegisterAttached("HighlightFontWeight", typeof(FontWeight?), typeof(TextBlockAttribute), new PropertyMetadata(null));

        /// <summary>
        /// Read only by the HighlightItems mode; the default IgnoreCase makes item matching
        /// case-insensitive.
        /// </summary>
        public static readonly DependencyProperty RegexOptionsProperty = DependencyProperty.RegisterAttached("RegexOptions", typeof(System.Text.RegularExpressions.RegexOptions), typeof(TextBlockAttribute), new PropertyMetadata(System.Text.RegularExpressions.RegexOptions.IgnoreCase));

        /// <summary>
        /// Cursor and TextDecorations style highlight runs in the HighlightText mode and fall back
        /// to the TextBlock's own values when null.
        /// </summary>
        public static readonly DependencyProperty CursorProperty = DependencyProperty.RegisterAttached("Cursor", typeof(Cursor), typeof(TextBlockAttribute), new PropertyMetadata(null));

        public static readonly DependencyProperty TextDecorationsProperty = DependencyProperty.RegisterAttached("TextDecorations", typeof(TextDecorationCollection), typeof(TextBlockAttribute), new PropertyMetadata(null));

        /// <summary>
        /// Executed with HighlightCommandParameter when a highlight run from the HighlightText mode
        /// is left-clicked.
        /// </summary>
        public static readonly DependencyProperty HighlightCommandProperty = DependencyProperty.RegisterAttached("HighlightCommand", typeof(ICommand), typeof(TextBlockAttribute), new PropertyMetadata(null));

        public static readonly DependencyProperty HighlightCommandParameterProperty = DependencyProperty.RegisterAttached("HighlightCommandParameter", typeof(object), typeof(TextBlockAttribute), new PropertyMetadata(null));

        public static string GetSourceText(DependencyObject dp)
        {
            return (string)dp.GetValue(SourceTextProperty);
        }

        public static void SetSourceText(DependencyObject dp, string value)
        {
            dp.SetValue(SourceTextProperty, value);
        }

        public static HighlightItem[] GetHighlightItems(DependencyObject dp)
        {
            return (HighlightItem[])dp.GetValue(HighlightItemsProperty);
        }

        public static void SetHighlightItems(DependencyObject dp, HighlightItem[] value)
        {
            dp.SetValue(HighlightItemsProperty, value);
        }

        public static string GetHighlightText(DependencyObject dp)
        {
            return (string)dp.GetValue(HighlightTextProperty);
        }

        public static void SetHighlightText(DependencyObject dp, string value)
        {
            dp.SetValue(HighlightTextProperty, value);
        }

        public static System.Windows.Media.Brush GetHighlightForeground(DependencyObject dp)
        {
            return (System.Windows.Media.Brush)dp.GetValue(HighlightForegroundProperty);
        }

        public static void SetHighlightForeground(DependencyObject dp, System.Windows.Media.Brush value)
        {
            dp.SetValue(HighlightForegroundProperty, value);
        }

        public static System.Windows.Media.Brush GetHighlightBackground(DependencyObject dp)
        {
            return (System.Windows.Media.Brush)dp.GetValue(HighlightBackgroundProperty);
        }

        public static void SetHighlightBackground(DependencyObject dp, System.Windows.Media.Brush value)
        {
            dp.SetValue(HighlightBackgroundProperty, value);
        }

        public static FontWeight? GetHighlightFontWeight(DependencyObject dp)
        {
            return (FontWeight?)dp.GetValue(HighlightFontWeightProperty);
        }

        public static void SetHighlightFontWeight(DependencyObject dp, FontWeight? value)
        {
            dp.SetValue(HighlightFontWeightProperty, value);
        }

        public static System.Text.RegularExpressions.RegexOptions GetRegexOptions(DependencyObject dp)
        {
            return (System.Text.RegularExpressions.RegexOptions)dp.GetValue(RegexOptionsProperty);
        }

        public static void SetRegexOptions(DependencyObject dp, System.Text.RegularExpressions.RegexOptions value)
        {
            dp.SetValue(RegexOptionsProperty, value);
        }

        public static Cursor GetCursor(DependencyObject dp)
        {
            return (Cursor)dp.GetValue(CursorProperty);
        }

        public static void SetCursor(DependencyObject dp, Cursor value)
        {
            dp.SetValue(CursorProperty, value);
        }

        public static TextDecorationCollection GetTextDecorations(DependencyObject dp)
        {
            return (TextDecorationCollection)dp.GetValue(TextDecorationsProperty);
        }

        public static void SetTextDecorations(DependencyObject dp, TextDecorationCollection value)
        {
            dp.SetValue(TextDecorationsProperty, value);
        }

        public static ICommand GetHighlightCommand(DependencyObject dp)
        {
            return (ICommand)dp.GetValue(HighlightCommandProperty);
        }

        public static void SetHighlightCommand(DependencyObject dp, ICommand value)
        {
            dp.SetValue(HighlightCommandProperty, value);
        }

        public static object GetHighlightCommandParameter(DependencyObject dp)
        {
            return (object)dp.GetValue(HighlightCommandParameterProperty);
        }

        public static void SetHighlightCommandParameter(DependencyObject dp, object value)
        {
            dp.SetValue(HighlightCommandParameterProperty, value);
        }

        #region HighlightItems--高亮集
        /// <summary>
        /// Works only on a TextBlock, and any other element throws. A null new value leaves the
        /// current inlines as they are.
        /// </summary>
        private static void OnHighlightItemsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is TextBlock textBlock)
            {
                if (e.NewValue is HighlightItem[] items)
                {
                    UpdateHighText(textBlock, items);
                }
            }
            else
            {
                throw new Exception("HighlightText不能绑定到" + d.GetType().Name + "控件上");
            }
        }


        /// <summary>
        /// A TextBlock that is already loaded is rebuilt at once; otherwise the rebuild waits for
        /// its Loaded event. Any other element throws.
        /// </summary>
        private static void OnHighlightTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is TextBlock textBlock)
            {
                if (textBlock.IsLoaded)
                {
                    UpdateHighText(textBlock, e.NewValue?.ToString());
                }
                else
                {
                    // Removing before adding keeps a single handler even when several properties
                    // change before load. The handler stays attached, so every later Loaded, such
                    // as after re-entering the tree, rebuilds the inlines again.
                    textBlock.Loaded -= TextBlock_Loaded;
                    textBlock.Loaded += TextBlock_Loaded;
                }
            }
            else
            {
                throw new Exception("HighlightText不能绑定到" + d.GetType().Name + "控件上");
            }
        }

        private static void TextBlock_Loaded(object sender, RoutedEventArgs e)
        {
            if (sender is TextBlock textBlock)
            {
                // The string overload reads SourceText and HighlightText itself, so the argument
                // passed here does not decide the result.
                UpdateHighText(textBlock, GetHighlightText(textBlock)?.ToString());
            }
        }

        /// <summary>
        /// Splits Text once per item, in array order. Pieces that an earlier item already
        /// highlighted are not searched again, so earlier items win over later ones for the same
        /// text.
        /// </summary>
        private static void UpdateHighText(TextBlock textBlock, HighlightItem[] items)
        {
            // Nothing to split, so the inlines are left untouched.
            if (string.IsNullOrEmpty(textBlock.Text) || items == null || 0.Equals(items.Length))
            {
                return;
            }

            string originalText = textBlock.Text;
            RegexOptions regexOptions = GetRegexOptions(textBlock);
            // Starts from one unhighlighted piece holding the whole text; currentList and
            // currentItems stay the same length and aligned by index all the way through.
            List<HighlightInfo> currentList = new List<HighlightInfo>
            {
                new HighlightInfo
                {
                    Text = originalText
                }
            };
            // Holds, for each piece in currentList, the item that highlighted it.
            List<HighlightItem> currentItems = new List<HighlightItem> { default! };
            foreach (HighlightItem item in items)
            {
                // Copies the previous round's pieces so that both lists can be refilled for this
                // item.
                List<HighlightInfo> temp = currentList.ToList();
                List<HighlightItem> tempItems = currentItems.ToList();
                currentList.Clear();
                currentItems.Clear();
                // Indexes temp and tempItems together; it is advanced before the empty check so it
                // stays aligned even when a piece is skipped.
                int index = -1;
                foreach (HighlightInfo text in temp)
                {
                    index++;
                    // Empty pieces left by splits in earlier rounds are dropped here.
                    if (string.IsNullOrEmpty(text.Text))
                    {
                        continue;
                    }

                    if (text.IsHighlight)
                    {
                        currentList.Add(text);
                        currentItems.Add(tempItems[index]);
                    }
                    else
                    {
                        // item.Text is a regex pattern, so characters such as '.' or '(' carry
                        // their regex meaning; matches come in ascending order and do not overlap.
                        List<Match> matches = Regex.Matches(text.Text, item.Text, regexOptions).Cast<Match>().OrderBy(m => m.Index).ToList();
                        // Returns matches.Count + 1 parts: the text before, between and after the
                        // matches.
                        string[] array = SplitAroundMatches(text.Text, matches);
                        // A single part means nothing matched, so the piece and its item are kept
                        // as they were.
                        if (1.Equals(array.Length))
                        {
                            currentList.Add(text);
                            currentItems.Add(tempItems[index]);
                        }
                        else
                        {
                            // Interleaves parts and matches as part 0, match 0, part 1 and so on,
                            // ending with the last part; for example, "abcabc" with "b" gives a,
                            // [b], ca, [b], c.
                            for (int i = 0; i < array.Length; i++)
                            {
                                currentList.Add(new HighlightInfo
                                {
                                    Text = array[i]
                                });
                                currentItems.Add(default!);
                                // The last part has no match after it.
                                if (i >= array.Length - 1)
                                {
                                    break;
                                }

                                // The highlight keeps the matched text as it stands in the source.
                                currentList.Add(new HighlightInfo
                                {
                                    Text = matches[i].Value,
                                    IsHighlight = true
                                });
                                currentItems.Add(item);
                            }
                        }
                    }
                }
            }

            // The pieces join back into the original text, so Text reads the same after the
            // rebuild and a later run re-splits the same string.
            textBlock.Inlines.Clear();
            int resultIndex = -1;
            foreach (HighlightInfo result in currentList)
            {
                resultIndex++;
                if (result.IsHighlight)
                {
                    // Takes the item that produced this highlight piece.
                    HighlightItem highlight = currentItems[resultIndex];
                    // Brushes and weight fall back to the TextBlock's own values when the item
                    // leaves them null; Cursor and TextDecorations are taken from the item as they
                    // are.
                    var run = new Run(result.Text)
                    {
                        Background = highlight.Background ?? textBlock.Background,
                        Foreground = highlight.Foreground ?? textBlock.Foreground,
                        FontWeight = highlight.FontWeight ?? textBlock.FontWeight,
                        Cursor = highlight.Cursor,
                        TextDecorations = highlight.TextDecorations
                    };
                    // Clicks on these runs go to the item's own handler, not to HighlightCommand.
                    run.MouseLeftButtonDown += highlight.Button_Click;
                    textBlock.Inlines.Add(run);
                }
                else
                {
                    textBlock.Inlines.Add(new Run(result.Text));
                }
            }
        }

        /// <summary>
        /// Cuts input at the given matches, which must be ascending and non-overlapping. For
        /// example, "xaby" with a match "ab" at 1 gives "x" and "y", and a match at the very start
        /// or end yields an empty part.
        /// </summary>
        private static string[] SplitAroundMatches(string input, List<Match> matches)
        {
            var parts = new string[matches.Count + 1];
            int last = 0;
            for (int m = 0; m < matches.Count; m++)
            {
                parts[m] = input.Substring(last, matches[m].Index - last);
                last = matches[m].Index + matches[m].Length;
            }

            parts[matches.Count] = input.Substring(last);
            return parts;
        }

        #endregion

        #region HighlightText--高亮文本

        /// <summary>
        /// Only the TextBlock is used: RefreshInlines reads SourceText and HighlightText from the
        /// attached properties, so the rebuild always reflects their current values.
        /// </summary>
        private static void UpdateHighText(TextBlock textBlock, string hiText)
        {
            RefreshInlines(textBlock);
        }

        /// <summary>
        /// Builds Inlines from SourceText and HighlightText alone; the TextBlock's Text is not read
        /// here.
        /// </summary>
        private static void RefreshInlines(TextBlock textBlock)
        {
            textBlock.Inlines.Clear();
            var sourceText = GetSourceText(textBlock);
            var highlightText = GetHighlightText(textBlock);
            // With no source text the TextBlock stays empty, because the inlines were just
            // cleared.
            if (string.IsNullOrEmpty(sourceText))
            {
                return;
            }

            // With no terms, the source text is shown unhighlighted as a single inline.
            if (string.IsNullOrEmpty(highlightText))
            {
                textBlock.Inlines.Add(sourceText);
                return;
            }

            // Terms are split on spaces, exact duplicates are removed, and each term is searched
            // case-insensitively; all intervals are then merged. For example, "hello world" with
            // "lo wor" gives [3,5) and [6,9), so the fragments are hel, [lo], " ", [wor], ld.
            var orderedIntervals = highlightText.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
        .Distinct()
        .SelectMany(query => GetQueryIntervals(sourceText, query), (query, interval) => interval)
        .ToList();
            var mergedIntervals = MergeIntervals(orderedIntervals);
            var fragments = SplitTextByOrderedDisjointIntervals(sourceText, mergedIntervals);
            textBlock.Inlines.AddRange(GenerateRunElement(fragments, textBlock));
        }

        /// <summary>
        /// Lazy: the runs are only created when AddRange enumerates them.
        /// </summary>
        private static IEnumerable<Run> GenerateRunElement(IEnumerable<Fragment> fragments, TextBlock textBlock)
        {
            return fragments.Select(item => item.IsQuery ? GetHighlightRun(item.Text, textBlock) : new Run(item.Text));
        }

        /// <summary>
        /// Each attached highlight style falls back to the TextBlock's own value when it is null.
        /// </summary>
        private static Run GetHighlightRun(string highlightText, TextBlock textBlock)
        {
            var run = new Run(highlightText)
            {
                Background = GetHighlightBackground(textBlock) ?? textBlock.Background,
                Foreground = GetHighlightForeground(textBlock) ?? textBlock.Foreground,
                FontWeight = GetHighlightFontWeight(textBlock) ?? textBlock.FontWeight,
                Cursor = GetCursor(textBlock) ?? textBlock.Cursor,
                TextDecorations = GetTextDecorations(textBlock) ?? textBlock.TextDecorations
            };
            run.MouseLeftButtonDown += Run_MouseLeftButtonDown;
            return run;
        }

        /// <summary>
        /// The run's Parent is the TextBlock because runs are added straight to its Inlines. The
        /// command and parameter are read at click time, so later changes apply to existing runs,
        /// and nothing happens when no command is set.
        /// </summary>
        private static void Run_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if ((sender as Run)?.Parent is TextBlock textBlock)
            {
                var command = GetHighlightCommand(textBlock);
                var parameter = GetHighlightCommandParameter(textBlock);
                command?.Execute(parameter);
            }
        }

        /// <summary>
        /// Expects intervals sorted by Start and disjoint, as MergeIntervals returns them; every
        /// character of sourceText ends up in exactly one fragment, alternating plain and query
        /// text.
        /// </summary>
        private static IEnumerable<Fragment> SplitTextByOrderedDisjointIntervals(string sourceText, List<Range> mergedIntervals)
        {
            if (string.IsNullOrEmpty(sourceText))
            {
                yield break;
            }

            if (mergedIntervals == null || !mergedIntervals.Any())
            {
                yield return new Fragment
                {
                    Text = sourceText,
                    IsQuery = false
                };
                yield break;
            }

            var firstInterval = mergedIntervals.First();
            int start0 = firstInterval.Start;
            int end0 = firstInterval.End;

            // A plain prefix is added only when the first interval does not start at 0.
            if (start0 > 0)
            {
                yield return new Fragment
                {
                    Text = sourceText.Substring(0, start0),
                    IsQuery = false
                };
            }

            yield return new Fragment
            {
                Text = sourceText.Substring(start0, end0 - start0),
                IsQuery = true
            };

            int start = end0;
            foreach (var item in mergedIntervals.Skip(1))
            {
                int start1 = item.Start;
                int end1 = item.End;

                // The gap before each later interval is never empty, because MergeIntervals joins
                // intervals that touch.
                yield return new Fragment
                {
                    Text = sourceText.Substring(start, start1 - start),
                    IsQuery = false
                };

                yield return new Fragment
                {
                    Text = sourceText.Substring(start1, end1 - start1),
                    IsQuery = true
                };

                start = end1;
            }

            // A plain tail is added only when the last interval ends before the text does.
            if (start < sourceText.Length)
            {
                yield return new Fragment
                {
                    Text = sourceText.Substring(start),
                    IsQuery = false
                };
            }
        }

        /// <summary>
        /// Sorts the list in place by Start, then End, and sweeps it once. Overlapping or touching
        /// intervals join, so [3,5), [4,8), [8,9) become [3,9), while [10,12) stays separate.
        /// </summary>
        private static List<Range> MergeIntervals(List<Range> intervals)
        {
            if (intervals == null || !intervals.Any())
            {
                return new List<Range>();
            }

            intervals.Sort((x, y) => x.Start != y.Start ? x.Start - y.Start : x.End - y.End);

            var firstInterval = intervals[0];
            int currentStart = firstInterval.Start;
            int currentEnd = firstInterval.End;
            var mergedIntervals = new List<Range>();

            foreach (var item in intervals.Skip(1))
            {
                int nextStart = item.Start;
                int nextEnd = item.End;

                // Uses <=, so an interval that starts exactly where the current one ends joins it.
                if (nextStart <= currentEnd)
                {
                    if (currentEnd < nextEnd)
                    {
                        currentEnd = nextEnd;
                    }
                }
                else
                {
                    mergedIntervals.Add(new Range
                    {
                        Start = currentStart,
                        End = currentEnd
                    });
                    currentStart = nextStart;
                    currentEnd = nextEnd;
                }
            }

            mergedIntervals.Add(new Range
            {
                Start = currentStart,
                End = currentEnd
            });

            return mergedIntervals;
        }

        /// <summary>
        /// Yields each occurrence of query from left to right, compared case-insensitively in the
        /// current culture. The search resumes after each hit, so occurrences never overlap: "aaaa"
        /// with "aa" gives [0,2) and [2,4), while "aaa" gives only [0,2).
        /// </summary>
        private static IEnumerable<Range> GetQueryIntervals(string sourceText, string query)
        {
            if (string.IsNullOrEmpty(sourceText) || string.IsNullOrEmpty(query))
            {
                yield break;
            }

            int nextStartIndex = 0;
            while (nextStartIndex < sourceText.Length)
            {
                int queryIndex = sourceText.IndexOf(query, nextStartIndex, StringComparison.CurrentCultureIgnoreCase);
                if (queryIndex == -1)
                {
                    yield break;
                }

                // End is exclusive: the start index plus the query length.
                nextStartIndex = queryIndex + query.Length;
                yield return new Range
                {
                    Start = queryIndex,
                    End = nextStartIndex
                };
            }
        }
        #endregion
    }
}
