using System;
using System.Runtime.CompilerServices;

namespace SEOTool
{
	/// <summary>
	/// The tables shared by the collect, long-keyword and upload jobs. A WebPage row is used when
	/// column 0 is "1"; column 10 "×" means nothing found yet.
	/// </summary>
	public static class ArrayClass
	{
		public static string[,] WebPage = new string[10000, 14];

		public static string[,] LongKey = new string[10000, 2];

		public static string[,] BaiduGate = new string[,] { { "http://suggestion.baidu.com/su?wd=" } };

		public static string MustHave = "";

		public static bool IsLock;

		public static int GetKeywordsCount;

		[MethodImpl(MethodImplOptions.NoInlining)]
		static ArrayClass()
		{
			for (int i = 0; i < 10000; i++)
			{
				ArrayClass.WebPage[i, 0] = "0";
				ArrayClass.WebPage[i, 10] = "×";
			}
		}
	}
}
