// The program's entry point: the Delphi project's main block is h, which .NET does not start by
// itself, so Main calls it.
namespace email.Units
{
    public partial class email
    {
        [System.STAThread]
        public static void Main()
        {
            h();
        }
    }
}
