/*
 * Defines the data behind one status-screen entry: per-stat value records, skill records, voice
 * lines and member lists, with copy constructors that give each copy its own stat records and
 * arrays. StatusJunction fills such entries with random test values. GetCharaStatusList and
 * GetCharaStatusListFront build one static list on their first call and replace each filled entry
 * with a fresh copy on later calls. GetCharaStatus attaches up to three member entries made by
 * GetUnitStatus, and GetUnitStatusList returns fifty of them.
 */
using System.Collections.Generic;
using UnityEngine;
using CoreSystem;

namespace FunctionSets{
    //編成ステータスの情報
    [System.Serializable]
    public class StatusValueData{
        public  int now;		//現在値
        public  int max;		//最大値
        public  int add;		//成長率補正値
        public  int next;		//次レベル必要経験値
        public  float par;		//hp＆mp計算に使用

        public StatusValueData() {
            now = 0;
            max = 0;
            add = 0;
            next = 0;
            par = 1.0f;
        }

        public StatusValueData(int n, int m=0, int a=0) {
            now = n;
            max = m;
            add = a;
            next = 0;
            par = 1.0f;
        }

        public StatusValueData(StatusValueData d) {
            now = d.now;
            max = d.max;
            add = d.add;
            next = d.next;
            par = d.par;
        }
    }

    //スキル情報の情報
    [System.Serializable]
    public class StatusSkillData{
        public  int     listidx;
        public  int     index;
        public  string  id;
        public  string  name;
        public  string  image;
        public  string  comment;
        public  int[]   value;
        public  int     iconType;
        public  string  header;
        public  string  icon;

        public StatusSkillData() {
            listidx = 0;
            index = 0;
            id = "";
            name = "";
            image = "";
            comment = "";
            value = new int[4];
            iconType = 0;
            header = "";
            icon = "";
        }

        public StatusSkillData(StatusSkillData d) {
            listidx = d.listidx;
            index = d.index;
            id = d.id;
            name = d.name;
            image = d.image;
            comment = d.comment;
            value = new int[4]{d.value[0], d.value[1], d.value[2], d.value[3]};
            iconType = d.iconType;
            header = d.header;
            icon = d.icon;
        }
    }

    //編成ステータスの中身
    [System.Serializable]
    public class StatusData{
        /// <summary>
        /// listidx is set by neither constructor, so it is 0 on new and copied entries.
        /// </summary>
        public  int     listidx;        //操作リストでのカーソル位置

        public  int     index;          //キューブマスタの連番
        public  string  id;             //内容的には一緒だけども
        public  string  name;           
        public  string  image;          //立ち絵
        public  string  subimage;       //bfID:E00

        public  StatusValueData level;     //レベル
        public  StatusValueData exp;       //経験値
        public  StatusValueData hp;        //体力
        public  StatusValueData mp;        //魔力
        public  StatusValueData pow;       //戦闘値
        public  StatusValueData def;       //防御値
        public  StatusValueData tec;       //技能値
        public  StatusValueData mnd;       //精神値
        /// <summary>
        /// mat starts with six records in the default constructor, and GetCharaStatus writes
        /// indexes 0 to 5.
        /// </summary>
        public  List<StatusValueData>   mat;    //人形属性耐性値

        public  List<StatusSkillData>   skilllist;      //情報表示用のスキルリスト
        public  List<StatusSkillData>   activeskilllist;//能力表示用のスキルリスト
        public  ItemsData  equip;       //装備リスト
        public  List<StatusData>        unitlist;  //隊員 0:1 , 1:2 , 2:3

        public  StatusValueData crest;     //紋章力

        /// <summary>
        /// attribute is always a new seven-element array. The copy constructor copies
        /// d.attribute.Length entries into it, so a source longer than seven throws.
        /// </summary>
        public  int[]			attribute;	//  人形属性(7:なし)
        public  List<int>       divine;	    //  加護(3:全加護対象)

        public  int     job;        //職種
        public  int     rank;       //ランク

        public  bool    bookmark;   //お気に入りかどうか
        public  string  tag;        //フィルター対象かどうか

        public  string  comment;
        
        public Sprite          sprite;   //スプライトオブジェクト

