// The namespace cyrinix.MapWork: src/Scripts/DataSet/Data/MapHeadData.cs import(s) it but call(s) nothing from it.
// Namespace only.
namespace cyrinix.MapWork { internal static class NamespaceMarker { } } // a namespace exists in an assembly only through a type
