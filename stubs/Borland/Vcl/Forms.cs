// Stand-in for the VCL's Forms unit (Borland.Vcl.Forms): TApplication (the Application object), TForm
// with its class reference and the CreateNew marker, and the close event. A TForm is shown by a
// System.Windows.Forms.Form; its layout and handlers come from its .dfm view (see DfmReader.cs).
// Called members only.
namespace Borland.Vcl
{
	using System;
	using System.Windows.Forms;

	/// <summary>What closing a form does: nothing, hide it, free it or minimise it.</summary>
	public enum TCloseAction
	{
		caNone,
		caHide,
		caFree,
		caMinimize
	}

	public delegate void TCloseEvent(object Sender, ref TCloseAction Action);

	/// <summary>The marker type of the CreateNew constructor, the form created without its view.</summary>
	public enum __n42ae3995bb5a27f8201ec102
	{
		cmNormal = 0
	}

	/// <summary>A form: the System.Windows.Forms.Form Native, filled from the form class's .dfm view.</summary>
	public partial class TForm : TWinControl
	{
		public TNotifyEvent OnCreate;
		public TCloseEvent OnClose;

		public Form Form => (Form)Native;

		/// <summary>Creates the form, reads its view (components, properties, handlers), then runs OnCreate.</summary>
		public TForm(System.ComponentModel.Component AOwner) : this(AOwner, 0)
		{
			DfmReader.ReadForm(this);
			OnCreate?.Invoke(this);
		}

		/// <summary>CreateNew: the form without its view.</summary>
		public TForm(System.ComponentModel.Component AOwner, int Dummy) : base(AOwner, new Form())
		{
			Form.FormClosing += FormClosing;
			// The window exists from the start, so handlers on connection threads can reach it.
			Form.CreateControl();
			var handle = Form.Handle;
		}

		public TForm(System.ComponentModel.Component AOwner, int Dummy, __n42ae3995bb5a27f8201ec102 Marker) : this(AOwner, Dummy) { }

		public int ClientWidth { get => Form.ClientSize.Width; set => Form.ClientSize = new System.Drawing.Size(value, Form.ClientSize.Height); }
		public int ClientHeight { get => Form.ClientSize.Height; set => Form.ClientSize = new System.Drawing.Size(Form.ClientSize.Width, value); }

		/// <summary>In a running message loop the window closes after the message being handled, as the VCL's does.</summary>
		public void Close() { Sync(() => { if (System.Windows.Forms.Application.MessageLoop) Form.BeginInvoke((Action)Form.Close); else Form.Close(); }); }

		void FormClosing(object sender, FormClosingEventArgs e)
		{
			TCloseAction action = TCloseAction.caHide;
			OnClose?.Invoke(this, ref action);
			if (action == TCloseAction.caNone) e.Cancel = true;
			else if (Units.Forms.Application.MainForm != this && action != TCloseAction.caFree)
			{
				// Only freeing ends a form that is not the main one; the others are hidden or minimised.
				e.Cancel = true;
				if (action == TCloseAction.caHide) Form.Hide();
				else Form.WindowState = FormWindowState.Minimized;
			}
		}

		/// <summary>The form class reference: it creates a form of the class it stands for.</summary>
		public partial class __n5b1e0a34e8ae09a62a0eb5a3 : Borland.Delphi.a
		{
			/// <summary>The class reference of TForm itself.</summary>
			public static __n5b1e0a34e8ae09a62a0eb5a3 __nb235c1e93c71e7796b98d39c = new __n5b1e0a34e8ae09a62a0eb5a3(typeof(TForm).TypeHandle);

			public __n5b1e0a34e8ae09a62a0eb5a3() { }

			public __n5b1e0a34e8ae09a62a0eb5a3(RuntimeTypeHandle ATypeHandle) : base(ATypeHandle) { }

			/// <summary>Create(AOwner): the form with its view.</summary>
			public virtual object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner) => new TForm(AOwner);

			/// <summary>CreateNew(AOwner, Dummy): the form without its view.</summary>
			public virtual object __n031d950c2947446590b0e203(System.ComponentModel.Component AOwner, int Dummy = 0, __n42ae3995bb5a27f8201ec102 Marker = 0) => new TForm(AOwner, Dummy, Marker);
		}
	}

	/// <summary>The application: creates the forms, runs the message loop until the main form closes.</summary>
	public partial class TApplication : TComponent
	{
		public string Title = System.IO.Path.GetFileNameWithoutExtension(Environment.GetCommandLineArgs()[0]);
		public TForm MainForm;
		Form FWindow;

		public TApplication(System.ComponentModel.Component AOwner) : base(AOwner) { }

		/// <summary>An exception that a handler lets through is shown in a message box and the message loop goes on.</summary>
		static TApplication()
		{
			System.Windows.Forms.Application.ThreadException += (s, e) => Units.Dialogs.ShowMessage(e.Exception.Message);
		}

		public void Initialize() { }

		/// <summary>Creates a form through its class reference; the first form created is the main form.</summary>
		public void CreateForm(Borland.Delphi.a InstanceClass, ref object Reference)
		{
			Reference = ((TForm.__n5b1e0a34e8ae09a62a0eb5a3)InstanceClass).__n44d8890f883820620ec58307(this);
			if (MainForm == null) MainForm = Reference as TForm;
		}

		/// <summary>Creates a form of the given class with this application as its owner.</summary>
		public void CreateForm(Type InstanceClass, ref object Reference)
		{
			Reference = Activator.CreateInstance(InstanceClass, new object[] { this });
			if (MainForm == null) MainForm = Reference as TForm;
		}

		/// <summary>Shows the main form and handles messages until it closes.</summary>
		public void Run()
		{
			if (MainForm != null) System.Windows.Forms.Application.Run(MainForm.Form);
		}

		public void ProcessMessages() { System.Windows.Forms.Application.DoEvents(); }

		/// <summary>The application's own (hidden) window.</summary>
		public uint Handle
		{
			get
			{
				if (FWindow == null) FWindow = new Form { ShowInTaskbar = false };
				return (uint)FWindow.Handle.ToInt64();
			}
		}

		/// <summary>A message box; Flags and the result are those of the Windows MessageBox.</summary>
		public int MessageBox(string Text, string Caption, int Flags)
		{
			return (int)System.Windows.Forms.MessageBox.Show(Text, Caption, (MessageBoxButtons)(Flags & 0xF), (MessageBoxIcon)(Flags & 0xF0));
		}
	}
}

namespace Borland.Vcl.Units
{
	/// <summary>The Forms unit class: it holds the Application object.</summary>
	public sealed partial class Forms
	{
		public static Borland.Vcl.TApplication Application = new Borland.Vcl.TApplication(null);
	}
}
