// The namespace CoreSaveData: src/EmployScene/EmpolyControl.cs, EmpolyCanvasHandler.cs import(s) it but call(s) nothing from it.
// Namespace only.
namespace CoreSaveData { internal static class NamespaceMarker { } } // a namespace exists in an assembly only through a type
