/*
 * Defines the passive skills K001 to K009, each tied to one entry of DataSetDef.STR_TRIBE. In
 * every class, setInfo sets type Passive0 and timing 計算. execCalac fetches the battle calculation
 * object, checks that the owning division and unit exist, are enabled, are indexed and are alive,
 * and then passes the division, the unit, the tribe string, power and value to btlCalc.SkillExecK.
 * The classes differ only in id, name, description and the STR_TRIBE index, which runs 0 to 5,
 * then 7, 8 and 10. Every execCalac returns null on every path.
 */
#pragma warning restore IDE1006
#pragma warning restore IDE0060

using System.Collections.Generic;
using System;
/// <summary>
/// パッシブスキル　特攻
/// </summary>
namespace SkillConfig {
	///K001ー男性特攻
	[Serializable]
	[SkillClassSetupAttribute]
	public class Skill_K001:SkillBase{
		/// <summary>
		/// Like every setInfo in this file, this one starts power at 0, sets count to
		/// SkillBase.MAXCOUNT and sets dominion and index to -1.
		/// </summary>
		public override void setInfo(){
			this.id = "K001";
			this.type = SkillType.Passive0;
			this.mode = SkillMode.Skill;
			this.name = "男性特攻";
			this.power = 0;
			this.hierarchy = this.Hierarchy;
			//ダメージ数値が一定割合で変化する効果は、計算時。付与量や素早さなどは、開幕・ターン開始時
			this.timing = SkillTiming.計算;
			this.comment = "種族属性「男」を持つ敵に、スキル値ｘ100％の特効ダメージを付与。";
			base.count = SkillBase.MAXCOUNT;
			base.dominion = -1;
			base.index = -1;
		}

		/// <summary>
		/// When the skill is active, the method fetches the battle calculation object and then
		/// applies the tribe bonus, but only if every condition in the guard holds. Otherwise it
		/// does nothing and returns null.
		/// </summary>
		public override List<string> execCalac () {
			if (base.execActive) {
				// The call runs before btlCalc is tested, so the null check below sees the result
				// of this call.
				this.GetBattleCalcObj(null);
				// The owner is skipped when the division is missing or has ENABLE false, when the
				// unit is missing, when its index is at or below DataSetDef.NONINDEX, or when
				// DEATH is true. Because && short-circuits, divFrom and unitFrom are tested for
				// null before their members are read.
				if (this.btlCalc != null && divFrom != null && divFrom.ENABLE && unitFrom != null && unitFrom.index > DataSetDef.NONINDEX && unitFrom.DEATH == false) {
					// The tribe string is STR_TRIBE[0]. Each K class passes only its own index.
					this.btlCalc.SkillExecK(divFrom, unitFrom, DataSetDef.STR_TRIBE[0], power, value);
				}
			}
			return null;
		}
	}
	///K002ー女性特攻
	[Serializable]
	[SkillClassSetupAttribute]
	public class Skill_K002:SkillBase{
		public override void setInfo(){
			this.id = "K002";
			this.type = SkillType.Passive0;
			this.mode = SkillMode.Skill;
			this.name = "女性特攻";
			this.power = 0;
			this.hierarchy = this.Hierarchy;
			//ダメージ数値が一定割合で変化する効果は、計算時。付与量や素早さなどは、開幕・ターン開始時
			this.timing = SkillTiming.計算;
			this.comment = "種族属性「女」を持つ敵に、スキル値ｘ100％の特効ダメージを付与。";
			base.count = SkillBase.MAXCOUNT;
			base.dominion = -1;
			base.index = -1;
		}

		/// <summary>
		/// The flow is identical to K001, except that the index passed is STR_TRIBE[1].
		/// </summary>
		public override List<string> execCalac () {
			if (base.execActive) {
				this.GetBattleCalcObj(null);
				if (this.btlCalc != null && divFrom != null && divFrom.ENABLE && unitFrom != null && unitFrom.index > DataSetDef.NONINDEX && unitFrom.DEATH == false) {
					this.btlCalc.SkillExecK(divFrom, unitFrom, DataSetDef.STR_TRIBE[1], power, value);
				}
			}
			return null;
		}
	}
	///K003ー人族特攻
	[Serializable]
	[SkillClassSetupAttribute]
	public class Skill_K003:SkillBase{
		public override void setInfo(){
			this.id = "K003";
			this.type = SkillType.Passive0;
			this.mode = SkillMode.Skill;
			this.name = "人間特攻";
			this.power = 0;
			this.hierarchy = this.Hierarchy;
			//ダメージ数値が一定割合で変化する効果は、計算時。付与量や素早さなどは、開幕・ターン開始時
			this.timing = SkillTiming.計算;
			this.comment = "種族属性「人」を持つ敵に、スキル値ｘ100％の特効ダメージを付与。";
			base.count = SkillBase.MAXCOUNT;
			base.dominion = -1;
			base.index = -1;
		}