        /// <summary>
        /// startvoices is assigned by neither constructor and stays null until set.
        /// </summary>
        public List<string>    startvoices;   //ステータスに入った時の再生

        //キャラ音声
        public class VoicesData {
            public int                select;//どちらかを選択表示する
            public string[]           inDungeon;//ダンジョン探索中
            public string[]           events;//イベント開始時
            public string[]           treasure;//宝箱発見時
            public string[]           camp;//野営コマンド
            public string[]           goal;//戦闘勝利時
            public string InDungeon {get{ return inDungeon[select]; }}
            public string Events {get{return events[select]; }}
            public string Treasure {get {return treasure[select]; }}
            public string Camp {get {return camp[select];}}
            public string Goal {get {return goal[select]; }}
            public VoicesData() {
                select=0;
                inDungeon=new string[2];
                events=new string[2];
                treasure=new string[2];
                camp=new string[2];
                goal=new string[2];
            }
            public VoicesData(VoicesData d) {
                select=d.select;
                inDungeon=new string[2]{d.inDungeon[0], d.inDungeon[1]};
                events=new string[2]{d.events[0], d.events[1]};
                treasure=new string[2]{d.treasure[0], d.treasure[1]};
                camp=new string[2]{d.camp[0], d.camp[1]};
                goal=new string[2]{d.goal[0], d.goal[1]};
            }
        }
        public VoicesData voices;
        //キャラから人形へ与える配合可能ID and タイプ
        public List<string>    setcharas;

        //人形のレベル補正
        public int     proficiency; //開花値
        /// <summary>
        /// Default entry: index -1, fresh stat records, six mat records, no equip or sprite, and
        /// bookmark true, so new entries pass bookmark filters that ask for true.
        /// </summary>
        public StatusData(){
            index   = -1;
            id      = "";
            name    = "";
            image   = "";
            subimage= "";

            level   = new StatusValueData();
            exp     = new StatusValueData();
            hp      = new StatusValueData();
            mp      = new StatusValueData();
            pow     = new StatusValueData();
            def     = new StatusValueData();
            tec     = new StatusValueData();
            mnd     = new StatusValueData();

            mat     = new List<StatusValueData>();
            for (int i=0; i<6; i++) {
                mat.Add( new StatusValueData());
            }
            skilllist   = new List<StatusSkillData>();
            activeskilllist     = new List<StatusSkillData>();
            equip               = null;
            unitlist            = new List<StatusData>();

            crest   = new StatusValueData();

            attribute    = new int[7];
            
            job     = 0;
            rank    = 0;
            proficiency = 0;

            divine  = new List<int>();
            bookmark= true;
            tag  = "";
            comment = "";
            voices = new VoicesData();

            sprite      = null;
            setcharas   = new List<string>();
        }

        /// <summary>
        /// Copies d. The stat records, attribute and voices get new objects, and the lists go
        /// through Copy(). equip keeps the same reference as d, and sprite is reset to null rather
        /// than copied.
        /// </summary>
        public StatusData( StatusData d ) {
            index   = d.index;
            id      = d.id;
            name    = d.name;
            image   = d.image;
            subimage= d.subimage;

            level   = new StatusValueData(d.level);
            exp     = new StatusValueData(d.exp);
            hp      = new StatusValueData(d.hp);
            mp      = new StatusValueData(d.mp);
            pow     = new StatusValueData(d.pow);
            def     = new StatusValueData(d.def);
            tec     = new StatusValueData(d.tec);
            mnd     = new StatusValueData(d.mnd);

            mat     = d.mat.Copy();
            skilllist   = d.skilllist.Copy();
            activeskilllist   = d.activeskilllist.Copy();
            equip       = d.equip;
            unitlist    = d.unitlist.Copy();

            crest   = new StatusValueData(d.crest);

            attribute    = new int[7];
            for (int i=0; i<d.attribute.Length; i++) {
                attribute[i] = d.attribute[i];
            }

            job     = d.job;
            rank    = d.rank;
            proficiency = d.proficiency;

            divine  = d.divine.Copy();
            bookmark= d.bookmark;
            tag     = d.tag;
            comment = d.comment;
            voices = new VoicesData(d.voices);

            sprite  = null;
            setcharas = d.setcharas.Copy();
        }

    }


