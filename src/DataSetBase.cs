using System.Runtime.Serialization;

/// ////////////////////////////////////////////////////////////////////////
/// データセットの基底クラス
/// 行クラス・セーブデータクラス共通の基底。定数・リスト操作は DataSetDef から継承し、
/// 現在のゲームデータへの近道 (gameD, unitDS, ...) は DataSetBase.Shortcuts.cs で与える。
/// ////////////////////////////////////////////////////////////////////////
[DataContract]
public partial class DataSetBase : DataSetDef
{
}
