using System;
using Xunit;

namespace Tests
{
	public class JSEvaluatorTests
	{
		[Fact]
		public void DecodeStringXorsThePairsWithTheKeyAndUnescapes()
		{
			// "%u4E2D%u6587 text" XORed with the digits of "9798" (the char codes of "ab") and the
			// tail, then the tail ABCDEFGHIJKLM.
			Assert.Equal("中文 text", new JSEvaluator.JSEvaluator().DecodeString("2C723D4D32442575363538372074657874ABCDEFGHIJKLM", "ab"));
		}
	}
}
