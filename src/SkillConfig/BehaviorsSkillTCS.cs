/*
 * Each class here defines one battle skill. Its setInfo fills the fixed descriptor fields
 * inherited from SkillBase, and its execCalac applies the effect and returns a list of strings,
 * which stays empty whenever execActive is false. The revive skill, the special-attack skills and
 * the ailment skills first call GetBattleCalcObj so that btlCalc is ready. The revive skill then
 * works on the units that btlCalc selects, while the others pass their own id, name, power,
 * target, index and timing to btlCalc.TacticsSpecials or btlCalc.TacticsAilment and return the
 * single string it gives back. The force-gauge skills skip btlCalc and change work.divTacticsForce
 * on divFrom and on the divisions in divTo directly, setting buff or debuff flags. Every setInfo
 * starts power at 0, so each effect scales with whatever power holds when execCalac runs.
 */
using DataSet;
using System;
using System.Collections.Generic;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace SkillConfig
{
	/// <summary>
	/// Revive-and-heal skill. Unlike the delegating skills below, it resolves its own targets,
	/// subtracts a recovery amount from each target unit's BattleDamages and marks dead units for
	/// revival through work.Resuscitation.
	/// </summary>
	[Serializable]
	[SkillClassSetup]
	public class Skill_TCS011 : SkillBase
	{
		/// <summary>
		/// Sets the descriptor shape shared by every skill in this file: type Active0, Skill mode,
		/// the same timing value, count at MAXCOUNT, and dominion and index at -1. hierarchy copies
		/// Hierarchy rather than taking a literal.
		/// </summary>
		public override void setInfo()
		{
			id = "TCS011";
            type = SkillType.Active0;
            mode = SkillMode.Skill;
            name = "蘇生";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.チャージ後即発動;
            comment = "自軍死亡した対象を蘇生し、回復する。生存している場合は回復のみ行う";
            count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}

		/// <summary>
		/// When execActive is true the list holds exactly one string. When it is false the list is
		/// empty, so an inactive skill yields no entry rather than an empty string.
		/// </summary>
		public override List<string> execCalac()
		{
            List<string> results = new List<string>(); // 帰り値的なあれ
            if (execActive)
            {
                // btlCalc is only used after this call. Set2Target then fixes the target position,
                // choosing the PLAYER side when divFrom.DOMINIONS is 1 and ENEMY otherwise,
                // together with the caster division's location.
                GetBattleCalcObj();
                // 対象ターゲットの場所を確定させる
                btlCalc.Set2Target(divFrom.DOMINIONS == 1 ? DataSetDef.ENUM_BATTLE_SIDE.PLAYER : DataSetDef.ENUM_BATTLE_SIDE.ENEMY, btlCalc.GetDivisionLocation(divFrom), true);
                // The target pair is read by side: dominion 0 reads Enemy2PlayerTarget and any
                // other value reads Player2EnemyTarget, with element 0 logged as the group and
                // element 1 as the number. The same pairs, chosen the same way, are passed to
                // SetSelectTarget next.
                if (divFrom.dominion == 0)
                {
                    CDebug.Logx(CDEnum.SKILL, "自軍蘇生[" + btlCalc.BTL_Position(unitFrom) + "]-セットターゲット(※敵軍目標参照)【" + btlCalc.Enemy2PlayerTarget[0] + "組" + btlCalc.Enemy2PlayerTarget[1] + "番】");
                }
                else
                {
                    CDebug.Logx(CDEnum.SKILL, "敵軍蘇生[" + btlCalc.BTL_Position(unitFrom) + "]-セットターゲット(※自軍目標参照)【" + btlCalc.Player2EnemyTarget[0] + "組" + btlCalc.Player2EnemyTarget[1] + "番】");
                }
                // 対象リストを生成する
                List<DataSet.UnitData> udf; // 対象ユニットデータ（蘇生）
                // スキル対象リストを作る
                List<BattleSelectTarget> bstList = divFrom.SetSelectTarget(divFrom.dominion == 0 ? btlCalc.BTL_Player : btlCalc.BTL_Enemy,
                                                                         divFrom.dominion == 0 ? btlCalc.BTL_Enemy : btlCalc.BTL_Player,
                                                                         target,
                                                                         btlCalc.GetDivisionLocation(divFrom),
                                                                         divFrom.GetUnitLocation(index),
                                                                         divFrom.dominion == 0 ? btlCalc.Enemy2PlayerTarget[0] : btlCalc.Player2EnemyTarget[0],
                                                                         divFrom.dominion == 0 ? btlCalc.Enemy2PlayerTarget[1] : btlCalc.Player2EnemyTarget[1],
                                                                         timing);
                // Own and opposing division lists, split by side so that dominion 0 puts the
                // caster on BTL_Player. This matches the order of the first two SetSelectTarget
                // arguments, and GetTargetUnitData receives them in the same own-then-opposing
                // order.
                List<DataSet.DivisionData> _inDivFrom, _inDivTo;
                if (divFrom.dominion == 0)
                {
                    _inDivFrom = btlCalc.BTL_Player;
                    _inDivTo = btlCalc.BTL_Enemy;
                }
                else
                {
                    _inDivFrom = btlCalc.BTL_Enemy;
                    _inDivTo = btlCalc.BTL_Player;
                }

                // Each selected target resolves to a list of units and, through the out parameter,
                // the division that holds them. The targets are processed one after another in
                // list order.
                for (int i = 0; i < bstList.Count; i++)
                {
                    // 絞り込まれた対象を設定する
                    udf = bstList[i].GetTargetUnitData(_inDivFrom, _inDivTo, out DataSet.DivisionData ddf);
                    // A target is skipped unless it yields at least one unit and a real division.
                    // A ddf.index equal to NONINDEX counts as no division, so nothing is recorded
                    // or healed for that target.
                    if (udf.Count != 0 && ddf != null && ddf.index != DataSetDef.NONINDEX)
                    {
                        // The division location is appended to btlCalc.targetDivision before
                        // CalcO003004 runs on that division. Each qualifying target adds one
                        // entry, even if an earlier target named the same division.
                        btlCalc.targetDivision.Add(btlCalc.GetDivisionLocation(ddf, false));
                        btlCalc.CalcO003004(ddf);
                        CDebug.Logx(CDEnum.SKILL, "udf.Count=" + udf.Count);

                        // For each unit, GetTacticsRecovery computes a recovery amount from the
                        // caster, the division, the unit, attribute and power, and that amount is
                        // subtracted from the stored damage. For example, damage 120 with recovery
                        // 50 leaves 70.
                        for (int j = 0; j < udf.Count; j++)
                        {
                            // 回復させる量を計算する処理を行う
                            udf[j].work.BattleDamages -= btlCalc.GetTacticsRecovery(unitFrom, ddf, udf[j], attribute, power);
                            // Damage that lands exactly on 0 ends the work for that unit, so a
                            // fully cancelled unit is neither rechecked for death nor logged. Any
                            // other value goes on, including a negative one left by healing more
                            // than the damage.
                            if (udf[j].work.BattleDamages != 0)
                            {
                                // work.Death is refreshed from DEATH only on this path, so a unit
                                // whose damage reaches exactly 0 keeps its previous work.Death
                                // value.
                                udf[j].work.Death = udf[j].DEATH;
                                // 死亡しているなら蘇生する処理を行う
                                if (udf[j].work.Death)
                                {
                                    // Recoverys takes the negated remaining damage. Damage 30 with
                                    // recovery 80 gives BattleDamages -50, so Recoverys becomes
                                    // 50. Damage 120 with recovery 50 gives 70, so Recoverys
                                    // becomes -70. Resuscitation is set to 1 only for units found
                                    // dead.
                                    udf[j].work.Recoverys = -udf[j].work.BattleDamages;
                                    udf[j].work.Resuscitation = 1;
                                }
                                CDebug.Logx(CDEnum.SKILL, "蘇生-師団内位置：" + udf[j].location + " 名称：" + udf[j].unique + " ダメージ：" + udf[j].work.BattleDamages);
                            }
                        }
                    }
                }
                // The single result is the string "陣営" when target contains it after position 0,
                // and an empty string otherwise. Because the test is IndexOf > 0, a target that
                // begins with that text still yields the empty string.
                string rid = "";
                if (target.IndexOf("陣営") > 0)
                {
                    rid = "陣営";
                }
                // Exactly one entry is added per active call, even when no target passed the
                // checks in the loop.
                results.Add(rid);   // 返り値
            }
            // Returns the one-entry list when active, or the empty list created above when not.
            return results;
		}

	}

	/// <summary>
	///	Skill_TCS020
	///	男性特攻
	/// </summary>
	[Serializable]
	[SkillClassSetup]
	public class Skill_TCS020 : SkillBase
	{
		public override void setInfo()
		{
			id = "TCS020";
			type = SkillType.Active0;
			mode = SkillMode.Skill;
			name = "男性特攻";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.チャージ後即発動;
			comment = "自軍陣営に威力値分の男性特攻を付与する。";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}

		/// <summary>
		/// Hands the whole effect to TacticsSpecials and returns its string as the only entry. This
		/// body is the same in every special-attack skill below, so only id and name tell the
		/// effects apart inside that call.
		/// </summary>
		public override List<string> execCalac()
		{
			List<string> results = new List<string>(); // 帰り値的なあれ
			if (execActive)
			{
				GetBattleCalcObj();
                // GetBattleCalcObj has to come first because TacticsSpecials is called on btlCalc.
                // power, target, index and timing are passed as they currently stand on the skill.
                results.Add(btlCalc.TacticsSpecials(divFrom, unitFrom, id, name, power, target, index, timing));
			}
			return results;
		}
	}

	/// <summary>
	///	Skill_TCS021
	///	女性特攻
	/// </summary>
	[Serializable]
	[SkillClassSetup]
	public class Skill_TCS021 : SkillBase
	{
		public override void setInfo()
		{
			id = "TCS021";
			type = SkillType.Active0;
			mode = SkillMode.Skill;
			name = "女性特攻";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.チャージ後即発動;
			comment = "自軍陣営に威力値分の女性特攻を付与する。";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}

		/// <summary>
		/// Same delegation as TCS020; only the id and name passed to TacticsSpecials differ.
		/// </summary>
		public override List<string> execCalac()
		{
			List<string> results = new List<string>(); // 帰り値的なあれ
			if (execActive)
			{
				GetBattleCalcObj();
                results.Add(btlCalc.TacticsSpecials(divFrom, unitFrom, id, name, power, target, index, timing));
			}
			return results;
		}
	}

	/// <summary>
	///	Skill_TCS022
	///	人間特攻
	/// </summary>
	[Serializable]
	[SkillClassSetup]
	public class Skill_TCS022 : SkillBase
	{
		public override void setInfo()
		{
			id = "TCS022";
			type = SkillType.Active0;
			mode = SkillMode.Skill;
			name = "人間特攻";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.チャージ後即発動;
			comment = "自軍陣営に威力値分の人間特攻を付与する。";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}

		/// <summary>
		/// Same path as the other special-attack skills; this skill is identified by its TCS022 id.
		/// </summary>
		public override List<string> execCalac()
		{
			List<string> results = new List<string>(); // 帰り値的なあれ
			if (execActive)
			{
				GetBattleCalcObj();
                results.Add(btlCalc.TacticsSpecials(divFrom, unitFrom, id, name, power, target, index, timing));
			}
			return results;
		}
	}

	/// <summary>
	///	Skill_TCS023
	///	魔族特攻
	/// </summary>
	[Serializable]
	[SkillClassSetup]
	public class Skill_TCS023 : SkillBase
	{
		public override void setInfo()
		{
			id = "TCS023";
			type = SkillType.Active0;
			mode = SkillMode.Skill;
			name = "魔族特攻";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.チャージ後即発動;
			comment = "自軍陣営に威力値分の魔族特攻を付与する。";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}

		/// <summary>
		/// Returns a one-entry list from TacticsSpecials when active and an empty list otherwise,
		/// like the rest of this group.
		/// </summary>
		public override List<string> execCalac()
		{
			List<string> results = new List<string>(); // 帰り値的なあれ
			if (execActive)
			{
				GetBattleCalcObj();
				results.Add(btlCalc.TacticsSpecials(divFrom, unitFrom, id, name, power, target, index, timing));
			}
			return results;
		}
	}

	/// <summary>
	///	Skill_TCS024
	///	神族特攻
	/// </summary>
	[Serializable]
	[SkillClassSetup]
	public class Skill_TCS024 : SkillBase
	{
		public override void setInfo()
		{
			id = "TCS024";
			type = SkillType.Active0;
			mode = SkillMode.Skill;
			name = "神族特攻";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.チャージ後即発動;
			comment = "自軍陣営に威力値分の神族特攻を付与する。";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}

		/// <summary>
		/// Same TacticsSpecials call; the effect is picked by the id and name this skill passes.
		/// </summary>
		public override List<string> execCalac()
		{
			List<string> results = new List<string>(); // 帰り値的なあれ
			if (execActive)
			{
				GetBattleCalcObj();
                results.Add(btlCalc.TacticsSpecials(divFrom, unitFrom, id, name, power, target, index, timing));
			}
			return results;
		}
	}

	/// <summary>
	///	Skill_TCS025
	///	獣族特攻
	/// </summary>
	[Serializable]
	[SkillClassSetup]
	public class Skill_TCS025 : SkillBase
	{
		public override void setInfo()
		{
			id = "TCS025";
			type = SkillType.Active0;
			mode = SkillMode.Skill;
			name = "獣族特攻";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.チャージ後即発動;
			comment = "自軍陣営に威力値分の獣族特攻を付与する。";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}

		/// <summary>
		/// Same delegation as TCS020, with this skill's own id and name.
		/// </summary>
		public override List<string> execCalac()
		{
			List<string> results = new List<string>(); // 帰り値的なあれ
			if (execActive)
			{
				GetBattleCalcObj();
				results.Add(btlCalc.TacticsSpecials(divFrom, unitFrom, id, name, power, target, index, timing));
			}
			return results;
		}
	}

	/// <summary>
	///	Skill_TCS026
	///	樹霊特攻
	/// </summary>
	[Serializable]
	[SkillClassSetup]
	public class Skill_TCS026 : SkillBase
	{
		public override void setInfo()
		{
			id = "TCS026";
			type = SkillType.Active0;
			mode = SkillMode.Skill;
			name = "樹霊特攻";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.チャージ後即発動;
			comment = "自軍陣営に威力値分の樹霊特攻を付与する。";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}

		/// <summary>
		/// Same TacticsSpecials call as the other special-attack skills.
		/// </summary>
		public override List<string> execCalac()
		{
			List<string> results = new List<string>(); // 帰り値的なあれ
			if (execActive)
			{
				GetBattleCalcObj();
				results.Add(btlCalc.TacticsSpecials(divFrom, unitFrom, id, name, power, target, index, timing));
			}
			return results;
		}
	}

	/// <summary>
	///	Skill_TCS027
	///	海洋特攻
	/// </summary>
	[Serializable]
	[SkillClassSetup]
	public class Skill_TCS027 : SkillBase
	{
		public override void setInfo()
		{
			id = "TCS027";
			type = SkillType.Active0;
			mode = SkillMode.Skill;
			name = "海洋特攻";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.チャージ後即発動;
			comment = "自軍陣営に威力値分の海洋特攻を付与する。";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}

		/// <summary>
		/// Same path: btlCalc is fetched first, then a single result from TacticsSpecials is added.
		/// </summary>
		public override List<string> execCalac()
		{
			List<string> results = new List<string>(); // 帰り値的なあれ
			if (execActive)
			{
				GetBattleCalcObj();
				results.Add(btlCalc.TacticsSpecials(divFrom, unitFrom, id, name, power, target, index, timing));
			}
			return results;
		}
	}

	/// <summary>
	///	Skill_TCS028
	///	器兵特攻
	/// </summary>
	[Serializable]
	[SkillClassSetup]
	public class Skill_TCS028 : SkillBase
	{
		public override void setInfo()
		{
			id = "TCS028";
			type = SkillType.Active0;
			mode = SkillMode.Skill;
			name = "器兵特攻";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.チャージ後即発動;
			comment = "自軍陣営に威力値分の器兵特攻を付与する。";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}

		/// <summary>
		/// Same delegation; only the id and name passed differ from its neighbours.
		/// </summary>
		public override List<string> execCalac()
		{
			List<string> results = new List<string>(); // 帰り値的なあれ
			if (execActive)
			{
				GetBattleCalcObj();
                results.Add(btlCalc.TacticsSpecials(divFrom, unitFrom, id, name, power, target, index, timing));
			}
			return results;
		}
	}

	/// <summary>
	///	Skill_TCS029
	///	竜族特攻
	/// </summary>
	[Serializable]
	[SkillClassSetup]
	public class Skill_TCS029 : SkillBase
	{
		public override void setInfo()
		{
			id = "TCS029";
			type = SkillType.Active0;
			mode = SkillMode.Skill;
			name = "竜族特攻";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.チャージ後即発動;
			comment = "自軍陣営に威力値分の竜族特攻を付与する。";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}

		/// <summary>
		/// Same TacticsSpecials call, identified by id TCS029.
		/// </summary>
		public override List<string> execCalac()
		{
			List<string> results = new List<string>(); // 帰り値的なあれ
			if (execActive)
			{
				GetBattleCalcObj();
                results.Add(btlCalc.TacticsSpecials(divFrom, unitFrom, id, name, power, target, index, timing));
			}
			return results;
		}
	}

	/// <summary>
	///	Skill_TCS030
	///	死者特攻
	/// </summary>
	[Serializable]
	[SkillClassSetup]
	public class Skill_TCS030 : SkillBase
	{
		public override void setInfo()
		{
			id = "TCS030";
			type = SkillType.Active0;
			mode = SkillMode.Skill;
			name = "死者特攻";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.チャージ後即発動;
			comment = "自軍陣営に威力値分の死者特攻を付与する。";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}

		/// <summary>
		/// Same delegation as the other special-attack skills.
		/// </summary>
		public override List<string> execCalac()
		{
			List<string> results = new List<string>(); // 帰り値的なあれ
			if (execActive)
			{
				GetBattleCalcObj();
				results.Add(btlCalc.TacticsSpecials(divFrom, unitFrom, id, name, power, target, index, timing));
			}
			return results;
		}
	}

	/// <summary>
	///	Skill_TCS031
	///	蟲族特攻
	/// </summary>
	[Serializable]
	[SkillClassSetup]
	public class Skill_TCS031 : SkillBase
	{
		public override void setInfo()
		{
			id = "TCS031";
			type = SkillType.Active0;
			mode = SkillMode.Skill;
			name = "蟲族特攻";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.チャージ後即発動;
			comment = "自軍陣営に威力値分の蟲族特攻を付与する。";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}

		/// <summary>
		/// Same path; when execActive is false nothing is called and the list stays empty.
		/// </summary>
		public override List<string> execCalac()
		{
			List<string> results = new List<string>(); // 帰り値的なあれ
			if (execActive)
			{
				GetBattleCalcObj();
                results.Add(btlCalc.TacticsSpecials(divFrom, unitFrom, id, name, power, target, index, timing));
			}
			return results;
		}
	}

	/// <summary>
	///	Skill_TCS032
	///	炎霊特攻
	/// </summary>
	[Serializable]
	[SkillClassSetup]
	public class Skill_TCS032 : SkillBase
	{
		public override void setInfo()
		{
			id = "TCS032";
			type = SkillType.Active0;
			mode = SkillMode.Skill;
			name = "炎霊特攻";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.チャージ後即発動;
			comment = "自軍陣営に威力値分の炎霊特攻を付与する。";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}

		/// <summary>
		/// Same TacticsSpecials call with this skill's id and name.
		/// </summary>
		public override List<string> execCalac()
		{
			List<string> results = new List<string>(); // 帰り値的なあれ
			if (execActive)
			{
				GetBattleCalcObj();
                results.Add(btlCalc.TacticsSpecials(divFrom, unitFrom, id, name, power, target, index, timing));
			}
			return results;
		}
	}

	/// <summary>
	///	Skill_TCS033
	///	雷霊特攻
	/// </summary>
	[Serializable]
	[SkillClassSetup]
	public class Skill_TCS033 : SkillBase
	{
		public override void setInfo()
		{
			id = "TCS033";
			type = SkillType.Active0;
			mode = SkillMode.Skill;
			name = "雷霊特攻";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.チャージ後即発動;
			comment = "自軍陣営に威力値分の雷霊特攻を付与する。";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}

		/// <summary>
		/// Same delegation as TCS020.
		/// </summary>
		public override List<string> execCalac()
		{
			List<string> results = new List<string>(); // 帰り値的なあれ
			if (execActive)
			{
				GetBattleCalcObj();
                results.Add(btlCalc.TacticsSpecials(divFrom, unitFrom, id, name, power, target, index, timing));
			}
			return results;
		}
	}

	/// <summary>
	///	Skill_TCS034
	///	氷霊特攻
	/// </summary>
	[Serializable]
	[SkillClassSetup]
	public class Skill_TCS034 : SkillBase
	{
		public override void setInfo()
		{
			id = "TCS034";
			type = SkillType.Active0;
			mode = SkillMode.Skill;
			name = "氷霊特攻";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.チャージ後即発動;
			comment = "自軍陣営に威力値分の氷霊特攻を付与する。";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}

		/// <summary>
		/// Same TacticsSpecials call; this skill is identified by its own id.
		/// </summary>
		public override List<string> execCalac()
		{
			List<string> results = new List<string>(); // 帰り値的なあれ
			if (execActive)
			{
				GetBattleCalcObj();
                results.Add(btlCalc.TacticsSpecials(divFrom, unitFrom, id, name, power, target, index, timing));
			}
			return results;
		}
	}

	/// <summary>
	///	Skill_TCS035
	///	毒性特攻
	/// </summary>
	[Serializable]
	[SkillClassSetup]
	public class Skill_TCS035 : SkillBase
	{
		public override void setInfo()
		{
			id = "TCS035";
			type = SkillType.Active0;
			mode = SkillMode.Skill;
			name = "毒性特攻";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.チャージ後即発動;
			comment = "自軍陣営に威力値分の毒性特攻を付与する。";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}

		/// <summary>
		/// Same delegation as the other special-attack skills.
		/// </summary>
		public override List<string> execCalac()
		{
			List<string> results = new List<string>(); // 帰り値的なあれ
			if (execActive)
			{
				GetBattleCalcObj();
                results.Add(btlCalc.TacticsSpecials(divFrom, unitFrom, id, name, power, target, index, timing));
			}
			return results;
		}
	}

	/// <summary>
	///	Skill_TCS036
	///	飛行特攻
	/// </summary>
	[Serializable]
	[SkillClassSetup]
	public class Skill_TCS036 : SkillBase
	{
		public override void setInfo()
		{
			id = "TCS036";
			type = SkillType.Active0;
			mode = SkillMode.Skill;
			name = "飛行特攻";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.チャージ後即発動;
			comment = "自軍陣営に威力値分の飛行特攻を付与する。";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}

		/// <summary>
		/// Same path: btlCalc is fetched, then one string is added from TacticsSpecials.
		/// </summary>
		public override List<string> execCalac()
		{
			List<string> results = new List<string>(); // 帰り値的なあれ
			if (execActive)
			{
				GetBattleCalcObj();
                results.Add(btlCalc.TacticsSpecials(divFrom, unitFrom, id, name, power, target, index, timing));
			}
			return results;
		}
	}

	/// <summary>
	///	Skill_TCS037
	///	騎士特攻
	/// </summary>
	[Serializable]
	[SkillClassSetup]
	public class Skill_TCS037 : SkillBase
	{
		public override void setInfo()
		{
			id = "TCS037";
			type = SkillType.Active0;
			mode = SkillMode.Skill;
			name = "騎士特攻";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.チャージ後即発動;
			comment = "自軍陣営に威力値分の騎士特攻を付与する。";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}

		/// <summary>
		/// Same TacticsSpecials call with id TCS037.
		/// </summary>
		public override List<string> execCalac()
		{
			List<string> results = new List<string>(); // 帰り値的なあれ
			if (execActive)
			{
				GetBattleCalcObj();
                results.Add(btlCalc.TacticsSpecials(divFrom, unitFrom, id, name, power, target, index, timing));
			}
			return results;
		}
	}

	/// <summary>
	///	Skill_TCS038
	///	夜行特攻
	/// </summary>
	[Serializable]
	[SkillClassSetup]
	public class Skill_TCS038 : SkillBase
	{
		public override void setInfo()
		{
			id = "TCS038";
			type = SkillType.Active0;
			mode = SkillMode.Skill;
			name = "夜行特攻";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.チャージ後即発動;
			comment = "自軍陣営に威力値分の夜行特攻を付与する。";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}

		/// <summary>
		/// Same delegation as the other special-attack skills.
		/// </summary>
		public override List<string> execCalac()
		{
			List<string> results = new List<string>(); // 帰り値的なあれ
			if (execActive)
			{
				GetBattleCalcObj();
                results.Add(btlCalc.TacticsSpecials(divFrom, unitFrom, id, name, power, target, index, timing));
			}
			return results;
		}
	}

	/// <summary>
	///	Skill_TCS039
	///	超越特攻
	/// </summary>
	[Serializable]
	[SkillClassSetup]
	public class Skill_TCS039 : SkillBase
	{
		public override void setInfo()
		{
			id = "TCS039";
			type = SkillType.Active0;
			mode = SkillMode.Skill;
			name = "超越特攻";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.チャージ後即発動;
			comment = "自軍陣営に威力値分の超越特攻を付与する。";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}

		/// <summary>
		/// Same TacticsSpecials call; only the id and name change.
		/// </summary>
		public override List<string> execCalac()
		{
			List<string> results = new List<string>(); // 帰り値的なあれ
			if (execActive)
			{
				GetBattleCalcObj();
                results.Add(btlCalc.TacticsSpecials(divFrom, unitFrom, id, name, power, target, index, timing));
			}
			return results;
		}
	}

	/// <summary>
	///	Skill_TCS040
	///	全種特攻
	/// </summary>
	[Serializable]
	[SkillClassSetup]
	public class Skill_TCS040 : SkillBase
	{
		public override void setInfo()
		{
			id = "TCS040";
			type = SkillType.Active0;
			mode = SkillMode.Skill;
			name = "全種特攻";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.チャージ後即発動;
			comment = "自軍陣営に威力値分の全種特攻を付与する。";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}

		/// <summary>
		/// Same delegation; nothing in this body itself widens the effect beyond what
		/// TacticsSpecials does with the passed fields.
		/// </summary>
		public override List<string> execCalac()
		{
			List<string> results = new List<string>(); // 帰り値的なあれ
			if (execActive)
			{
				GetBattleCalcObj();
                results.Add(btlCalc.TacticsSpecials(divFrom, unitFrom, id, name, power, target, index, timing));
			}
			return results;
		}
	}

    /// <summary>
    /// Skill_TCS050
    /// ＦＰ増加
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_TCS050 : SkillBase
    {
        public override void setInfo()
        {
            id = "TCS050";
            type = SkillType.Active0;
            mode = SkillMode.Skill;
            name = "ＦＰ増加";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.チャージ後即発動;
            comment = "自軍のフォースゲージを威力値分増加する。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        /// <summary>
        /// Adds power to the caster division's force gauge and sets its buff flag. It never calls
        /// GetBattleCalcObj and always returns an empty list.
        /// </summary>
        public override List<string> execCalac()
        {
            List<string> results = new List<string>(); // 帰り値的なあれ
            if (execActive)
            {
                // The (int) cast drops any fractional part of power, and nothing here caps the
                // sum, so each activation keeps raising divTacticsForce.
                divFrom.work.divTacticsForce += (int)(power);
                divFrom.work.buff = true;
            }
            return results;
        }
    }

    /// <summary>
    /// Skill_TCS051
    /// ＦＰ減少
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_TCS051 : SkillBase
    {
        public override void setInfo()
        {
            id = "TCS051";
            type = SkillType.Active0;
            mode = SkillMode.Skill;
            name = "ＦＰ減少";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.チャージ後即発動;
            comment = "敵軍のフォースゲージを威力値分減少させる。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        /// <summary>
        /// Lowers every division in divTo and returns an empty list. An empty divTo changes
        /// nothing.
        /// </summary>
        public override List<string> execCalac()
        {
            List<string> results = new List<string>(); // 帰り値的なあれ
            if (execActive)
            {
                // Each division loses the full (int)power with no floor applied here, so
                // divTacticsForce can go below zero, and each one is flagged with debuff.
                for (int i = 0; i < divTo.Count; i++)
                {
                    divTo[i].work.divTacticsForce -= (int)(power);
                    divTo[i].work.debuff = true;
                    
                }
            }
            return results;
        }
    }

    /// <summary>
    /// Skill_TCS052
    /// ＦＰ吸収
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_TCS052 : SkillBase
    {
        public override void setInfo()
        {
            id = "TCS052";
            type = SkillType.Active0;
            mode = SkillMode.Skill;
            name = "ＦＰ吸収";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.チャージ後即発動;
            comment = "敵軍のフォースゲージを威力値分減少させ、同量を自軍のフォースゲージに加算する。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        /// <summary>
        /// Moves force from each division in divTo to divFrom and returns an empty list. Only the
        /// work gauges and the buff and debuff flags change.
        /// </summary>
        public override List<string> execCalac()
        {
            List<string> results = new List<string>(); // 帰り値的なあれ
            if (execActive)
            {
                // The log lines bracket the loop; this one records power and the caster's gauge
                // before any change.
                CDebug.Logx(CDEnum.SKILL, "**********  TCS052(ＦＰ吸収)  ************************************************************");
                CDebug.Logx(CDEnum.SKILL, "power = " + power + "    divFrom.work.divTacticsForce = " + divFrom.work.divTacticsForce);
                for (int i = 0; i < divTo.Count; i++)
                {
                    // The amount taken is power capped by the target's force field, not by its
                    // work.divTacticsForce. With power 5, a target whose force is 3 gives up 3,
                    // and one whose force is 10 gives up 5.
                    int absorption = (divTo[i].force < power) ? divTo[i].force : (int)power;
                    CDebug.Logx(CDEnum.SKILL, "divTo[" + i + "].work.divTacticsForce" + divTo[i].work.divTacticsForce +
                                                  "    divTo[" + i + "].force = " + divTo[i].force +
                                                  "    power = " + power +
                                                  "    absorption = " + absorption);

                    // The same absorption leaves the target and is added to divFrom, so the caster
                    // gains the sum over all of divTo. For example, forces 3 and 10 with power 5
                    // give the caster 8.
                    divTo[i].work.divTacticsForce -= absorption;
                    divTo[i].work.debuff = true;
                    divFrom.work.divTacticsForce += absorption;
                    divFrom.work.buff = true;
                    CDebug.Logx(CDEnum.SKILL, "divTo[" + i + "].work.divTacticsForce" + divTo[i].work.divTacticsForce +
                                                  "    divFrom.work.divTacticsForce = " + divFrom.work.divTacticsForce);

                }
                CDebug.Logx(CDEnum.SKILL, "**********  TCS052(ＦＰ吸収)  ************************************************************");
            }
            return results;
        }
    }

    /// <summary>
    ///	Skill_TCS060
    ///	毒化付与
    /// </summary>
    [Serializable]
	[SkillClassSetup]
	public class Skill_TCS060 : SkillBase
	{
		public override void setInfo()
		{
			id = "TCS060";
			type = SkillType.Active0;
			mode = SkillMode.Skill;
			name = "毒化付与";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.チャージ後即発動;
			comment = "対象に毒化の状態異常を威力値分付与する。異常治療で無効化可能。";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}

		/// <summary>
		/// Hands the effect to TacticsAilment and returns its string as the only entry, or an empty
		/// list when inactive.
		/// </summary>
		public override List<string> execCalac()
		{
			List<string> results = new List<string>(); // 帰り値的なあれ
			if (execActive)
			{
				GetBattleCalcObj();
				// Besides this skill's own fields, TacticsAilment receives a string array whose
				// contents differ per ailment skill: three entries here and two for TCS061 and
				// TCS062. How the entries are used is decided inside TacticsAilment.
				results.Add(btlCalc.TacticsAilment(divFrom, unitFrom, id, name, power, target, index, timing,
					new string[] { "死", "毒", "超", }));
			}
			return results;
		}
	}

	/// <summary>
	///	Skill_TCS061
	///	麻痺付与
	/// </summary>
	[Serializable]
	[SkillClassSetup]
	public class Skill_TCS061 : SkillBase
	{
		public override void setInfo()
		{
			id = "TCS061";
			type = SkillType.Active0;
			mode = SkillMode.Skill;
			name = "麻痺付与";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.チャージ後即発動;
			comment = "対象に麻痺の状態異常を威力値分付与する。異常治療で無効化可能。";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}

		/// <summary>
		/// Same delegation as TCS060, passing its own id and name.
		/// </summary>
		public override List<string> execCalac()
		{
			List<string> results = new List<string>(); // 帰り値的なあれ
			if (execActive)
			{
				GetBattleCalcObj();
				// Same call shape as TCS060 but with a two-entry array.
				results.Add(btlCalc.TacticsAilment(divFrom, unitFrom, id, name, power, target, index, timing,
					new string[] { "雷", "超", }));
			}
			return results;
		}
	}

	/// <summary>
	///	Skill_TCS062
	///	呪い付与
	/// </summary>
	[Serializable]
	[SkillClassSetup]
	public class Skill_TCS062 : SkillBase
	{
		public override void setInfo()
		{
			id = "TCS062";
			type = SkillType.Active0;
			mode = SkillMode.Skill;
			name = "呪い付与";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.チャージ後即発動;
			comment = "対象に呪いの状態異常を威力値分付与する。異常治療で無効化可能。";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}

		/// <summary>
		/// Same delegation as the other ailment skills.
		/// </summary>
		public override List<string> execCalac()
		{
			List<string> results = new List<string>(); // 帰り値的なあれ
			if (execActive)
			{
				GetBattleCalcObj();
				// Only the id, name and the two-entry array differ from TCS061's call.
				results.Add(btlCalc.TacticsAilment(divFrom, unitFrom, id, name, power, target, index, timing,
					new string[] { "神", "超" }));
			}
			// Returns the single TacticsAilment result when active and an empty list otherwise.
			return results;
		}
	}
}
