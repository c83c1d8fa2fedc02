/*
 * Works on the save data in UserDataSet.Save to price, create and retire player units, with
 * employData as the state shared by every step. OnOpenCheck unlocks items and units whose
 * unlocking item is already open. GetCost turns the selected medals, the unit's recipe and the
 * held medal counts into an EmployCost, which ErrorCheck compares with held medals and resources
 * before CreatePayed deducts them. OnCreateUnit and OnRejectUnit each have a form that changes
 * employData.selectUnit and then recomputes employData.cost and status, and a form that runs the
 * same steps on new UnitData(ud) and returns it. SetEmployStatus uses the second form to preview
 * stats.
 */
using System.Collections.Generic;
using UnityEngine;
using DataSet;
using CoreSystem;


/// <summary>
/// 産
/// </summary>
namespace FunctionSets
{
    /// <summary>
    /// Holds the employment parameters and the dialog text, and exposes the cost, check, create,
    /// retire and payment steps used for unit creation.
    /// </summary>
    public class EmployFunction : FunctionSetBase
    {
        //EmployFunction関数用に用意している雇用パラメータ
        public EmployData employData = new EmployData();

        //退役チェック用テキスト
        public string OnRejectUnitDialog = "退役させますか？";

        public EmployFunction()
        {
        }

        //必要に応じて処理をここに記述
        public void OnOpenCheck()
        {
            Debug.Log("LDRecipeDataSet.Instance = " + LDRecipeDataSet.Instance);

            // Items are keyed by id and empty ids are skipped; Dictionary.Add throws if two items
            // share the same non-empty id.
            var tmp_item = new Dictionary<string, ItemData>();
            //アイテム情報を作成
            foreach (var item in UserDataSet.Save.itemData)
            {
                if (!item.id.IsEmpty())
                {
                    tmp_item.Add(item.id, item);
                }
            }
            //レシピ情報を作成
            var tmp_recipe = new Dictionary<int, RecipeDataSet>();
            foreach (var recipe in LDRecipeDataSet.Instance)
            {
                // Only the first recipe seen for each index is kept, so later duplicates are
                // ignored.
                if (!tmp_recipe.ContainsKey(recipe.index))
                {
                    tmp_recipe.Add(recipe.index, recipe);
                }
            }
            //アイテム録の一部解放状態をチェックし、解放状態ならば解放状態を設定する。
            for (var i = 0; i < UserDataSet.Save.itemData.Count; i++)
            {
                var data = UserDataSet.Save.itemData[i];
                // One forward pass: an item opened earlier in the list can open a later one in the
                // same call, but not an earlier one. A non-empty openItem must name an item in
                // tmp_item, or the indexer throws.
                if (!data.open && !data.openItem.IsEmpty() && tmp_item[data.openItem].open)
                {
                    data.open = true;
                }
            }

            //産録の一部解放状態をチェックし、解放状態ならば解放状態を設定する。
            for (var i = 0; i < UserDataSet.Save.unitData.player.Count; i++)
            {
                var data = UserDataSet.Save.unitData.player[i];
                // A unit with release -1 moves to 0 once its recipe's openItem is open; units
                // without a recipe stay unchanged.
                if (data.release == -1 && tmp_recipe.ContainsKey(data.index))
                {
                    var recipe = tmp_recipe[data.index];
                    if (!recipe.openItem.IsEmpty() && tmp_item[recipe.openItem].open)
                    {
                        data.release = 0;
                    }
                }
            }
        }

        /// <summary>
        /// 産レア度を取得を取得
        /// </summary>
        public int GetEvaluation(UnitData ud)
        {
            // Returns -1 for every input; ud is not read.
            var ret = -1;

            return ret;
        }

