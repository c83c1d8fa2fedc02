// The namespace TacticsSelectScene: src/OperationControl/OperationControl.cs (the recovery / investment screen) imports it but calls nothing from it.

namespace TacticsSelectScene { internal static class NamespaceMarker { } } // a namespace exists in an assembly only through a type
