// Stand-in for Indy's IdAttachmentFile unit (TIdAttachmentFile): a file attached to a message by
// its name; the file is read when the message is sent.
namespace IdAttachmentFile
{
	using IdMessage;

	public class TIdAttachmentFile
	{
		public TIdMessageParts Collection;
		public string StoredPathName;

		/// <summary>Adds the file to the message's parts.</summary>
		public TIdAttachmentFile(TIdMessageParts Collection, string AFileName)
		{
			this.Collection = Collection;
			StoredPathName = AFileName;
			Collection.Add(this);
		}

		/// <summary>Free takes the part out of its message.</summary>
		public void Free()
		{
			Collection.Remove(this);
		}
	}
}
