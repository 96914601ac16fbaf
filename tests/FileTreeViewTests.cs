using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class FileTreeViewTests
{
	[Fact]
	public void FillsTreeWithBracketedFoldersAndFilesAtEveryDepth()
	{
		string root = Path.Combine(Path.GetTempPath(), "ftv" + Path.GetRandomFileName());
		Directory.CreateDirectory(Path.Combine(root, "Docs", "Deep"));
		File.WriteAllText(Path.Combine(root, "a.txt"), "");
		File.WriteAllText(Path.Combine(root, "Docs", "Deep", "b.txt"), "");
		using (var form = new WinForm1.TWinForm1())
		{
			var tree = Ui.Field<TreeView>(form, "TreeView1");
			form.ZapelnijDrzewo(tree, null, root, true);
			TreeNode top = Assert.Single(tree.Nodes.Cast<TreeNode>());
			Assert.Equal(Path.GetFileName(root), top.Text);
			Assert.Equal(new[] { "[Docs]", "a.txt" }, top.Nodes.Cast<TreeNode>().Select(n => n.Text));
			TreeNode deep = Assert.Single(top.Nodes[0].Nodes.Cast<TreeNode>());
			Assert.Equal("[Deep]", deep.Text);
			Assert.Equal("b.txt", Assert.Single(deep.Nodes.Cast<TreeNode>()).Text);
		}
		Directory.Delete(root, true);
	}

	[Fact]
	public void MissingFolderLeavesTreeEmptyAfterMessage()
	{
		using (var form = new WinForm1.TWinForm1())
		{
			var tree = Ui.Field<TreeView>(form, "TreeView1");
			Assert.Equal(new[] { "Katalog nie jest dostępny" }, Ui.Messages(() => form.ZapelnijDrzewo(tree, null, "/nonexistent/folder", true)));
			Assert.Empty(tree.Nodes);
		}
	}

	[Fact]
	public void SubfolderThatCannotBeReadKeepsTheRestOfTheTree()
	{
		string root = Path.Combine(Path.GetTempPath(), "ftv" + Path.GetRandomFileName());
		Directory.CreateDirectory(Path.Combine(root, "Docs"));
		using (var form = new WinForm1.TWinForm1())
		{
			var tree = Ui.Field<TreeView>(form, "TreeView1");
			form.ZapelnijDrzewo(tree, null, root, true);
			// The recursive call for a subfolder whose listing fails.
			Directory.Delete(Path.Combine(root, "Docs"));
			Assert.Empty(Ui.Messages(() => form.ZapelnijDrzewo(tree, tree.Nodes[0].Nodes[0], Path.Combine(root, "Docs"), true)));
			Assert.Equal("[Docs]", Assert.Single(Assert.Single(tree.Nodes.Cast<TreeNode>()).Nodes.Cast<TreeNode>()).Text);
		}
		Directory.Delete(root, true);
	}
}
