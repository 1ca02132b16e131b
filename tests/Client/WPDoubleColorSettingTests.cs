using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using ZalveZa.WP.Controls.WPFactorySeries;

namespace Tests.Client
{
    /// <summary>
    /// 074's double colour dialog (frmDoubleColorSetting; WP has no page factory, so it is built as its caller would,
    /// hosted in a dialog form): OK writes the three chosen colour codes and the supply-count flag into the material
    /// item and copies the codes into the split-order item; with a colour box blank, OK leaves both rows alone.
    /// </summary>
    public class WPDoubleColorSettingTests
    {
        private static DataRow Row(params string[] columns)
        {
            DataSet set = new DataSet();
            DataTable table = set.Tables.Add();
            foreach (string column in columns) table.Columns.Add(column, typeof(object));
            return table.Rows.Add(new object[columns.Length]);
        }

        private static T Field<T>(object page, string name)
        {
            return (T)page.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page);
        }

        private static DialogResult PressOK(DataRow item, DataRow split, string supplyText)
        {
            using (Form dialog = new Form())
            {
                frmDoubleColorSetting page = new frmDoubleColorSetting(item, split);
                dialog.Controls.Add(page);
                page.PreShowPage();
                Field<TSColorCodeTextBox>(page, "txtSupItemColor").Text = supplyText;
                Field<TSColorCodeTextBox>(page, "txtSupItemColor").SelectColorCodeID = 11;
                Field<TSColorCodeTextBox>(page, "txtLigItemColor").SelectColorCodeID = 12;
                Field<TSColorCodeTextBox>(page, "txtAluItemColor").SelectColorCodeID = 13;
                Field<CheckBox>(page, "ckbSupCount").Checked = true;
                typeof(Button).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(Field<Button>(page, "btnOK"), new object[] { EventArgs.Empty });
                return dialog.DialogResult;
            }
        }

        [Fact]
        public void OKStoresTheChosenColoursInBothRowsAndBlankColourRefuses()
        {
            DataRow item = Row("Si_Supply_TXT", "Si_light_TXT", "Si_Bright_TXT", "busi_Supply_CountHook");
            item.ItemArray = new object[] { "Red", "Blue", "Grey", false };
            DataRow split = Row("DBL_Supply_Txt", "DBL_Light_Txt", "DBL_Bright_Txt");

            Assert.Equal(DialogResult.None, PressOK(item, split, " "));
            Assert.Equal("Red", item["Si_Supply_TXT"]);
            Assert.Equal(DBNull.Value, split["DBL_Supply_Txt"]);

            Assert.Equal(DialogResult.OK, PressOK(item, split, "Green"));
            Assert.Equal(new object[] { 11L, 12L, 13L, true }, item.ItemArray);
            Assert.Equal(new object[] { 11L, 12L, 13L }, split.ItemArray);
        }
    }
}
