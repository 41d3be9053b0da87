// The core library's namespaces that the part's files import. Its logger is DORTENOR.Log; this
// name stands for it where a file aliases the core logger.
namespace DORTENOR.DVRLPR.Core
{
	public static class Log
	{
	}
}

namespace DORTENOR.DVRLPR.Core.Helpers
{
}

namespace DORTENOR.DVRLPR.Core.Helpers.Extensions
{
}

namespace DORTENOR.Pipes
{
}

namespace DORTENOR.Controls
{
}

namespace DORTENOR.Wizard
{
}