    //**************************************************
    //  ステータス画面に表示する為のクラス
    //**************************************************
    public class StatusJunction : FunctionSetBase{

        /// <summary>
        /// The second constructor copies the element references of b into a new list, so the
        /// entries themselves are shared with b.
        /// </summary>
        public class StatusDataList:List<StatusData>{
            public StatusDataList():base(){}
            public StatusDataList(List<StatusData> b):base(){
                AddRange(b);
            }
        }

        //編成時
        public static StatusDataList testList;

        public StatusJunction(){}

        //キャラクターリストを取得する
        public virtual StatusDataList GetCharaStatusList() {
            //メモリキャッシュしておく
            if(testList==null) {
                // First call: 20 slots, each filled with a two-in-three chance (Random.Range(0,3)
                // yields 0, 1 or 2) while fewer than 16 are filled, otherwise left null. Filled
                // slots take consecutive numbers c, so the third filled slot gets number 2
                // whatever its position.
                StatusDataList ret = new StatusDataList();
                int c=0;
                for(int i=0; i<20; i++) {
                    StatusData sd = null;
                    if(Random.Range(0,3)>0 && c<16) {
                        sd = new StatusData();
                        sd = GetCharaStatus(c);
                        sd.comment = sd.comment + sd.GetHashCode();
                        c++;
                    }
                    ret.Add(sd);
                }
                testList = ret;
            }
            else {
                // Later calls replace each non-null slot with a copy made by the copy constructor
                // and append the copy's hash code. Comments therefore grow by one code per call,
                // and sprites are cleared; null slots stay null.
                for(int i=0; i<testList.Count; i++) {
                    if(testList[i]!=null) {
                        testList[i] = new StatusData(testList[i]);
                        StatusData sd = testList[i];
                        sd.comment = sd.comment + testList[i].GetHashCode();
                    }
                }
            }
            return testList;
        }
        public virtual StatusDataList GetCharaStatusListFront() {
            // Uses the same cache as GetCharaStatusList but builds five slots. The copy branch
            // touches only the first five, which both builders provide.
            if(testList==null) {
                StatusDataList ret = new StatusDataList();
                int c=0;
                for(int i=0; i<5; i++) {
                    StatusData sd = null;
                    if(Random.Range(0,3)>0 && c<16) {
                        sd = new StatusData();
                        sd = GetCharaStatus(c);
                        sd.comment = sd.comment + sd.GetHashCode();
                        c++;
                    }
                    ret.Add(sd);
                }
                testList = ret;
            }
            else {
                for(int i=0; i<5; i++) {
                    if(testList[i]!=null) {
                        testList[i] = new StatusData(testList[i]);
                        StatusData sd = testList[i];
                        sd.comment = sd.comment + testList[i].GetHashCode();
                    }
                }
            }
            return testList;
        }
        //単一キャラクターステータスを取得する
        public StatusData GetCharaStatus(int cn) {
            // Builds one random test entry for number cn. The {0:000} format pads to three digits:
            // cn 7 gives faces/chstatus_1007 and faces/bf_1007:E00.
            StatusData ret  = new StatusData();
            
            ret.id          = "id"+cn.ToString();
            ret.name        = "Name"+cn.ToString();
            ret.image       = string.Format("faces/chstatus_1{0:000}", cn);
            ret.subimage    = string.Format("faces/bf_1{0:000}:E00", cn);

            // Unity's integer Random.Range excludes its upper bound, so level lies in 0 to 998.
            ret.level.now   = Random.Range(0, 999);
            int expMax      = Random.Range(0, 999999);
            ret.exp.now     = expMax;
            // exp.max is next, and exp.next is drawn below it, so exp.next < exp.max whenever next
            // is above 0. exp.now is drawn separately and can exceed both.
            int next        = Random.Range(0, 999999);
            ret.exp.next    = Random.Range(0, next);
            ret.exp.max     = next;

            // now and max are drawn independently, so now can exceed max for both hp and mp.
            ret.hp.now      = Random.Range(0, 9999);
            ret.hp.max      = Random.Range(0, 9999);

            ret.mp.now      = Random.Range(0, 9999);
            ret.mp.max      = Random.Range(0, 9999);

            ret.pow.now     = Random.Range(0, 999);
            ret.pow.add     = Random.Range(0, 999);

            ret.def.now     = Random.Range(0, 999);
            ret.def.add     = Random.Range(0, 999);

            ret.tec.now     = Random.Range(0, 999);
            ret.tec.add     = Random.Range(0, 999);

            ret.mnd.now     = Random.Range(0, 999);
            ret.mnd.add     = Random.Range(0, 999);

            ret.mat[0].now   = Random.Range(0, 999);
            ret.mat[1].now   = Random.Range(0, 999);
            ret.mat[2].now   = Random.Range(0, 999);
            ret.mat[3].now   = Random.Range(0, 999);
            ret.mat[4].now   = Random.Range(0, 999);
            ret.mat[5].now   = Random.Range(0, 999);

            ret.comment    = ret.id+" テストテストテスト ";

            // Adds 0 to 19 skills, all with the SA001 image and a random iconType from 0 to 4.
            int max = Random.Range(0, 20);
            for (int i=0; i<max; i++) {
                StatusSkillData ssd = new StatusSkillData();
                ssd.name    = "activeSkills"+i;
                ssd.value[0] = Random.Range(0, 999);
                ssd.iconType = Random.Range(0, 5);
                ssd.image = "SA001";
                ssd.comment    = "activeSkills"+i;
                ret.skilllist.Add(ssd);
            }
            // Adds 0 to 3 member entries, each with index set to its position in unitlist.
            max = Random.Range(0, 4);
            for (int i=0; i<max; i++) {
                StatusData ssd = GetUnitStatus(i);
                ssd.index = i;
                ret.unitlist.Add(ssd);
            }
            max = Random.Range(0, 30);
            //編成ストック
            ret.equip = new ItemsJunction().GetData(max);
            return ret;
        }

