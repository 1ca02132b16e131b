using System.Data;
using Xunit;
using ZalveZa.UIControl;

namespace Tests.Client
{
    /// <summary>
    /// The grid's Excel export dialog (073 frmExportInfo) opens over a TSDataGridView: its designer code loads
    /// the dialog's icon from the form's resources, which exist only as the blank placeholders of ZalveZa/resx.
    /// </summary>
    public class GridExportDialogTests
    {
        [Fact]
        public void ExportDialogOpensForTheGridWithItsPlaceholderIcon()
        {
            DataTable table = new DataTable();
            table.Columns.Add("ItemCode", typeof(string));
            table.Rows.Add("A-100");
            table.Rows.Add("A-200");
            using (TSDataGridView grid = new TSDataGridView())
            {
                grid.AllowUserToAddRows = false;
                grid.Columns.Add(new TSDataGridViewTextBoxColumn { Name = "ItemCode", DataPropertyName = "ItemCode" });
                grid.AutoGenerateColumns = false;
                grid.DataSource = table.DefaultView;
                grid.BindingContext = new System.Windows.Forms.BindingContext();

                using (frmExportInfo dialog = new frmExportInfo(grid, "items.xlsx"))
                {
                    Assert.NotNull(dialog.Icon);
                    Assert.Equal(16, dialog.Icon.Width);
                }
            }
        }
    }
}
