// Namespaces that some scripts import with `using` but from which they use nothing. Declaring them
// empty lets those using lines compile unchanged.

namespace BaseLib.Util { }

namespace Assets.Scripts.UI.Management { }

namespace Assets.Scripts.UI.Panels { }

namespace Utils.Collections { }

namespace Utils.Graphs { }

namespace Equipment { }

// BattleEffect.Action and BattleEffect.Filter are named by aliases in EventNPCTutoBattle.cs.
namespace BattleEffect.Conditional { }

namespace BattleEffect.Action { }

namespace BattleEffect.Filter { }
