using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace SEOTool
{
	internal static class Program
	{
		[STAThread]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void Main()
		{
			Application.EnableVisualStyles();
			// Visual-style and text-rendering defaults must be set before Application.Run creates
			// the first window.
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new SEOTool());
		}
	}
}
