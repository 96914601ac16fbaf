/*
 * Exercises the WM_ScreenSaver_NET settings form, the saver form and the program's command-line
 * switches. The static constructor points Mono's user registry under Home, and each test's
 * constructor deletes the settings key, so settings written by one test never reach another. Form
 * tests build the forms in-process, feed the saver messages through its application message
 * handler and read its Memo1 log. Switch tests start the program under mono with HOME set to the
 * same folder and drive its window with xdotool, so they need an X display with xdotool installed.
 */
extern alias ScreenSaver;

using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Borland.Vcl;
using Microsoft.Win32;
using Xunit;
using Settings = ScreenSaver::Unit2.TForm2;
using Saver = ScreenSaver::Unit1.TForm1;
using Messages = Borland.Vcl.Units.Messages;

/// <summary>WM_ScreenSaver_NET: its settings, the saver's log and closing, and Main's switches; on a registry of
/// Mono's files in a temporary folder.</summary>
public class ScreenSaverTests
{
	/// <summary>
	/// Settings key under CurrentUser, written by the settings form on close and by
	/// ZapiszDoRejestru.
	/// </summary>
	const string Key = @"SOFTWARE\PELTEFEN\WM_ScreenSaver";
	static readonly string Home = Path.Combine(Path.GetTempPath(), "screensaver-tests");

	/// <summary>Points Mono's user registry at the temporary folder (the programs started here get it as HOME).</summary>
	static ScreenSaverTests()
	{
		// Leftovers from an earlier run are removed first.
		if (Directory.Exists(Home)) Directory.Delete(Home, true);
		Type handler = typeof(RegistryKey).Assembly.GetType("Microsoft.Win32.KeyHandler");
		// Only the user store is moved, because the settings key lives under CurrentUser.
		handler.GetField("user_store", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, Path.Combine(Home, ".mono", "registry"));
		((Hashtable)handler.GetField("key_to_handler", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null)).Clear();
	}

	public ScreenSaverTests()
	{
		// xUnit makes a new instance for each test, so every test starts without the settings key;
		// false tolerates the key being absent.
		Registry.CurrentUser.DeleteSubKeyTree(Key, false);
	}

	/// <summary>
	/// Copies a VCL string list into an array by index, for use with LINQ and assertions.
	/// </summary>
	static string[] Lines(TStrings strings) => Enumerable.Range(0, strings.Count).Select(strings.get_Strings).ToArray();

	/// <summary>Hands the saver one message as the application retrieves it; true when the saver closed.</summary>
	static bool Message(Saver form, int message, int x = 0, int y = 0)
	{
		// lParam packs the mouse position as x in the low 16 bits and y in the high 16, as Windows
		// does: x 108 and y 108 give 108 + (108 << 16) = 7077996.
		var msg = new tagMSG { message = (uint)message, lParam = x | y << 16 };
		bool handled = false;
		// handled is discarded, and only the saver's visibility is checked.
		form.ApplicationEvents1Message(ref msg, ref handled);
		// Closing a form that is not the application's main form hides it.
		return !form.Form.Visible;
	}

