/*
 * Report types get insert, update, delete and a lookup here. Insert returns the new ReportTypeID
 * through out, and GetReportTypeByName filters by both name and the ReportType value.
 */
namespace ZENROVIO.IDALBD
{
    using System.Data;
    using System.Runtime.CompilerServices;
    using ZENROVIO.DALProfile;
    using CYSAREX.DWPUB.BLL;

    public interface IDALBDReportType
    {
        void Delete(DALExecuteArgs args, t_BigID ReportTypeID);
        DataTable GetReportTypeByName(DALExecuteArgs args, t_nDesc ReportTypeName, t_BigID ReportType);
        void Insert(DALExecuteArgs args, out t_BigID ReportTypeID, t_nDesc ReportTypeName, t_BigID ReportType);
        void Update(DALExecuteArgs args, t_BigID ReportTypeID, t_nDesc ReportTypeName, t_BigID ReportType);
    }
}
