/*
 * Describes TColorProgressBar to the Borland runtime as a nested metaclass. Its constructor
 * records TColorProgressBar's type handle and the class parent. The static constructor also forces
 * TColorProgressBar's own class constructor to run.
 */
using Borland.Vcl;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ColorProgressBar
{
    public partial class TColorProgressBar
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MetaTColorProgressBar : TGraphicControl.__n1c5ec5da141d933a6ea26611
        {
            public MetaTColorProgressBar() { FInstanceTypeHandle = typeof(TColorProgressBar).TypeHandle; FClassParent = TGraphicControl.__n1c5ec5da141d933a6ea26611.__nb235c1e93c71e7796b98d39c; }
            static MetaTColorProgressBar() { e = new TColorProgressBar.MetaTColorProgressBar(); RuntimeHelpers.RunClassConstructor(typeof(TColorProgressBar).TypeHandle); }

            /// <summary>
            /// Creates a control through the owner-taking constructor, so instances made here get
            /// the same defaults as direct construction.
            /// </summary>
            public override object __n44d8890f883820620ec58307(Component AOwner) { return new TColorProgressBar(AOwner); }
        }
    }
}
