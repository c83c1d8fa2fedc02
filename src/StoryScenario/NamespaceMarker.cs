// The namespace StoryScenario: src/Assets/Script/BattleSystem/BattleCalc.cs imports it but calls nothing from it.
// Namespace only.
namespace StoryScenario { internal static class NamespaceMarker { } } // a namespace exists in an assembly only through a type
