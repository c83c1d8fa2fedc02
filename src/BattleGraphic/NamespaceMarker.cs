// The namespace BattleGraphic: src/Assets/Scripts/BattleSystem/BattleCalc.TacticsAilments.cs imports it but calls nothing from it.
// Namespace only.
namespace BattleGraphic { internal static class NamespaceMarker { } } // a namespace exists in an assembly only through a type
