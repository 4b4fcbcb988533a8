using System;
using System.Net;
using System.Runtime.CompilerServices;
using System.Text;

namespace SEOTool
{
	public class UploadServer
	{
		/// <summary>
		/// Upload failures are swallowed, so the caller cannot tell whether the post succeeded.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void UploadKeywords()
		{
			string text = "";
			for (int i = 0; i < 10000; i++)
			{
				// Used rows from source "6" are skipped when column 9 is "AAA" or column 1 is
				// "C88".
				if (ArrayClass.WebPage[i, 0] == "1" && (ArrayClass.WebPage[i, 3] != "6" || (ArrayClass.WebPage[i, 9] != "AAA" && ArrayClass.WebPage[i, 1] != "C88")))
				{
					// These rows use <#> between fields and end with <&>. All others use <C>
					// throughout.
					if (ArrayClass.WebPage[i, 9] == "CCC" && ArrayClass.WebPage[i, 1] == "B88")
					{
						text = text + ArrayClass.WebPage[i, 2] + "<#>" + ArrayClass.WebPage[i, 6] + "<#>" + ArrayClass.WebPage[i, 7] + "<#>" + ArrayClass.WebPage[i, 8] + "<#>" + ArrayClass.WebPage[i, 4] + "<#>" + ArrayClass.WebPage[i, 10] + "<#>" + ArrayClass.WebPage[i, 5] + "<#>" + ArrayClass.WebPage[i, 11] + "<#>" + ArrayClass.WebPage[i, 12] + "<#>" + ArrayClass.WebPage[i, 13] + "<&>";
					}
					else
					{
						text = text + ArrayClass.WebPage[i, 2] + "<C>" + ArrayClass.WebPage[i, 6] + "<C>" + ArrayClass.WebPage[i, 7] + "<C>" + ArrayClass.WebPage[i, 8] + "<C>" + ArrayClass.WebPage[i, 4] + "<C>" + ArrayClass.WebPage[i, 10] + "<C>" + ArrayClass.WebPage[i, 5] + "<C>" + ArrayClass.WebPage[i, 11] + "<C>" + ArrayClass.WebPage[i, 12] + "<C>" + ArrayClass.WebPage[i, 13] + "<C>";
					}
				}
			}
			// A body shorter than 10 characters is not posted, so an empty table sends nothing.
			if (text.Length >= 10)
			{
				try
				{
					WebClient webClient = new WebClient();
					StringBuilder stringBuilder = new StringBuilder();
					stringBuilder.Append("update=" + text);
					byte[] bytes = Encoding.GetEncoding("gb2312").GetBytes(stringBuilder.ToString());
					webClient.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
					webClient.UploadData("http://www.keywordhub.example/dou/update.php", "POST", bytes);
				}
				catch
				{
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void UpLoadLongServer()
		{
			string text = "";
			for (int i = 0; i < 10000; i++)
			{
				if (ArrayClass.LongKey[i, 0] == "1")
				{
					// Every used long keyword is followed by <K>, the last one included.
					text = text + ArrayClass.LongKey[i, 1] + "<K>";
				}
			}
			if (text.Length >= 10)
			{
				try
				{
					WebClient webClient = new WebClient();
					StringBuilder stringBuilder = new StringBuilder();
					stringBuilder.Append("update=" + text);
					byte[] bytes = Encoding.GetEncoding("gb2312").GetBytes(stringBuilder.ToString());
					webClient.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
					webClient.UploadData("http://www.keywordhub.example/dou/longupdate.php", "POST", bytes);
				}
				catch
				{
				}
			}
		}
	}
}
