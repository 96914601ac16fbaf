/*
 * Drives the Rejestr form's button handlers and its load and close steps against a throwaway
 * registry, then checks the keys and values they leave behind. The static constructor redirects
 * Mono's registry files once. Each test calls Prepare to wipe the touched trees and recreate the
 * Run, Uninstall and .rtf keys, so tests start from the same state in any order. The handlers are
 * private, so Click invokes them by reflection with the sender field they expect, Value reads a
 * value back or null, and Ui.Messages collects the message boxes a step opens.
 */
extern alias Rejestr;

using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;
using TWinForm = Rejestr::WinForm.TWinForm;

/// <summary>Rejestr (Windows Forms): every group of buttons, on a registry of Mono's files in a temporary folder.</summary>
public class RejestrTests
{
	const string Run = @"Software\Microsoft\Windows\CurrentVersion\Run";
	/// <summary>
	/// Prepare creates this key under LocalMachine; the Dodaj/Usuń tests put one subkey per project
	/// under it.
	/// </summary>
	const string Uninstall = @"Software\Microsoft\Windows\CurrentVersion\Uninstall";

	/// <summary>Points Mono's registry (user and machine files) at a temporary folder, once for the run.</summary>
	static RejestrTests()
	{
		string dir = Path.Combine(Path.GetTempPath(), "rejestr-tests");
		// Removing the folder from an earlier run makes the registry start from empty files.
		if (Directory.Exists(dir)) Directory.Delete(dir, true);
		// If the type is not found, GetType returns null and the next line throws, which fails
		// every test in the class.
		Type handler = typeof(RegistryKey).Assembly.GetType("Microsoft.Win32.KeyHandler");
		// The handler cache is cleared after both paths are set, so no handler opened with the old
		// paths is reused.
		handler.GetField("user_store", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, Path.Combine(dir, "user"));
		handler.GetField("machine_store", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, Path.Combine(dir, "machine"));
		((Hashtable)handler.GetField("key_to_handler", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null)).Clear();
	}

	/// <summary>Empties the registry, then makes the keys the jobs expect to exist already.</summary>
	static void Prepare(bool keys = true)
	{
		// Passing false makes a missing tree no error, so Prepare also works on a fresh registry.
		Registry.CurrentUser.DeleteSubKeyTree("Software", false);
		Registry.LocalMachine.DeleteSubKeyTree("Software", false);
		Registry.ClassesRoot.DeleteSubKeyTree(".rtf", false);
		Registry.ClassesRoot.DeleteSubKeyTree("rtffile", false);
		// With keys false the Run and Uninstall keys stay missing, which is the case the load and
		// Zapisz error test needs.
		if (!keys) return;
		// CreateSubKey returns an open key, which is closed at once because only its existence
		// matters.
		Registry.CurrentUser.CreateSubKey(Run).Close();
		Registry.LocalMachine.CreateSubKey(Uninstall).Close();
		// The default value (empty name) links .rtf to the rtffile class, and the Button5 handler
		// writes its shell\edit command under that class.
		using (var rtf = Registry.ClassesRoot.CreateSubKey(".rtf")) rtf.SetValue("", "rtffile");
	}

