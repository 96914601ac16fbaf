// Stand-in for Indy's IdSMTP unit (TIdSMTP): sends a TIdMessage to the SMTP server at Host:Port by
// handing it on to System.Net.Mail's SmtpClient, which opens the connection when Send is called.
namespace IdSMTP
{
	using System.Net.Mail;
	using IdMessage;

	public class TIdSMTP : IdComponent.TIdComponent
	{
		public string Host = "";
		public int Port = 25;
		private SmtpClient FClient;

		public TIdSMTP(System.ComponentModel.Component AOwner) : base(AOwner) { }

		/// <summary>Starts the session with the server at Host:Port; the connection opens when Send hands the message on.</summary>
		public void Connect()
		{
			FClient = new SmtpClient(Host, Port);
		}

		public bool Connected()
		{
			return FClient != null;
		}

		/// <summary>Sends the message with its attached files.</summary>
		public void Send(TIdMessage AMsg)
		{
			using (MailMessage message = new MailMessage())
			{
				message.From = new MailAddress(AMsg.From.Address);
				foreach (IdEMailAddress.TIdEMailAddressItem recipient in AMsg.Recipients)
				{
					message.To.Add(recipient.Address);
				}
				message.Subject = AMsg.Subject;
				message.Body = AMsg.Body.Text;
				foreach (IdAttachmentFile.TIdAttachmentFile part in AMsg.MessageParts)
				{
					message.Attachments.Add(new Attachment(part.StoredPathName));
				}
				FClient.Send(message);
			}
		}

		public void Disconnect()
		{
			FClient.Dispose();
			FClient = null;
		}
	}
}
