using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using WinForm2;
using Xunit;

/// <summary>Drag'n'drop (Windows Forms): two lists of entries 0 to 10; a drop moves the source list's selected entries.</summary>
public class DragDropTests
{
	static void Handle(TWinForm2 form, string handler, ListBox sender, EventArgs e) =>
		typeof(TWinForm2).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { sender, e });

	static DragEventArgs Drag(DragDropEffects allowed) =>
		new DragEventArgs(new DataObject(DataFormats.Text, "x"), 0, 0, 0, allowed, DragDropEffects.None);

	[Fact]
	public void DropMovesEverySelectedEntryOfTheSourceListInOrder()
	{
		using (var form = new TWinForm2())
		{
			form.Show();
			var left = Ui.Field<ListBox>(form, "ListBox1");
			var right = Ui.Field<ListBox>(form, "ListBox2");
			Assert.Equal(Enumerable.Range(0, 11).Select(i => "Lista 2 : " + i), right.Items.Cast<string>());
			foreach (int i in new[] { 7, 2, 4 }) left.SetSelected(i, true);
			// A right-button press records the source list without starting a drag.
			Handle(form, "ListBox1_MouseDown", left, new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
			Handle(form, "ListBox2_DragDrop", right, Drag(DragDropEffects.Move));
			Assert.Equal(new[] { "Lista 1 : 2", "Lista 1 : 4", "Lista 1 : 7" }, right.Items.Cast<string>().Skip(11));
			Assert.Equal(8, left.Items.Count);
			Assert.DoesNotContain("Lista 1 : 4", left.Items.Cast<string>());
			// Text from another program, with no press in the form since, is added as it is.
			left.SetSelected(0, true);
			Handle(form, "ListBox2_DragDrop", right, Drag(DragDropEffects.Move));
			Assert.Equal("x", right.Items.Cast<string>().Last());
			Assert.Equal(8, left.Items.Count);
		}
	}

	[Fact]
	public void ListAcceptsOnlyTextOfferedForMove()
	{
		using (var form = new TWinForm2())
		{
			var list = Ui.Field<ListBox>(form, "ListBox2");
			DragEventArgs move = Drag(DragDropEffects.Move), copy = Drag(DragDropEffects.Copy);
			Handle(form, "ListBox2_DragOver", list, move);
			Handle(form, "ListBox2_DragOver", list, copy);
			Assert.Equal(DragDropEffects.Move, move.Effect);
			Assert.Equal(DragDropEffects.None, copy.Effect);
		}
	}
}
