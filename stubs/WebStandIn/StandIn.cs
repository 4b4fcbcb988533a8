// Stand-in for the search pages (www.baidu.com, suggestion.baidu.com, news.soso.com) and the
// keyword hub (www.keywordhub.example) that SEOTool reaches, run as its HTTP proxy. Its pages
// are made from the request alone; it searches nothing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;

namespace WebStandIn
{
	public static class StandIn
	{
		/// <summary>
		/// The records posted to the keyword hub, each as "update: " or "longupdate: " and its
		/// fields joined by " | ".
		/// </summary>
		public static readonly List<string> Records = new List<string>();

		/// <summary>
		/// The keywords that get a results page; every other keyword gets a no-result page.
		/// </summary>
		private static readonly string[] Words = new string[] { "keyword", "网站", "优化" };

		private static string lastSuggestion = "";

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void Main(string[] args)
		{
			int port = args.Length > 0 ? int.Parse(args[0]) : 18080;
			StandIn.Start(port);
			Console.WriteLine("Listening on port " + port);
			Thread.Sleep(Timeout.Infinite);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Start(int port)
		{
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add("http://*:" + port + "/");
			listener.Start();
			Thread thread = new Thread(delegate()
			{
				while (true)
				{
					HttpListenerContext context = listener.GetContext();
					try
					{
						StandIn.Answer(context);
					}
					catch (Exception e)
					{
						Console.WriteLine(e.Message);
						context.Response.StatusCode = 500;
					}
					context.Response.Close();
				}
			});
			thread.IsBackground = true;
			thread.Start();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void Answer(HttpListenerContext context)
		{
			Uri url = context.Request.Url;
			string raw = context.Request.RawUrl;
			string query = raw.IndexOf('?') < 0 ? "" : raw.Substring(raw.IndexOf('?') + 1);
			Encoding encoding = Encoding.GetEncoding("gb2312");
			string page;
			if (url.Host == "www.baidu.com" && url.AbsolutePath == "/s")
			{
				page = StandIn.SearchPage(HttpUtility.ParseQueryString(query, Encoding.Default)["wd"] ?? "");
			}
			else if (url.Host == "news.soso.com" && url.AbsolutePath == "/newssearch.q")
			{
				int length = (HttpUtility.ParseQueryString(query, Encoding.Default)["w"] ?? "").Length;
				page = "<div style=\"zoom:1;float:right\">\n";
				for (int day = 1; day <= 10; day++)
				{
					// The last day gives the day index; the last seven add up to the week.
					page += "<p>" + (day * 10 + length) + "个资料</p>\n";
				}
			}
			else if (url.Host == "suggestion.baidu.com" && url.AbsolutePath == "/su")
			{
				string keyword = HttpUtility.ParseQueryString(query, Encoding.UTF8)["wd"] ?? "";
				StandIn.lastSuggestion = keyword == "" ? StandIn.lastSuggestion : keyword + "排行榜大全";
				encoding = Encoding.UTF8;
				page = "window.baidu.sug('" + StandIn.lastSuggestion + "');";
			}
			else if (url.Host == "www.keywordhub.example" && context.Request.HttpMethod == "POST" && url.AbsolutePath.StartsWith("/dou/"))
			{
				string body = new StreamReader(context.Request.InputStream, encoding).ReadToEnd();
				StandIn.Keep(url.AbsolutePath.Substring(5).Replace(".php", ""), body.Substring(body.IndexOf('=') + 1));
				page = "ok";
			}
			else
			{
				context.Response.StatusCode = 404;
				page = "not found";
			}
			byte[] bytes = encoding.GetBytes(page);
			context.Response.OutputStream.Write(bytes, 0, bytes.Length);
		}

		/// <summary>
		/// A keyword in Words gets a results page: related searches ended by "s", the markers that
		/// BaiduCollect looks for, and one result link on a 360. host for each of its characters.
		/// Any other keyword gets a no-result page whose count is 4321 times its length.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string SearchPage(string keyword)
		{
			if (Array.IndexOf(StandIn.Words, keyword) < 0)
			{
				return "<div id=noresult_part1_container></div>\n<script>ìPager.ShowText('1', 'http://" + keyword.Length * 4321 + " ');</script>\n<table><tr><td width=1></td></tr></table>\n";
			}
			string page = "<div class=\"caption\" id=wordlist>\n" + keyword + "排名s" + keyword + "工具s" + keyword + "查询s\n</div>\n<table>\n";
			for (int i = 0; i < keyword.Length; i++)
			{
				page += "<tr><td width=1><a href=\"http://www.360.cn/" + i + ".htm\">http://www.360.cn/" + i + ".htm</A></td></tr>\n";
			}
			return page + "<tr><td width=1><a href=\"http://www.example.com/\">http://www.example.com/</A></td></tr>\n</table>\n";
		}

		/// <summary>
		/// Splits a posted body into the records that UploadServer writes: ten fields each ended by
		/// &lt;C&gt;, fields joined by &lt;#&gt; and ended by &lt;&amp;&gt;, or long keywords each
		/// ended by &lt;K&gt;.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void Keep(string name, string body)
		{
			List<string> fields = new List<string>();
			string[] parts = Regex.Split(body, "(<C>|<#>|<&>|<K>)");
			for (int i = 0; i < parts.Length; i++)
			{
				// Split keeps each separator at an odd index, between the fields.
				if (i % 2 == 0)
				{
					fields.Add(parts[i]);
				}
				else if (parts[i] == "<&>" || parts[i] == "<K>" || (parts[i] == "<C>" && fields.Count == 10))
				{
					string record = name + ": " + string.Join(" | ", fields);
					StandIn.Records.Add(record);
					Console.WriteLine(record);
					fields.Clear();
				}
			}
		}
	}
}
