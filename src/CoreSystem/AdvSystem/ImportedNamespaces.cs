// 取り込まれるが何も読まれない名前空間。名前空間はアセンブリの中に型を通してしか存在しないため、目印の型を一つ置く。
namespace DataSet.EpisodeRelease { internal static class ImportedNamespaceMarker { } } // AdvEventUser.cs
