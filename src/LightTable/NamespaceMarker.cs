// The namespace LightTable: src/DataSet/UnitData.cs import(s) it but call(s) nothing from it.
// Namespace only.
namespace LightTable { internal static class NamespaceMarker { } } // a namespace exists in an assembly only through a type
