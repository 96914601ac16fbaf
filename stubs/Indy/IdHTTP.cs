// Stand-in for Indy's IdHTTP unit (TIdHTTP) and the work events of its IdComponent unit: Get
// fetches a URL through the framework's HttpWebRequest, reporting the expected total (OnWorkBegin)
// and the running count (OnWork) while the body is read.
namespace IdComponent
{
	public enum TWorkMode
	{
		wmRead,
		wmWrite
	}

	public delegate void TWorkEvent(object ASender, TWorkMode AWorkMode, int AWorkCount);

	public delegate void TWorkBeginEvent(object ASender, TWorkMode AWorkMode, int AWorkCountMax);
}

namespace IdHTTP
{
	using System.IO;
	using System.Net;
	using System.Text;
	using IdComponent;

	public class TIdHTTP : TIdComponent
	{
		public TWorkEvent OnWork;
		public TWorkBeginEvent OnWorkBegin;

		public TIdHTTP(System.ComponentModel.Component AOwner) : base(AOwner) { }

		/// <summary>Returns the body as text.</summary>
		public string Get(string AURL)
		{
			MemoryStream body = new MemoryStream();
			Get(AURL, body);
			return Encoding.UTF8.GetString(body.ToArray());
		}

		/// <summary>Writes the body to AResponseContent.</summary>
		public void Get(string AURL, Stream AResponseContent)
		{
			using (WebResponse response = WebRequest.Create(AURL).GetResponse())
			using (Stream body = response.GetResponseStream())
			{
				OnWorkBegin?.Invoke(this, TWorkMode.wmRead, (int)response.ContentLength);
				byte[] buffer = new byte[8192];
				int count = 0;
				int read;
				while ((read = body.Read(buffer, 0, buffer.Length)) > 0)
				{
					AResponseContent.Write(buffer, 0, read);
					count += read;
					OnWork?.Invoke(this, TWorkMode.wmRead, count);
				}
			}
		}
	}
}
