/*
 * Pre-ticks rows of a parameter grid before it is bound. The BOMDoorParmID values linked to the
 * BOMDoorWPPictureID page parameter are read from MMBOMDoorWPPictureParm and joined into a comma
 * list. Every result row whose BOMDoorParmID is in that list gets Z_Select set to true. The data
 * then goes to the base class to bind as usual.
 */
namespace ZalveZa.BD.Adapter
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using CYSAREX.Data.Contants;
    using ZalveZa.Adapter;
    using ZalveZa.Data;
    using ZalveZa.Helper;

    public class BDParm4BomDoorWPPicture_Result : AdapterResultGrid
    {
        public BDParm4BomDoorWPPicture_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }

        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            DataView dataView = this.QueryBomDoorParmID();
            string str = "";
            if ((dataView != null) && (dataView.Table.Rows.Count > 0))
            {
                DataTable table = dataView.ToTable();
                // For example, IDs 7 and 9 give the list "7,9" and the filter BOMDoorParmID in
                // (7,9).
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    if (str != "")
                    {
                        str = str + ",";
                    }
                    str = str + table.Rows[i]["BOMDoorParmID"].ToString().Trim();
                }
            }
            if (str != "")
            {
                // When no IDs are linked, the Select is skipped and no row is ticked.
                foreach (DataRow row in dvResult.Table.Select("BOMDoorParmID in (" + str + ")"))
                {
                    row["Z_Select"] = true;
                }
            }
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
        }

        private DataView QueryBomDoorParmID()
        {
            // The page parameter must hold a whole number, since long.Parse throws otherwise.
            long iBomDoorWPPictureID = long.Parse(base.PageParms["BOMDoorWPPictureID"]);
            int iPageTotalCount = 0;
            enDataProxyError error = default(enDataProxyError);
            string errorMessage = "";
            int iRowTotalCount = 0;
            DataView data = WSSynCaller.DirectQuery(string.Format("\r\nselect BOMDoorParmID\r\nfrom dbo.MMBOMDoorWPPictureParm\r\nwhere BOMDoorWPPictureID = {0}", iBomDoorWPPictureID), "", ref iPageTotalCount, ref error, ref errorMessage, ref iRowTotalCount);
            // The error state from DirectQuery is passed to ParseDBReturn before the view is
            // returned.
            WinFunction.ParseDBReturn(iPageTotalCount, error, errorMessage);
            return data;
        }
    }
}
