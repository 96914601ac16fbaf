/*
 * Holds the main form, which the startup routine assigns after CreateForm.
 */
namespace Unit1.Units
{
    public partial class Unit1
    {

        public static TForm1 Form1;
    }
}
