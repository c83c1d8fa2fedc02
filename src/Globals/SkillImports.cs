// スキル設定（Skill_E006 ほか24ファイル）が using static で取り込む定義クラス。
// 取り込み側はどのメンバーも読まないため、型だけを置く。
public static class GlobalDefineCombat { }
public static class GlobalMethodGame { }
public static class SkillDefinition { }