	[Fact]
	public void SettingsSavedOnCloseAreReadBackByTheNextSettingsAndTheSaver()
	{
		using (var form = new Settings(null))
		{
			// No key yet: gray Courier New 10 on black, shown at 7 points.
			Assert.Equal(TColor.clBlack, form.ColorBox1.Selected);
			// ColorBox1 is the background and ColorBox2 the font colour, as Memo1.Color on the
			// next form shows.
			Assert.Equal(TColor.clGray, form.ColorBox2.Selected);
			Assert.Equal(TColor.clGray, form.Memo1.Font.Color);
			Assert.Equal(7, form.Memo1.Font.Size);
			Assert.Null(Registry.CurrentUser.OpenSubKey(Key));
			form.ColorBox1.Selected = TColor.clNavy;
			// The change handlers are called directly to apply each selection to the memo, as a
			// user's pick would.
			form.ColorBox1Change(form.ColorBox1);
			form.ColorBox2.Selected = TColor.clYellow;
			form.ColorBox2Change(form.ColorBox2);
			// Font name and style are set on the memo font itself, and that font is what the next
			// forms read back.
			form.Memo1.Font.Name = "Arial";
			form.Memo1.Font.Style = TFontStyles.fsBold | TFontStyles.fsUnderline;
			form.CheckBox1.Checked = true;
			// The settings are saved on closing, which the next form proves by reading them back.
			form.Form.Show();
			form.Close();
		}
		using (var form = new Settings(null))
		{
			Assert.Equal(TColor.clNavy, form.ColorBox1.Selected);
			Assert.Equal(TColor.clNavy, form.Memo1.Color);
			Assert.Equal(TColor.clYellow, form.ColorBox2.Selected);
			Assert.Equal("Arial", form.Memo1.Font.Name);
			Assert.Equal(TFontStyles.fsBold | TFontStyles.fsUnderline, form.Memo1.Font.Style);
			// The size on screen stays 7, while the saved size remains 10.
			Assert.Equal(7, form.Memo1.Font.Size);
			Assert.True(form.CheckBox1.Checked);
		}
		using (var form = new Saver(null))
		{
			// The saver shows the real size that the settings kept aside.
			Assert.Contains("Font: Arial, 10", Lines(form.Memo1.Lines));
			// Font colour comes first, then background, each as six hex digits of the TColor
			// value: clYellow is 00FFFF and clNavy 800000.
			Assert.Contains("Colors/RGB: 00FFFF, 800000", Lines(form.Memo1.Lines));
			Assert.Equal(TFontStyles.fsBold | TFontStyles.fsUnderline, form.Memo1.Font.Style);
		}
	}

	[Fact]
	public void SaverLogsParametersFontColoursUserComputerFoldersVersionAndProcessor()
	{
		using (var form = new Saver(null))
		{
			string[] args = Environment.GetCommandLineArgs();
			// Leading empty lines are skipped so that the first line is parameter 0.
			string[] lines = Lines(form.Memo1.Lines).SkipWhile(line => line == "").ToArray();
			Assert.Equal("Parameter 0: " + args[0], lines[0]);
			// There is one line per command-line argument, so the last parameter line is at index
			// args.Length - 1.
			Assert.Equal("Parameter " + (args.Length - 1) + ": " + args[args.Length - 1], lines[args.Length - 1]);
			Version version = Environment.OSVersion.Version;
			// Eight fixed lines follow: a blank, the default font and colours, a blank, then user,
			// computer and the two folders as they appear under Mono.
			Assert.Equal(new[]
			{
				"", "Font: Courier New, 10", "Colors/RGB: 808080, 000000", "",
				"User name: " + Environment.UserName, "Computer name: " + Environment.MachineName,
				"Windows directory: /usr", "System directory: /usr/lib"
			}, lines.Skip(args.Length).Take(8));
			// Only the start of the version line is checked, and what follows the comma is not
			// compared.
			Assert.StartsWith("Windows version: " + version.Major + "." + version.Minor + "." + version.Build + ", ", lines[args.Length + 8]);
			Assert.Equal("Processor: " + Environment.GetEnvironmentVariable("PROCESSOR_IDENTIFIER"), lines[args.Length + 9]);
		}
	}

	/// <summary>
	/// Each message is logged with its number in four hex digits; the middle-button line also names
	/// the message, while the key and left-button lines end right after the number, and only the
	/// key and left click close.
	/// </summary>
	[Theory]
	[InlineData(Messages.WM_KEYDOWN, true, ": $0100   ")]
	[InlineData(Messages.WM_LBUTTONDOWN, true, ": $0201   ")]
	[InlineData(Messages.WM_MBUTTONDOWN, false, ": $0207/WM_MBUTTONDOWN   ")]
	public void KeysAndLeftOrRightClicksCloseTheSaverAndEveryMessageIsLogged(int message, bool closes, string logged)
	{
		using (var form = new Saver(null))
		{
			form.Form.Show();
			Assert.Equal(closes, Message(form, message));
			// The newest log entry is the last line of Memo1.
			Assert.Contains(logged, form.Memo1.Lines[form.Memo1.Lines.Count - 1]);
		}
	}

