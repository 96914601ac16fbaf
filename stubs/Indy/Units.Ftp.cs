// Stand-in for the unit classes of the Indy units the FTP form names (IdAssignedNumbers, IdGlobal,
// IdGlobalProtocols, IdStack, IdFTP): each unit class's class constructor initialises its unit.
namespace IdAssignedNumbers.Units { public sealed class IdAssignedNumbers { } }
namespace IdGlobal.Units { public sealed class IdGlobal { } }
namespace IdGlobalProtocols.Units { public sealed class IdGlobalProtocols { } }
namespace IdStack.Units { public sealed class IdStack { } }
namespace IdFTP.Units { public sealed class IdFTP { } }