	/// <summary>
	/// An exception thrown inside a handler arrives wrapped in TargetInvocationException, which the
	/// last test unwraps to read its message.
	/// </summary>
	static void Click(TWinForm form, string handler, string sender) =>
		typeof(TWinForm).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic)
			.Invoke(form, new object[] { Ui.Field<object>(form, sender), EventArgs.Empty });

	static object Value(RegistryKey root, string key, string name)
	{
		// Returns null both when the key is missing (k is null) and when the value is missing.
		using (var k = root.OpenSubKey(key)) return k?.GetValue(name);
	}

	[Fact]
	public void BoundsWrittenByZapiszAndAtClosingAreReadAtLoadAndByOdczytaj()
	{
		Prepare();
		using (var form = new TWinForm())
		{
			// Show runs the load step that reads saved bounds; Prepare has wiped them, so nothing
			// is restored yet.
			form.Show();
			form.Bounds = new System.Drawing.Rectangle(31, 42, 400, 260);
			// Button2 saves the current bounds, and Left 31 is checked as one sample of the four
			// values.
			Click(form, "Button2_Click", "Button2");
			Assert.Equal(31, Value(Registry.CurrentUser, @"Software\Velmelio\Przyklad\Okno", "Left"));
			form.Bounds = new System.Drawing.Rectangle(5, 5, 380, 250);
			// Button1 reads the saved bounds back, which undoes the change to 5,5,380,250.
			Click(form, "Button1_Click", "Button1");
			Assert.Equal(new System.Drawing.Rectangle(31, 42, 400, 260), form.Bounds);
			// Only Left changes before Close, so the next form shows that closing also saves: 77
			// comes from the close and the other three values from Button2.
			form.Left = 77;
			form.Close();
		}
		using (var form = new TWinForm())
		{
			form.Show();
			Assert.Equal(new System.Drawing.Rectangle(77, 42, 400, 260), form.Bounds);
			form.Close();
		}
	}

	[Fact]
	public void CheckingTheBoxWritesAplikacjaUsunDeletesItAndLoadTicksTheBoxWhenItExists()
	{
		Prepare();
		using (var form = new TWinForm())
		{
			form.Show();
			// CheckBox1 is a private field, so it is read by reflection.
			var box = Ui.Field<CheckBox>(form, "CheckBox1");
			Assert.False(box.Checked);
			// Setting Checked runs the change handler, which writes the autostart value at once.
			box.Checked = true;
			Assert.Equal(Application.ExecutablePath, Value(Registry.CurrentUser, Run, "Aplikacja"));
			// A second form loaded while the value exists ticks its own box.
			using (var again = new TWinForm())
			{
				again.Show();
				Assert.True(Ui.Field<CheckBox>(again, "CheckBox1").Checked);
			}
			Click(form, "Button4_Click", "Button4");
			Assert.Null(Value(Registry.CurrentUser, Run, "Aplikacja"));
			// Once the value is gone, the test expects a second Usuń to report the key error in a
			// message box.
			Assert.Equal(new[] { "Nie można otworzyć klucza!!!" }, Ui.Messages(() => Click(form, "Button4_Click", "Button4")));
		}
	}

	[Fact]
	public void WithoutTheRunKeyLoadReportsItAndZapiszWritesNothing()
	{
		Prepare(false);
		using (var form = new TWinForm())
		{
			// Show triggers the load step, which reports the missing Run key in a message box.
			Assert.Equal(new[] { "Nie można otworzyć klucza!!!" }, Ui.Messages(form.Show));
			Assert.Equal(new[] { "Nie można otworzyć klucza!!!" }, Ui.Messages(() => Click(form, "Button3_Click", "Button3")));
			// Zapisz must not create the missing key.
			Assert.Null(Registry.CurrentUser.OpenSubKey(Run));
		}
	}

	[Fact]
	public void DodajCreatesTheUninstallEntryCzyIstniejeReportsItAndUsunDeletesIt()
	{
		Prepare();
		using (var form = new TWinForm())
		{
			// Button7 with its own sender creates the Projekt1 entry and announces it.
			Assert.Equal(new[] { "Tworzę klucz: Projekt1" }, Ui.Messages(() => Click(form, "Button7_Click", "Button7")));
			string entry = Uninstall + @"\Projekt1";
			Assert.Equal("Projekt1", Value(Registry.LocalMachine, entry, "DisplayName"));
			Assert.Equal(Application.ExecutablePath + " /uninstall", Value(Registry.LocalMachine, entry, "UninstallString"));
			Assert.Equal(1, Value(Registry.LocalMachine, entry, "VersionMajor"));
			// Language is expected to stay unset.
			Assert.Null(Value(Registry.LocalMachine, entry, "Language"));
			Assert.Equal(new[] { "Klucz Dodaj/Usuń istnieje" }, Ui.Messages(() => Click(form, "Button9_Click", "Button9")));
			// Button7_Click called with Button8 as sender deletes the entry instead, so the
			// handler tells the two buttons apart by sender.
			Assert.Equal(new[] { "Usuwam klucz: Projekt1" }, Ui.Messages(() => Click(form, "Button7_Click", "Button8")));
			Assert.Null(Registry.LocalMachine.OpenSubKey(entry));
			Assert.Equal(new[] { "Klucz Dodaj/Usuń nie istnieje" }, Ui.Messages(() => Click(form, "Button9_Click", "Button9")));
		}
	}

	[Fact]
	public void DodajNeverOverwritesAnEntryAndNothingIsCreatedWithoutTheUninstallKey()
	{
		Prepare();
		// Calls the unit's function directly, without going through the form.
		var info = new Rejestr::WinForm.TDodajUsunInfo { DisplayName = "Pierwszy", UninstallString = "u" };
		Assert.True(Rejestr::WinForm.Units.WinForm.KonfigurujDodajUsun("Projekt1", info, 2));
		info.DisplayName = "Drugi";
		// A second call for an existing entry returns false and leaves the first DisplayName in
		// place.
		Assert.False(Rejestr::WinForm.Units.WinForm.KonfigurujDodajUsun("Projekt1", info, 2));
		Assert.Equal("Pierwszy", Value(Registry.LocalMachine, Uninstall + @"\Projekt1", "DisplayName"));
		// Without the parent Uninstall key the function fails instead of creating the path.
		Registry.LocalMachine.DeleteSubKeyTree(Uninstall);
		Assert.False(Rejestr::WinForm.Units.WinForm.KonfigurujDodajUsun("Projekt1", info, 2));
		Assert.Null(Registry.LocalMachine.OpenSubKey(Uninstall));
	}

	[Fact]
	public void MenuKontekstDodajAddsTheEditCommandToTheRtfClassOnce()
	{
		Prepare();
		using (var form = new TWinForm())
		{
			// A first Dodaj opens no message box.
			Assert.Empty(Ui.Messages(() => Click(form, "Button5_Click", "Button5")));
			Assert.Equal("edytuj w Projekt1", Value(Registry.ClassesRoot, @"rtffile\shell\edit", ""));
			Assert.Equal("\"" + Application.ExecutablePath + "\" \"%1\"", Value(Registry.ClassesRoot, @"rtffile\shell\edit\Command", ""));
			// A second click throws from the handler because the edit command already exists, and
			// the message is read from the inner exception.
			Assert.Equal("Polecenie \"edit\" jest już zdefiniowane dla rozszerzenia \".rtf\"",
				Assert.Throws<TargetInvocationException>(() => Click(form, "Button5_Click", "Button5")).InnerException.Message);
			// With the .rtf key gone, the handler throws a different error for an unregistered
			// extension.
			Registry.ClassesRoot.DeleteSubKeyTree(".rtf");
			Assert.Equal("Rozszerzenie \"rtf\" nie jest zarejestrowane",
				Assert.Throws<TargetInvocationException>(() => Click(form, "Button5_Click", "Button5")).InnerException.Message);
		}
	}
}
