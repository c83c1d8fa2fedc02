/*
 * Keeps the battle's turn-order state along with the arithmetic helpers used around it. Each turn
 * entry (BTLInitiative) holds an acting division, a second division, a defending division, a skill
 * with its level, a sort value, an index and a 24-slot recast list. Entries live in
 * initiativeData: SortInitiative orders them by value and then index, and CheckSC032 can ask
 * MoveInitiative to shift one. ClearInitiative empties that list, rewinds initiativeExecIndex and
 * rebuilds the assault-chain and runActiveSkill lists, which stay null until it or their own init
 * methods run. The other helpers round numbers, cap scaled damage, turn the saved difficulty into
 * a multiplier, roll chances against DataSetDef.Rand1000 and merge boolean lists, while many other
 * entry points return fixed results.
 */
using System;
using System.Runtime.Serialization;

using System.Collections.Generic;
using System.Linq;

using DataSet;
using SkillConfig;
using static DataSet.BattleSkillWork;

/// <summary>
/// 戦闘計算ファンクションデータセットクラス
/// </summary>
namespace FunctionDataSets
{
    /// <summary>
    /// Declares no members beyond a parameterless constructor, so in this code it carries no data;
    /// BTLInitiative and RunActiveSkill only hold references to it.
    /// </summary>
    public class ActiveSkillData
    {
        public ActiveSkillData(){}
    }

	/// <summary>
	/// Has no members here, so the battle methods only pass it along as a parameter.
	/// </summary>
	public class PartyData
	{
        public PartyData(){}
	}

	/// <summary>
	/// Has no members here; the DivisionData overload of GetDropItem returns an empty list of
	/// these.
	/// </summary>
	public class DropDataSet
    {
        public DropDataSet(){}
	}

	/// <summary>
	/// Has no members here; CheckGetDropItem accepts one and reports true for it.
	/// </summary>
	public class DropItem
    {
        public DropItem(){}
    }

    /// <summary>
    /// All state below belongs to the instance, and ClearInitiative resets the turn-order list, the
    /// execution position and the assault-chain and runActiveSkill lists together.
    /// </summary>
    public class BattleCalcFunction : FunctionDataSetBase
    {
        /// <summary>
		/// イニシアチブ班情報
		/// </summary>
		public class BTLInitiative
        {
			/// <summary>
			/// Every field of the entry carries IgnoreDataMember, so a DataContract serializer
			/// skips all of the entry's state; atk is the division CheckSC032 passes to
			/// skillsControlF.CheckSC032.
			/// </summary>
			[IgnoreDataMember]
			public DivisionData atk;
			[IgnoreDataMember]
			public DivisionData atkdef;
			[IgnoreDataMember]
			public DivisionData def;
            [IgnoreDataMember]
            public ActiveSkillData asd;
            [IgnoreDataMember]
            public int asdLevel;
            /// <summary>
            /// Ordering key for SortInitiative, higher first; the parameterless and three-division
            /// constructors both start it at 0.
            /// </summary>
            [IgnoreDataMember]
            public int val;
            /// <summary>
            /// Tie-breaker in SortInitiative, lower first; the field initializer and the fresh
            /// constructors start it at -1.
            /// </summary>
            [IgnoreDataMember]
            public int index = -1;
            [IgnoreDataMember]
            public int sw;
            /// <summary>
            /// Every constructor, the copy constructor included, sets this to a new list of 24
            /// zeros.
            /// </summary>
            [IgnoreDataMember]
            public List<int> recastList = DataSetDef.SetInitialize<int>(24, 0);

			/// <summary>
			/// コンストラクタ
			/// </summary>
			public BTLInitiative()
            {
                // Repeats the field initializers, so a new entry starts with null references,
                // level and val 0, index -1, sw 0 and 24 zero recast slots.
                atk = null;
				atkdef = null;
                def = null;
                asd = null;
                asdLevel = 0;
                val = 0;
                index = -1;
                sw = 0;
                recastList = DataSetDef.SetInitialize<int>(24, 0);
			}

            /// <summary>
            /// Copies the references to the three divisions and the skill, so the copy shares those
            /// DivisionData and ActiveSkillData objects with dat, and copies the numeric fields.
            /// recastList is not carried over: the copy gets a new zeroed 24-slot list. A null dat
            /// throws NullReferenceException.
            /// </summary>
            public BTLInitiative(BTLInitiative dat)
            {
                atk = dat.atk;
                atkdef = dat.atkdef;
                def = dat.def;
                asd = dat.asd;
                asdLevel = dat.asdLevel;
                val = dat.val;
                index = dat.index;
                sw = dat.sw;
                recastList = DataSetDef.SetInitialize<int>(24, 0);
            }

            /// <summary>
            /// Used by AddInitiative; the divisions, skill and level come from the arguments, while
            /// val, index and sw start at 0, -1 and 0.
            /// </summary>
            public BTLInitiative(DivisionData atkDiv, DivisionData atkdefDiv, DivisionData defDiv, ActiveSkillData useSkill, int userSkillLevel)
            {
				atk = atkDiv;
                atkdef = atkdefDiv;
				def = defDiv;
                asd = useSkill;
                asdLevel = userSkillLevel;
                val = 0;
                index = -1;
                sw = 0;
                recastList = DataSetDef.SetInitialize<int>(24, 0);
			}
        }

        /// <summary>
        /// Pairs a skill with a division, a recast adjustment in addsubRecast and a value kept in
        /// valSE020; runActiveSkill collects these.
        /// </summary>
        public class RunActiveSkill
        {
            public ActiveSkillData asd;
            public DivisionData dd;
            public int addsubRecast;
            public int valSE020;
            public RunActiveSkill()
            {
                asd = null;
                dd = null;
                addsubRecast = 0;
                valSE020 = 0;
            }
            /// <summary>
            /// valse020 is optional and defaults to 0, the same value the parameterless constructor
            /// sets.
            /// </summary>
            public RunActiveSkill(ActiveSkillData a, DivisionData d, int val, int valse020 = 0)
            {
                asd = a;
                dd = d;
                addsubRecast = val;
                valSE020 = valse020;
            }
        }

        /// <summary>
        /// 次実行班数
        /// </summary>
        public int initiativeExecIndex;

        /// <summary>
		/// 班リスト
		/// </summary>
        public List<BTLInitiative> initiativeData = new List<BTLInitiative>();

        /// <summary>
        /// 速攻有効フラグ
        /// </summary>
        public bool flgAssaultchain;

        /// <summary>
        /// 速攻実行フラグ
        /// </summary>
        public bool flgAssaultchainExec;

        /// <summary>
        /// 速攻発動メンバー
        /// </summary>
        public List<int> assaultChainMember;

        /// <summary>
        /// 速攻加算ダメージリスト
        /// </summary>
        public List<int> assaultChainList;

        /// <summary>
        /// 速攻発動開始班
        /// </summary>
        public List<int> assaultChainStarter;

