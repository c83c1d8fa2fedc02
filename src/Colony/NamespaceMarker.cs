// The namespace Colony: src/Assets/Scripts/BattleSystem/BattleCalc.2.cs imports it but calls nothing from it.
// Namespace only.
namespace Colony { internal static class NamespaceMarker { } } // a namespace exists in an assembly only through a type
