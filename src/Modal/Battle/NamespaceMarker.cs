// The namespace Modal.Battle: src/Assets/Scripts/BattleSystem/BattleCalc.TacticsAilments.cs (Modal too) import(s) it but call(s) nothing from it.
// Namespace only.
namespace Modal.Battle { internal static class NamespaceMarker { } } // a namespace exists in an assembly only through a type
