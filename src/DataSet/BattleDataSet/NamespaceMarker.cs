// The namespace DataSet.BattleDataSet: src/Scripts/Game/MapScene/Div/DivStatusControl.cs import(s) it but call(s) nothing from it.
// Namespace only.
namespace DataSet.BattleDataSet { internal static class NamespaceMarker { } } // a namespace exists in an assembly only through a type
