// Stand-in for the unit classes of the Indy units the http form initialises (IdHTTP,
// IdAntiFreezeBase, IdAntiFreeze): each unit class's class constructor initialises its unit.
namespace IdHTTP.Units { public sealed class IdHTTP { } }
namespace IdAntiFreezeBase.Units { public sealed class IdAntiFreezeBase { } }
namespace IdAntiFreeze.Units { public sealed class IdAntiFreeze { } }
