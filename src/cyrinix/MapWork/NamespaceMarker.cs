// The namespace cyrinix.MapWork: src/Scripts/DataSet/Data/MapHeadData.cs import it but call nothing from it.

namespace cyrinix.MapWork { internal static class NamespaceMarker { } } // a namespace exists in an assembly only through a type
