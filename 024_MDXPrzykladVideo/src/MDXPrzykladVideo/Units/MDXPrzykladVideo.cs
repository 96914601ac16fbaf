/*
 * Runs a TWinForm window as the main form of a Windows Forms application.
 */
using System;
using System.Windows.Forms;

namespace MDXPrzykladVideo.Units {

    public sealed class MDXPrzykladVideo {

        [STAThread]
        public static void ap() {
            // Blocks here until that form closes.
            Application.Run(new global::WinForm.TWinForm());
        }

    }
}
