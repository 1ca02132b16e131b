using System.Windows.Forms;

namespace ZalveZa.BT
{
    /// <summary>
    /// The viewer of a teaching video (063 BTVideoTutorialsUpload opens it on the page it wrote for the
    /// downloaded video, with the tutorial's class number): a window showing that page. Written from its caller.
    /// </summary>
    public class BTVideoPlay : Form
    {
        private readonly WebBrowser browser = new WebBrowser { Dock = DockStyle.Fill };

        public BTVideoPlay(string strPagePath, long lTutorialsClassifyNo)
        {
            this.Text = "教学视频";
            this.Tag = lTutorialsClassifyNo;
            this.Width = 800;
            this.Height = 600;
            this.Controls.Add(browser);
            browser.Navigate(strPagePath);
        }
    }
}
