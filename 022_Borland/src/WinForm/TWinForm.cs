/*
 * Form that loads TECH.wav via DirectX AudioVideoPlayback when constructed and loops it by
 * replaying on each Ending event. Closing the form stops and disposes the Audio object; if a
 * replay throws, the form closes itself.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.DirectX;
using Microsoft.DirectX.AudioVideoPlayback;
using Microsoft.Win32;

namespace WinForm {
	[Borland.Delphi.TUnitName("WinForm")]
	public class TWinForm : System.Windows.Forms.Form {
		private System.ComponentModel.Container Components;
		internal Microsoft.DirectX.AudioVideoPlayback.Audio muzyka;
		private void InitializeComponent() {
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 266);
			this.Name = "TWinForm";
			this.Text = "DirectX.NET Przykład Audio 1";
		}
        protected override void Dispose(bool Disposing)
        {
            if (Disposing && Components != null) Components.Dispose();
            base.Dispose(Disposing);
        }/* Dispose */
		public TWinForm() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Runs after InitializeComponent so the handlers attach to a built form.
			UruchomAudio();
		}
		public void UruchomAudio(){
			// Relative path, resolved against the process's current directory.
			muzyka=new Microsoft.DirectX.AudioVideoPlayback.Audio("TECH.wav");
			muzyka.Ending+=new EventHandler(this.KoniecMuzyki);
			Closing+=new
				System.ComponentModel.CancelEventHandler(this.Zamkniecie);
			muzyka.Play();
		}
		public void KoniecMuzyki(object sender,System.EventArgs e){
			if((muzyka!=null)){
				try{
					muzyka.Play();
				} catch (Exception){
					// Closing raises the Closing event, so Zamkniecie still releases the audio.
					Close();
				}
			}
		}
		public void Zamkniecie(object sender,System.ComponentModel.CancelEventArgs e){
			if((muzyka!=null)){
				if((muzyka.Playing)){
						muzyka.Stop();
				}
				muzyka.Dispose();
			}
		}
	}/* TWinForm */
}