        /// <summary>
        /// 閃馬他発動スキルリスト
        /// </summary>
        public List<RunActiveSkill> runActiveSkill;

        /// <summary>
        /// ゲージカウントリスト
        /// </summary>
        public List<int> gaugeCount;

		// -------------------------------------------------------------------------------
		// Public
		// -------------------------------------------------------------------------------

		/// <summary>
		/// 四捨五入
		/// </summary>
		/// <param name="val">値</param>
		/// <param name="digit">丸め対象</param>
        /// <returns>四捨五入した数</returns>
        public int CalcRound(int val, int digit)
        {
            // Drops digit - 1 decimal places with integer division, so val 1256 with digit 2 gives
            // 125. digit must be 1 or more: at 0, Math.Pow gives 0.1, the cast truncates it to 0
            // and the division throws DivideByZeroException.
            int ret = val / (int)Math.Pow(10f, digit - 1);
            // Rounds half up on the last kept digit: 125 ends in 5 and becomes 13, while 123
            // becomes 12. For a negative val, truncation and the negative remainder mean the
            // remainder never exceeds 4, so -1256 becomes -12, which rounds toward zero.
            ret = ((ret % 10) > 4) ? ret / 10 + 1 : ret / 10;
            // Multiplies by 10^digit, one place more than was removed, so the result is a multiple
            // of 10^digit: 13 becomes 1300 and 12 becomes 1200.
            ret = ret * (int)Math.Pow(10f, digit);
            return ret;
        }

		/// <summary>
		/// 班の値を得る
		/// </summary>
        /// <returns>班の値</returns>
        private int CalcInitiative(BTLInitiative ini)
        {
            return 0;
		}

		/// <summary>
		/// 上限修正
		/// </summary>
		/// <param name="datlst">数値リスト（アビリティ番号、パワー）</param>
		private void LimitCorrectionVal(List<int> datlst)
        {
		}
		private void LimitCorrectionValInitiative(List<int> datlst)
        {
		}

		/// <summary>
		/// 命中
		/// </summary>
		/// <param name="com">コマンドデータ</param>
		///	<param name="effIndex">アビリティのエフェクトインデックス</param>
		///	<param name="defIndex">防御側のデータインデックス</param>
		/// <returns>命中数値</returns>
		private int CalcHit(BTLCommand com, int effIndex, int defIndex)
        {
            // Yields 1000 for every command and index.
            return 1000;
		}

		/// <summary>
		/// 発揚判定
		/// </summary>
		/// <param name="com">コマンドデータ</param>
		///	<param name="effIndex">アビリティのエフェクトインデックス</param>
		///	<param name="defIndex">防御側のデータインデックス</param>
		private void CheckCondAll(BTLCommand com, int effIndex, int defIndex)
        {
		}

		/// <summary>
		/// 発動スキルの命中条件がスキルによる条件か
		/// <summary>
		/// <param name="asd">発動スキルデータ</param>
		/// <returns>スキルによる命中条件</returns>
		private bool CheckHitCheck(ActiveSkillData asd, int effIndex)
        {
			return false;
		}

        public void ClearWorkSC016(DivisionData dd)
        {
		}

        // アビリティスキルコンフィグイニシアチブチェック
        public void GetValueInitiative(PartyData pdatk, DivisionData atk, List<int> val)
        {
        }

        // アビリティスキルコンフィグ遠隔攻撃チェック
        public void GetValueRangeAttack(PartyData pdatk, DivisionData atk, List<int> val)
        {
        }

        // アビリティスキルコンフィグ飛行チェック
        public void GetValueFly(PartyData pddef, DivisionData def, List<int> val)
        {
        }

        // アビリティスキルコンフィグ発見チェック
        public void GetValueFind(PartyData pdatk, DivisionData atk, List<int> val)
        {
        }

        // アビリティスキルコンフィグ回避チェック
        public void GetValueAvoid(PartyData pddef, DivisionData def, List<int> val)
        {
        }

        // アビリティスキルコンフィグ潜伏チェック
        public void GetValueHide(PartyData pddef, DivisionData def, List<int> val)
        {
        }

        // アビリティスキルコンフィグ必殺チェック
        public void GetValueDeadly(PartyData pdatk, DivisionData atk, List<int> val)
        {
        }

        // アビリティスキルコンフィグ確信チェック
        public void GetValueAscertain(PartyData pddef, DivisionData def, List<int> val)
        {
        }

        // アビリティスキルコンフィグ防壁チェック
        public void GetValueBlockSkill(PartyData pddef, DivisionData def, List<int> val)
        {
        }

        // アビリティスキルコンフィグ対抗チェック
        public void GetValueResistSkill(PartyData pddef, DivisionData def, List<int> val)
        {
        }

        // アビリティスキルコンフィグ自己治癒１チェック
        public void GetValueRecoverySkillSB001(PartyData pddef, DivisionData def, List<int> val)
        {
        }

        // アビリティスキルコンフィグ自己治癒２チェック
        public void GetValueRecoverySkillSB002(PartyData pddef, DivisionData def, List<int> val)
        {
        }

        // アビリティスキルコンフィグ自己治癒３チェック
        public void GetValueRecoverySkillSB003(PartyData pddef, DivisionData def, List<int> val)
        {
        }

        // アビリティスキルコンフィグ体力回復チェック
        public void GetValueRecoverySkillSC003(PartyData pddef, DivisionData def, List<int> val)
        {
        }

        // アビリティスキルコンフィグ魔力回復チェック
        public void GetValueRecoverySkillSC004(PartyData pddef, DivisionData def, List<int> val)
        {
        }

        // アビリティスキルコンフィグ所持命中修正取得ＡＣ００６
        public void GetValueAddAccuracyAC006(PartyData pdatk, DivisionData atk, List<int> val)
        {
        }

        // アビリティスキルコンフィグ所持命中修正取得ＳＣ００８チェック
        public void GetValueAddAccuracySC008(PartyData pdatk, DivisionData atk, List<int> val)
        {
        }

        // アビリティスキルコンフィグ攻撃力修正取得ＳＡ０２１チェック
        public void GetValueAddPowerSA021(PartyData pdatk, DivisionData atk, List<int> val)
        {
        }

        // アビリティスキルコンフィグ攻撃命中修正取得ＳＡ０２２チェック
        public void GetValueAddAccuracySA022(PartyData pdatk, DivisionData atk, List<int> val)
        {
        }

        // アビリティスキルコンフィグ攻撃力修正取得ＳＡ０２３チェック
        public void GetValueAddPowerSA023(PartyData pdatk, DivisionData atk, List<int> val)
        {
        }

        // アビリティスキルコンフィグ攻撃力修正取得ＳＣ０１７,ＳＣ０１８チェック
        public void GetValueAddPowerSC017(PartyData pdatk, DivisionData atk, List<int> val)
        {
        }
        public void GetValueAddPowerSC018(PartyData pdatk, DivisionData atk, List<int> val)
        {
        }