        /// <summary>
        /// 雇用コストを取得
        /// </summary>
        public EmployData.EmployCost GetCost(UnitData ud)
        {
            // A null unit gets an empty EmployCost with all fields at their defaults.
            var ret = new EmployData.EmployCost();
            if (ud != null)
            {
                //勲章数のチェックし、現在保持している個数+作成ユニットで必要な個数を除算して、保持個数を超えていた場合は補てん勲章とする。
                var medal = new int[41];

                //勲章の確認
                for (var i = 0; i < 2; i++)
                {
                    // Each of the two selected medal slots adds one to the slot index that
                    // GetMedalId returns for it.
                    if (employData.medal[i] != null)
                    {
                        var id = EmployData.GetMedalId(employData.medal[i]);
                        medal[id]++;
                    }
                }

                //レシピを参照して必要な合体勲章数分を追加する
                var recipe = LDRecipeDataSet.Instance.Find(e => e.index == ud.index);
                if (recipe != null)
                {
                    for (var i = 0; i < recipe.magna.Count; i++)
                    {
                        if (recipe.magna[i] > 0)
                        {
                            medal[i] += recipe.magna[i];
                        }
                    }
                }

                //システム所持勲章数と要求勲章数を比較し、補填勲章を追加する
                int payfame = 0;
                for (var i = 0; i < medal.Length; i++)
                {
                    // Slot i maps to item id "E17-" plus i+1 as two digits, e.g. slot 0 is
                    // "E17-01" and slot 40 is "E17-41". The item must exist, or data is null on
                    // the next line.
                    var item = "E17-" + string.Format("{0:00}", i +1);
                    ItemData data = UserDataSet.Save.itemData.Find(e => e.id == item); //勲章はUserDataのitemData内に入っているので
                    // Need above the held count is moved to slot 0 and charged at the item's
                    // price. Example: need 5, hold 3, price 10 gives tmp 2, medal[0] += 2 and
                    // payfame += 20. medal[i] itself keeps 5, so AddMedalCost still gets the full
                    // need. Slot 0 is processed first, so amounts added to it later are not capped
                    // here; ErrorCheck compares addmedal with the E17-01 count.
                    if (medal[i] > data.max)
                    {
                        int tmp = medal[i] - data.max;
                        medal[0] += tmp;
                        payfame += tmp * data.price;
                    }
                    if (medal[i] > 0)
                    {
                        ret.AddMedalCost(data.id, medal[i], data.max);
                        // Counts required medals whose item is not yet open; ErrorCheck rejects
                        // any cost with submedal above zero.
                        if (data.open == false)
                        {
                            ret.submedal++;
                        }
                    }
                }


                // addmedal holds slot 0's own need plus every overflow moved into it.
                ret.addmedal = medal[0];
                ret.addcost = payfame;

                // pay -1 means no fee. Otherwise EmployCost prices the fee from
                // employData.selectUnit and not from ud, and it also rewrites employData.rank.
                ret.addpay = ud.pay == -1 ? 0 : EmployCost();
                ret.addpaytype = ud.unitDatas.pay;
                ret.addlp = ud.cost;
                UnityEngine.Debug.Log("ret.addpaytype=" + ret.addpaytype);
            }

            return ret;
        }

