/*
 * Builds a registry of skill classes by reflection and hands out fresh instances of them. On
 * construction, it scans every assembly loaded in the current AppDomain for types carrying
 * SkillClassSetupAttribute. Each type goes into datas and one prototype instance into sbdatas at
 * the same position. Lookups by type name, id or name walk these lists in order and create a new
 * instance of the first match, optionally filled through setBase. Only getClassAllInstance exposes
 * the prototypes themselves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using System.Reflection;

namespace SkillConfig {
    [Serializable]
    public class SkillListControl {
        /// <summary>
        /// datas and sbdatas are parallel: index n in both refers to the same class, and the id and
        /// name lookups rely on that.
        /// </summary>
        [NonSerialized]
        private List<System.Type> datas;
        [NonSerialized]
        private List<SkillBase> sbdatas;

        public int listCount{ get { return this.datas.Count; } }

        public SkillListControl() {
            this.datas = new List<System.Type>();
            this.sbdatas = new List<SkillBase>();

            this.SetClassData();

            return;
        }


        // SkillClassSetupAttributeによる制御
        public void SetClassData() {
            foreach (Assembly ass in AppDomain.CurrentDomain.GetAssemblies()) {
                Type[] asstypes = ass.GetTypes();
                foreach (Type type in asstypes) {
                    // inherit is true, so an inheritable attribute declared on a base class also
                    // qualifies a type.
                    if (type.GetCustomAttributes(typeof(SkillClassSetupAttribute), true).Length > 0) {
                        this.AddClassType(type);
                    }
                }
            }

            CDebug.Logx(CDEnum.SKILL, StringExtensions.Params("Create SkillListControl instance.{0}/{1}", new object[] { this.datas.Count, this.sbdatas.Count }));

            return;
        }


        /// <summary>
        /// The type must derive from SkillBase and have a public parameterless constructor.
        /// Activator.CreateInstance and the cast throw otherwise. The prototype's constructor runs
        /// setInfo, which gives it the id and name the lookups compare.
        /// </summary>
        public void AddClassType(System.Type t) {
            this.datas.Add(t);
            this.sbdatas.Add((SkillBase)Activator.CreateInstance(t));
            return;
        }


        /// <summary>
        /// Matches the type's FullName, the string GetTypeName returns. The first match wins, and
        /// null means no registered type has that name.
        /// </summary>
        public SkillBase getClassFindType(string s) {
            foreach ( Type type in this.datas ) {
                if (type.FullName == s) {
                    return (SkillBase)Activator.CreateInstance(type);
                }
            }
            return null;
        }
        /// <summary>
        /// d goes to Activator.CreateInstance, which picks the constructor whose parameters fit
        /// those arguments.
        /// </summary>
        public SkillBase getClassFindType(string s, object[] d) {
            foreach ( Type type in this.datas ) {
                if (type.FullName == s) {
                    return (SkillBase)Activator.CreateInstance(type, d);
                }
            }
            return null;
        }


        /// <summary>
        /// Compares against the prototypes' ids but returns a new instance of the matching type,
        /// not the prototype. If ids repeat, the class registered first wins.
        /// </summary>
        public SkillBase getClassFindId(string s) {
            for (int n = 0; n < this.sbdatas.Count; n++) {
                if ( this.sbdatas[n].id == s ) {
                    return (SkillBase)Activator.CreateInstance(this.datas[n]);
                }
            }
            return null;
        }
        public SkillBase getClassFindId(string s, object[] d) {
            for (int n = 0; n < this.sbdatas.Count; n++) {
                if (this.sbdatas[n].id == s) {
                    return (SkillBase)Activator.CreateInstance(this.datas[n], d);
                }
            }
            return null;
        }
        public SkillBase getClassFindId(string s, DataSet.DivisionData fd, List<DataSet.DivisionData> td, DataSet.UnitData f, List<DataSet.UnitData> d) {
            SkillBase sb = this.getClassFindId(s) as SkillBase;
            if (sb != null) {
                sb.setBase(fd, td, f, d);
            }
            return sb;
        }
        /// <summary>
        /// The int goes to the five-argument setBase, which stores it as the count, not the power.
        /// </summary>
        public SkillBase getClassFindId(string s, DataSet.DivisionData fd, List<DataSet.DivisionData> td, DataSet.UnitData f, List<DataSet.UnitData> d, int p) {
            SkillBase sb = this.getClassFindId(s) as SkillBase;
            if (sb != null) {
                sb.setBase(fd, td, f, d, p);
            }
            return sb;
        }


        public SkillBase getClassFindName(string s) {
            for (int n = 0; n < this.sbdatas.Count; n++) {
                if (this.sbdatas[n].name == s) {
                    return (SkillBase)Activator.CreateInstance(this.datas[n]);
                }
            }
            return null;
        }
        // ※SetupAttributeで作成したクラスの初期化慣習
        public SkillBase getClassFindName(string s, DataSet.DivisionData fd, List<DataSet.DivisionData> td, DataSet.UnitData f, List<DataSet.UnitData> d) {
            SkillBase sb = this.getClassFindName(s) as SkillBase;
            if (sb != null) {
                sb.setBase(fd, td, f, d);
            }
            return sb;
        }
        /// <summary>
        /// As in the id lookup, the int ends up in count.
        /// </summary>
        public SkillBase getClassFindName(string s, DataSet.DivisionData fd, List<DataSet.DivisionData> td, DataSet.UnitData f, List<DataSet.UnitData> d, int p) {
            SkillBase sb = this.getClassFindName(s) as SkillBase;
            if (sb != null) {
                sb.setBase(fd, td, f, d, p);
            }
            return sb;
        }


        /// <summary>
        /// Returns a new array that holds the prototype objects themselves. Changing an element's
        /// id or name changes what later lookups match.
        /// </summary>
        public SkillBase[] getClassAllInstance() {
            return this.sbdatas.ToArray();
        }
    }
}
