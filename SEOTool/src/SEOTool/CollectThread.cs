using System;
using System.Net;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace SEOTool
{
	/// <summary>
	/// Most methods here read or write rows of the static ArrayClass.WebPage table, where column 2
	/// holds the keyword.
	/// </summary>
	public class CollectThread
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string BaiduCollect(int i, bool isKeyWordGroup)
		{
			string result;
			try
			{
				// The keyword is escaped from the system default code page bytes before the
				// request.
				string html = this.GetString("http://www.baidu.com/s?wd=" + this.UrlEncode(ArrayClass.WebPage[i, 2]));
				string searchUrl = "http://www.baidu.com/s?wd=" + ArrayClass.WebPage[i, 2] + "&rn=100";
				MatchCollection matchCollection;
				if (html.IndexOf("noresult_part1_container") > -1)
				{
					matchCollection = Regex.Matches(html, "ìPager.ShowText\\('\\d+'[^hH]+[hH][tT][tT][pP]://(.*?)\\s'", RegexOptions.IgnoreCase);
				}
				else
				{
					matchCollection = Regex.Matches(html, StringTable.c.Ygi2Fh0hm(182), RegexOptions.IgnoreCase);
				}
				foreach (Match match in matchCollection)
				{
					// Each match overwrites column 10, so only the last match is kept.
					ArrayClass.WebPage[i, 10] = match.Groups[1].Value.Replace("<span class=\\\"j_invalid_highlight\\\">", "").Replace("</span>", "");
				}
				if (ArrayClass.WebPage[i, 10] == "×")
				{
					ArrayClass.WebPage[i, 10] = "0,0,0";
				}
				if (!isKeyWordGroup)
				{
					if (html.IndexOf("wordlist") > 0)
					{
						foreach (Match match in Regex.Matches(html, "(.*?)[sS]+", RegexOptions.IgnoreCase))
						{
							this.AddKeyWord(match.Groups[1].Value, "doucet");
						}
					}
				}
				// num is not reset before the second counting block, so when both markers appear,
				// column 5 also includes the first block's matches.
				int num = 0;
				if (html.IndexOf("'results'") > 0)
				{
					foreach (Match match in Regex.Matches(html, ">ÅÅÅÄÚËROW ><TABLE cellspacing=.0. cellpadding=.0. bgcolor=[[]#0000cc[]][> ]+<TBODY>", RegexOptions.IgnoreCase))
					{
						num++;
					}
					// Integer division, so 7 matches store 3.
					ArrayClass.WebPage[i, 5] = (num / 2).ToString();
				}
				if (html.IndexOf("class=\"caption\"") > 0)
				{
					foreach (Match match in Regex.Matches(html, "[sS]+", RegexOptions.IgnoreCase))
					{
						num++;
					}
					ArrayClass.WebPage[i, 5] = num.ToString();
				}
				if (html.IndexOf("<td ") > -1)
				{
					int num2 = 0;
					int num3 = 0;
					foreach (Match match in Regex.Matches(html, "(http:(.*?))(...</A</FONT>|...</A>)", RegexOptions.IgnoreCase))
					{
						string link = match.Groups[1].Value.Replace("<span class=\\\"j_invalid_highlight\\\">", "").Replace("</span>", "");
						if (link.IndexOf("360.") > -1)
						{
							if (num3 < 10 && link.IndexOf(".htm") > -1)
							{
								num2++;
							}
							else if (link.Length == link.IndexOf(".com") + 1)
							{
								num2++;
							}
							num3++;
						}
					}
					if (num3 != 99)
					{
						num2++;
					}
					ArrayClass.WebPage[i, 11] = num2.ToString();
					if (num2 != 0 && ArrayClass.WebPage[i, 10] != "0,0,0")
					{
						// Example: column 10 "12345" gives an order of magnitude of 4 and num2 3, so
						// 4*0.3 + 3*0.07 = 1.41, which rounds to 1. A non-numeric column 10 makes
						// int.Parse throw into the catch.
						ArrayClass.WebPage[i, 12] = Convert.ToInt32(this.OrderOfMagnitude(ArrayClass.WebPage[i, 10]) * 0.3 + num2 * 0.07).ToString();
					}
				}
				result = searchUrl;
			}
			catch
			{
				// On any exception the caller gets the keyword plus this fixed marker instead of
				// the URL.
				result = ArrayClass.WebPage[i, 2] + "ÂÏÂÏÂÏÂÏÂÏÂÏ";
			}
			return result;
		}

		/// <summary>
		/// Every byte is escaped, letters included, so "a" becomes %61.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string UrlEncode(string IndexKey)
		{
			byte[] bytes = Encoding.Default.GetBytes(IndexKey);
			IndexKey = "";
			int i = 0;
			while (i < bytes.Length)
			{
				IndexKey += "%";
				IndexKey += bytes[i].ToString("X");
				i++;
			}
			return IndexKey;
		}

		/// <summary>
		/// Same escaping as UrlEncode, but over UTF-8 bytes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string UrlEncodeUtf8(string IndexKey)
		{
			byte[] bytes = Encoding.UTF8.GetBytes(IndexKey);
			IndexKey = "";
			int i = 0;
			while (i < bytes.Length)
			{
				IndexKey += "%";
				IndexKey += bytes[i].ToString("X");
				i++;
			}
			return IndexKey;
		}

		/// <summary>
		/// The return value is the number of divisions by ten plus one if the remaining leading
		/// value is above 4. For example, 12345 gives 4, 56789 gives 5 and 100 gives 2. Text that
		/// is not an integer throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int OrderOfMagnitude(string instring)
		{
			int result = int.Parse(instring);
			int num = 0;
			while (result > 10)
			{
				result /= 10;
				num++;
			}
			if (result > 4)
			{
				num++;
			}
			return num;
		}

		/// <summary>
		/// On failure the URL itself comes back, so the marker checks in callers find nothing.
		/// Pages are decoded as gb2312.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetString(string strUrl)
		{
			try
			{
				WebClient webClient = new WebClient();
				byte[] bytes = webClient.DownloadData(strUrl);
				strUrl = Encoding.GetEncoding("gb2312").GetString(bytes);
			}
			catch
			{
			}
			return strUrl;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddKeyWord(string addkeyword, string fromweb)
		{
			// Keywords are accepted while the count is at most 2000.
			if (ArrayClass.GetKeywordsCount <= 2000)
			{
				addkeyword = addkeyword.Replace("³ç¾ÆºÅ", "").Replace("ÉúÒâÁÄÌì", "");
				// This waits on a plain static flag, so every return below must clear IsLock or
				// later callers wait forever.
				while (ArrayClass.IsLock)
				{
					Thread.Sleep(10);
				}
				ArrayClass.IsLock = true;
				if (ArrayClass.MustHave != "")
				{
					// With "&&" the keyword passes if it contains at least one listed part.
					if (ArrayClass.MustHave.IndexOf("&&") > -1)
					{
						bool anyFound = false;
						foreach (string part in Regex.Split(ArrayClass.MustHave, "&&", RegexOptions.IgnoreCase))
						{
							if (addkeyword.IndexOf(part) > -1)
							{
								anyFound = true;
							}
						}
						if (!anyFound)
						{
							ArrayClass.IsLock = false;
							return;
						}
					}
					if (ArrayClass.MustHave.IndexOf("||") > -1)
					{
						bool allFound = true;
						foreach (string part in Regex.Split(ArrayClass.MustHave, "\\|\\|", RegexOptions.IgnoreCase))
						{
							if (addkeyword.IndexOf(part) < 0)
							{
								allFound = false;
							}
						}
						if (!allFound)
						{
							ArrayClass.IsLock = false;
							return;
						}
					}
					// A MustHave with neither separator must appear whole in the keyword.
					if (addkeyword.IndexOf(ArrayClass.MustHave) < 0 && ArrayClass.MustHave.IndexOf("&&") < 0 && ArrayClass.MustHave.IndexOf("||") < 0)
					{
						ArrayClass.IsLock = false;
						return;
					}
				}
				if (addkeyword.Length < 1)
				{
					ArrayClass.IsLock = false;
				}
				else
				{
					int row;
					// Only used rows (column 0 "1") count as duplicates. row reaches 10000 only
					// when none match.
					for (row = 0; row < 10000; row++)
					{
						if (addkeyword == ArrayClass.WebPage[row, 2] && ArrayClass.WebPage[row, 0] == "1")
						{
							break;
						}
					}
					if (row == 10000)
					{
						// The first row marked "0" is taken. If all 10000 rows are used, the
						// keyword is dropped.
						for (int j = 0; j < 10000; j++)
						{
							if (ArrayClass.WebPage[j, 0] == "0")
							{
								ArrayClass.WebPage[j, 0] = "1";
								ArrayClass.WebPage[j, 1] = "1";
								ArrayClass.WebPage[j, 2] = addkeyword;
								ArrayClass.WebPage[j, 3] = fromweb;
								ArrayClass.IsLock = false;
								ArrayClass.GetKeywordsCount++;
								return;
							}
						}
						ArrayClass.IsLock = false;
					}
					else
					{
						ArrayClass.IsLock = false;
					}
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SosoIndex(string keyword)
		{
			string html = this.GetString("http://news.soso.com/newssearch.q?w=" + this.UrlEncode(keyword));
			if (html.IndexOf("zoom:1;float:right") > 0)
			{
				MatchCollection matchCollection = Regex.Matches(html, "([0-9]{2,100})个资料", RegexOptions.IgnoreCase);
				int position = 1;
				foreach (Match match in matchCollection)
				{
					// position is 1-based, so with 10 matches, numbers 4 to 10 (the last seven) are
					// summed. Sosoweekindex is never reset here, so repeated calls accumulate.
					if (position > matchCollection.Count - 7)
					{
						this.Sosoweekindex += int.Parse(match.Groups[1].Value);
					}
					if (position == matchCollection.Count)
					{
						this.Sosodayindex = int.Parse(match.Groups[1].Value);
					}
					position++;
				}
			}
		}

		public int Sosodayindex;

		public int Sosoweekindex;
	}
}
