// The namespace CLOC: src/CsvClasses/BSW.cs and src/CsvClasses/TitleData.cs import it but call nothing from it.

namespace CLOC { internal static class NamespaceMarker { } } // a namespace exists in an assembly only through a type
