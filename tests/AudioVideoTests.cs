extern alias MDXPrzykladAudio1;
extern alias MDXPrzykladAudio2;
extern alias MDXPrzykladVideo;

using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Microsoft.DirectX.AudioVideoPlayback;
using Xunit;

/// <summary>MDXPrzykladAudio1 (TECH.wav, 0.5 s, over and over), Audio2 (once, DirectSound) and Video (GLOBE.AVI, 0.5 s).</summary>
public class AudioVideoTests
{
	/// <summary>Pumps this thread's messages (the players' timers) until done or the time is up.</summary>
	static bool Pump(Func<bool> done, int ms = 3000)
	{
		for (var until = DateTime.Now.AddMilliseconds(ms); !done() && DateTime.Now < until; Thread.Sleep(10))
			Application.DoEvents();
		return done();
	}

	[Fact]
	public void Audio1PlaysOnCreationAgainOnEveryEndingAndStopsOnClose()
	{
		var form = new MDXPrzykladAudio1::WinForm.TWinForm();
		var muzyka = Ui.Field<Audio>(form, "muzyka");
		int endings = 0;
		muzyka.Ending += (s, e) => endings++;
		Assert.True(muzyka.Playing);
		Assert.True(Pump(() => endings == 2));
		Assert.True(muzyka.Playing);
		form.Show();
		form.Close();
		Assert.False(muzyka.Playing);
		Pump(() => false, 800);
		Assert.Equal(2, endings);
	}

	[Fact]
	public void Audio2PlaysItsBufferOnCreationUntilTheSoundEnds()
	{
		using (var form = new MDXPrzykladAudio2::WinForm.TWinForm())
		{
			var bufor = Ui.Field<Microsoft.DirectX.DirectSound.Buffer>(form, "bufor");
			Assert.True(bufor.Status.Playing);
			Assert.True(Pump(() => !bufor.Status.Playing));
		}
	}

	[Fact]
	public void VideoPlaysInItsWindowMovesToAHiddenBoxOnEndingAndStopsOnClose()
	{
		var form = new MDXPrzykladVideo::WinForm.TWinForm();
		var vid = Ui.Field<Video>(form, "vid");
		Assert.Same(form, vid.Owner);
		Assert.Equal(form.Size, vid.Size);
		Assert.True(vid.Playing);
		Assert.True(Pump(() => vid.Owner != form));
		Assert.False(Assert.IsType<PictureBox>(vid.Owner).Visible);
		vid.Play();
		form.Show();
		form.Close();
		Assert.False(vid.Playing);
	}

	[Fact]
	public void ProgramsFailWithTheFileErrorWhereTheirMediaIsMissing()
	{
		string here = Directory.GetCurrentDirectory(), empty = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		Directory.SetCurrentDirectory(Directory.CreateDirectory(empty).FullName);
		try
		{
			Assert.EndsWith("TECH.wav", Assert.Throws<FileNotFoundException>(() => new MDXPrzykladAudio1::WinForm.TWinForm()).FileName);
			Assert.EndsWith("TECH.wav", Assert.Throws<FileNotFoundException>(() => new MDXPrzykladAudio2::WinForm.TWinForm()).FileName);
			Assert.EndsWith("GLOBE.AVI", Assert.Throws<FileNotFoundException>(() => new MDXPrzykladVideo::WinForm.TWinForm()).FileName);
		}
		finally { Directory.SetCurrentDirectory(here); Directory.Delete(empty); }
	}
}
