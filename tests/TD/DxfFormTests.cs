using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using devDept.Eyeshot.Entities;
using Xunit;
using ZalveZa.TD;

namespace Tests.TD
{
    /// <summary>
    /// The profile section window (DxfForm): the cavity's limits picked in its drawing (DxfViewportLayout) with two
    /// clicks after the Body command.
    /// </summary>
    public class DxfFormTests
    {
        [Fact]
        public void CavityWidthTakesTheTwoPointsPickedAfterAnEarlierClick()
        {
            using (var form = new DxfForm(new ModelProcess()))
            {
                form.Show();
                Application.DoEvents();
                Control drawing = form.Controls.Find("viewport", true).Single();
                ToolStripMenuItem body = form.Controls.OfType<MenuStrip>().Single().Items.OfType<ToolStripMenuItem>().Single(i => i.Text == "Body");
                Assert.True(drawing.Visible && body.Visible && body.Enabled);

                // a click in the drawing before any command, then the cavity's width picked from 20 to 80
                Click(drawing, 300, 400);
                body.PerformClick();
                Click(drawing, 20, 100);
                Click(drawing, 80, 100);

                string[] dims = ((DxfViewportLayout)drawing).Entities.OfType<LinearDim>().Select(d => d.TextOverride).ToArray();
                Assert.Contains("腔体宽=60.0", dims);
            }
        }

        private static void Click(Control control, int x, int y)
        {
            foreach (string raise in new[] { "OnMouseDown", "OnMouseUp" })
                typeof(Control).GetMethod(raise, BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
        }
    }
}
