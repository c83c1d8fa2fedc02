// The namespace GameMaster: src/Project/Battle/UnitObjectControl.cs import(s) it but call(s) nothing from it.
// Namespace only.
namespace GameMaster { internal static class NamespaceMarker { } } // a namespace exists in an assembly only through a type
