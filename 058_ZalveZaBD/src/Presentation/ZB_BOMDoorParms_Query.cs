/*
 * Shows BOMDoorParms rows limited to entries that are not forbidden and are displayed. Btn save
 * joins the multi-selected rows into one string, sends it in a one-row table through
 * WSSynCaller.Execute, and reports the outcome.
 */
using System;
using System.Data;
using System.Windows.Forms;

using ZalveZa.IAdapter;
using ZalveZa.BaseType;
using ZalveZa.Data;
using ZalveZa.Helper;
using ZalveZa.PageCommon;
using ZalveZa.Presentation;
using ZalveZa.Constants;
using ZalveZa.TF;

namespace ZalveZa.BD.Presentation
{
    partial class ZB_BOMDoorParms_Query : PresentationQueryPerm
    {
        public ZB_BOMDoorParms_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }


        /// <summary>
        /// Adds a fixed filter to the user's field criteria. For example, "Code='A'" becomes
        /// "Code='A' and  Forbidden = 0 and IsDisplay = 1", and empty criteria get the filter
        /// alone.
        /// </summary>
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            string fieldsCriteria = e.FieldsCriteria as string;
            string gridCriteria = e.GridCriteria as string;
            int totpage = e.ToPageIndex;
            bool first = e.ToFirstPage;
            bool last = e.ToLastPage;
            if (fieldsCriteria != "")
            {
                fieldsCriteria += " and ";
            }
            fieldsCriteria = fieldsCriteria + " Forbidden = 0 and IsDisplay = 1";

            base.OnPerformQuery(new PerformQueryEventArgs(fieldsCriteria, gridCriteria, totpage, first, last));
        }

        protected override void CustomAction(string e)
        {
            base.CustomAction(e);

            // These locals are set before use because they are passed by ref below, which C#
            // requires.
            int Result = 0;
            CYSAREX.Data.Contants.enDataProxyError dataProxyResult = default(CYSAREX.Data.Contants.enDataProxyError);
            string strMessage = "";
            int ReturnRefParm = 0;

            DataView dvRet = null;
            DataSet dsRet = null;
            if (e == "btnSave")
            {
                string BOMDoorParms = "";
                // Each multi-selected row adds "ID+ColumnName", separated by commas. For example,
                // rows (5, Width) and (7, Height) give "5+Width,7+Height".
                foreach (DataRow dr in ((DataTable)this.AdapterResult.ReadMultiSelect()).Rows)
                {
                    string BOMDoorParmID = dr["BOMDoorParmID"].ToString().Trim();
                    string ColumnName = dr["ColumnName"].ToString().Trim();
                    if (BOMDoorParms != "")
                    {
                        BOMDoorParms = BOMDoorParms + ",";
                    }
                    BOMDoorParms = BOMDoorParms + BOMDoorParmID + "+" + ColumnName;
                }
                // The call receives one row that holds the joined string.
                DataTable data = new DataTable("IN");
                data.Columns.Add("BOMDoorWPPictureID", typeof(Int64));
                data.Columns.Add("BOMDoorParms", typeof(string));
                DataRow dRow = data.NewRow();
                dRow["BOMDoorWPPictureID"] = nwl;
                dRow["BOMDoorParms"] = BOMDoorParms;
                data.Rows.Add(dRow);
                // AcceptChanges marks the row Unchanged before the table is sent.
                data.AcceptChanges();
                ZalveZa.Data.WSSynCaller.Execute(2000600, data, "", ref dvRet, ref dsRet, ref Result, ref dataProxyResult, ref strMessage, ref ReturnRefParm);
                ZalveZa.Helper.WinFunction.ParseDBReturn(Result, dataProxyResult, strMessage);
                // The success message appears only when the result code is 0, the proxy error is
                // its default value and no message came back.
                if (Result == 0 && dataProxyResult == default(CYSAREX.Data.Contants.enDataProxyError) && strMessage == "")
                {
                    WinFunction.ShowNormalMessage("保存成功.");
                }
            }
        }
    }

}
