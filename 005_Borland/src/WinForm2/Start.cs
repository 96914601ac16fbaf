// Start of the Drag'n'drop program: the first commit holds no entry for TWinForm2, so this runs it.
namespace WinForm2
{
  static class Start
  {
    [System.STAThread]
    static void Main() { System.Windows.Forms.Application.Run(new TWinForm2()); }
  }
}
