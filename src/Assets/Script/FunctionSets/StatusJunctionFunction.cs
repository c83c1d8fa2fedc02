/*
 * Extends StatusJunction with sorting, bookmark and tag filters over a passed status list, plus
 * command entry points. Its list overrides return new empty lists, so the random cache in the base
 * class is not reached through them. The constructor loads the skill_tagex table into a static
 * dictionary shared by all instances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CoreSystem;
using DataSet;



namespace FunctionSets{
    public class StatusJunctionFunction:StatusJunction {

        static Dictionary<string , string> SkillTagEx;
        ItemsJunctionFunction ijf ;
        public StatusJunctionFunction(){
            // The null check makes only the first instance load the table. Each CSV row adds
            // column 0 as key and column 1 as value, and Dictionary.Add throws on a repeated key.
            if(SkillTagEx==null){
                SkillTagEx = new Dictionary<string ,string>() ;
                BinaryLoad.LoadCsv("skill_tagex",(string[] d)=>{
                    SkillTagEx.Add( d[0] , d[1]);
                });
            }
        }

        public override StatusDataList GetCharaStatusList() {return new StatusDataList();}
        public override StatusDataList GetCharaStatusListFront() {return new StatusDataList();}

        //ステータスの基本情報を取得
        public override StatusDataList GetUnitStatusList() {return new StatusDataList();}
        //現在所属している隊員様のステータスを取得
        public StatusDataList GetUnitStatusListChara(string id){return new StatusDataList();}

        //指定した隊のステータスを返す
        public StatusData GetCharaStatus(DivisionData d) { return new StatusData();}

        //隊員のステータスデータをセットアップする
        public StatusData SetStatusDataUnit(DivisionData d, UnitData ud){
            return new StatusData();
        }

        public AbilityBase CalcAddStatus(AbilityBase basic, AbilityBase growth, int level) {
            return new AbilityBase();
        }
        public List<StatusSkillData> SetStatusSkillData(UnitData ud){
            return new List<StatusSkillData>();
        }

        public List<StatusSkillData> SetStatusSkillDataActive(UnitData ud) {
            return new List<StatusSkillData>();
        }

        public List<StatusSkillData> SetStatusSkillDataActiveItem(UnitData ud) {
            return new List<StatusSkillData>();
        }

        private string SkillInformation(params object[] dat) { return "";}

        //***　通常変換
        private string ConvertSkillInformation(params object[] dat) { return "";}
        
        public void FullHPMP(bool flgHP, bool flgMP) {}
        public void SubPerHPMP(double subHP, double subMP) {}


        //-----  お気に入り登録  ----
        public void Setfavorite(string id, bool b) {}


        //並び
        public StatusDataList GetSort(StatusDataList dat, int mod, bool bl) {
            // mod 1 sorts by name, 2 by rank, and any other value by index; bl true sorts
            // ascending. The input list is left unchanged and a new list is returned. LINQ
            // ordering is stable, so ties keep their input order.
            IOrderedEnumerable<StatusData> chk;
            switch(mod) {
            case 1:
                chk = (bl)?dat.OrderBy(s=>s.name):dat.OrderByDescending(s=>s.name); break;
            case 2:
                chk = (bl)?dat.OrderBy(s=>s.rank):dat.OrderByDescending(s=>s.rank); break;
            default:
                chk = (bl)?dat.OrderBy(s=>s.index):dat.OrderByDescending(s=>s.index); break;
            }
            return new StatusDataList(chk.ToList());
        }

        //職種
        public StatusDataList GetUnitStatusListJobFavorite(StatusDataList dat, bool[] jo, bool b) {
            StatusDataList retList = new StatusDataList();
            for(int i=0; i<dat.Count; i++) {
                // Each entry needs a non-empty divine list, and divine[0] must be a valid index
                // into jo.
                if(dat[i].bookmark==b && jo[dat[i].divine[0]]) {
                    retList.Add(dat[i]);
                }
            }
            return retList;
        }

        //同じ
        public StatusDataList GetUnitStatusListJobFavorite(StatusDataList dat, bool[] jo, int b) {
            StatusDataList retList = new StatusDataList();
            for(int i=0; i<dat.Count; i++) {
                // b 0 keeps every entry, 2 keeps only bookmarked entries, and any other value
                // keeps only non-bookmarked ones. For example, b 1 with bookmark true fails, since
                // (1 == 2) is false.
                if(b==0 || (dat[i].bookmark==(b==2))) {
                    if(jo[dat[i].divine[0]]) retList.Add(dat[i]);
                }
            }
            return retList;
        }

        //タグフィルター
        public StatusDataList GetUnitStatusListTabFilter(StatusDataList dat, int tn) {
            // Tags are matched as @n; tokens, so tn 3 looks for @3; and does not match @13;.
            string tStr = "@"+tn+";";
            StatusDataList retList = new StatusDataList();
            for(int i=0; i<dat.Count; i++) {
                if(dat[i].tag.Contains(tStr)) retList.Add(dat[i]);
            }
            return retList;
        }

        //人形へ隊員を配置する
        public void SetCharaToUnit(string ch, string ud, int idx) {}
        public void RemoveCharaToUnit(string ch, int idx) {
            // Forwards with an empty ud and idx shifted by one, so idx 0 here reaches the
            // three-argument overload as 1.
            RemoveCharaToUnit(ch, "", idx+1);
        }
        public void RemoveCharaToUnit(string ch, string ud, int idx) {}
        //激レア像へ隊員を配置する
        public void SetCharaToEquip(string ch, string it) { }
        public void RemoveCharaToEquip(string ch) {
            RemoveCharaToEquip(ch, "");
        }
        public void RemoveCharaToEquip(string ch, string im) {}
        //ステータスを更新する。
         public void OnChangeCharaToUnit(int n) {}
         public void OnChangeCharaToEquip(int n) {}

        //キャラクターをすべて取り外す処理
        public void ZeroPartyToMoveChara() {}
        public void ZeroPartyToMoveChara2() {}
        /// <summary>
        /// Treats indexes 0 to 19 as four groups of five (n = i*5 + j) and counts the leading
        /// groups in which check is false for all five, stopping at the first group with a true. If
        /// check is true only for n 7, the result is 1: group 0 (0 to 4) has no true, and group 1
        /// (5 to 9) holds 7. If check is never true, the result is 4.
        /// </summary>
        private int ZeroPartyToMoveCharaCheck(Func<int, bool> check) {
            new ItemsJunctionFunction();
            int cnt = 0;
            for(int i=0; i<4; i++){
                int cnt2 = 0;
                for(int j=0; j<5; j++){
                    int n = i*5+j;
                    if(check(n)){ cnt2++; }
                }
                if(cnt2 != 0)break;
                cnt++;
            }
            return cnt;
        }
    }
}
