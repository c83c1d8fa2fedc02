/*
 * Defines the passive skills J014 to J034. In each one, setInfo fills in the skill's identity,
 * type, timing and description. In most of them, execCalac stops early when the skill is inactive
 * or has no owning unit, and otherwise passes the pair {power, value} to DataSetDef.SetList2Val in
 * 加算 mode, writing into a work list on the unit that is named after the skill. J015, J016 and J018
 * write nothing. J021 and J022 act once: after writing, they lock execActive and zero count. Every
 * execCalac returns null on every path.
 */
#pragma warning restore IDE1006
#pragma warning restore IDE0060

using System.Collections.Generic;
using System;
/// <summary>
/// パッシブスキル　スキル
/// </summary>
namespace SkillConfig {
    [Serializable]
	[SkillClassSetupAttribute]
	public class Skill_J014:SkillBase{
		/// <summary>
		/// Like every setInfo in this file, this one starts power at 0, takes hierarchy from the
		/// Hierarchy property, sets count to SkillBase.MAXCOUNT and sets dominion and index to -1.
		/// </summary>
		public override void setInfo(){
			this.id = "J014";
			this.type = SkillType.Passive1;
			this.mode = SkillMode.Skill;
			this.name = "専守防衛";
			this.power = 0;
			this.hierarchy = this.Hierarchy;
			this.timing = SkillTiming.計算;
			this.comment = "スキル所持者は能動的に攻撃を行わなくなり、受けるダメージ値が半減する。反撃は可能。遠隔系スキルと同時所持の場合、攻撃が可能。";
			base.count = SkillBase.MAXCOUNT;
			base.dominion = -1;
			base.index = -1;
		}