        //隊員ステータス一覧を取得する
        public virtual StatusDataList GetUnitStatusList() {
            
            // Fifty random member entries with indexes 0 to 49.
            StatusDataList ret = new StatusDataList();
            for (int i=0; i<50; i++) {
                StatusData d = GetUnitStatus(i);
                d.index = i;
                ret.Add( d );
            }
            return ret;
        }

        //単一隊員のステータスを取得する
        private StatusData GetUnitStatus(int cn) {

            // name and image share the smnb_2 plus three-digit form, so cn 12 gives smnb_2012;
            // subimage gives smnf_2012.
            StatusData ret  = new StatusData();
            
            ret.id          = "id"+cn.ToString();
            ret.name        = string.Format("smnb_2{0:000}", cn);
            ret.image       = string.Format("smnb_2{0:000}", cn);
            ret.subimage    = string.Format("smnf_2{0:000}", cn);

            ret.job         = Random.Range(0, 5);
            ret.rank        = Random.Range(0, 9);

            ret.hp.now      = Random.Range(0, 9999);
            ret.mp.now      = Random.Range(0, 9999);
            ret.pow.now     = Random.Range(0, 999);
            ret.def.now     = Random.Range(0, 999);
            ret.tec.now     = Random.Range(0, 999);
            ret.mnd.now     = Random.Range(0, 999);
            // crest.now lies in 0 to 98, and crest.max is drawn from crest.now up to 98, so max is
            // never below now.
            ret.crest.now     = Random.Range(0, 99);
            ret.crest.max     = Random.Range(ret.crest.now, 99);

            int max = Random.Range(0, 4);
            for (int i=0; i<max; i++) {
                StatusSkillData ssd = new StatusSkillData();
                ssd.name        = "activeSkills"+i;
                ssd.image = "SA001";
                ssd.value[0]     = Random.Range(0, 999);
                ssd.iconType    = Random.Range(0, 5);
                ssd.comment     = "activeSkills"+i;
                ret.skilllist.Add(ssd);
            }

            ret.comment = "テストテストテスト "+ret.id;

            // Adds exactly two divine entries in 0 to 4. The filters in StatusJunctionFunction
            // index jo with divine[0], so jo needs at least five flags for these entries.
            ret.divine.Add(Random.Range(0, 5));
            ret.divine.Add(Random.Range(0, 5));

            return ret;
        }
    }
}
