/*
 * Holds one base's stored category, rank, two lists and count values, and derives output figures
 * from them using tables in ExtraConstants indexed by gameD.difficulty and category. The category,
 * rank and list getters clamp the stored value into its DataSetDef range and write it back, so
 * reading a property can change the object. The derived values chain together: rank and category
 * feed PRODUCTION, baseCountValue and category feed COEFF_BASECOUNTVALUE, and adds is their
 * clamped sum.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Client;

namespace DataSet
{
    [Serializable]
    public class BaseInfo : DataSetBase
    {
        /// <summary>
        /// The properties clamp the first four fields on read, while the two count fields are
        /// returned exactly as they were set.
        /// </summary>
        [DataMember]
        private Int32 _category;
        [DataMember]
        private Int32 _rank;
        [DataMember]
        private List<DOUBLE> _coefficient;
        [DataMember]
        private List<Int32> _type;

        [DataMember]
        private Int32 _baseCount;
        [DataMember]
        private Int32 _baseCountValue;

        [IgnoreDataMember]
        public Int32 category
        {
            get { return _category = Math.Min(DataSetDef.MAX_BASEINFO_CATEGORY, Math.Max(DataSetDef.MIN_BASEINFO_CATEGORY, _category)); }
            set {  _category = value; }
        }

        [IgnoreDataMember]
        public Int32 rank
        {
            // The upper bound comes from rankLimit, which tests the raw _rank before this clamp
            // runs.
            get { return _rank = Math.Min(rankLimit, Math.Max(DataSetDef.MIN_BASEINFO_RANK, _rank)); }
            set {  _rank = value; }
        }

        [IgnoreDataMember]
        public Int32 rankLimit
        {
            get
            {
                // Entry 5 is the fallback limit. For a difficulty from 0 to 4, that difficulty's
                // entry replaces it only when the stored rank does not exceed it. For example,
                // with difficulty 2 and entry 2 equal to 10, a rank of 8 gives a limit of 10 and a
                // rank of 12 falls back to entry 5. Any other difficulty also uses entry 5.
                var limit = ExtraConstants.BASEINFO_RANKLIMIT[5];
                if (gameD.difficulty == 0 && _rank <= ExtraConstants.BASEINFO_RANKLIMIT[gameD.difficulty] ||
                    gameD.difficulty == 1 && _rank <= ExtraConstants.BASEINFO_RANKLIMIT[gameD.difficulty] ||
                    gameD.difficulty == 2 && _rank <= ExtraConstants.BASEINFO_RANKLIMIT[gameD.difficulty] ||
                    gameD.difficulty == 3 && _rank <= ExtraConstants.BASEINFO_RANKLIMIT[gameD.difficulty] ||
                    gameD.difficulty == 4 && _rank <= ExtraConstants.BASEINFO_RANKLIMIT[gameD.difficulty])
                {
                    limit = ExtraConstants.BASEINFO_RANKLIMIT[gameD.difficulty];
                }

                return limit;
            }
        }
        
        [IgnoreDataMember]
        public Int32 adds
        {
            // Clamps the sum of both derived terms, so PRODUCTION 11 plus COEFF_BASECOUNTVALUE 3
            // gives 14 before the clamp.
            get { return Math.Min(DataSetDef.MAX_BASEINFO_ADDS, Math.Max(DataSetDef.MIN_BASEINFO_ADDS, PRODUCTION + COEFF_BASECOUNTVALUE)); }
        }

        [IgnoreDataMember]
        public List<DOUBLE> coefficient
        {
            get
            {
                // Passes the stored list through DataSetDef.SetList, then clamps each element in
                // place. The stored list itself is returned, so a caller that edits it edits this
                // object.
                _coefficient = DataSetDef.SetList(_coefficient, DataSetDef.BASEINFO_COEFFICIENT, (DOUBLE)0);
                for (Int32 idx = 0; idx < _coefficient.Count; idx++)
                { _coefficient[idx] = Math.Min(DataSetDef.MAX_BASEINFO_COEFFICIENT, Math.Max(DataSetDef.MIN_BASEINFO_COEFFICIENT, _coefficient[idx])); }

                return _coefficient;
            }
            set { _coefficient = value; }
        }

        [IgnoreDataMember]
        public List<Int32> type
        {
            get
            {
                // Follows the same pattern as coefficient, with MIN_BASEINFO_TYPE passed to
                // SetList as its third argument.
                _type = DataSetDef.SetList(_type, DataSetDef.BASEINFO_TYPE, DataSetDef.MIN_BASEINFO_TYPE);
                for (Int32 idx = 0; idx < _type.Count; idx++)
                { _type[idx] = Math.Min(DataSetDef.MAX_BASEINFO_TYPE, Math.Max(DataSetDef.MIN_BASEINFO_TYPE, _type[idx])); }

                return _type;
            }
            set { _type = value; }
        }

        [IgnoreDataMember]
        public Int32 next
        {
            // Reads the clamped rank, so reading next also writes the clamped value into _rank.
            get { return rank * ExtraConstants.COEF_BASEINFO_NEXT; }
        }

        [IgnoreDataMember]
        public Int32 resource
        {
            // Returns the same scaled count that adds includes.
            get { return COEFF_BASECOUNTVALUE; }
        }
        
        [IgnoreDataMember]
        public Int32 baseCount
        {
            get { return _baseCount; }
            set { _baseCount = value; }
        }

        [IgnoreDataMember]
        public Int32 baseCountValue
        {
            get { return _baseCountValue; }
            set { _baseCountValue = value; }
        }


        [IgnoreDataMember]   
        public Int32 COEFF_BASECOUNTVALUE
        {
            get
            {
                // The row is picked by difficulty and the column by the clamped category. The
                // product is computed in float and then truncated toward zero by the Int32 cast,
                // so baseCountValue 7 with a coefficient of 0.5 gives 3.5 and returns 3.
                var coefficient = ExtraConstants.COEFF_CITY[gameD.difficulty][category];
                return (Int32)((DOUBLE)((float)baseCountValue * coefficient));
            }
        }

        [IgnoreDataMember]
        public Int32 PRODUCTION
        {
            get
            {
                // Grows linearly with rank, so rank 3, coefficient 2 and add 5 give 3 * 2 + 5 =
                // 11.
                var coefficient = ExtraConstants.RANKBOUNUS_DOMESTIC[gameD.difficulty][category];   // 該当カテゴリーの係数を返す
                var add = ExtraConstants.ADD_BASE[gameD.difficulty][category];                       // 該当カテゴリーの固定値を返す
                return rank * coefficient + add;
            }
        }

        #region "CONSTRUCTORS"

        /// <summary>
        /// Starts at the minimum category, rank and type, with coefficient entries of 0 and both
        /// counts at 0.
        /// </summary>
        public BaseInfo()
        {
            _category = DataSetDef.MIN_BASEINFO_CATEGORY;
            _rank = DataSetDef.MIN_BASEINFO_RANK;
            _coefficient = DataSetDef.SetInitialize(DataSetDef.BASEINFO_COEFFICIENT, (DOUBLE)0);
            _type = DataSetDef.SetInitialize(DataSetDef.BASEINFO_TYPE, DataSetDef.MIN_BASEINFO_TYPE);

            baseCount = 0;
            baseCountValue = 0;
        }

        /// <summary>
        /// Skips the default constructor's setup, because Set assigns every field itself.
        /// </summary>
        public BaseInfo(BaseInfo dat)
        {
            Set(dat);
        }

        /// <summary>
        /// Reads the source through its getters, so the copied category, rank and lists are clamped
        /// values, and the source's own fields are clamped as a side effect. Both lists go through
        /// DataSetDef.ListCopy before being stored.
        /// </summary>
        public void Set(BaseInfo dat)
        {
            _category = dat.category;
            _rank = dat.rank;
            _coefficient = DataSetDef.ListCopy(dat.coefficient);
            _type = DataSetDef.ListCopy(dat.type);
            baseCount = dat.baseCount;
            baseCountValue = dat.baseCountValue;
        }

        #endregion
    }
}
