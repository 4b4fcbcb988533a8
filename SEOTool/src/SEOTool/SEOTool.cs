using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace SEOTool
{
	/// <summary>
	/// The main window: collects keywords into ArrayClass.WebPage, reads the Soso index and the
	/// long keywords, and uploads both tables.
	/// </summary>
	public class SEOTool : Office2007Form
	{
		internal TextBox keywordBox = new TextBox();

		internal TextBox mustHaveBox = new TextBox();

		internal CheckBox groupBox = new CheckBox();

		internal Button collectButton = new Button();

		internal Button sosoButton = new Button();

		internal Button longButton = new Button();

		internal Button uploadButton = new Button();

		internal ListView rowList = new ListView();

		internal TextBox outputBox = new TextBox();

		internal Thread collector;

		private string[] results = new string[10000];

		private CollectThread collect = new CollectThread();

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SEOTool()
		{
			this.Text = "SEOTool";
			this.Width = 900;
			this.Height = 600;
			this.groupBox.Text = "Keyword group";
			this.groupBox.AutoSize = true;
			this.longButton.AutoSize = true;
			this.collectButton.Text = "Collect";
			this.sosoButton.Text = "Soso";
			this.longButton.Text = "Long keywords";
			this.uploadButton.Text = "Upload";
			this.collectButton.Click += new EventHandler(this.collectButton_Click);
			this.sosoButton.Click += new EventHandler(this.sosoButton_Click);
			this.longButton.Click += new EventHandler(this.longButton_Click);
			this.uploadButton.Click += new EventHandler(this.uploadButton_Click);
			FlowLayoutPanel bar = new FlowLayoutPanel();
			bar.Dock = DockStyle.Top;
			bar.Height = 32;
			bar.Controls.AddRange(new Control[] { new Label { Text = "Keyword", AutoSize = true }, this.keywordBox, new Label { Text = "Must have", AutoSize = true }, this.mustHaveBox, this.groupBox, this.collectButton, this.sosoButton, this.longButton, this.uploadButton });
			this.rowList.Dock = DockStyle.Fill;
			this.rowList.View = View.Details;
			foreach (string title in new string[] { "Keyword", "Source", "Column 5", "Column 10", "Column 11", "Column 12", "Result" })
			{
				this.rowList.Columns.Add(title, 110);
			}
			this.outputBox.Dock = DockStyle.Bottom;
			this.outputBox.Multiline = true;
			this.outputBox.Height = 100;
			this.outputBox.ReadOnly = true;
			this.Controls.AddRange(new Control[] { this.rowList, this.outputBox, bar });
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void collectButton_Click(object sender, EventArgs e)
		{
			ArrayClass.MustHave = this.mustHaveBox.Text;
			this.collect.AddKeyWord(this.keywordBox.Text, "seed");
			bool isKeyWordGroup = this.groupBox.Checked;
			this.collector = new Thread(delegate()
			{
				for (int i = 0; i < 10000 && ArrayClass.WebPage[i, 0] == "1"; i++)
				{
					this.results[i] = this.collect.BaiduCollect(i, isKeyWordGroup);
					this.BeginInvoke(new MethodInvoker(this.ShowRows));
				}
			});
			this.collector.IsBackground = true;
			this.collector.Start();
			this.ShowRows();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowRows()
		{
			this.rowList.BeginUpdate();
			this.rowList.Items.Clear();
			for (int i = 0; i < 10000 && ArrayClass.WebPage[i, 0] == "1"; i++)
			{
				this.rowList.Items.Add(new ListViewItem(new string[] { ArrayClass.WebPage[i, 2], ArrayClass.WebPage[i, 3], ArrayClass.WebPage[i, 5], ArrayClass.WebPage[i, 10], ArrayClass.WebPage[i, 11], ArrayClass.WebPage[i, 12], this.results[i] }));
			}
			this.rowList.EndUpdate();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void sosoButton_Click(object sender, EventArgs e)
		{
			CollectThread soso = new CollectThread();
			soso.SosoIndex(this.keywordBox.Text);
			this.outputBox.Text = "Soso day index: " + soso.Sosodayindex + ", week: " + soso.Sosoweekindex;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void longButton_Click(object sender, EventArgs e)
		{
			GetLongKeywords longKeywords = new GetLongKeywords();
			longKeywords.Getlongkey(this.keywordBox.Text);
			string text = "Long keywords:";
			for (int i = 0; i < 10000; i++)
			{
				if (ArrayClass.LongKey[i, 0] == "1")
				{
					text = text + " " + ArrayClass.LongKey[i, 1];
				}
			}
			this.outputBox.Text = text + Environment.NewLine + "Last: " + longKeywords.GetLastKeyword(0);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void uploadButton_Click(object sender, EventArgs e)
		{
			UploadServer upload = new UploadServer();
			upload.UploadKeywords();
			upload.UpLoadLongServer();
			this.outputBox.Text = "Uploaded.";
		}
	}
}
