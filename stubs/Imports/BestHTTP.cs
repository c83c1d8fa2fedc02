// Stand-in for BestHTTP (an Asset Store HTTP client): src/Game/DataSet/DS_Divisionformation.cs imports the
// namespace but calls nothing from it, and no registry serves the package. Namespace only.
namespace BestHTTP { internal static class NamespaceMarker { } } // a namespace exists in an assembly only through a type
