// A stand-in for the vendor's update service (ZENROVIO.WebService.DrawAutoUpdate: versions, update notes,
// advert pictures) and its library service (ZENROVIO.WebServiceSLUpdate.GetFromServer: factory series, BOM
// doors, report templates). Those servers are not part of this project and are not rebuilt: every call is
// refused as a server that cannot be reached, with only the members the BLL classes call.
using System;
using System.Data;
using System.Net;

namespace ZENROVIO.WebService
{
    public class DrawAutoUpdate
    {
        public string GetUrl_Common(string clientVersion, int updateType) { throw UpdateServer.Refusal.NotReachable(); }
        public DataTable GetUpdateDescription_Common(int updateType) { throw UpdateServer.Refusal.NotReachable(); }
        public bool GetAdvertPicture_Common(int advertType, DateTime lastTime, out DateTime updateTime, out byte[] picture) { throw UpdateServer.Refusal.NotReachable(); }
    }
}

namespace ZENROVIO.WebServiceSLUpdate
{
    public class GetFromServer
    {
        public GetFromServer(string url) { Url = url; }
        public string Url { get; private set; }

        public DataSet getFactorySeriseMoreInfo(string factorySeriesID, short customerType) { throw UpdateServer.Refusal.NotReachable(); }
        public DataSet getSingleBOMDoorInfo(string itemNCodeID, short customerType) { throw UpdateServer.Refusal.NotReachable(); }
        public DataTable getFactorySerise(string factorySeriesID, short customerType) { throw UpdateServer.Refusal.NotReachable(); }
        public DataTable getFactorySeriseList(string structSeries, string factorySeriseLevel, short customerType) { throw UpdateServer.Refusal.NotReachable(); }
        public DataTable getFactorySeriseLevel(short customerType) { throw UpdateServer.Refusal.NotReachable(); }
        public DataSet getAllBOMDoorInfo(short customerType) { throw UpdateServer.Refusal.NotReachable(); }
        public DataTable getBOMDoorTree(string itemPropertyClass, short customerType) { throw UpdateServer.Refusal.NotReachable(); }
        public DataTable getBOMDoorList(string itemPropertyNCodeID01, short customerType) { throw UpdateServer.Refusal.NotReachable(); }
        public DataTable getReportTemplateList(short customerType) { throw UpdateServer.Refusal.NotReachable(); }
        public DataTable getBDReportInfo(short customerType) { throw UpdateServer.Refusal.NotReachable(); }
        public DataTable getBDReportTemplate(short customerType) { throw UpdateServer.Refusal.NotReachable(); }
        public DataTable getBDReportType(short customerType) { throw UpdateServer.Refusal.NotReachable(); }
        public DataTable getBDReportInfoByReportTypeID(short customerType, long reportTypeID) { throw UpdateServer.Refusal.NotReachable(); }
        public DataTable getBDReportTemplateByReportTypeID(short customerType, long reportTypeID) { throw UpdateServer.Refusal.NotReachable(); }
        public DataTable GetBDFactory(short customerType) { throw UpdateServer.Refusal.NotReachable(); }
        public DataTable getSOLRELIACustomInfo(string fieldName, string constValue) { throw UpdateServer.Refusal.NotReachable(); }
    }
}

namespace UpdateServer
{
    internal static class Refusal
    {
        public static WebException NotReachable()
        {
            return new WebException("The vendor's update server is not part of this build and cannot be reached.", WebExceptionStatus.ConnectFailure);
        }
    }
}
