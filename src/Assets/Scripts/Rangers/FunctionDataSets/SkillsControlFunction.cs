/*
 * Skill rules for battle: skill id groups built once per instance, entry points for status and
 * battle-phase skill calculation, and many checks for a given skill on a party or division. The
 * constructor fills seven id lists from ConfigDef constants. Most checks return false or null for
 * any input. CheckSC026 and CheckSF001 pass fixed id arrays to CheckSkillPartyDivisionRetSB.
 * InternalSkillExecCalc runs skills by copying the Internal-mode ones into a temporary
 * SkillsControl and executing it.
 */
using System.Collections.Generic;
using UnityEngine;
using DataSet;
using SkillConfig;
using SkillConfigUtil;

namespace FunctionDataSets
{
	public class SkillsControlFunction : FunctionDataSetBase
	{
		/// <summary>
		/// Public and mutable, so any holder of this instance can read or replace this list and the
		/// three post-skill lists.
		/// </summary>
		public List<string> idlist_Barrier;
		/// <summary>
		/// Group 1 holds AB006 and SC021, group 2 four ids from AC020 to SC004, and group 3 SE001,
		/// SE003, AC050 and SE027.
		/// </summary>
		public List<string> idlist_PostSkill_1;
		public List<string> idlist_PostSkill_2;
		public List<string> idlist_PostSkill_3;
		/// <summary>
		/// Private lists holding five AB ids, nine SC ids and SC025 alone.
		/// </summary>
		private List<string> SA008DELSKILLA;
		private List<string> SA008UNDEL;
		private List<string> SC025DEL;
		//絡んでくるスキルは排他制御（スキル全配布
		public SkillsControlFunction()
		{
			// Each list is built locally and then assigned, so every field is non-null once
			// construction finishes.
			List<string> list1 = new List<string>();
			list1.Add(ConfigDef.AB013);//制圧
			list1.Add(ConfigDef.SC029);//拡散
			idlist_Barrier = list1;


			List<string> list2 = new List<string>();
			list2.Add(ConfigDef.AB006);//散布すれ違い
			list2.Add(ConfigDef.SC021);//散布
			idlist_PostSkill_1 = list2;

			List<string> list3 = new List<string>();
			list3.Add(ConfigDef.AC020);//攻撃指向光線/ホーミングレーザー
			list3.Add(ConfigDef.AC021);//特火斉射
			list3.Add(ConfigDef.SC003);//ホーミング攻撃
			list3.Add(ConfigDef.SC004);//U-ターン攻撃
			idlist_PostSkill_2 = list3;

			List<string> list4 = new List<string>();
			list4.Add(ConfigDef.SE001);//ロックオン
			list4.Add(ConfigDef.SE003);//ロックオフ
			list4.Add(ConfigDef.AC050);//APへ攻撃指向光線001
			list4.Add(ConfigDef.SE027);//追撃
			idlist_PostSkill_3 = list4;


			List<string> list5 = new List<string>();
			list5.Add(ConfigDef.AB009);//礁Lv1
			list5.Add(ConfigDef.AB010);//礁Lv2
			list5.Add(ConfigDef.AB011);//礁Lv3
			list5.Add(ConfigDef.AB014);//火力礁
			list5.Add(ConfigDef.AB015);//速力礁
			SA008DELSKILLA = list5;

			List<string> list6 = new List<string>();
			list6.Add(ConfigDef.SC001);//挟撃
			list6.Add(ConfigDef.SC002);//側面史上
			list6.Add(ConfigDef.SC019);//底面史上
			list6.Add(ConfigDef.SC020);//背面史上
			// SC021 is also in idlist_PostSkill_1, so one id belongs to both groups.
			list6.Add(ConfigDef.SC021);//散布
			list6.Add(ConfigDef.SC023);//ブレード
			list6.Add(ConfigDef.SC024);//部分硬化装甲
			list6.Add(ConfigDef.SC028);//マスク
			list6.Add(ConfigDef.SC062);//追尾援護
			SA008UNDEL = list6;


			List<string> list7 = new List<string>();
			list7.Add(ConfigDef.SC025);//拘束
			// A one-element list, so matching against it is the same as comparing with SC025
			// alone.
			SC025DEL = list7;
		}





