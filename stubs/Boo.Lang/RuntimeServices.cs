// Replacement for Boo's runtime library (Boo.Lang.Runtime.RuntimeServices): only the members the game's scripts call.
using System;
using System.Globalization;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		// The string followed by the object's text, numbers written as the invariant culture writes them.
		public static string op_Addition(string left, object right)
		{
			IFormattable number = right as IFormattable;
			return left + (number != null ? number.ToString(null, CultureInfo.InvariantCulture) : Convert.ToString(right));
		}

		public static int UnboxInt32(object value)
		{
			return Convert.ToInt32(value, CultureInfo.InvariantCulture);
		}

		public static bool ToBool(object value)
		{
			return value is bool ? (bool)value : value != null;
		}
	}
}
