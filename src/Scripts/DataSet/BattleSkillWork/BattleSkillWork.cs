/*
 * Exposes battle skill working lists as small integer lists whose getters bound their values, and
 * marks every one of them to be skipped by data-contract serialization. Each getter first passes
 * its backing field through DataSetDef.SetList with a target length. The plain lists then force
 * their first two entries into a MIN/MAX range from DataSetDef and write them back, so a read
 * changes stored state. The Unit lists use length DIVISIONDATASET_DIVS * 2 and leave their bounds
 * work to DataSetDef.CompListInt. Some getters return what AddC002003 gives back, and their
 * trailing-underscore twins expose the same field without clamping; setters store the caller's
 * list reference as given, with no checks until the next read.
 */
namespace DataSet
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    public partial class BattleSkillWork : BSW
    {
        /// <summary>
        /// Sizes the list through DataSetDef.SetList to DIVISIONDATASET_DIVS * 2 entries, then
        /// hands it to DataSetDef.CompListInt with 2 and the shared J minimum and maximum given
        /// twice, so the bounds work for every Unit list lives in that helper rather than here. The
        /// same instance passed to CompListInt is returned, so whatever that helper changes in
        /// place stays in _CalcJ002Unit and is what the caller sees.
        /// </summary>
        [IgnoreDataMember]
        public List<int> CalcJ002Unit { get { _CalcJ002Unit = DataSetDef.SetList(_CalcJ002Unit, DataSetDef.DIVISIONDATASET_DIVS * 2); DataSetDef.CompListInt(_CalcJ002Unit, 2,
        DataSetDef.MIN_BATTLESKILLWORK_J, DataSetDef.MAX_BATTLESKILLWORK_J, DataSetDef.MIN_BATTLESKILLWORK_J, DataSetDef.MAX_BATTLESKILLWORK_J); return _CalcJ002Unit; } set { _CalcJ002Unit = value; } } 
        /// <summary>
        /// Clamps each entry with Math.Min(MAX, Math.Max(MIN, x)) using the shared J bounds. With
        /// bounds 0 and 100, a stored -5 becomes Max(0, -5) = 0 and then Min(100, 0) = 0, 150
        /// becomes Min(100, 150) = 100, and 40 passes unchanged. The results are written back into
        /// _CalcJ003, so reading has a side effect. Indexing [0] and [1] relies on SetList yielding
        /// at least two elements, and only those two are clamped.
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcJ003 { get { _CalcJ003 = DataSetDef.SetList(_CalcJ003, 2); _CalcJ003[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J, _CalcJ003[0])); _CalcJ003[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J, _CalcJ003[1])); return _CalcJ003; } set { _CalcJ003 = value; } } 
        /// <summary>
        /// Same sizing and CompListInt pass as CalcJ002Unit, applied to _CalcJ003Unit; it never
        /// reads or touches the two-entry _CalcJ003.
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcJ003Unit { get { _CalcJ003Unit = DataSetDef.SetList(_CalcJ003Unit, DataSetDef.DIVISIONDATASET_DIVS * 2); DataSetDef.CompListInt(_CalcJ003Unit, 2,
        DataSetDef.MIN_BATTLESKILLWORK_J, DataSetDef.MAX_BATTLESKILLWORK_J, DataSetDef.MIN_BATTLESKILLWORK_J, DataSetDef.MAX_BATTLESKILLWORK_J); return _CalcJ003Unit; } set { _CalcJ003Unit = value; } } 
        /// <summary>
        /// Uses the shared J bounds rather than its own. Changing MIN_BATTLESKILLWORK_J or
        /// MAX_BATTLESKILLWORK_J therefore moves J003 through J007 and every Unit list in this
        /// class together.
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcJ004 { get { _CalcJ004 = DataSetDef.SetList(_CalcJ004, 2); _CalcJ004[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J, _CalcJ004[0])); _CalcJ004[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J, _CalcJ004[1])); return _CalcJ004; } set { _CalcJ004 = value; } } 
        /// <summary>
        /// Unit list for J004, handled exactly as CalcJ002Unit.
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcJ004Unit { get { _CalcJ004Unit = DataSetDef.SetList(_CalcJ004Unit, DataSetDef.DIVISIONDATASET_DIVS * 2); DataSetDef.CompListInt(_CalcJ004Unit, 2,
        DataSetDef.MIN_BATTLESKILLWORK_J, DataSetDef.MAX_BATTLESKILLWORK_J, DataSetDef.MIN_BATTLESKILLWORK_J, DataSetDef.MAX_BATTLESKILLWORK_J); return _CalcJ004Unit; } set { _CalcJ004Unit = value; } } 
        /// <summary>
        /// Clamped with the shared J bounds, like the other plain getters. It returns the stored
        /// list reference itself, so edits a caller makes to it land in _CalcJ005.
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcJ005 { get { _CalcJ005 = DataSetDef.SetList(_CalcJ005, 2); _CalcJ005[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J, _CalcJ005[0])); _CalcJ005[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J, _CalcJ005[1])); return _CalcJ005; } set { _CalcJ005 = value; } } 
        /// <summary>
        /// Unit list for J005. A caller that keeps the returned reference and edits it changes
        /// _CalcJ005Unit directly, and those edits get no bounds pass until the next read.
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcJ005Unit { get { _CalcJ005Unit = DataSetDef.SetList(_CalcJ005Unit, DataSetDef.DIVISIONDATASET_DIVS * 2); DataSetDef.CompListInt(_CalcJ005Unit, 2,
        DataSetDef.MIN_BATTLESKILLWORK_J, DataSetDef.MAX_BATTLESKILLWORK_J, DataSetDef.MIN_BATTLESKILLWORK_J, DataSetDef.MAX_BATTLESKILLWORK_J); return _CalcJ005Unit; } set { _CalcJ005Unit = value; } } 
        /// <summary>
        /// Clamped with the shared J bounds. A setter call with an out-of-range pair is accepted as
        /// given and only corrected on the following get.
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcJ006 { get { _CalcJ006 = DataSetDef.SetList(_CalcJ006, 2); _CalcJ006[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J, _CalcJ006[0])); _CalcJ006[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J, _CalcJ006[1])); return _CalcJ006; } set { _CalcJ006 = value; } } 
        /// <summary>
        /// Unit list for J006, handled as CalcJ002Unit.
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcJ006Unit { get { _CalcJ006Unit = DataSetDef.SetList(_CalcJ006Unit, DataSetDef.DIVISIONDATASET_DIVS * 2); DataSetDef.CompListInt(_CalcJ006Unit, 2,
        DataSetDef.MIN_BATTLESKILLWORK_J, DataSetDef.MAX_BATTLESKILLWORK_J, DataSetDef.MIN_BATTLESKILLWORK_J, DataSetDef.MAX_BATTLESKILLWORK_J); return _CalcJ006Unit; } set { _CalcJ006Unit = value; } } 
        /// <summary>
        /// Last of the lists clamped with the shared J bounds.
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcJ007 { get { _CalcJ007 = DataSetDef.SetList(_CalcJ007, 2); _CalcJ007[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J, _CalcJ007[0])); _CalcJ007[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J, _CalcJ007[1])); return _CalcJ007; } set { _CalcJ007 = value; } } 
        /// <summary>
        /// Unit list for J007, handled as CalcJ002Unit.
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcJ007Unit { get { _CalcJ007Unit = DataSetDef.SetList(_CalcJ007Unit, DataSetDef.DIVISIONDATASET_DIVS * 2); DataSetDef.CompListInt(_CalcJ007Unit, 2,
        DataSetDef.MIN_BATTLESKILLWORK_J, DataSetDef.MAX_BATTLESKILLWORK_J, DataSetDef.MIN_BATTLESKILLWORK_J, DataSetDef.MAX_BATTLESKILLWORK_J); return _CalcJ007Unit; } set { _CalcJ007Unit = value; } } 
        /// <summary>
        /// From J010 on, each plain list is clamped against its own pair of DataSetDef constants
        /// carrying its number, instead of the shared J range.
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcJ010 { get { _CalcJ010 = DataSetDef.SetList(_CalcJ010, 2); _CalcJ010[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J010, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J010, _CalcJ010[0])); _CalcJ010[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J010, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J010, _CalcJ010[1])); return _CalcJ010; } set { _CalcJ010 = value; } } 
        /// <summary>
        /// Clamps both entries into the J011 range and writes them back first, so AddC002003 always
        /// receives in-range values. The getter then returns whatever AddC002003 gives back rather
        /// than the list itself; use CalcJ011_ to reach the stored pair.
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcJ011 { get { _CalcJ011 = DataSetDef.SetList(_CalcJ011, 2); _CalcJ011[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J011, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J011, _CalcJ011[0])); _CalcJ011[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J011, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J011, _CalcJ011[1])); return AddC002003(_CalcJ011); } set { _CalcJ011 = value; } }
        /// <summary>
        /// Raw view of the same _CalcJ011 field. It sizes the list through SetList but skips both
        /// the J011 clamp and AddC002003, so values read here can still be out of range. Assigning
        /// through this setter or through CalcJ011 replaces the same field.
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcJ011_ { get { _CalcJ011 = DataSetDef.SetList(_CalcJ011, 2); return _CalcJ011; } set { _CalcJ011 = value; } } 
        /// <summary>
        /// Same clamp-then-AddC002003 order as CalcJ011, using the J012 bounds.
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcJ012 { get { _CalcJ012 = DataSetDef.SetList(_CalcJ012, 2); _CalcJ012[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J012, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J012, _CalcJ012[0])); _CalcJ012[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J012, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J012, _CalcJ012[1])); return AddC002003(_CalcJ012); } set { _CalcJ012 = value; } }
        /// <summary>
        /// Unclamped twin of CalcJ012 over the shared _CalcJ012 field, without AddC002003.
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcJ012_ { get { _CalcJ012 = DataSetDef.SetList(_CalcJ012, 2); return _CalcJ012; } set { _CalcJ012 = value; } } 
        /// <summary>
        /// Same clamp-then-AddC002003 order, using the J013 bounds.
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcJ013 { get { _CalcJ013 = DataSetDef.SetList(_CalcJ013, 2); _CalcJ013[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J013, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J013, _CalcJ013[0])); _CalcJ013[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J013, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J013, _CalcJ013[1])); return AddC002003(_CalcJ013); } set { _CalcJ013 = value; } }
        /// <summary>
        /// Unclamped twin of CalcJ013 over the shared _CalcJ013 field.
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcJ013_ { get { _CalcJ013 = DataSetDef.SetList(_CalcJ013, 2); return _CalcJ013; } set { _CalcJ013 = value; } } 
        /// <summary>
        /// Clamped with the J014 bounds and returned directly. It has no AddC002003 step and no
        /// underscore twin.
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcJ014 { get { _CalcJ014 = DataSetDef.SetList(_CalcJ014, 2); _CalcJ014[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J014, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J014, _CalcJ014[0])); _CalcJ014[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J014, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J014, _CalcJ014[1])); return _CalcJ014; } set { _CalcJ014 = value; } } 
        /// <summary>
        /// Plain clamp with the J015 bounds.
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcJ015 { get { _CalcJ015 = DataSetDef.SetList(_CalcJ015, 2); _CalcJ015[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J015, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J015, _CalcJ015[0])); _CalcJ015[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J015, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J015, _CalcJ015[1])); return _CalcJ015; } set { _CalcJ015 = value; } } 
        /// <summary>
        /// Plain clamp with the J016 bounds.
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcJ016 { get { _CalcJ016 = DataSetDef.SetList(_CalcJ016, 2); _CalcJ016[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J016, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J016, _CalcJ016[0])); _CalcJ016[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J016, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J016, _CalcJ016[1])); return _CalcJ016; } set { _CalcJ016 = value; } } 
        /// <summary>
        /// Plain clamp with the J017 bounds.
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcJ017 { get { _CalcJ017 = DataSetDef.SetList(_CalcJ017, 2); _CalcJ017[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J017, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J017, _CalcJ017[0])); _CalcJ017[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J017, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J017, _CalcJ017[1])); return _CalcJ017; } set { _CalcJ017 = value; } }
        /// <summary>
        /// Clamp with the J019 bounds, then the AddC002003 result is returned, as with CalcJ011.
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcJ019 { get { _CalcJ019 = DataSetDef.SetList(_CalcJ019, 2); _CalcJ019[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J019, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J019, _CalcJ019[0])); _CalcJ019[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J019, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J019, _CalcJ019[1])); return AddC002003(_CalcJ019); } set { _CalcJ019 = value; } }
        /// <summary>
        /// Unclamped twin of CalcJ019 over the shared _CalcJ019 field.
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcJ019_ { get { _CalcJ019 = DataSetDef.SetList(_CalcJ019, 2); return _CalcJ019; } set { _CalcJ019 = value; } } 
        /// <summary>
        /// Plain clamp with the J020 bounds.
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcJ020 { get { _CalcJ020 = DataSetDef.SetList(_CalcJ020, 2); _CalcJ020[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J020, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J020, _CalcJ020[0])); _CalcJ020[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J020, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J020, _CalcJ020[1])); return _CalcJ020; } set { _CalcJ020 = value; } }
        /// <summary>
        /// Plain clamp with the J021 bounds.
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcJ021 { get { _CalcJ021 = DataSetDef.SetList(_CalcJ021, 2); _CalcJ021[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J021, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J021, _CalcJ021[0])); _CalcJ021[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J021, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J021, _CalcJ021[1])); return _CalcJ021; } set { _CalcJ021 = value; } } 
        /// <summary>
        /// Plain clamp with the J022 bounds, applied to _CalcJ022 only.
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcJ022 { get { _CalcJ022 = DataSetDef.SetList(_CalcJ022, 2); _CalcJ022[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J022, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J022, _CalcJ022[0])); _CalcJ022[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J022, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J022, _CalcJ022[1])); return _CalcJ022; } set { _CalcJ022 = value; } }
        /// <summary>
        /// Unlike CalcJ022, this getter only sizes _CalcJ022_2 through SetList and applies no
        /// bounds, so its two values come back exactly as last stored.
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcJ022_2 { get { _CalcJ022_2 = DataSetDef.SetList(_CalcJ022_2, 2); return _CalcJ022_2; } set { _CalcJ022_2 = value; } } 
        /// <summary>
        /// Clamped with its own J023 bounds, while the Unit list that follows uses the shared J
        /// bounds, so the two J023 lists can hold different ranges.
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcJ023 { get { _CalcJ023 = DataSetDef.SetList(_CalcJ023, 2); _CalcJ023[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J023, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J023, _CalcJ023[0])); _CalcJ023[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J023, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J023, _CalcJ023[1])); return _CalcJ023; } set { _CalcJ023 = value; } } 
        /// <summary>
        /// Unit list for J023, handled as CalcJ002Unit.
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcJ023Unit { get { _CalcJ023Unit = DataSetDef.SetList(_CalcJ023Unit, DataSetDef.DIVISIONDATASET_DIVS * 2); DataSetDef.CompListInt(_CalcJ023Unit, 2,
        DataSetDef.MIN_BATTLESKILLWORK_J, DataSetDef.MAX_BATTLESKILLWORK_J, DataSetDef.MIN_BATTLESKILLWORK_J, DataSetDef.MAX_BATTLESKILLWORK_J); return _CalcJ023Unit; } set { _CalcJ023Unit = value; } } 
        /// <summary>
        /// Plain clamp with the J024 bounds.
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcJ024 { get { _CalcJ024 = DataSetDef.SetList(_CalcJ024, 2); _CalcJ024[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J024, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J024, _CalcJ024[0])); _CalcJ024[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J024, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J024, _CalcJ024[1])); return _CalcJ024; } set { _CalcJ024 = value; } } 
        /// <summary>
        /// Unit list for J024, handled as CalcJ002Unit with the shared J bounds, not J024's.
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcJ024Unit { get { _CalcJ024Unit = DataSetDef.SetList(_CalcJ024Unit, DataSetDef.DIVISIONDATASET_DIVS * 2); DataSetDef.CompListInt(_CalcJ024Unit, 2,
        DataSetDef.MIN_BATTLESKILLWORK_J, DataSetDef.MAX_BATTLESKILLWORK_J, DataSetDef.MIN_BATTLESKILLWORK_J, DataSetDef.MAX_BATTLESKILLWORK_J); return _CalcJ024Unit; } set { _CalcJ024Unit = value; } } 
        /// <summary>
        /// Clamp with the J025 bounds, then the AddC002003 result is returned.
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcJ025 { get { _CalcJ025 = DataSetDef.SetList(_CalcJ025, 2); _CalcJ025[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J025, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J025, _CalcJ025[0])); _CalcJ025[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J025, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J025, _CalcJ025[1])); return AddC002003(_CalcJ025); } set { _CalcJ025 = value; } }
        /// <summary>
        /// Unclamped twin of CalcJ025 over the shared _CalcJ025 field.
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcJ025_ { get { _CalcJ025 = DataSetDef.SetList(_CalcJ025, 2); return _CalcJ025; } set { _CalcJ025 = value; } } 
        /// <summary>
        /// Plain clamp with the J026 bounds.
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcJ026 { get { _CalcJ026 = DataSetDef.SetList(_CalcJ026, 2); _CalcJ026[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J026, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J026, _CalcJ026[0])); _CalcJ026[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J026, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J026, _CalcJ026[1])); return _CalcJ026; } set { _CalcJ026 = value; } } 
        /// <summary>
        /// Plain clamp with the J027 bounds on _CalcJ027.
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcJ027 { get { _CalcJ027 = DataSetDef.SetList(_CalcJ027, 2); _CalcJ027[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J027, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J027, _CalcJ027[0])); _CalcJ027[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J027, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J027, _CalcJ027[1])); return _CalcJ027; } set { _CalcJ027 = value; } }
        /// <summary>
        /// Separate field _CalcJ027_2 that reuses the J027 bounds, so both J027 lists share one
        /// range.
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcJ027_2 { get { _CalcJ027_2 = DataSetDef.SetList(_CalcJ027_2, 2); _CalcJ027_2[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J027, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J027, _CalcJ027_2[0])); _CalcJ027_2[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J027, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J027, _CalcJ027_2[1])); return _CalcJ027_2; } set { _CalcJ027_2 = value; } } 
        /// <summary>
        /// Plain clamp with the J028 bounds on _CalcJ028.
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcJ028 { get { _CalcJ028 = DataSetDef.SetList(_CalcJ028, 2); _CalcJ028[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J028, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J028, _CalcJ028[0])); _CalcJ028[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J028, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J028, _CalcJ028[1])); return _CalcJ028; } set { _CalcJ028 = value; } }
        /// <summary>
        /// Separate field _CalcJ028_2 that reuses the J028 bounds.
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcJ028_2 { get { _CalcJ028_2 = DataSetDef.SetList(_CalcJ028_2, 2); _CalcJ028_2[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J028, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J028, _CalcJ028_2[0])); _CalcJ028_2[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J028, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J028, _CalcJ028_2[1])); return _CalcJ028_2; } set { _CalcJ028_2 = value; } } 
        /// <summary>
        /// The combined list _CalcJ027028 is held to the J028 bounds only, and the J027 constants
        /// play no part. A value inside the J027 range but outside the J028 range is moved to the
        /// nearer J028 edge.
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcJ027028 { get { _CalcJ027028 = DataSetDef.SetList(_CalcJ027028, 2); _CalcJ027028[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J028, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J028, _CalcJ027028[0])); _CalcJ027028[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J028, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J028, _CalcJ027028[1])); return _CalcJ027028; } set { _CalcJ027028 = value; } }
        /// <summary>
        /// Clamp with the J029 bounds, then the AddC002003 result is returned.
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcJ029 { get { _CalcJ029 = DataSetDef.SetList(_CalcJ029, 2); _CalcJ029[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J029, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J029, _CalcJ029[0])); _CalcJ029[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J029, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J029, _CalcJ029[1])); return AddC002003(_CalcJ029); } set { _CalcJ029 = value; } }
        /// <summary>
        /// Unclamped twin of CalcJ029 over the shared _CalcJ029 field.
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcJ029_ { get { _CalcJ029 = DataSetDef.SetList(_CalcJ029, 2); return _CalcJ029; } set { _CalcJ029 = value; } } 
        /// <summary>
        /// Plain clamp with the J030 bounds.
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcJ030 { get { _CalcJ030 = DataSetDef.SetList(_CalcJ030, 2); _CalcJ030[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J030, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J030, _CalcJ030[0])); _CalcJ030[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J030, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J030, _CalcJ030[1])); return _CalcJ030; } set { _CalcJ030 = value; } } 
        /// <summary>
        /// Plain clamp with the J031 bounds.
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcJ031 { get { _CalcJ031 = DataSetDef.SetList(_CalcJ031, 2); _CalcJ031[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J031, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J031, _CalcJ031[0])); _CalcJ031[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J031, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J031, _CalcJ031[1])); return _CalcJ031; } set { _CalcJ031 = value; } } 
        /// <summary>
        /// Clamp with the J032 bounds, then the AddC002003 result is returned, as with CalcJ011.
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcJ032 { get { _CalcJ032 = DataSetDef.SetList(_CalcJ032, 2); _CalcJ032[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J032, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J032, _CalcJ032[0])); _CalcJ032[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J032, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J032, _CalcJ032[1])); return AddC002003(_CalcJ032); } set { _CalcJ032 = value; } }
        /// <summary>
        /// Unclamped twin of CalcJ032. Reading here after writing out-of-range values shows them
        /// unchanged until CalcJ032 is read.
        /// </summary>
        [IgnoreDataMemberAttribute]
        public List<int> CalcJ032_ { get { _CalcJ032 = DataSetDef.SetList(_CalcJ032, 2); return _CalcJ032; } set { _CalcJ032 = value; } } 
    }
}
