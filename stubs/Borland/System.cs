// Stand-in for members of the Delphi System unit (Borland.Delphi.Units.System) that no first-commit
// version holds and WM_ScreenSaver_NET (026) calls: the command line (ParamCount, ParamStr) and
// Delphi's 1-based Copy.
namespace Borland.Delphi.Units
{
	using global::System;

	public sealed partial class System
	{
		/// <summary>The number of arguments after the program name.</summary>
		public static int ParamCount()
		{
			return Environment.GetCommandLineArgs().Length - 1;
		}

		/// <summary>0 gives the program, 1 to ParamCount the arguments, any other index "".</summary>
		public static string ParamStr(int Index)
		{
			string[] args = Environment.GetCommandLineArgs();
			if (Index < 0 || Index >= args.Length)
			{
				return "";
			}
			return args[Index];
		}

		/// <summary>Count characters from the 1-based Index; the part past the end is left out.</summary>
		public static string Copy(string S, int Index, int Count)
		{
			S = S ?? "";
			if (Index < 1)
			{
				Index = 1;
			}
			if (Index > S.Length || Count <= 0)
			{
				return "";
			}
			return S.Substring(Index - 1, Math.Min(Count, S.Length - Index + 1));
		}
	}
}
