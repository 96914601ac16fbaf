/*
 * A form that shows a folder as a tree. Clicking OK clears the tree and passes the text box path
 * to ZapelnijDrzewo, which recursively adds bracketed subfolder nodes and then file nodes. The
 * nested meta class keeps a static instance and creates new forms on request. The static
 * constructors make sure the unit classes are initialized before the form is used.
 */
namespace WinForm1
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.IO;
	using Borland.Delphi;
	
	[global::Borland.Delphi.TUnitName("WinForm1")]
	public class TWinForm1 : global::System.Windows.Forms.Form
	{
		private global::System.ComponentModel.IContainer components;
		private global::System.Windows.Forms.TreeView TreeView1;
		private global::System.Windows.Forms.Button Button2;
		private global::System.Windows.Forms.TextBox TextBox1;
		private global::System.Windows.Forms.ImageList ImageList1;
		
		[global::System.CLSCompliantAttribute(false)]
		[global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class MetaTWinForm1 : global::Borland.Delphi.a
		{
			public static TWinForm1.MetaTWinForm1 Instance;
			public MetaTWinForm1() : 
					base()
			{
				this.FInstanceTypeHandle = typeof(TWinForm1).TypeHandle;
			}

			static MetaTWinForm1() {
				TWinForm1.MetaTWinForm1.Instance = new TWinForm1.MetaTWinForm1();
				global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWinForm1).TypeHandle);
			}

			public virtual object CreateInstance() {
				return new TWinForm1();
			}
		}
		
		internal bool zmiana;
		#region Windows Form Designer generated code
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TWinForm1));
			this.TreeView1 = new System.Windows.Forms.TreeView();
			this.Button2 = new System.Windows.Forms.Button();
			this.TextBox1 = new System.Windows.Forms.TextBox();
			this.ImageList1 = new System.Windows.Forms.ImageList(this.components);
			this.SuspendLayout();
			// 
			// TreeView1
			// 
			this.TreeView1.ImageIndex = -1;
			this.TreeView1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.TreeView1.Location = new System.Drawing.Point(10, 55);
			this.TreeView1.Name = "TreeView1";
			this.TreeView1.SelectedImageIndex = -1;
			this.TreeView1.Size = new System.Drawing.Size(422, 407);
			this.TreeView1.TabIndex = 0;
			// 
			// Button2
			// 
			this.Button2.Location = new System.Drawing.Point(374, 18);
			this.Button2.Name = "Button2";
			this.Button2.Size = new System.Drawing.Size(58, 27);
			this.Button2.TabIndex = 2;
			this.Button2.Text = "OK";
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			// 
			// TextBox1
			// 
			this.TextBox1.Location = new System.Drawing.Point(10, 18);
			this.TextBox1.Name = "TextBox1";
			this.TextBox1.Size = new System.Drawing.Size(355, 22);
			this.TextBox1.TabIndex = 3;
			this.TextBox1.Text = "";
			// 
			// ImageList1
			// 
			this.ImageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.ImageList1.ImageStream = resources.GetObject("ImageList1.ImageStream") as System.Windows.Forms.ImageListStreamer;
			this.ImageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// TWinForm1
			// 
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(441, 472);
			this.Controls.Add(this.TextBox1);
			this.Controls.Add(this.Button2);
			this.Controls.Add(this.TreeView1);
			this.Name = "TWinForm1";
			this.Text = "FileTreeView (Windows Forms)";
			this.Load += new System.EventHandler(this.TWinForm1_Load);
			this.ResumeLayout(false);
		}
		#endregion
		
		/// <summary>
		/// Clearing first means each click shows only the newly entered folder. Passing a null node
		/// makes ZapelnijDrzewo add the root itself, and passing true includes files.
		/// </summary>
		private void Button2_Click(object sender, global::System.EventArgs e) {
			this.TreeView1.Nodes.Clear();
			this.ZapelnijDrzewo(this.TreeView1, null, this.TextBox1.Text, true);
		}
		
		private void TWinForm1_Load(object sender, global::System.EventArgs e) {
			this.zmiana = false;
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool Disposing) {
			if (Disposing && this.components != null) 
			{
				this.components.Dispose();
			}

			base.Dispose(Disposing);
		}
		
		public TWinForm1() {
			this.InitializeComponent();
		}
		
		/// <summary>
		/// Adds katalog's subfolders (recursively) and, if czyDodawacPliki, its files under wezel.
		/// When wezel is null, a root node named after the folder is added to drzewo first. An
		/// exception at any depth is caught by the call it happens in; for the chosen folder itself
		/// that call clears all of drzewo and shows a message, while a subfolder that cannot be read
		/// is left without children and the rest of the tree is filled.
		/// </summary>
		public void ZapelnijDrzewo(global::System.Windows.Forms.TreeView drzewo, global::System.Windows.Forms.TreeNode wezel, string katalog, bool czyDodawacPliki) {
			try {
				DirectoryInfo wirtdysk;
				if (wezel == null) {
					wirtdysk = new DirectoryInfo(katalog);
					wezel = drzewo.Nodes.Add(wirtdysk.Name);
				}

				{
					// Both listings are read before any child node is added, so a folder that
					// cannot be listed gets no partial children.
					string[] folder = Directory.GetDirectories(katalog);
					string[] plik = Directory.GetFiles(katalog);
					int start, folderCount;
					int i;
					start = 0;
					folderCount = folder != null ? folder.Length : 0;
					for (i = start; i < folderCount; i++) {
						wirtdysk = new DirectoryInfo(folder[i]);
						// Subfolders are wrapped in brackets, while the root and file nodes are
						// not. For a folder "a" holding subfolder "b" and file "c.txt", the tree
						// shows "a" with children "[b]" and then "c.txt", with all subfolders
						// listed before the files.
						global::System.Windows.Forms.TreeNode podwezel = new global::System.Windows.Forms.TreeNode("[" + wirtdysk.Name + "]");
						// The node is attached before the recursive call so its Parent is set. The
						// catch block relies on that to tell a failing subfolder from the chosen
						// root.
						wezel.Nodes.Add(podwezel);
						this.ZapelnijDrzewo(drzewo, podwezel, wirtdysk.FullName, czyDodawacPliki);
						TObjectHelper.Free(wirtdysk);
					}

					if (czyDodawacPliki) {
						{
							int fileStart, fileCount;
							fileStart = 0;
							fileCount = plik != null ? plik.Length : 0;
							for (i = fileStart; i < fileCount; i++) {
								FileInfo fplik = new FileInfo(plik[i]);
								wezel.Nodes.Add(fplik.Name);
								TObjectHelper.Free(fplik);
							}
						}
					}
				}
			}
			catch (global::System.Exception ex) {
				// A thrown object that is not an Exception arrives wrapped, so it is unwrapped
				// before being stored. CurrentException is set only while the handler runs and is
				// reset to null afterwards.
				object exceptionObject = ex is global::System.Runtime.CompilerServices.RuntimeWrappedException ? ((global::System.Runtime.CompilerServices.RuntimeWrappedException)ex).WrappedException : ex;
				Borland.Delphi.Units.System.CurrentException = exceptionObject;
				if (wezel == null || wezel.Parent == null) {
					drzewo.Nodes.Clear();
					global::System.Windows.Forms.MessageBox.Show("Katalog nie jest dostępny");
				}
				Borland.Delphi.Units.System.CurrentException = null;
			}
		}
		
		/// <summary>
		/// Accessing the form type first runs the WinForm1 unit's class constructor, which in turn
		/// initializes the runtime unit.
		/// </summary>
		static TWinForm1() {
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinForm1.Units.WinForm1).TypeHandle);
		}
	}
}
