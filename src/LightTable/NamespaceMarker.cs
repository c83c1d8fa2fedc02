// The namespace LightTable: src/Assets/Scripts/2.DataSet/Unit/UnitDataDataClass/UnitData/UnitData.cs import it but call nothing from it.

namespace LightTable { internal static class NamespaceMarker { } } // a namespace exists in an assembly only through a type
