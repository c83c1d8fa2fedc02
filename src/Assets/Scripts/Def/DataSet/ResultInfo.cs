/*
 * A result record holding win, lose, killed and dead counts, a rank string and a score as a
 * data-contract class. Serialization goes through the private fields, while the public properties
 * marked IgnoreDataMember are the access path. Each getter normalises its field, writes the
 * normalised value back and returns it, so reading a property also repairs the stored state. The
 * default constructor starts every counter at its DataSetDef minimum and rank at DataSetDef.NULL,
 * and Set, also used by the copy constructor, takes its values through the source's getters.
 */
namespace DataSet
{	//リザルト情報
    [System.Serializable]   //シリアライズ対応
    [System.Runtime.Serialization.DataContract]
    public class ResultInfo : DataSetBase
    {
        //変数
        [System.Runtime.Serialization.DataMember()] private int _win;
        [System.Runtime.Serialization.DataMember()] private int _lose;
        [System.Runtime.Serialization.DataMember()] private int _killed;
        [System.Runtime.Serialization.DataMember()] private int _dead;
        [System.Runtime.Serialization.DataMember()] private string _rank;
        [System.Runtime.Serialization.DataMember()] private int _score;
        
        //外部用
        [System.Runtime.Serialization.IgnoreDataMember()]
        public int win
        {
            get
            {
                // Clamps into [MIN_RESULTINFO_WIN, MAX_RESULTINFO_WIN]: a stored value below the
                // minimum reads as the minimum and one above reads as the maximum. lose, killed,
                // dead and score follow the same pattern with their own bounds.
                return _win = System.Math.Min(DataSetDef.MAX_RESULTINFO_WIN, System.Math.Max(DataSetDef.MIN_RESULTINFO_WIN, _win));
            }
            set { _win = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember()]
        public int lose
        {
            get
            {
                return _lose = System.Math.Min(DataSetDef.MAX_RESULTINFO_LOSE, System.Math.Max(DataSetDef.MIN_RESULTINFO_LOSE, _lose));
            }
            set { _lose = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember()]
        public int killed
        {
            get
            {
                return _killed = System.Math.Min(DataSetDef.MAX_RESULTINFO_KILLED, System.Math.Max(DataSetDef.MIN_RESULTINFO_KILLED, _killed));
            }
            set { _killed = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember()]
        public int dead
        {
            get
            {
                return _dead = System.Math.Min(DataSetDef.MAX_RESULTINFO_DEAD, System.Math.Max(DataSetDef.MIN_RESULTINFO_DEAD, _dead));
            }
            set { _dead = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember()]
        public string rank
        {
            // A null rank is replaced by DataSetDef.NULL and stored.
            get { return _rank = _rank ?? DataSetDef.NULL; }
            set { _rank = value; }
        }
        [System.Runtime.Serialization.IgnoreDataMember()]
        public int score
        {
            get
            {
                return _score = System.Math.Min(DataSetDef.MAX_RESULTINFO_SCORE, System.Math.Max(DataSetDef.MIN_RESULTINFO_SCORE, _score));
            }
            set { _score = value; }
        }

        //コンストラクタ
        public ResultInfo()
        {
            _win = DataSetDef.MIN_RESULTINFO_WIN;
            _lose = DataSetDef.MIN_RESULTINFO_LOSE;
            _killed = DataSetDef.MIN_RESULTINFO_KILLED;
            _dead = DataSetDef.MIN_RESULTINFO_DEAD;
            _rank = DataSetDef.NULL;
            _score = DataSetDef.MIN_RESULTINFO_SCORE;
        }
		public ResultInfo(ResultInfo dat){Set(dat);}

        //データセットセットアップ
        public void Set(ResultInfo dat)
        {
            // Reading through dat's properties means the copy receives clamped counters and a
            // non-null rank, even when dat's fields were out of range.
            _win = dat.win;
            _lose = dat.lose;
            _killed = dat.killed;
            _dead = dat.dead;
            _rank = dat.rank;
            _score = dat.score;
        }
    }
}
