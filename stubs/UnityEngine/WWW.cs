// Stand-in for UnityEngine.WWW (Unity engine): a real HTTP GET (or POST with a form) by HttpClient in the background;
// file:// URLs read the file. isDone waits for the answer, so a request is answered within the frame that asks, as
// a local server would answer between two frames. The standard http_proxy environment variable, when set, names the proxy every request goes through.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW
	{
		static readonly Dictionary<string, HttpClient> s_Clients = new Dictionary<string, HttpClient>();
		readonly Task m_Task;
		volatile bool m_Done;
		string m_Error;
		byte[] m_Bytes = new byte[0];

		public WWW(string url) : this(url, (WWWForm)null) { }
		public WWW(string url, WWWForm form)
		{
			m_Task = Task.Run(() => Fetch(url, form == null ? null : form.data, form == null ? null : form.headers["Content-Type"]));
		}

		public bool isDone { get { m_Task.Wait(); return m_Done; } }
		public string error { get { return m_Done ? m_Error : null; } }
		public string text
		{
			get
			{
				if (!m_Done) return "";
				string s = Encoding.UTF8.GetString(m_Bytes);
				return s.Length > 0 && s[0] == '\uFEFF' ? s.Substring(1) : s;
			}
		}
		public void LoadImageIntoTexture(Texture2D tex) { if (m_Done && tex != null) tex.LoadImage(m_Bytes); }

		// one client per proxy setting, so a changed http_proxy takes effect
		static HttpClient Client
		{
			get
			{
				string proxy = Environment.GetEnvironmentVariable("http_proxy") ?? "";
				lock (s_Clients)
				{
					HttpClient c;
					if (!s_Clients.TryGetValue(proxy, out c))
					{
						var handler = new HttpClientHandler { UseProxy = proxy != "" };
						if (proxy != "")
							handler.Proxy = new WebProxy(proxy);
						c = s_Clients[proxy] = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(30) };
					}
					return c;
				}
			}
		}

		async Task Fetch(string url, byte[] post, string contentType)
		{
			try
			{
				if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
					m_Bytes = File.ReadAllBytes(url.Substring(7));
				else
				{
					var req = new HttpRequestMessage(post == null ? HttpMethod.Get : HttpMethod.Post, url);
					if (post != null)
					{
						req.Content = new ByteArrayContent(post);
						req.Content.Headers.TryAddWithoutValidation("Content-Type", contentType);
					}
					using (HttpResponseMessage res = await Client.SendAsync(req))
					{
						m_Bytes = await res.Content.ReadAsByteArrayAsync();
						if (!res.IsSuccessStatusCode)
							m_Error = (int)res.StatusCode + " " + res.ReasonPhrase;
					}
				}
			}
			catch (Exception e)
			{
				m_Error = e.InnerException != null ? e.InnerException.Message : e.Message;
			}
			m_Done = true;
		}
	}
}
