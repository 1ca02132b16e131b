using System;
using System.IO;
using System.Net;
using System.Text;

namespace readHtml
{
    public static class HTTP
    {
        /// <summary>
        /// GETs the page with the given headers and returns its text (the declared charset, else
        /// UTF-8); any failure or timeout gives an empty string.
        /// </summary>
        public static string GetUrlHtml(string url, RequestHeaders_class headers, int timeout)
        {
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(url);
                request.Timeout = timeout;
                request.ReadWriteTimeout = timeout;
                if (headers != null)
                {
                    if (headers._Referer != null) request.Referer = headers._Referer;
                    if (headers._UserAgent != null) request.UserAgent = headers._UserAgent;
                    if (headers._Host != null) request.Host = headers._Host;
                    if (headers._Accept != null) request.Accept = headers._Accept;
                    if (headers._ContentType != null) request.ContentType = headers._ContentType;
                }
                using (var response = (HttpWebResponse)request.GetResponse())
                {
                    Encoding encoding = Encoding.UTF8;
                    string contentType = response.ContentType ?? string.Empty;
                    int charset = contentType.IndexOf("charset=", StringComparison.OrdinalIgnoreCase);
                    try
                    {
                        if (charset >= 0) encoding = Encoding.GetEncoding(contentType.Substring(charset + 8).Split(';')[0].Trim(' ', '"'));
                    }
                    catch (ArgumentException) { }
                    using (var reader = new StreamReader(response.GetResponseStream(), encoding))
                    {
                        return reader.ReadToEnd();
                    }
                }
            }
            catch
            {
                return string.Empty;
            }
        }
    }
}