		//Coeff計算　スキル実行
		public void ExecCalcStatusCoeffSkillCalc(SkillsControl sctrl, UnitData ud = null)
		{
		}

		//Buff計算　スキル実行
		public void ExecCalcStatusBuffSkillCalc(SkillsControl sctrl, UnitData ud = null)
		{
		}

		//Debuff計算　スキル実行
		public void ExecCalcStatusDebuffSkillCalc(SkillsControl sctrl, UnitData ud = null)
		{

		}


		//Passiveスキル　Passive
		public void ExecCalcPassiveSkillCalc(SkillsControl sctrl, UnitData ud = null)
		{

		}

		//戦闘開始時のスキル計算
		public void ExecCalcBattleInitSkillCalc(SkillsControl sctrl, UnitData ud = null)
		{
		}

		//戦闘継続中のスキル計算
		public void ExecCalcBattleContinueSkillCalc(PartyData pd,UnitData ud)
		{
		}


		//戦闘終了時のスキル計算
		public void ExecCalcBattleRoundSkillCalc(SkillsControl sctrl, UnitData ud = null)
		{
		}


		//スキルチェック2020-06-21
		public List<SkillBase> CheckSkillId(SkillsControl sc, bool checkActive, bool checkCount, params string[] ids)
		{
            // A new empty list for any SkillsControl, flags and ids, so callers see zero matches
            // but never null.
            return new List<SkillBase>();
        }

		//スキルチェック2020-06-21
		public List<SkillBase> CheckSkillId(SkillsControl sc, bool checkActive, bool checkCount, DivisionData dd, params string[] ids)
		{

			// The overload with dd also returns an empty list; dd narrows nothing.
			return new List<SkillBase>();
		}

		//ステルス他判
		public bool CheckSkillPartyDivision(PartyData pd,DivisionData dd,string[] chkstr0, string[] chkstr1, string[] chkstr2,
																	bool checkActive=true,bool checkCount=true)
		{
            // false for any party, division and the three id arrays, whatever checkActive and
            // checkCount are.
            return false;

		}


        //ステルス他判
        public SkillBase CheckSkillPartyDivisionRetSB(PartyData pd, DivisionData dd,
                                                        string[] chkstr0, string[] chkstr1, string[] chkstr2,
                                                        out PartyData retpd, out DivisionData retdd,
                                                        bool checkActive = true, bool checkCount = true)
		{

		    // Both out parameters are set to null before null is returned, so CheckSC026 callers
		    // always see retpd, retdd and the result as null.
		    retpd = null;
		    retdd = null;
            return null;
		}

		//CheckSkillPartyDivisionRetSBの全判
		public List<SkillBase> CheckSkillPartyDivisionRetSBAll(PartyData pd, DivisionData dd,
																string[] chkstr0, string[] chkstr1, string[] chkstr2, 
																bool checkActive = true, bool checkCount = true)
		{
			
			// Returns null, not an empty list like the CheckSkillId overloads, so callers
			// iterating the result need a null check.
			return null;
		}






		//ステルス他判
		public bool CheckYobou(PartyData pd, DivisionData dd, out SkillBase sb)
		{
			// sb must be assigned on every path, as C# requires for out parameters, and is null
			// here.
			sb = null;

            return false;
        }
		//ステルス他判
		public bool CheckMuteki(PartyData pd, DivisionData dd, out SkillBase sb)
		{
			// flg starts false and is not changed, so the result is false with sb null.
			bool flg = false;

			sb = null;

            return flg;
        }


		//SC017
		public bool CheckAntiYobou(PartyData pd, DivisionData dd, SkillsControl sc)
		{
            return false;
        }


