// The namespace BitStructs: src/BattleSystem/BattleCalc.Initiative.cs imports it but calls
// nothing from it. Namespace only.
namespace BitStructs { internal static class NamespaceMarker { } } // a namespace exists in an assembly only through a type
