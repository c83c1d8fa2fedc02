// The namespace CLOC: src/CsvClasses/TitleData.cs, BSW.cs import(s) it but call(s) nothing from it.
// Namespace only.
namespace CLOC { internal static class NamespaceMarker { } } // a namespace exists in an assembly only through a type
