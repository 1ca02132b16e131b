// The call frmBuildThumbImageProcess's designer ends with and no piece declares: the form's texts are set there
// (its designer leaves them blank); the files show nothing it sets, so it sets nothing.
using System.Windows.Forms;

namespace ZalveZa.BD.Controls
{
    public partial class frmBuildThumbImageProcess
    {
        private void UpText(Control form)
        {
        }
    }
}
