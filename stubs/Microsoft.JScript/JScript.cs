// Stand-in for the JScript .NET runtime (Microsoft.JScript), which Mono on Debian does not ship
// and no registry here serves. It holds only the members that JSEvaluator calls and does their
// JavaScript work on strings and numbers; a C# null is JavaScript's undefined.
using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.JScript.Vsa;

namespace Microsoft.JScript.Vsa
{
	public class VsaEngine
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static VsaEngine CreateEngineWithType(RuntimeTypeHandle callingTypeHandle)
		{
			return new VsaEngine();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public RegExpConstructor GetOriginalRegExpConstructor()
		{
			return new RegExpConstructor();
		}
	}
}

namespace Microsoft.JScript
{
	public interface INeedEngine
	{
		VsaEngine GetEngine();

		void SetEngine(VsaEngine engine);
	}

	public class GlobalScope
	{
		public VsaEngine engine;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public GlobalScope(GlobalScope parent, VsaEngine engine)
		{
			this.engine = engine;
		}
	}

	public static class Package
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void JScriptPackage(string rootName, VsaEngine engine)
		{
		}
	}

	public sealed class Missing
	{
		public static readonly Missing Value = new Missing();
	}

	public class RegExpConstructor
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public RegExpObject Construct(string pattern, bool ignoreCase, bool global, bool multiline)
		{
			return new RegExpObject(new Regex(pattern, (ignoreCase ? RegexOptions.IgnoreCase : RegexOptions.None) | (multiline ? RegexOptions.Multiline : RegexOptions.None)), global);
		}
	}

	public class RegExpObject
	{
		internal Regex regex;

		internal bool global;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal RegExpObject(Regex regex, bool global)
		{
			this.regex = regex;
			this.global = global;
		}
	}

	public class ArrayObject
	{
		private object[] items;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal ArrayObject(object[] items)
		{
			this.items = items;
		}

		public object this[params object[] pars]
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				double index = Convert.ToNumber(pars[0]);
				return index >= 0 && index < this.items.Length && index == Math.Floor(index) ? this.items[(int)index] : null;
			}
		}
	}

	public static class Convert
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static object ToObject(object value, VsaEngine engine)
		{
			return value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string ToString(object value, bool explicitOK)
		{
			if (value == null || value is Missing)
			{
				return "undefined";
			}
			if (value is string || value is bool)
			{
				return value is bool ? ((bool)value ? "true" : "false") : (string)value;
			}
			return Convert.ToNumber(value).ToString("R", CultureInfo.InvariantCulture);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double ToNumber(object value)
		{
			string text = value as string;
			double result;
			if (text == null)
			{
				return value is IConvertible ? System.Convert.ToDouble(value, CultureInfo.InvariantCulture) : double.NaN;
			}
			text = text.Trim();
			if (text.Length == 0)
			{
				return 0;
			}
			return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out result) ? result : double.NaN;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double ToInteger(object value)
		{
			double number = Convert.ToNumber(value);
			return double.IsNaN(number) ? 0 : Math.Truncate(number);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int ToInt32(object value)
		{
			double number = Convert.ToInteger(value);
			return double.IsInfinity(number) ? 0 : (int)(uint)(long)(number % 4294967296.0);
		}
	}

	public class Plus
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public object EvaluatePlus(object v1, object v2)
		{
			return Plus.DoOp(v1, v2);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static object DoOp(object v1, object v2)
		{
			if (v1 is string || v2 is string)
			{
				return Convert.ToString(v1, true) + Convert.ToString(v2, true);
			}
			return Convert.ToNumber(v1) + Convert.ToNumber(v2);
		}
	}

	public class BitwiseBinary
	{
		private int operatorTok;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public BitwiseBinary(int operatorTok)
		{
			this.operatorTok = operatorTok;
		}

		/// <summary>
		/// Only token 51, ^, is held here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public object EvaluateBitwiseBinary(object v1, object v2)
		{
			if (this.operatorTok != 51)
			{
				throw new NotSupportedException();
			}
			return (double)(Convert.ToInt32(v1) ^ Convert.ToInt32(v2));
		}
	}

	public class NumericBinary
	{
		private int operatorTok;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public NumericBinary(int operatorTok)
		{
			this.operatorTok = operatorTok;
		}

		/// <summary>
		/// Only token 66, %, is held here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public object EvaluateNumericBinary(object v1, object v2)
		{
			if (this.operatorTok != 66)
			{
				throw new NotSupportedException();
			}
			return Convert.ToNumber(v1) % Convert.ToNumber(v2);
		}
	}

	public class LateBinding
	{
		public object obj;

		private string name;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public LateBinding(string name)
		{
			this.name = name;
		}

		/// <summary>
		/// Calls toString or substr on obj.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public object Call(object[] arguments, bool construct, bool brackets, VsaEngine engine)
		{
			if (this.name == "substr")
			{
				return StringPrototype.substr(this.obj, Convert.ToInteger(arguments[0]), arguments.Length > 1 ? arguments[1] : null);
			}
			if (this.name != "toString")
			{
				throw new MissingMethodException(this.name);
			}
			return Convert.ToString(this.obj, true);
		}

		/// <summary>
		/// Reads the length of a string; any other property is undefined.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public object GetNonMissingValue()
		{
			return this.name == "length" && this.obj is string ? (object)(double)((string)this.obj).Length : null;
		}
	}

	public static class StringPrototype
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static object charCodeAt(object thisob, double pos)
		{
			string text = Convert.ToString(thisob, true);
			double index = Convert.ToInteger(pos);
			return index >= 0 && index < text.Length ? (double)text[(int)index] : double.NaN;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string substr(object thisob, double start, object length)
		{
			string text = Convert.ToString(thisob, true);
			double from = Convert.ToInteger(start);
			from = Math.Min(from < 0 ? Math.Max(text.Length + from, 0) : from, text.Length);
			double count = length == null || length is Missing ? text.Length - from : Math.Min(Math.Max(Convert.ToInteger(length), 0), text.Length - from);
			return text.Substring((int)from, (int)count);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string replace(object thisob, object regExp, object replacement)
		{
			RegExpObject pattern = (RegExpObject)regExp;
			return pattern.regex.Replace(Convert.ToString(thisob, true), Convert.ToString(replacement, true), pattern.global ? -1 : 1);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static ArrayObject split(object thisob, VsaEngine engine, object separator, object limit)
		{
			string[] parts = ((RegExpObject)separator).regex.Split(Convert.ToString(thisob, true));
			object[] items = new object[limit == null || limit is Missing ? parts.Length : Math.Min(parts.Length, (uint)Convert.ToInt32(limit))];
			Array.Copy(parts, items, items.Length);
			return new ArrayObject(items);
		}
	}

	public static class StringConstructor
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string fromCharCode(params object[] args)
		{
			StringBuilder result = new StringBuilder();
			foreach (object code in args)
			{
				result.Append((char)(ushort)Convert.ToInt32(code));
			}
			return result.ToString();
		}
	}

	public static class GlobalObject
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string escape(object @string)
		{
			StringBuilder result = new StringBuilder();
			foreach (char c in Convert.ToString(@string, true))
			{
				if (c < 128 && (char.IsLetterOrDigit(c) || "@*_+-./".IndexOf(c) > -1))
				{
					result.Append(c);
				}
				else
				{
					result.Append(c < 256 ? "%" + ((int)c).ToString("X2") : "%u" + ((int)c).ToString("X4"));
				}
			}
			return result.ToString();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string unescape(object @string)
		{
			return Regex.Replace(Convert.ToString(@string, true), "%u([0-9A-Fa-f]{4})|%([0-9A-Fa-f]{2})", delegate(Match match)
			{
				return ((char)int.Parse(match.Groups[1].Value + match.Groups[2].Value, NumberStyles.HexNumber)).ToString();
			});
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static double parseInt(object @string, object radix)
		{
			Match match = Regex.Match(Convert.ToString(@string, true), "^\\s*([-+]?)(.*)", RegexOptions.Singleline);
			string text = match.Groups[2].Value.ToLowerInvariant();
			int r = Convert.ToInt32(radix);
			if ((r == 0 || r == 16) && text.StartsWith("0x"))
			{
				text = text.Substring(2);
				r = 16;
			}
			r = r == 0 ? 10 : r;
			double result = double.NaN;
			foreach (char c in text)
			{
				int digit = "0123456789abcdefghijklmnopqrstuvwxyz".IndexOf(c);
				if (digit < 0 || digit >= r || r < 2 || r > 36)
				{
					break;
				}
				result = (double.IsNaN(result) ? 0 : result) * r + digit;
			}
			return match.Groups[1].Value == "-" ? -result : result;
		}
	}
}
