/*
 * Describes TFileListBox at run time: the static constructor creates the single shared instance c,
 * which records TFileListBox's type handle, and it offers a virtual method that creates new
 * TFileListBox controls.
 */
using System;
using Borland.Delphi;

namespace FileListBox
{


    [Borland.Delphi.TUnitNameAttribute("FileListBox")]
    public partial class TFileListBox : System.Windows.Forms.UserControl
    {
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTFileListBox : Borland.Delphi.a
        {
            public static TFileListBox.MetaTFileListBox c;
            public MetaTFileListBox() : base()
            {
                this.FInstanceTypeHandle = typeof(TFileListBox).TypeHandle;
            }
            static MetaTFileListBox() 
            {
                c = new TFileListBox.MetaTFileListBox();
                // Runs only after c is assigned, so TFileListBox's static initialization already
                // sees c set.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TFileListBox).TypeHandle);
            }
            /// <summary>
            /// Builds each control with the parameterless constructor.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307()
            {
                return new TFileListBox();
            }
        }
    }
}
