/*
 * A Windows form that, when constructed, opens the default DirectSound device, loads TECH.wav into
 * a buffer, sets priority cooperation with the form and starts playback; disposing the form
 * releases the buffer and then the device.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.DirectX.DirectSound;
using Buffer = Microsoft.DirectX.DirectSound.Buffer;

namespace WinForm {
    public class TWinForm : System.Windows.Forms.Form {
        private System.ComponentModel.Container Components;
        internal Device urzadzenie;
        internal Buffer bufor;

        private void InitializeComponent() {
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Name = "TWinForm";
            this.Text = "DirectX.NET Przykład Audio 2";
        }

        protected override void Dispose(bool Disposing) {
            if (Disposing && Components != null) {
                Components.Dispose();
            }
            if (Disposing && bufor != null) {
                bufor.Dispose();
                urzadzenie.Dispose();
            }
            base.Dispose(Disposing);
        }

        public TWinForm() {
            InitializeComponent();
            // Audio starts as soon as the form is built, before it is shown.
            InicjujAudio();
        }

        public void InicjujAudio() {
            urzadzenie = new Device();
            bufor = new Buffer("TECH.wav", urzadzenie);
            urzadzenie.SetCooperativeLevel(this, CooperativeLevel.Priority);
            // Default flags without looping play the sound once from start to end.
            bufor.Play(0, BufferPlayFlags.Default);
        }
    }
}