		/// <summary>
		/// The flow is identical to K001, with STR_TRIBE[2].
		/// </summary>
		public override List<string> execCalac () {
			if (base.execActive) {
				this.GetBattleCalcObj(null);
				if (this.btlCalc != null && divFrom != null && divFrom.ENABLE && unitFrom != null && unitFrom.index > DataSetDef.NONINDEX && unitFrom.DEATH == false) {
					this.btlCalc.SkillExecK(divFrom, unitFrom, DataSetDef.STR_TRIBE[2], power, value);
				}
			}
			return null;
		}
	}
	///K004ー魔族特攻
	[Serializable]
	[SkillClassSetupAttribute]
	public class Skill_K004:SkillBase{
		public override void setInfo(){
			this.id = "K004";
			this.type = SkillType.Passive0;
			this.mode = SkillMode.Skill;
			this.name = "魔族特攻";
			this.power = 0;
			this.hierarchy = this.Hierarchy;
			//ダメージ数値が一定割合で変化する効果は、計算時。付与量や素早さなどは、開幕・ターン開始時
			this.timing = SkillTiming.計算;
			this.comment = "種族属性「魔」を持つ敵に、スキル値ｘ100％の特効ダメージを付与。";
			base.count = SkillBase.MAXCOUNT;
			base.dominion = -1;
			base.index = -1;
		}

		/// <summary>
		/// The flow is identical to K001, with STR_TRIBE[3].
		/// </summary>
		public override List<string> execCalac () {
			if (base.execActive) {
				this.GetBattleCalcObj(null);
				if (this.btlCalc != null && divFrom != null && divFrom.ENABLE && unitFrom != null && unitFrom.index > DataSetDef.NONINDEX && unitFrom.DEATH == false) {
					this.btlCalc.SkillExecK(divFrom, unitFrom, DataSetDef.STR_TRIBE[3], power, value);
				}
			}
			return null;
		}
	}
	///K005ー神族特攻
	[Serializable]
	[SkillClassSetupAttribute]
	public class Skill_K005:SkillBase{
		public override void setInfo(){
			this.id = "K005";
			this.type = SkillType.Passive0;
			this.mode = SkillMode.Skill;
			this.name = "神族特攻";
			this.power = 0;
			this.hierarchy = this.Hierarchy;
			//ダメージ数値が一定割合で変化する効果は、計算時。付与量や素早さなどは、開幕・ターン開始時
			this.timing = SkillTiming.計算;
			this.comment = "種族属性「神」を持つ敵に、スキル値ｘ100％の特効ダメージを付与。";
			base.count = SkillBase.MAXCOUNT;
			base.dominion = -1;
			base.index = -1;
		}

		/// <summary>
		/// The flow is identical to K001, with STR_TRIBE[4].
		/// </summary>
		public override List<string> execCalac () {
			if (base.execActive) {
				this.GetBattleCalcObj(null);
				if (this.btlCalc != null && divFrom != null && divFrom.ENABLE && unitFrom != null && unitFrom.index > DataSetDef.NONINDEX && unitFrom.DEATH == false) {
					this.btlCalc.SkillExecK(divFrom, unitFrom, DataSetDef.STR_TRIBE[4], power, value);
				}
			}
			return null;
		}
	}
	///K006ー獣族特攻
	[Serializable]
	[SkillClassSetupAttribute]
	public class Skill_K006:SkillBase{
		public override void setInfo(){
			this.id = "K006";
			this.type = SkillType.Passive0;
			this.mode = SkillMode.Skill;
			this.name = "獣族特攻";
			this.power = 0;
			this.hierarchy = this.Hierarchy;
			//ダメージ数値が一定割合で変化する効果は、計算時。付与量や素早さなどは、開幕・ターン開始時
			this.timing = SkillTiming.計算;
			this.comment = "種族属性「獣」を持つ敵に、スキル値ｘ100％の特効ダメージを付与。";
			base.count = SkillBase.MAXCOUNT;
			base.dominion = -1;
			base.index = -1;
		}

