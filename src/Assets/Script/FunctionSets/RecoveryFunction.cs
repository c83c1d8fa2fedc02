/*
 * Prices and applies healing for player units: all units whose release is 1, all divisions with a
 * leader, one unit or one division. It also computes the enemy auto-heal amount and applies flat
 * heal-plus-experience. Each factor-based command scales by par, chosen through parIndex, and each
 * Recovery method subtracts its cost from Save.forceData resource entry 3 before healing.
 * CostCheck and ErrorCheck compare the same totals against _user.forceData resource entry 3. The
 * Recovery methods subtract without reading the balance, so the check has to run first or the
 * balance can drop below zero.
 */
using UnityEngine;
using static UserDataSet;
using UnitData = DataSet.UnitData;
using DivisionData = DataSet.DivisionData;

namespace FunctionSets{
    //**************************************************
    //   ヒールコマンド管理
    //**************************************************
    public class RecoveryFunction : FunctionSetBase{
        //******************************
        //   ヒール効率で使う
        //******************************
        public int parIndex;
        public float par { get {return parVal[parIndex];} }
        public float[]  parVal = new float[3]{1.0f,0.5f,0.25f};
        public string[] parStr = new string[3]{"100%","50%","25%"};
        
        public RecoveryFunction(){}

        //回復コマンド番号（CostCheck/ErrorCheck の ix）
        public static class CheckType {
            public const int AllUnitRecovery = 0;     //全SR
            public const int AllDivisionRecovery = 1; //全隊
            public const int UnitRecovery = 2;        //指定SR
            public const int DivisionRecovery = 3;    //指定隊
        }

        //----------  SRにヒール  ----------
        public int GetAllUnitCost() {
            return GetHealthCostUnit(par);
        }
        public int GetAllDivisionCost() {
            return GetHealthCostDivision(par);
        }
        public int GetUnitCost(UnitData ud) {
            return GetHealthCostUnit(ud, par);
        }
        public int GetDivisionCost(DivisionData dd) {
            return GetHealthCostDivision(dd, par);
        }
        //SRを全回復させる
        public void AllUnitRecovery() {
            // The cost is taken before healing and at the same par, so the charge and the heal use
            // one factor.
            Save.forceData.resource[3].now -= GetAllUnitCost();
            HealUnit(par);
        }
        //全隊を回復させる
        public void AllDivisionRecovery() {
            Save.forceData.resource[3].now -= GetAllDivisionCost();
            HealDivision(par);
        }
        //指定SRにヒール
        public void UnitRecovery(UnitData ud) {
            Debug.Log(StringExtensions.Field("UnitRecovery", ud.id));
            Save.forceData.resource[3].now -= GetHealthCostUnit(ud, par);
            HealUnit(ud, par);
        }
        //指定隊にヒール
        public void DivisionRecovery(DivisionData dd) {
            Debug.Log(StringExtensions.Field("DivisionRecovery", dd.id));
            Save.forceData.resource[3].now -= GetDivisionCost(dd);
            HealDivision(dd, par);
        }

