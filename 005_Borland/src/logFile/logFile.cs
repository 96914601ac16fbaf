using System;
using System.IO;
using Borland.Delphi;
using Borland.Delphi.Units;


namespace logFile
{
	[Borland.Delphi.TUnitName("logFile")]
	public class PlikRejestrowania
	{
		internal string nazwaPliku;
		internal string uzytkownik;

		public PlikRejestrowania(string nazwaPliku)
		{
			this.nazwaPliku = nazwaPliku;
			// The user name is read once here, so every line this instance writes carries the same
			// name.
			this.uzytkownik = Environment.UserName;
		}

		public void Dopisz(string tekst)
		{
			StreamWriter tmpFile;
			string tmpTekst;
			tmpTekst = System.DateTime.Now.ToString();
			// The file is opened in append mode on each call and created if absent, then closed
			// after one line.
			tmpFile = File.AppendText(nazwaPliku);
			// Each line is the current local time, the text, then the user label.
			tmpFile.WriteLine(tmpTekst + " " + tekst + " uzytkownik:" + uzytkownik);
			tmpFile.Close();
		}
	}
}

namespace logFile.Units
{
	public sealed class logFile
	{
		private static class UnitVariables
		{
			private static PlikRejestrowania PlikRejestrowania;
		}

		static logFile()
		{
			// Forces the System unit's static constructor to run before Initialize.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			Initialize();
		}

		public static void Initialize()
		{
		}
	}
}
