/*
 * Downloads over HTTP with process-wide connection settings applied once in the static
 * constructor. Whole-response helpers turn any failure into an empty string. The internal helpers
 * support ranged block downloads: they get the file size, build a Range request from a
 * SplitFileInfo, and open the response. Both the size and response helpers block on SendAsync for
 * at most a timeout, and dispose a response that arrives after the timeout has passed.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Threading.Tasks;


namespace CYSAREX.Downloader
{
	public abstract class DownloadBase
	{
		/// <summary>
		/// Combined with Tls12 below to form the allowed protocol set.
		/// </summary>
		private const SecurityProtocolType Tls13 = (SecurityProtocolType)12288;

		/// <summary>
		/// Runs once before first use and changes ServicePointManager globals for the whole
		/// process; if any setter throws, the remaining settings keep their defaults.
		/// </summary>
		static DownloadBase()
		{
			try {
				ServicePointManager.Expect100Continue = false;
				ServicePointManager.CheckCertificateRevocationList = false;
				ServicePointManager.DefaultConnectionLimit = 1000;
				ServicePointManager.SecurityProtocol = (SecurityProtocolType)(SecurityProtocolType.Tls12 | Tls13);

				// Accepts a server certificate only when there are no SSL policy errors at all.
				ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(
					(s, cert, chain, ssl) => {
						return ssl == SslPolicyErrors.None;
					});

				ServicePointManager.SetTcpKeepAlive(true, 7200000, 1000);
			} catch { }
		}

		/// <summary>
		/// Sends a GET and reads only the headers. Returns the ETag's tag, or null when the
		/// response has no ETag header. Returns an empty string for a blank URL, a failed status, a
		/// timeout or any other exception.
		/// </summary>
		public static async Task<string> GetUrlEtagInfo(string url, int timeOut = 15_000)
		{
			if (string.IsNullOrWhiteSpace(url))
				return string.Empty;

			try {
				using (var client = new HttpClient()) {
					client.Timeout = TimeSpan.FromMilliseconds(timeOut);
					client.DefaultRequestHeaders.UserAgent.ParseAdd(GetHttpUserAgent());

					using (var request = new HttpRequestMessage(HttpMethod.Get, url)) {
						request.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/octet-stream"));

						using (var response = await client.SendAsync(request, HttpCompletionOption.ResponseHeadersRead).ConfigureAwait(false)) {
							response.EnsureSuccessStatusCode();
							return response.Headers.ETag?.Tag;
						}
					}
				}
			} catch { }

			return string.Empty;
		}

		/// <summary>
		/// Reads the whole body and decodes it as UTF-8; any failure, including a non-success
		/// status, yields an empty string.
		/// </summary>
		public static async Task<string> GetHtmlContent(string url, int timeOut = 15_000)
		{
			if (string.IsNullOrWhiteSpace(url))
				return string.Empty;

			try {
				using (var client = new HttpClient()) {
					client.Timeout = TimeSpan.FromMilliseconds(timeOut);
					client.DefaultRequestHeaders.UserAgent.ParseAdd(GetHttpUserAgent());

					using (var request = new HttpRequestMessage(HttpMethod.Get, url)) {
						request.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/octet-stream"));

						using (var response = await client.SendAsync(request, HttpCompletionOption.ResponseContentRead).ConfigureAwait(false)) {
							response.EnsureSuccessStatusCode();

							var bg = await response.Content.ReadAsByteArrayAsync();
							return Encoding.UTF8.GetString(bg);
						}
					}
				}
			} catch { }

			return String.Empty;
		}

		/// <summary>
		/// Same as GetHtmlContent, but the caller chooses the HTTP method and Accept media type.
		/// </summary>
		public static async Task<string> GetHttpContent(string url, HttpMethod method, string mediaType, int timeOut = 15_000)
		{
			if (string.IsNullOrWhiteSpace(url))
				return string.Empty;

			try {
				using (var client = new HttpClient()) {
					client.Timeout = TimeSpan.FromMilliseconds(timeOut);
					client.DefaultRequestHeaders.UserAgent.ParseAdd(GetHttpUserAgent());

					using (var request = new HttpRequestMessage(method, url)) {
						request.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(mediaType));

						using (var response = await client.SendAsync(request, HttpCompletionOption.ResponseContentRead).ConfigureAwait(false)) {
							response.EnsureSuccessStatusCode();

							var bg = await response.Content.ReadAsByteArrayAsync();
							return Encoding.UTF8.GetString(bg);
						}
					}
				}
			} catch { }

			return String.Empty;
		}

		/// <summary>
		/// Builds a browser-like agent string. For example, OS version "6.3" on a 64-bit system
		/// gives "Mozilla/5.0 (Windows NT 6.3; Win64; x64) AppleWebKit/...".
		/// </summary>
		internal static string GetHttpUserAgent()
		{
			string ver = GetOSVersion();
			// Falls back to "10.0" when the version lookup returns an empty string.
			ver = string.IsNullOrWhiteSpace(ver) ? "10.0" : ver;
			var p = Environment.Is64BitOperatingSystem ? "; Win64; x64" : string.Empty;
			return $"Mozilla/5.0 (Windows NT {ver}{p}) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/86.0.4240.75 Safari/537.36";
		}

		/// <summary>
		/// Reads the registry CurrentVersion value and trims it to major.minor, so "6.3" stays
		/// "6.3". Uses Environment.OSVersion when the key is missing or parsing fails, and an empty
		/// string if that also throws.
		/// </summary>
		internal static string GetOSVersion()
		{
			try {
				using (var key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion", false)) {
					if (key == null) {
						return Environment.OSVersion.Version.ToString(2);
					}

					return Version.Parse(key.GetValue("CurrentVersion").ToString()).ToString(2);
				}
			} catch { }

			try {
				return Environment.OSVersion.Version.ToString(2);
			} catch { }

			return string.Empty;
		}

		internal static void AddRequestHeaders(HttpRequestMessage request, Dictionary<string, string> headers)
		{
			if (request == null || headers == null || headers.Count == 0)
				return;
			foreach (var name in headers.Keys) {
				// Skips names already on the request, so headers set earlier, such as Accept or
				// Range, are kept.
				if (!request.Headers.Contains(name)) request.Headers.Add(name, headers[name]);
			}
		}

		/// <summary>
		/// Returns -1 for a null client, a timeout, a failed status or a missing Content-Length,
		/// and reports the exception to completedAction. It returns the length on success without
		/// calling completedAction.
		/// </summary>
		internal static long GetDownloadFileSize(HttpClient client, string url, int timeOut, Dictionary<string, string> headers, CancellationToken token, Action<Exception> completedAction)
		{
			long result = -1;

			try {
				if (client == null)
					return result;

				using (var request = new HttpRequestMessage(HttpMethod.Get, url)) {
					request.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/octet-stream"));
					request.Headers.ExpectContinue = false;

					AddRequestHeaders(request, headers);

					var resTask = client.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, token);
					// If the send outlives the timeout, the continuation disposes any response
					// that arrives later.
					if (!resTask.Wait(TimeSpan.FromMilliseconds(timeOut))) {
						resTask.ContinueWith(t => {
							if (t.Status == TaskStatus.RanToCompletion) t.Result.Dispose();
							else { var e = t.Exception; }
						});
						throw new Exception($"GetDownloadFileSize : wait http response timeout");
					}

					using (var response = resTask.Result) {
						response.EnsureSuccessStatusCode();

						// Value throws when Content-Length is absent; the catch then reports it
						// while result is still -1.
						result = response.Content.Headers.ContentLength.Value;
						if (result <= 0) {
							// A zero length is reported as an error but still returned as 0.
							completedAction?.Invoke(new Exception("request header content length is 0"));
							return result;
						}
					}
				}

				return result;
			} catch (Exception ex) {
				completedAction?.Invoke(ex);
			}

			return result;
		}

		/// <summary>
		/// End is exclusive, so the inclusive Range header uses End - 1; Start 0 and End 1024
		/// request bytes=0-1023.
		/// </summary>
		internal static HttpRequestMessage CreateHttpRequest(string url, Dictionary<string, string> headers, SplitFileInfo info)
		{
			var request = new HttpRequestMessage(HttpMethod.Get, url) {
				Headers = {
					Accept = { new MediaTypeWithQualityHeaderValue("application/octet-stream") },
					ExpectContinue = false,
					Range = new RangeHeaderValue(info.Start, info.End - 1)
				}
			};

			AddRequestHeaders(request, headers);
			return request;
		}

		/// <summary>
		/// Returns null for null arguments. It throws on timeout or a non-success status. On
		/// success the caller owns and must dispose the returned response.
		/// </summary>
		internal static HttpResponseMessage CreateHttpResponse(HttpClient client, HttpRequestMessage request, CancellationToken token, int timeOut)
		{
			if (client == null || request == null)
				return null;

			var resTask = client.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, token);
			if (!resTask.Wait(TimeSpan.FromMilliseconds(timeOut))) {
				resTask.ContinueWith(t => {
					if (t.Status == TaskStatus.RanToCompletion) t.Result.Dispose();
					else { var e = t.Exception; }
				});
				throw new Exception("CreateBlockResponse : wait http response timeout");
			}

			resTask.Result.EnsureSuccessStatusCode();
			return resTask.Result;
		}
	}
}
