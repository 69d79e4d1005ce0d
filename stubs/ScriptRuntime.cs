// Stand-in for Unity's script runtime helpers that the game's converted scripts call:
// Boo's string concatenation and UnityScript's number parsing.
using System;
using System.Globalization;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(object lhs, object rhs) => string.Concat(lhs, rhs);
	}
}

namespace UnityScript.Lang
{
	public static class UnityBuiltins
	{
		public static int parseInt(string value) => int.Parse(value, CultureInfo.InvariantCulture);
		public static float parseFloat(object value) => Convert.ToSingle(value, CultureInfo.InvariantCulture);
	}
}
