// Stand-in for the VCL's TMemoryStream (Borland.Vcl.Classes) as the http form uses it: a stream
// held in memory whose contents SaveToFile writes to a file. Called members only.
namespace Borland.Vcl
{
	public partial class TMemoryStream : System.IO.MemoryStream
	{
		/// <summary>Writes the whole contents, wherever the position stands.</summary>
		public void SaveToFile(string FileName)
		{
			System.IO.File.WriteAllBytes(FileName, ToArray());
		}
	}
}