        // アビリティスキルコンフィグ攻撃力修正取得ＳＣ０１９チェック
        public void GetValueAddPowerSC019(PartyData pdatk, DivisionData atk, List<int> val)
        {
        }

        // アビリティスキルコンフィグ命中修正取得チェック
        public void GetValueSubAccuracy(PartyData pddef, DivisionData def, List<int> val)
        {
        }

        // アビリティスキルコンフィグ攻撃力修正取得チェック
        public void GetValueSkillAD008(PartyData pddef, DivisionData def, List<int> val)
        {
        }

        // アビリティスキルコンフィグ攻撃力修正取得チェック
        public void GetValueAG001(PartyData pdatk, List<int> val)
        {
        }

        // アビリティスキルコンフィグ攻撃力修正取得チェック
        public void GetValueAG002(PartyData pdatk, List<int> val)
        {
        }

        // アビリティスキルコンフィグ攻撃力修正取得チェック
        public void GetValueAG003(PartyData pdatk, List<int> val)
        {
        }

		/// <summary>
		/// ダメージ計算の計算結果CalcをSA009、SA012計算指定に従って返す
		/// <summary>
		/// <param name="dam">計算前ダメージ値</param>
		/// <param name="pow">累乗値</param>
		/// <param name="val">誘爆上限値</param>
		/// <return>ダメージ計算に従ったCalc</return>
		private int CalcSA009SA012(int dam, int pow, int val)
        {
            // dam * pow is an int product formed before the division by 1000d, so it has to fit in
            // int; a pow of 1000 leaves dam as it is. Halves round away from zero: dam 250 with
            // pow 1500 gives 375000 / 1000 = 375, and dam 3 with pow 500 gives 1.5, which becomes
            // 2.
            int retdam = (int)Math.Round(dam * pow / 1000d, MidpointRounding.AwayFromZero);
            // Caps the scaled value at val: with val 300 the 375 above comes back as 300. There is
            // no lower bound, so negative results pass through unchanged.
            return (retdam > val) ? val : retdam;
		}

        // アビリティスキルコンフィグ疑似追尾攻撃[SA009]
        public List<int> GetValueSA009(PartyData pd, DivisionData dd, List<int> dam)
        {
			// The result always has two entries, both 0, the same shape SA010 to SA012 return.
			return DataSetDef.SetInitialize<int>(2, 0);
		}

        // アビリティスキルコンフィグ物追尾攻撃[SA010]
        public List<int> GetValueSA010(PartyData pd, DivisionData dd, List<int> dam)
        {
			return DataSetDef.SetInitialize<int>(2, 0);
		}

        // アビリティスキルコンフィグ魔追尾攻撃[SA011]
        public List<int> GetValueSA011(PartyData pd, DivisionData dd, List<int> dam)
        {
            return DataSetDef.SetInitialize<int>(2, 0);
		}

        // アビリティスキルコンフィグ誘爆[SA012]
        public List<int> GetValueSA012(PartyData pd, DivisionData dd, List<int> dam)
        {
            return DataSetDef.SetInitialize<int>(2, 0);
		}

		/// <summary>
		/// アビリティスキルコンフィグ全対象回復計算チェック[SC023]
        /// </summary>
        /// <param name="pd">パーティーデータ</param>
        /// <param name="dd">デヴィジョンデータ</param>
        /// <param name="val">回復量リスト</param>
        public void GetValueSC023(PartyData pd, DivisionData dd, List<int> val)
        {
        }

		/// <summary>
		/// アビリティスキルコンフィグ治療計算チェック[SC024]
        /// </summary>
        /// <param name="pd">パーティーデータ</param>
        /// <param name="dd">デヴィジョンデータ</param>
        /// <param name="val">回復量リスト</param>
        public void GetValueSC024(PartyData pd, DivisionData dd, List<int> val)
        {
		}

		/// <summary>
		/// アビリティスキルコンフィグ命中上昇に乗算[SC030]
        /// </summary>
        /// <param name="pd">パーティーデータ</param>
        /// <param name="dd">デヴィジョンデータ</param>
        /// <param name="val">回復量リスト</param>
        public void GetValueSC030(PartyData pd, DivisionData dd, List<int> val)
        {
		}

        /// <summary>
		/// アビリティスキルコンフィグ特定地形補正追加修正取得チェック[SA008]
        /// </summary>
        /// <param name="pd">パーティーデータ</param>
        /// <param name="dd">デヴィジョンデータ</param>
        /// <param name="val">回復量リスト</param>
        public void GetValueSA008(PartyData pd, DivisionData dd, List<int> val)
        {
        }

		/// <summary>
		/// クリティカル
		/// <summary>
		/// <param name="com">コマンドデータ</param>
		///	<param name="effIndex">アビリティのエフェクトインデックス</param>
		///	<param name="defIndex">防御側のデータインデックス</param>
		/// <returns>クリティカル数値</returns>
		private int CalcCritical(BTLCommand com, int effIndex, int defIndex)
        {
            return 0;
		}

		/// <summary>
		/// 防壁
		/// <summary>
		/// <param name="com">コマンドデータ</param>
		///	<param name="effIndex">アビリティのエフェクトインデックス</param>
		///	<param name="defIndex">防御側のデータインデックス</param>
		/// <returns>防壁数値</returns>
		private int CalcBlock(BTLCommand com, int effIndex, int defIndex)
        {
            return 0;
		}

		/// <summary>
		/// 対抗
		/// <summary>
		/// <param name="com">コマンドデータ</param>
		///	<param name="effIndex">アビリティのエフェクトインデックス</param>
		///	<param name="defIndex">防御側のデータインデックス</param>
		/// <returns>対抗数値</returns>
		private int CalcResist(BTLCommand com, int effIndex, int defIndex)
        {
            return 0;
		}

		/// <summary>
		/// 属性耐性
		/// <summary>
		/// <param name="com">コマンドデータ</param>
		///	<param name="effIndex">アビリティのエフェクトインデックス</param>
		///	<param name="defIndex">防御側のデータインデックス</param>
		/// <returns>属性耐性数値</returns>
		private int CheckResistAtrribute(BTLCommand com, int effIndex, int defIndex)
        {
            // Yields 10 for every command and index.
            return 10;
		}

		/// <summary>
		/// 状態異常耐性差補正
		/// <summary>
		/// <param name="com">コマンドデータ</param>
		///	<param name="effIndex">アビリティのエフェクトインデックス</param>
		///	<param name="defIndex">防御側のデータインデックス</param>
		/// <returns>属性耐性数値</returns>
		private int CheckResistStatusDiff(BTLCommand com, int effIndex, int defIndex)
        {
            return 0;
		}

		/// <summary>
		/// ダメージ計算（攻撃側）
		/// <summary>
		/// <param name="com">コマンドデータ</param>
		///	<param name="effIndex">アビリティのエフェクトインデックス</param>
		///	<param name="defIndex">防御側のデータインデックス</param>
        public void CalcDamageAtk(BTLCommand com, int effIndex, int defIndex, int swCounter = 0)
        {
        }

