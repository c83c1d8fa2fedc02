/*
 * Part of the battle calculator that holds the shared battle state, turns the turn order into a
 * list of unit actions, and applies the opening field effects. All eight battle divisions live in
 * battleDivision, and the player and enemy views, side checks and position lookups are all index
 * arithmetic over that one list. GetInitiative collects every living unit and sorts it by
 * initiative. SetI013 and then SetI005 insert extra copies of entries to grant additional actions,
 * and GetInitiative also resets the cursor and last-attacker markers. CalcField runs once at
 * battle start; the small damage helpers return fixed or percentage-based values.
 */
#define JIHOU
using SkillConfig;
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using BitStructs;

namespace BattleSystem
{
    public partial class BattleCalc : MonoBehaviour
    {
		//--------------------------------------------

        // チャレンジ用ダミー
        [SerializeField] TagTestController tagTestCtrl;

        // 参照クラス
        [SerializeField] private BattleView     view    ;
        [SerializeField] private BattleControl  ctrl    ;
        [SerializeField] private BattleExec     exec    ;
        [SerializeField] private BattleUiHandler handl   ;
        [SerializeField] private MainPanelControl main   ;

        /// <summary>
        /// Scratch values for the current exchange. Other parts of the calculator read and write
        /// them, so this file only declares them.
        /// </summary>
        [HideInInspector] public List<int> shift             ;
        [HideInInspector] public int movement                ;
        [HideInInspector] public int attack                  ;
        [HideInInspector] public int damage                  ;
        [HideInInspector] public int exp                     ;
        [HideInInspector] public int score                   ;
        [HideInInspector] public int gold                    ;
        public List<int> barrierAbsorption = new List<int>();

        public bool theWorld = false;

        /// <summary>
        /// Action codes counted as attacking. It matches the defending list except for UseItemAtt,
        /// so item attacks count for the attacker only.
        /// </summary>
        private List<ActionCode> TagsAttack = new List<ActionCode>() { ActionCode.Attack, ActionCode.AttackAdditional,ActionCode.DivAttack, ActionCode.DivAttackAdditional, ActionCode.AssistAttack, ActionCode.AssistAttackAdditional, ActionCode.UseItemAtt };
        private List<ActionCode> TagsDefend = new List<ActionCode>() { ActionCode.Attack, ActionCode.AttackAdditional, ActionCode.DivAttack, ActionCode.DivAttackAdditional, ActionCode.AssistAttack, ActionCode.AssistAttackAdditional };
        private List<UnitUpdateCode> TagsUpdate = new List<UnitUpdateCode>() { UnitUpdateCode.Attacker, UnitUpdateCode.Others};

        [HideInInspector]public List<Dictionary<string, int>> tacticsEffectPanel = new List<Dictionary<string, int>>();

        /// <summary>
        /// Each entry encodes a target as division * DataSetDef.DIVISIONDATASET_DIVS + unit.
        /// Set2Target decodes it, and the properties below index it through currentDivision.
        /// </summary>
        [HideInInspector]public List<int> Player2EnemyTargetList = new List<int>();
        [HideInInspector]public List<int> Enemy2PlayerTargetList = new List<int>();

        public List<int> currentDivision = new List<int>();

        [HideInInspector]public bool battleStartFlg;
        [HideInInspector]public bool unLockFlag;

        /// <summary>
        /// Player divisions come first and enemy divisions follow. The range constants in
        /// DataSetDef decide where each side starts, and every BTL_ helper below relies on that
        /// layout.
        /// </summary>
        [HideInInspector]public List<DataSet.DivisionData> battleDivision;//プレイヤーA～D、敵1～4の合計８部隊を格納。調整したスキル効果も反映され更新済み。
        [HideInInspector]public List<UnitBackUp> battleDivisionBackup;//上のバックアップ。毎回使用時にバックアップ版から復元。元に戻したい物はここを呼んで回復。
        /// <summary>
        /// One list of field-skill ids per side, indexed by dominion (0 player, 1 enemy). CalcField
        /// fills it without duplicates.
        /// </summary>
        [HideInInspector]public List<string>[] panelLists = { new List<string>(), new List<string>() };

        public List<BackUpDivLeader> backupDivLeader = new List<BackUpDivLeader>();

        /// <summary>
        /// The current attacker and defender. A value of -1 or null means none is chosen, which is
        /// the state InitAttackTarget restores.
        /// </summary>
        public int attDiv = -1;
        public int attIdx = -1;
        public DataSet.UnitData att = null;
        public DataSet.DivisionData adi = null;
        public int defDiv = -1;
        public int defIdx = -1;
        public DataSet.UnitData def = null;
        public DataSet.DivisionData ddi = null;

        public int saleIngot      = 0;//松明値増減反映

        public List<DataSet.BattleSelectTarget> btlSelectTarget = new List<DataSet.BattleSelectTarget>(0);

        /// <summary>
        /// Two entries: [target division within the enemy side, unit index]. Set2Target writes into
        /// this list in place.
        /// </summary>
        public List<int> Player2EnemyTarget = new List<int>(){-1,-1};//プレイヤー操作キャラ攻撃時のボール位置
        /// <summary>
        /// Starts empty. It must hold two entries before Set2Target runs for the enemy side,
        /// because that method writes target[0] and target[1].
        /// </summary>
        public List<int> Enemy2PlayerTarget = new List<int>();//プレイヤー操作より、敵キャラ攻撃時のターゲット位置