		//SC018 spf債務
		public bool CheckSC018(PartyData pd, DivisionData dd)
		{
            return false;
        }

		//SC062 HPを回復する  ターンの初めに回復
		public bool CheckSC062(PartyData pd, int subVal = -1)
		{
            // All three SC062 overloads give false for any subVal, including the default -1.
            return false;
        }

		public bool CheckSC062(UnitData ud, int subVal = -1)
		{
            return (false);
        }

		public bool CheckSC062(SkillsControl sc, int subVal = -1)
		{
            return false;
        }



		//SC019 影界 必中
		public bool CheckInfallible(PartyData pd, DivisionData dd, SkillsControl asdsc)
		{
            // false for any asdsc, party and division.
            return (false);
        }


		//SC031 陽炎 遮蔽
		public bool CheckSC031(PartyData pd, DivisionData dd)
		{
            return false;

		}


		//SE002 飛行=回避優先順位下げ
		public bool CheckSE002(PartyData pd, DivisionData dd)
		{
            // CheckSE002 and CheckSE004 both give false for any party and division.
            return false;
        }

		//SE004 潜航=回避優先順位下げ
		public bool CheckSE004(PartyData pd, DivisionData dd)
		{
            return false;
        }

		//SE007 防御態勢=かばう
		public bool CheckSE007(PartyData pd, DivisionData dd)
		{
            return false;
        }

		//FLY
		public bool CheckFly(PartyData pd, DivisionData dd)
		{
			// CheckFly and CheckHide both give false for any input.
			return (false);
		}


		//潜航
		public bool CheckHide(PartyData pd, DivisionData dd)
		{
            return false;

		}


		//SA009 長射程追尾弾
		//2020-07-10 sdscを引数に追加。判定のためだけ
		public bool CheckRangeAttack(PartyData pd, DivisionData dd, SkillsControl asdsc)
		{
			// asdsc is accepted but, like pd and dd, not read; the result is false.
			return false;
        }

		//SA010 索敵関数
		//2020-07-10 sdscを引数に追加。判定のためだけ
		public bool CheckFind(PartyData pd, DivisionData dd, SkillsControl asdsc)
		{
			return false;
        }

		//ガードスキル持
		public bool CheckSE009(PartyData pd, DivisionData dd)
		{
			return false;
		}

		//部位命中
		public bool CheckSA009(PartyData pd, DivisionData dd, SkillsControl asdsc)
		{
            return false;
        }


		//SA010 命中補正スキル
		//2020-07-10 sdscを引数に追加。判定のためだけ
		public bool CheckSA010(PartyData pd, DivisionData dd,SkillsControl asdsc)
		{
            return false;

        }


		//SA011 回避補正スキル
		//2020-07-10 sdscを引数に追加。判定のためだけ
		public bool CheckSA011(PartyData pd, DivisionData dd, SkillsControl asdsc)
		{
            return false;
        }


		//SA012 必殺
		//2020-07-10 sdscを引数に追加。判定のためだけ
		public bool CheckSA012(PartyData pd, DivisionData dd,SkillsControl asdsc)
		{
            return false;
        }

		//必殺判定
		public bool CheckDeadly(PartyData pd, DivisionData dd, SkillsControl asdsc)
		{
			return false;
		}


		//SE001 完全回避(相手が死んでも消えない
		public bool CheckAscertain(PartyData pd, DivisionData dd)
		{
			return (false);
		}

		//SC026 ギャップ
		public bool CheckGap(PartyData pd, DivisionData dd)
		{
            return false;

        }


		//SD002 妨害除去
		public bool CheckBlockSkill(PartyData pd, DivisionData dd)
		{
            return false;

        }

		//SD003 抵抗除去
		public bool CheckResistSkill(PartyData pd, DivisionData dd)
		{
            return false;

        }