		/// <summary>
		/// ダメージ計算（防御側）
		/// <summary>
		/// <param name="com">コマンドデータ</param>
		///	<param name="effIndex">アビリティのエフェクトインデックス</param>
		///	<param name="defIndex">防御側のデータインデックス</param>
        public void CalcDamageDef(BTLCommand com, int effIndex, int defIndex)
        {
		}

		/// <summary>
		/// ダメージ計算
		/// <summary>
		/// <param name="com">コマンドデータ</param>
		///	<param name="effIndex">アビリティのエフェクトインデックス</param>
		///	<param name="defIndex">防御側のデータインデックス</param>
		///	<param name="checkAdd">チェック時のアディショナルオーダー実行フラグ</param>
		///	<param name="overridePower">パワー番号指定（０にすれば上書きなし）</param>
		///	<param name="swSF001">誘爆防止用位置スイッチ</param>
		public List<int> CalcDamage(BTLCommand com, int effIndex, int defIndex, bool checkAdd = false, int overridePower = 0, int swSF001 = 0, bool flgPrePost = false)
        {
            // The result always has four entries, all 0.
            return DataSetDef.SetInitialize<int>(4, 0);
        }

        public bool CheckSC026(PartyData pd, DivisionData dd)
        {
            return false;
        }

        public bool DecSC026(PartyData pd, DivisionData dd, int dam, bool flgDec, out int retdam)
        {
            // retdam echoes dam and the method reports false, so the caller's damage comes back
            // unchanged.
            retdam = dam;
            return false;
        }

		/// <summary>
		/// ダメージ計算時に付与ダメージを加える
		/// <summary>
		/// <param name="com">コマンドデータ</param>
		///	<param name="effIndex">アビリティのエフェクトインデックス</param>
		///	<param name="defIndex">防御側のデータインデックス</param>
		///	<param name="dam">ダメージデータリスト（参照渡し）</param>
		private void ExtraDamageProc(BTLCommand com, int effIndex, int defIndex, ref List<int> dam)
        {
		}

		/// <summary>
		/// 属性捕食攻撃（SE017, SE021）
		/// <summary>
		/// <param name="com">コマンドデータ</param>
		///	<param name="effIndex">アビリティのエフェクトインデックス</param>
		///	<param name="defIndex">防御側のデータインデックス</param>
		///	<param name="dam">攻撃側のダメージ</param>
		/// <returns></returns>
		public AttributeDamageList ExtraDamageSE(BTLCommand com, int effIndex, int defIndex, int dam)
        {
            // Returns a newly built AttributeDamageList for every input.
            return new AttributeDamageList();
		}

		/// <summary>
		/// 発動スキル条件スキル解除
		/// <summary>
		/// <param name="com">コマンドデータ</param>
		///	<param name="effIndex">アビリティのエフェクトインデックス</param>
		///	<param name="defIndex">防御側のデータインデックス</param>
		private void DelCondSkill(BTLCommand com, int effIndex, int defIndex)
        {
		}

		/// <summary>
		/// 回復計算
		/// <summary>
		/// <param name="com">コマンドデータ</param>
		///	<param name="effIndex">アビリティのエフェクトインデックス</param>
		///	<param name="defIndex">防御側のデータインデックス</param>
		///	<param name="flgMp">ＭＰ回復(false:ＨＰ回復)</param>
		///	<param name="flgTurnEnd">ターン終了による回復(false:それ以外)</param>
		public int CalcRecovery(BTLCommand com, int effIndex, int defIndex, bool flgMp, bool flgTurnEnd)
        {
			return 0;
		}

		private bool Check_SB002(ActiveSkillData asd)
        {
            return false;
        }

        public void CheckYobou(PartyData pdatk, DivisionData atk, SkillsControl asdsc, int effectIndex, int defDataIndex, PartyData pddef, DivisionData def, int mod, bool flgDecUseCount = false)
        {
        }

        private void CheckSubUseCountYobouMuteki(DivisionData atk, ActiveSkillData asd)
        {
		}

        private void SubUseCountYobouMuteki(List<NegateSkill> nslst, DivisionData dd, params bool[] flgsub)
        {
        }		

		/// <summary>
		/// 対抗計算
		/// <summary>
		/// <param name="ini">イニシアチブデータ</param>
		/// <param name="effIndex">アビリティのエフェクトインデックス</param>
		/// <param name="defIndex">防御側のデータインデックス</param>
		/// <returns>対抗の数値</returns>
		public int CalcAntiRegistry(BTLInitiative ini, int effIndex, int defIndex)
        {
			return 0;
		}

		private void GetDropItem(PartyData pdatk, PartyData pddef)
        {
		}

		private List<DropDataSet> GetDropItem(DivisionData def)
        {
			return new List<DropDataSet>();
		}

		private void GetDropFrame(PartyData pdatk)
        {
		}

		public void CalcDropRate(PartyData pdatk, PartyData pddef)
        {
		}

		/// <summary>
		/// Multiplier taken from the saved difficulty: lv is difficulty + 1, any lv below 4 gives
		/// 1000, and each level from 4 upward adds 500.
		/// </summary>
		public int BTLDIFF1
        {
			get
            {
				// Reads UserDataSet.Save.gameData on every access, so the value always follows the
				// current save and nothing is cached.
				int lv = UserDataSet.Save.gameData.difficulty + 1;
				
				if (lv < 4)
                {
					return 1000;
				}
				
				// difficulty 3 gives lv 4 and (1 * 500) + 1000 = 1500; difficulty 5 gives lv 6 and
				// 2500.
				return ((lv - 3) * 500) + 1000;
			}
		}

		/// <summary>
		/// Same curve as BTLDIFF1, except the level also adds difficulty2.
		/// </summary>
		public int BTLDIFF12
        {
			get
            {
				// difficulty 1 and difficulty2 3 give lv 5, which yields 2000; a negative
				// difficulty2 can pull lv below 4, which still yields the 1000 floor.
				int lv = (UserDataSet.Save.gameData.difficulty + 1) + UserDataSet.Save.gameData.difficulty2;
				
				if (lv < 4)
                {
					return 1000;
				}
				
				return ((lv - 3) * 500) + 1000;
			}
		}

		public void CalcBTLExp(PartyData pdatk, PartyData pddef)
        {
		}

		public void CalcBTLGold(PartyData pdatk, PartyData pddef)
        {
		}

		public void CalcBTLResource(PartyData pdatk, PartyData pddef)
        {
		}

		public void CalcBTLProficiency(PartyData pdatk)
        {
		}

		private int CalcEscape(PartyData player, PartyData enemy)
        {
            return 0;
        }

