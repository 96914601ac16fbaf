/*
 * Shows a TWinForm window and runs the Windows Forms message loop, returning only after that
 * window closes.
 */
namespace MDXPrzykladAudio1.Units {
    using System;
    
    
    public sealed class MDXPrzykladAudio1 {
        
        static MDXPrzykladAudio1() {
        }
        
        [STAThread()]
        public static void ap() {
            System.Windows.Forms.Application.Run(new WinForm.TWinForm());
        }
    }
}
