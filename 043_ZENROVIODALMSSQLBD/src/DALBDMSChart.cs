/*
 * Keeps one chart layout per business object per logged-in user in dbo.BDMSChart, storing chart
 * type, grouping of small values under a threshold, pie and column styling. The owner column
 * SetChartFor is always filled from args.LoginName, so callers never pass the user; every insert,
 * update and read is scoped to the current login. Insert creates the row, Update rewrites it and
 * GetMSChart reads it back, all through DBHelper with parameterised SQL.
 */
using System.Linq;
using System.Data;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALBD;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLBD
{
    public class DALBDMSChart:IDALBDMSChart
    {
        /// <summary>
        /// Writes a new chart row tagged with the current login; calling it again for the same
        /// business object and user adds a second row unless the table forbids it.
        /// </summary>
        public void Insert(DALExecuteArgs args, t_ID ChartType, t_Bool IsCollect, t_Float CollectThreshold, t_nDesc CollectName, t_Status PieSignStyle, t_Desc PieStyle, t_ID ColumnNum, t_Status ColumnWay, t_Desc ColumnStyle, t_ID BizObjID)
        {
            TSDbParameterCollection parameters;
            string sqlString;

            sqlString = @"
insert	dbo.BDMSChart
(	ChartType, IsCollect, CollectThreshold, CollectName, PieSignStyle, 
	PieStyle, ColumnNum, ColumnWay, ColumnStyle, BizObjID, SetChartFor	)
values
(	@ChartType, @IsCollect, @CollectThreshold, @CollectName, @PieSignStyle, 
	@PieStyle, @ColumnNum, @ColumnWay, @ColumnStyle, @BizObjID, @LoginName	)
";

            parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("ChartType", ChartType));
            parameters.Add(new TSDbParameter("IsCollect", IsCollect));
            parameters.Add(new TSDbParameter("CollectThreshold", CollectThreshold));
            parameters.Add(new TSDbParameter("CollectName", CollectName));
            parameters.Add(new TSDbParameter("PieSignStyle", PieSignStyle));
            parameters.Add(new TSDbParameter("PieStyle", PieStyle));
            parameters.Add(new TSDbParameter("ColumnNum", ColumnNum));
            parameters.Add(new TSDbParameter("ColumnWay", ColumnWay));
            parameters.Add(new TSDbParameter("ColumnStyle", ColumnStyle));
            parameters.Add(new TSDbParameter("BizObjID", BizObjID));
            parameters.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlString, parameters, true);
        }

        /// <summary>
        /// Matches on both BizObjID and SetChartFor, so one user's change never touches another
        /// user's chart for the same object; if this user has no row yet, zero rows are updated and
        /// nothing is created, so Insert must come first.
        /// </summary>
        public void Update(DALExecuteArgs args, t_ID ChartType, t_Bool IsCollect, t_Float CollectThreshold, t_nDesc CollectName, t_Status PieSignStyle, t_Desc PieStyle, t_ID ColumnNum, t_Status ColumnWay, t_Desc ColumnStyle, t_ID BizObjID)
        {
            TSDbParameterCollection parameters;
            string sqlString;

            sqlString = @"
update	dbo.BDMSChart
set	ChartType = @ChartType, 
	IsCollect = @IsCollect, 
	CollectThreshold = @CollectThreshold, 
	CollectName = @CollectName, 
	PieSignStyle = @PieSignStyle, 
	PieStyle = @PieStyle, 
	ColumnNum = @ColumnNum, 
	ColumnWay = @ColumnWay, 
	ColumnStyle = @ColumnStyle
where	BizObjID = @BizObjID	and
		SetChartFor = @LoginName
";

            parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("ChartType", ChartType));
            parameters.Add(new TSDbParameter("IsCollect", IsCollect));
            parameters.Add(new TSDbParameter("CollectThreshold", CollectThreshold));
            parameters.Add(new TSDbParameter("CollectName", CollectName));
            parameters.Add(new TSDbParameter("PieSignStyle", PieSignStyle));
            parameters.Add(new TSDbParameter("PieStyle", PieStyle));
            parameters.Add(new TSDbParameter("ColumnNum", ColumnNum));
            parameters.Add(new TSDbParameter("ColumnWay", ColumnWay));
            parameters.Add(new TSDbParameter("ColumnStyle", ColumnStyle));
            parameters.Add(new TSDbParameter("BizObjID", BizObjID));
            parameters.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlString, parameters, true);
        }

        /// <summary>
        /// Returns all columns of the current user's chart rows for the business object, or an
        /// empty table when none have been saved.
        /// </summary>
        public DataTable GetMSChart(DALExecuteArgs args, t_ID BizObjID)
        {
            TSDbParameterCollection parameters;
            string sqlString;

            sqlString = @"select * from dbo.BDMSChart where BizObjID = @BizObjID and SetChartFor = @LoginName";

            parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("BizObjID", BizObjID));
            parameters.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));

            // ExecuteQueryUnCommitted returns an object, which is cast to DataTable here.
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sqlString, parameters);
        }
    }
}
