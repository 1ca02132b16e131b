/*
 * Abstracts a button with text, visibility, enabled and checked state, color and an optional
 * parent button, plus programmatic click and click and checked-change events.
 */
using System;
using System.Drawing;

namespace ZalveZa.BaseType 
{
    public interface IERPButton
    {
         string Text { get; set; }
         bool Visible { get; set; }
         bool Enabled { get; set; }
         bool Checked { get; set; }
         string Name { get; set; }

         IERPButton ParentButton { get; set; }

         Color ForeColor { get; set; }

        void PerformClick();

        event System.EventHandler Click;

        event System.EventHandler CheckedChanged;
    }
}