        public int attackCount = 1;//行動／攻撃回数


        public List<DataSet.UnitData> tacticsUD = new List<DataSet.UnitData>();
        public List<int> tacticsCost = new List<int>();
        // 状態異常関連
        public bool FlgJ007; // 強戦士
        public bool FlgJ031; // 守護達人

        private bool    critical        = false;//一撃必殺：HPの25％以下に与えるダメージを無効にする
        private int     criticalUp      = 0;    //一撃必殺：HPの25％以下に与えるダメージ増幅
        public  bool    isParring       = false;//攻撃を受けた側がパリィした
        public  bool    isEvade         = false;//攻撃を受けた側が回避した
        public  bool    isProtect       = false;//攻撃を受けた側が守護した

        public bool flgCalcE001002 = false;//一度でもCalcE001CalcE002が実行されたらtrue。戦闘終了でfalse
        public bool flgCalcJ027028 = false;//一度でもCalcJ027CalcJ028が実行されたらtrue。戦闘終了でfalse

        public int powerH101 = 0; // ディメンション：強化量
        public int targetH101 = 0; // ディメンション：強化対象

        public bool flgJ024 = false; // 地形崩し該当スキルを持っているか

        /// <summary>
        /// Turn order built by GetInitiative. initiativeListNo is the cursor into it, and the
        /// preAttack fields keep the last attacker's side, division and unit. GetInitiative resets
        /// all of these to 0 or -1.
        /// </summary>
        public List<InitiativeData> initiativeList;
        public int initiativeListNo;
        public bool unitBattleEndFlg;
        public int preAttackSide;
        public int preAttackDiv;
        public int preAttackIndex;

        [HideInInspector] public List<int> tacDivision;
        [HideInInspector] public List<int> targetDivision;
        [HideInInspector] public bool tacTarget;

        public BattleUiHandler  HANDL   {get{ return handl;} }
//-----------------------------ここから下はFromBattleCalc-----------------------------

        

        
        private DataSet.GameData gamedata
        {
        	// Each wrapper here re-reads UserDataSet.Save on every access, so it returns the save
        	// object that is current at that moment, not a cached one.
        	get{ return UserDataSet.Save.gameData;}
        }

	    private DataSet.LDTacticsDataSet tactics
	    {
	        get {return UserDataSet.tacticsDataSet;}
	    }
	    
	    private  DataSet.UnitDataControl unitdata
    	{
    		get{ return UserDataSet.Save.unitData;}
    	}
    	
    	private DataSet.ItemDataControl itemdata
    	{
    		get{ return UserDataSet.Save.itemData;}
    	}

    	private DataSet.DivisionDataControl divisions    //バトル中の部隊データ
    	{
    		get{ return UserDataSet.Save.divisions;}
    	}

        public List<DataSet.DivisionDataField> divisionField    //兵士運搬、地形バリア、地形効果フィールド要素
        {  
            get{ return UserDataSet.Save.divisionField;}
            // Assigning replaces the list stored in the save data itself.
            set{ UserDataSet.Save.divisionField = value;}
        }

        private List<DataSet.DivisionData> players   //戦闘前部隊
        {
        	get {return UserDataSet.Save.divisions.player;}
        }


        private  List<DataSet.DivisionData> enemys  //戦闘前部隊
        {
        	get {return UserDataSet.Save.divisions.enemy;}
        }

        public int Player2EnemyCurrentDivision
        {
            get 
            {
                // currentDivision[0] is the player's current division. It selects which encoded
                // target to return, and -1 or an empty target list gives -1.
                if(currentDivision[0] == -1 || Player2EnemyTargetList.Count == 0)
                    return -1;
                return Player2EnemyTargetList[currentDivision[0]];
            }
        }

        public int Enemy2PlayerCurrentDivision
        {
            get 
            {
                // Mirrors the player case, using currentDivision[1] and the enemy-to-player list.
                if(currentDivision[1] == -1 || Enemy2PlayerTargetList.Count == 0)
                    return -1;
                return Enemy2PlayerTargetList[currentDivision[1]];

            }
        }

        /// <summary>
        /// Singleton master table of unit definitions, which is separate from the save's owned
        /// units.
        /// </summary>
        private DataSet.LDUnitDataSet   unitDataSet   {get{return DataSet.LDDataSetBase<DataSet.LDUnitDataSet,DataSet.UnitDataSet>.Instance;}}//キャラマスター

        private DataSet.ItemDataControl itemDC        {get{return UserDataSet.Save.itemData;}}//所持アイテム

        private DataSet.LDGeographDataSet   geodata   {get{return UserDataSet.geographDataSet;}}//地象マスター

        private DataSet.ForceData force
        {
            get{ return UserDataSet.Save.forceData;}
            set{ UserDataSet.Save.forceData = value;}
        }

        private DataSet.LDMedalDataSet medalDS
        {
            get{ return UserDataSet.medalDataSet;}
            set{ UserDataSet.medalDataSet = value;}
        }

        private DataSet.LDMissionDataSet missionDS
        {
            get{ return UserDataSet.missionDataSet;}
        }

