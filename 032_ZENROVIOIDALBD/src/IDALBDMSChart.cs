/*
 * Declares data-access calls for chart settings keyed by BizObjID: insert, update and a DataTable
 * read.
 */
using CYSAREX.DWPUB.Contants;
using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALBD
{
    public interface IDALBDMSChart
    {
        /// <summary>
        /// No chart ID is returned; Insert and Update share the same parameters and both take
        /// BizObjID as their key.
        /// </summary>
        void Insert(DALExecuteArgs args, t_ID ChartType, t_Bool IsCollect, t_Float CollectThreshold, t_nDesc CollectName, t_Status PieSignStyle, t_Desc PieStyle, t_ID ColumnNum, t_Status ColumnWay, t_Desc ColumnStyle, t_ID BizObjID);
        void Update(DALExecuteArgs args, t_ID ChartType, t_Bool IsCollect, t_Float CollectThreshold, t_nDesc CollectName, t_Status PieSignStyle, t_Desc PieStyle, t_ID ColumnNum, t_Status ColumnWay, t_Desc ColumnStyle, t_ID BizObjID);
        /// <summary>
        /// Read back by the same BizObjID used for writing.
        /// </summary>
        DataTable GetMSChart(DALExecuteArgs args, t_ID BizObjID);
    }
}
