/*
 * A Windows Forms window that reads and writes the Windows registry through
 * Microsoft.Win32.Registry. The window's position and size are stored under a key in
 * HKEY_CURRENT_USER. They are read back on load and by Button1, and written on close and by
 * Button2. A value named "Aplikacja" under the current user's Run key sets CheckBox1 on load, and
 * Button3, Button4 and the check box set or delete that value. Button5 adds a context-menu command
 * for .rtf files under HKEY_CLASSES_ROOT. Button7, Button8 and Button9 pass an add/remove-programs
 * entry named "Projekt1" to helpers in WinForm.Units.WinForm.
 */
namespace WinForm
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Security.Permissions;
	
	public class TWinForm : System.Windows.Forms.Form
	{
		
		public TWinForm()
		{
			//
			// Wymagane dla obsługi projektanta
			//
			InitializeComponent();
		}
		
		
		#region Windows Form Designer generated code
		
		private System.ComponentModel.Container Components = null;
		private System.Windows.Forms.Button Button1;
		private System.Windows.Forms.Button Button2;
		private System.Windows.Forms.Button Button3;
		private System.Windows.Forms.Button Button4;
		private System.Windows.Forms.CheckBox CheckBox1;
		private System.Windows.Forms.Button Button5;
		private System.Windows.Forms.Button Button7;
		private System.Windows.Forms.Button Button8;
		private System.Windows.Forms.Button Button9;
		private System.Windows.Forms.GroupBox GroupBox1;
		private System.Windows.Forms.GroupBox GroupBox2;
		private System.Windows.Forms.GroupBox GroupBox3;
		private System.Windows.Forms.GroupBox GroupBox4;
		
		/// <summary>
		/// Wymagana metoda obsługi projektanta — nie należy modyfikować
		/// zawartość tej metody z edytorem kodu.
		/// </summary>
		private void InitializeComponent()
		{
			this.Button1 = new System.Windows.Forms.Button();
			this.Button2 = new System.Windows.Forms.Button();
			this.Button3 = new System.Windows.Forms.Button();
			this.Button4 = new System.Windows.Forms.Button();
			this.Button5 = new System.Windows.Forms.Button();
			this.Button8 = new System.Windows.Forms.Button();
			this.GroupBox1 = new System.Windows.Forms.GroupBox();
			this.GroupBox2 = new System.Windows.Forms.GroupBox();
			this.CheckBox1 = new System.Windows.Forms.CheckBox();
			this.GroupBox3 = new System.Windows.Forms.GroupBox();
			this.GroupBox4 = new System.Windows.Forms.GroupBox();
			this.Button7 = new System.Windows.Forms.Button();
			this.Button9 = new System.Windows.Forms.Button();
			this.GroupBox2.SuspendLayout();
			this.GroupBox3.SuspendLayout();
			this.GroupBox4.SuspendLayout();
			this.SuspendLayout();
			// 
			// Button1
			// 
			this.Button1.Location = new System.Drawing.Point(24, 32);
			this.Button1.Name = "Button1";
			this.Button1.Size = new System.Drawing.Size(90, 26);
			this.Button1.TabIndex = 0;
			this.Button1.Text = "Odczytaj";
			this.Button1.Click += new System.EventHandler(Button1_Click);
			// 
			// Button2
			// 
			this.Button2.Location = new System.Drawing.Point(24, 64);
			this.Button2.Name = "Button2";
			this.Button2.Size = new System.Drawing.Size(90, 26);
			this.Button2.TabIndex = 1;
			this.Button2.Text = "Zapisz";
			this.Button2.Click += new System.EventHandler(Button2_Click);
			// 
			// Button3
			// 
			this.Button3.Location = new System.Drawing.Point(10, 28);
			this.Button3.Name = "Button3";
			this.Button3.Size = new System.Drawing.Size(90, 26);
			this.Button3.TabIndex = 2;
			this.Button3.Text = "Zapisz";
			this.Button3.Click += new System.EventHandler(Button3_Click);
			// 
			// Button4
			// 
			this.Button4.Location = new System.Drawing.Point(106, 28);
			this.Button4.Name = "Button4";
			this.Button4.Size = new System.Drawing.Size(90, 26);
			this.Button4.TabIndex = 3;
			this.Button4.Text = "Usuń";
			this.Button4.Click += new System.EventHandler(Button4_Click);
			// 
			// Button5
			// 
			this.Button5.Location = new System.Drawing.Point(16, 28);
			this.Button5.Name = "Button5";
			this.Button5.Size = new System.Drawing.Size(90, 26);
			this.Button5.TabIndex = 5;
			this.Button5.Text = "Dodaj";
			this.Button5.Click += new System.EventHandler(Button5_Click);
			// 
			// Button8
			// 
			this.Button8.Location = new System.Drawing.Point(106, 24);
			this.Button8.Name = "Button8";
			this.Button8.Size = new System.Drawing.Size(90, 26);
			this.Button8.TabIndex = 8;
			this.Button8.Text = "Usuń";
			this.Button8.Click += new System.EventHandler(Button7_Click);
			// 
			// GroupBox1
			// 
			this.GroupBox1.Location = new System.Drawing.Point(8, 8);
			this.GroupBox1.Name = "GroupBox1";
			this.GroupBox1.Size = new System.Drawing.Size(125, 96);
			this.GroupBox1.TabIndex = 10;
			this.GroupBox1.TabStop = false;
			this.GroupBox1.Text = "Ustawienia okna";
			// 
			// GroupBox2
			// 
			this.GroupBox2.Controls.Add(this.CheckBox1);
			this.GroupBox2.Controls.Add(this.Button3);
			this.GroupBox2.Controls.Add(this.Button4);
			this.GroupBox2.Location = new System.Drawing.Point(144, 8);
			this.GroupBox2.Name = "GroupBox2";
			this.GroupBox2.Size = new System.Drawing.Size(212, 96);
			this.GroupBox2.TabIndex = 11;
			this.GroupBox2.TabStop = false;
			this.GroupBox2.Text = "Autostart";
			// 
			// CheckBox1
			// 
			this.CheckBox1.Location = new System.Drawing.Point(10, 56);
			this.CheckBox1.Name = "CheckBox1";
			this.CheckBox1.Size = new System.Drawing.Size(182, 27);
			this.CheckBox1.TabIndex = 5;
			this.CheckBox1.Text = "Uruchom automatycznie";
			this.CheckBox1.CheckedChanged += new System.EventHandler(this.CheckBox1_CheckedChanged);
			// 
			// GroupBox3
			// 
			this.GroupBox3.Controls.Add(this.Button5);
			this.GroupBox3.Location = new System.Drawing.Point(8, 112);
			this.GroupBox3.Name = "GroupBox3";
			this.GroupBox3.Size = new System.Drawing.Size(125, 72);
			this.GroupBox3.TabIndex = 12;
			this.GroupBox3.TabStop = false;
			this.GroupBox3.Text = "Menu Kontekst.";
			// 
			// GroupBox4
			// 
			this.GroupBox4.Controls.Add(this.Button7);
			this.GroupBox4.Controls.Add(this.Button9);
			this.GroupBox4.Controls.Add(this.Button8);
			this.GroupBox4.Location = new System.Drawing.Point(144, 112);
			this.GroupBox4.Name = "GroupBox4";
			this.GroupBox4.Size = new System.Drawing.Size(212, 104);
			this.GroupBox4.TabIndex = 13;
			this.GroupBox4.TabStop = false;
			this.GroupBox4.Text = "Dodaj/Usuń programy";
			// 
			// Button7
			// 
			this.Button7.Location = new System.Drawing.Point(10, 24);
			this.Button7.Name = "Button7";
			this.Button7.Size = new System.Drawing.Size(90, 26);
			this.Button7.TabIndex = 10;
			this.Button7.Text = "Dodaj";
			this.Button7.Click += new System.EventHandler(Button7_Click);
			// 
			// Button9
			// 
			this.Button9.Location = new System.Drawing.Point(10, 64);
			this.Button9.Name = "Button9";
			this.Button9.Size = new System.Drawing.Size(184, 26);
			this.Button9.TabIndex = 9;
			this.Button9.Text = "Czy istnieje?";
			this.Button9.Click += new System.EventHandler(Button9_Click);
			// 
			// TWinForm
			// 
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(360, 224);
			this.Controls.Add(this.Button2);
			this.Controls.Add(this.Button1);
			this.Controls.Add(this.GroupBox1);
			this.Controls.Add(this.GroupBox2);
			this.Controls.Add(this.GroupBox3);
			this.Controls.Add(this.GroupBox4);
			this.Name = "TWinForm";
			this.Text = "Rejestr (Windows Forms)";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.TWinForm_Closing);
			this.Load += new System.EventHandler(this.TWinForm_Load);
			this.GroupBox2.ResumeLayout(false);
			this.GroupBox3.ResumeLayout(false);
			this.GroupBox4.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
		
		
		private void Button1_Click(object sender, System.EventArgs e)
		{
			CzytajUstawieniaOkna(this, "Software\\Velmelio\\Przyklad\\Okno");
		}
		
		
		private void Button2_Click(object sender, System.EventArgs e)
		{
			ZapiszUstawieniaOkna(this, "Software\\Velmelio\\Przyklad\\Okno");
		}
		
		
		private void TWinForm_Load(object sender, System.EventArgs e)
		{
			CzytajUstawieniaOkna(this, "Software\\Velmelio\\Przyklad\\Okno");
			// Setting Checked here raises CheckedChanged, because that handler is already attached
			// in InitializeComponent. So when the Run value exists, it is rewritten with the
			// current executable path.
			CheckBox1.Checked = KonfigurujAutostart("Aplikacja", "", 1);
		}
		
		
		/// <summary>
		/// Closing fires while the window still has its bounds, so they can still be saved.
		/// </summary>
		private void TWinForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			ZapiszUstawieniaOkna(this, "Software\\Velmelio\\Przyklad\\Okno");
		}
		
		
		private void Button3_Click(object sender, System.EventArgs e)
		{
			KonfigurujAutostart("Aplikacja", System.Windows.Forms.Application.ExecutablePath, 2);
		}
		
		
		private void Button4_Click(object sender, System.EventArgs e)
		{
			// DeleteValue throws when the value is missing, and KonfigurujAutostart reports that
			// with a message box.
			KonfigurujAutostart("Aplikacja", "", 3);
		}
		
		
		private void CheckBox1_CheckedChanged(object sender, System.EventArgs e)
		{
			// Only checking the box writes the Run value. Clearing it leaves the value in place,
			// and Button4 removes it.
			if (CheckBox1.Checked)
			{
				KonfigurujAutostart("Aplikacja", System.Windows.Forms.Application.ExecutablePath, 2);
			}
		}
		
		
		private void Button5_Click(object sender, System.EventArgs e)
		{
			RozszerzMenuKontekstowe("rtf", "edit", "edytuj w Projekt1");
		}
		
		
		/// <summary>
		/// Button8's Click is also wired to this handler. The sender chooses the branch: Button7
		/// passes action 2 and Button8 passes action 3, both with the same Info.
		/// </summary>
		private void Button7_Click(object sender, System.EventArgs e)
		{
			TDodajUsunInfo Info = default(TDodajUsunInfo);
			
			Info.DisplayName = "Projekt1";
			Info.UninstallString = (System.Windows.Forms.Application.ExecutablePath + " /uninstall");
			Info.DisplayIcon = System.Windows.Forms.Application.ExecutablePath;
			Info.DisplayVersion = "1.0";
			Info.Contact = "autor@author.example";
			Info.Publisher = "Velmelio";
			Info.Comments = "Delphi 2005. 101 praktycznych przykładów";
			Info.URLUpdateInfo = "http://www.author.example/";
			Info.URLInfoAbout = "http://velmelio.example";
			
			Info.InstallLocation = System.Windows.Forms.Application.StartupPath;
			Info.InstallSource = System.Environment.CurrentDirectory;
			Info.UninstallPath = (System.Windows.Forms.Application.ExecutablePath + " /uninstall");
			Info.ModifyPath = (System.Windows.Forms.Application.ExecutablePath + " /modify");
			
			Info.HelpLink = "http://www.author.example/";
			Info.VersionMajor = 1;
			Info.VersionMinor = 0;
			Info.NoRepair = 1;
			Info.Language = -1;
			
			if (object.Equals(sender, Button7))
			{
				try
				{
					System.Windows.Forms.MessageBox.Show(("Tworzę klucz: " + Info.DisplayName));
					WinForm.Units.WinForm.KonfigurujDodajUsun("Projekt1", Info, 2);
				}
				catch (System.Exception ex)
				{
					System.Windows.Forms.MessageBox.Show(ex.ToString());
				}
			}
			if (object.Equals(sender, Button8))
			{
				try
				{
					System.Windows.Forms.MessageBox.Show(("Usuwam klucz: " + Info.DisplayName));
					WinForm.Units.WinForm.KonfigurujDodajUsun("Projekt1", Info, 3);
				}
				catch (System.Exception ex)
				{
					System.Windows.Forms.MessageBox.Show(ex.ToString());
				}
				
			}
		}
		
		
		private void Button9_Click(object sender, System.EventArgs e)
		{
			string prefix;
			
			// With "nie " the message reads "Klucz Dodaj/Usuń nie istnieje". When the helper
			// returns true, the prefix is cleared and the message reads "Klucz Dodaj/Usuń
			// istnieje".
			prefix = "nie ";
			if (WinForm.Units.WinForm.CzyIstniejeZapisDodajUsun("Projekt1"))
			{
				prefix = "";
			}
			System.Windows.Forms.MessageBox.Show(("Klucz Dodaj/Usuń " + (prefix + "istnieje")));
		}
		
		
		protected override void Dispose(bool Disposing)
		{
			if ((Disposing && (this.Components != null)))
			{
				Components.Dispose();
			}
			base.Dispose(Disposing);
		}
		
		
		/// <summary>
		/// Returns false when the key did not exist, and then the window keeps its designer bounds.
		/// Returns true when the key was found, even if none of the four values were in it.
		/// </summary>
		protected bool CzytajUstawieniaOkna(TWinForm okno, string klucz)
		{
			bool result;
			
			Microsoft.Win32.RegistryKey Rejestr;
			Rejestr = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(klucz);
			if ((Rejestr == null))
			{
				// The empty key is created here so that a later save finds it already in place.
				Rejestr = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(klucz);
				Rejestr.Close();
				result = false;
			}
			else
			{
				{
					// Each value is applied only if it is present, so a key holding only Left and
					// Top moves the window without resizing it. The values ZapiszUstawieniaOkna
					// writes are integers, which Convert.ToInt32 takes directly. A stored string
					// that is not a number makes it throw.
					if ((Rejestr.GetValue("Left") != null))
					{
						okno.Left = System.Convert.ToInt32(Rejestr.GetValue("Left"));
					}
					if ((Rejestr.GetValue("Top") != null))
					{
						okno.Top = System.Convert.ToInt32(Rejestr.GetValue("Top"));
					}
					if ((Rejestr.GetValue("Height") != null))
					{
						okno.Height = System.Convert.ToInt32(Rejestr.GetValue("Height"));
					}
					if ((Rejestr.GetValue("Width") != null))
					{
						okno.Width = System.Convert.ToInt32(Rejestr.GetValue("Width"));
					}
				}
				Rejestr.Close();
				result = true;
			}
			return result;
		}
		
		
		protected bool ZapiszUstawieniaOkna(TWinForm okno, string klucz)
		{
			bool result;
			
			result = false;
			Microsoft.Win32.RegistryKey Rejestr;
			// The key is opened writable because SetValue needs write access.
			Rejestr = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(klucz, true);
			if ((Rejestr == null))
			{
				try
				{
					// If creating the key throws, the method returns without writing anything.
					Rejestr = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(klucz);
				}
				catch (System.Exception)
				{
					result = false;
					return result;
				}
			}
			// A minimized window saves the bounds it has when restored.
			System.Drawing.Rectangle Granice = okno.Bounds;
			if ((okno.WindowState == System.Windows.Forms.FormWindowState.Minimized))
			{
				Granice = okno.RestoreBounds;
			}
			// SetValue with an int stores a DWORD, and CzytajUstawieniaOkna reads it back under
			// the same four names.
			Rejestr.SetValue("Left", Granice.Left);
			Rejestr.SetValue("Top", Granice.Top);
			Rejestr.SetValue("Height", Granice.Height);
			Rejestr.SetValue("Width", Granice.Width);
			Rejestr.Close();
			return result;
		}
		
		
		/// <summary>
		/// czynnosc selects the action: 1 reports whether the value nazwa exists, 2 writes plikExe
		/// as that value, and 3 deletes it. Only action 1 with the value present returns true. Any
		/// other code does nothing and returns false. For example, TWinForm_Load passes
		/// ("Aplikacja", "", 1) and gets true only if the Run key holds "Aplikacja".
		/// </summary>
		protected bool KonfigurujAutostart(string nazwa, string plikExe, int czynnosc)
		{
			bool result = false;
			
			Microsoft.Win32.RegistryKey Rejestr = null;
			try
			{
				// If the Run key cannot be opened, Rejestr stays null and its first use in the
				// switch throws. The catch below then shows the message and returns false.
				Rejestr = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run", true);
				switch (czynnosc)
				{
					case 1: 
						{
							if ((Rejestr.GetValue(nazwa) != null))
							{
								result = true;
							}
							break;
						}
					
					case 2: 
						{
							Rejestr.SetValue(nazwa, plikExe);
							break;
						}
					
					case 3: 
						{
							Rejestr.DeleteValue(nazwa);
							break;
						}
				}
			}
			catch (System.Exception)
			{
				System.Windows.Forms.MessageBox.Show("Nie można otworzyć klucza!!!");
				result = false;
			}
			// The key is closed whether or not an exception was caught. The null check covers the
			// case where opening failed.
			if (Rejestr != null)
			{
				Rejestr.Close();
			}
			Rejestr = null;
			
			return result;
		}
		
		
		/// <summary>
		/// Adds the command polecenie, described by opis, to the context menu of files with the
		/// extension rozszerzenie (given without its dot): under the ProgID named by the extension
		/// key, shell\polecenie runs this executable with the clicked file. An unregistered
		/// extension or an existing command throws.
		/// </summary>
		protected void RozszerzMenuKontekstowe(string rozszerzenie, string polecenie, string opis)
		{
			Microsoft.Win32.RegistryKey Rejestr;
			string klucz;
			
			Rejestr = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(("." + rozszerzenie));
			if ((Rejestr == null))
			{
				throw new System.Exception(("Rozszerzenie \"" + rozszerzenie + "\" nie jest zarejestrowane"));
			}
			// The extension key's default value names the file type. For Button5's ("rtf",
			// "edit"), klucz becomes that type name followed by \shell\edit.
			klucz = System.Convert.ToString(Rejestr.GetValue(""));
			Rejestr.Close();
			klucz = (klucz + "\\shell\\" + polecenie);
			// Checking first means an existing command with this name is never overwritten.
			Rejestr = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(klucz);
			if ((Rejestr != null))
			{
				Rejestr.Close();
				throw new System.Exception(("Polecenie \"" + polecenie + "\" jest już zdefiniowane dla rozszerzenia \"." + rozszerzenie + "\""));
			}
			Rejestr = Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(klucz);
			if ((Rejestr == null))
			{
				throw new System.Exception(("Utworzenie klucza " + klucz + " nie jest możliwe"));
			}
			// The command key's default value is the text shown in the context menu.
			Rejestr.SetValue("", opis);
			Rejestr.Close();
			Rejestr = Microsoft.Win32.Registry.ClassesRoot.CreateSubKey((klucz + "\\Command"));
			if ((Rejestr == null))
			{
				throw new System.Exception(("Utworzenie klucza " + klucz + "\\Command nie jest możliwe"));
			}
			// The shell replaces %1 with the clicked file. The quotes keep the executable path and
			// the file path as single arguments when they contain spaces.
			Rejestr.SetValue("", ("\"" + System.Windows.Forms.Application.ExecutablePath + "\" \"%1\""));
			Rejestr.Close();
		}
	}
	
}
