// The namespace HomeScene: src/Assets/Script/EquipScene/EquipListHandler.cs, SetEquipReceiver.cs, UnitEquipHandler.cs import(s) it but call(s) nothing from it.
// Namespace only.
namespace HomeScene { internal static class NamespaceMarker { } } // a namespace exists in an assembly only through a type
