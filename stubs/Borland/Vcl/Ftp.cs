// Stand-in for the parts of the VCL (Dialogs, Controls, SysUtils, StdCtrls, Forms units) that the FTP
// form calls beyond the core: MessageDlg and InputBox as real dialogs, the modal result mrOk,
// ExtractFileName and the list box's OnDblClick. Called members only.
namespace Borland.Vcl
{
	using System;

	/// <summary>The kind of a MessageDlg box.</summary>
	public enum TMsgDlgType
	{
		mtConfirmation
	}

	/// <summary>The buttons of a MessageDlg box.</summary>
	[Flags]
	public enum TMsgDlgButtons
	{
		mbOK = 1,
		mbCancel = 2
	}

	public partial class TListBox
	{
		TNotifyEvent FOnDblClick;

		/// <summary>Runs when a line is double-clicked.</summary>
		public TNotifyEvent OnDblClick
		{
			get { return FOnDblClick; }
			set
			{
				if (FOnDblClick == null) Native.DoubleClick += (s, e) => FOnDblClick?.Invoke(this);
				FOnDblClick = value;
			}
		}
	}
}

namespace Borland.Vcl.Units
{
	using System.Windows.Forms;
	using Borland.Vcl;

	public sealed partial class Controls
	{
		/// <summary>The modal result of an OK button.</summary>
		public const int mrOk = 1;
	}

	public sealed partial class Dialogs
	{
		public static readonly TMsgDlgButtons mbOKCancel = TMsgDlgButtons.mbOK | TMsgDlgButtons.mbCancel;

		/// <summary>Shows Msg with a question mark (mtConfirmation) and the given buttons; returns the modal result (mrOk for OK).</summary>
		public static int MessageDlg(string Msg, TMsgDlgType DlgType, TMsgDlgButtons Buttons, int HelpCtx)
		{
			MessageBoxButtons buttons = (Buttons & TMsgDlgButtons.mbCancel) != 0 ? MessageBoxButtons.OKCancel : MessageBoxButtons.OK;
			return (int)MessageBox.Show(Msg, Forms.Application.Title, buttons, MessageBoxIcon.Question);
		}

		/// <summary>Asks for a line of text under APrompt; returns it when OK is pressed, else ADefault.</summary>
		public static string InputBox(string ACaption, string APrompt, string ADefault)
		{
			using (var form = new Form { Text = ACaption, FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterScreen,
				MinimizeBox = false, MaximizeBox = false, ShowInTaskbar = false, ClientSize = new System.Drawing.Size(320, 100) })
			{
				var prompt = new Label { Text = APrompt, Left = 8, Top = 10, AutoSize = true };
				var edit = new TextBox { Text = ADefault, Left = 8, Top = 32, Width = 304 };
				var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Left = 156, Top = 66, Width = 75 };
				var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Left = 237, Top = 66, Width = 75 };
				form.Controls.AddRange(new Control[] { prompt, edit, ok, cancel });
				form.AcceptButton = ok;
				form.CancelButton = cancel;
				return form.ShowDialog() == DialogResult.OK ? edit.Text : ADefault;
			}
		}
	}

	public sealed partial class SysUtils
	{
		/// <summary>The name part of FileName, after its last folder separator.</summary>
		public static string ExtractFileName(string FileName) => System.IO.Path.GetFileName(FileName);
	}
}
