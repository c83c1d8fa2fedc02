/*
 * Supplies the employ screen's unit list: it counts employed units and picks the units to show for
 * each menu mode. The division and storage modes walk every slot of each division in save order
 * and turn slot values into units. The other modes filter the player's unit list by release state,
 * favourite flag or category. SetDivUnitData returns its argument unchanged.
 */
using CoreSystem;
using CoreSystem.Expander;
using DataSet;
using FunctionSets;
using System.Collections.Generic;
using System.Linq;

namespace EmployScene {
    /// <summary>
    /// 雇用画面のユニット一覧の相手：雇用中（release 1）と、生める解放済（release 0）のユニットを並べる
    /// （UnitListHandler.SetDataFilter の雇用の絞り込み employ[0] / employ[1] がこの二つを分け、登用は解放済の、退役は雇用中のユニットに限る）.
    /// </summary>
    public class UnitListEmployHandler : CoreMonoBehaviour, IUnitListHandler {
        /// <summary>ユニットカードで任意にDivUnitDataを作る.</summary>
        public DivUnitData SetDivUnitData(DivUnitData dv) {
            return dv;
        }
        /// <summary>出陣中・それ以外・全体の雇用中のユニット数.</summary>
        public int[] GetUnitCount() {
            List<UnitData> employed = UserDataSet.Save.unitData.player.FindAll(a => a.release == 1);
            int sc = employed.Count(a => a.GetStandby() >= 1);
            // Employed means release == 1. With 10 employed units, 4 of them with GetStandby() >=
            // 1, the result is [4, 6, 10].
            return new int[] { sc, employed.Count - sc, employed.Count };
        }
        /// <summary>表示方法ごとのユニット（師団・待機所の表示は各師団の 6 枠）.</summary>
        public List<UnitData> GetUnitList(UnitListHandler.MenuMode mode) {
            switch (mode) {
                case UnitListHandler.MenuMode.division:
                    // Empty slots hold -1 and come back as null, so the list keeps one element per
                    // slot and callers must handle null entries.
                    return UserDataSet.Save.divisions.player.SelectMany(d => d.divs).Select(Slot).ToList();
                case UnitListHandler.MenuMode.stor:
                    return UserDataSet.Save.divisions.playerStor.SelectMany(d => d.divs).Select(Slot).ToList();
            }
            // Each mode test has the form 'mode != X || condition', so only the matching mode's
            // filter applies. Any other mode keeps every unit with release 0 or 1.
            return UserDataSet.Save.unitData.player.FindAll(a => (a.release == 0 || a.release == 1)
                && (mode != UnitListHandler.MenuMode.favorite || a.favorite)
                && (mode != UnitListHandler.MenuMode.cate1 || a.category != 0)
                && (mode != UnitListHandler.MenuMode.cate2 || a.category == 0));
        }
        /// <summary>
        /// Turns a division slot value into a player unit, with -1 standing for an empty slot.
        /// </summary>
        private static UnitData Slot(int n) {
            return n != -1 ? UserDataSet.Save.unitData.GetPlayer(n) : null;
        }
    }
}