        public List<DataSet.DivisionData> BTL_Player//プレイヤー側部隊	
        { 
            get 
            {   
                //BattleDivisionDataはプレイヤーと敵部隊を並べるので
                //プレイヤー部隊を取り出して返す
                return battleDivision.GetRange(DataSetDef.MIN_BATTLECALC_BATTLEDIVISION_PLAYER,
                    DataSetDef.BATTLECALC_BATTLEDIVISION_COUNT_ONESIDE);
                
            } 
        }
        public List<DataSet.DivisionData> BTL_Enemy //エネミー側部隊
        { 
            get 
            {
                //敵の出番
                return battleDivision.GetRange(DataSetDef.MIN_BATTLECALC_BATTLEDIVISION_ENEMY,
                    DataSetDef.BATTLECALC_BATTLEDIVISION_COUNT_ONESIDE);
            } 
        }

        public int BTL_Player_Count//プレイヤー側部隊数　戦死部隊も含む
        { 
            get 
            {   int count = 0;
                // Counts divisions whose CheckUnit() is positive. Note that BTL_Player is rebuilt
                // as a new range on every access in this loop.
                for(int x = 0;x < BTL_Player.Count;x++)
                {
                    if(BTL_Player[x].CheckUnit()>0)
                        count += 1;
                }
                return count;
            } 
        }
        public int BTL_Enemy_Count//エネミー側部隊数　戦死部隊も含む
        { 
            get 
            {   int count = 0;
                for(int x = 0;x < BTL_Enemy.Count;x++)
                {
                    if(BTL_Enemy[x].CheckUnit()>0)
                        count += 1;
                }
                return count;
            } 
        }
    
        public List<DataSet.DivisionData> BTL_AttDiv
        {//攻撃側
            get{
			    // Any attDiv other than 0 selects the enemy list, so the reset value -1 also
			    // yields the enemies.
			    if (attDiv != 0)
    			    return BTL_Enemy;
    		    else
    			    return BTL_Player;
    		}
    	}

        public List<DataSet.DivisionData> BTL_DefDiv
        {//防御側
            get{ 
        		// Any attDiv other than 1 selects the enemy list. With attDiv 0 the enemies
        		// defend; with -1 both this property and BTL_AttDiv return the enemy side.
        		if (attDiv != 1)
					return BTL_Enemy;
				else
					return BTL_Player; 

			}
		}

        public int BTL_Side(int battleDivisionIndex)
        {//与えた部隊ナンバーがプレイヤー軍か敵軍か判別
            int side = -1;
            // Indexes at or below the last player slot are player, indexes up to the last enemy
            // slot are enemy, and everything else, including NONINDEX, returns -1.
            if(battleDivisionIndex > DataSetDef.NONINDEX)
            {
                if(battleDivisionIndex <= DataSetDef.MAX_BATTLECALC_BATTLEDIVISION_PLAYER)
                {
                    side = DataSetDef.DOMINION_PLAYER;
                    return side;
                }
                else if(battleDivisionIndex <= DataSetDef.MAX_BATTLECALC_BATTLEDIVISION_ENEMY)
                {
                    side = DataSetDef.DOMINION_ENEMY;
                    return side;
                }
            }
            return side;
        }

        public int BTL_Position(DataSet.UnitData ud)
        {//部隊ナンバーのポジションを返す
            int index = DataSetDef.NONINDEX;
            int pos;

			List<DataSet.DivisionData> _btl;
			if(ud == null)
			{
			    // A null unit is logged and reported as NONINDEX instead of throwing.
			    CDebug.Logx(CDEnum.BTL,"BTL_Position()引数がnull", null);
			    return index;
			}
		    if(ud.dominion == DataSetDef.DOMINION_PLAYER)
		    {
                pos = DataSetDef.MIN_BATTLECALC_BATTLEDIVISION_PLAYER;
		        _btl = BTL_Player;
		    }
		    else
		    {
                pos = DataSetDef.MIN_BATTLECALC_BATTLEDIVISION_ENEMY;
		        _btl = BTL_Enemy;
		    }

		    // Scans the unit's own side for the first populated division whose divs list holds
		    // ud.index. It adds that side's base offset, so the result is an index into
		    // battleDivision, not a side-local one.
		    for(int x = 0 ; x < DataSetDef.BATTLECALC_BATTLEDIVISION_COUNT_ONESIDE ; x++)
		    {
		        if(_btl[x].CheckUnit() != 0)
		        {
		            if(_btl[x].divs.FindIndex(a => a == ud.index) > DataSetDef.NONINDEX)
                    {
                        index = pos + x;
                        break;
                    }
		        }
		    }
		    return index;
		}

        /// <summary>
        /// 戦闘中部隊系スキルChoiceで使用。指す部隊が戦闘中の部隊リスト位置を返す
        /// 部隊がいない、見つからない場合は-1
        /// </summary>
        /// <param name="targetdd"></param>
        /// <returns></returns>
        public int GetDivisionLocation(DataSet.DivisionData targetdd)
        {//部隊に対し、戦闘中部隊リストのナンバーを返す
            return GetDivisionLocation(targetdd, true);
        }