        /// <summary>
        /// レシピにて指定したグロースに達しているかを判定する
        /// </summary>
        public bool GetEmployGrowth(UnitData ud, ItemData im)
        {
            var ret = false;
            // The growth letter sets the highest accepted rarity: E up to 2, D 3, C 4, B 5, A 6, S
            // anything below 10. Any other value accepts every item. Example: growth "C" accepts
            // rare 4 and rejects rare 5.
            switch (ud.unitDatas.growth)
            {
                case "E":
                    ret = im.rare <= 2;
                    break;
                case "D":
                    ret = im.rare <= 3;
                    break;
                case "C":
                    ret = im.rare <= 4;
                    break;
                case "B":
                    ret = im.rare <= 5;
                    break;
                case "A":
                    ret = im.rare <= 6;
                    break;
                case "S":
                    ret = im.rare < 10;
                    break;
                default:
                    ret = true;
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Tier from the heroine at index n in _user: chaos gives 5, otherwise count 21+ gives 4,
        /// 16–20 gives 3, 11–15 gives 2, 5–10 gives 1, and below 5 gives 0.
        /// </summary>
        public int GetEmployState(int n)
        {
            var ret = 0;

            if (_user.heroineData[n].spawns.chaos)
            {
                ret = 5;
            }
            else if (_user.heroineData[n].spawns.count >= 21)
            {
                ret = 4;
            }
            else if (_user.heroineData[n].spawns.count >= 16)
            {
                ret = 3;
            }
            else if (_user.heroineData[n].spawns.count >= 11)
            {
                ret = 2;
            }
            else if (_user.heroineData[n].spawns.count >= 5)
            {
                ret = 1;
            }

            return ret;
        }

        /// <summary>
        /// Same tiers as the index form, read from the given HeroineData.
        /// </summary>
        public int GetEmployState(HeroineData hd)
        {
            var ret = 0;
            if (hd.spawns.chaos)
            {
                ret = 5;
            }
            else if (hd.spawns.count >= 21)
            {
                ret = 4;
            }
            else if (hd.spawns.count >= 16)
            {
                ret = 3;
            }
            else if (hd.spawns.count >= 11)
            {
                ret = 2;
            }
            else if (hd.spawns.count >= 5)
            {
                ret = 1;
            }

            return ret;
        }

        /// <summary>
        /// 計算を行う関数
        /// </summary>
        public int EmployCost()
        {
            // Rank is 10 plus the rank of every non-null title, and it is stored in
            // employData.rank. The fee is (rank + 5) × (selectUnit.cost + 2)². Example: titles of
            // rank 2 and 3 give rank 15, then 20; cost 1 gives cnt 3, so the fee is 20 × 9 = 180.
            var ret = 0;
            int cnt;

            //選択している称号の等級から雇用基準コストを算出する
            ret = 10;
            for (var i = 0; i < employData.titles.Length; i++)
            {
                if (employData.titles[i] != null)
                {
                    ret += employData.titles[i].rank;
                }
            }

            employData.rank = ret;
            Debug.Log("産卵ユニットの等級値：" + employData.rank);

            ret += 5;
            cnt = employData.selectUnit.cost + 2;
            Debug.Log("雇用コスト：" + ret * cnt * cnt);

            return ret * cnt * cnt;
        }


        /// <summary>
        /// 産さんステータス計算リフレッシュ
        /// </summary>
        public void CalcStatus(UnitData ud)
        {
            ud.GetStatusRefresh(ud.dominion);
        }

        /// <summary>
        /// 産さんのステータス計算リフレッシュ用　産む母を取得
        /// </summary>
        private int GetMotherIndex(UnitData ud)
        {
            // Returns DataSetDef.NONINDEX whatever the mother index is.
            return GetMotherIndex(ud, employData.heroineData.mother);
        }
        private int GetMotherIndex(UnitData ud, int heroinIndex)
        {
            return DataSetDef.NONINDEX;
        }

        /// <summary>
        /// RF側ボーナス値セット
        /// </summary>
        public int SetMotherBonus(UnitData ud)
        {
            // Both overloads return DataSetDef.NONINDEX and change nothing.
            return DataSetDef.NONINDEX;
        }
        public int SetMotherBonus(UnitData ud, int heroinIndex)
        {
            return DataSetDef.NONINDEX;
        }

        /// <summary>
        /// Clears the selected unit's bonus and parent link; the overload below does the same for a
        /// given unit.
        /// </summary>
        private void ResetMotherBonus()
        {
            employData.selectUnit.motherBonus = 0;
            employData.selectUnit.parent = DataSetDef.NONINDEX;
        }

        private void ResetMotherBonus(UnitData ud)
        {
            ud.motherBonus = 0;
            ud.parent = DataSetDef.NONINDEX;
        }

        /// <summary>
        /// 称号を登録
        /// </summary>
        private void SetTitle(UnitData ud)
        {
            // Titles are always cleared first and reapplied only when there are at most two, each
            // in the slot matching its array position. With more than two titles, or a null array,
            // the unit ends with no titles.
            ud.DelSkillTitleAll();
            if (employData.titles != null && employData.titles.Length <= 2)
            {
                for (int i = 0; i < employData.titles.Length; i++)
                {
                    if (employData.titles[i] != null)
                    {
                        ud.SetSkillTitleSkill(i, employData.titles[i].index, employData.titles[i]);
                    }
                }
            }
        }

        /// <summary>
        /// 称号をリセット
        /// </summary>
        private void ResetTitle()
        {
            employData.selectUnit.DelSkillTitleAll();
        }

        private void ResetTitle(UnitData ud)
        {
            ud.DelSkillTitleAll();
        }

        //基本的に以下に直接自クラス内関数の呼び出しコードを記述せず自クラスの任意の関数を呼び出して処理すること（見やすくするため）

        /// <summary>
        ///　★産む
        /// </summary>
        public void OnCreateUnit()
        {
            // Creation runs before UpdateEmployData, so the recomputed cost and status reflect the
            // changed selectUnit.
            UnityEngine.Debug.Log("産卵");
            OnCreateUnitProc(employData.selectUnit);

            UpdateEmployData();
        }
        public UnitData OnCreateUnit(UnitData ud)
        {
            Debug.Log("産卵チェック  " + ud.unique);
            // Works on new UnitData(ud) and returns it, so callers such as SetEmployStatus get the
            // created result without calling the selectUnit path.
            UnitData nud = new UnitData(ud);
            OnCreateUnitProc(nud);
            return nud;
        }
        private void OnCreateUnitProc(UnitData ud)
        {
            // The INIT_EMPLOY check must run before employ is incremented below, so only the first
            // creation resets loyalty to INIT_VALOR.
            ud.SetRelease(1);
            ud.unique = employData.unique;
            employData.unique = ud.unique;
            if (ud.employ == DataSetDef.INIT_EMPLOY)
            {
                ud.loyalty = ExtraConstants.INIT_VALOR;
            }
            ud.SetValor();


            //スキルのセット
            SetTitle(ud);
            ud.employ++;

            // Status is refreshed last so it sees the new titles and valor.
            ud.hp.SetNow1();

            CalcStatus(ud);
            UnityEngine.Debug.Log("standby = " + ud.standby + "    release = " + ud.release);
        }

        /// <summary>
        ///　★退役する
        /// </summary>
        public void OnRejectUnit()
        {
            UnityEngine.Debug.Log("退役");
            OnRejectUnitProc(employData.selectUnit);

            UpdateEmployData();
        }
        public UnitData OnRejectUnit(UnitData ud)
        {
            Debug.Log("退役チェック");
            UnitData nud = new UnitData(ud);
            OnRejectUnitProc(nud);
            return nud;
        }
        /// <summary>
        /// 退役の共通処理を追加
        /// </summary>
        public void OnRejectUnitProc(UnitData ud)
        {
            // Retirement restores full HP without battle bonuses, sets release 0, drops all titles
            // and refreshes status for the unit's dominion.
            ud.hp.ClearBattleMax();
            ud.hp.Full();
            ud.SetRelease(0);
            ResetTitle(ud);
            ud.GetStatusRefresh(ud.dominion);
        }


        /// <summary>
        /// 産さんの雇用情報も更新
        /// 雇い、退職の際に呼び出される
        /// //選択中の産さんのコストも更新
        /// </summary>
        public void UpdateEmployDataCost()
        {
            //数値の再計算を行ってコストに保存しなおす
            employData.cost = GetCost(employData.selectUnit);
        }

        //選択中の産さんの情報更新
        public void UpdateEmployData()
        {
            UpdateEmployDataProc(employData.selectUnit);
        }
        private void UpdateEmployDataProc(UnitData ud)
        {
            //数値の再計算を行ってコストに保存しなおす
            employData.cost = GetCost(ud);
            // GetCost runs first; it sets employData.rank through EmployCost, and SetEmployStatus
            // then reads that rank.
            employData.status = SetEmployStatus(ud);
        }

        /// <summary>
        /// UnitData ud = 雇用産
        /// EmployStatus　ステータス
        /// 産さんの合計ステータスで表示する用に使います。
        /// </summary>
        private EmployData.EmployStatus SetEmployStatus(UnitData ud)
        {
            var tmp = new EmployData.EmployStatus();
            if (ud != null)
            {
                // Stats are read from a created unit built from ud. tmp.cost calls EmployCost
                // again, which sets employData.rank once more after tmp.rank was copied.
                var nUd = OnCreateUnit(ud);
                if (nUd != null)
                {
                    tmp.divine = nUd.divine.ToArray();
                    tmp.rank = employData.rank;

                    tmp.pow = nUd.POW;
                    tmp.def = nUd.DEF;
                    tmp.spd = nUd.SPD;
                    tmp.wis = nUd.WIS;

                    tmp.special = nUd.special;
                    tmp.cost = EmployCost();
                }

                return tmp;
            }

            return tmp;
        }

        //親情報と母親情報の整合性を確認する
        public bool ErrorCheckParentMother()
        {
            // Returns true when both objects exist and the unit's parent does not match the
            // heroine's mother.
            return employData.selectUnit != null && employData.heroineData != null && (employData.selectUnit.parent != employData.heroineData.mother);
        }

        public bool ErrorCheckParent()
        {
            // Returns true only for a selected unit at release 0, the state that OnRejectUnitProc
            // and OnOpenCheck set.
            return employData.selectUnit != null && employData.selectUnit.release == 0;
        }

        /// <summary>
        /// エラーチェック
        /// 問題ないかの確認
        /// </summary>
        /// <returns></returns>
        public bool ErrorPreCheck()
        {
            // True only when ErrorCheck finds no error.
            return (ErrorCheck().IsEmpty());
        }
        public string ErrorCheck()
        {
            // Checks run in order and only the first failure is reported: parent state, unopened
            // medals, compensation medals against the E17-01 count, the compensation fee against
            // resource 2, then each of the four resource totals.
            var ret = "";

            //コスト確認
            var lost = employData.cost.GetTotal();

            if (!ErrorCheckParent())
            {
                ret = "error001";
            }
            else if (employData.cost.submedal > 0)
            {
                //エラー勲章
                //既所持勲章の詳細データが抜けた時に
                ret = "error003";
            }
            else if (UserDataSet.Save.itemData.Find(e => e.id == "E17-01").max < employData.cost.addmedal)
            {
                //エラー勲章
                //合計勲章所持数制限を超えたと判定された時に
                ret = "error003";
            }
            else if (UserDataSet.Save.forceData.resource[2].now < employData.cost.addcost)
            {
                //エラー補填
                ret = "error004";
            }
            else if (UserDataSet.Save.forceData.resource[0].now < lost[0])
            {
                ret = "error005";
            }
            else if (UserDataSet.Save.forceData.resource[1].now < lost[1])
            {
                ret = "error005";
            }
            else if (UserDataSet.Save.forceData.resource[2].now < lost[2])
            {
                ret = "error005";
            }
            else if (UserDataSet.Save.forceData.resource[3].now < lost[3])
            {
                ret = "error005";
            }

            //エラー文生成
            if (!string.IsNullOrEmpty(ret))
            {
                // The error code is used as a key into the "scene_employ" text resources, and the
                // looked-up message is returned.
                return TextResource.Get("scene_employ", ret, false);
            }

            //エラーなし
            return "";
        }


        public void SetPointNow(int lp)
        {
            // Sets pointNow to lp for every heroine that GetHeroine(false) returns.
            foreach (var hero in UserDataSet.Save.heroineData.GetHeroine(false))
            {
                hero.spawns.pointNow = lp;
            }
        }

        public void TurnPointNowAdd(int lp)
        {
            foreach (var hero in UserDataSet.Save.heroineData.GetHeroine(false))
            {
                // Only heroines whose spawns are open receive the per-turn addition.
                if (hero.spawns.open)
                {
                    hero.spawns.TurnPointNowAdd(lp);
                }

            }
        }

        /// <summary>
        /// 支払いをに以下数字をクラスマネージャーに反映させる
        /// //所持資源に雇用パラメータから支払分のコストを減らす
        /// </summary>
        public void CreatePayed()
        {
            //所持勲章の引き落とし
            for (var i = 0; i < employData.cost.medals.Count; i++)
            {
                // Each paid medal must exist in itemData. Its count drops by the amount paid but
                // never below zero; for example, holding 2 and paying 3 leaves 0.
                var data = UserDataSet.Save.itemData.Find(e => e.id == employData.cost.medals[i].id);

                //読み込んでる数が足りてると思って0を入れたらデータ0になるミスの抑止
                data.max = data.max < employData.cost.medals[i].pay ? 0 : data.max - employData.cost.medals[i].pay;
            }

            //補填勲章の引き落とし
            UserDataSet.Save.itemData.Find(e => e.id == "E17-01").max -= employData.cost.addmedal;

            //資源の支払い
            var lost = employData.cost.GetTotal();

            // The first four resources each lose their share of the total, so GetTotal must return
            // at least four values.
            for (var i = 0; i < 4; i++)
            {
                UserDataSet.Save.forceData.resource[i].now -= lost[i];
            }

            //LPの支払い
            if (employData.IsheroineData)
            {
                // The LP cost and the use count change only when a heroine is set. The count feeds
                // the GetEmployState tiers.
                employData.heroineData.spawns.pointNow -= employData.cost.addlp;
            }

            //使って回数計測
            if (employData.IsheroineData)
            {
                employData.heroineData.spawns.count++;
            }
        }



        /// <summary>
        /// 指定ユニットに親を割り当てる
        /// </summary>
        public void UpdataEmployParent()
        {
            // Gives parent 0 to this fixed list of unit ids.
            UpdataEmployParent(0, "m0006", "m0021", "m0056", "m0176", "m0284", "m0354", "m0365", "m0014", "m0067", "m0036", "m0013", "m0000", "m0043", "m0044", "m0028", "m0037");
        }


        /// <summary>
        /// int 親に指定する数値
        /// params 対象ユニットのID
        /// </summary>
        private void UpdataEmployParent(int parent, params string[] upid)
        {
            for (int i = 0; i < upid.Length; i++)
            {
                UnitData ud = UserDataSet.Save.unitData.player.Find(e => e.id == upid[i]);
                // Ids with no matching unit are skipped. A unit is changed only if it is unlocked
                // (release ≥ 0), never employed and has no parent. Setting employ to 1 means a
                // second call leaves it alone.
                if (ud != null && ud.release >= 0 && ud.employ == 0 && ud.parent == DataSetDef.NONINDEX)
                {
                    ud.employ = 1;
                    ud.parent = parent;
                }
            }
        }

    }
}
