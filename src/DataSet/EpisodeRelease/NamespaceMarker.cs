// The namespace DataSet.EpisodeRelease: src/CoreSystem/AdvSystem/AdvEventUser.cs import(s) it but call(s) nothing from it.
// Namespace only.
namespace DataSet.EpisodeRelease { internal static class NamespaceMarker { } } // a namespace exists in an assembly only through a type