        public bool CheckEscape(PartyData player, PartyData enemy)
        {
            // Escape fails only when the roll is greater than CalcEscape's value, so a roll equal
            // to the value succeeds; CheckAntiRegistry uses >= instead and fails on equality.
            if (DataSetDef.Rand1000() > CalcEscape(player, enemy))
            {
				return false;
			}

			return true;
		}
		/// <summary>
		/// Reading this property creates assaultChainMember if it is null, so even a read before
		/// InitAssaultChain leaves that list non-null; the value returned is 0.
		/// </summary>
		public int RATE_ASSAULTCHAIN
        {
			get
            {
				assaultChainMember = (assaultChainMember != null) ? assaultChainMember : new List<int>();
				int cnt = (assaultChainMember.Count > 0) ? assaultChainMember.Count : 0;
				return 0;
			}
        }

		/// <summary>
		/// 速攻初期化
		/// <summary>
		public void InitAssaultChain()
        {
			// Resets both assault-chain flags to false before the lists are rebuilt.
			flgAssaultchain = false;
			flgAssaultchainExec = false;
			// The three lists are replaced with new ones rather than cleared, so any code still
			// holding the old lists keeps their contents.
			assaultChainMember = new List<int>();
			assaultChainList = new List<int>();
            assaultChainStarter = new List<int>();
        }

        /// <summary>
        /// イニシアチブ班を加える
        /// <summary>
        public BTLInitiative AddInitiative(DivisionData atkDiv, DivisionData atkdefDiv, DivisionData defDiv, ActiveSkillData useSkill, int useSkillLevel, bool flgAdd = true)
        {
			// Only builds and returns the entry; nothing here adds it to initiativeData, and
			// flgAdd does not change the result.
			return new BTLInitiative(atkDiv, atkdefDiv, defDiv, useSkill, useSkillLevel);
        }

		/// <summary>
		/// 班データの初期化
		/// <summary>
		public void ClearInitiative()
        {
            // 班リスト
            initiativeData.Clear();
            // Rewinds the next-entry position to the start of the list that was just emptied.
            initiativeExecIndex = 0;
            // Runs after the list is cleared, so a reset leaves both flags false and the three
            // assault-chain lists and runActiveSkill empty before any entry is added.
            InitAssaultChain();
            InitRunActiveSkill();
        }

        /// <summary>
        /// イニシアチブ班対象者を算出する
        /// </summary>
        public void GetInitiative()
        {
        }

		/// <summary>
		/// 班のソート
		/// <summary>
		private void SortInitiative()
        {
			// Order is null entries first, then higher val first, then lower index first: val
			// 500/index 1, val 300/index 2 and val 300/index 0 sort to 500/1, 300/0, 300/2.
			initiativeData.Sort((a, b) =>
            {
                if (a == null && b == null)
                    return 0;
                if (a == null)
                    return -1;
                if (b == null)
                    return 1;
                if (a.val < b.val)
                    return 1;
                if (a.val > b.val)
                    return -1;
                // List.Sort is not stable, so index keeps equal-val entries in a fixed order;
                // entries equal in both val and index may still swap.
                if (a.index < b.index)
                    return -1;
                if (a.index > b.index)
                    return 1;

                return 0;
            });
		}

        /// <summary>
        /// 速攻チェック
        /// </summary>
        /// <param name="pd">対象パーティーデータ</param>
        private void CheckAssault(PartyData pd)
        {            
        }
		
        /// <summary>
        /// 加算ダメ加算　アビリティスキルコンフィグ長期待機加算ダメージチェック
        /// <summary>
        /// <param name="com">コマンドデータ</param>
        ///	<param name="dam">ダメージデータリスト（参照渡し）</param>
		private void CalcAssaultAddDamage(BTLCommand com, ref List<int> dam)
        {
        }

		/// <summary>
		/// アビリティスキルコンフィグ代替チェック
        /// </summary>
        /// <param name="pdlst">対象パーティーリスト</param>
        private void CheckReplace(List<PartyData> pdlst)
        {
		}

		public int CalcCostMp(ActiveSkillData asd, PartyData pd, DivisionData atk)
        {
			return 3;
		}

		private bool CheckSC032(int idx)
        {
            // SC032チェック

            // 存在しないidxならFalse
            if (idx <= DataSetDef.NONINDEX || idx >= initiativeData.Count)
            {
                return false;
            }

			var airMode = false;
			// Asks skillsControlF whether the entry's acting division meets SC032, passing null as
			// the first argument.
			if (_funcDS.skillsControlF.CheckSC032(null, initiativeData[idx].atk))
            {
                // On a match the entry at idx goes to MoveInitiative with target idx + 1 and sw 1;
                // for the last entry, idx + 1 equals Count, one past the end of the list.
                MoveInitiative(idx, idx + 1, 1);
                airMode = true;
			}

			// True only when the SC032 check matched and the move was requested.
			return airMode;
		}

		private bool CheckSC033(int idx)
        {
            return false;
		}

		private void CheckSC034(int idx)
        {
		}

		private void CheckSC035(int idx)
        {
		}

		private void MoveInitiative(int sidx, int didx, int sw, bool checkSw = true)
        {
		}

        public bool CheckDeathProc(DivisionData atk, PartyData atkpd, DivisionData atkdef, DivisionData def, PartyData defpd, ActiveSkillData asd, int effIndex)
        {
			// This overload returns true for every argument; the string overload below is the one
			// that checks skill ids.
			return true;
		}

		public bool GetTarget(
			DivisionData atk, PartyData atkpd, DivisionData atkdef,
			DivisionData def, PartyData defpd, ActiveSkillData asd, int effIndex,
			bool checkChange, ref List<DivisionData> tardiv, ref List<PartyData> tarpar, ref int sc024Val)
        {
			// Returns false and leaves the ref lists and sc024Val as the caller passed them.
			return false;
		}

        public List<DivisionData> ProcASDTarget(List<PartyData> pdlst, List<DivisionData> ddlst, int selectCount)
        {
			// Returns null rather than an empty list.
			return null;
		}
			
		/// <summary>
        /// 死体を対象にできるかチェック
        /// <summary>
		private bool CheckDeathProc(string skillId)
        {
			// Returns false for the ids SB002 and SF001 and true for any other id, including null,
			// for which Contains finds no match.
			var chkDeathIdLst = new List<string>();
            chkDeathIdLst.Add("SB002");
            chkDeathIdLst.Add("SF001");

            // Matching uses default string equality, so it is exact and case-sensitive: "sb002"
            // counts as another id and returns true.
            return !chkDeathIdLst.Contains(skillId);
		}
		
        /// <summary>
		/// 割り当て班数指定の割り当て班番号リストを得る
		/// <summary>
		/// <param name="pd">対象パーティーデータ</param>
		/// <param name="cnt">対象とする班数</param>
		/// <param name="checkDeath">死亡の対象をチェックするフラグ</param>
		///	<param name="startLegion">開始する中隊番号リスト</param>
		/// <returns>対象とする班番号のリスト</returns>
		private List<DivisionData> GetTargetDivision(PartyData pd, int cnt, bool checkDeath, params int[] startLegion)
        {
			return new List<DivisionData>();
		}

