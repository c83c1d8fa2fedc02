// The namespace SystemEx: src/Game/DataSet/DS_Divisionformation.cs import it but call nothing from it.

namespace SystemEx { internal static class NamespaceMarker { } } // a namespace exists in an assembly only through a type
