// Stand-in for UnidecodeSharpFork: src/CsvClasses/TitleDataSet.cs imports the namespace but calls nothing
// from it, and no registry serves the package. Namespace only.
namespace UnidecodeSharpFork { internal static class NamespaceMarker { } } // a namespace exists in an assembly only through a type
