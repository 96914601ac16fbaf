// Stand-in for the VCL's SysUtils unit (Borland.Vcl.SysUtils): the conversion and file routines the
// forms call. Called members only.
namespace Borland.Vcl.Units
{
	using System.Globalization;
	using Borland.Delphi;

	/// <summary>The SysUtils unit class: its routines.</summary>
	public sealed partial class SysUtils
	{
		/// <summary>The decimal (or $hex) number S holds; other text raises EConvertError.</summary>
		public static int StrToInt(string S)
		{
			int value;
			bool ok = S != null && S.StartsWith("$")
				? int.TryParse(S.Substring(1), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out value)
				: int.TryParse(S, NumberStyles.AllowLeadingSign | NumberStyles.AllowLeadingWhite, CultureInfo.InvariantCulture, out value);
			if (!ok) throw new EConvertError("'" + S + "' is not a valid integer value");
			return value;
		}

		public static string IntToStr(int Value) => Value.ToString(CultureInfo.InvariantCulture);

		public static string IntToStr(long Value) => Value.ToString(CultureInfo.InvariantCulture);

		public static bool FileExists(string FileName) => System.IO.File.Exists(FileName);
	}
}
