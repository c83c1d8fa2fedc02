// The namespace Common: src/Scripts/Control/BattleScenes/ScriptControl.cs, SkillInformationControl.cs import(s) it but call(s) nothing from it.
// Namespace only.
namespace Common { internal static class NamespaceMarker { } } // a namespace exists in an assembly only through a type
