using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FileListBox;
using Xunit;

/// <summary>TFileListBox (listing, [..], navigation, FileName), logFile.PlikRejestrowania and their example program.</summary>
public class FileListBoxTests
{
	static string Folder()
	{
		string root = Path.Combine(Path.GetTempPath(), "flb" + Path.GetRandomFileName());
		Directory.CreateDirectory(Path.Combine(root, "b"));
		Directory.CreateDirectory(Path.Combine(root, "a"));
		File.WriteAllText(Path.Combine(root, "y.txt"), "");
		File.WriteAllText(Path.Combine(root, "x.log"), "");
		return root;
	}

	/// <summary>Selects the row and double-clicks it.</summary>
	static void DoubleClick(TFileListBox box, int row)
	{
		Ui.Field<ListBox>(box, "ListBox1").SelectedIndex = row;
		typeof(TFileListBox).GetMethod("ListBox1_DoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { box, EventArgs.Empty });
	}

	/// <summary>Stops the folder watcher so that removing the folder refreshes nothing.</summary>
	static void Remove(TFileListBox box, string root)
	{
		Ui.Field<FileSystemWatcher>(box, "wartownik").EnableRaisingEvents = false;
		Directory.Delete(root, true);
	}

	[Fact]
	public void ListsParentFoldersFilesAndDrivesAndNavigatesByDoubleClick()
	{
		string root = Folder();
		using (var box = new TFileListBox())
		{
			var list = Ui.Field<ListBox>(box, "ListBox1");
			int changes = 0;
			box.DirectoryPathChanged += (s, e) => changes++;
			box.DirectoryPath = root;
			Assert.Equal(new[] { "[..]", "[a]", "[b]", "x.log", "y.txt" }, list.Items.Cast<string>().Take(5));
			Assert.Contains("</>", list.Items.Cast<string>().Skip(5));
			list.SelectedIndex = 4;
			Assert.Equal(Path.Combine(root, "y.txt"), box.FileName);
			DoubleClick(box, 1);
			Assert.Equal(Path.Combine(root, "a"), box.DirectoryPath);
			Assert.Equal("[..]", list.Items[0]);
			list.SelectedIndex = 0;
			Assert.Equal(root, box.FileName);
			DoubleClick(box, 0);
			Assert.Equal(root, box.DirectoryPath);
			Assert.Equal(3, changes);
			box.Filter = "*.txt";
			box.DrivesVisible = false;
			Assert.Equal(new[] { "[..]", "[a]", "[b]", "y.txt" }, list.Items.Cast<string>());
			Remove(box, root);
		}
	}

	[Fact]
	public void RootHidesParentRowAndMissingFolderThrowsKeepingTheList()
	{
		string root = Folder();
		using (var box = new TFileListBox())
		{
			var list = Ui.Field<ListBox>(box, "ListBox1");
			box.DirectoryPath = Path.GetPathRoot(root);
			Assert.NotEqual("[..]", list.Items[0]);
			box.DirectoryPath = root;
			var ex = Assert.Throws<Exception>(() => box.DirectoryPath = Path.Combine(root, "none"));
			Assert.Equal("Katalog " + Path.Combine(root, "none") + " nie istnieje!", ex.Message);
			Assert.Equal("[a]", list.Items[1]);
			// The folder and the "[..]" row stay too: at the root, row 0 is still its first folder.
			Assert.Equal(root, box.DirectoryPath);
			box.DirectoryPath = Path.GetPathRoot(root);
			Assert.Throws<Exception>(() => box.DirectoryPath = Path.Combine(root, "none"));
			list.SelectedIndex = 0;
			Assert.Equal(Path.GetPathRoot(root) + ((string)list.Items[0]).Trim('[', ']'), box.FileName);
			box.DirectoryPath = root;
			Remove(box, root);
		}
	}

	[Fact]
	public void DisposingTheBoxReleasesItsFolderWatcher()
	{
		var box = new TFileListBox();
		FileSystemWatcher watcher = Ui.Field<FileSystemWatcher>(box, "wartownik");
		box.Dispose();
		Assert.Throws<ObjectDisposedException>(() => watcher.EnableRaisingEvents = true);
	}

	[Fact]
	public void DopiszAppendsTimeTextAndUserLines()
	{
		string log = Path.GetTempFileName();
		File.WriteAllText(log, "stara linia" + Environment.NewLine);
		var plik = new logFile.PlikRejestrowania(log);
		plik.Dopisz("pierwszy");
		plik.Dopisz("drugi");
		string[] lines = File.ReadAllLines(log);
		Assert.Equal(3, lines.Length);
		Assert.EndsWith(" pierwszy uzytkownik:" + Environment.UserName, lines[1]);
		Assert.EndsWith(" drugi uzytkownik:" + Environment.UserName, lines[2]);
		DateTime.Parse(lines[2].Substring(0, lines[2].Length - (" drugi uzytkownik:" + Environment.UserName).Length));
		File.Delete(log);
	}

	[Fact]
	public void ExampleLogsEachDoubleClickedFile()
	{
		string root = Folder(), log = Path.GetTempFileName();
		using (var form = new Przyklad.TPrzyklad())
		{
			form.Log = new logFile.PlikRejestrowania(log);
			form.FileListBox1.DirectoryPath = root;
			DoubleClick(form.FileListBox1, 4);
			DoubleClick(form.FileListBox1, 1);
			Assert.EndsWith(" " + Path.Combine(root, "y.txt") + " uzytkownik:" + Environment.UserName, Assert.Single(File.ReadAllLines(log)));
			Remove(form.FileListBox1, root);
		}
		File.Delete(log);
	}
}
