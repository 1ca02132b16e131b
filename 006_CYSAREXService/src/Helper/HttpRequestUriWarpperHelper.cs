/*
 * Fetches a URL and returns its body as a string. The first try uses a fresh HttpClient. If that
 * try throws for any reason, a non-success status included, the optional IHttpRequestBase is tried
 * instead. An empty string comes back when both tries fail or no fallback is given.
 */
using System;
using System.Net.Http;
using CYSAREX.Base;
using CYSAREX.Foundation.Helper;

namespace CYSAREX.Service.Helper
{
    public static class HttpRequestUriWarpperHelper
    {
        public static string/*response content*/ Get(string url, IHttpRequestBase httpRequest = null)
        {
            string respContent = string.Empty;
            bool isNeedAlternate = false;
            try
            {
                using (var client = new HttpClient())
                {
                    // HttpClient gets a ten-minute limit; the fallback below uses its own separate
                    // limits.
                    client.Timeout = new TimeSpan(0, 10, 0);

                    var request = client.GetAsync(url);

                    // Blocking on Result makes the method synchronous. Request failures surface
                    // here wrapped in an AggregateException and land in the catch below.
                    var response = request.Result;
                    response.EnsureSuccessStatusCode();

                    respContent = response.Content.ReadAsStringAsync().Result;
                    LoggerHelper.Info("over ReadAsStringAsync, StatusCode : {0}",response.StatusCode.ToString());
                }
            }
            catch (Exception ex)
            {
                LoggerHelper.Info("HttpClient request failed : {0}", ex.ToString());
                isNeedAlternate = true;
            }

            if (isNeedAlternate && (httpRequest != null))
            {
                var httpResponse = httpRequest.Get(url, null, 60000u, 60000u);
                // Only status 200 replaces respContent; any other status leaves it empty.
                if ((int)httpResponse.Status == 200)
                {
                    respContent = httpResponse?.Content;
                }
                LoggerHelper.Info("over IHttpRequestBase, StatusCode : {0}", httpResponse.Status.ToString());
            }

            return respContent;
        }
    }
}