        public int GetDivisionLocation(DataSet.DivisionData targetdd, bool offset)
        {//部隊に対し、戦闘中部隊リストのナンバーを返す
            // Looks up the division by its index within its own side's list, so with offset true
            // the result is side-local (0-based per side). A null division or one that is not
            // found gives NONINDEX.
            int index = targetdd != null ? 
                         targetdd.dominion == DataSetDef.DOMINION_PLAYER ? BTL_Player.FindIndex(a => a.index == targetdd.index) :
                         BTL_Enemy.FindIndex(a => a.index == targetdd.index)
                         : DataSetDef.NONINDEX;
            // With offset false, an enemy's side-local index is shifted by one side's count so
            // that it addresses battleDivision directly. Player indexes already match.
            if(index > DataSetDef.NONINDEX && offset == false)
		    {// 戦闘用部隊ナンバー
			    index = targetdd.dominion == DataSetDef.DOMINION_PLAYER ?index : index + DataSetDef.BATTLECALC_BATTLEDIVISION_COUNT_ONESIDE;
		    }
            return index;
        }

        //Dominionは0プレイヤー、1エネミー　指す勢力を指定。myDivは戦闘中部隊リスト。assistDivは戦闘中部隊ナンバー
        /// <summary>
        /// 戦闘中部隊系スキルChoiceで使用
        /// dominionは0プレイヤー、1エネミー　指す勢力を指定
        /// myDivは戦闘中部隊リスト
        /// assistDivLocationsは戦闘中部隊ナンバー
        /// </summary>
        /// <param name="dominion"></param>
        /// <param name="myDiv"></param>
        /// <param name="assistDivLocation"></param>
        /// <returns></returns>
        public bool CheckAssistSkillExec(int dominion, DataSet.DivisionData myDiv, int assistDivLocation)
        {//支援スキル発動には両方のリーダーが生きていることが条件
            var btlDiv = dominion == DataSetDef.DOMINION_PLAYER ? BTL_Player : BTL_Enemy;

            // The check fails if the caller's leader is dead, if the location is past the end of
            // the chosen side's list, or if the assisting division's unit is not alive.
            if (   myDiv.ALIVELEADER == false
                || assistDivLocation >= btlDiv.Count
                || btlDiv[assistDivLocation].ALIVEASSISTUNIT == false
                )
                return false;

            return true;
        }

        public void Set2Target(DataSetDef.ENUM_BATTLE_SIDE side, int myDiv)
        {//wazaEx[1]=target1   wazaEx[2]=target2をセットして返す
            // Same as the three-argument form with checkMydiv false.
            Set2Target(side, myDiv, false);
        }

        public void Set2Target(DataSetDef.ENUM_BATTLE_SIDE side, int myDiv, bool checkMydiv)
        {//wazaEx[1]=target1   wazaEx[2]=target2をセット　checkMydivがtrueの場合は自身に攻撃出来ない
            CDebug.Logx(CDEnum.BTL, "サイド：" + side + "    myDiv=" + myDiv + "    checkMydiv=" + checkMydiv.ToString(), null);

            List<int> target; List<DataSet.DivisionData> btl;

            // The player side attacks enemies, so it reads Player2EnemyTargetList and picks from
            // BTL_Enemy; the enemy side does the reverse.
            if (side == DataSetDef.ENUM_BATTLE_SIDE.BATTLE_SIDE_PLAYER)
            {
                CDebug.Logx(CDEnum.BTL, "myDiv = " + myDiv + "    Player2EnemyTargetList.Count = " + Player2EnemyTargetList.Count, null);
                for (var i = 0; i < Player2EnemyTargetList.Count; i++)
                    CDebug.Logx(CDEnum.BTL, "Player2EnemyTargetList[" + i + "]=" + Player2EnemyTargetList[i], null);

                if (myDiv < Player2EnemyTargetList.Count)
                    CDebug.Logx(CDEnum.BTL, "Player2EnemyTargetList[" + myDiv + "] = " + Player2EnemyTargetList[myDiv], null);

                if (myDiv < Player2EnemyTargetList.Count && Player2EnemyTargetList[myDiv] > DataSetDef.NONINDEX)
                {//プレイヤー部隊１番の攻撃対象の部隊番号を取り出し
                    // Decodes the stored value v: the division is v / DIVISIONDATASET_DIVS minus
                    // the first enemy battle index, which gives a division within BTL_Enemy, and
                    // the unit is v % DIVISIONDATASET_DIVS. If there is no stored entry, the
                    // previous contents of Player2EnemyTarget are left as they are.
                    Player2EnemyTarget[0] = (Player2EnemyTargetList[myDiv] / DataSetDef.DIVISIONDATASET_DIVS) - DataSetDef.MIN_BATTLECALC_BATTLEDIVISION_ENEMY;
                    Player2EnemyTarget[1] = Player2EnemyTargetList[myDiv] % DataSetDef.DIVISIONDATASET_DIVS;
                }
                btl = BTL_Enemy;
                target = Player2EnemyTarget;
            }
            else
            {
                CDebug.Logx(CDEnum.BTL, "myDiv = " + myDiv + "    Enemy2PlayerTargetList.Count = " + Enemy2PlayerTargetList.Count, null);
                for (var i = 0; i < Enemy2PlayerTargetList.Count; i++)
                    CDebug.Logx(CDEnum.BTL, "Enemy2PlayerTargetList[" + i + "]=" + Enemy2PlayerTargetList[i], null);

                if (myDiv < Enemy2PlayerTargetList.Count)
                    CDebug.Logx(CDEnum.BTL, "Enemy2PlayerTargetList[" + myDiv + "] = " + Enemy2PlayerTargetList[myDiv], null);

                if (myDiv < Enemy2PlayerTargetList.Count && Enemy2PlayerTargetList[myDiv] > DataSetDef.NONINDEX)
                {//敵部隊１番の攻撃対象の部隊番号を取り出し
                    // Enemy targets are player divisions, which start at the beginning of
                    // battleDivision, so no offset is subtracted here.
                    Enemy2PlayerTarget[0] = Enemy2PlayerTargetList[myDiv] / DataSetDef.DIVISIONDATASET_DIVS;
                    Enemy2PlayerTarget[1] = Enemy2PlayerTargetList[myDiv] % DataSetDef.DIVISIONDATASET_DIVS;
                }
                btl = BTL_Player;
                target = Enemy2PlayerTarget;
            }

            // target is a reference to Player2EnemyTarget or Enemy2PlayerTarget, so the
            // assignments below update that field and nothing is returned.
            CDebug.Logx(CDEnum.BTL, "target[0]=" + target[0] + "    target[1]=" + target[1], null);

            // A whole new division and unit are chosen through CheckTargetDivUnit in three cases:
            // there is no target division, the target is myDiv while btl[myDiv] is disabled, or
            // checkMydiv is set and the target is anything other than myDiv.
            if (target[0] == DataSetDef.NONINDEX || (btl[myDiv].ENABLE == false && target[0] == myDiv) || (checkMydiv == true && target[0] != myDiv))
            {
                List<int> btltarget = BTL_Player[0].CheckTargetDivUnit(btl, myDiv, DataSetDef.NONINDEX, DataSetDef.NONINDEX);
                target[0] = btltarget[0];
                target[1] = btltarget[1];
            }
            else if (btl[target[0]] == null || target[1] == DataSetDef.NONINDEX || btl[target[0]].unit[target[1]] == null || btl[target[0]].unit[target[1]].DEATH == true)
            {//対象が既にいない場合は攻撃対象を変更
                // The division is kept but the unit is missing or dead, so GetTargetDEFHP picks a
                // replacement from that division's leader.
                target[1] = BTL_Player[0].GetTargetDEFHP(btl[target[0]].leader);
            }
            return;
        }


