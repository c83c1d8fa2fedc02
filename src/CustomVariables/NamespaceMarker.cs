// The namespace CustomVariables: src/FunctionSets/GameStartEvents.cs imports it but calls nothing from it.

namespace CustomVariables { internal static class NamespaceMarker { } } // a namespace exists in an assembly only through a type
