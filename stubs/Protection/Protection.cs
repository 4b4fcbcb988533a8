// Stand-in for the string-hiding protector's runtime, which is not in these sources. It starts
// nothing and decodes nothing: every hidden string reads as empty.
using System.Runtime.CompilerServices;

internal static class RuntimeBootstrap
{
	private static bool initialized;

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void Initialize()
	{
		if (RuntimeBootstrap.initialized)
		{
			return;
		}
		RuntimeBootstrap.initialized = true;
	}
}

namespace StringTable
{
	internal static class c
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string Ygi2Fh0hm(int id)
		{
			return "";
		}
	}
}