        //SR回復コマンド全般
        //ix はコマンド番号
        public bool CostCheck(int ix, UnitData ud, DivisionData dd) {
            bool cost = false;
            switch(ix) {
            case 0: //全SR
                cost = GetAllUnitCost() > _user.forceData.resource[3].now;
                break;
            case 1: //全隊
                cost = GetAllDivisionCost() > _user.forceData.resource[3].now;
                break;
            case 2: //指定SR
                cost = GetUnitCost(ud) > _user.forceData.resource[3].now;
                break;
            case 3: //指定隊
                cost = GetDivisionCost(dd) > _user.forceData.resource[3].now;
                break;
            }
            return cost;
        }
        //error check
        public string ErrorCheck(int ix, UnitData ud, DivisionData dd) {
            if(CostCheck(ix, ud, dd)) { return "コストが足りません。"; }
            return "";
        }
        //指定SRのヒールコスト
        public int GetHealthCostUnit(UnitData ud, DOUBLE per) {
            if (ud==null) return 0;
            return ud.GetHealthCost(per);
        }
        //全SRのヒールコスト
        public int GetHealthCostUnit(DOUBLE per) {
            int cost = 0;
            for(int i=0; i<_user.unitData.player.Count; i++) {
                if (_user.unitData.player[i].release==1) {
                    cost += GetHealthCostUnit(_user.unitData.player[i], per);
                }
            }
            return cost;
        }
        //指定隊のヒールコスト(出撃している事が前提)
        public int GetHealthCostDivision(DivisionData dd, DOUBLE per) {
            int cost = 0;
            if (dd!=null) {
                for(int i=0; i<dd.unit.Count; i++) {
                    if(dd.CheckUnit(i)) cost += GetHealthCostUnit(dd.unit[i], per);
                }
            }
            return cost;
        }
        //全隊のヒールコスト
        public int GetHealthCostDivision(DOUBLE per) {
            int cost = 0;
            for(int i=0; i<_user.divisions.player.Count; i++) {
                if(_user.divisions.player[i].leader > DataSetDef.NONINDEX) {
                    cost += GetHealthCostDivision(_user.divisions.player[i], per);
                }
            }
            return cost;
        }
        //指定SRを指定％回復
        public void HealUnit(UnitData ud, DOUBLE per) {
            if(ud!=null) ud.Heal(per);
        }
        //指定SRを指定HP回復
        public void HealUnit(UnitData ud, int val) {
            if(ud!=null) ud.Heal(val);
        }
        //全SRを指定％回復
        public void HealUnit(DOUBLE per) {
            for(int i=0; i<_user.unitData.player.Count; i++) {
                if (_user.unitData.player[i].release==1) {
                    HealUnit(_user.unitData.player[i], per);
                }
            }
        }
        //敵全SRを指定HP回復
        public void HealUnitEnemy(int val) {
            for(int i=0; i<_user.unitData.enemy.Count; i++) {
                HealUnit(_user.unitData.enemy[i], val);
            }
        }
        //指定隊を指定％回復
        public void HealDivision(DivisionData dd, DOUBLE per) {
            // Unlike the cost sum, healing also requires the parameterless dd.CheckUnit() to be
            // above 0 before any slot is visited.
            if(dd!=null && dd.CheckUnit()>0) {
                for(int i=0; i<dd.unit.Count; i++) {
                    if(dd.CheckUnit(i)) HealUnit(dd.unit[i], per);
                }
            }
        }
        //全隊を指定％回復
        public void HealDivision(DOUBLE per) {
            for(int i=0; i<_user.divisions.player.Count; i++) {
                if(_user.divisions.player[i].leader > DataSetDef.NONINDEX) {
                    HealDivision(_user.divisions.player[i], per);
                }
            }
        }
        //敵回復量
        public int HealEnemy {
            get {
                DOUBLE turn = (float)_user.gameData.turn;
                return ExtraConstants.AUTOHEAL_BASE_ENEMY[_user.gameData.difficulty] + (int)(turn.Sqrt * ExtraConstants.AUTOHEAL_COEF_ENEMY[_user.gameData.difficulty]);
            }
        }
        //経験値
        public void ExpUnit(UnitData ud, int val) {
            if(ud!=null) ud.AddExp(val);
        }
        //ヒール＆経験値
        public void HealExp(int hpadd, int expadd){
            Debug.Log("****** HealExp("+hpadd+", "+expadd+")");
            for(int i=0; i<_user.unitData.player.Count; i++) {
                if (_user.unitData.player[i].release==1) {
                    Debug.Log("更新前  "+_user.unitData.player[i].unique+"  HP = "+_user.unitData.player[i].HP+" / LEVEL = "+_user.unitData.player[i].LEVEL);
                    HealUnit(_user.unitData.player[i], hpadd);
                    int chkLv = _user.unitData.player[i].LEVEL;
                    ExpUnit(_user.unitData.player[i], expadd);
                    if(_user.unitData.player[i].LEVEL > chkLv) _user.unitData.player[i].GetStatusRefresh(_user.unitData.player[i].dominion);
                    Debug.Log("更新後  "+_user.unitData.player[i].unique+"  HP = "+_user.unitData.player[i].HP+" / LEVEL = "+_user.unitData.player[i].LEVEL);
                }
            }
        }
    }
}
