// The namespace CustomVariables: src/Assets/CodeNovel/Scripts/Vanilla/FunctionSets/GameStartEvents.cs imports it but calls nothing from it.

namespace CustomVariables { internal static class NamespaceMarker { } } // a namespace exists in an assembly only through a type