        /// <summary>
        /// 指定の戦況で対象班リストを得る
        /// <summary>
        public void SetAttackTarget(List<PartyData> pd, out List<DivisionData> tardiv, bool checkDeath = true)
        {
			// The out list is always new and empty, whatever parties are passed.
			tardiv = new List<DivisionData>();
		}

		/// <summary>
		/// ＭＨＰが最小の班番号を抜き出す
		/// <summary>
		public int GetMinHPDivision(PartyData pd, bool checkDeath = true)
        {
            // Yields DataSetDef.NONINDEX, the same value CheckSC032 treats as out of range.
            return DataSetDef.NONINDEX;
		}

		/// <summary>
		/// ＭＭＰが最小の班番号を抜き出す
		/// <summary>
		public int GetMinMPDivision(int myLegion, PartyData pd, bool checkDeath = true)
        {
            return DataSetDef.NONINDEX;
		}

		/// <summary>
		/// 戦況により敵のメイン班を抜き出す
		/// <summary>
		public int GetMainTargetDivisionEnemy(string asdid, int myLegion, PartyData pdTarget, int range, bool checkDeath = true)
        {
            return DataSetDef.NONINDEX;
		}

		/// <summary>
		/// 戦況によりメイン対象を返す
		/// <summary>
		/// <param name="myLegion">自分の中隊番号（０、４）</param>
		///	<param name="pdTarget">対象パーティーデータ</param>
		///	<param name="dominion">自分の戦況</param>
		///	<param name="range">射程（０：近接、１：遠隔）</param>
		///	<param name="selectTarget">ターゲットの中隊フラグ（指定が無い場合はマイナス値）</param>
		///	<param name="checkDeath">死者を含めるか（true:含めない）</param>
		///	<return>班番号</return>
		public int GetMainTargetDivision(int myLegion, PartyData pdTarget, int dominion, int range, int selectTarget = -1, bool checkDeath = true)
        {
            return DataSetDef.NONINDEX;
		}

        /// <summary>
        /// ターゲット変更チェック
        /// <summary>
        /// <param name="pd">対象パーティーデータ</param>
		///	<param name="targetLegion">現状の中隊番号</param>
		///	<param name="nonCheckLegion">チェックせずに返す中隊語番号</param>
		/// <return>中隊番号</return>
		public int CheckTargetChange(List<PartyData> pd, int targetLegion, int nonCheckLegion, out int sc024Val, out int changeRet)
        {
            // Both outs are 0 and the legion passed in comes back unchanged, so no change is
            // reported.
            sc024Val = 0;
            changeRet = 0;
            return targetLegion;
        }

		/// <summary>
		/// ランダム
		/// <summary>
		/// <param name="pd">対象パーティーデータ</param>
		/// <return>班番号</return>
		private int GetTargetRandom(PartyData pd)
        {
            return DataSetDef.NONINDEX;
		}

		/// <summary>
		/// 命中チェック
		/// <summary>
		///	<param name="com">コマンドデータ</param>
		///	<param name="effIndex">アビリティのエフェクトインデックス</param>
		///	<param name="defIndex">防御側のデータインデックス</param>
		/// <return>true::命中</return>
		public bool CheckHit(BTLCommand com, int effIndex, int defIndex)
        {
            // Reports a hit for every command and index.
            return true;
		}

		/// <summary>
		/// スキルコンフィグ実行
		/// <summary>
		/// <param name="sc">実行するスキルコンフィグ</param>
		///	<param name="st">コンフィグの実行開始スキルインデックス</param>
		///	<param name="ed">コンフィグの実行終了スキルインデックス</param>
		private void ExecSkillsControl(SkillsControl sc, int st, int ed)
        {
			// Runs execCalac on the entries from st up to but not including ed, and also stops at
			// the end of sc.skill. With st 2, ed 5 and four skills, indexes 2 and 3 run. An st at
			// or above ed runs nothing, and a negative st below the count throws
			// ArgumentOutOfRangeException.
			for (int i = st; i < sc.skill.Count && i < ed; i++)
            {
                // Entries run one at a time in ascending index order.
                sc.skill[i].execCalac();
            }
        }

		/// <summary>
		/// クリティカルチェック
		/// <summary>
		/// <param name="com">コマンドデータ</param>
		///	<param name="effIndex">アビリティのエフェクトインデックス</param>
		///	<param name="defIndex">防御側のデータインデックス</param>
		/// <return>true:成功</return>
		public bool CheckCR(BTLCommand com, int effIndex, int defIndex)
        {
			return false;
		}

		/// <summary>
		/// 防壁チェック
		/// <summary>
		/// <param name="com">コマンドデータ</param>
		///	<param name="effIndex">アビリティのエフェクトインデックス</param>
		///	<param name="defIndex">防御側のデータインデックス</param>
		/// <return>true:成功</return>
		public bool CheckBlock(BTLCommand com, int effIndex, int defIndex)
        {
			return false;
		}

		/// <summary>
		/// 対抗チェック
		/// <summary>
		/// <param name="com">コマンドデータ</param>
		///	<param name="effIndex">アビリティのエフェクトインデックス</param>
		///	<param name="defIndex">防御側のデータインデックス</param>
		/// <return>true:成功</return>
		public bool CheckRegistry(BTLCommand com, int effIndex, int defIndex)
        {
			return false;
		}

		/// <summary>
		/// 対抗チェック
		/// <summary>
		/// <param name="ini">イニシアチブデータ</param>
		/// <param name="effIndex">アビリティのエフェクトインデックス</param>
		/// <param name="defIndex">防御側のデータインデックス</param>
		/// <return>true:成功</return>
		public bool CheckAntiRegistry(BTLInitiative ini, int effIndex, int defIndex)
        {
			// The chance comes from CalcAntiRegistry, which returns 0 for every input.
			var retReg = CalcAntiRegistry(ini, effIndex, defIndex);
			
            // 確率チェック
            if (DataSetDef.Rand1000() >= retReg)
            {
				// A roll equal to or above the chance fails, so only rolls strictly below it
				// succeed.
				return false;
			}
			
			return true;
		}

		/// <summary>
		/// ドロップカウントチェック
		/// <summary>
		/// <param name="pdatk">攻撃側のパーティデータ</param>
		///	<param name="pddef">防御側のパーティデータ</param>
		public void CheckDropItem(PartyData pdatk, PartyData pddef)
        {
		}

		/// <summary>
		/// ドロップアイテムをプレイヤーインベントリに追加できるかチェック
		/// <summary>
		/// <param name="dropItem">DropItemの構造体</param>
		/// <return>true:OK　false:NG</return>
		private bool CheckGetDropItem(DropItem dropItem)
        {
			// Accepts every drop item.
			return true;
		}

		//==============================================================================
		// 閃馬他発動スキル（ＳＡ０１６、ＳＡ０１７、ＳＡ０１８、ＳＡ０２５）
		//==============================================================================

		/// <summary>
		/// 闘馬他発動スキル除去変数初期化
		/// <summary>
		private void InitRunActiveSkill()
        {
			// Replaces runActiveSkill with a new empty list; the field is null until this runs,
			// and ClearInitiative calls it.
			runActiveSkill = new List<RunActiveSkill>();
		}