		//SE001 ロックオン=直接攻撃
		public bool CheckSE001(PartyData pd, DivisionData dd)
		{
            return false;

        }
		//SE003 ロックオフ=直接攻撃
		public bool CheckSE003(PartyData pd, DivisionData dd)
		{
            return false;

        }

		//SE005 同調 生命力
		public bool CheckSE005(PartyData pd, DivisionData dd)
		{
			return (false);
		}

		//SE008 口封じ
		public bool CheckSE008(PartyData pd, DivisionData dd)
		{
            return false;
        }

		//SE008 口封じの削除
		public void CheckSE008Del(PartyData pd, DivisionData dd)
		{
		}

		//SC025 拘束 scope:0-3
		public SkillBase CheckSC025(PartyData pd, DivisionData dd, int scope)
		{
			// null for every scope, including values outside 0 to 3.
			return (null);
		}

		//SC026
		public SkillBase CheckSC026(PartyData pd, DivisionData dd, out PartyData retpd, out DivisionData retdd)
		{
			// chkstr0 holds SC026, chkstr1 AB010 and SC026, and chkstr2 AB010. They go to
			// CheckSkillPartyDivisionRetSB with its default checkActive and checkCount of true.
			string[] chkstr0 = { "SC026" };
			string[] chkstr1 = { "AB010", "SC026" };
			string[] chkstr2 = { "AB010" };
			return (CheckSkillPartyDivisionRetSB(pd, dd, chkstr0, chkstr1, chkstr2, out retpd, out retdd));
		}

		//SC030 逆何とか
		public bool CheckSC030(PartyData pd, DivisionData dd)
		{
			return (false);
		}

		//SC032 魔力
		public bool CheckSC032(PartyData pd, DivisionData dd)
		{
			return (false);
		}

		//SC033 脊髄反射
		public bool CheckSC033(PartyData pd, DivisionData dd)
		{
			return (false);
		}

		//SC034 先制
		public bool CheckSC034(PartyData pd, DivisionData dd)
		{
			return (false);
		}


		//SC035 後出
		public bool CheckSC035(PartyData pd, DivisionData dd)
		{
			return (false);
		}


		//スキル行動優先度のオーダー記号
		public int CheckSC034035Order(PartyData pd, DivisionData dd)
		{
			// DataSetDef.NONINDEX for any party and division; CheckSC034 and CheckSC035 both give
			// false and are not consulted.
			return (DataSetDef.NONINDEX);
		}



		//暴発チェック
		public SkillBase CheckSF001(PartyData pd, DivisionData dd)
		{
			// All three arrays hold only SF001, so the same id is looked for at each of the three
			// levels.
			string[] chkstr0 = { "SF001" };
			string[] chkstr1 = { "SF001" };
			string[] chkstr2 = { "SF001" };
			// These locals only satisfy the out parameters; their values are dropped, and only the
			// returned SkillBase reaches the caller.
			PartyData retpd;
			DivisionData retdd;
			// Passes false for both checkActive and checkCount, unlike CheckSC026, which keeps the
			// true defaults.
			return (CheckSkillPartyDivisionRetSB(pd, dd, chkstr0, chkstr1, chkstr2, out retpd, out retdd, false, false));
		}






		//SK**を使うたびに減らす。
		public void SubUseCount(SkillBase sb, DivisionData dd, int subcount = 1)
		{
		}


		//SB01～10移動攻撃禁止-イベント登録または長時間立ち止まったことによるMOVECANTSTOP
		//以下でスキルをONOFFしてる
		private void InactiveSkillBase(SkillBase sb, int pow, int val, int cnt, int useCnt)
		{
		}


		//SK**を使うたびに減らす。
		public bool DeCSkillValueCount(SkillBase sb, int scope)
		{
            // false for any skill and scope.
            return false;

        }
		//戦闘終了時にOFF
		public void CheckEndSkillValueCount(SkillBase sb)
		{
		}


