// コアライブラリの名前空間のうち、取り込まれるだけで中の物が使われていない物（using だけがある）。
// 名前空間はその中の型によってだけアセンブリに在るので、印の型を一つずつ置く。
//   ConstSet, ResourceMaster: AdvEventUser.cs / DataAccess: DamageView.cs / DebugCode: ScriptControl.cs, SkillInformationControl.cs
//   Digit: MissionControl.cs / Manager: BattleUiHandler.cs / ModalScene, ProcessManager: SkillInformationControl.cs
//   Resource: MissionEventCanvasHandler.cs, MissionInfoHandler.cs / UI: SkillInformationControl.cs, MissionUnitInfoHandler.cs, MissionInfoHandler.cs
namespace CoreSystem.ConstSet { internal static class NamespaceMarker { } }
namespace CoreSystem.DataAccess { internal static class NamespaceMarker { } }
namespace CoreSystem.DebugCode { internal static class NamespaceMarker { } }
namespace CoreSystem.Digit { internal static class NamespaceMarker { } }
namespace CoreSystem.Manager { internal static class NamespaceMarker { } }
namespace CoreSystem.ModalScene { internal static class NamespaceMarker { } }
namespace CoreSystem.ProcessManager { internal static class NamespaceMarker { } }
namespace CoreSystem.Resource { internal static class NamespaceMarker { } }
namespace CoreSystem.ResourceMaster { internal static class NamespaceMarker { } }
namespace CoreSystem.UI { internal static class NamespaceMarker { } }
