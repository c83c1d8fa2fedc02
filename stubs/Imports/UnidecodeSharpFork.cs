// Stand-in for UnidecodeSharpFork: src/CsvClasses/TitleDataSet.cs imports the namespace but calls nothing
// from it, and no registry serves the package. Namespace only.
namespace UnidecodeSharpFork { }
