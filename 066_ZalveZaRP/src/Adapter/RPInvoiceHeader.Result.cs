/*
 * Wraps a data grid of invoice header results and checks whether the selected rows all belong to
 * one party. The constructor hooks a double-click handler on grdMain, the grid held by the base
 * class. CheckGridSelections reads the _BizObjID page parameter to decide whether customer names
 * or supplier names must match across the selection.
 */
using System;
using System.Windows.Forms;
using ZalveZa.Adapter;

namespace ZalveZa.RP.Adapter
{
    public class RPInvoiceHeader_Result : AdapterResultGrid
    {
        public RPInvoiceHeader_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
            this.grdMain.CellDoubleClick += new DataGridViewCellEventHandler(grdMain_CellDoubleClick);
        }

        private void grdMain_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
        }


        protected override void OnGridColumnBuilt()
        {
            base.OnGridColumnBuilt();
        }


        /// <summary>
        /// Leaves flag true unless two examined selected rows carry different trimmed names. A
        /// missing or empty _BizObjID, or an ID other than the four listed, skips the check, and a
        /// non-numeric ID makes Convert.ToInt32 throw FormatException.
        /// </summary>
        internal void CheckGridSelections(ref bool flag)
        {
            flag = true;
            if (!this.PageParms.ContainsKey("_BizObjID"))
            {
                return;
            }
            if (this.PageParms["_BizObjID"] == "")
            {
                return;
            }
            int bizObjID = Convert.ToInt32(this.PageParms["_BizObjID"]);
            if (bizObjID == 832 || bizObjID == 833)
            {
                string customerName = "";
                // The loop stops one short of Rows.Count, so the last grid row is never examined.
                for (int i = 0; i < (this.grdMain.Rows.Count - 1); i++)
                {
                    DataGridViewRow row = this.grdMain.Rows[i];
                    if (!row.Selected)
                    {
                        continue;
                    }
                    // The first selected row with a non-blank name becomes the reference; for
                    // example, trimmed names A then A keep flag true, while A then B set it false.
                    if (customerName == "")
                    {
                        customerName = row.Cells["CustomerNCodeName"].Value.ToString().TrimEnd(new char[0]);
                    }
                    else if (customerName != row.Cells["CustomerNCodeName"].Value.ToString().TrimEnd(new char[0]))
                    {
                        flag = false;
                        return;
                    }
                }
            }
            else if (bizObjID == 823 || bizObjID == 824)
            {
                string supplierName = "";
                for (int j = 0; j < (this.grdMain.Rows.Count - 1); j++)
                {
                    DataGridViewRow row2 = this.grdMain.Rows[j];
                    if (!row2.Selected)
                    {
                        continue;
                    }
                    if (supplierName == "")
                    {
                        supplierName = row2.Cells["SupplierNCodeName"].Value.ToString().TrimEnd(new char[0]);
                    }
                    else if (supplierName != row2.Cells["SupplierNCodeName"].Value.ToString().TrimEnd(new char[0]))
                    {
                        flag = false;
                        return;
                    }
                }
            }
        }


    }

}
