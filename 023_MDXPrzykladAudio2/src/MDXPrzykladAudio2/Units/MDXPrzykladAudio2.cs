/*
 * Starts a Windows Forms program: the static constructor runs two other class constructors first,
 * then ao shows a TWinForm and runs its message loop.
 */
using System;
using System.Windows.Forms;

using Borland.Delphi;

namespace MDXPrzykladAudio2.Units
{
  using WinForm.Units;
  using Microsoft.DirectX;
  using Microsoft.DirectX.DirectSound;

  public sealed class MDXPrzykladAudio2
  {
    static MDXPrzykladAudio2()
    {
        // Runs the System constructor before the WinForm one, so their static setup is done before
        // any form code runs.
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Delphi.Units.System).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::WinForm.Units.WinForm).TypeHandle);
    }

    /// <summary>
    /// The Windows Forms UI thread needs a single-threaded apartment.
    /// </summary>
    [STAThread]
    public static void ao()
    {
        // Returns only when the form closes.
        Application.Run(new global::WinForm.TWinForm());
    }
  }
}
