// Stand-in for the Unity engine (not Unity's code): the namespaces that ATLAS files import
// without using any of their types. Each holds one internal placeholder so that it exists.
namespace UnityEngine.UI { internal static class Placeholder { } }
namespace UnityEngine.EventSystems { internal static class Placeholder { } }
namespace UnityEngine.Networking { internal static class Placeholder { } }
namespace UnityEngine.SceneManagement { internal static class Placeholder { } }
