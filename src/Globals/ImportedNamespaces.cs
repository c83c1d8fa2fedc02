// 取り込まれるが何も読まれない名前空間（元のプロジェクトの別の部分）。using だけが残り、中の型はどのファイルも使わない。
// 名前空間はアセンブリの中に型を通してしか存在しないため、名前空間ごとに内部の目印を一つ置く。
namespace LightTable { internal static class ImportedNamespaceMarker { } }             // UnitData.cs
namespace Colony { internal static class ImportedNamespaceMarker { } }                 // BattleCalc.2.cs
namespace Modal.Battle { internal static class ImportedNamespaceMarker { } }           // BattleCalc.2.cs（Modal も）
namespace CLOC { internal static class ImportedNamespaceMarker { } }                   // CsvClasses/BSW.cs, TitleData.cs
namespace BrameTorDOTweenCommand { internal static class ImportedNamespaceMarker { } } // CsvClasses/BSW.cs, TitleData.cs
namespace SystemEx { internal static class ImportedNamespaceMarker { } }               // DS_Divisionformation.cs
namespace CsvParser { internal static class ImportedNamespaceMarker { } }              // DS_Divisionformation.cs
namespace Destruct { internal static class ImportedNamespaceMarker { } }               // MapDataControl.cs, MapDataSet.cs
namespace cyrinix.MapWork { internal static class ImportedNamespaceMarker { } }        // MapHeadData.cs
namespace GameMaster { internal static class ImportedNamespaceMarker { } }             // UnitObjectControl.cs
namespace Common { internal static class ImportedNamespaceMarker { } }                 // ScriptControl.cs, SkillInformationControl.cs
namespace StoryScenario { internal static class ImportedNamespaceMarker { } }          // Assets/Script/BattleSystem/BattleCalc.cs
