using System;
using System.Windows.Forms;
using Xunit;
using ZalveZa.WP.Controls.WPProgram;

namespace Tests.Client
{
    /// <summary>
    /// 074's program formula panel (TSAutoPanelFormula) places each formula editor on a grid of cells: a new
    /// editor goes below everything already in the columns it spans.
    /// </summary>
    public class WPProgramFormulaPanelTests
    {
        [Fact]
        public void EditorsAreStackedBelowWhatTheirColumnsHold()
        {
            using (TSAutoPanelFormula panel = new TSAutoPanelFormula(4))
            {
                panel.Size = new System.Drawing.Size(400, 600);
                Label wide = new Label(), left = new Label(), right = new Label(), next = new Label();
                int column, row;

                panel.AddControlToEndPOS(wide, 4, 2, out column, out row);
                Assert.Equal(new[] { 0, 0 }, new[] { column, row });

                panel.SetControlPosition(left, 0, 2, 1, 3);
                panel.SetControlPosition(right, 2, 2, 2, 1);
                panel.AddControlToEndPOS(next, 2, 1, out column, out row);
                Assert.Equal(new[] { 0, 5 }, new[] { column, row });
                Assert.Same(panel, next.Parent);
            }
        }

        [Fact]
        public void ANarrowedPanelStillLaysOutAnEditorWiderThanItsCells()
        {
            using (TSAutoPanelFormula panel = new TSAutoPanelFormula(4))
            {
                panel.Size = new System.Drawing.Size(400, 600);
                Label wide = new Label(), next = new Label();
                int column, row, span;
                panel.AddControlToEndPOS(wide, 4, 1, out column, out row);
                panel.AddControlToEndPOS(next, 2, 1, out column, out row);

                // 60 pixels hold three cells of the narrowest width, one fewer than the wide editor spans.
                panel.Size = new System.Drawing.Size(60, 600);
                panel.ResumeLayout();

                Assert.Equal(4, panel.ColumnCount);
                panel.GetControlPosition(next, out column, out row, out span, out span);
                Assert.Equal(new[] { 0, 1 }, new[] { column, row });
            }
        }

        [Fact]
        public void AnEmptySpanOrAWrongPlaceIsRefused()
        {
            using (TSAutoPanelFormula panel = new TSAutoPanelFormula(4))
            {
                int column, row;
                Assert.Throws<Exception>(() => panel.AddControlToEndPOS(new Label(), 0, 1, out column, out row));
                Assert.Throws<Exception>(() => panel.SetControlPosition(new Label(), -1, 0, 1, 1));
                Assert.Throws<Exception>(() => panel.SetControlPosition(new Label(), 0, 0, 1, 0));
                Label stray = new Label();
                int span;
                panel.GetControlPosition(stray, out column, out row, out span, out span);
                Assert.Equal(new[] { -1, -1 }, new[] { column, row });
            }
        }
    }
}
