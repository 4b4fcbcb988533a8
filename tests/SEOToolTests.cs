using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using SEOTool;
using WebStandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>
	/// Runs the real classes against the stand-in web server, reached as the HTTP proxy; every
	/// test starts from empty tables.
	/// </summary>
	public class SEOToolTests
	{
		static SEOToolTests()
		{
			TcpListener free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			int port = ((IPEndPoint)free.LocalEndpoint).Port;
			free.Stop();
			StandIn.Start(port);
			WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port + "/");
		}

		public SEOToolTests()
		{
			Array.Clear(ArrayClass.WebPage, 0, ArrayClass.WebPage.Length);
			Array.Clear(ArrayClass.LongKey, 0, ArrayClass.LongKey.Length);
			for (int i = 0; i < 10000; i++)
			{
				ArrayClass.WebPage[i, 0] = "0";
				ArrayClass.WebPage[i, 10] = "×";
			}
			ArrayClass.MustHave = "";
			ArrayClass.GetKeywordsCount = 0;
			StandIn.Records.Clear();
		}

		private static List<string> UsedKeywords()
		{
			List<string> keywords = new List<string>();
			for (int i = 0; i < 10000 && ArrayClass.WebPage[i, 0] == "1"; i++)
			{
				keywords.Add(ArrayClass.WebPage[i, 2]);
			}
			return keywords;
		}

		[Fact]
		public void CollectInTheWindowFillsTheKeywordRowAndItsRelatedRows()
		{
			using (SEOTool.SEOTool window = new SEOTool.SEOTool())
			{
				window.Show();
				window.keywordBox.Text = "网站";
				window.collectButton.PerformClick();
				window.collector.Join();
				Application.DoEvents();
				Assert.Equal("网站", ArrayClass.WebPage[0, 2]);
				Assert.Equal("3", ArrayClass.WebPage[0, 11]);
				Assert.Contains("网站排名", UsedKeywords());
				Assert.Equal(UsedKeywords().Count, window.rowList.Items.Count);
			}
		}

		[Fact]
		public void BaiduCollectReadsResultsAndNoResultPages()
		{
			CollectThread collect = new CollectThread();
			collect.AddKeyWord("网站", "seed");
			// Hidden string 182 reads as empty, so column 10 is empty and the score step throws.
			Assert.Equal("网站ÂÏÂÏÂÏÂÏÂÏÂÏ", collect.BaiduCollect(0, true));
			Assert.Equal(new string[] { "网站" }, UsedKeywords());
			collect.BaiduCollect(0, false);
			Assert.Equal(new string[] { "网站", "<div cla", "=\"caption\" id=wordli", "网站排名", "网站工具", "网站查询" }, UsedKeywords());
			Assert.Equal("doucet", ArrayClass.WebPage[3, 3]);
			Assert.Equal("5", ArrayClass.WebPage[0, 5]);
			Assert.Equal("3", ArrayClass.WebPage[0, 11]);
			Assert.Equal("http://www.baidu.com/s?wd=网站排名&rn=100", collect.BaiduCollect(3, false));
			Assert.Equal(new string[] { "17284", "1", "1" }, new string[] { ArrayClass.WebPage[3, 10], ArrayClass.WebPage[3, 11], ArrayClass.WebPage[3, 12] });
		}

		[Fact]
		public void SosoIndexReadsTheLastDayAndTheLastSevenDays()
		{
			CollectThread collect = new CollectThread();
			collect.SosoIndex("ab");
			Assert.Equal(102, collect.Sosodayindex);
			Assert.Equal(504, collect.Sosoweekindex);
		}

		[Fact]
		public void AddKeyWordAppliesMustHaveAndDropsDuplicatesAndEmptyKeywords()
		{
			CollectThread collect = new CollectThread();
			ArrayClass.MustHave = "网";
			collect.AddKeyWord("优化", "t");
			collect.AddKeyWord("网站", "t");
			ArrayClass.MustHave = "优&&排";
			collect.AddKeyWord("网站排名", "t");
			collect.AddKeyWord("网站查询", "t");
			ArrayClass.MustHave = "网||优";
			collect.AddKeyWord("网站", "t");
			collect.AddKeyWord("网站优化", "t");
			collect.AddKeyWord("优化", "t");
			ArrayClass.MustHave = "";
			collect.AddKeyWord("", "t");
			Assert.Equal(new string[] { "网站", "网站排名", "网站优化" }, UsedKeywords());
			Assert.Equal(3, ArrayClass.GetKeywordsCount);
			Assert.False(ArrayClass.IsLock);
		}

		[Fact]
		public void UploadKeywordsPostsBothRecordFormsAndNothingForAnEmptyTable()
		{
			UploadServer upload = new UploadServer();
			upload.UploadKeywords();
			Assert.Empty(StandIn.Records);
			CollectThread collect = new CollectThread();
			collect.AddKeyWord("网站", "seed");
			collect.AddKeyWord("优化", "6");
			collect.AddKeyWord("排名", "6");
			ArrayClass.WebPage[0, 13] = "a";
			ArrayClass.WebPage[1, 9] = "CCC";
			ArrayClass.WebPage[1, 1] = "B88";
			ArrayClass.WebPage[2, 9] = "AAA";
			upload.UploadKeywords();
			Assert.Equal(new string[] { "update: 网站 |  |  |  |  | × |  |  |  | a", "update: 优化 |  |  |  |  | × |  |  |  | " }, StandIn.Records);
		}

		[Fact]
		public void LongKeywordsFillLongKeyAndReachTheHub()
		{
			GetLongKeywords longKeywords = new GetLongKeywords();
			Assert.Equal("网站排行榜大全¸ôÊÓ", longKeywords.Getlongkey("网站"));
			Assert.Equal(new string[] { "1", "网站排行榜大全" }, new string[] { ArrayClass.LongKey[0, 0], ArrayClass.LongKey[0, 1] });
			Assert.Equal("网站排行榜大全¸ôÊÓ", longKeywords.GetLastKeyword(0));
			new UploadServer().UpLoadLongServer();
			Assert.Equal(new string[] { "longupdate: 网站排行榜大全" }, StandIn.Records);
		}
	}
}
