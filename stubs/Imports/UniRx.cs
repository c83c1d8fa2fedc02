// Stand-in for UniRx (Reactive Extensions for Unity): src/CsvClasses/BSW.cs imports the namespace but calls
// nothing from it, and no registry serves the package. Namespace only.
namespace UniRx { internal static class NamespaceMarker { } } // a namespace exists in an assembly only through a type
