/*
 * Keeps per-save item state, shared item definitions, a CSV row hook for item data, a random drop
 * picker, a rank, experience and level record, and a three-language text holder. ItemData stores
 * only an index and a few counts and flags, and reads every definition value through
 * LDItemDataSet.Instance[_idx], clamping numbers as they are read. ItemDrop.GetDrop reads the
 * enemy units and a treasure value, rolls a rate and an item type, builds an ID and raises that
 * item's owned count. When the count has reached its limit, it switches to a material ID.
 * LevelData turns experience into a level along a squared curve, and growth is the experience
 * ceiling.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Linq;

namespace DataSet
{
    /// <summary>
    /// Save record for one item. Only _idx, _max, _open and _equips are serialized; every other
    /// property reads the definition at _idx live, so changing _idx changes all of them at once.
    /// </summary>
    [DataContract]
    public class ItemData : DataSetBase
    {
        /// <summary>
        /// 変数ネーム
        /// 内部の_idxと同期させること
        /// </summary>
        [DataMember]
        private int _idx;
        /// <summary>
        /// Owned count. ItemDrop treats -1 as not yet released and raises it by one per drop.
        /// </summary>
        [DataMember]
        private int _max;

        /// <summary>
        /// Stored flag behind open; it is only turned on by the open getter or the setter.
        /// </summary>
        [DataMember]
        private bool _open;
        [DataMember]
        private int _equips;

        /// <summary>
        /// インデックスからデータセットを返す
        /// </summary>
        [IgnoreDataMember]
        public ItemDataSet dataset => LDItemDataSet.Instance[_idx];

        /// <summary>
        /// データセットから、int値を返す、上限下限アリ
        /// </summary>
        [IgnoreDataMember]
        public int index => Math.Min(DataSetDef.MAXINDEX, Math.Max(DataSetDef.NONINDEX, dataset.index));

        /// <summary>
        /// データセットから、文字列値を返す
        /// </summary>
        [IgnoreDataMember]
        public string id => dataset.id ?? DataSetDef.NULL;

        /// <summary>
        /// データセットから、fulgsを返す、上限下限アリ
        /// </summary>
        [IgnoreDataMember]
        public int flags => Math.Min(DataSetDef.MAX_ITEMDATASET_FLAGS, Math.Max(DataSetDef.MIN_ITEMDATASET_FLAGS, dataset.flags));

        /// <summary>
        /// データセットから、文字列値を返す
        /// </summary>
        [IgnoreDataMember]
        public string name => dataset.name ?? DataSetDef.NULL;

        /// <summary>
        /// 上限アリ、マクロ使用
        /// </summary>
        [IgnoreDataMember]
        public int max
        {
            // The getter clamps to the range MIN_ITEMDATASET_MAX through the definition's limit
            // and writes the result back, so reading max changes the saved field. With limit 5, a
            // stored 9 reads as 5 and is saved as 5.
            get { return _max = Math.Min(limit, Math.Max(DataSetDef.MIN_ITEMDATASET_MAX, _max)); }
            set { _max = value; }
        }

        [IgnoreDataMember]
        public bool open
        {
            // Latches to true the first time max reads above zero, and never turns itself back
            // off; only the setter can clear it. Reading open also runs the clamping max getter.
            get { return _open = !_open && max > 0 ? true : _open; }
            set { _open = value; }
        }

        [IgnoreDataMember]
        public int equips
        {
            // Uses the same bounds as max's lower limit and the global item maximum, and is not
            // tied to this item's max or limit; the clamped value is written back.
            get { return _equips = Math.Min(DataSetDef.MAX_ITEMDATASET_MAX, Math.Max(DataSetDef.MIN_ITEMDATASET_MAX, _equips)); }
            set { _equips = value; }
        }

        /// <summary>
        /// データセットから、int値を返す、上限下限アリ
        /// </summary>
        [IgnoreDataMember]
        public int rare => Math.Min(DataSetDef.MAX_ITEMDATASET_RARE, Math.Max(DataSetDef.MIN_ITEMDATASET_RARE, dataset.rare));

        /// <summary>
        /// データセットから、int値を返す、上限下限アリ
        /// </summary>
        [IgnoreDataMember]
        public int price => Math.Min(DataSetDef.MAX_ITEMDATASET_PRICE, Math.Max(DataSetDef.MIN_ITEMDATASET_PRICE, dataset.price));

        /// <summary>
        /// Floors a quarter of the clamped price, computed in decimal; a price of 103 gives 25.75,
        /// which becomes 25.
        /// </summary>
        [IgnoreDataMember]
        public int saleprice => (int)Math.Floor((decimal)price / 4);

        [IgnoreDataMember]
        public bool sale => dataset.sale;

        /// <summary>
        /// Not clamped here, and it serves as the upper bound for max.
        /// </summary>
        [IgnoreDataMember]
        public int limit => dataset.limit;

        /// <summary>
        /// データセットから、文字列値を返す
        /// </summary>
        [IgnoreDataMember]
        public string material => dataset.material ?? DataSetDef.NULL;

        /// <summary>
        /// データセットから、int値を返す（生データ）
        /// </summary>
        [IgnoreDataMember]
        public int cost => dataset.cost;

        /// <summary>
        /// データセットから、文字列値を返す
        /// </summary>
        [IgnoreDataMember]
        public string comment => dataset.comment ?? DataSetDef.NULL;

        /// <summary>
        /// データセットから、独自クラスを返す
        /// </summary>
        [IgnoreDataMember]
        public EquipType equipType => dataset.equipType ?? new EquipType();

        /// <summary>
        /// リストアイテムがなければ入れ、リストアイテムの数を変える時に使う。
        /// (nullだと、引数や戻り値渡しで数が解らなくなるので）
        /// </summary>
        [IgnoreDataMember]
        public List<SkillData> status => dataset.status = DataSetDef.SetList(dataset.status, DataSetDef.ITEMDATASET_STATUS);

        /// <summary>
        /// リストアイテムがなければ入れ、リストアイテムの数を変える時に使う。
        /// (nullだと、引数や戻り値渡しで数が解らなくなるので）
        /// </summary>
        [IgnoreDataMember]
        public List<SkillData> attach
        {
            // Reading writes the SetList result back onto the shared definition. Because of that,
            // reading attach or assigning it affects every ItemData that has the same _idx.
            get => dataset.attach = DataSetDef.SetList(dataset.attach, DataSetDef.ITEMDATASET_ATTACH);
            set => dataset.attach = value;
        }

        /// <summary>
        /// データセットから、IDのみ。
        /// </summary>
        [IgnoreDataMember]
        public string openItem => dataset.openItem;


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ItemData()
        {
            // Index 0 makes dataset resolve to the first definition until Set or deserialization
            // replaces it.
            _idx = 0;
            _max = DataSetDef.MIN_ITEMDATASET_MAX;
            _equips = DataSetDef.MIN_ITEMDATASET_MAX;
            _open = false;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ItemData(int i)
        {
            // i is not checked here; a bad index only surfaces when a property reads dataset.
            _idx = i;
            _max = DataSetDef.MIN_ITEMDATASET_MAX;
            _equips = DataSetDef.MIN_ITEMDATASET_MAX;
            _open = false;
        }

        /// <summary>
        /// マッピング用
        /// </summary>
        public void Set(ItemData dat)
        {
            // Copies the raw stored fields without running the clamping getters, so the copy
            // points at the same definition.
            _idx = dat._idx;
            _max = dat._max;
            _equips = dat._equips;
            _open = dat._open;
        }
    }


    //--------------------------------------------------
    //--------------------------------------------------
    public class LDItemDataSet : LDDataSetBase<LDItemDataSet, ItemDataSet>
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LDItemDataSet():base()
        {
        }
    }



    /// <summary>
    /// One item definition row. It is shared by every ItemData with the same index, and its fields
    /// are public and unclamped.
    /// </summary>
    [DataContract]
    public class ItemDataSet : DataSetBase
    {
        /// <summary>
        /// インデックスNo
        /// </summary>
        [DataMember]
        public int index;
        /// <summary>
        /// キーワード
        /// </summary>
        [DataMember]
        public string id;
        /// <summary>
        /// 名前
        /// </summary>
        [DataMember]
        public string name;
        /// <summary>
        /// Localized form of name.
        /// </summary>
        [DataMember]
        public LocalizeData localizeName;
        /// <summary>
        /// Raw flags; ItemData.flags clamps them on read.
        /// </summary>
        [DataMember]
        public int flags;
        /// <summary>
        /// レア度
        /// </summary>
        [DataMember]
        public int rare;
        /// <summary>
        /// 装備タイプ
        /// </summary>
        [DataMember]
        public EquipType equipType;
        /// <summary>
        /// 値段
        /// </summary>
        [DataMember]
        public int price;
        /// <summary>
        /// true,false（真偽地は「カンマ」があれば_boolで読める
        /// </summary>
        [DataMember]
        public bool sale;
        /// <summary>
        /// 行使回数
        /// </summary>
        [DataMember]
        public int limit;
        /// <summary>
        /// 複数データはカンマ区切り同士の場合はセミコロンで区切ること。(合成素材ID|数,合成素材ID|数;合成素材ID|数,合成素材ID|数;合成素材ID|数,合成素材ID|数）
        /// </summary>
        [DataMember]
        public string material;
        /// <summary>
        /// 合成費用
        /// </summary>
        [DataMember]
        public int cost;
        /// <summary>
        /// データ読み込み時にSetListで生成
        /// </summary>
        [DataMember]
        public List<SkillData> status;
        /// <summary>
        /// Second skill list, sized by ITEMDATASET_ATTACH; ItemData.attach re-sizes it on read.
        /// </summary>
        [DataMember]
        public List<SkillData> attach;
        /// <summary>
        /// true,false（真偽地は「カンマ」があれば_boolで読める
        /// </summary>
        [DataMember]
        public bool open;
        /// <summary>
        /// 開放されるアイテムがあるならば
        /// </summary>
        [DataMember]
        public string openItem;
        /// <summary>
        /// Free text; ItemData.comment substitutes DataSetDef.NULL when it is null.
        /// </summary>
        [DataMember]
        public string comment;
        /// <summary>
        /// Localized form of comment.
        /// </summary>
        [DataMember]
        public LocalizeData localizeComm;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ItemDataSet()
        {
            // Defaults give every reference field a value, so ItemData's ?? fallbacks only matter
            // after deserialization or Set leaves a null.
            index = DataSetDef.NONINDEX;
            id = DataSetDef.NULL;
            name = DataSetDef.NULL;
            localizeName = new LocalizeData();
            flags = DataSetDef.MIN_ITEMDATASET_FLAGS;
            rare = DataSetDef.MIN_ITEMDATASET_RARE;
            equipType = new EquipType();
            price = DataSetDef.MIN_ITEMDATASET_PRICE;
            sale = false;
            limit = DataSetDef.MIN_ITEMDATASET_LIMIT;
            material = DataSetDef.NULL;
            cost = DataSetDef.MIN_ITEMDATASET_LIMIT;
            // Both lists are created at their fixed counts, so the definition starts with list
            // objects rather than null.
            status = DataSetDef.SetInitialize<SkillData>(DataSetDef.ITEMDATASET_STATUS);
            attach = DataSetDef.SetInitialize<SkillData>(DataSetDef.ITEMDATASET_ATTACH);
            open = false;
            openItem = DataSetDef.NULL;
            comment = DataSetDef.NULL;
            localizeComm = new LocalizeData();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ItemDataSet(ItemDataSet dat)
        {
            // Relies on Set copying every field; a new field must be added to Set as well, or
            // copies will leave it at its default.
            Set(dat);
        }

        /// <summary>
        /// マッピング用
        /// </summary>
        public void Set(ItemDataSet dat)
        {
            index = dat.index;
            id = dat.id;
            name = dat.name;
            // LocalizeData and EquipType get new objects built from the source, so editing them on
            // the copy does not touch the source's objects.
            localizeName = new LocalizeData(dat.localizeName);
            flags = dat.flags;
            rare = dat.rare;
            equipType = new EquipType(dat.equipType);
            price = dat.price;
            sale = dat.sale;
            limit = dat.limit;
            material = dat.material;
            cost = dat.cost;
            status = DataSetDef.ListClassCopy(dat.status);
            attach = DataSetDef.ListClassCopy(dat.attach);
            open = dat.open;
            openItem = dat.openItem;
            comment = dat.comment;
            localizeComm = new LocalizeData(dat.localizeComm);
        }
    }



    /// <summary>
    /// Queryの前処理(データに前処理を噛ませる)
    /// </summary>
    [CsvPreDecoderEvent("LDItemDataSet")]
    public class ItemDataSetPreProcess : CsvPrePostProcessBass
    {
        /// <summary>
        /// Column positions of index, id and name within a split row; column 0 is checked for '#'.
        /// </summary>
        const int CONST_INDEX = 1;
        const int CONST_ID = 2;
        const int CONST_NAME = 3;
        /// <summary>
        /// Unity rich-text colour tags wrap the console message.
        /// </summary>
        string errStr = "<color=red>エラー　_index = {0}    _id = {1}    _name = {2}</color>";

        /// <summary>
        /// 読み込み時に一行ごとで呼ばれる
        /// </summary>
        public override object OnProcess(object obj, char spliter)
        {
            // A non-string or null input becomes null and is returned unchanged.
            var res = obj as string;
            var dst = new List<string>();
            var eList = new List<string>();
            var addEndString = res;

            if (!string.IsNullOrEmpty(res))
            {
                dst.AddRange(res.Split(spliter));

                // A row whose first column is empty or lacks '#' gets an error entry. Reading
                // columns 1 to 3 needs at least four columns, or the index access throws.
                if (string.IsNullOrEmpty(dst[0]) || dst[0].IndexOf("#") == -1)
                {
                    eList.Add(string.Format(errStr, dst[CONST_INDEX], dst[CONST_ID], dst[CONST_NAME]));
                    // Adds a second entry only when the id column is also empty.
                    if (string.IsNullOrEmpty(dst[CONST_ID])) eList.Add("　　　　<color=yellow>_idが空白です</color>");
                }

                // Logs only when both entries exist, meaning the first column failed and id is
                // empty. Otherwise the columns are rejoined with the same separator, so
                // "#1,A,Sword" comes back as "#1,A,Sword".
                if (eList.Count > 1)
                    foreach (var err in eList)
                        UnityEngine.Debug.Log(err);
                else
                    addEndString = string.Join(spliter.ToString(), dst.ToArray());
            }

            return addEndString;
        }
    }
    /// <summary>
    /// Post-decode hook. It hands the decoded object back as ItemDataSet, so anything of another
    /// type becomes null.
    /// </summary>
    [CsvPostDecoderEvent("LDItemDataSet")]
    public class ItemDataSetProcess : CsvPrePostProcessBass
    {
        public override object OnProcess(object obj, char spliter)
        {
            var res = obj as ItemDataSet;
            var ret = res;

            return ret;
        }
    }
    //--------------------------------------------------
    //--------------------------------------------------



    public class ItemDrop : DataSetBase
    {
        /// <summary>
        /// baseStr
        /// </summary>
        private string baseStr = "E{0:00}-{1:00}";

        /// <summary>
        /// Builds "E" + two-digit type + "-" + two-digit tier; typeNo 3 with rareCnt 2 gives
        /// "E03-02". Types above 12 take the tier from DROP13 indexed by rareCnt, so rareCnt must
        /// be a valid index there.
        /// </summary>
        public string MakeItemID(int typeNo, int rareCnt)
        {
            if (typeNo > 12)
                return string.Format(baseStr, typeNo, DataSetDef.DROP13[rareCnt]);
            return string.Format(baseStr, typeNo, rareCnt);
        }
        /// <summary>
        /// Type 14 with the tier capped at ITEM_RARE_COUNT; there is no lower bound.
        /// </summary>
        public string MakeIngotID(int rareCnt)
        {
            if (rareCnt > DataSetDef.ITEM_RARE_COUNT) rareCnt = DataSetDef.ITEM_RARE_COUNT;
            return string.Format(baseStr, 14, rareCnt);
        }
        /// <summary>
        /// Type 15 with the same tier cap.
        /// </summary>
        public string MakeFoodStuffID(int rareCnt)
        {
            if (rareCnt > DataSetDef.ITEM_RARE_COUNT) rareCnt = DataSetDef.ITEM_RARE_COUNT;
            return string.Format(baseStr, 15, rareCnt);
        }
        /// <summary>
        /// Type 13 with the same tier cap.
        /// </summary>
        public string MakeFoodEquipID(int rareCnt)
        {
            if (rareCnt > DataSetDef.ITEM_RARE_COUNT) rareCnt = DataSetDef.ITEM_RARE_COUNT;
            return string.Format(baseStr, 13, rareCnt);
        }


        /// <summary>
        /// Returns the dropped item's ID, or DataSetDef.NULL, and writes the roll range into
        /// rate[0] and rate[1], so rate needs at least two elements.
        /// </summary>
        public string GetDrop(DivisionData div, DivisionData enemydiv, ref List<int> rate)
        {
            var level = new List<int>();
            var cost = new List<int>();
            var treasureHunt = 0;
            int ecnt = 0;
            // Collects level and cost only for slots that pass CheckUnit. At least one must pass,
            // or the Max calls below throw on empty lists.
            for (var i = 0; i < enemydiv.divs.Count; i++)
                if (enemydiv.CheckUnit(i))
                {
                    CDebug.Logx(CDEnum.DATASET, "敵ユニットデータリスト：" + enemydiv.unit[i].unique);
                    level.Add(enemydiv.unit[i].LEVEL);
                    cost.Add(enemydiv.unit[i].cost);
                    ecnt++;
                }

            // The treasure bonus comes from the first entry of div.work.CalcR003.
            treasureHunt = div.work.CalcR003[0];
            CDebug.Logx(CDEnum.DATASET, "トレハン=" + div.work.CalcR003[0]);

            CDebug.Logx(CDEnum.DATASET, "level.Count=" + level.Count + " cost.Count=" + cost.Count + " 敵ユニット数：" + ecnt);

            // Example: top level 10, treasure 5, top cost 8 and 3 units give (10+5)*(8+3*2) = 210.
            var mrate = (level.Max() + treasureHunt) * (cost.Max() + (ecnt * 2));
            CDebug.Logx(CDEnum.DATASET, "ItemDrop.GetDrop()　userData.Flags[130]の参照フラグ番号（トレハン用）が分かり次第、コメントを外す");

            CDebug.Logx(CDEnum.DATASET, "レート=" + mrate);

            // Unity's integer Random.Range excludes the upper bound, so in the example the roll is
            // 105 to 209.
            var greate = mrate / 2;
            var rrate = UnityEngine.Random.Range(greate, mrate);
            CDebug.Logx(CDEnum.DATASET, "確定トレハンレート＝" + rrate);

            // The upper bound is ITEM_DROP_COUNT+1 because it is excluded, which makes
            // ITEM_DROP_COUNT itself reachable.
            int idrand = UnityEngine.Random.Range(0, DataSetDef.ITEM_DROP_COUNT + 1);
            CDebug.Logx(CDEnum.DATASET, "randID＝" + idrand);
            var id = DataSetDef.NULL;

            // The tier is the first DROPRATE index, starting at 1, whose threshold is above the
            // roll. If none is, i2 ends at DROPRATE.Count and that value is used as the tier.
            int i2 = 1;
            for (; i2 < ExtraConstants.DROPRATE.Count; i2++)
            {
                if (rrate < ExtraConstants.DROPRATE[i2])
                {
                    id = MakeItemID(idrand, i2);
                    break;
                }
            }
            if (i2 >= ExtraConstants.DROPRATE.Count)
                id = MakeItemID(idrand, i2);

            // The looked-up entry is changed in place below, so the count change lands on the
            // stored item.
            var item = itemDC.DicId[id];

            if (item != null)
            {
                CDebug.Logx(CDEnum.DATASET, item.id + ":" + item.name + "  idc.max=" + item.max + "  idc.limit=" + item.limit);

                // At the limit, the drop becomes a material of the same tier: type 13 rolls become
                // foodstuff (type 15) and every other type becomes an ingot (type 14).
                if (item.max >= item.limit)
                {
                    // 【修正：17.1月】ディクショナリへの状態保持が切れていた為、ここではデータセットの差し替え処理までを行い、
                    //　ユーザーデータは別の処理で行うように変更
                    id = (idrand == 13) ? MakeFoodStuffID(i2) : MakeIngotID(i2);
                    item = itemDC.DicId[id];
                    if (item != null) CDebug.Logx(CDEnum.DATASET, "上限に達したので素材で再作成　" + item.id + ":" + item.name + "  idc.max=" + item.max + "  idc.limit=" + item.limit);

                    if (item != null && item.max < item.limit)
                    {
                        // -1 marks an unreleased material. Its first drop releases the other items
                        // of its rarity and jumps the count straight to 1.
                        if (item.max == -1)
                        {
                            OpenRankItems(item.rare);
                            item.max = 1;
                        }
                        else
                        {
                            item.max++;
                        }
                    }
                    else
                    {
                        // The material is missing or also full, so nothing is counted and the
                        // caller gets DataSetDef.NULL.
                        id = DataSetDef.NULL;
                    }
                }
                else
                {
                    // Items with equipType id 14 release same-rarity items on every drop, not only
                    // the first.
                    if(item.equipType.id == 14)
                    {
                        OpenRankItems(item.rare);
                    }
                    // -1 goes to 1, skipping 0. No limit check is needed because this branch
                    // already knows max is below limit.
                    item.max = (item.max == -1) ? 1 : item.max + 1;
                }
            }
            // Reports the roll bounds, 105 and 210 in the example, with the upper bound being the
            // exclusive one.
            rate[0] = greate;
            rate[1] = mrate;

            // item can be the material that replaced the rolled item, or the full material whose
            // ID was cleared.
            if (item != null) CDebug.Logx(CDEnum.DATASET, "【" + item.id + "(" + item.name + ")】  総数：" + item.max + "  装備数：" + item.equips);

            return id;
        }
        /// <summary>
        /// Sets every saved item of rarity r that is still at -1 to 0, skipping equipType ids 13,
        /// 14 and 15. At 0 the open getter still does not latch.
        /// </summary>
        public static void OpenRankItems(int r)
        {
            foreach (var item in UserDataSet.Save.itemData.FindAll(a => a.rare == r && a.max == -1 && a.equipType.id != 13 && a.equipType.id != 14 && a.equipType.id != 15))
            {
                CDebug.Logx(CDEnum.DATASET, "解放アイテム[R=" + r + "]：" + item.name);
                item.max = 0;
            }
        }
    }



    /// <summary>
    /// Rank, experience and growth ceiling for one unit; level and MaxLevel are derived, not
    /// stored.
    /// </summary>
    [DataContract]
    public class LevelData : DataSetBase
    {
        /// <summary>
        /// 全体レベルに影響するSet
        /// </summary>
        [DataMember]
        private int _rank;

        /// <summary>
        /// 全体レベルに影響するSet
        /// </summary>
        [DataMember]
        private int _exp;
        /// <summary>
        /// 全体レベルに影響するSet
        /// </summary>
        [DataMember]
        private int _growth;

        /// <summary>
        /// Setリストのクラス（構造体）の値を返す、上限下限アリ
        /// </summary>
        [IgnoreDataMember]
        public int rank
        {
            // Clamps between MIN_LEVELDATA_RANK and MAX_LEVELDATA_RANK and writes the result back.
            get { return _rank = Math.Min(DataSetDef.MAX_LEVELDATA_RANK, Math.Max(DataSetDef.MIN_LEVELDATA_RANK, _rank)); }
            set { _rank = value; }
        }

        /// <summary>
        /// Uses the clamped exp, so level never exceeds MaxLevel.
        /// </summary>
        [IgnoreDataMember]
        public int level => GetLevel(exp);


        /// <summary>
        /// Setリストのクラス（構造体）の値を返す
        /// </summary>
        [IgnoreDataMember]
        public int exp
        {
            // Clamps to the range 0 through growth and writes the result back. While growth is 0,
            // exp always reads 0, so growth must be set before experience can stick.
            get { return _exp = Math.Min(growth, Math.Max(0, _exp)); }
            set { _exp = value; }
        }
        /// <summary>
        /// Setリストのクラス（構造体）の値を返す
        /// </summary>
        [IgnoreDataMember]
        public int growth
        {
            get { return _growth; }
            set { _growth = value; }
        }
        /// <summary>
        /// Level reached at the growth ceiling.
        /// </summary>
        [IgnoreDataMember]
        public int MaxLevel => GetLevel(growth);


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LevelData()
        {
            // Growth is derived from the starting rank's index, so a new record already has a
            // ceiling.
            _rank = DataSetDef.MIN_LEVELDATA_RANK;
            _exp = 0;
            SetGrowth();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LevelData(LevelData dat)
        {
            Set(dat);
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LevelData(params int[] args)
        {
            // Values map to rank, exp and growth in that order.
            Set(new List<int>(args));
        }

        /// <summary>
        /// コンストラクタ
        /// 生成時にセットして欲しい場合使う
        /// 初期で、ongrowth用のセットが使いにくく
        /// </summary>
        public LevelData(List<int> dat)
        {
            Set(dat);
        }

        /// <summary>
        /// g is a rank label, and the growth ceiling is looked up from it.
        /// </summary>
        public LevelData(int r, int e, string g)
        {
            Set(r, e, g);
        }
        /// <summary>
        /// コンストラクタを使い慣れない為、SetをOverRideする
        /// </summary>
        public void Set(int r, int e, string g)
        {
            // An unknown label gives index -1, and SetGrowth then yields 0. SetGrowth assigns
            // growth itself, and Set stores the same value again.
            Set(r, e, SetGrowth(DataSetDef.STR_UNITDATASET_RANK.FindIndex(a => a == g)));
        }

        /// <summary>
        /// マッピング用
        /// </summary>
        public void Set(LevelData dat)
        {
            // Reads the source through its clamping getters, so the copy gets clamped values. The
            // inline _exp assignment is overwritten by Set with the same number.
            Set(dat.rank, _exp = dat.exp, dat.growth);
        }
        public void Set(List<int> dat)
        {
            // Entries 0, 1 and 2 become rank, exp and growth.
            var list = DataSetDef.SetList(dat, 3, 0);
            Set(list[0], list[1], list[2]);
        }
        public void Set(int r, int e, int g)
        {
            // Stores raw values; the getters clamp them on the next read.
            _rank = r;
            _exp = e;
            _growth = g;
        }
        public int SetGrowth()
        {
            return SetGrowth(GetRankIndex());
        }
        public int SetGrowth(int rankIndex)
        {
            // Growth is the experience needed for the rank's growth level. An out-of-range index
            // gives 0, which also pins exp to 0.
            return growth = rankIndex > -1 && rankIndex < DataSetDef.LIST_UNITDATASET_GROWTHLEVEL.Count ? GetExp(DataSetDef.LIST_UNITDATASET_GROWTHLEVEL[rankIndex]) : 0;
        }
        public int GetRankIndex()
        {
            // Scans thresholds from the top down and stops at the first one rank reaches; below
            // all of them it ends at 0. With thresholds 0, 10 and 20, rank 15 gives 1 and rank 25
            // gives 2.
            var result = DataSetDef.LIST_UNITDATASET_RANK.Count - 1;
            for (; result > 0; result--)
            {
                if (rank >= DataSetDef.LIST_UNITDATASET_RANK[result])
                    break;
            }
            return result;
        }

        /// <summary>
        /// 経験値からレベルを返す（１０倍で計算）
        /// </summary>
        public int GetLevel(int ex)
        {
            // Inverse of GetExp: the root of ex over the coefficient, plus 1, then clamped. If the
            // coefficient were 10, ex 95 gives root 9.5 ≈ 3.08, so level 4.
            var result = (int)((DOUBLE)(float)(ex / ExtraConstants.LEVELUP_COEFFICIENT)).Sqrt + 1;
            result = Math.Min(DataSetDef.MAX_LEVELDATA_LEVEL, Math.Max(DataSetDef.MIN_LEVELDATA_LEVEL, result));
            return result;
        }
        /// <summary>
        /// 指定レベルの必要経験値を返す（１０倍で計算）
        /// </summary>
        public int GetExp(int lv)
        {
            // Levels 1 and below need no experience.
            if (lv <= 1) return 0;
            // With a coefficient of 10, level 4 needs 3*3*10 = 90.
            return (int)((lv - 1) * (lv - 1) * ExtraConstants.LEVELUP_COEFFICIENT);
        }
        /// <summary>
        /// 指定レベルの必要経験値を返す（１０倍で計算）
        /// </summary>
        public int SetExp(int lv)
        {
            // Goes through the exp setter raw, so a value above growth is cut back on the next
            // read.
            return exp = GetExp(lv);
        }
        public int SetGrowthExp(int lv)
        {
            // Sets growth and exp to the same value, leaving exp exactly at the cap and level
            // equal to MaxLevel.
            return growth = exp = GetExp(lv);
        }

        /// <summary>
        /// 現状の経験値の必要経験値内おける割合を千分率で出す
        /// </summary>
        public int NowExpPer()
        {
            // Progress within the current level, in units where RATE1000 is one full level.
            return NowExpPer(exp, level, level + 1);
        }
        /// <summary>
        /// 現状の経験値の必要経験値内おける割合を千分率で出す
        /// </summary>
        private int NowExpPer(int checkExp, int nowLevel, int NextLevel)
        {
            // With a coefficient of 10, exp 50 and level 3 give now 40, next 50 and pos 10, so
            // 1000*10/50 = 200.
            var now = GetExp(nowLevel);
            var next = GetExp(NextLevel) - now;
            var pos = checkExp - now;

            // When both levels need the same experience, for example levels 0 and 1, next is 0 and
            // the result is 0 instead of dividing by zero.
            return (next <= 0) ? 0 : DataSetDef.RATE1000 * pos / next;
        }
        /// <summary>
        /// 加算する経験値に該当する必要経験値内おける割合を千分率で出す
        /// </summary>
        public int CalcExpPer(int addExp)
        {
            // Each whole level crossed adds RATE1000, then the remainder inside the final level is
            // added. The total uses unclamped exp + addExp, ignoring growth and the level cap.
            var result = 0;
            var increment = 1;

            // With a coefficient of 10, exp 50 at level 3 plus 60 gives 110. That passes level 4's
            // 90 but not level 5's 160, so the loop runs once and increment ends at 2.
            while (exp + addExp >= GetExp(level + increment))
            {
                result += DataSetDef.RATE1000;
                increment++;
            }

            // In the example, NowExpPer(110, 4, 5) gives 1000*20/70 = 285, for a total of 1285.
            result += NowExpPer(exp + addExp, level + increment - 1, level + increment);

            return result;
        }
    }



    /// <summary>
    /// Japanese, English and Chinese versions of one piece of text.
    /// </summary>
    [DataContract]
    public class LocalizeData : DataSetBase
    {
        [DataMember]
        public string ja;
        [DataMember]
        public string en;
        [DataMember]
        public string zh;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LocalizeData()
        {
            // Every language starts as DataSetDef.NULL rather than null.
            ja = DataSetDef.NULL;
            en = DataSetDef.NULL;
            zh = DataSetDef.NULL;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LocalizeData(LocalizeData dat)
        {
            Set(dat);
        }

        /// <summary>
        /// マッピング用
        /// </summary>
        public void Set(LocalizeData dat)
        {
            // Copies the three string references; dat must not be null.
            ja = dat.ja;
            en = dat.en;
            zh = dat.zh;
        }
    }
}