		/// <summary>
		/// When execActive is true and a unit owns the skill, the pair {power, value} goes into
		/// unitFrom.work.CalcJ014 through SetList2Val, with the fixed arguments 2 and 0 and the 加算
		/// mode shared by every call in this file.
		/// </summary>
		public override List<string> execCalac () {
			if (base.execActive) {
				// Without an owning unit there is no work data to write to, so the method returns
				// before unitFrom.work would be dereferenced.
				if (this.unitFrom == null) {
					return null;
				}
				//攻撃無効化
				DataSetDef.SetList2Val(this.unitFrom.work.CalcJ014, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] {power, value});
			}
			return null;
		}
	}
	[Serializable]
	[SkillClassSetupAttribute]
	public class Skill_J015:SkillBase{
		public override void setInfo(){
			this.id = "J015";
			this.type = SkillType.Passive1;
			this.mode = SkillMode.Skill;
			this.name = "前進防御";
			this.power = 0;
			this.hierarchy = this.Hierarchy;
			this.timing = SkillTiming.計算;
			this.comment = "自分のひとつ前の隊列番号にいるユニットへの攻撃を引き受ける。対象が存在しないか、HP0の場合、麻痺・魅了の場合は発動しない。０番目のユニットが保持している場合は、５番目のユニットへの攻撃を肩代わりする。範囲攻撃による巻き込みダメージや開幕継続ダメージには効果が無い。";
			base.count = SkillBase.MAXCOUNT;
			base.dominion = -1;
			base.index = -1;
		}

		/// <summary>
		/// The execActive value is read and discarded, so this method writes nothing to the unit's
		/// work data, whatever the skill's state.
		/// </summary>
		public override List<string> execCalac () {
			_ = base.execActive;
			return null;
		}
	}
	[Serializable]
	[SkillClassSetupAttribute]
	public class Skill_J016:SkillBase{
		public override void setInfo(){
			this.id = "J016";
			this.type = SkillType.Passive1;
			this.mode = SkillMode.Skill;
			this.name = "標的後逸";
			this.power = 0;
			this.hierarchy = this.Hierarchy;
			this.timing = SkillTiming.計算;
			this.comment = "自分への攻撃目標を自分の1つ後ろのユニットに移し替える。対象のユニットが存在しないか、HP0の場合、麻痺・魅了の場合は発動しない。５番目のユニットの場合は０番目のユニットへ移る。範囲攻撃による巻き込みダメージや開幕継続ダメージには効果が無い。";
			base.count = SkillBase.MAXCOUNT;
			base.dominion = -1;
			base.index = -1;
		}

		/// <summary>
		/// As in J015, execActive is read and discarded, and nothing is recorded for this skill
		/// here.
		/// </summary>
		public override List<string> execCalac () {
			_ = base.execActive;
			return null;
		}
	}
	[Serializable]
	[SkillClassSetupAttribute]
	public class Skill_J017:SkillBase{
		public override void setInfo(){
			this.id = "J017";
			this.type = SkillType.Passive1;
			this.mode = SkillMode.Skill;
			this.name = "堅守体躯";
			this.power = 0;
			this.hierarchy = this.Hierarchy;
			this.timing = SkillTiming.計算;
			this.comment = "被ダメージ、継続ダメージ、戦術スキル、回復スキル、継続回復効果による数値を、スキル性能値％差し引く。矮小体躯と同時所持していた場合、大きい方が差分値で有効になる。";
			base.count = SkillBase.MAXCOUNT;
			base.dominion = -1;
			base.index = -1;
		}

		/// <summary>
		/// The method follows the same guard-then-write pattern as J014, with CalcJ017 as the
		/// target list.
		/// </summary>
		public override List<string> execCalac () {
			if (base.execActive) {
				if (this.unitFrom == null)	{return null;	}
				DataSetDef.SetList2Val(this.unitFrom.work.CalcJ017, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] {power, value});
			}
			return null;
		}
	}
	[Serializable]
	[SkillClassSetupAttribute]
	public class Skill_J018:SkillBase{
		public override void setInfo(){
			this.id = "J018";
			this.type = SkillType.Passive1;
			this.mode = SkillMode.Skill;
			this.name = "巨神体躯";
			this.power = 0;
			this.hierarchy = this.Hierarchy;
			this.timing = SkillTiming.計算;
			this.comment = "被ダメージ、継続ダメージ、戦術スキル、回復スキル、継続回復効果による数値を、スキル性能値％差し引く。堅守体躯と同時所持していた場合、大きい方が有効。矮小体躯と同時所持が可能。また、スキル値％分の自爆障壁効果も内包する。（自爆障壁とは加算計算される。最大100）";
			base.count = SkillBase.MAXCOUNT;
			base.dominion = -1;
			base.index = -1;
		}

		/// <summary>
		/// As in J015 and J016, nothing is written here. This skill has no CalcJ018 write of its
		/// own in this file.
		/// </summary>
		public override List<string> execCalac () {
			_ = base.execActive;
			return null;
		}
	}

	// 矮小体躯
	[Serializable]
	[SkillClassSetupAttribute]
	public class Skill_J019:SkillBase{
		public override void setInfo(){
			this.id = "J019";
			this.type = SkillType.Passive1;
			this.mode = SkillMode.Skill;
			this.name = "矮小体躯";
			this.power = 0;
			this.hierarchy = this.Hierarchy;
			this.timing = SkillTiming.計算;
			this.comment = "被ダメージがスキル性能％増える代わりに、継続・戦術以外の攻撃をスキル性能％の確率で回避する。堅守体躯と同時所持していた場合、大きい方が差分値で有効になり、巨神体躯とは同時所持が可能。";
			base.count = SkillBase.MAXCOUNT;
			base.dominion = -1;
			base.index = -1;
		}

		/// <summary>
		/// The target list is named CalcJ019_, with a trailing underscore, and any change must use
		/// that exact member.
		/// </summary>
		public override List<string> execCalac () {
			if (base.execActive) {
				if (this.unitFrom == null)	{return null;	}
				DataSetDef.SetList2Val(this.unitFrom.work.CalcJ019_, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] {power, value});
			}
			return null;
		}
	}
	[Serializable]
	[SkillClassSetupAttribute]
	public class Skill_J020:SkillBase{
		public override void setInfo(){
			this.id = "J020";
			this.type = SkillType.Passive1;
			this.mode = SkillMode.Skill;
			this.name = "竜鱗守護";
			this.power = 0;
			this.hierarchy = this.Hierarchy;
			this.timing = SkillTiming.計算;
			this.comment = "ユニットが与えたダメージのスキル性能％以下のダメージを敵から受けた場合、そのダメージを０として扱う。ただし、敵が特攻：竜を持つ場合、この効果は無効化される。このスキルは攻撃・反撃に関わらず発動する。";
			base.count = SkillBase.MAXCOUNT;
			base.dominion = -1;
			base.index = -1;
		}

		/// <summary>
		/// The pair is written to CalcJ020 only when the skill is active and owned, just as in
		/// J014.
		/// </summary>
		public override List<string> execCalac () {
			if (base.execActive) {
				if (this.unitFrom == null)	{return null;	}
				//被ダメを軽減
				DataSetDef.SetList2Val(this.unitFrom.work.CalcJ020, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] {power, value});
			}
			return null;
		}
	}
	[Serializable]
	[SkillClassSetupAttribute]
	public class Skill_J021:SkillBase{
		/// <summary>
		/// J021 has type Passive3 and timing ラウンド継続, unlike the Passive1 計算 skills around it.
		/// </summary>
		public override void setInfo(){
			this.id = "J021";
			this.type = SkillType.Passive3;
			this.mode = SkillMode.Skill;
			this.name = "リカバリ";
			this.power = 0;
			this.hierarchy = this.Hierarchy;
			this.timing = SkillTiming.ラウンド継続;
			this.comment = "戦闘中に死亡したあと、一度だけスキル値％分のＨＰを回復して復活する。呪い・封印の状態異常を受けた場合は発動しない。継続ダメージで死亡した場合でも発動する。";
			base.count = SkillBase.MAXCOUNT;
			base.dominion = -1;
			base.index = -1;
		}

		/// <summary>
		/// This is a one-shot write. For example, count starts at MAXCOUNT; the first active call
		/// made while unitFrom.DEATH is true writes to CalcJ021 and then sets count to 0, so every
		/// later call returns at the count check.
		/// </summary>
		public override List<string> execCalac () {
			if (base.execActive) {
				// A count of zero or below means the skill has already fired, so the method writes
				// nothing.
				if (count<= 0) { return null; }
				if (this.unitFrom == null)	{return null;	}
				// A living owner records nothing, and count stays untouched, so the skill is still
				// available after later calls.
				if (!this.unitFrom.DEATH) { return null; }

				//生き返るオーラ
				DataSetDef.SetList2Val(this.unitFrom.work.CalcJ021, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] {power, value});
				// The lock and the zeroing of count come after the write, so the write happens
				// before the skill shuts itself off.
				LockExecActive();
				count = 0;
			}
			return null;
		}
	}
	[Serializable]
	[SkillClassSetupAttribute]
	public class Skill_J022:SkillBase{
		/// <summary>
		/// J022 is the only skill in this file whose timing is 無し.
		/// </summary>
		public override void setInfo(){
			this.id = "J022";
			this.type = SkillType.Passive3;
			this.mode = SkillMode.Skill;
			this.name = "リバイブ";
			this.power = 0;
			this.hierarchy = this.Hierarchy;
			this.timing = SkillTiming.無し;
			this.comment = "師団内で最初に死亡したユニットを一度だけスキル値％分のＨＰを回復して復活する。復活するユニットがリカバリを所持していた場合、スキル値を合算して復活する(最大100％)。範囲や継続で複数ユニットが死亡した場合、全員復活可能。呪いの状態異常を受うけているユニットは復活できない。また、リバイブ所持者が封印を受けている場合はスキルが発動しない。複数のユニットがリバイブを所持していた場合は積算で計算する。累計最大値は75";
			base.count = SkillBase.MAXCOUNT;
			base.dominion = -1;
			base.index = -1;
		}

		/// <summary>
		/// The first log line runs before the execActive check, so every call is logged, including
		/// inactive ones. Unlike J021, this method does not check unitFrom.DEATH.
		/// </summary>
		public override List<string> execCalac () {
			CDebug.Logx(CDEnum.SKILL, "Skill_J022    execActive = "+execActive.ToString()+"    count = "+count+"    power = "+power, Array.Empty<object>());
			if (base.execActive) {
				// Once count has been zeroed at the end of a previous firing, the method stops
				// here on every later call.
				if (count<= 0) { return null; }

				if (this.unitFrom == null)	{return null;	}
				CDebug.Logx(CDEnum.SKILL, "Skill_J022実行", Array.Empty<object>());

				//死んでた場合は蘇生
				DataSetDef.SetList2Val(this.unitFrom.work.CalcJ022, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] {power, value});
				// As in J021, the lock and count = 0 come after the write to CalcJ022, so the pair
				// is recorded exactly once before the skill turns itself off.
				LockExecActive();
				count = 0;
			}
			return null;
		}
	}

	[Serializable]
	[SkillClassSetupAttribute]
	public class Skill_J023 : SkillBase {
        /// <summary>
        /// J023 pairs type Passive3 with timing 計算, while the other Passive3 skills in this file
        /// use other timings.
        /// </summary>
        public override void setInfo() {
            this.id = "J023";
            this.type       = SkillType.Passive3;
            this.mode       = SkillMode.Skill;
            this.name       = "兵士運搬";
            this.power      = 0;
            this.hierarchy  = this.Hierarchy;
            this.timing     = SkillTiming.計算;
            this.comment    = "師団が受ける地形のマイナス効果を無効化";
            base.count      = SkillBase.MAXCOUNT;
            base.dominion   = -1;
            base.index      = -1;
        }

        /// <summary>
        /// The pair is written to CalcJ023 when the skill is active and owned.
        /// </summary>
        public override List<string> execCalac () {
            if (base.execActive) {
                if (this.unitFrom == null)    { return null; }
                DataSetDef.SetList2Val(this.unitFrom.work.CalcJ023, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] {power, value});
            }
            return null;
		}
	}
    /// <summary>
    /// 地形無効
    /// </summary>
    [Serializable]
    [SkillClassSetupAttribute]
    public class Skill_J024 : SkillBase {
        /// <summary>
        /// J024 is the only skill in this file with timing 開幕計算. It uses the inherited Hierarchy
        /// and MAXCOUNT without qualifying them.
        /// </summary>
        public override void setInfo() {
            this.id         = "J024";
            this.type       = SkillType.Passive1;
            this.mode       = SkillMode.Skill;
            this.name       = "地形無効";
            this.power      = 0;
            this.hierarchy  = Hierarchy;
            this.timing     = SkillTiming.開幕計算;
            this.comment    = "両軍全師団の地形効果と、自軍にかかる「愚者の嘘」の効果を無効化する。";
            base.count      = MAXCOUNT;
            base.dominion   = -1;
            base.index      = -1;
        }


        /// <summary>
        /// Apart from its timing, J024 follows the same guard-then-write pattern, with CalcJ024 as
        /// the target list.
        /// </summary>
        public override List<string> execCalac () {
            if (base.execActive) {
                if (this.unitFrom == null)    { return null; }
                DataSetDef.SetList2Val(this.unitFrom.work.CalcJ024, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
            }
            return null;
        }
	}
    /// <summary>
    /// 敵のクリティカル確率をスキル威力値分減少させる
    /// </summary>
    [Serializable]
    [SkillClassSetupAttribute]
    public class Skill_J025 : SkillBase {
        /// <summary>
        /// These unqualified assignments set the same inherited fields that other classes reach
        /// through this. and base.
        /// </summary>
        public override void setInfo() {
            id = "J025";
            type = SkillType.Passive1;
            mode = SkillMode.Skill;
            this.name = "必殺耐性";
            this.power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算;
            this.comment = "敵のクリティカル確率をスキル威力値分減少する。（クリティカル率５％以下にはならない）";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        /// <summary>
        /// 実行部
        /// </summary>
        public override List<string> execCalac () {
            // The pair is written to CalcJ025_, the member with the trailing underscore.
            if (base.execActive) {
                if (this.unitFrom == null)    { return null; }
                DataSetDef.SetList2Val(this.unitFrom.work.CalcJ025_, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
            }
			return null;
		}
	}
    [Serializable]
    [SkillClassSetupAttribute]
    public class Skill_J026:SkillBase{
		public override void setInfo(){
			this.id = "J026";
			this.type = SkillType.Passive1;
			this.mode = SkillMode.Skill;
			this.name = "致命耐性";
			this.power = 0;
			this.hierarchy = this.Hierarchy;
			this.timing = SkillTiming.計算;
			this.comment = "敵の致命必殺をスキル威力値分減少する。";
			base.count = SkillBase.MAXCOUNT;
			base.dominion = -1;
			base.index = -1;
		}

		/// <summary>
		/// The pair is written to CalcJ026 when the skill is active and owned.
		/// </summary>
		public override List<string> execCalac () {
			if (base.execActive) {
				if (this.unitFrom == null)	{return null;	}
				DataSetDef.SetList2Val(this.unitFrom.work.CalcJ026, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] {power, value});
			}
			return null;
		}
	}
	[Serializable]
	[SkillClassSetupAttribute]
	public class Skill_J027:SkillBase{
		public override void setInfo(){
			this.id = "J027";
			this.type = SkillType.Passive1;
			this.mode = SkillMode.Skill;
			this.name = "自爆障壁";
			this.power = 0;
			this.hierarchy = this.Hierarchy;
			this.timing = SkillTiming.計算;
			this.comment = "自分への自爆ダメージをスキル性能％軽減する。自爆結界とは積算で累積。";
			base.count = SkillBase.MAXCOUNT;
			base.dominion = -1;
			base.index = -1;
		}

		/// <summary>
		/// The pair is written to CalcJ027 under the same guard.
		/// </summary>
		public override List<string> execCalac () {
			if (base.execActive) {
				if (this.unitFrom == null)	{return null;	}
				DataSetDef.SetList2Val(this.unitFrom.work.CalcJ027, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] {power, value});
			}
			return null;
		}
	}
	[Serializable]
	[SkillClassSetupAttribute]
	public class Skill_J028:SkillBase{
		public override void setInfo(){
			this.id = "J028";
			this.type = SkillType.Passive1;
			this.mode = SkillMode.Skill;
			this.name = "自爆結界";
			this.power = 0;
			this.hierarchy = this.Hierarchy;
			this.timing = SkillTiming.計算;
			this.comment = "師団への自爆ダメージをスキル性能％軽減する。自爆障壁とは積算で累積。";
			base.count = SkillBase.MAXCOUNT;
			base.dominion = -1;
			base.index = -1;
		}

		/// <summary>
		/// The pair is written to CalcJ028 under the same guard.
		/// </summary>
		public override List<string> execCalac () {
			if (base.execActive) {
				if (this.unitFrom == null)	{return null;	}
				DataSetDef.SetList2Val(this.unitFrom.work.CalcJ028, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] {power, value});
			}
			return null;
		}
	}
	[Serializable]
	[SkillClassSetupAttribute]
	public class Skill_J029:SkillBase{
		public override void setInfo(){
			this.id = "J029";
			this.type = SkillType.Passive1;
			this.mode = SkillMode.Skill;
			this.name = "無形体躯";
			this.power = 0;
			this.hierarchy = this.Hierarchy;
			this.timing = SkillTiming.計算;
			this.comment = "直接攻撃被ダメージをスキル値％軽減し(最大50％。巨大＆巨神と積算可)、スキル値分のクリティカル抑制が発生する。【無形体躯】所持者同士の戦闘は効果がない。";
			base.count = SkillBase.MAXCOUNT;
			base.dominion = -1;
			base.index = -1;
		}

		/// <summary>
		/// The pair is written to CalcJ029_, with the trailing underscore, under the same guard.
		/// </summary>
		public override List<string> execCalac () {
			if (base.execActive) {
				if (this.unitFrom == null)	{return null;	}
				DataSetDef.SetList2Val(this.unitFrom.work.CalcJ029_, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] {power, value});
			}
			return null;
		}
	}
	[Serializable]
	[SkillClassSetupAttribute]
	public class Skill_J030:SkillBase{
		public override void setInfo(){
			this.id = "J030";
			this.type = SkillType.Passive1;
			this.mode = SkillMode.Skill;
			this.name = "思考停止";
			this.power = 0;
			this.hierarchy = this.Hierarchy;
			this.timing = SkillTiming.計算;
			this.comment = "すべての士気値の増減がなくなり、値が固定化される。挑発行為と魅了攻撃の効果を無効化";
			base.count = SkillBase.MAXCOUNT;
			base.dominion = -1;
			base.index = -1;
		}

		/// <summary>
		/// The pair is written to CalcJ030 under the same guard.
		/// </summary>
		public override List<string> execCalac () {
			if (base.execActive) {
				if (this.unitFrom == null)	{return null;	}
				DataSetDef.SetList2Val(this.unitFrom.work.CalcJ030, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] {power, value});
			}
			return null;
		}
	}
	[Serializable]
	[SkillClassSetupAttribute]
	public class Skill_J031:SkillBase{
		public override void setInfo(){
			this.id = "J031";
			this.type = SkillType.Passive1;
			this.mode = SkillMode.Skill;
			this.name = "先陣の誉";
			this.power = 0;
			this.hierarchy = this.Hierarchy;
			this.timing = SkillTiming.計算;
			this.comment = "自分より後衛(レギオン番号下位)の他師団への通常攻撃を、所持者が所属している師団が代わりに受ける。(※側面/遠隔/次元/範囲の各攻撃はガード不可)";
			base.count = SkillBase.MAXCOUNT;
			base.dominion = -1;
			base.index = -1;
		}

		/// <summary>
		/// The pair is written to CalcJ031 under the same guard.
		/// </summary>
		public override List<string> execCalac () {
			if (base.execActive) {
				if (this.unitFrom == null)	{return null;	}
				DataSetDef.SetList2Val(this.unitFrom.work.CalcJ031, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] {power, value});
			}
			return null;
		}
	}
	[Serializable]
	[SkillClassSetupAttribute]
	public class Skill_J032:SkillBase{
		public override void setInfo(){
			this.id = "J032";
			this.type = SkillType.Passive1;
			this.mode = SkillMode.Skill;
			this.name = "次元障壁";
			this.power = 0;
			this.hierarchy = this.Hierarchy;
			this.timing = SkillTiming.計算;
			this.comment = "次元斬撃による防御力低下効果をスキル値分減算する。また、ブロックとイベイドの効果をスキル値分加算する。";
			base.count = SkillBase.MAXCOUNT;
			base.dominion = -1;
			base.index = -1;
		}

		/// <summary>
		/// One active call makes three writes with the same pair. A unit that also holds J033 gets
		/// CalcJ012_ and CalcJ013_ written twice, once from each skill.
		/// </summary>
		public override List<string> execCalac () {
			if (base.execActive) {
				if (this.unitFrom == null)	{return null;	}
				// CalcJ032_ gets its own entry first. The two writes below target lists that J033
				// also writes.
				DataSetDef.SetList2Val(this.unitFrom.work.CalcJ032_, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] {power, value});
				//ブロック
				DataSetDef.SetList2Val(this.unitFrom.work.CalcJ012_, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] {power, value});
				//イベイド
				DataSetDef.SetList2Val(this.unitFrom.work.CalcJ013_, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] {power, value});
			}
			return null;
		}
	}
	[Serializable]
	[SkillClassSetupAttribute]
	public class Skill_J033:SkillBase{
		public override void setInfo(){
			this.id = "J033";
			this.type = SkillType.Passive1;
			this.mode = SkillMode.Skill;
			this.name = "至高の盾";
			this.power = 0;
			this.hierarchy = this.Hierarchy;
			this.timing = SkillTiming.計算;
			this.comment = "パリング・ブロック・イベイドの効果をスキル値分加算する。";
			base.count = SkillBase.MAXCOUNT;
			base.dominion = -1;
			base.index = -1;
		}

		/// <summary>
		/// One active call makes four writes, each with the same {power, value} pair, into
		/// CalcJ033_, CalcJ011_, CalcJ012_ and CalcJ013_.
		/// </summary>
		public override List<string> execCalac () {
			if (base.execActive) {
				if (this.unitFrom == null)	{return null;	}
				//回避
				DataSetDef.SetList2Val(this.unitFrom.work.CalcJ033_, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] {power, value});
				//パリング
				DataSetDef.SetList2Val(this.unitFrom.work.CalcJ011_, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] {power, value});
				//ブロック
				DataSetDef.SetList2Val(this.unitFrom.work.CalcJ012_, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] {power, value});
				//イベイド
				DataSetDef.SetList2Val(this.unitFrom.work.CalcJ013_, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] {power, value});
			}
			return null;
		}
	}
	[Serializable]
	[SkillClassSetupAttribute]
	public class Skill_J034:SkillBase{
		public override void setInfo(){
			this.id = "J034";
			this.type = SkillType.Passive1;
			this.mode = SkillMode.Skill;
			this.name = "神魔体躯";
			this.power = 0;
			this.hierarchy = this.Hierarchy;
			this.timing = SkillTiming.計算;
			this.comment = "特攻防御・巨神体躯・異常耐性の各能力を付与する。";
			base.count = SkillBase.MAXCOUNT;
			base.dominion = -1;
			base.index = -1;
		}

		/// <summary>
		/// A single write to CalcJ034 covers this skill. No separate list for another skill is
		/// written here.
		/// </summary>
		public override List<string> execCalac () {
			if (base.execActive) {
				if (this.unitFrom == null)	{return null;	}
				//特攻イムネ＋耐久増加＋状態異常無効化設定
				DataSetDef.SetList2Val(this.unitFrom.work.CalcJ034, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] {power, value});
			}
			return null;
		}
	}
}