        public void BackUpDivLeaderPush()
        {
            // backupDivLeader must hold at least as many entries as battleDivision. Entry x saves
            // or restores division x, so Push and Pop work as a matched pair.
            for (int x = 0; x < battleDivision.Count; x++)
            {
                backupDivLeader[x].Push(battleDivision[x]);
            }

        }
        public void BackUpDivLeaderPop()
        {
            for (int x = 0; x < battleDivision.Count; x++)
            {
                backupDivLeader[x].Pop(battleDivision[x]);
            }
        }

        /// <summary>
        /// 攻撃者と対象初期化
        /// </summary>
        private void InitAttackTarget()
        {//とにかく初期化
            attDiv = defDiv = -1;
            attIdx = defIdx = -1;
            att = def = null;
        }

        /// <summary>
        /// イニシアチブ値でsortしたリストを返す
        /// </summary>
        /// <param name="dat"></param>
        /// <returns></returns>
        private List<InitiativeData> SortInitiative(List<InitiativeData> dat)
        {
            // Works on copies, so the caller's list and its entries are not changed.
            List<InitiativeData> _dat = new List<InitiativeData>();
            List<InitiativeData> dat_ = new List<InitiativeData>();

            for (int x = 0; x < dat.Count; x++)
            {
                _dat.Add(new InitiativeData(dat[x]));
            }

            while (_dat.Count > 0)
            {
                var _i = _dat[0];
                var index = 0;

                // Selection sort from highest value to lowest. The comparison is strict, so on
                // ties the earlier entry wins and keeps its order. For values 5, 8, 5 the output
                // is 8, then the first 5, then the second 5.
                for (int y = 1; y < _dat.Count; y++)
                {
                    if (_i.value < _dat[y].value)

                    { _i = _dat[y]; index = y; }
                }

                dat_.Add(new InitiativeData(_i));
                _dat.RemoveAt(index);
            }
            return dat_;


        }

