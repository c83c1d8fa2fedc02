// The namespace Destruct: src/Assets/CSharpSample/DataSet/MapDataControl.cs and MapDataSet.cs import it but call nothing from it.

namespace Destruct { internal static class NamespaceMarker { } } // a namespace exists in an assembly only through a type
