// The namespace GameMaster: src/Project/Battle/UnitMotionControl.cs import(s) it but call(s) nothing from it.
// Namespace only.
namespace GameMaster { internal static class NamespaceMarker { } } // a namespace exists in an assembly only through a type