        public void SetI013()
        {//補充I013追加リストを生成してinitiativeListに足し込む
            for (var i = 0; i < initiativeList.Count; i++)
            {
                // _id stays bound to the entry that was current at the start of this iteration,
                // even after copies are inserted after it.
                var _id = initiativeList[i];

                //計算前に前回値リセットしておく
                _id.unit.work.ClearI013();
                _id.unit.skills.skills.BattleSkillExecCalc("I013", _id.div, null, _id.unit, null);
                CDebug.Logx(CDEnum.BTL, _id.unit.unique + ".乾坤一擲（I030）：" + _id.unit.skills.skills.CheckI030(), null);
                // A unit with I030 gets no extra entries from this step; the value is only logged.
                if (_id.unit.skills.skills.CheckI030() == false)
                {
                    if (_id.unit.skills.skills.CheckI005() == false)
                    {//攻撃軍団化を持っていない
                        var innocent = initiativeList[i].unit.work.CalcI013[0];

                        CDebug.Logx(CDEnum.BTL, _id.unit.unique + ".確率追撃値：" + innocent, null);
                        // CalcI013[0] is read as a percentage of extra actions. v / 100 extra
                        // actions are certain, and one more is added when v % 100 beats
                        // DataSetDef.Rand100(). For v = 150 that is one certain extra and a second
                        // one when 50 > roll. Zero or negative gives none.
                        var count = innocent <= 0 ? 0 : innocent % 100 > DataSetDef.Rand100() ? 1 + innocent / 100 : innocent / 100;

                        for (var j = 0; j < count; j++)
                        {
                            InitiativeData _innocent = new InitiativeData(initiativeList[i]);
                            // Each copy goes right after the current entry, and ++i moves the loop
                            // past it, so copies act straight after the original and are not
                            // processed again by this loop.
                            initiativeList.Insert(++i, _innocent);
                        }
                    }
                    else
                    {
                        CDebug.Logx(CDEnum.BTL, _id.unit.unique + ".確率追撃値（軍団攻撃）CalcI013[0]：" + initiativeList[i].unit.work.CalcI013[0]+ "  CalcI013[1]：" + initiativeList[i].unit.work.CalcI013[1], null);
                        // Units with I005 get the same rolled count, but it is added to
                        // CalcI013_[1] instead of inserting entries here.
                        initiativeList[i].unit.work.CalcI013_[1] += initiativeList[i].unit.work.CalcI013[0] <= 0 ? 0 : initiativeList[i].unit.work.CalcI013[0] % 100 > DataSetDef.Rand100() ? 1 + initiativeList[i].unit.work.CalcI013[0] / 100 : initiativeList[i].unit.work.CalcI013[0] / 100;
                        CDebug.Logx(CDEnum.BTL, _id.unit.unique + ".確率追撃値（軍団攻撃）CalcI013[0]：" + initiativeList[i].unit.work.CalcI013[0] + "  CalcI013[1]：" + initiativeList[i].unit.work.CalcI013[1], null);
                    }
                }
                else
                {
                    CDebug.Logx(CDEnum.BTL, _id.unit.unique + ".確率追撃値（乾坤一擲あり）：" + initiativeList[i].unit.work.CalcI013[0]  , null);
                }
            }
        }

        public void SetI005()
        {//補充I005追加リストを生成してinitiativeListに足し込む

            //既存リストのside以外の敵味方勢力の総数が判る、int[2]
            List<int> udct = new List<int>();
            // Number of enabled divisions on each side: index 0 is player, 1 is enemy. udconver
            // refers to this same list.
            udct.Add(BTL_Player.Count(a => a.ENABLE));
            udct.Add(BTL_Enemy.Count(a => a.ENABLE));

            List<int> udconver = udct;

            for (var i = 0; i < initiativeList.Count; i++)
            {//計算し追加値を反映させる
                var _id = initiativeList[i];

             _id.unit.work.ClearI005();
                // Runs for every entry, including the copies SetI013 just inserted.
                _id.unit.skills.skills.BattleSkillExecCalc("I005", null, null, null, null);
                // The total number of actions is the I005 value plus CalcI013[1], capped at 3. One
                // is subtracted because the entry itself already counts as an action, so at most
                // two copies are added.
                var count = _id.unit.work.CalcI005[0] + _id.unit.work.CalcI013[1];
                count = count > 3 ? 3 : count;
                count -= 1;//既に１は消化済みの前提

                if (count > 0)
                {
                    // kazu is the number of enabled divisions on the opposing side. Each copy
                    // needs the pre-decremented kazu to stay above 0, so there are at most
                    // (opposing divisions − 1) copies. For example, count 2 against 2 enemy
                    // divisions inserts 1 copy. An unknown side gives kazu 0 and no copies.
                    var kazu = (_id.side == DataSetDef.DOMINION_PLAYER ? udconver[1] : _id.side == DataSetDef.DOMINION_ENEMY ? udconver[0] : 0);
                    for (var j = 0; j < count; j++)
                    {
                        if (--kazu <= 0)
                            break;

                        InitiativeData _i5 = new InitiativeData(initiativeList[i]);
                        // As in SetI013, each copy goes right after its source, and i skips over
                        // it.
                        initiativeList.Insert(++i, _i5);
                    }
                }
            }
            return;
        }

        public void GetInitiative()        
        {//部隊ごとのイニシアチブを取りまとめる。毎回Orderを行う。
            // FoolsLie runs before the list is rebuilt, so whatever state it sets up is in place
            // when initiatives are read.
            FoolsLie();       

            initiativeList = new List<InitiativeData>();
            for (var i = 0; i < battleDivision.Count; i++)
            {
                // Only alive units in enabled divisions get an entry. The division is stored as a
                // side-local index (i % one side's count) together with its side from BTL_Side.
                if (battleDivision[i].ENABLE)
                {
                    for (var j = 0; j < battleDivision[i].divs.Count; j++)
                    {
                        if (battleDivision[i].CheckAlive(j))
                        {
                            initiativeList.Add(
                                new InitiativeData(
									  BTL_Side(i)
                                    , i % DataSetDef.BATTLECALC_BATTLEDIVISION_COUNT_ONESIDE
                                    , battleDivision[i]
                                    , j
                                    , battleDivision[i].unit[j]
                                    , battleDivision[i].unit[j].work.initiative
                                )
                            );
                        }
                    }
                }
            }

            // The order matters. Sorting comes first, then SetI013 inserts its copies right after
            // their source entries, then SetI005 adds its copies, reading CalcI013[1] that is
            // written during the I013 step.
            initiativeList = SortInitiative(initiativeList);

            //イニシアチブリストに攻撃回数の追加部分（IⅠ013、IⅠ005）を反映させて差し替える
            SetI013();
            SetI005();

            // Resets the cursor and clears the previous-attacker markers, so the new list starts
            // from the top with no previous attacker.
            initiativeListNo = 0;
            unitBattleEndFlg = false;
            unLockFlag = false;

            preAttackSide = -1;
            preAttackDiv = -1;
            preAttackIndex = -1;
        }