        /// <summary>
        /// 実行閃馬他発動スキルリストリキャスト設定
        /// </summary>
        public void SetRunActiveSkillRecast()
        {
        }

		private bool CheckIdinList(List<string> strlst, string chkId, int startWithCount)
        {
			return false;
		}

		private int CheckBTLCheckYM(string skillId)
        {
            return 0;
		}

        private void BTLCheckYM(BTLCommand com, int effectIndex, int mod, ref List<int> parIndex, ref List<int> divIndex)
        {
        }

		/// <summary>
		/// 事前発動の無効のクリアを行う
		/// </summary>
		public void BTLNegateInit(params PartyData[] pdlst)
        {
		}

		private int CheckProcSC023024(BTLInitiative ini)
        {
			return 0;
		}

		private void CheckProcAC008(BTLInitiative ini)
        {
        }

		public void CalcCostMpDivision(PartyData pd, DivisionData dd)
        {
		}

		public bool BTLSetEffectAll(BTLInitiative ini)
        {
			return false;
		}

		private void CheckRefreshStatus(BTLInitiative ini)
        {
		}

		private bool CheckSE011012(DivisionData atk, DivisionData def, int pow)
        {
			return false;
		}

		private void SetSkillBaseCount(SkillBase sb, int accuracy)
        {
        }

		private void AddSkillCount(DivisionData atk)
        {
		}

		private void ProcSkillSC022(DivisionData atk, bool flgPlayer, int effectIndex, int defDataIndex, int power, List<int> recastLst)
        {
		}

		private void ProcSkillSC023024(SkillBase sb, SkillsControl sc, BattleSkillWork work)
        {
        }

		private void ProcSkillSC034035(SkillBase sb, SkillsControl sc, BattleSkillWork work)
        {
        }

		public int ProcAddDamage(PartyData pdatk, DivisionData atk, int dam)
        {
			// Returns 0 for every party, division and damage value.
			return 0;
		}

		public int ProcCounter(PartyData sourcePdatk, PartyData sourcePddef, DivisionData sourceAtk, DivisionData sourceDef)
        {
			// Returns -1 for every set of parties and divisions.
			return -1;
		}

		public void AddExecIdAll(BTLDefDataList defDataList, string effid)
        {
		}

		public void AddExecId(BTLDefData defData, string addId)
        {
		}

		#region ***** スキル除去系処理 *****
		public void DelSkillSC016(SkillDataControl skills)
        {
        }

        public void DelSkillSC(SkillDataControl skills, int cnt, params string[] undelId)
        {
		}

		public void DelSkillSE(SkillDataControl skills, int cnt, params string[] undelId)
        {
        }

		private void DelSkillProc(SkillDataControl skills, int cnt, string st, params string[] undelId)
        {
		}
		#endregion

		//5.スキル回給系処理

		/// <summary>
		/// 再記憶
		/// <summary>
		/// <param name="dd">対象デヴィジョンデータ</param>
		///	<param name="sub">マイナス時のスキルを減らす値</param>
		///	<param name="limit">リキャスト回数の制限　０：無制限</param>
		public void SubRecastAll(DivisionData dd, int sub, int limit = 0)
        {
		}

		public List<int> DecSE010(PartyData pd)
        {
			// Always returns a new empty list.
			return new List<int>();
		}

		public void AddSE020(PartyData pd, DivisionData dd, int addval, int addcnt)
        {
        }

        /// <summary>
        /// スキルボードコンフィグ計算[SB001]・・・[SB008]
        /// </summary>
		public void ExecCalcBattleInitSkillCalcAll(PartyData pd)
        {
        }

        /// <summary>
        /// スキルコンフィグ計算[SC001]・・・[SC030]
        /// </summary>
		public void ExecCalcBattleContinueSkillCalcAll(PartyData pd)
        {
        }

		private List<bool> CalcBoolList(List<bool> lst1, List<bool> lst2, CalcBoolListMode mod)
        {
			List<bool> lst;
			List<bool> sublst;
			// Picks the longer list as lst; when the lengths are equal, lst1 is taken. A null list
			// throws NullReferenceException here.
			if (lst1.Count >= lst2.Count)
            {
				lst = lst1;
				sublst = lst2;
			}
            else
            {
				lst = lst2;
				sublst = lst1;
            }

			// The result is as long as the longer list, and neither input list is changed.
			var ret = DataSetDef.SetInitialize<bool>(lst.Count, false);

			// Indexes present in both lists are combined by mode: [true, false, true] with [true,
			// true] under 論理積 gives true at 0 and false at 1.
			for (int i = 0; i < sublst.Count; i++)
            {
				ret[i] = CalcBoolList(lst[i], sublst[i], mod);

			}
			// Past the end of the shorter list, the longer list's values are copied whatever the
			// mode, so index 2 above stays true and the result is [true, false, true]. An empty
			// shorter list yields a copy of the other list.
			for (int i = sublst.Count; i < lst.Count; i++)
            {
				ret[i] = lst[i];
			}
			
			return ret;
		}

		private bool CalcBoolList(bool lst1, bool lst2, CalcBoolListMode mod)
        {
            bool ret;
			// 論理積 uses &&, 排他的論理和 uses ^, and every other value, 論理和 included, falls to the
			// default ||.
			switch (mod)
            {
				case CalcBoolListMode.論理積:
					ret = lst1 && lst2;
					break;
				case CalcBoolListMode.排他的論理和:
					ret = lst1 ^ lst2;
					break;
				default:
					ret = lst1 || lst2;
					break;
			}
			return ret;
		}

		public void ClearBattlePre(PartyData pd)
        {
		}

		public void ClearBattlePost(PartyData pd, int sw)
        {
		}

		private void ClearBattlePost(DivisionData dd, int sw)
        {
		}

		public void ExecCalcBattlePostSkill1(PartyData pdatk, PartyData pddef)
        {
		}

		public void ExecCalcBattlePostSkill2(PartyData pd)
        {
		}

        /// <summary>
        /// 戦闘終了後に該当班をクリアするスキルを除去する
        /// <summary>
        /// <param name="pd">対象パーティーデータ</param>
        /// <param name="dd">対象デヴィジョンデータ</param>
		private void ClearTurnEndSkill(PartyData pd, DivisionData dd)
        {
        }

		/// <summary>
		/// ターン終了後発動先班、封印スキル
		/// <summary>
		/// <param name="pd">対象パーティーデータ</param>
		/// <param name="dd">対象デヴィジョンデータ</param>
		/// <param name="sbl">対象スキルのリスト</param>
		/// <param name="chkFlg">発動かどうかのリスト</param>
		/// <return>待機戦闘終了後発動スキルリスト</return>
		private List<string> ExecCalcBattlePostSkillProc(PartyData pd, DivisionData dd, List<SkillBase> sbl, List<bool> chkFlg, DivisionData ddatk = null)
        {
			return new List<string>();
		}

