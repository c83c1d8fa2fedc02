/*
 * Battle-side ailment and setup logic for the battle calculator. SetAilmentBefore runs once per
 * hit before damage. It walks a fixed sequence of ailment types, and for each one calls
 * CheckAilment, which can rely on the affinity factor from GetAilmentDivine. Each ailment that
 * lands is added to the target's skills, recorded in a per-slot result list, and given a panel
 * code in the caller's list. SetBattleData builds the battle before the screen opens: it fills
 * battleDivision from player and enemy indices, resets work, sets wall values, and then runs skill
 * preparation, leader setup and per-unit round initialisation in that order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using static DataSetDef;
using UnityEngine.SceneManagement;
using DG.Tweening;

namespace BattleSystem {
    public partial class BattleCalc : MonoBehaviour
    {
	/// <summary>
	/// Returns ret with slot x set to STR_TAGAILMENT[x] for each ailment the target already has
	/// active or that lands on this hit. ret must already hold at least STR_TAGAILMENT.Count
	/// entries, because slots are written by index. type 0 is the attacking side and any other
	/// value is the counter side. i is the repeat count within the range. Codes for ailments that
	/// land are appended to panelAtt, and the caller sees these additions.
	/// </summary>
	public List<string> SetAilmentBefore(List<string> ret , int type , DataSet.UnitData unitFrom , DataSet.UnitData unitTo , DataSet.DivisionData divTo, int i, ref List<string> panelAtt, ref List<string> panelDef	)
	{
		CDebug.Logx(CDEnum.BTL, "SetAilmentBefore()    異常付与(ダメージ前)");

		CDebug.Logx( CDEnum.BTL , (type == 0 ? "+++ダメージ前<color=red>攻撃側</color>異常判定+++" : "+++ダメージ前<color=green>反撃側</color>異常判定+++") );

		// CalcG006, CalcH052 and similar fields are read as index [0] throughout; they are only
		// read here, and their values come from elsewhere.
		CDebug.Logx(CDEnum.BTL,"　　範囲回数:" + i + " /　" + unitTo.unique + ".異常耐性" + unitTo.work.CalcG006[0]  + " 絶対治療：" + divTo.GetActiveSkills("絶対治療") );
		CDebug.Logx(CDEnum.BTL, "　　強制異常(攻撃側)："+unitFrom.work.CalcH052[0]+ "　強制異常(反撃側)：" + unitTo.work.CalcH052[0]   );
		CDebug.Logx(CDEnum.BTL, "　　パネル(攻撃側)：" + string.Join("/", panelAtt.ToArray()) + "　パネル(防御側)：" + string.Join("/", panelDef.ToArray()));


		// 通常異常の付与
		for (int x = 0; x < STR_TAGAILMENT.Count; x++)
		{
			// Seeds the result from ailments already active on the target, so they appear in ret
			// even if none is newly applied below.
			if (unitTo.skills.skills.GetSkillIdActiveCount(DataSetDef.STR_TAGAILMENT[x]) > 0)
			{
				ret[x] = DataSetDef.STR_TAGAILMENT[x];
				CDebug.Logx(CDEnum.BTL, "ret[" + x + "]=" + ret[x]);
			}
		}

		if ( type == 0 )		// 攻撃側
		{
			// After the first repeat (i > 0), the attacker only applies new ailments when it has
			// 複数異常. Otherwise the seeded ret is returned unchanged.
			if ( i > 0 && unitFrom.skills.skills.GetSkillNameActiveCount("複数異常") == 0 )
			{
				CDebug.Logx(CDEnum.BTL, "i > 0 && 複数異常 なし");
				return ret;
			}
			// Once per hit, H050 is recorded when 複数異常 is active. The FindIndex check keeps each
			// code in panelAtt at most once, even across repeated calls with the same list.
			if( unitFrom.skills.skills.GetSkillNameActiveCount("複数異常") > 0 )
			{
				// panelAttがリストに無ければ
				if( panelAtt.FindIndex(a => a == "H050" ) == -1 )
				{
					panelAtt.Add("H050");
				}
			}
		} else // 反撃側
		{
			// The counter side applies new ailments on its first repeat only, whatever its skills.
			if ( i > 0 )
			{
				CDebug.Logx(CDEnum.BTL, "i > 0");
				return ret;
			}
		}

		// 毒化異常の付与
		CDebug.Logx(CDEnum.BTL, "毒化抵抗判定    unitFrom.work.CalcH003[0]"+ $"(毒化攻撃) = " + unitFrom.work.CalcH003[0] + "    divTo.work.CalcG001[0](解毒治療) = " + divTo.work.CalcG001[0] + "    死, 毒, 超");
		// Each block below has the same shape. CheckAilment is called with the attacker's power,
		// the target division's cure value, and the tribe names that resist it. On success the
		// ailment is added to the target, its code is logged once in panelAtt, and the matching
		// ret slot is set.
		if (CheckAilment( unitFrom, unitTo, divTo , unitFrom.work.CalcH003[0] , divTo.work.CalcG001[0] , "死" , "毒" , "超" ) )	// 毒化攻撃 < 解毒治療
		{
			CDebug.Logx( CDEnum.BTL , "毒化攻撃");
			// Poison is stored with the attacker's power value; curse, dispel, freeze and stop
			// below are added without one.
			unitTo.skills.AddSkillsId( DataSetDef.TAGAILMENTNAME["毒化攻撃"] , unitFrom.work.CalcH003[0] );
			// panelAttがリストに無ければ
			CDebug.Logx(CDEnum.BTL, "panelAtt:" + ((panelAtt.FindIndex( a => a == "H003" ) == -1)).ToString());
			if( panelAtt.FindIndex( a => a == "H003" ) == -1 )
			{
				panelAtt.Add("H003");
			}
			ret[1] = DataSetDef.STR_TAGAILMENT[1];
		}
		// 麻痺異常の付与
		CDebug.Logx(CDEnum.BTL, "毒化抵抗判定    unitFrom.work.CalcH004[0]" + "(麻痺攻撃) = " + unitFrom.work.CalcH004[0] + "    divTo.work.CalcG003[0](麻痺治療) = " + divTo.work.CalcG003[0] + "    雷, 超");
		if (CheckAilment( unitFrom, unitTo , divTo, unitFrom.work.CalcH004[0] , divTo.work.CalcG003[0] , "雷" , "超" ) )	// 麻痺攻撃 < 麻痺治療
		{
			CDebug.Logx( CDEnum.BTL , "麻痺攻撃");
			unitTo.skills.AddSkillsId( DataSetDef.TAGAILMENTNAME["麻痺攻撃"] , unitFrom.work.CalcH004[0] );
			// もしターゲット師団が基幹操作師団だったら
			CDebug.Logx(CDEnum.BTL, "unitTo.skills.skills.GetSkillIdPowerValue(\"H104\")[0] > 1 && divTo.index > -1 && divTo.tactics.user == unitTo.location");
			CDebug.Logx(CDEnum.BTL, unitTo.skills.skills.GetSkillIdPowerValue("H104")[0] + " > 1 && " + divTo.index + " > -1 && " + divTo.tactics.user + " == " + unitTo.location);

			// This runs only when the paralysed unit has H104 above 1, belongs to a placed
			// division (index > -1), and is the unit the division's tactics point at. The
			// division's panel is then rebuilt and removed on screen, using name plates or status
			// panels depending on view.statusMode.
			if ( unitTo.skills.skills.GetSkillIdPowerValue("H104")[0] > 1
				 && divTo.index > -1
				 && divTo.tactics.user == unitTo.location )
			{
				if( view.statusMode == 0 )
				{
					main.divisionNamePanels[GetDivisionLocation( divTo )].GetComponent<DivisionPlateControl>().SetDiviData( divTo , this );
					main.divisionNamePanels[GetDivisionLocation( divTo )].GetComponent<DivisionPlateControl>().DivisonPlateDelete();
				} else
				{
					main.statusDiviPanels[GetDivisionLocation( divTo )].GetComponent<DivisionStatusController>().DivisonPlateDelete();
				}
			}

			// panelAttがリストに無ければ
			if( panelAtt.FindIndex( a => a == "H004" ) == -1 )
			{
				panelAtt.Add("H004");
			}
			ret[2] = DataSetDef.STR_TAGAILMENT[2];
		}
		// 呪い異常の付与
		CDebug.Logx(CDEnum.BTL, "呪い抵抗判定    unitFrom.work.CalcH005[0]" + $"(呪の一撃) = "   + unitFrom.work.CalcH005[0] + "    divTo.work.CalcG002[0](解呪治療) = " + divTo.work.CalcG002[0] + "    神, 超");
		// Unlike poison and paralysis, which use their own cure values, curse is checked against
		// CalcG002. The four stat reductions further down all share CalcG004.
		if (CheckAilment( unitFrom, unitTo , divTo, unitFrom.work.CalcH005[0] , divTo.work.CalcG002[0] , "神" , "超" ) )	// 呪いの一撃 < 解呪治療
		{
			CDebug.Logx( CDEnum.BTL , "呪の一撃");
			unitTo.skills.AddSkillsId( DataSetDef.TAGAILMENTNAME["呪の一撃"] );
			// panelAttがリストに無ければ
			if( panelAtt.FindIndex( a => a == "H005" ) == -1 )
			{
				panelAtt.Add("H005");
			}
			ret[3] = DataSetDef.STR_TAGAILMENT[3];
		}
		// 解除異常の付与
		CDebug.Logx(CDEnum.BTL, "解除抵抗判定    unitFrom.work.CalcH008[0]" + $"(解除攻撃) = "  + unitFrom.work.CalcH008[0] + "    divTo.work.CalcG004[0](削減治療) = " + divTo.work.CalcG004[0] + "    超");
		CDebug.Logx(CDEnum.BTL, "(!unitTo.work.CHECK_M048(" + unitTo.work.CHECK_M048.ToString() + "：狂戦士化) || ( unitTo.work.CHECK_M048(" + unitTo.work.CHECK_M048.ToString() + "：狂戦士化) && unitFrom.work.CalcH052[0](" + unitFrom.work.CalcH052[0] + "：強制異常) > 0 )");
		if (CheckAilment( unitFrom, unitTo , divTo, unitFrom.work.CalcH008[0] , divTo.work.CalcG004[0] , "超" ) )	// 解除異常 < 削減異常
		{
			// This amounts to: no CHECK_M048 on the target, or an attacker with CalcH052 above
			// zero. A target in that state therefore resists dispel unless forced, even after
			// CheckAilment succeeds.
			if( !unitTo.work.CHECK_M048 || (unitTo.work.CHECK_M048 && unitFrom.work.CalcH052[0] > 0) )		// 狂戦士化状態じゃない、もしくは狂戦士化状態でも強制異常が発動してる場合は解除攻撃を受け付ける
			{
				CDebug.Logx( CDEnum.BTL , "解除攻撃");
				unitTo.skills.AddSkillsId( DataSetDef.TAGAILMENTNAME["解除攻撃"] );
				// panelAttがリストに無ければ
				if( panelAtt.FindIndex( a => a == "H008" ) == -1 )
				{
					panelAtt.Add("H008");
				}
				ret[6] = DataSetDef.STR_TAGAILMENT[6];
			}
		}
		// 攻撃削減異常の付与
		CDebug.Logx(CDEnum.BTL, "削減(攻)抵抗判定    unitFrom.work.CalcHStatus[(int)DataSetDef.ENUM_STATUS.攻撃 * 2] = " + unitFrom.work.CalcHStatus[0] + "    divTo.work.CalcG004[0](削減治療) = " + divTo.work.CalcG004[0] + "超");
		// The stat reductions read CalcHStatus at even indices 0, 2, 4 and 6, which are status
		// enum value times two as the log text shows. Each power is passed on as the strength of
		// the added reduction.
		if (CheckAilment( unitFrom, unitTo , divTo, unitFrom.work.CalcHStatus[0] , divTo.work.CalcG004[0] , "超" ) )	// 状態異常（攻撃力）攻撃 < 削減異常（攻撃力）
		{
			CDebug.Logx( CDEnum.BTL , "攻撃削減");
			unitTo.skills.AddSkillsId( DataSetDef.TAGAILMENTNAME["攻撃削減"] , unitFrom.work.CalcHStatus[0] );
			// panelAttがリストに無ければ
			if( panelAtt.FindIndex( a => a == "H009" ) == -1 )
			{
				panelAtt.Add("H009");
			}
			ret[7] = DataSetDef.STR_TAGAILMENT[7];
		}
		// 防御削減異常の付与
		CDebug.Logx(CDEnum.BTL, "削減(防)抵抗判定    unitFrom.work.CalcHStatus[(int)DataSetDef.ENUM_STATUS.防御 * 2] = " + unitFrom.work.CalcHStatus[2] + "    divTo.work.CalcG004[0](削減治療) = " + divTo.work.CalcG004[0] + "超");
		if (CheckAilment( unitFrom, unitTo , divTo, unitFrom.work.CalcHStatus[2] , divTo.work.CalcG004[0] , "超" ) )	// 状態異常（防御力）攻撃 < 削減異常（防御力）
		{
			CDebug.Logx( CDEnum.BTL , "防御削減");
			unitTo.skills.AddSkillsId( DataSetDef.TAGAILMENTNAME["防御削減"] , unitFrom.work.CalcHStatus[2] );
			// panelAttがリストに無ければ
			if( panelAtt.FindIndex( a => a == "H010" ) == -1 )
			{
				panelAtt.Add("H010");
			}
			ret[8] = DataSetDef.STR_TAGAILMENT[8];
		}
		// 速度削減異常の付与
		CDebug.Logx(CDEnum.BTL, "削減(速)抵抗判定    unitFrom.work.CalcHStatus[(int)DataSetDef.ENUM_STATUS.速度 * 2] = " + unitFrom.work.CalcHStatus[4] + "    divTo.work.CalcG004[0](削減治療) = " + divTo.work.CalcG004[0] + "超");
		if (CheckAilment( unitFrom, unitTo , divTo, unitFrom.work.CalcHStatus[4] , divTo.work.CalcG004[0] , "超" ) )	// 状態異常（速度）攻撃 < 削減異常（速度）
		{
			CDebug.Logx( CDEnum.BTL , "速度削減");
			unitTo.skills.AddSkillsId( DataSetDef.TAGAILMENTNAME["速度削減"] , unitFrom.work.CalcHStatus[4] );
			// panelAttがリストに無ければ
			if( panelAtt.FindIndex( a => a == "H011" ) == -1 )
			{
				panelAtt.Add("H011");
			}
			ret[9] = DataSetDef.STR_TAGAILMENT[9];
		}
		// 知力削減異常の付与
		CDebug.Logx(CDEnum.BTL, "削減(知)抵抗判定    unitFrom.work.CalcHStatus[(int)DataSetDef.ENUM_STATUS.知力 * 2] = " + unitFrom.work.CalcHStatus[6] + "    divTo.work.CalcG004[0](削減治療) = " + divTo.work.CalcG004[0] + "超");
		if (CheckAilment( unitFrom, unitTo , divTo, unitFrom.work.CalcHStatus[6] , divTo.work.CalcG004[0] , "超" ) )	// 状態異常（知力）攻撃 < 削減異常（知力）
		{
			CDebug.Logx( CDEnum.BTL , "知力削減");
			unitTo.skills.AddSkillsId( DataSetDef.TAGAILMENTNAME["知力削減"] , unitFrom.work.CalcHStatus[6] );
			// panelAttがリストに無ければ
			if( panelAtt.FindIndex( a => a == "H012" ) == -1 )
			{
				panelAtt.Add("H012");
			}
			ret[10] = DataSetDef.STR_TAGAILMENT[10];
		}
		// 凍結異常の付与
		CDebug.Logx(CDEnum.BTL, "凍結抵抗判定    unitFrom.work.CalcH014[0](凍結攻撃) = " + unitFrom.work.CalcH014[0] + "    divTo.work.CalcG005[0](絶対治療) = " + divTo.work.CalcG005[0] + "    氷, 超" + $"    unitFrom.work.CalcH014[0](凍結攻撃) = " + unitFrom.work.CalcH014[0] + "%");
		// Freeze needs a second roll on top of CheckAilment. With CalcH014 at 30, Rand100 must
		// come out below 30, so even an unresisted freeze lands only part of the time.
		if (CheckAilment( unitFrom, unitTo , divTo, unitFrom.work.CalcH014[0], divTo.work.CalcG005[0], "氷", "超"	)
			&& DataSetDef.Rand100() < unitFrom.work.CalcH014[0])
		{
			CDebug.Logx( CDEnum.BTL , "凍結攻撃");
			unitTo.skills.AddSkillsId( DataSetDef.TAGAILMENTNAME["凍結攻撃"] );
			// panelAttがリストに無ければ
			if( panelAtt.FindIndex( a => a == "H014" ) == -1 )
			{
				panelAtt.Add("H014");
			}
			ret[11] = DataSetDef.STR_TAGAILMENT[11];
		}
		// 停止異常の付与
		CDebug.Logx(CDEnum.BTL, "凍結抵抗判定    unitFrom.work.CalcH015[0](停止攻撃) = " + unitFrom.work.CalcH015[0] + "    unitFrom.work.CalcH015[0](停止攻撃) = " + unitFrom.work.CalcH015[0] + "%");
		// Stop is checked with a cure value of 0 and no tribe names. Only the target's CalcG006 or
		// the forced path can block it before its own percentage roll.
		if (CheckAilment(unitFrom, unitTo, divTo, unitFrom.work.CalcH015[0], 0) && DataSetDef.Rand100() < unitFrom.work.CalcH015[0])
		{
			CDebug.Logx( CDEnum.BTL , "停止攻撃");
			unitTo.skills.AddSkillsId( DataSetDef.TAGAILMENTNAME["停止攻撃"] );
			// panelAttがリストに無ければ
			if( panelAtt.FindIndex( a => a == "H015" ) == -1 )
			{
				panelAtt.Add("H015");
			}
			ret[12] = DataSetDef.STR_TAGAILMENT[12];
		}
		
		CDebug.Logx( CDEnum.BTL , "ret    " + string.Join( ", " , ret.Select( (value , index) => string.Format( "[{0}]{1}" , index , value ) ).ToArray() ) );

		return ret;
	}

	/// <summary>
	/// Returns the affinity factor from the attacker's and defender's attribute lists. It is 0.5
	/// for the same attribute, 2 for the opposing one, and 1 when nothing pairs. Opposing pairs are
	/// rawOut/complexDivine, fire/wind and light/dark.
	/// </summary>
	private float GetAilmentDivine( List<int> from , List<int> to )
	{
		CDebug.Logx(CDEnum.BTL, "GetAilmentDivine()    加護係数  対立属性の場合＝２、同一属性の場合＝0.5、該当なしもしくは、双方該当する複属性の場合１");

		CDebug.Logx( CDEnum.BTL , "from.divine    " + string.Join( ", " , from.Select( ( value , index ) => string.Format( "[{0}]{1}" , index , value ) ).ToArray() ) );
		CDebug.Logx( CDEnum.BTL , "to.divine      " + string.Join( ", " , to.Select( ( value , index ) => string.Format( "[{0}]{1}" , index , value ) ).ToArray() ) );

		// 戻り値
		float ret = 1.0f;
		// ret is overwritten on every match, so the last matching pair in loop order decides the
		// result. For example, from [fire, light] against to [wind, light] first gives 2 (fire vs
		// wind) and then 0.5 (light vs light), and 0.5 is returned. Empty lists give 1.
		for( int i  = 0 ; i < from.Count ; i++ )
		{
			// Entries equal to NON_DIVINE are skipped. Any from value outside the six cases also
			// falls through the switch and leaves ret unchanged.
			if( from[i] == DataSetDef.NON_DIVINE ) { continue; } // 属性なしは対象外

			switch( from[i] )
			{
				case (int)DataSetDef.EDivineID.rawOut:
					for( int j = 0 ; j < to.Count ; j++ )
					{
						if( to[j] == (int)DataSetDef.EDivineID.rawOut ) { ret = 0.5f; CDebug.Logx(CDEnum.BTL, "from[" + i + "] = " + from[i] + "    to[" + j + "] = " + to[j] + "    ret = " + ret); }
						if( to[j] == (int)DataSetDef.EDivineID.complexDivine ) { ret = 2f; CDebug.Logx(CDEnum.BTL, "from[" + i + "] = " + from[i] + "    to[" + j + "] = " + to[j] + "    ret = " + ret); }
					}
					break;
				case (int)DataSetDef.EDivineID.complexDivine:
					for( int j = 0 ; j < to.Count ; j++ )
					{
						if( to[j] == (int)DataSetDef.EDivineID.complexDivine ) { ret = 0.5f; CDebug.Logx(CDEnum.BTL, "from[" + i + "] = " + from[i] + "    to[" + j + "] = " + to[j] + "    ret = " + ret); }
						if( to[j] == (int)DataSetDef.EDivineID.rawOut ) { ret = 2f; CDebug.Logx(CDEnum.BTL, "from[" + i + "] = " + from[i] + "    to[" + j + "] = " + to[j] + "    ret = " + ret); }
					}
					break;
				case (int)DataSetDef.EDivineID.fire:
					for( int j = 0 ; j < to.Count ; j++ )
					{
						if( to[j] == (int)DataSetDef.EDivineID.fire ) { ret = 0.5f; CDebug.Logx(CDEnum.BTL, "from[" + i + "] = " + from[i] + "    to[" + j + "] = " + to[j] + "    ret = " + ret); }
						if( to[j] == (int)DataSetDef.EDivineID.wind ) { ret = 2f; CDebug.Logx(CDEnum.BTL, "from[" + i + "] = " + from[i] + "    to[" + j + "] = " + to[j] + "    ret = " + ret); }
					}
					break;
				case (int)DataSetDef.EDivineID.wind:
					for( int j = 0 ; j < to.Count ; j++ )
					{
						if( to[j] == (int)DataSetDef.EDivineID.wind ) { ret = 0.5f; CDebug.Logx(CDEnum.BTL, "from[" + i + "] = " + from[i] + "    to[" + j + "] = " + to[j] + "    ret = " + ret); }
						if( to[j] == (int)DataSetDef.EDivineID.fire ) { ret = 2f; CDebug.Logx(CDEnum.BTL, "from[" + i + "] = " + from[i] + "    to[" + j + "] = " + to[j] + "    ret = " + ret); }
					}
					break;
				case (int)DataSetDef.EDivineID.light:
					for( int j = 0 ; j < to.Count ; j++ )
					{
						if( to[j] == (int)DataSetDef.EDivineID.light ) { ret = 0.5f; CDebug.Logx(CDEnum.BTL, "from[" + i + "] = " + from[i] + "    to[" + j + "] = " + to[j] + "    ret = " + ret); }
						if( to[j] == (int)DataSetDef.EDivineID.dark ) { ret = 2f; CDebug.Logx(CDEnum.BTL, "from[" + i + "] = " + from[i] + "    to[" + j + "] = " + to[j] + "    ret = " + ret); }
					}
					break;
				case (int)DataSetDef.EDivineID.dark:
					for( int j = 0 ; j < to.Count ; j++ )
					{
						if( to[j] == (int)DataSetDef.EDivineID.dark ) { ret = 0.5f; CDebug.Logx(CDEnum.BTL, "from[" + i + "] = " + from[i] + "    to[" + j + "] = " + to[j] + "    ret = " + ret); }
						if( to[j] == (int)DataSetDef.EDivineID.light ) { ret = 2f; CDebug.Logx(CDEnum.BTL, "from[" + i + "] = " + from[i] + "    to[" + j + "] = " + to[j] + "    ret = " + ret); }
					}
					break;
			}
		}
		CDebug.Logx(CDEnum.BTL, "最終　　ret = " + ret);
		return ret;
	}

	/*
		攻撃側   from.divine
		防御側   to.divine
		対立属性の場合＝２、同一属性の場合＝0.5、該当なしもしくは、双方該当する複属性の場合１
		戻り値がfloat型であることに注意
	*/
	private bool CheckAilment( DataSet.UnitData unitFrom , DataSet.UnitData unitTo , DataSet.DivisionData divTo , int ailmentPower , int ailmentGuard , params string[] tribe )
	{
		CDebug.Logx(CDEnum.BTL, "CheckAilment()    異常抵抗判定：ダメージ前異常抵抗判定");

		// 戻り値
		bool ret = false;

		// 計算結果保持用
		int forcing = unitFrom.work.CalcH052[0];
		CDebug.Logx(CDEnum.BTL, "forcing = unitFrom.work.CalcH052[0]    = " +unitFrom.work.CalcH052[0]);

		if( ailmentPower > 0 )
		{ CDebug.Logx( CDEnum.BTL , " └─> 治療値：" + ailmentGuard + " 異常耐性：" + unitTo.work.CalcG006[0] + " 種族耐性(" + string.Join("" , tribe) + "==" + unitTo.tribe + "　)：" + (MyStringExtensions.NTCompareStr( unitTo.tribe , tribe )).ToString() ); }
		// 治療・耐性どちらもなく、攻撃が入った場合の内容
		if( ailmentPower > 0 && ailmentGuard == 0 && unitTo.work.CalcG006[0] == 0 && !MyStringExtensions.NTCompareStr( unitTo.tribe , tribe ) )
		{
			ret = true;

			CDebug.Logx( CDEnum.BTL , "　　⇨通常判定：<color=red>異常付与</color>" );
		} else// 強制異常の内容
		if( forcing > 0 && ailmentPower > 0 )							// 強制異常により、異常攻撃効果
		{
			CDebug.Logx(CDEnum.BTL, "forcing > 0 && ailmentPower > 0");
			CDebug.Logx(CDEnum.BTL, forcing + " > 0 && " + ailmentPower + " > 0");
			// The speed difference is floored at 0, so a slower attacker gains nothing. Only its
			// square root enters the chance below.
			DOUBLE spd = ( unitFrom.SPD - unitTo.SPD ) < 0 ? 0 : unitFrom.SPD - unitTo.SPD;
			CDebug.Logx(CDEnum.BTL, "DOUBLE spd = ( unitFrom.SPD - unitTo.SPD ) < 0 ? 0 : unitFrom.SPD - unitTo.SPD");
			CDebug.Logx(CDEnum.BTL, spd + " = ( " + unitFrom.SPD + " - " + unitTo.SPD + " ) < 0 ? 0 : " + unitFrom.SPD + " - " + unitTo.SPD);

			// 属性相性による補正値
			float divine = GetAilmentDivine( unitFrom.divine , unitTo.divine );
			CDebug.Logx(CDEnum.BTL, "divine = GetAilmentDivine(unitFrom.divine, unitTo.divine)    = " + divine);


			// Resistance is 10 per active 異常耐性 skill on the target, plus 15 per 超 counted in its
			// tribe string, plus 10 per active 絶対治療 in its division. For example, one 異常耐性 and one
			// 超 give 25.
			int resistance = unitTo.skills.skills.GetSkillNameActiveCount("異常耐性") * 10 + MyStringExtensions.NTCountStr( unitTo.tribe , "超" ) * 15 + divTo.GetActiveSkills("絶対治療") * 10;
			CDebug.Logx(CDEnum.BTL, " 抵抗値[" + resistance + "]内訳：　異常耐性[*10]＝" + unitTo.skills.skills.GetSkillNameActiveCount("異常耐性") * 10 + "　種族「超」[*15]＝" + MyStringExtensions.NTCountStr( unitTo.tribe , "超" ) * 15 + "　師団内絶対治療[*10]：" + divTo.GetActiveSkills("絶対治療") * 10);

			// 最大値、最小値により判別してレベル差を返す
			int level = Math.Min( DataSetDef.MAX_BATTLESKILLWORK_H016 , Math.Max( DataSetDef.MIN_BATTLESKILLWORK_H016 , ( unitTo.LEVEL - unitFrom.LEVEL ) ) );
			CDebug.Logx(CDEnum.BTL, "level = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H016, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H016, unitTo.LEVEL - unitFrom.LEVEL))");
			CDebug.Logx(CDEnum.BTL, level + " = Math.Min(" + DataSetDef.MAX_BATTLESKILLWORK_H016 + ", Math.Max(" + DataSetDef.MIN_BATTLESKILLWORK_H016 + ", " + unitTo.LEVEL + " - " + unitFrom.LEVEL + "))");

			// ダメージ算出
			// 2022.03.11 速度差は平方根のみとする。速度差の数値が抵抗に影響しすぎのため
			int percent = ( int )( ( ( forcing + spd.Sqrt ) - resistance - level ) * divine );
			CDebug.Logx(CDEnum.BTL, "percent = ( int )( ( ( forcing + spd(" + spd + ").Sqrt ) - resistance - level ) * divine )");
			CDebug.Logx(CDEnum.BTL, percent + " = ( int )( ( ( " + forcing + " + " + spd.Sqrt + " ) - " + resistance + " - " + level + " ) * " + divine + " )");

			int random = DataSetDef.Rand100();

			CDebug.Logx( CDEnum.BTL , "　確率値:" + percent + " = ( ( 強制値:" + forcing + " + √速度差[" + spd + "]:" + spd.Sqrt + " ) - 抵抗係数:" + resistance + " - レベル差:" + level + " ) * 加護係数:" + divine + "　＞　ランダム[0～99]" + random );
			// Strictly greater than the roll, so with a roll from 0 to 99 a percent of 100 or more
			// always succeeds.
			if( percent > random )
			{
				ret = true;

				// A forced success tags the attacker's own work.PanelAtt with H052, once. This is
				// a separate list from the panelAtt passed to SetAilmentBefore.
				if( !unitFrom.work.PanelAtt.Contains( "H052" ) )
				{
					unitFrom.work.PanelAtt.Add( "H052" );
				}
			} else
			{
				ret = false;
			}
			CDebug.Logx( CDEnum.BTL , "　　⇨抵抗判定：" + (ret ? "<color=red>強制異常付与</color>" : "強制異常抵抗") );

		}

		return ret;
	}

	// バトル画面表示前のデータ設定
	public void SetBattleData()
	{
		// i is reused across the loops below. Player entries fill battleDivision from slot 0
		// upward, and enemy entries start at slot 3.
		int i = 0;

		// ①and②　味方師団情報 部隊情報ならびに拠点師団情報より戦場に配置する師団情報を設定
		for( i = 0; i < gamedata.battleData.player.Count; i++ )						// 敵味方3師団ずつ情報を設定する
		{
			// An index of -1 marks an empty position, and that battleDivision slot is left as it
			// was.
			if( gamedata.battleData.player[i] != -1 )						// 師団データが存在するかどうか
			{
				CDebug.Logx(CDEnum.BTL, "gamedata.battleData.player["+ i + "]="+gamedata.battleData.player[i]);
				// The division object from divisions is placed in the slot directly, and
				// SetBattleHPAll then prepares it for battle.
				battleDivision[i] = divisions.player[gamedata.battleData.player[i]];		// 師団データの設定
				battleDivision[i].SetBattleHPAll();										// 師団全体のバトル画面前のデータ初期化
			}
		}

		// ①and②　敵師団情報 敵師団情報より戦場に配置する師団情報を設定
		int c = 0;
		// c indexes the enemy list while i is the battleDivision slot, so enemy c goes to slot 3 +
		// c.
		for( i = 3; i < 3 + gamedata.battleData.enemy.Count; i++, c++ )
		{
			if( gamedata.battleData.enemy[c] != -1 )							// 師団データが存在するかどうか
			{
				CDebug.Logx(CDEnum.BTL, "gamedata.battleData.enemy["+ c + "]="+gamedata.battleData.enemy[c]);
				CDebug.Logx( CDEnum.BTL , "divisions.enemy="+ divisions.enemy.Count );
				battleDivision[i] = divisions.enemy[gamedata.battleData.enemy[c]];			// 師団データの設定
				battleDivision[i].SetBattleHPAll();										// 師団全体のバトル画面前のデータ初期化
			}
		}		

//		ワークの初期化
		ClearBTLWork();

//		③配置条件からの城壁値の設定
		if (!gamedata.selecter)
		{
			// 城壁 Sqrt (N / S)２倍 ＋ 難易度１ * 50
			CDebug.Logx(CDEnum.BTL, "城壁設定:" + UserDataSet.Save.forceData.resource[(int)DataSetDef.ENUM_RESOURCE.城壁].add);
			// Walls are only set when gamedata.selecter is false, and values are added with += to
			// whatever divisionField already holds. attacker 0 means the player attacks: the enemy
			// wall comes from the battlefield's GetWallEnemy, and the player adds the stored wall
			// resource.
			if( gamedata.battleData.attacker == 0 )     // プレイヤーが襲撃側
			{
				divisionField[1].wall += UserDataSet.geographDataSet[UserDataSet.Save.gameData.battleData.battleField].GetWallEnemy( gamedata.difficulty , gamedata.difficulty2 );	// 敵防御側城壁
				divisionField[0].wall += UserDataSet.Save.forceData.resource[(int)DataSetDef.ENUM_RESOURCE.城壁].add;																											// 城壁
			} else                                      // プレイヤーが防御側
			{
				// When the player defends, the enemy wall is difficulty * 2 * sqrt(turn) +
				// difficulty2 * 50. With difficulty 2, turn 9 and difficulty2 1 this is 2 * 2 * 3
				// + 50 = 62. The player's wall comes from the battlefield's GetWallPlayer with the
				// stored resource.
				divisionField[1].wall += (int)(gamedata.difficulty * 2 * Mathf.Sqrt((float)gamedata.turn)) + gamedata.difficulty2 * 50;														// 敵襲撃側城壁
				divisionField[0].wall += UserDataSet.geographDataSet[UserDataSet.Save.gameData.battleData.battleField].GetWallPlayer( UserDataSet.Save.forceData.resource[(int)DataSetDef.ENUM_RESOURCE.城壁].add );					// 城壁
			}
		}
		CDebug.Logx(CDEnum.BTL, "城壁値Ｐ＝" + divisionField[0].wall);
		CDebug.Logx(CDEnum.BTL, "城壁値Ｅ＝" + divisionField[1].wall);

//		④敵のアクションデータをクリアすれば戦闘準備完了(敵AIの選定などが行いやすくする為　リストは使用しない方向で作成する)
		for (i = 0; i < BTL_Enemy.Count; i++)
		{
			// Only enemy entries whose CheckUnit is non-zero have their tactics cleared.
			if (BTL_Enemy[i].CheckUnit() != 0)
			{
				BTL_Enemy[i].ClearTacticsData();
			}
		}

		// At debugLevel above 1, every occupied division's force is set to 500.
		if( CoreSystem.GameDatas.debugLevel > 1 )
		{
			for( i = 0; i < battleDivision.Count; i++ )
			{
				if( battleDivision[i].CheckUnit() != 0 )
				{ battleDivision[i].force = 500; }
			}
		}

		// スキル（実行可能）の準備 → ステータス計算前に行動不可能が出来る前に実行しておく事項
		SetSkillExecActiveAll();

		// リーダー設定に発動中スキルが干渉するので先にこれ
		SetLeader();

		// 行動可能になる前に実行しておく事項		リーダー設定の後にしないと行動順にリーダーが干渉しない
		InitUnitDataBattleAll();

		// Runs after SetLeader and InitUnitDataBattleAll, so what it stores reflects the leaders
		// chosen above.
		BackUpDivLeaderPush();
	}

	/// <summary>
	/// Resets battle work for every division that holds units, and every unit's work inside it. It
	/// must run before the skill and leader steps in SetBattleData, because these would otherwise
	/// start from the previous battle's work.
	/// </summary>
	public void ClearBTLWork()
	{
		// ワークの初期化
		for( int i = 0; i < battleDivision.Count; i++ )
		{
			if( battleDivision[i].CheckUnit() != 0 )
			{
				battleDivision[i].work.Init();
				List<DataSet.UnitData> ud = battleDivision[i].GetUnitData();
				for (int j = 0; j < ud.Count; j++)
				{
					ud[j].work.Init();	// ユニット毎の固有のワーク（今はクリットのみ）
					// Each unit's status is refreshed against its division's dominion, so the unit
					// starts from current values.
					ud[j].GetStatusRefresh( battleDivision[i].dominion ); // ユニット毎のステータス初期化	計算は CalcStatus()が呼ばれたときに行ってるので念のため
				}
			}
		}

	}

	// スキル（実行可能）の準備 スキル（実行可能）ユニットの個体値が実行にまで至らない雑魚であるかどうかを事前判断
	public void SetSkillExecActiveAll()
	{
		// Only positions j where CheckUnit(j) is true are prepared. Empty positions in divs are
		// skipped in this loop and in InitUnitDataBattleAll.
		for( int i = 0; i < battleDivision.Count; i++ )
		{
			for( int j = 0; j < battleDivision[i].divs.Count; j++ )
			{
				if( battleDivision[i].CheckUnit( j ) )
				{
					battleDivision[i].unit[j].SetBaseSkill( battleDivision[i].unit[j].unitDatas , battleDivision[i].dominion );	// 基礎スキルの設定(例:代理人員(技術科など)などの配置スキルなど)
					battleDivision[i].unit[j].skills.skills.SetExecActiveAll();	// スキルの実行可能性を判定する（師団全体）
				}
			}
		}
	}

	/// <summary>
	/// Gives each division's leader its leader skill when the leader position holds a unit. The
	/// battleDivision index k is passed to SetLeaderSkill, so slots 0 to 2 and slots from 3 up keep
	/// their player/enemy split.
	/// </summary>
	public void SetLeader()
	{
		for( int k = 0; k < battleDivision.Count; k++ )
		{
			// リーダースキル設定
			if( battleDivision[k].CheckUnit( battleDivision[k].leader ) )
			{
				battleDivision[k].unit[battleDivision[k].leader].SetLeaderSkill( k );
			}
		}

	}

	// バトル画面前データ初期化
	public void InitUnitDataBattleAll()
	{
		for( int i = 0; i < battleDivision.Count; i++ )
		{
			for( int j = 0; j < battleDivision[i].divs.Count; j++ )
			{
				if( battleDivision[i].CheckUnit( j ) )
				{
					// Runs the per-unit round-start setup for each occupied position.
					// SetBattleData calls it after SetLeader.
					battleDivision[i].unit[j].BTL_InitBattleRoundStart();
				}
			}
		}
	}
	/// <summary>
	/// Recomputes one unit's battle status against the two given divisions and the whole
	/// battleDivision list. Call it after SetBattleData so that list is filled.
	/// </summary>
	public void InitStatusUnit(DataSet.DivisionData divFrom , DataSet.DivisionData divTo , DataSet.UnitData ud )
	{
		ud.SetBattleStatusAll( divFrom , divTo , battleDivision );
	}
}
}
