// The namespace StoryScenario: src/Assets/Script/BattleSystem/BattleCalc.cs import(s) it but call(s) nothing from it.
// Namespace only.
namespace StoryScenario { internal static class NamespaceMarker { } } // a namespace exists in an assembly only through a type
