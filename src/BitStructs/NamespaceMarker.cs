// The namespace BitStructs: src/PhantomBrave/Assets/Scripts/BattleSystem/System/BattleCalc.cs imports it but calls
// nothing from it. Namespace only.
namespace BitStructs { internal static class NamespaceMarker { } } // a namespace exists in an assembly only through a type
