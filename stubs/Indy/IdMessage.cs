// Stand-in for Indy's IdMessage, IdMessageParts and IdEMailAddress units: the message the email
// form fills in (sender, recipients, subject, body, attached files). TIdSMTP hands it on to
// System.Net.Mail.
namespace IdMessage
{
	using System.Collections.Generic;
	using Borland.Vcl;
	using IdEMailAddress;

	/// <summary>The parts of a message: the files attached to it.</summary>
	public class TIdMessageParts : List<IdAttachmentFile.TIdAttachmentFile>
	{
	}

	/// <summary>A mail message as a component of the form.</summary>
	public class TIdMessage : IdComponent.TIdComponent
	{
		public TIdEMailAddressItem From = new TIdEMailAddressItem();
		public TIdEMailAddressList Recipients = new TIdEMailAddressList();
		public string Subject = "";
		public TStrings Body = new TStringList();
		public TIdMessageParts MessageParts = new TIdMessageParts();

		public TIdMessage(System.ComponentModel.Component AOwner) : base(AOwner) { }
	}
}

namespace IdEMailAddress
{
	using System.Collections.Generic;

	/// <summary>One address of a message.</summary>
	public class TIdEMailAddressItem
	{
		public string Address = "";
	}

	/// <summary>The addresses of a message.</summary>
	public class TIdEMailAddressList : List<TIdEMailAddressItem>
	{
		/// <summary>The addresses as a comma list: setting it replaces the list; empty entries are skipped.</summary>
		public string EMailAddresses
		{
			set
			{
				Clear();
				foreach (string entry in value.Split(','))
				{
					if (entry.Trim().Length > 0)
					{
						Add(new TIdEMailAddressItem { Address = entry.Trim() });
					}
				}
			}
		}
	}
}