        public void ViewInitiative()        
        {//戦闘中部隊のイニシアチブリストを吐く
            CDebug.Logx(CDEnum.BTL,"---★イニシアチブリスト----------------------------------------", null);

            // Rich-text colours for the log lines: player, enemy, and unknown side.
            List<string> color = new List<string>()
            {
                {"#006633"},
                {"#006699"},
                {"#660033"},

            };

            for (var i = 0; i < initiativeList.Count; i++)
            {
                var _id = initiativeList[i];

                // Entries are skipped when the division at battleDivision[_id.dIdx] has
                // CheckUnit() == 0.
                if (battleDivision[_id.dIdx].CheckUnit() != 0)
                {
                    string _lst = string.Join("/", (_id.unit.skills.skills.GetPassiveSkill().ConvertAll(a => a.name)).ToArray());
                    CDebug.Logx(CDEnum.BTL, string.Format("No.{0} <color={6}>【{1}】 [{2}側{3}組{4}番] 値:{5} 所持ｽｷﾙ：{7}</color>", 
                        i.ToString("00")
                        ,   _id.unit.unique
                        ,   _id.side == DataSetDef.DOMINION_PLAYER ? "自軍" : _id.side == DataSetDef.DOMINION_ENEMY ? "敵軍" : "不明"
                        ,   _id.dIdx
                        ,   _id.uIdx
                        ,   _id.value
                        ,   _id.side == DataSetDef.DOMINION_PLAYER ? color[0] : _id.side == DataSetDef.DOMINION_ENEMY ? color[1] : color[2]
                        ,   _lst
                    ), null);
                }
            }

            CDebug.Logx(CDEnum.BTL,"-------------------------------------------------------------", null);

        }

        private int HugeStature(int sttdmg,DataSet.UnitData unit)
        {//軽減：継続開幕の堅守体躯
            CDebug.Logx(CDEnum.BTL,"継続開幕の堅守体躯減算:" + unit.unique + " ダメージ値：" + sttdmg, null);
            CDebug.Logx(CDEnum.BTL,"\u3000堅守体躯：" + unit.work.CalcJ017[0], null);
            CDebug.Logx(CDEnum.BTL,"\u3000矮小体躯：" + unit.work.CalcJ019[0], null);
            CDebug.Logx(CDEnum.BTL,"\u3000神魔体躯：" + unit.work.CalcJ034[0], null);
            // The reduction is the sum of the J017 and J034 percentages. J019 is only logged.
            // Example: damage 200 with w = 25 gives factor 0.75 and returns 150, and the int cast
            // truncates fractions. w is not clamped, so 100 or more gives zero or a negative
            // result.
            int w = unit.work.CalcJ017[0] + unit.work.CalcJ034[0];
            float d = 1;
            if (w > 0)
            {
                d -= w / 100f;
                sttdmg = (int)(sttdmg * d);
                CDebug.Logx(CDEnum.BTL,"\u3000減算値：" + sttdmg + "\u3000減算率：" + d, null);

            }
            return sttdmg;
        }


