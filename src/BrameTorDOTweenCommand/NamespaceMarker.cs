// The namespace BrameTorDOTweenCommand: src/CsvClasses/BSW.cs and src/CsvClasses/TitleData.cs import it but call nothing from it.

namespace BrameTorDOTweenCommand { internal static class NamespaceMarker { } } // a namespace exists in an assembly only through a type
