// Stand-in for the Unity engine: the scripts import these namespaces and use nothing from them.
namespace UnityEngine.UI
{
}

namespace UnityEngine.Purchasing
{
}
