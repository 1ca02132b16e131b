using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Documents;

namespace CYSAREX.UI.Controls
{
    /// <summary>
    /// A TextBlock whose Text is shown with the first occurrence of each RichText's DecorationText replaced by
    /// that RichText (so it takes the RichText's style and events). A RichText whose text does not occur, or
    /// overlaps one placed before it, is left out.
    /// </summary>
    public class RichTextBlock : TextBlock
    {
        private bool building;

        public RichTextBlock()
        {
            RichTexts.CollectionChanged += (sender, e) => Build();
            DependencyPropertyDescriptor.FromProperty(TextProperty, typeof(RichTextBlock)).AddValueChanged(this, (sender, e) => Build());
        }

        public ObservableCollection<RichText> RichTexts { get; } = new ObservableCollection<RichText>();

        private void Build()
        {
            if (building)
            {
                return;
            }
            string text = Text ?? string.Empty;
            var placed = RichTexts
                .Where(r => !string.IsNullOrEmpty(r.DecorationText))
                .Select(r => new { Rich = r, Start = text.IndexOf(r.DecorationText, StringComparison.Ordinal) })
                .Where(x => x.Start >= 0)
                .OrderBy(x => x.Start)
                .ToList();
            if (placed.Count == 0)
            {
                return;
            }

            building = true;
            try
            {
                Inlines.Clear();
                int position = 0;
                foreach (var item in placed)
                {
                    if (item.Start < position)
                    {
                        continue;
                    }
                    if (item.Start > position)
                    {
                        Inlines.Add(new Run(text.Substring(position, item.Start - position)));
                    }
                    Inlines.Add(item.Rich);
                    position = item.Start + item.Rich.DecorationText.Length;
                }
                if (position < text.Length)
                {
                    Inlines.Add(new Run(text.Substring(position)));
                }
            }
            finally
            {
                building = false;
            }
        }
    }
}
