using System.Collections.Generic;
using System.Net;

namespace CYSAREX.Base
{
    /// <summary>
    /// The HTTP client that the libraries are handed by their host (018 ABTestHeper,
    /// PCUpgradeHelper, 006 HttpRequestUriWarpperHelper); the host supplies the implementation.
    /// </summary>
    public interface IHttpRequestBase
    {
        HttpResponseBase Get(string url, Dictionary<string, string> headers, uint connectTimeout, uint readTimeout);

        HttpResponseBase Post(string url, string body, Dictionary<string, string> headers, uint connectTimeout, uint readTimeout);
    }

    /// <summary>A reply of IHttpRequestBase: the status and the body as text.</summary>
    public class HttpResponseBase
    {
        public HttpStatusCode Status { get; set; }

        public string Content { get; set; }
    }
}
