/*
 * Holds the map screen's current selection: a selected town, a target town, and exactly three
 * division slots. It also keeps the last clicked slot index, the divisions left out of the
 * selection, and a list of reinforcement candidates. SetTown and the SetUnit overloads toggle the
 * selection. When they leave every slot and the town empty, they call Reset so that no partial
 * state remains. The remaining methods count, list, compact or lock the filled slots, and
 * SetReinDivision fills the reinforcement list from the saved enemy divisions.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

namespace DataSet
{
    public class UIMapData
    {
        /// <summary>
        /// Returns 2 if any of the three slots holds a division, otherwise 1 if a town is selected,
        /// otherwise 0; units take priority over the town.
        /// </summary>
        public int IsSelect 
        { 
            get {
                int ret = 0;
                if (selectUnit[0] != null ||
                    selectUnit[1] != null ||
                    selectUnit[2] != null)
                    {
                    ret = 2;
                    }
                else if (selectTown != null)
                    {
                    ret = 1;
                    }  
                return ret;
            }
        }
        public bool[] IsUnitSelect
        {
            get
            {
                // Builds a new array on every read, so writing into the result does not change the
                // selection.
                bool[] b = new bool[3];
                for (int ii = 0; ii < 3; ii++)
                {
                    b[ii] = selectUnit[ii] != null;
                }

                return b;
            }
        }

        public MapData selectTown { get; set; }
        public MapData targetTown { get; set; }
        /// <summary>
        /// Always three slots, indexed 0 to 2; a null slot is empty. Every loop in the class
        /// assumes this length.
        /// </summary>
        public DivisionData[] selectUnit;
        public int selectIndex { get; set; }
        public int enemyType { get; set; }
        public List<DivisionData> reinDivision;
        public List<DivisionData> unselectUnit;

        public UIMapData()
        {
            selectTown = null;
            targetTown = null;
            selectUnit = new DivisionData[3];
            // -1 means no slot has been picked.
            selectIndex = -1;
            enemyType = 0;
            reinDivision = new List<DivisionData>();
            unselectUnit = new List<DivisionData>();
        }

        /// <summary>
        /// Town and division objects are shared with d; only the slot array is new, and the two
        /// lists are rebuilt through DataSetDef.ListClassCopy.
        /// </summary>
        public void Set(UIMapData d)
        {
            selectTown = d.selectTown;
            targetTown = d.targetTown;
            selectUnit = new DivisionData[] { d.selectUnit[0], d.selectUnit[1], d.selectUnit[2] };
            selectIndex = d.selectIndex;
            enemyType = d.enemyType;
            reinDivision = DataSetDef.ListClassCopy(d.reinDivision);
            unselectUnit = DataSetDef.ListClassCopy(d.unselectUnit);
        }

        /// <summary>
        /// Clears the slots, unselectUnit and selectIndex, but keeps both towns and reinDivision;
        /// Reset extends this by also clearing the towns.
        /// </summary>
        public void ResetUnit() 
        {
            Debug.Log("UIMapData.ResetUnit()".Red());
            for (int i = 0; i < 3; i++)
            {
                selectUnit[i] = null;
            }
            unselectUnit.Clear();
            selectIndex = -1;
        }

        public void Log()
        {
            Debug.Log("selectTown= " + selectTown);
            Debug.Log("targetTown= " + targetTown);
            for (int i = 0; i < 3; i++)
            {
                Debug.Log("selectUnit["+ i +"]= " + selectUnit[i]);
            }
            Debug.Log("selectIndex= " + selectIndex);
            Debug.Log("enemyType= " + enemyType);
        }

        public void Reset()
        {
            selectTown = null;
            targetTown = null;
            ResetUnit();
        }

        /// <summary>
        /// Always empties the three slots, then toggles the town: picking a different town selects
        /// it, and picking the selected town again deselects it. When nothing remains selected,
        /// Reset also clears targetTown.
        /// </summary>
        public void SetTown(MapData m)
        {
            Debug.Log("SetTown".Field(m));
            if (selectUnit[0] != null ||
                selectUnit[1] != null ||
                selectUnit[2] != null)
                {
                for (int i = 0; i < 3; i++)
                {
                    selectUnit[i] = null;
                }
                selectTown = selectTown != m ? m : null;
            }
            else
            {
                for (int i = 0; i < 3; i++)
                {
                    selectUnit[i] = null;
                }
                selectTown = selectTown != m ? m : null;
            }
            if (selectTown == null &&
                selectUnit[0] == null &&
                selectUnit[1] == null &&
                selectUnit[2] == null) Reset();
        }

        public void SetSelectTown(MapData m)
        {
            selectTown = m;
        }

        /// <summary>
        /// In a player town (dominion PLYER_DOMINION) slot n toggles on its own, so several slots
        /// can be filled at once: [A,null,null] plus B in slot 1 gives [A,B,null]. Elsewhere only
        /// one slot may be filled: picking B in slot 1 gives [null,B,null], and picking B there
        /// again empties every slot. If all three end up empty, Reset runs after selectIndex is
        /// set, so the index ends at -1.
        /// </summary>
        public void SetUnit(MapData m, int n, DivisionData d)
        {
            selectTown = m;
            if (m.dominion == DataSetDef.PLYER_DOMINION) selectUnit[n] = selectUnit[n] != d ? d : null;
            else
            {
                if (selectUnit[n] != d)
                {
                    for (int i = 0; i < 3; i++)
                    {
                        selectUnit[i] = i == n ? d : null;
                    }
                }
                else
                {
                    for (int i = 0; i < 3; i++)
                    {
                        selectUnit[i] = null;
                    }
                }
            }
            selectTown = m;
            selectIndex = n;
            if (selectUnit[0] == null &&
                selectUnit[1] == null &&
                selectUnit[2] == null) Reset();
        }

        /// <summary>
        /// Same toggling as the single-division overload, but d holds the candidate division for
        /// each slot and d[n] is the one clicked. Afterwards unselectUnit is rebuilt from the
        /// candidates whose slot is empty. For example, with d=[A,B,C] in a player town and slots
        /// [A,B,null], clicking slot 1 gives [A,null,null] and unselectUnit [B,C].
        /// </summary>
        public void SetUnit(MapData m, int n, DivisionData[] d)
        {
            selectTown = m;
            if (m.dominion == DataSetDef.PLYER_DOMINION) selectUnit[n] = selectUnit[n] != d[n] ? d[n] : null;
            else
            {
                if (selectUnit[n] != d[n])
                {
                    for (int i = 0; i < 3; i++)
                    {
                        selectUnit[i] = i == n ? d[n] : null;
                    }
                }
                else
                {
                    for (int i = 0; i < 3; i++)
                    {
                        selectUnit[i] = null;
                    }
                }
            }
            unselectUnit.Clear();
            for (int i = 0; i < 3; i++)
            {
                if (selectUnit[i] == null && d[i] != null) unselectUnit.Add(d[i]);
            }
            selectTown = m;
            selectIndex = n;
            // When the selection becomes empty, Reset also clears the unselectUnit list built just
            // above.
            if (selectUnit[0] == null &&
                selectUnit[1] == null &&
                selectUnit[2] == null) Reset();
            // Logs slot ids in order, with "null" for empty slots, followed by the ids of the
            // unselected divisions.
            var log = "selectUnit = ";
            for (int i = 0; i < 3; i++)
            {
                log += selectUnit[i] != null ? selectUnit[i].id + ":" : "null:";
            }
            Debug.Log(log);
            log = "unselectUnit = ";
            for (int i = 0; i < unselectUnit.Count; i++)
            {
                log += unselectUnit[i].id + ":";
            }
            Debug.Log(log);
        }

        public void SetTargetTown(MapData m)
        {
            targetTown = m;
        }

        public int GetDivisionCount()
        {
            int r = 0;
            for (int i = 0; i < 3; i++)
            {
                if (selectUnit[i] != null) r++;
            }
            return r;
        }

        public List<DivisionData> GetDivisions()
        {
            List<DivisionData> r = new List<DivisionData>();
            for (int i = 0; i < 3; i++)
            {
                if (selectUnit[i] != null) r.Add(selectUnit[i]);
            }
            return r;
        }

        /// <summary>
        /// Per-slot land value of each selected division, with -1 marking an empty slot.
        /// </summary>
        public int[] GetLands()
        {
            int[] r = new int[3];
            for (int i = 0; i < 3; i++)
            {
                if (selectUnit[i] != null) r[i] = selectUnit[i].land;
                else r[i] = -1;
            }
            return r;
        }

        /// <summary>
        /// Fills the slots from the start of dv; entries after the third are ignored, and slots
        /// beyond dv.Count become null.
        /// </summary>
        public void SetDivisions(List<DivisionData> dv)
        {
            List<DivisionData> r = new List<DivisionData>();
            for (int i = 0; i < 3; i++)
            {
                if (i < dv.Count) selectUnit[i] = dv[i];
                else selectUnit[i] = null;
            }
        }

        /// <summary>
        /// Removes dv from the slots and compacts the rest toward slot 0, keeping their order. For
        /// example, [A,null,B] with A removed becomes [B,null,null].
        /// </summary>
        public void RemoveDivisions(DivisionData dv)
        {
            List<DivisionData> r = new List<DivisionData>();
            for (int i = 0; i < 3; i++)
            {
                if (selectUnit[i] != null && selectUnit[i] != dv) r.Add(selectUnit[i]);
            }
            for (int i = 0; i < 3; i++)
            {
                if (i < r.Count) selectUnit[i] = r[i];
                else selectUnit[i] = null;
            }
        }

        /// <summary>
        /// Keeps only the selected divisions whose IsPosition is true, compacted toward slot 0 in
        /// their original order.
        /// </summary>
        public void RemoveDivisions()
        {
            List<DivisionData> r = new List<DivisionData>();
            for (int i = 0; i < 3; i++)
            {
                if (selectUnit[i] != null && selectUnit[i].IsPosition) r.Add(selectUnit[i]);
            }
            for (int i = 0; i < 3; i++)
            {
                if (i < r.Count) selectUnit[i] = r[i];
                else selectUnit[i] = null;
            }
        }

        /// <summary>
        /// Sets enable to false on each selected division object; the objects may be shared through
        /// Set, so other holders see the change too.
        /// </summary>
        public void SetLockDivision()
        {
            for (int i = 0; i < 3; i++)
            {
                if (selectUnit[i] != null) selectUnit[i].enable = false;
            }
        }

        /// <summary>
        /// True when no filled slot holds a division with enable false; also true when every slot
        /// is empty.
        /// </summary>
        public bool IsUnLockDivisions
        {
            get {
                for (int i = 0; i < 3; i++)
                {
                    if (selectUnit[i] != null && !selectUnit[i].enable) return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Replaces reinDivision with the saved enemy divisions that are leaders, have IsPosition
        /// false and have reinforcements of 0, and returns how many were found.
        /// </summary>
        public int SetReinDivision()
        {
            reinDivision.Clear();
            var dv = UserDataSet.Save.divisions.enemy.FindAll(x => x.IsLeader && !x.IsPosition && x.reinforcements == 0);
            reinDivision.AddRange(dv);
            CDebug.Logx(CDEnum.MAP, "SetReinDivisions={0}", reinDivision.Count);
            return reinDivision.Count;
        }
    }
}