	[Fact]
	public void MouseMoveClosesOnlyWhenOneMessageMovesItMoreThanTenPixels()
	{
		System.Windows.Forms.Cursor.Position = new System.Drawing.Point(100, 100);
		using (var form = new Saver(null))
		{
			form.Form.Show();
			// Each move is compared with the previous position, one axis at a time: 100→108 on
			// both axes, then 108→116 and 108→98 (8 and 10), stay open, while 116→127 is 11 and
			// closes. Measured from the start, 116 would already be 16 away, and as one distance 8
			// and 10 give about 12.8, so neither of those readings fits.
			Assert.False(Message(form, Messages.WM_MOUSEMOVE, 108, 108));
			Assert.False(Message(form, Messages.WM_MOUSEMOVE, 116, 98));
			Assert.True(Message(form, Messages.WM_MOUSEMOVE, 127, 98));
		}
	}

	[Fact]
	public void IgnoredMouseMovementNeverClosesTheSaver()
	{
		// Saves settings with the third argument true, which the test expects to make the saver
		// ignore movement, so a 500-pixel jump leaves it open.
		ScreenSaver::Unit2.Units.Unit2.ZapiszDoRejestru(TColor.clBlack, new TFont { Name = "Courier New", Size = 10 }, true);
		System.Windows.Forms.Cursor.Position = new System.Drawing.Point(100, 100);
		using (var form = new Saver(null))
		{
			form.Form.Show();
			Assert.False(Message(form, Messages.WM_MOUSEMOVE, 600, 500));
			// A right click still closes it.
			Assert.True(Message(form, Messages.WM_RBUTTONDOWN));
		}
	}

	/// <summary>Starts the program with the argument and waits for its window of that title; then runs the xdotool
	/// command then ({0} is the window) and checks whether the program ends by itself.</summary>
	static void Run(string argument, string title, string then, bool ends)
	{
		// Runs the built program under mono from the test output folder, where it is expected to
		// be copied.
		var start = new ProcessStartInfo("mono", "WM_ScreenSaver_NET.exe " + argument)
		{
			WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory,
			UseShellExecute = false
		};
		// Setting HOME here makes Mono in the child use the registry under Home that the static
		// constructor prepared.
		start.EnvironmentVariables["HOME"] = Home;
		using (Process program = Process.Start(start))
		{
			try
			{
				string window = "";
				// Polls up to 100 times, 200 ms apart (about 20 s), and stops early once a window
				// appears or the program has exited.
				for (int i = 0; i < 100 && window == "" && !program.HasExited; i++)
				{
					Thread.Sleep(200);
					// The title is anchored with ^ and $ so only an exact name matches, and
					// xdotool prints one window id per line.
					window = XDoTool("search --onlyvisible --name \"^" + title + "$\"").Trim();
				}
				Assert.NotEqual("", window);
				// Only the first matching window receives the command.
				if (then != "") XDoTool(string.Format(then, window.Split('\n')[0]));
				// A program expected to end gets 10 s, and one expected to stay open must still be
				// running after 500 ms.
				Assert.Equal(ends, program.WaitForExit(ends ? 10000 : 500));
			}
			finally
			{
				// A program left running is killed so it outlives no test, also when an assertion
				// failed.
				if (!program.HasExited) program.Kill();
			}
		}
	}

	static string XDoTool(string arguments)
	{
		var start = new ProcessStartInfo("xdotool", arguments) { UseShellExecute = false, RedirectStandardOutput = true };
		using (Process xdotool = Process.Start(start))
		{
			// Output is read to the end before waiting, so a full pipe cannot block xdotool while
			// the test waits for it.
			string output = xdotool.StandardOutput.ReadToEnd();
			xdotool.WaitForExit();
			return output;
		}
	}

	[Fact]
	public void PasswordSwitchShowsTheNoticeAndEnds() => Run("/a", "WM_ScreenSaver .NET", "mousemove --window {0} 20 20 key Return", true);

	[Fact]
	public void SettingsSwitchWithItsWindowNumberOpensTheSettings() => Run("/c:1234", "Settings", "", false);

	[Fact]
	public void SaverSwitchInCapitalsOpensTheSaverThatAKeyCloses() => Run("/S", "Screen saver", "key x", true);
}