        public void CalcField()                 
        {//フィールドバリア・壁・軍団士気に関する計算。戦闘開始時に１度実行
            CDebug.Logx(CDEnum.BTL,"初期フィールドスキル補正計算", null);
            // idx is the owning side (DOMINIONS). walls keeps a net wall change per side and is
            // applied only after every unit is processed.
            int idx = 0;
            List<int> walls = DataSetDef.SetInitialize<int>(2, 0);

            for (var i = 0; i < battleDivision.Count; i++)
            {//バトル部隊
                if (battleDivision[i].ENABLE)
                {
                    for (var j = 0; j < battleDivision[i].unit.Count; j++)
                    {//所持者
                        if (battleDivision[i].CheckAlive(j))
                        {
                            
                            idx = battleDivision[i].DOMINIONS;

                            if (battleDivision[i].unit[j].skills.skills.GetSkillIdActiveCount("J023") > 0)
                            {
                                // Panel ids are added once per side, however many units have the
                                // skill.
                                if (panelLists[idx].FindIndex(a => a == "J023") == -1)
                                {
                                    panelLists[idx].Add("J023");
                                }
                                CDebug.Logx(CDEnum.BTL,"兵士運搬", null);
                            }
                            if (battleDivision[i].unit[j].skills.skills.GetSkillIdActiveCount("J024") > 0)
                            {
                                if (panelLists[idx].FindIndex(a => a == "J024") == -1)
                                {
                                    panelLists[idx].Add("J024");
                                }
                                CDebug.Logx(CDEnum.BTL,"地形無効", null);
                            }
                            if (battleDivision[i].unit[j].work.CalcD002[0] > 0)
                            {
                                walls[idx] += battleDivision[i].unit[j].work.CalcD002[0];
                                if (panelLists[idx].FindIndex(a => a == "D002") == -1)
                                {
                                    panelLists[idx].Add("D002");
                                }
                                CDebug.Logx(CDEnum.BTL, "城壁構築:" + battleDivision[i].unit[j].work.CalcD002[0] + "\u3000城壁値：" + walls[idx], null);
                            }
                            if (battleDivision[i].unit[j].work.CalcD003[0] > 0)
                            {
                                CDebug.Logx(CDEnum.BTL, "バリアー:" + battleDivision[i].unit[j].work.CalcD003[0], null);
                                // D003 adds its second value (CalcD003[1]) straight to the side's
                                // barrier, while the log shows the first value.
                                divisionField[idx].barrier += battleDivision[i].unit[j].work.CalcD003[1];
                                if (panelLists[idx].FindIndex(a => a == "D003") == -1)
                                {
                                    panelLists[idx].Add("D003");
                                }
                            }
                            if (battleDivision[i].unit[j].work.CalcD001[0] > 0)
                            {
                                // D001 lowers the opposing side's wall, while D002 above raises
                                // the owner's.
                                walls[idx == 0 ? 1 : 0] -= battleDivision[i].unit[j].work.CalcD001[0];
                                if (panelLists[idx].FindIndex(a => a == "D001") == -1)
                                {
                                    panelLists[idx].Add("D001");
                                }
                                CDebug.Logx(CDEnum.BTL, "[" + (idx == 0 ? 1 : 0) + "]城壁崩し:" + battleDivision[i].unit[j].work.CalcD001[0] + "\u3000城壁値：" + walls[idx == 0 ? 1 : 0], null);
                            }
                            if (battleDivision[i].unit[j].work.CalcD004[0] > 0)
                            {
                                CDebug.Logx(CDEnum.BTL,"戦意高揚:" + battleDivision[i].unit[j].work.CalcD004[0], null);
                                // D004 raises the force of the unit's own division, not of the
                                // whole side.
                                battleDivision[i].force += battleDivision[i].unit[j].work.CalcD004[0];
                                if (panelLists[idx].FindIndex(a => a == "D004") == -1)
                                {
                                    panelLists[idx].Add("D004");
                                }
                            }
                            CDebug.Logx(CDEnum.BTL, "walls[0] = " + walls[0] + "    walls[1] = " + walls[1], null);
                            CDebug.Logx(CDEnum.BTL, "divisionField[0].barrier = " + divisionField[0].barrier + "    divisionField[1].barrier = " + divisionField[1].barrier, null);
                        }
                    }
                }
            }

            // Assumes divisionField has at most two entries, to match walls. Because the net
            // change is applied before clamping, the order of D001 and D002 does not matter.
            // Example: wall 10, +5 own, −20 from the enemy gives −5, which is clamped to 0. Every
            // value here is added to what is already there, so another call would add on top
            // again.
            for (var i = 0; i < divisionField.Count; i++)
            {
                CDebug.Logx(CDEnum.BTL, "divisionField[" + i + "].wall = " + divisionField[i].wall + "    walls[" + i + "] = " + walls[i], null);
                divisionField[i].wall += walls[i];
                divisionField[i].wall = divisionField[i].wall < 0 ? 0 : divisionField[i].wall;

                CDebug.Logx(CDEnum.BTL,"城壁値(" + i + ")：" + divisionField[i].wall, null);
                CDebug.Logx(CDEnum.BTL,"バリア(" + i + ")：" + divisionField[i].barrier, null);
                CDebug.Logx(CDEnum.BTL,"リスト(" + i + ")：" + string.Join("/", panelLists[i].ConvertAll(a => a).ToArray()), null);
            }
        }

        /// <summary>
        /// 固定値ダメージ算出。（毒は固定値ダメージ）
        /// </summary>
        /// <param name="unitFrom">由来</param>
        /// <param name="id">識別</param>
        /// <param name="name">遺物名</param>
        /// <param name="power">効果</param>
        /// <param name="G001">兵団効果</param>
        /// <returns></returns>
        private DOUBLE SkillPoison(DataSet.UnitData unitFrom, string id, string name, int power, int G001)
        {//毒計算作成 HP 最大HP値は行動後変更になった時のみ計算、合流もあるよ
            // power is a percentage capped at 50, so HP 1000 with power 70 gives 500 damage. G001
            // then halves it to 250.
            power = power > 50 ? 50 : power;
            DOUBLE _dmg = unitFrom.HP * power / 100f;
            if (G001 > 0) _dmg /= 2;
            CDebug.Logx(CDEnum.BTL, string.Format("毒化ダメージ:{0} = unitFrom.HP:{1} * power:{2} / 100 ({3})", _dmg, unitFrom.HP, power, G001), null);

            return _dmg;
        }

        /// <summary>
        /// 固定値ダメージ算出。固定値ダメージ
        /// </summary>
        /// <param name="unitFrom">由来</param>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        private DOUBLE SkillFreeze(DataSet.UnitData unitFrom, string id, string name)
        {
            // Always 10% of the unit's current HP. For example, HP 480 gives 48.
            DOUBLE _dmg = unitFrom.HP * 10 / 100f;
            CDebug.Logx(CDEnum.BTL, string.Format("凍結ダメージ:{0} = unitFrom.HP:{1} * 10 / 100 )", _dmg, unitFrom.MAXHPBATTLE), null);
            return _dmg;
        }


    }
}
