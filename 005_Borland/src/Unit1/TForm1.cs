/*
 * A form-driven FTP client: the connect handler takes host and credentials from three edits,
 * connects and fills the list box with a detailed directory listing. The other handlers download,
 * upload, create or remove directories and navigate, and most of them refresh the listing
 * afterwards. Several handlers map the selected row to a name by fetching a fresh name-only
 * listing and reading the same index, so both listings must keep the same order and count. Edit4
 * holds the current remote directory, and a timer keeps the session active.
 */
namespace Unit1;

using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using IdAssignedNumbers;
using IdAssignedNumbers.Units;
using IdGlobal;
using IdGlobal.Units;
using IdGlobalProtocols;
using IdGlobalProtocols.Units;
using IdStack;
using IdStack.Units;
using IdComponent;
using IdComponent.Units;
using IdTCPConnection;
using IdTCPConnection.Units;
using IdTCPClient;
using IdTCPClient.Units;
using IdFTP;
using IdFTP.Units;
using System;

[TUnitName("Unit1")]
public partial class TForm1 : TForm
{
	public TGroupBox GroupBox1;
	public TGroupBox GroupBox2;
	public TGroupBox GroupBox3;
	public TEdit Edit1;
	public TEdit Edit2;
	public TEdit Edit3;
	public TButton Button1;
	public TMemo Memo1;
	public TCheckBox CheckBox1;
	public TButton Button2;
	public TButton Button3;
	public TEdit Edit4;
	public TEdit Edit5;
	public TListBox ListBox1;
	public TButton Button4;
	public TButton Button5;
	public TButton Button6;
	public TIdFTP IdFTP1;
	public TOpenDialog OpenDialog1;
	public TTimer Timer1;
	public TLabel Label1;
	public TLabel Label2;
	public TForm1(global::System.ComponentModel.Component AOwner) : base(AOwner)
	{
	}
	public TForm1(global::System.ComponentModel.Component AOwner, int Dummy, __n42ae3995bb5a27f8201ec102 Marker) : base(AOwner, Dummy, Marker)
	{
	}
	public void Button6Click(object Sender)
	{
		if (IdFTP1.Connected() && ListBox1.ItemIndex >= 0) {
			TStringList NaList = new TStringList();
			IdFTP1.List(NaList,"",false);
			// The prompt shows the name from the name-only listing, while the directory test below
			// reads the detailed row.
			int IsDel = Dialogs.MessageDlg("Czy napewno chcesz skasować katalog: " + NaList.get_Strings(ListBox1.ItemIndex),TMsgDlgType.mtConfirmation,Dialogs.mbOKCancel,0);
			if (IsDel == Controls.mrOk) {
				string Linia = ListBox1.Items.get_Strings(ListBox1.ItemIndex);
				// A detailed row starting with 'd' marks a directory, so other rows are left
				// untouched even after the user confirms.
				if (Linia[0] == 'd') {
					try {
						IdFTP1.RemoveDir(NaList.get_Strings(ListBox1.ItemIndex));
						ListowanieKatalogu();
					}
					catch (Exception E) {
						Dialogs.ShowMessage(E.Message);
					}
				}
			}
		}
	}
	public void Button5Click(object Sender)
	{
		if (IdFTP1.Connected()) {
			string NaKat = Dialogs.InputBox("Utwórz nowy katalog","Nazwa Katalogu:","");
			// A cancelled or empty prompt gives an empty string, so nothing is sent.
			if (!string.IsNullOrEmpty(NaKat)) {
				try {
					IdFTP1.MakeDir(NaKat);
					ListowanieKatalogu();
				}
				catch (Exception E) {
					Dialogs.ShowMessage(E.Message);
				}
			}
		}
	}
	public void Timer1Timer(object Sender)
	{
		if (IdFTP1.Connected()) {
			// Sends NOOP so the control connection sees traffic between user actions.
			IdFTP1.Noop();
		}
	}
	public void Button3Click(object Sender)
	{
		Memo1.Lines.Add("Trwa wysyłanie ...");
		if (OpenDialog1.Execute() && IdFTP1.Connected()) {
			try {
				// Only the local file name is kept, so the file lands in the current remote
				// directory.
				IdFTP1.Put(OpenDialog1.FileName, SysUtils.ExtractFileName(OpenDialog1.FileName), false);
				Memo1.Lines.Add("Wysyłanie zakńczone ...");
			}
			catch (Exception E) {
				Dialogs.ShowMessage(E.Message);
			}
		}
		// The listing is refreshed even when the dialog was cancelled or the upload failed, as
		// long as the session is up.
		if (IdFTP1.Connected()) {
			ListowanieKatalogu();
		}
	}
	public void Button2Click(object Sender)
	{
		if (!IdFTP1.Connected() || ListBox1.ItemIndex < 0) {
			return;
		}
		TStringList NaList = new TStringList();
		IdFTP1.List(NaList,"",false);
		string NazwaLokalna = global::System.IO.Path.GetFileName(NaList.get_Strings(ListBox1.ItemIndex));
		// Path.GetFileName drops any directory part, and empty names, . and .. have no local file
		// to write.
		if (NazwaLokalna == null || NazwaLokalna.Length == 0 || NazwaLokalna == "." || NazwaLokalna == "..") {
			return;
		}
		Memo1.Lines.Add("Trwa pobieranie ...");
		// No separator is added after Edit5, so it must end with one: C:\pobrane\ plus a.txt gives
		// C:\pobrane\a.txt.
		IdFTP1.Get(Edit4.Text + "/" + NaList.get_Strings(ListBox1.ItemIndex), Edit5.Text + NazwaLokalna, false, false);
		Memo1.Lines.Add("Pobieranie zakńczone ...");
	}
	public void ListBox1DblClick(object Sender)
	{
		if (ListBox1.ItemIndex < 0) {
			return;
		}
		TStringList NaList = new TStringList();
		IdFTP1.List(NaList,"",false);
		string Linia = ListBox1.Items.get_Strings(ListBox1.ItemIndex);
		// Only directory rows are entered, and the path joins Edit4 and the name, so /pub and docs
		// give /pub/docs.
		if (Linia[0] == 'd') {
			IdFTP1.ChangeDir(Edit4.Text + "/" + NaList.get_Strings(ListBox1.ItemIndex));
			ListowanieKatalogu();
		}
	}
	public void Button4Click(object Sender)
	{
		if (IdFTP1.Connected()) {
			IdFTP1.ChangeDirUp();
			ListowanieKatalogu();
		}
	}
	public void Button1Click(object Sender)
	{
		IdFTP1.Host = Edit1.Text;
		IdFTP1.Username = Edit2.Text;
		IdFTP1.Password = Edit3.Text;
		// A failed connect is only reported, and the connected check below then skips the listing.
		try {
			IdFTP1.Connect();
			Memo1.Lines.Add("Połączono się z " + Edit1.Text);
			Memo1.Lines.Add("Użytkownik=" + Edit2.Text);
		}
		catch (Exception E) {
			Dialogs.ShowMessage(E.Message);
		}
		if (IdFTP1.Connected()) {
			ListowanieKatalogu();
		}
	}
	public void CheckBox1Click(object Sender)
	{
		IdFTP1.Passive = CheckBox1.Checked;
	}
	// procedura aktualizuje listę nazw w ListBoks1 na podstawie FTP.RetrieveCurrentDir
	public void ListowanieKatalogu()
	{
		ListBox1.Clear();
		int j;
		TStringList NaList = new TStringList();
		// The detailed listing (true) supplies the rows whose first character other handlers test
		// for 'd'.
		IdFTP1.List(NaList,"",true);
		int stop = NaList.Count - 1;
		j = 0;
		if (stop >= j) {
			// The bound is made exclusive: Count 3 gives stop 2, then 3, so j runs 0 to 2; an
			// empty listing skips the loop.
			stop++;
			do {
				ListBox1.Items.Add(NaList.get_Strings(j));
				j++;
			} while (j != stop);
		}
		// Stores the server's current directory, which downloads and double-click navigation use
		// as their path base.
		Edit4.Text = IdFTP1.RetrieveCurrentDir();
	}
}
