using System;
using System.Runtime.CompilerServices;

namespace JSEvaluator.Example
{
	/// <summary>
	/// Prints DecodeString(text, key) for the text and key given as arguments.
	/// </summary>
	internal static class Program
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void Main(string[] args)
		{
			Console.WriteLine(new JSEvaluator().DecodeString(args[0], args[1]));
		}
	}
}
