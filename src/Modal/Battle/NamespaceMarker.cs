// The namespaces Modal and Modal.Battle: src/Assets/Scripts/BattleSystem/BattleCalc.2.cs imports them but calls
// nothing from them. Namespace only.
namespace Modal.Battle { internal static class NamespaceMarker { } } // a namespace exists in an assembly only through a type
