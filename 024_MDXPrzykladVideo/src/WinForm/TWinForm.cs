/*
 * Plays the video file GLOBE.AVI inside this form with DirectX AudioVideoPlayback, starting as
 * soon as the form is constructed. When playback ends, the video is handed to an invisible picture
 * box. When the form closes, any running playback is stopped and the video and its audio are
 * disposed. The nested meta class records the form's type handle and builds new forms through
 * Create.
 */
using System;
using Borland.Delphi;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using Microsoft.Win32;


using System.Windows.Forms;
using System.Drawing;
using Microsoft.DirectX.AudioVideoPlayback;

namespace WinForm
{
	[Borland.Delphi.TUnitName("WinForm")]
	
	public class TWinForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.Container Components;
		internal Microsoft.DirectX.AudioVideoPlayback.Video vid;

		#region Windows Form Designer generated code
		
		void InitializeComponent()
		{
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 266);
			this.Name = "TWinForm";
			this.Text = "DirectX.NET Przykład Video";
		}
		
		protected override void Dispose(bool Disposing)
		{
			if (Disposing)
			{
				if (!(Components == null))
				{
					Components.Dispose();
				}
			}
			base.Dispose(Disposing);
		}
		#endregion
		
		public TWinForm() : 
				base()
		{
			InitializeComponent();
			UruchomVideo();
		}
		
		internal void UruchomVideo()
		{
			// The path is relative, so it is resolved against the current working directory.
			this.vid = Microsoft.DirectX.AudioVideoPlayback.Video.FromFile("GLOBE.AVI");
			this.vid.Owner = this;
			// Form.Size includes borders and title bar, so this is larger than the client area.
			this.vid.Size = base.Size;
			this.vid.Ending += new System.EventHandler(this.KoniecVideo);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Zamkniecie);
			this.vid.Play();
		}
		
		internal void KoniecVideo(object sender, System.EventArgs e)
		{
			if (!(this.vid == null))
			{
				System.Windows.Forms.PictureBox ukrytyObraz = new System.Windows.Forms.PictureBox();
				ukrytyObraz.Visible = false;
				// Rendering moves to a control that is never shown, so the form stops displaying
				// the video.
				this.vid.Owner = ukrytyObraz;
			}
		}
		
		internal void Zamkniecie(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (!(this.vid == null))
			{
				if (this.vid.Playing)
					this.vid.Stop();
				// Audio is disposed before the Video object itself.
				this.vid.Audio.Dispose();
				this.vid.Dispose();
			}
		}
		
		static TWinForm()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinForm.Units.WinForm).TypeHandle);
		}
		
		[ComVisible(false)]
		
		[CLSCompliant(false)]
		public class MetaTWinForm : Borland.Delphi.a
		{
			public static WinForm.TWinForm.MetaTWinForm Instance;
			static MetaTWinForm()
			{
				Instance = new WinForm.TWinForm.MetaTWinForm();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinForm.TWinForm).TypeHandle);
			}
			
			public MetaTWinForm() : 
					base()
			{
				// Stores the TWinForm type handle in the inherited field.
				this.FInstanceTypeHandle = typeof(WinForm.TWinForm).TypeHandle;
			}
			
			public virtual object Create()
			{
				return new TWinForm();
			}
		}
	}
}
