// スキル設定のユーティリティ名前空間。
// FunctionDataSets の4ファイル (CalcStatusFunction / ItemDataFunction / PartyDataFunction / SkillsControlFunction) が
// using するが、中の型は呼ばれていない。名前空間のみ。
namespace SkillConfigUtil
{
}
