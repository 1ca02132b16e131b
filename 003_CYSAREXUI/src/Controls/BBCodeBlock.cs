using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace CYSAREX.UI.Controls
{
    /// <summary>
    /// A TextBlock showing BBCode: [b], [i], [u], [color=name or #hex] and [url=address] (a link opened in the
    /// browser), nested freely. Unknown tags stay as text; an unclosed tag runs to the end.
    /// </summary>
    public class BBCodeBlock : TextBlock
    {
        public static readonly DependencyProperty BBCodeProperty = DependencyProperty.Register(
            "BBCode", typeof(string), typeof(BBCodeBlock), new PropertyMetadata(null, OnBBCodeChanged));

        private static readonly Regex TagRegex = new Regex(@"\[(/?)(b|i|u|color|url)(?:=([^\]]*))?\]", RegexOptions.IgnoreCase);

        public string BBCode
        {
            get { return (string)GetValue(BBCodeProperty); }
            set { SetValue(BBCodeProperty, value); }
        }

        private static void OnBBCodeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var block = (BBCodeBlock)d;
            block.Inlines.Clear();
            string code = e.NewValue as string;
            if (string.IsNullOrEmpty(code))
            {
                return;
            }

            var open = new Stack<Span>();
            InlineCollection target = block.Inlines;
            int position = 0;
            foreach (Match tag in TagRegex.Matches(code))
            {
                if (tag.Index > position)
                {
                    target.Add(new Run(code.Substring(position, tag.Index - position)));
                }
                position = tag.Index + tag.Length;
                string name = tag.Groups[2].Value.ToLowerInvariant();
                if (tag.Groups[1].Value == "/")
                {
                    // A closing tag ends the innermost open span of its kind and those opened inside it.
                    if (!ContainsTag(open, name))
                    {
                        target.Add(new Run(tag.Value));
                        continue;
                    }
                    while (open.Count > 0 && (string)open.Pop().Tag != name)
                    {
                    }
                    target = open.Count > 0 ? open.Peek().Inlines : block.Inlines;
                    continue;
                }

                Span span = CreateSpan(name, tag.Groups[3].Value);
                if (span == null)
                {
                    target.Add(new Run(tag.Value));
                    continue;
                }
                span.Tag = name;
                target.Add(span);
                open.Push(span);
                target = span.Inlines;
            }
            if (position < code.Length)
            {
                target.Add(new Run(code.Substring(position)));
            }
        }

        private static bool ContainsTag(IEnumerable<Span> open, string name)
        {
            foreach (Span span in open)
            {
                if ((string)span.Tag == name)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>The span for a tag, or null when its value is not usable (a bad colour or address).</summary>
        private static Span CreateSpan(string name, string value)
        {
            switch (name)
            {
                case "b":
                    return new Bold();
                case "i":
                    return new Italic();
                case "u":
                    return new Underline();
                case "color":
                    try
                    {
                        return new Span { Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString(value)) };
                    }
                    catch (FormatException)
                    {
                        return null;
                    }
                default:
                    if (!Uri.TryCreate(value, UriKind.Absolute, out Uri uri))
                    {
                        return null;
                    }
                    var link = new Hyperlink { NavigateUri = uri };
                    link.RequestNavigate += (sender, args) => Process.Start(args.Uri.AbsoluteUri);
                    return link;
            }
        }
    }
}
