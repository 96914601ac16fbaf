// Stand-in for the VCL's ComCtrls unit (Borland.Vcl.ComCtrls): TProgressBar. Called members only.
namespace Borland.Vcl
{
	using System.Windows.Forms;

	/// <summary>A bar filled to Position out of Min..Max.</summary>
	public partial class TProgressBar : TWinControl
	{
		public TProgressBar(System.ComponentModel.Component AOwner) : base(AOwner, new ProgressBar()) { }

		ProgressBar Bar => (ProgressBar)Native;

		public int Position { get => Sync(() => Bar.Value); set => Sync(() => Bar.Value = value); }
		public int Min { get => Sync(() => Bar.Minimum); set => Sync(() => Bar.Minimum = value); }
		public int Max { get => Sync(() => Bar.Maximum); set => Sync(() => Bar.Maximum = value); }
	}
}

namespace Borland.Vcl.Units
{
	/// <summary>The ComCtrls unit class, whose class constructor initialises the unit.</summary>
	public sealed partial class ComCtrls { }
}
