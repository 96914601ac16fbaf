// Stand-in for the unit classes of the Indy units the email form initialises (IdMessage,
// IdExplicitTLSClientServerBase, IdMessageClient, IdSMTPBase, IdSMTP, IdAttachmentFile,
// IdEMailAddress): each unit class's class constructor initialises its unit.
namespace IdMessage.Units { public sealed class IdMessage { } }
namespace IdExplicitTLSClientServerBase.Units { public sealed class IdExplicitTLSClientServerBase { } }
namespace IdMessageClient.Units { public sealed class IdMessageClient { } }
namespace IdSMTPBase.Units { public sealed class IdSMTPBase { } }
namespace IdSMTP.Units { public sealed class IdSMTP { } }
namespace IdAttachmentFile.Units { public sealed class IdAttachmentFile { } }
namespace IdEMailAddress.Units { public sealed class IdEMailAddress { } }
