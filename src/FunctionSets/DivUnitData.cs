/*
 * Carries one slot assignment while division data is being built: an optional division, an
 * optional unit, the slot number and position, a token, a leader flag and two lock flags, with -1
 * meaning unset.
 */
using DataSet;

namespace FunctionSets
{
    ///<summary>
    ///部隊配属データの構築に利用するコンテナクラス
    ///</summary>
    public class DivUnitData
    {
        public DivisionData division;
        public UnitData unit;
        /// <summary>
        /// num is 0-based and -1 until assigned; nump adds 1, so num 0 reads as 1.
        /// </summary>
        public int num;
        public int pos;
        public string token;
        public bool leader;
        public int mother;
        public bool[] numLock;

        /// <summary>1始まりの番号</summary>
        public int nump
        {
            get { return num + 1; }
        }

        /// <summary>DIVISIONを保持しているか</summary>
        public bool IsDivision
        {
            get { return division != null; }
        }

        /// <summary>UNITを保持しているか</summary>
        public bool IsUnit
        {
            get { return unit != null; }
        }

        ///<summary>コンストラクタ</summary>
        public DivUnitData()
        {
            division = null;
            unit = null;
            num = -1;
            pos = -1;
            token = "";
            leader = false;
            mother = -1;
            // Each constructor makes a fresh two-element numLock, so all lock flags start false.
            numLock = new bool[2];
        }
        ///<summary>コンストラクタ</summary>
        public DivUnitData(DivisionData dv, UnitData u, int d, int p, string t, bool l)
        {
            // mother is not assigned in this constructor or the single-unit one, so it keeps the
            // int default 0 rather than -1.
            division = dv;
            unit = u;
            num = d;
            pos = p;
            token = t;
            leader = l;
            numLock = new bool[2];
        }
        ///<summary>コンストラクタ</summary>
        public DivUnitData(UnitData u)
        {
            division = null;
            unit = u;
            num = -1;
            pos = -1;
            token = "";
            leader = false;
            numLock = new bool[2];
        }
    }
}