		/// <summary>
		/// The flow is identical to K001, with STR_TRIBE[5].
		/// </summary>
		public override List<string> execCalac () {
			if (base.execActive) {
				this.GetBattleCalcObj(null);
				if (this.btlCalc != null && divFrom != null && divFrom.ENABLE && unitFrom != null && unitFrom.index > DataSetDef.NONINDEX && unitFrom.DEATH == false) {
					this.btlCalc.SkillExecK(divFrom, unitFrom, DataSetDef.STR_TRIBE[5], power, value);
				}
			}
			return null;
		}
	}
	///K007ー樹霊族特攻
	[Serializable]
	[SkillClassSetupAttribute]
	public class Skill_K007:SkillBase{
		public override void setInfo(){
			this.id = "K007";
			this.type = SkillType.Passive0;
			this.mode = SkillMode.Skill;
			this.name = "樹霊特攻";
			this.power = 0;
			this.hierarchy = this.Hierarchy;
			//ダメージ数値が一定割合で変化する効果は、計算時。付与量や素早さなどは、開幕・ターン開始時
			this.timing = SkillTiming.計算;
			this.comment = "種族属性「樹」を持つ敵に、スキル値ｘ100％の特効ダメージを付与。";
			base.count = SkillBase.MAXCOUNT;
			base.dominion = -1;
			base.index = -1;
		}

		/// <summary>
		/// The flow is identical to K001, with STR_TRIBE[7]. No class in this file uses index 6.
		/// </summary>
		public override List<string> execCalac () {
			if (base.execActive) {
				this.GetBattleCalcObj(null);
				if (this.btlCalc != null && divFrom != null && divFrom.ENABLE && unitFrom != null && unitFrom.index > DataSetDef.NONINDEX && unitFrom.DEATH == false) {
					this.btlCalc.SkillExecK(divFrom, unitFrom, DataSetDef.STR_TRIBE[7], power, value);
				}
			}
			return null;
		}
	}
	///K008ー海洋族特攻
	[Serializable]
	[SkillClassSetupAttribute]
	public class Skill_K008:SkillBase{
		public override void setInfo(){
			this.id = "K008";
			this.type = SkillType.Passive0;
			this.mode = SkillMode.Skill;
			this.name = "海洋特攻";
			this.power = 0;
			this.hierarchy = this.Hierarchy;
			//ダメージ数値が一定割合で変化する効果は、計算時。付与量や素早さなどは、開幕・ターン開始時
			this.timing = SkillTiming.計算;
			this.comment = "種族属性「海」を持つ敵に、スキル値ｘ100％の特効ダメージを付与。";
			base.count = SkillBase.MAXCOUNT;
			base.dominion = -1;
			base.index = -1;
		}

		/// <summary>
		/// The flow is identical to K001, with STR_TRIBE[8].
		/// </summary>
		public override List<string> execCalac () {
			if (base.execActive) {
				this.GetBattleCalcObj(null);
				if (this.btlCalc != null && divFrom != null && divFrom.ENABLE && unitFrom != null && unitFrom.index > DataSetDef.NONINDEX && unitFrom.DEATH == false) {
					this.btlCalc.SkillExecK(divFrom, unitFrom, DataSetDef.STR_TRIBE[8], power, value);
				}
			}
			return null;
		}
	}
	///K009ー竜族特攻
	[Serializable]
	[SkillClassSetupAttribute]
	public class Skill_K009:SkillBase{
		public override void setInfo(){
			this.id = "K009";
			this.type = SkillType.Passive0;
			this.mode = SkillMode.Skill;
			this.name = "竜族特攻";
			this.power = 0;
			this.hierarchy = this.Hierarchy;
			//ダメージ数値が一定割合で変化する効果は、計算時。付与量や素早さなどは、開幕・ターン開始時
			this.timing = SkillTiming.計算;
			this.comment = "種族属性「竜」を持つ敵に、スキル値ｘ100％の特効ダメージを付与。";
			base.count = SkillBase.MAXCOUNT;
			base.dominion = -1;
			base.index = -1;
		}

		/// <summary>
		/// The flow is identical to K001, with STR_TRIBE[10]. No class in this file uses index 9.
		/// </summary>
		public override List<string> execCalac () {
			if (base.execActive) {
				this.GetBattleCalcObj(null);
				if (this.btlCalc != null && divFrom != null && divFrom.ENABLE && unitFrom != null && unitFrom.index > DataSetDef.NONINDEX && unitFrom.DEATH == false) {
					this.btlCalc.SkillExecK(divFrom, unitFrom, DataSetDef.STR_TRIBE[10], power, value);
				}
			}
			return null;
		}
	}
	
}
