// A stand-in for the vendor's store servers (the order list and the goods-info service that
// CYSAREX.Common.Helper.PCUpgradeHelper asks). Those servers are not part of this project and are not
// rebuilt: the order list answers that the account has no orders (unpaid), every other request is refused.
using System;
using System.Collections.Generic;
using System.Net;
using CYSAREX.Base;

namespace StoreServer
{
    public class StoreServerStandIn : IHttpRequestBase
    {
        public HttpResponseBase Get(string url, Dictionary<string, string> headers, uint connectTimeout, uint readTimeout)
        {
            return Refused();
        }

        public HttpResponseBase Post(string url, string body, Dictionary<string, string> headers, uint connectTimeout, uint readTimeout)
        {
            if (new Uri(url).AbsolutePath.EndsWith("/order/list", StringComparison.Ordinal))
            {
                return new HttpResponseBase { Status = HttpStatusCode.OK, Content = "{\"code\":0,\"data\":{\"list\":[]}}" };
            }
            return Refused();
        }

        private static HttpResponseBase Refused()
        {
            return new HttpResponseBase { Status = HttpStatusCode.Forbidden };
        }
    }
}
