// Stand-in for the VCL's Classes unit (Borland.Vcl.Classes): TComponent, TStrings, TStringList and the
// event and set types the forms' handlers take. Called members only.
namespace Borland.Vcl
{
	using System;
	using System.Collections.Generic;
	using System.IO;

	public delegate void TNotifyEvent(object Sender);

	/// <summary>The shift keys and mouse buttons held while a key or mouse event happens.</summary>
	[Flags]
	public enum TShiftState
	{
		ssShift = 1,
		ssAlt = 2,
		ssCtrl = 4,
		ssLeft = 8,
		ssRight = 16,
		ssMiddle = 32,
		ssDouble = 64
	}

	/// <summary>The base of every component: a name, an owner that lists it, Free and Loaded.</summary>
	public partial class TComponent : System.ComponentModel.Component
	{
		public string Name = "";
		public TComponent Owner;
		public readonly List<TComponent> Components = new List<TComponent>();

		/// <summary>True while the form's view is being read; Loaded runs when it is done.</summary>
		public bool Loading;

		public TComponent() { }

		public TComponent(System.ComponentModel.Component AOwner)
		{
			Owner = AOwner as TComponent;
			if (Owner != null) Owner.Components.Add(this);
		}

		/// <summary>Runs after the view has set every property of the component.</summary>
		public virtual void Loaded() { Loading = false; }

		public void Free() { Dispose(); }

		/// <summary>Freeing a component frees the components it owns.</summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
				foreach (TComponent component in Components.ToArray()) component.Dispose();
			if (disposing && Owner != null) Owner.Components.Remove(this);
			base.Dispose(disposing);
		}
	}

	/// <summary>A list of lines; the controls' lists (TListBox.Items, TMemo.Lines) are TStrings too.</summary>
	public abstract partial class TStrings
	{
		public abstract int Count { get; }
		public abstract string Get(int Index);
		public abstract void Insert(int Index, string S);
		public abstract void Delete(int Index);
		public abstract void Clear();

		public virtual int Add(string S)
		{
			int index = Count;
			Insert(index, S);
			return index;
		}

		public string this[int Index] => Get(Index);

		public string get_Strings(int Index) => Get(Index);

		/// <summary>The lines, each ended by a line break; setting it splits the text into lines.</summary>
		public virtual string Text
		{
			get
			{
				var text = new System.Text.StringBuilder();
				for (int i = 0; i < Count; i++) text.Append(Get(i)).Append("\r\n");
				return text.ToString();
			}
			set
			{
				Clear();
				foreach (string line in SplitLines(value)) Add(line);
			}
		}

		public static List<string> SplitLines(string Text)
		{
			var lines = new List<string>((Text ?? "").Replace("\r\n", "\n").Replace('\r', '\n').Split('\n'));
			if (lines[lines.Count - 1] == "") lines.RemoveAt(lines.Count - 1);
			return lines;
		}

		public void LoadFromFile(string FileName)
		{
			Text = File.ReadAllText(FileName, System.Text.Encoding.Default);
		}

		public void SaveToFile(string FileName)
		{
			File.WriteAllBytes(FileName, System.Text.Encoding.Default.GetBytes(Text));
		}
	}

	/// <summary>A TStrings that keeps its lines in memory.</summary>
	public partial class TStringList : TStrings
	{
		readonly List<string> FList = new List<string>();

		public TStringList() { }

		public override int Count => FList.Count;
		public override string Get(int Index) => FList[Index];
		public override void Insert(int Index, string S) { FList.Insert(Index, S); }
		public override void Delete(int Index) { FList.RemoveAt(Index); }
		public override void Clear() { FList.Clear(); }
	}
}

namespace Borland.Vcl.Units
{
	/// <summary>The Classes unit class, whose class constructor initialises the unit.</summary>
	public sealed partial class Classes { }
}
