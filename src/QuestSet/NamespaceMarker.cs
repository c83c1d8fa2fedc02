// The namespace QuestSet: src/EmployScene/EmpolyControl.cs import(s) it but call(s) nothing from it.
// Namespace only.
namespace QuestSet { internal static class NamespaceMarker { } } // a namespace exists in an assembly only through a type
