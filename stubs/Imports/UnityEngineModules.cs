// Stand-in for Unity modules and packages that the game's files import but never call: UnityEngine.Assertions,
// UnityEngine.Serialization, UnityEngine.Video, UnityEngine.Playables, UnityEngine.Rendering.PostProcessing
// (post-processing package), and UnityEngine.Networking whose UnityWebRequest is only named in a using alias
// (src/DataSet/Data_BSW.cs). A namespace exists in a compiled assembly only through a type, hence one internal
// marker type per namespace.
namespace UnityEngine.Assertions { internal static class NamespaceMarker { } }
namespace UnityEngine.Serialization { internal static class NamespaceMarker { } }
namespace UnityEngine.Video { internal static class NamespaceMarker { } }
namespace UnityEngine.Playables { internal static class NamespaceMarker { } }
namespace UnityEngine.Rendering.PostProcessing { internal static class NamespaceMarker { } }
namespace UnityEngine.Networking
{
    /// <summary>
    /// Empty here, unlike Unity's UnityWebRequest, which carries the request members.
    /// </summary>
    public class UnityWebRequest { }
}
