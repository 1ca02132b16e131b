/*
 * Sends analytics events through the instance CWebLogWrapper.GetInstance returns, adding the
 * follow id, product name, version and dimension stored here to each report. GetInstance hands out
 * one lazily created instance, while the public constructors build separate ones. SetWeblogPara or
 * SetDimension should run before reporting, otherwise reports carry the empty strings the fields
 * start with.
 */
using System;
using CYSAREX.Device;
using WebLogWrapper;

namespace CYSAREX.Service
{
    public    class WebLogService : IWebLogService,IDisposable
    {
        /// <summary>
        /// These numeric ids are filled only by the seven-argument constructor and stay 0
        /// otherwise.
        /// </summary>
        private int   VersionID;
        private int ActivityID;
        private int SiteID;
        private int LanguageID;
        private int ProductID;
       
        private static WebLogService service = null ;
        private static readonly object locker = new object();
        /// <summary>
        /// Because the null check sits inside the lock, concurrent first calls still create a
        /// single instance.
        /// </summary>
        public static WebLogService GetInstance()
        {
            lock (locker)
            {
                if (service == null)
                {
                    service = new WebLogService();
                }
            }
            return service;
        }

        private string Email = string.Empty;
        private string Version = string.Empty;
        private string ProductName = string.Empty;
        private string FollowId = string.Empty;
        private string Dimension = string.Empty;

        public WebLogService()
        {
        }
        public void SetWeblogPara(string followId, string productName, string version,string dimension)
        {
            this.FollowId = followId;
            this.ProductName = productName;
            this.Version = version;
            this.Dimension = dimension;
        }
        public void SetDimension(string dimension)
        {
            this.Dimension = dimension;
        }
        /// <summary>
        /// Sets Email, Version and the numeric ids, but not FollowId, ProductName or Dimension,
        /// which GAReport sends as their empty defaults.
        /// </summary>
        public WebLogService(string email, int versionID, int activityID, string version, int siteID, int languageID, int productID)
        {
            Email = email;
            VersionID = versionID;
            ActivityID = activityID;
            Version = version;
            SiteID = siteID;
            LanguageID = languageID;
            ProductID = productID;
        }
        public int GetProductID()
        {
            return ProductID;
        }
        public string GetUserGUID()
        {
            return CWebLogWrapper.GetInstance().GetUserGuid();
        }

        public string GetUserID()
        {
           return CWebLogWrapper.GetInstance().GetUserID();
        }
        /// <summary>
        /// Sends enum member names rather than numbers; Enum.GetName gives null for a value outside
        /// the enum.
        /// </summary>
        public void GAReport(GA.Category category, GA.Action action,string result_lable, bool flag = false)
        {
            CWebLogWrapper.GetInstance().GAReport(FollowId,ProductName,Version, Enum.GetName(typeof(GA.Category), category),Enum.GetName(typeof(GA.Action),action), result_lable, Dimension);
        }
        /// <summary>The form the album operations call: category and action by name.</summary>
        public void GAReport(string category, string action, string result_lable, bool flag = false)
        {
            CWebLogWrapper.GetInstance().GAReport(FollowId, ProductName, Version, category, action, result_lable, Dimension);
        }
        /// <summary>Several labels of one event, sent as one label "key=value;..." off the caller's thread.</summary>
        public void MultiLabelGAReportAsyn(string category, string action, System.Collections.Generic.Dictionary<string, string> labels, bool flag = false)
        {
            // Labels {a: "1", b: "2"} become "a=1;b=2" in the dictionary's enumeration order. The
            // string is built on the caller's thread, so null labels throw there.
            string label = string.Join(";", System.Linq.Enumerable.Select(labels, l => l.Key + "=" + l.Value));
            // The report runs on the thread pool and the task is not awaited, so exceptions inside
            // it don't reach the caller.
            System.Threading.Tasks.Task.Run(() => GAReport(category, action, label, flag));
        }
        /// <summary>
        /// Disposes the wrapper instance that GetInstance returns; this object holds nothing of its
        /// own to release.
        /// </summary>
        public  void Dispose()
        {
            CWebLogWrapper.GetInstance().Dispose();
        }
    }
}
