// The namespace CsvParser: src/Game/DataSet/DS_Divisionformation.cs and src/CsvClasses/TitleData.cs import it but call nothing from it.

namespace CsvParser { internal static class NamespaceMarker { } } // a namespace exists in an assembly only through a type
