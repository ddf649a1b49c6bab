using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Web;

#if SLIDEGEN
namespace Lormevik.SlideGen.Office.Authentication
#else
namespace Lormevik.DocGen.Office.Authentication
#endif
{
	/// <summary>
	/// Allows easy repeated execution of Http web requests to handle the lack of web requests, or client libraries.
	/// Fully supports logic sequences where additional requests are dependent upon results of prior requests.
	/// </summary>
	public class SimpleWebRequest : IDisposable
	{
		public string Url { get; set; }
		public Assembly CallingApp { get; set; }

		private readonly CookieContainer _cookies = new CookieContainer();
		public CookieContainer Cookies
		{
			get { return _cookies; }
		}

		/// <summary>
		/// Url must be absolute, or the Uri constructor throws.
		/// </summary>
		public CookieCollection CurrentCookies
		{
			get { return Cookies.GetCookies(new Uri(Url)); }
		}

		/// <summary>
		/// Gets or sets the timeout of the request.
		/// </summary>
		public TimeSpan Timeout { get; set; }

		/// <summary>
		/// Rebuilds the internal web request.
		/// </summary>
		private void RebuildRequest()
		{
			// A new request is built for each attempt because an HttpWebRequest cannot be sent
			// twice. The shared cookie container carries cookies from one request to the next.
			_req = (HttpWebRequest)WebRequest.Create(Url);
			string spAgentVersion = "1.2";
			if (CallingApp != null)
			{
				Version ver = CallingApp.GetName().Version;
				spAgentVersion = ver.Major + "." + ver.Minor;
			}
			_req.UserAgent = "Mozilla/5.0 " + "EXAMPLE-OFFICE-CLIENT-ADDIN/" + spAgentVersion;
			_req.Accept = "*/*, text/html, application/xhtml+xml, application/xml";
			// The default 10-second Timeout becomes 10000 ms.
			_req.Timeout = (int)Math.Round(this.Timeout.TotalMilliseconds, 0);
			_req.MaximumAutomaticRedirections = 100;
			// This limit is in kilobytes, so 1000 allows about 1 MB of headers.
			_req.MaximumResponseHeadersLength = 1000;
			_req.CookieContainer = Cookies;
		}

		#region IDisposable Members

		private HttpWebRequest _req;
		private HttpWebResponse _resp;

		/// <summary>
		/// Initializes a new <see cref="SimpleWebRequest"/> that will perform the Post method.
		/// </summary>
		/// <param name="callingApp">The application that is calling all of these web requests. This is used for user agent identification.</param>
		/// <param name="url">The base URL for these requests.</param>
		public SimpleWebRequest(Assembly callingApp, string url)
		{
			Url = url;
			CallingApp = callingApp;
			Timeout = TimeSpan.FromSeconds(10);
		}

		/// <summary>
		/// Posts data, using the specified URI and POST data.
		/// </summary>
		/// <param name="postData">The data to post to the page.</param>
		/// <returns>An HTML document that was returned from the web page that the request is performed against.</returns>
		public string Post(IDictionary<string, string> postData, int maxReries = 10)
		{
			var argumentSeparator = "";
			var accumulator = new StringBuilder();
			// Pairs with an empty or null key or value are left out, e.g. {a:"1", b:""} posts
			// "a=1".
			if (postData != null)
			{
				foreach (string key in postData.Keys)
				{
					string value = postData[key];
					if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(value))
					{
						accumulator.Append(argumentSeparator);
						accumulator.Append(HttpUtility.UrlEncode(key));
						accumulator.Append("=");
						accumulator.Append(HttpUtility.UrlEncode(value));
						argumentSeparator = "&";
					}
				}
			}
			return Post(accumulator.ToString(), maxReries);
		}

		/// <summary>
		/// Posts data, using the specified URI and POST data.
		/// </summary>
		/// <param name="postData">The data to post to the page.</param>
		/// <returns>An HTML document that was returned from the web page that the request is performed against.</returns>
		public string Post(string postData, int maxRetries = 10)
		{
			// Only timeouts are retried, recognised by "timed out" in the message; other web
			// errors rethrow at once. maxRetries counts all attempts, so 10 allows up to ten tries
			// and 1 or less allows one.
			int retries = 0;
			while (true)
			{
				// Keeps the Windows Forms UI responsive between attempts, but this also lets other
				// UI handlers run during the call.
				System.Windows.Forms.Application.DoEvents();
				try
				{
					RebuildRequest();
					byte[] data = Encoding.UTF8.GetBytes(postData);
					_req.ContentType = "application/x-www-form-urlencoded";
					_req.ContentLength = data.Length;
					_req.Method = "POST";
					using (var writer = new BinaryWriter(_req.GetRequestStream()))
					{
						writer.Write(data, 0, data.Length);
						writer.Flush();
					}
					// Releases the previous response before the new one replaces it.
					DisposeResponse();

					_resp = (HttpWebResponse)_req.GetResponse();
					string docStr;
					using (var reader = new StreamReader(_resp.GetResponseStream()))
					{
						docStr = reader.ReadToEnd();
					}
					// Follows redirects, so the next call and CurrentCookies use the final
					// address.
					Url = _resp.ResponseUri.ToString();
					return docStr;
				}
				catch (WebException ex)
				{
					retries++;
					if (retries >= maxRetries || !ex.Message.Contains("timed out"))
						throw;
				}
			}
		}

		/// <summary>
		/// Gets the page at a specified URL.
		/// This will also get the cookies to use for subsequent requests.
		/// </summary>
		/// <returns>An HTML document that was returned from the web page that the request is performed against.</returns>
		public string Get(int maxRetries = 10)
		{
			int retries = 0;
			while (true)
			{
				System.Windows.Forms.Application.DoEvents();
				try
				{
					RebuildRequest();
					DisposeResponse();

					_resp = (HttpWebResponse)_req.GetResponse();
					string docStr;
					using (var reader = new StreamReader(_resp.GetResponseStream()))
					{
						docStr = reader.ReadToEnd();
					}
					Url = _resp.ResponseUri.ToString();
					return docStr;
				}
				catch (WebException ex)
				{
					// Closes the error response so its connection is freed before a retry.
					if (ex.Response != null)
					{
						ex.Response.Close();
					}
					
					retries++;
					if (retries >= maxRetries || !ex.Message.Contains("timed out"))
						throw;
				}
			}
		}

		private void DisposeResponse()
		{
			if (_resp != null)
			{
				_resp.Dispose();
			}
			_resp = null;
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				DisposeResponse();
				_req = null;
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion
	}
}