		private void ExecCalcBattlePostProc(PartyData pd, DivisionData dd, List<string> idlst)
        {
		}

		/// <summary>
		/// UnitData⇔DivisionData、PartyData⇔LegionData変換
		/// </summary>
		private void GetPartyDivision(UnitData ud, out PartyData pd, out DivisionData dd)
        {
			// Both outs are set to null for every UnitData.
			pd = null;
			dd = null;
		}

        /// <summary>
        /// 戦闘開始直前効果付与スキルを発動　ダメージ算出の後
        /// <summary>
        /// <param name="pd">対象パーティーデータ</param>
		/// <param name="dd">対象デヴィジョンデータ</param>
		/// <param name="sb">対象スキル</param>
		/// <param name="sid">対象スキルID</param>
		private void SkillProcPostDamage(PartyData pd, DivisionData dd, SkillBase sb, string sid, DivisionData ddatk = null)
        {
		}

		/// <summary>
		/// 戦闘開始直前効果付与スキルを発動　ダメージ算出の前
		/// <summary>
		/// <param name="dd">対象デヴィジョンデータ（最大９）</param>
		/// <param name="sb">対象スキル</param>
		/// <param name="sid">対象スキルID</param>
		/// <param name="atkdd">攻撃側デヴィジョンデータ</param>
		private void SkillProcPreDamage(List<DivisionData> dd, SkillBase sb, string sid, DivisionData atkdd)
        {
		}

		/// <summary>
		/// ソーンスキルを発動　ダメージ算出の後
		/// <summary>
		/// <param name="dd">対象デヴィジョンデータ</param>
		/// <param name="atkdd">攻撃側デヴィジョンデータ</param>
		private void SkillProcSuicideDamage(DivisionData dd, DivisionData atkdd)
        {
		}

		public void ExecCalcBattleSuicideSkill(PartyData pdatk, PartyData pddef)
        {
		}

		public void ExecCalcBattlePreSkill(PartyData pdatk, PartyData pddef)
        {
		}

		/// <summary>
		/// 戦闘開始直前効果付与スキルを発動　ダメージ算出の前
		/// <summary>
		/// <param name="pddef">対象パーティーデータ</param>
		/// <param name="sbl">対象スキルリスト</param>
		/// <param name="chkFlg">対象スキル発動可否フラグリスト</param>
		/// <param name="atk">攻撃側デヴィジョンデータ</param>
		private List<string> ExecCalcBattlePreSkillProc(PartyData pddef, List<SkillBase> sbl, List<bool> chkFlg, DivisionData atk)
        {
			return new List<string>();
		}

		private void CleaClearFlgCountDecrFlg(PartyData pd)
        {
		}

		//デバッグコード
		private void DebugCountList(PartyData pd)
        {
		}

		public void BattleSkillTurnEnd(PartyData pd)
        {
		}

		private void CalcStatusBattle(DivisionData dd)
        {
		}

		public void ClearBattleSkillWorkS(PartyData pd)
        {
		}

		public void ClearBattleSkillWorkS(DivisionData dd)
        {
		}

		public void DeathUnitProc(DivisionData dd, DivisionData atkdd)
        {
		}

		public void ExecCalcPassiveSkillCalcAll(PartyData pd)
        {
        }

		public List<DivisionData> GetBattleMember(PartyData pd, bool CheckDeath = false, bool flgAll = false)
        {
			// Always returns a new empty list; the overload taking memberCount does the same.
			return new List<DivisionData>();
		}

		public List<DivisionData> GetBattleMember(PartyData pd, bool CheckDeath, int memberCount)
        {
			return new List<DivisionData>();
		}


        /// <summary>
        /// バリアチェック
        /// <summary>
        /// <param name="dd">デヴィジョンデータ</param>
        public void CheckBarrier(DivisionData dd)
        {
        }

		/// <summary>
		/// ターン終了時のバリアー始動チェック
		/// </summary>
		/// <param name="pd">パーティデータ</param>
        private void CheckBarrierTurnEnd(PartyData pd)
        {
		}

		/// <summary>
		/// ターン終了時のバリアー始動チェック
		/// </summary>
		/// <param name="dd">デヴィジョンデータ</param>
        private void CheckBarrierTurnEnd(DivisionData dd)
        {
		}

		#region リキャスト値調整アビリティ

		/// <summary>
		/// 戦闘開始直前にリキャスト値調整処理を行う
		/// アビリティスキルコンフィグ全対象「リキャスト削減」「リキャスト無効」「使用不可」チェック[SC025]
		/// アビリティスキルコンフィグ使用不可チェック[SC027]
		/// アビリティスキルコンフィグ戦闘中使用不可チェック[SC028]
		/// アビリティスキルコンフィグリキャスト変更チェック[SC020]
		/// <summary>
		/// <param name="pd">対象パーティーデータ</param>
        public void ProcRecastBattleStart(params PartyData[] pd)
        {
		}   

		/// <summary>
		/// 初期化
		/// アビリティスキルコンフィグ全対象「リキャスト減率変化」チェック・上昇下降両方の修正[SC025]
		/// </summary>
		/// <param name="pd">対象パーティーデータ</param>
        public void SetRecastRate(PartyData pd)
        {
		}	
        #endregion

		/// <summary>
		/// 敵指揮力によりコマンド選択アビリティＩＤを得る
		/// <summary>
		/// <param name="pd">対象パーティデータ</param>
		/// <param name="dd">対象デヴィジョンデータ</param>
		/// <param name="skillIndex">選択したスキルＩＤ</param>
		/// <param name="skillLevel">選択したスキルレベル</param>
		/// <return>自軍の選択が戦場</return>
		public bool GetSelectCommandEnemy(PartyData pd, DivisionData dd, out int skillIndex, out int skillLevel)
        {
			// The outs are NONINDEX and 0 and the return is false for every party and division.
			skillIndex = DataSetDef.NONINDEX;
			skillLevel = 0;
			return false;
		}

		/// <summary>
		/// 攻撃の有無によりゲージカウント増減処理
		/// <summary>
		/// <param name="pd">対象パーティーデータ</param>
		public void InitGaugeCount(params PartyData[] pd)
        {
		}

        /// <summary>
        /// SC032,SC033チェック
        /// <summary>
        /// <param  name="dom">調査対象の戦況(dominion_a, dominion_tuple[3])</param>
        private bool CheckGauge(int dom)
        {
            return false;
		}

		/// <summary>
		/// SC032,SC033ゲージ減処理
		/// <summary>
		/// <param name="dom">調査対象の戦況(dominion_a, dominion_tuple[3])</param>
		private void DecGauge(int dom)
        {
		}

        public int GetDispVal(SkillBase sb)
        {
            return 0;
        }

        /// <summary>
        /// Chooses how CalcBoolList combines paired values; 論理和 has no case of its own and is
        /// handled by the default branch.
        /// </summary>
        private enum CalcBoolListMode : int
        {
            論理積, 
            論理和,
            排他的論理和

        }
    }
}
