// The namespace ExtraScene: src/AdvSystem/AdvRootManager/DefaultNodeEventClass.cs import(s) it but call(s) nothing from it.
// Namespace only.
namespace ExtraScene { internal static class NamespaceMarker { } } // a namespace exists in an assembly only through a type