		//バリア付加計算
		public int CalcBarrierSkillPower(int hpMax, int skillPower)
		{
			// 0 for any hpMax and skillPower; hpMax 5000 with power 200 still gives 0.
			return (0);
		}

		//対象がバリアスキルを持っているか(スキル付与）
		public void CheckBarrierSkill(List<UnitData> toUnit, List<DivisionData> toDiv,
													out List<UnitData> toUnit2,out List<DivisionData> toDiv2,
													string chkId = null, int pow = -1)
		{
			// Both outputs are fresh empty lists, so none of the targets reach toUnit2 or toDiv2,
			// whatever chkId and pow are; toUnit and toDiv are not modified.
			toUnit2 = new List<UnitData>();
			toDiv2 = new List<DivisionData>();
		}

		//バリアスキルの全削除
		public void DelBarrierSkillAll(DivisionData dd)
		{
		}



		//移動後のスキル直接実行

		//逆キャラの移動後SC020遡上。
		public List<SkillBase> GetPostSkillSC021(SkillsControl sc, DivisionData dd = null)
		{
			return null;
		}



		//移動後のスキル
		public List<SkillBase> GetPostSkill(SkillsControl sc)
		{
			return null;
		}

		public List<bool> GetPrePostSkillCheck(SkillsControl sc)
		{
			// Gives the bool list DataSetDef.SetInitialize<bool> builds from 20 and false; sc is
			// not read.
			return (DataSetDef.SetInitialize<bool>(20, false));
		}

		//行動前処理
		//EvasionBuster,ClusterBomb
		public List<SkillBase> GetPreSkill(SkillsControl sc, DivisionData dd = null)
		{
            return null;
        }



		//戦闘終了後に自爆スキル取得
		public List<SkillBase> GetSuicideSkill(SkillsControl sc)
		{
			return null;
		}


		//指定したキャラのスキル確率勝手に変更して削除（0で削除
		public void DelSkillsRate(PartyData pd, DivisionData dd, int rate, int cnt, params string[] delId)
		{
		}

		/// <summary>
		/// Empty body: no rate, cnt or id in delId changes sc or work.
		/// </summary>
		public void DelSkillsRate(SkillsControl sc, int rate, int cnt, BattleSkillWork work, params string[] delId)
		{
		}



		//指定したキャラのスキル確率勝手に変更して削除（0で削除
		public void CheckSkillSC016(DivisionData dd)
		{
		}

		//カウント数を計算
		public bool CheckCount(SkillBase sb, UnitData ud, bool flgPlayer=true)
		{
			// false for any skill, unit and flgPlayer.
			return (false);
		}


		//AB回数リセット
		public void ClearABCount(DivisionData dd)
		{
		}



		//EC不具合修正　属性2023-07-26
		public void ProcSA008(UnitData atk , List<SkillsControl> sc, int pow)
		{
		}

		//一本釣り削除
		public void DelWholeAttack()
		{
		}



		/////スキル再計算
		public List<string> InternalSkillExecCalc(SkillsControl scSource, DivisionData fromDiv, UnitData fromUnit)
		{
			// scSource and its skill list must be non-null, or the FindAll line throws
			// NullReferenceException. FindAll makes a new list, so editing tempSC.skill leaves
			// scSource.skill intact, though the SkillBase objects are shared.
			SkillsControl tempSC = new SkillsControl();
            //　SkillMode が Internal のスキルを実行するためのダミーSCデータの作成
			tempSC.skill = scSource.skill.FindAll(a => (a.mode == SkillBase.SkillMode.Internal));
            //　SCのスキル実行
            List<string> reSCConvert = tempSC.BattleSkillExecCalc(tempSC, fromDiv, null, fromUnit, null);

            // Returns BattleSkillExecCalc's string list unchanged. tempSC is passed as its own
            // first argument, fromDiv second, fromUnit fourth and null in the third and fifth
            // slots.
            return (reSCConvert);
		}



	}
}
