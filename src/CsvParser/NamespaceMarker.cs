// The namespace CsvParser: src/Game/DataSet/DS_Divisionformation.cs import(s) it but call(s) nothing from it.
// Namespace only.
namespace CsvParser { internal static class NamespaceMarker { } } // a namespace exists in an assembly only through a type
