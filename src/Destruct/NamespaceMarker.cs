// The namespace Destruct: src/DataSet/MapDataSet.cs, MapDataControl.cs import(s) it but call(s) nothing from it.
// Namespace only.
namespace Destruct { internal static class NamespaceMarker { } } // a namespace exists in an assembly only through a type
