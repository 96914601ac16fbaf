using Borland.Delphi;  // Delphi language extensions
using Borland.Vcl;  // VCL Forms

namespace Unit1
{
    /// <summary>
    /// Attribute records the Delphi unit this empty default form class belongs to.
    /// </summary>
    [Borland.Delphi.TUnitName("Unit1")]
    public class TForm1 : Borland.Vcl.TForm
    {
    }
}
