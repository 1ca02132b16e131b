/*
 * Adds input columns to the schema table of this query page, one pair for each parameter column
 * linked to the picture whose identifier is in BOMDoorWPPictureID. After the base class fills the
 * schema, the linked parameter column names are read with a direct SQL query through WSSynCaller.
 * Each name then becomes two string columns: "<name>_Operator" and "<name>". BOMDoorWPPictureID
 * has to be set before schema retrieval, because it is formatted into that query; left at 0, the
 * query filters on picture 0.
 */
#region

using System.Data;
using CYSAREX.Data.Contants;
using ZalveZa.Data;
using ZalveZa.Helper;
using ZalveZa.Presentation;
using ZalveZa.UIControl;

#endregion

namespace ZalveZa.BD.Presentation
{
    public class MMBOMDoorWPPicture_Query : PresentationQueryPerm
    {
        public MMBOMDoorWPPicture_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        public long BOMDoorWPPictureID { get; set; }
        protected override void OnRetrieveAllDataEvent(TSGetDataEventArgs e)
        {
            base.OnRetrieveAllDataEvent(e);
        }

        protected override void OnRetrieveSchemaDataEvent(TSGetDataEventArgs e)
        {
            base.OnRetrieveSchemaDataEvent(e);

            // The base call leaves the schema in ReturnTable; when it is null there is nothing to
            // extend.
            var dataTable = (DataTable) e.ReturnTable;
            if (dataTable== null)
            {
                return;
            }
            RetrieveAllColumnsOp(dataTable);
        }

        protected override void OnRetrievePageDataEvent(TSGetPageDataEventArgs e)
        {
            base.OnRetrievePageDataEvent(e);
        }

        private  void RetrieveAllColumnsOp(DataTable dataTable)
        {
            // The view holds one row per linked parameter and is disposed once every row has been
            // handled.
            using (var columns = GetAllColumns())
            {
                foreach (DataRowView column in columns)
                {
                    // Trimming means a stored name such as "Width " gives the columns
                    // "Width_Operator" and "Width".
                    var columnName = column["ColumnName"].ToString().Trim();
                    try
                    {
                        // The operator column is added first, so if either name already exists,
                        // Add throws, the empty catch swallows it, and that parameter gets no
                        // further column while the loop moves on.
                        dataTable.Columns.Add(columnName + "_Operator", typeof(string));
                        dataTable.Columns.Add(columnName, typeof(string));
                    }
                    catch
                    {
                    }
                }
            }
        }

        private DataView GetAllColumns()
        {
            var sqlScript = @"
select dp.ColumnName, pp.BOMDoorParmID
from dbo.MMBOMDoorWPPictureParm pp
inner join MMBOMDoorParm dp on
    dp.BOMDoorParmID=pp.BOMDoorParmID
where pp.BOMDoorWPPictureID = {0}";

            int iErrCode = 0;
            enDataProxyError proxyError = default(enDataProxyError);
            string strHelpMessage = "";
            int iAffected = 0;

            // The identifier goes into the {0} slot, so 15 gives "where pp.BOMDoorWPPictureID =
            // 15".
            sqlScript = string.Format(sqlScript, BOMDoorWPPictureID); 

            var dataView = WSSynCaller.DirectQuery(sqlScript, "", ref iErrCode, ref proxyError, ref strHelpMessage, ref iAffected);

            // The error code, proxy error and help message from the call go to ParseDBReturn
            // before the view is returned.
            WinFunction.ParseDBReturn(iErrCode,
                             proxyError,
                             strHelpMessage);

            return dataView;
        }
    }
}
