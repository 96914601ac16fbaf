// Stand-in for the VCL's StdCtrls unit (Borland.Vcl.StdCtrls): the standard controls, each shown by
// its System.Windows.Forms counterpart. Called members only. (The StdCtrls unit class is in Delphi.cs.)
namespace Borland.Vcl
{
	using System;
	using System.Collections.Generic;
	using System.Windows.Forms;

	/// <summary>A one-line text box.</summary>
	public partial class TEdit : TWinControl
	{
		public TKeyEvent OnKeyDown;

		public TEdit(System.ComponentModel.Component AOwner) : base(AOwner, new TextBox())
		{
			Native.KeyDown += (s, e) =>
			{
				if (OnKeyDown == null) return;
				ushort key = (ushort)e.KeyValue;
				OnKeyDown(this, ref key, ShiftOf(e));
				if (key == 0) e.SuppressKeyPress = true;
			};
		}

		public static TShiftState ShiftOf(KeyEventArgs e) =>
			(e.Shift ? TShiftState.ssShift : 0) | (e.Alt ? TShiftState.ssAlt : 0) | (e.Control ? TShiftState.ssCtrl : 0);

		public void Clear() { Text = ""; }
	}

	/// <summary>A push button.</summary>
	public partial class TButton : TWinControl
	{
		public TButton(System.ComponentModel.Component AOwner) : base(AOwner, new Button()) { }
	}

	/// <summary>A caption.</summary>
	public partial class TLabel : TControl
	{
		public TLabel(System.ComponentModel.Component AOwner) : base(AOwner, new Label { AutoSize = true }) { }
	}

	/// <summary>A frame with a caption around other controls.</summary>
	public partial class TGroupBox : TWinControl
	{
		public TGroupBox(System.ComponentModel.Component AOwner) : base(AOwner, new GroupBox()) { }
	}

	/// <summary>A box that is checked or not; OnClick runs whenever Checked changes.</summary>
	public partial class TCheckBox : TWinControl
	{
		public TCheckBox(System.ComponentModel.Component AOwner) : base(AOwner, new CheckBox())
		{
			((CheckBox)Native).CheckedChanged += (s, e) => base.Click();
		}

		protected override void Click() { }

		public bool Checked { get => Sync(() => ((CheckBox)Native).Checked); set => Sync(() => ((CheckBox)Native).Checked = value); }
	}

	/// <summary>A multi-line text box whose lines are Lines.</summary>
	public partial class TMemo : TWinControl
	{
		public readonly TStrings Lines;

		public TMemo(System.ComponentModel.Component AOwner) : base(AOwner, new TextBox { Multiline = true, ScrollBars = ScrollBars.Both, WordWrap = false })
		{
			Lines = new TMemoStrings((TextBox)Native);
		}
	}

	/// <summary>The lines of a memo, kept in its text box.</summary>
	public partial class TMemoStrings : TStrings
	{
		readonly TextBox FBox;

		public TMemoStrings(TextBox ABox) { FBox = ABox; }

		List<string> Lines => TControl.Sync(FBox, () => SplitLines(FBox.Text));

		void SetLines(List<string> lines) { TControl.Sync(FBox, () => FBox.Text = string.Join("\r\n", lines)); }

		public override int Count => Lines.Count;
		public override string Get(int Index) => Lines[Index];
		public override void Insert(int Index, string S) { var lines = Lines; lines.Insert(Index, S); SetLines(lines); }
		public override void Delete(int Index) { var lines = Lines; lines.RemoveAt(Index); SetLines(lines); }
		public override void Clear() { SetLines(new List<string>()); }

		/// <summary>A line added at the end is appended, so the box scrolls to it.</summary>
		public override int Add(string S)
		{
			return TControl.Sync(FBox, () =>
			{
				int index = SplitLines(FBox.Text).Count;
				FBox.AppendText(FBox.TextLength > 0 ? "\r\n" + S : S);
				return index;
			});
		}
	}

	/// <summary>A list of lines (Items) of which one may be selected (ItemIndex).</summary>
	public partial class TListBox : TWinControl
	{
		public readonly TStrings Items;

		public TListBox(System.ComponentModel.Component AOwner) : base(AOwner, new ListBox { IntegralHeight = false })
		{
			Items = new TListBoxStrings((ListBox)Native);
		}

		/// <summary>The selected line, -1 when none is.</summary>
		public int ItemIndex { get => Sync(() => ((ListBox)Native).SelectedIndex); set => Sync(() => ((ListBox)Native).SelectedIndex = value); }

		public int Count => Items.Count;

		public void Clear() { Items.Clear(); }
	}

	/// <summary>The lines of a list box, kept in its items.</summary>
	public partial class TListBoxStrings : TStrings
	{
		readonly ListBox FBox;

		public TListBoxStrings(ListBox ABox) { FBox = ABox; }

		public override int Count => TControl.Sync(FBox, () => FBox.Items.Count);
		public override string Get(int Index) => TControl.Sync(FBox, () => (string)FBox.Items[Index]);
		public override void Insert(int Index, string S) { TControl.Sync(FBox, () => FBox.Items.Insert(Index, S)); }
		public override void Delete(int Index) { TControl.Sync(FBox, () => FBox.Items.RemoveAt(Index)); }
		public override void Clear() { TControl.Sync(FBox, () => FBox.Items.Clear()); }
		public override int Add(string S) => TControl.Sync(FBox, () => FBox.Items.Add(S));
	}
}
