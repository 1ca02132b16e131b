/*
 * Extends a query page with two custom buttons and an extra stored-procedure parameter. On
 * confirm, it gathers the factory short names of checked rows into a quoted, comma-separated list
 * and passes it to the series-update dialog, then closes this page. The parameter table gets a
 * CustomerType column filled from SeriesUpdateHelper.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using ZalveZa.IAdapter;
using ZalveZa.IUI;
using ZalveZa.Presentation;
using ZalveZa.BaseType;
using ZalveZa.CM.SeriesUpdate;

namespace ZalveZa.CM.Presentation
{
    public partial class BDFactory_Query : PresentationQuery
    {
        public BDFactory_Query(StringDict pageParms, Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        protected override void CustomAction(string strAction)
        {
            // Base handling runs first for every action, including the two handled below.
            base.CustomAction(strAction);
            if (strAction == "btnConfirm")
            {
                StringBuilder builder = new StringBuilder();
                this.AdapterResult.ReadSelectedLine();
                DataRow[] rowArray = ((DataView)this.AdapterResult.ReadDataSource()).Table.Select("Z_Select = 1");//遍历表内被勾选的工厂简称   加引号 逗号拼接
                for (int index = 0; index < rowArray.Length; index++)
                {
                    string str = rowArray[index]["FactoryShortName"].ToString().Trim();
                    // Names that are blank after trimming are skipped, so they add neither quotes
                    // nor a comma.
                    if (str == "")
                    {
                        continue;
                    }
                    if (builder.Length > 0)
                    {
                        builder.Append(",");
                    }
                    // Example: checked names "A", " ", "B" give 'A','B'; with no checked rows the
                    // parameter is an empty string.
                    str = "'" + str + "'";
                    builder.Append(str);
                }
                StringDict passedParameters = new StringDict();
                passedParameters.Add("FactoryShortNames", builder.ToString());
                RequestPage.ShowDialogPage(new frmCMSeriesUpdate(passedParameters));
                // Closing runs only after ShowDialogPage returns.
                this.PerformAction("btnClose");
                return;
            }
            if (strAction == "btnBuy")
            {
                RequestPage.ShowDialogPage(new frmFormulaBuyQty());
            }
        }

        protected override DataTable MakeListPageBySPParmTable()
        {
            DataTable dataTable = base.MakeListPageBySPParmTable();
            // Adding the column only when missing avoids a duplicate-column error.
            if (!dataTable.Columns.Contains("CustomerType"))
            {
                dataTable.Columns.Add("CustomerType", typeof(int));
            }
            // Only the first row gets the value; an empty table is returned unchanged.
            if (dataTable.Rows.Count > 0)
            {
                dataTable.Rows[0]["CustomerType"] = SeriesUpdateHelper.CustomerType;
            }
            return dataTable;
        }

    }
}
