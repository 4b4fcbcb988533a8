using System;
using System.Net;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;

namespace SEOTool
{
	public class GetLongKeywords
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetLastKeyword(int BaiduWait)
		{
			string text = "";
			for (int i = 0; i < ArrayClass.BaiduGate.Length; i++)
			{
				string html = this.GetString(ArrayClass.BaiduGate[i, 0]);
				// The separator is appended after every value, including empty ones.
				text = text + this.ExtractQuotedValue(html) + "¸ôÊÓ";
				Thread.Sleep(100);
			}
			return text;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string ExtractQuotedValue(string html)
		{
			string[] array = html.Split(new char[]
			{
				'\''
			});
			string result;
			if (array.Length == 3)
			{
				result = array[1];
			}
			else
			{
				result = "";
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetString(string strUrl)
		{
			try
			{
				WebClient webClient = new WebClient();
				byte[] bytes = webClient.DownloadData(strUrl);
				// Pages are decoded as UTF-8 here, unlike the gb2312 decoding in CollectThread.
				strUrl = Encoding.GetEncoding("utf-8").GetString(bytes);
			}
			catch
			{
			}
			return strUrl;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string Getlongkey(string searchkey)
		{
			string result = "";
			for (int i = 0; i < ArrayClass.BaiduGate.Length; i++)
			{
				string value = this.ExtractQuotedValue(this.GetString(ArrayClass.BaiduGate[i, 0] + new CollectThread().UrlEncodeUtf8(searchkey)));
				// Each value that is not empty takes the first unused LongKey row.
				for (int j = 0; j < 10000 && value != ""; j++)
				{
					if (ArrayClass.LongKey[j, 0] != "1")
					{
						ArrayClass.LongKey[j, 0] = "1";
						ArrayClass.LongKey[j, 1] = value;
						break;
					}
				}
				result = result + value + "¸ôÊÓ";
			}
			return result;
		}
	}
}
