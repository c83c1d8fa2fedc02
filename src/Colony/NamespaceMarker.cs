// The namespace Colony: src/Assets/Scripts/BattleSystem/BattleCalc.TacticsAilments.cs import(s) it but call(s) nothing from it.
// Namespace only.
namespace Colony { internal static class NamespaceMarker { } } // a namespace exists in an assembly only through a type
