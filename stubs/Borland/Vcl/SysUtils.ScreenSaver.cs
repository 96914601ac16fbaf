// Stand-in for members of the VCL's SysUtils unit (Borland.Vcl.SysUtils) that WM_ScreenSaver_NET (026)
// calls: dates, hexadecimal, lower case, a number with a default, the environment. Called members only.
namespace Borland.Vcl.Units
{
	using System;
	using System.Globalization;
	using Borland.Delphi;

	public sealed partial class SysUtils
	{
		public static DateTime Now() => DateTime.Now;

		/// <summary>The date and time in the user's short date and long time format.</summary>
		public static string DateTimeToStr(DateTime DateTime) => DateTime.ToString(CultureInfo.CurrentCulture);

		/// <summary>Upper-case hexadecimal, at least Digits digits.</summary>
		public static string IntToHex(int Value, int Digits) => Value.ToString("X" + Digits, CultureInfo.InvariantCulture);

		public static string LowerCase(string S) => S.ToLowerInvariant();

		/// <summary>The number S holds, as StrToInt reads it; Default when S holds none.</summary>
		public static int StrToIntDef(string S, int Default)
		{
			try
			{
				return StrToInt(S);
			}
			catch (EConvertError)
			{
				return Default;
			}
		}

		/// <summary>The variable's value, "" when it is not set.</summary>
		public static string GetEnvironmentVariable(string Name) => Environment.GetEnvironmentVariable(Name) ?? "";
	}
}
