/*
 * Copies groups of skill calculation lists between BattleSkillWork objects and turns status lists
 * into flags. Each Set method takes another BattleSkillWork and replaces one group of this
 * object's fields from it, nearly all through DataSetDef.ListCopy, so a caller can refresh just
 * the groups it needs while every other field keeps its value. The CHECK_ properties read element
 * 0 of a status list on every access, and one of them adds a random roll. InitG001005, SetG001005
 * and CheckIndexG001005 keep five effect counters together with lists of the unit indexes that
 * added to them, and search those lists.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using UnityEngine;

namespace DataSet
{
    /// <summary>
    /// バトルスキル計算用のワーク用のクラスです。
    /// </summary>
    public partial class BattleSkillWork : BSW
    {
        /// <summary>
        /// Copies the eight E lists, each with its _2 companion. A null dat throws
        /// NullReferenceException at the first read, before any field is assigned.
        /// </summary>
        public void SetE(BattleSkillWork dat)
        {
            _CalcE001   = DataSetDef.ListCopy(dat.CalcE001);
            _CalcE001_2 = DataSetDef.ListCopy(dat.CalcE001_2);
            _CalcE002   = DataSetDef.ListCopy(dat.CalcE002);
            _CalcE002_2 = DataSetDef.ListCopy(dat.CalcE002_2);
            _CalcE003   = DataSetDef.ListCopy(dat.CalcE003);
            _CalcE003_2 = DataSetDef.ListCopy(dat.CalcE003_2);
            _CalcE004   = DataSetDef.ListCopy(dat.CalcE004);
            _CalcE004_2 = DataSetDef.ListCopy(dat.CalcE004_2);
            _CalcE005   = DataSetDef.ListCopy(dat.CalcE005);
            _CalcE005_2 = DataSetDef.ListCopy(dat.CalcE005_2);
            _CalcE006   = DataSetDef.ListCopy(dat.CalcE006);
            _CalcE006_2 = DataSetDef.ListCopy(dat.CalcE006_2);
            _CalcE007   = DataSetDef.ListCopy(dat.CalcE007);
            _CalcE007_2 = DataSetDef.ListCopy(dat.CalcE007_2);
            _CalcE008   = DataSetDef.ListCopy(dat.CalcE008);
            _CalcE008_2 = DataSetDef.ListCopy(dat.CalcE008_2);
        }
        /// <summary>
        /// Replaces only F001 to F009. As in every Set method here, each field is assigned the
        /// result of ListCopy on the source member, so the field stops referring to the list it
        /// held before.
        /// </summary>
        public void SetF(BattleSkillWork dat)
        {
            _CalcF001 = DataSetDef.ListCopy(dat.CalcF001);
            _CalcF002 = DataSetDef.ListCopy(dat.CalcF002);
            _CalcF003 = DataSetDef.ListCopy(dat.CalcF003);
            _CalcF004 = DataSetDef.ListCopy(dat.CalcF004);
            _CalcF005 = DataSetDef.ListCopy(dat.CalcF005);
            _CalcF006 = DataSetDef.ListCopy(dat.CalcF006);
            _CalcF007 = DataSetDef.ListCopy(dat.CalcF007);
            _CalcF008 = DataSetDef.ListCopy(dat.CalcF008);
            _CalcF009 = DataSetDef.ListCopy(dat.CalcF009);
        }
        /// <summary>
        /// Copies the counters G001 to G006 but not CalcG001Unit to CalcG005Unit. After SetG, the
        /// index lists that CheckIndexG001005 searches still hold this object's own SetG001005
        /// entries.
        /// </summary>
        public void SetG(BattleSkillWork dat)
        {
            _CalcG001 = DataSetDef.ListCopy(dat.CalcG001);
            _CalcG002 = DataSetDef.ListCopy(dat.CalcG002);
            _CalcG003 = DataSetDef.ListCopy(dat.CalcG003);
            _CalcG004 = DataSetDef.ListCopy(dat.CalcG004);
            _CalcG005 = DataSetDef.ListCopy(dat.CalcG005);
            _CalcG006 = DataSetDef.ListCopy(dat.CalcG006);
        }
        /// <summary>
        /// Covers H001 to H008, CalcHStatus and H013 to H015. The H050 and H100 ranges have their
        /// own methods, so copying all of H takes SetH, SetH050 and SetH100.
        /// </summary>
        public void SetH(BattleSkillWork dat)
        {
            _CalcH001 = DataSetDef.ListCopy(dat.CalcH001);
            _CalcH002 = DataSetDef.ListCopy(dat.CalcH002);
            _CalcH003 = DataSetDef.ListCopy(dat.CalcH003);
            _CalcH004 = DataSetDef.ListCopy(dat.CalcH004);
            _CalcH005 = DataSetDef.ListCopy(dat.CalcH005);
            _CalcH006 = DataSetDef.ListCopy(dat.CalcH006);
            _CalcH007 = DataSetDef.ListCopy(dat.CalcH007);
            _CalcH008 = DataSetDef.ListCopy(dat.CalcH008);
            _CalcHStatus = DataSetDef.ListCopy(dat.CalcHStatus);
            _CalcH013 = DataSetDef.ListCopy(dat.CalcH013);
            _CalcH014 = DataSetDef.ListCopy(dat.CalcH014);
            _CalcH015 = DataSetDef.ListCopy(dat.CalcH015);
        }
        /// <summary>
        /// Takes the H052 list from the source's _CalcH052 member, not from a CalcH052 member as
        /// the two lines before it do for their lists.
        /// </summary>
        public void SetH050(BattleSkillWork dat)
        {
            _CalcH050 = DataSetDef.ListCopy(dat.CalcH050);
            _CalcH051 = DataSetDef.ListCopy(dat.CalcH051);
            _CalcH052 = DataSetDef.ListCopy(dat._CalcH052);
        }
        /// <summary>
        /// The source members CalcH114_ and CalcH115_ have a trailing underscore and the target
        /// fields do not. The pairing comes from these lines, not from the names, so renaming
        /// either side means editing the line here.
        /// </summary>
        public void SetH100(BattleSkillWork dat)
        {
            _CalcH101 = DataSetDef.ListCopy(dat.CalcH101);
            _CalcH103 = DataSetDef.ListCopy(dat.CalcH103);
            _CalcH104 = DataSetDef.ListCopy(dat.CalcH104);
            _CalcH105 = DataSetDef.ListCopy(dat.CalcH105);
            _CalcH106 = DataSetDef.ListCopy(dat.CalcH106);
            _CalcH107 = DataSetDef.ListCopy(dat.CalcH107);
            _CalcH108 = DataSetDef.ListCopy(dat.CalcH108);
            _CalcH10Status = DataSetDef.ListCopy(dat.CalcH10Status);
            _CalcH114 = DataSetDef.ListCopy(dat.CalcH114_);
            _CalcH115 = DataSetDef.ListCopy(dat.CalcH115_);
        }
        /// <summary>
        /// Copies I001 to I005 only. I010 onward is handled by SetI010.
        /// </summary>
        public void SetI(BattleSkillWork dat)
        {
            _CalcI001 = DataSetDef.ListCopy(dat.CalcI001);
            _CalcI002 = DataSetDef.ListCopy(dat.CalcI002);
            _CalcI003 = DataSetDef.ListCopy(dat.CalcI003);
            _CalcI004 = DataSetDef.ListCopy(dat.CalcI004);
            _CalcI005 = DataSetDef.ListCopy(dat.CalcI005);
        }
        /// <summary>
        /// Sources with a trailing underscore (CalcI013_, CalcI014_, CalcI025_, CalcI029_) fill the
        /// fields without one. I029 is copied together with its _2 companion, which is the list
        /// CHECK_I029 tests.
        /// </summary>
        public void SetI010(BattleSkillWork dat)
        {
            _CalcI010 = DataSetDef.ListCopy(dat.CalcI010);
            _CalcI011 = DataSetDef.ListCopy(dat.CalcI011);
            _CalcI012 = DataSetDef.ListCopy(dat.CalcI012);
            _CalcI013 = DataSetDef.ListCopy(dat.CalcI013_);
            _CalcI014 = DataSetDef.ListCopy(dat.CalcI014_);
            _CalcI015 = DataSetDef.ListCopy(dat.CalcI015);
            _CalcI016 = DataSetDef.ListCopy(dat.CalcI016);
            _CalcI017 = DataSetDef.ListCopy(dat.CalcI017);
            _CalcI018 = DataSetDef.ListCopy(dat.CalcI018);
            _CalcI019 = DataSetDef.ListCopy(dat.CalcI019);
            _CalcI020 = DataSetDef.ListCopy(dat.CalcI020);
            _CalcI021 = DataSetDef.ListCopy(dat.CalcI021);
            _CalcI022 = DataSetDef.ListCopy(dat.CalcI022);
            _CalcI023 = DataSetDef.ListCopy(dat.CalcI023);
            _CalcI024 = DataSetDef.ListCopy(dat.CalcI024);
            _CalcI025 = DataSetDef.ListCopy(dat.CalcI025_);
            _CalcI026 = DataSetDef.ListCopy(dat.CalcI026);
            _CalcI027 = DataSetDef.ListCopy(dat.CalcI027);
            _CalcI028 = DataSetDef.ListCopy(dat.CalcI028);
            _CalcI029 = DataSetDef.ListCopy(dat.CalcI029_);
            _CalcI029_2 = DataSetDef.ListCopy(dat.CalcI029_2);
        }
        /// <summary>
        /// Copies J001 to J007 only. J010 onward is handled by SetJ010.
        /// </summary>
        public void SetJ(BattleSkillWork dat)
        {
            _CalcJ001 = DataSetDef.ListCopy(dat.CalcJ001);
            _CalcJ002 = DataSetDef.ListCopy(dat.CalcJ002);
            _CalcJ003 = DataSetDef.ListCopy(dat.CalcJ003);
            _CalcJ004 = DataSetDef.ListCopy(dat.CalcJ004);
            _CalcJ005 = DataSetDef.ListCopy(dat.CalcJ005);
            _CalcJ006 = DataSetDef.ListCopy(dat.CalcJ006);
            _CalcJ007 = DataSetDef.ListCopy(dat.CalcJ007);
        }
        /// <summary>
        /// Along with the single lists, this copies the _2 companions of J022, J027 and J028 and
        /// the combined CalcJ027028 list. Several sources here (J011 to J013, J019, J025, J029,
        /// J032, J033) are read from members with a trailing underscore.
        /// </summary>
        public void SetJ010(BattleSkillWork dat)
        {
            _CalcJ010 = DataSetDef.ListCopy(dat.CalcJ010);
            _CalcJ011 = DataSetDef.ListCopy(dat.CalcJ011_);
            _CalcJ012 = DataSetDef.ListCopy(dat.CalcJ012_);
            _CalcJ013 = DataSetDef.ListCopy(dat.CalcJ013_);
            _CalcJ014 = DataSetDef.ListCopy(dat.CalcJ014);
            _CalcJ015 = DataSetDef.ListCopy(dat.CalcJ015);
            _CalcJ016 = DataSetDef.ListCopy(dat.CalcJ016);
            _CalcJ017 = DataSetDef.ListCopy(dat.CalcJ017);
            _CalcJ019 = DataSetDef.ListCopy(dat.CalcJ019_);
            _CalcJ020 = DataSetDef.ListCopy(dat.CalcJ020);
            _CalcJ021 = DataSetDef.ListCopy(dat.CalcJ021);
            _CalcJ022 = DataSetDef.ListCopy(dat.CalcJ022);
            _CalcJ022_2 = DataSetDef.ListCopy(dat.CalcJ022_2);
            _CalcJ023 = DataSetDef.ListCopy(dat.CalcJ023);
            _CalcJ024 = DataSetDef.ListCopy(dat.CalcJ024);
            _CalcJ025 = DataSetDef.ListCopy(dat.CalcJ025_);
            _CalcJ026 = DataSetDef.ListCopy(dat.CalcJ026);
            _CalcJ027 = DataSetDef.ListCopy(dat.CalcJ027);
            _CalcJ027_2 = DataSetDef.ListCopy(dat.CalcJ027_2);
            _CalcJ028 = DataSetDef.ListCopy(dat.CalcJ028);
            _CalcJ028_2 = DataSetDef.ListCopy(dat.CalcJ028_2);
            _CalcJ027028 = DataSetDef.ListCopy(dat.CalcJ027028);
            _CalcJ029 = DataSetDef.ListCopy(dat.CalcJ029_);
            _CalcJ030 = DataSetDef.ListCopy(dat.CalcJ030);
            _CalcJ031 = DataSetDef.ListCopy(dat.CalcJ031);
            _CalcJ032 = DataSetDef.ListCopy(dat.CalcJ032_);
            _CalcJ033 = DataSetDef.ListCopy(dat.CalcJ033_);
            _CalcJ034 = DataSetDef.ListCopy(dat.CalcJ034);
        }
        /// <summary>
        /// Copies only CalcKSpecial.
        /// </summary>
        public void SetK(BattleSkillWork dat)
        {
            _CalcKSpecial = DataSetDef.ListCopy(dat.CalcKSpecial);
        }
        /// <summary>
        /// Mixes the tribe, divine and status lists with numbered ones. The legion list CalcL1L is
        /// copied by SetLegion, not here.
        /// </summary>
        public void SetL(BattleSkillWork dat)
        {
            _CalcLTribe = DataSetDef.ListCopy(dat.CalcLTribe);
            _CalcL1 = DataSetDef.ListCopy(dat.CalcL1);
            _CalcL03Status = DataSetDef.ListCopy(dat.CalcL03Status);
            _CalcLDivine = DataSetDef.ListCopy(dat.CalcLDivine);
            _CalcL04Status = DataSetDef.ListCopy(dat.CalcL04Status);
            _CalcL050 = DataSetDef.ListCopy(dat.CalcL050);
        }
        /// <summary>
        /// Copies the tribe, 1, 030, status and divine lists plus M046 to M049. M050 onward goes
        /// through SetM050 and SetM060, and CalcM1L through SetLegion.
        /// </summary>
        public void SetM(BattleSkillWork dat)
        {
            _CalcMTribe = DataSetDef.ListCopy(dat.CalcMTribe);
            _CalcM1 = DataSetDef.ListCopy(dat.CalcM1);
            _CalcM030 = DataSetDef.ListCopy(dat.CalcM030);
            _CalcM03Status = DataSetDef.ListCopy(dat.CalcM03Status);
            _CalcMDivine = DataSetDef.ListCopy(dat.CalcMDivine);
            _CalcM046 = DataSetDef.ListCopy(dat.CalcM046);
            _CalcM047 = DataSetDef.ListCopy(dat.CalcM047);
            _CalcM048 = DataSetDef.ListCopy(dat.CalcM048);
            _CalcM049 = DataSetDef.ListCopy(dat.CalcM049);
        }

        /// <summary>
        /// flg_M055 is the only member in these Set methods assigned as it stands rather than
        /// through ListCopy.
        /// </summary>
        public void SetM050(BattleSkillWork dat)
        {
            _CalcM050 = DataSetDef.ListCopy(dat.CalcM050);
            _CalcM051 = DataSetDef.ListCopy(dat.CalcM051);
            _CalcM052 = DataSetDef.ListCopy(dat.CalcM052);
            _CalcM053 = DataSetDef.ListCopy(dat.CalcM053);
            _CalcM054 = DataSetDef.ListCopy(dat.CalcM054);
            _flg_M055 = dat.flg_M055;
            _CalcM055 = DataSetDef.ListCopy(dat.CalcM055);
        }

        public void SetM060(BattleSkillWork dat)
        {
            _CalcM060 = DataSetDef.ListCopy(dat.CalcM060);
            _CalcM061 = DataSetDef.ListCopy(dat.CalcM061);
            _CalcM062 = DataSetDef.ListCopy(dat.CalcM062);
            _CalcM063 = DataSetDef.ListCopy(dat.CalcM063);
        }

        /// <summary>
        /// Copies the same five kinds of list as the first five lines of SetM: tribe, 1, 030,
        /// status and divine.
        /// </summary>
        public void SetN(BattleSkillWork dat)
        {
            _CalcNTribe = DataSetDef.ListCopy(dat.CalcNTribe);
            _CalcN1 = DataSetDef.ListCopy(dat.CalcN1);
            _CalcN030 = DataSetDef.ListCopy(dat.CalcN030);
            _CalcN03Status = DataSetDef.ListCopy(dat.CalcN03Status);
            _CalcNDivine = DataSetDef.ListCopy(dat.CalcNDivine);
        }
        /// <summary>
        /// O003 is copied together with its _2 companion.
        /// </summary>
        public void SetO(BattleSkillWork dat)
        {
            _CalcO001 = DataSetDef.ListCopy(dat.CalcO001);
            _CalcO002 = DataSetDef.ListCopy(dat.CalcO002);
            _CalcO003 = DataSetDef.ListCopy(dat.CalcO003);
            _CalcO003_2 = DataSetDef.ListCopy(dat.CalcO003_2);
            _CalcO004 = DataSetDef.ListCopy(dat.CalcO004);
        }
        public void SetP(BattleSkillWork dat)
        {
            _CalcP001 = DataSetDef.ListCopy(dat.CalcP001);
            _CalcP002 = DataSetDef.ListCopy(dat.CalcP002);
            _CalcP010 = DataSetDef.ListCopy(dat.CalcP010);
        }
        public void SetQ(BattleSkillWork dat)
        {
            _CalcQ001 = DataSetDef.ListCopy(dat.CalcQ001);
            _CalcQ002 = DataSetDef.ListCopy(dat.CalcQ002);
        }
        public void SetR(BattleSkillWork dat)
        {
            _CalcR001 = DataSetDef.ListCopy(dat.CalcR001);
            _CalcR002 = DataSetDef.ListCopy(dat.CalcR002);
            _CalcR003 = DataSetDef.ListCopy(dat.CalcR003);
            _CalcR004 = DataSetDef.ListCopy(dat.CalcR004);
            _CalcR005 = DataSetDef.ListCopy(dat.CalcR005);
            _CalcR006 = DataSetDef.ListCopy(dat.CalcR006);
        }
        /// <summary>
        /// Copies only CalcSStatus.
        /// </summary>
        public void SetS(BattleSkillWork dat)
        {
            _CalcSStatus = DataSetDef.ListCopy(dat.CalcSStatus);
        }
        public void SetT(BattleSkillWork dat)
        {
            _CalcT001 = DataSetDef.ListCopy(dat.CalcT001);
            _CalcT002 = DataSetDef.ListCopy(dat.CalcT002);
            _CalcT003 = DataSetDef.ListCopy(dat.CalcT003);
            _CalcT004 = DataSetDef.ListCopy(dat.CalcT004);
        }
        public void SetX(BattleSkillWork dat)
        {
            _CalcX001 = DataSetDef.ListCopy(dat.CalcX001);
            _CalcX002 = DataSetDef.ListCopy(dat.CalcX002);
            _CalcX003 = DataSetDef.ListCopy(dat.CalcX003);
            _CalcX004 = DataSetDef.ListCopy(dat.CalcX004);
            _CalcX005 = DataSetDef.ListCopy(dat.CalcX005);
            _CalcX006 = DataSetDef.ListCopy(dat.CalcX006);
        }
        /// <summary>
        /// Copies only CalcY001.
        /// </summary>
        public void SetY(BattleSkillWork dat)
        {
            _CalcY001 = DataSetDef.ListCopy(dat.CalcY001);
        }
        /// <summary>
        /// Copies Z001 to Z062 in order, 62 lists, making this the largest group.
        /// </summary>
        public void SetZ(BattleSkillWork dat)
        {
            _CalcZ001 = DataSetDef.ListCopy(dat.CalcZ001);
            _CalcZ002 = DataSetDef.ListCopy(dat.CalcZ002);
            _CalcZ003 = DataSetDef.ListCopy(dat.CalcZ003);
            _CalcZ004 = DataSetDef.ListCopy(dat.CalcZ004);
            _CalcZ005 = DataSetDef.ListCopy(dat.CalcZ005);
            _CalcZ006 = DataSetDef.ListCopy(dat.CalcZ006);
            _CalcZ007 = DataSetDef.ListCopy(dat.CalcZ007);
            _CalcZ008 = DataSetDef.ListCopy(dat.CalcZ008);
            _CalcZ009 = DataSetDef.ListCopy(dat.CalcZ009);
            _CalcZ010 = DataSetDef.ListCopy(dat.CalcZ010);
            _CalcZ011 = DataSetDef.ListCopy(dat.CalcZ011);
            _CalcZ012 = DataSetDef.ListCopy(dat.CalcZ012);
            _CalcZ013 = DataSetDef.ListCopy(dat.CalcZ013);
            _CalcZ014 = DataSetDef.ListCopy(dat.CalcZ014);
            _CalcZ015 = DataSetDef.ListCopy(dat.CalcZ015);
            _CalcZ016 = DataSetDef.ListCopy(dat.CalcZ016);
            _CalcZ017 = DataSetDef.ListCopy(dat.CalcZ017);
            _CalcZ018 = DataSetDef.ListCopy(dat.CalcZ018);
            _CalcZ019 = DataSetDef.ListCopy(dat.CalcZ019);
            _CalcZ020 = DataSetDef.ListCopy(dat.CalcZ020);
            _CalcZ021 = DataSetDef.ListCopy(dat.CalcZ021);
            _CalcZ022 = DataSetDef.ListCopy(dat.CalcZ022);
            _CalcZ023 = DataSetDef.ListCopy(dat.CalcZ023);
            _CalcZ024 = DataSetDef.ListCopy(dat.CalcZ024);
            _CalcZ025 = DataSetDef.ListCopy(dat.CalcZ025);
            _CalcZ026 = DataSetDef.ListCopy(dat.CalcZ026);
            _CalcZ027 = DataSetDef.ListCopy(dat.CalcZ027);
            _CalcZ028 = DataSetDef.ListCopy(dat.CalcZ028);
            _CalcZ029 = DataSetDef.ListCopy(dat.CalcZ029);
            _CalcZ030 = DataSetDef.ListCopy(dat.CalcZ030);
            _CalcZ031 = DataSetDef.ListCopy(dat.CalcZ031);
            _CalcZ032 = DataSetDef.ListCopy(dat.CalcZ032);
            _CalcZ033 = DataSetDef.ListCopy(dat.CalcZ033);
            _CalcZ034 = DataSetDef.ListCopy(dat.CalcZ034);
            _CalcZ035 = DataSetDef.ListCopy(dat.CalcZ035);
            _CalcZ036 = DataSetDef.ListCopy(dat.CalcZ036);
            _CalcZ037 = DataSetDef.ListCopy(dat.CalcZ037);
            _CalcZ038 = DataSetDef.ListCopy(dat.CalcZ038);
            _CalcZ039 = DataSetDef.ListCopy(dat.CalcZ039);
            _CalcZ040 = DataSetDef.ListCopy(dat.CalcZ040);
            _CalcZ041 = DataSetDef.ListCopy(dat.CalcZ041);
            _CalcZ042 = DataSetDef.ListCopy(dat.CalcZ042);
            _CalcZ043 = DataSetDef.ListCopy(dat.CalcZ043);
            _CalcZ044 = DataSetDef.ListCopy(dat.CalcZ044);
            _CalcZ045 = DataSetDef.ListCopy(dat.CalcZ045);
            _CalcZ046 = DataSetDef.ListCopy(dat.CalcZ046);
            _CalcZ047 = DataSetDef.ListCopy(dat.CalcZ047);
            _CalcZ048 = DataSetDef.ListCopy(dat.CalcZ048);
            _CalcZ049 = DataSetDef.ListCopy(dat.CalcZ049);
            _CalcZ050 = DataSetDef.ListCopy(dat.CalcZ050);
            _CalcZ051 = DataSetDef.ListCopy(dat.CalcZ051);
            _CalcZ052 = DataSetDef.ListCopy(dat.CalcZ052);
            _CalcZ053 = DataSetDef.ListCopy(dat.CalcZ053);
            _CalcZ054 = DataSetDef.ListCopy(dat.CalcZ054);
            _CalcZ055 = DataSetDef.ListCopy(dat.CalcZ055);
            _CalcZ056 = DataSetDef.ListCopy(dat.CalcZ056);
            _CalcZ057 = DataSetDef.ListCopy(dat.CalcZ057);
            _CalcZ058 = DataSetDef.ListCopy(dat.CalcZ058);
            _CalcZ059 = DataSetDef.ListCopy(dat.CalcZ059);
            _CalcZ060 = DataSetDef.ListCopy(dat.CalcZ060);
            _CalcZ061 = DataSetDef.ListCopy(dat.CalcZ061);
            _CalcZ062 = DataSetDef.ListCopy(dat.CalcZ062);
        }
        /// <summary>
        /// Copies the 22 TCS lists, including the tribe list and the StatusUp and StatusDown lists.
        /// </summary>
        public void SetTCS(BattleSkillWork dat)
        {
            _CalcTCS000 = DataSetDef.ListCopy(dat.CalcTCS000);
            _CalcTCS010 = DataSetDef.ListCopy(dat.CalcTCS010);
            _CalcTCS011 = DataSetDef.ListCopy(dat.CalcTCS011);
            _CalcTCSTribe = DataSetDef.ListCopy(dat.CalcTCSTribe);
            _CalcTCS040 = DataSetDef.ListCopy(dat.CalcTCS040);
            _CalcTCS050 = DataSetDef.ListCopy(dat.CalcTCS050);
            _CalcTCS051 = DataSetDef.ListCopy(dat.CalcTCS051);
            _CalcTCS052 = DataSetDef.ListCopy(dat.CalcTCS052);
            _CalcTCS060 = DataSetDef.ListCopy(dat.CalcTCS060);
            _CalcTCS061 = DataSetDef.ListCopy(dat.CalcTCS061);
            _CalcTCS062 = DataSetDef.ListCopy(dat.CalcTCS062);
            _CalcTCS063 = DataSetDef.ListCopy(dat.CalcTCS063);
            _CalcTCS064 = DataSetDef.ListCopy(dat.CalcTCS064);
            _CalcTCS065 = DataSetDef.ListCopy(dat.CalcTCS065);
            _CalcTCS066 = DataSetDef.ListCopy(dat.CalcTCS066);
            _CalcTCS070 = DataSetDef.ListCopy(dat.CalcTCS070);
            _CalcTCS071 = DataSetDef.ListCopy(dat.CalcTCS071);
            _CalcTCS080 = DataSetDef.ListCopy(dat.CalcTCS080);
            _CalcTCSStatusUp = DataSetDef.ListCopy(dat.CalcTCSStatusUp);
            _CalcTCSStatusDown = DataSetDef.ListCopy(dat.CalcTCSStatusDown);
            _CalcTCS100 = DataSetDef.ListCopy(dat.CalcTCS100);
            _CalcTCS101 = DataSetDef.ListCopy(dat.CalcTCS101);
        }
        /// <summary>
        /// Copies CalcL1L, CalcM1L and CalcN1L, which SetL, SetM and SetN leave alone. Copying
        /// those three groups in full therefore also needs this call.
        /// </summary>
        public void SetLegion(BattleSkillWork dat)
        {
            _CalcL1L = DataSetDef.ListCopy(dat.CalcL1L);
            _CalcM1L = DataSetDef.ListCopy(dat.CalcM1L);
            _CalcN1L = DataSetDef.ListCopy(dat.CalcN1L);
        }

        /// <summary>
        /// IgnoreDataMember keeps this computed flag out of data-contract serialization. Like every
        /// CHECK_ property below, it reads element 0 on each access, so an empty list throws. The
        /// result is true only when CalcH103[0] is above zero: 3 gives true, while 0 or -1 give
        /// false.
        /// </summary>
        [IgnoreDataMember]
        public bool CHECK_H103
        {
            get 
            {
                if (CalcH103[0] <= 0)
                {
                    return false;
                }
                return true;
            }
        }
        // 行動不能…スタン（1）
        [IgnoreDataMember]
        public bool CHECK_H104
        {
            // True for any positive value, so a stun at any level counts. The _1 and _2 forms
            // below split this into exactly 1 and 2 or more.
            get
            {
                if (CalcH104[0] <= 0)
                {
                    return false;
                }
                return true;
            }
        }
        // 行動不能…スタン１（弱付与行動不能用）
        [IgnoreDataMember]
        public bool CHECK_H104_1
        {
            get
            {
                // True for exactly 1 only. With CalcH104[0] at 2, CHECK_H104 and CHECK_H104_2 are
                // true but this one is false.
                if (CalcH104[0] != 1)
                {
                    return false;
                }
                return true;
            }
        }
        // 行動不能…スタン２
        [IgnoreDataMember]
        public bool CHECK_H104_2
        {
            get
            {
                // True for 2 or more, so 1 gives false. Whenever CHECK_H104 is true, exactly one
                // of CHECK_H104_1 and CHECK_H104_2 is true.
                if (CalcH104[0] < 2)
                {
                    return false;
                }
                return true;
            }
        }
        // 行動不能…睡眠（1）
        [IgnoreDataMember]
        public bool CHECK_H105
        {
            get
            {
                // CHECK_INACTIVITY does not read this list, so a positive CalcH105[0] with every
                // other status at zero leaves that property false.
                if (CalcH105[0] <= 0)
                {
                    return false;
                }
                return true;
            }
        }
        // 行動不能…ビビり（1）
        [IgnoreDataMember]
        public bool CHECK_H106
        {
            get
            {
                // A positive value makes CHECK_INACTIVITY true with no roll. CHECK_NoSeal looks
                // only at 2 or more.
                if (CalcH106[0] <= 0)
                {
                    return false;
                }
                return true;
            }
        }
        // 行動不能…ビビり１
        [IgnoreDataMember]
        public bool CHECK_H106_1
        {
            get
            {
                // True for exactly 1, the level at which CHECK_NoSeal can still be true.
                if (CalcH106[0] != 1)
                {
                    return false;
                }
                return true;
            }
        }
        // 行動不能…ビビり２
        [IgnoreDataMember]
        public bool CHECK_H106_2
        {
            get
            {
                // True for 2 or more, the same threshold at which CHECK_NoSeal turns false.
                if (CalcH106[0] < 2)
                {
                    return false;
                }
                return true;
            }
        }
        // 行動不能…魅了（1）
        [IgnoreDataMember]
        public bool CHECK_H107
        {
            get
            {
                // CHECK_INACTIVITY does not read this list, but any nonzero CalcH107[0] makes
                // CHECK_NoSeal false.
                if (CalcH107[0] <= 0)
                {
                    return false;
                }
                return true;
            }
        }
        // 完全封印以外（スタンでもかかる）
        [IgnoreDataMember]
        public bool CHECK_NoSeal
        {
            get
            {
                // True only when CalcH107[0] is exactly 0 and CalcH106[0] is below 2. CalcH104 is
                // not read, so a stunned unit still passes. Examples: H107 0 with H106 1 gives
                // true; 0 with 2 gives false; -1 with 0 gives false, because the test is != 0
                // rather than > 0.
                if (CalcH107[0] != 0 || CalcH106[0] >= 2)
                {
                    return false;
                }
                return true;
            }
        }
        // 行動不能…封印（1）
        [IgnoreDataMember]
        public bool CHECK_H108
        {
            get
            {
                // Neither CHECK_NoSeal nor CHECK_INACTIVITY reads this list.
                if (CalcH108[0] <= 0)
                {
                    return false;
                }
                return true;
            }
        }
        // 行動不能…混乱（1）
        [IgnoreDataMember]
        public bool CHECK_H114
        {
            get
            {
                // A positive value counts toward CHECK_INACTIVITY only after a random roll there;
                // CHECK_H115 works the same way.
                if (CalcH114[0] <= 0)
                {
                    return false;
                }
                return true;
            }
        }
        // 行動不能…支配（2）
        [IgnoreDataMember]
        public bool CHECK_H115
        {
            get
            {
                if (CalcH115[0] <= 0)
                {
                    return false;
                }
                return true;
            }
        }
        // 行動不能かどうか
        [IgnoreDataMember]
        public bool CHECK_INACTIVITY
        {
            get
            {
                // The terms are tested left to right and stop at the first true. CHECK_H104 or
                // CHECK_H106 gives true with no roll. A roll is drawn only when CHECK_H114 or
                // CHECK_H115 holds and no earlier term was true. Random.Range(0,100) with int
                // arguments returns 0 to 99, so with a constant of 30 the rolls 0 to 29 give true,
                // a 30 in 100 chance. Each read rolls again and advances UnityEngine.Random, so
                // two reads in one turn can disagree.
                if (CHECK_H104 || CHECK_H106 
                    || (CHECK_H114 && UnityEngine.Random.Range(0,100) < DataSetDef.RAND_BATTLESKILLWORK_H114)       // オレオレＳＳ計算式（混乱が正常に戻る確率）
                    || (CHECK_H115 && UnityEngine.Random.Range(0,100) < DataSetDef.RAND_BATTLESKILLWORK_H115))      // オレオレＳＳ計算式（支配が正常に戻る確率）
                {
                    return true;
                }
                return false;
            }
        }
        [IgnoreDataMember]
        public bool CHECK_I029
        {
            get
            {
                // Tests CalcI029_2, not CalcI029; a positive element 0 gives true.
                if (CalcI029_2[0] <= 0)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Gパターン（透明化・防御不能・無敵・弱付与透明化）のインデックスチェック用のデータ初期処理
        /// （Ｇ００１：透明化、Ｇ００２：防御不能、Ｇ００３：無敵、Ｇ００４：弱付与（回避不能）、Ｇ００５：弱付与・透明化）
        /// </summary>
        public void InitG001005()
        {
            // Each counter gets SetList2Val in 代入 mode with value 0. CalcG006 is not touched, and
            // the CalcG001Unit to CalcG005Unit lists are left as they are.
            DataSetDef.SetList2Val(CalcG001, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, 0);            // Ｇ００１：透明化
            DataSetDef.SetList2Val(CalcG002, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, 0);            // Ｇ００２：防御不能
            DataSetDef.SetList2Val(CalcG003, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, 0);            // Ｇ００３：無敵
            DataSetDef.SetList2Val(CalcG004, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, 0);            // Ｇ００４：弱付与（回避不能）
            DataSetDef.SetList2Val(CalcG005, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, 0);            // Ｇ００５：弱付与・透明化
        }
        /// <summary>
        /// Gパターン（透明化・防御不能・無敵・弱付与透明化）のインデックスチェック用のデータ設定処理
        /// （Ｇ００１：透明化、Ｇ００２：防御不能、Ｇ００３：無敵、Ｇ００４：弱付与（回避不能）、Ｇ００５：弱付与・透明化）
        /// </summary>
        /// <param name="dat">設定する値</param>
        /// <param name="index">設定するインデックス番号</param>
        public void SetG001005(List<int> dat, int index)
        {
            // dat needs at least five elements, one per effect. A shorter list throws at the first
            // missing index, after the earlier effects have already been applied. For each effect
            // with a positive count, the counter gets SetList2Val in 加算 mode with {count, 0}, and
            // index is appended to that effect's Unit list once per count. Example: dat
            // {2,0,1,0,0} with index 4 adds 4 twice to CalcG001Unit and once to CalcG003Unit. Zero
            // or negative counts change nothing.
            if (0 < dat[0])          // Ｇ００１：透明化
            {
                DataSetDef.SetList2Val(CalcG001, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { dat[0], 0 });
                // The index is stored once per count, so a Unit list can hold duplicates.
                // CheckIndexG001005 only asks whether an index appears at all.
                for (int i = 0; i < dat[0]; i++)
                {
                    CalcG001Unit.Add(index);
                }
            }
            if (0 < dat[1])          // Ｇ００２：防御不能
            {
                DataSetDef.SetList2Val(CalcG002, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { dat[1], 0 });
                for (int i = 0; i < dat[1]; i++)
                {
                    CalcG002Unit.Add(index);
                }
            }
            if (0 < dat[2])          // Ｇ００３：無敵
            {
                DataSetDef.SetList2Val(CalcG003, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { dat[2], 0 });
                for (int i = 0; i < dat[2]; i++)
                {
                    CalcG003Unit.Add(index);
                }
            }
            if (0 < dat[3])          // Ｇ００４：弱付与（回避不能）
            {
                DataSetDef.SetList2Val(CalcG004, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { dat[3], 0 });
                for (int i = 0; i < dat[3]; i++)
                {
                    CalcG004Unit.Add(index);
                }
            }
            if (0 < dat[4])          // Ｇ００５：弱付与・透明化
            {
                DataSetDef.SetList2Val(CalcG005, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { dat[4], 0 });
                for (int i = 0; i < dat[4]; i++)
                {
                    CalcG005Unit.Add(index);
                }
            }
        }
        /// <summary>
        /// Gパターン（透明化・防御不能・無敵・弱付与透明化）のインデックスチェック用
        /// </summary>
        public bool CheckIndexG001005(List<int> indexList)
        {
            bool isRetCheck = false;

            // Returns true at the first entry of indexList found in any of the five Unit lists.
            // The else-if order only decides which list is searched first, not the result. An
            // empty indexList, or five empty Unit lists, give false. Example: with CalcG002Unit
            // {5} and indexList {1, 5}, index 1 misses all five lists and index 5 hits
            // CalcG002Unit, so the result is true.
            for (int i = 0; i < indexList.Count; i++)
            {
                if (CalcG001Unit.FindIndex(a => a == indexList[i]) > -1)
                {
                    isRetCheck = true;
                    break;
                }
                else if (CalcG002Unit.FindIndex(a => a == indexList[i]) > -1)
                {
                    isRetCheck = true;
                    break;
                }
                else if (CalcG003Unit.FindIndex(a => a == indexList[i]) > -1)
                {
                    isRetCheck = true;
                    break;
                }
                else if (CalcG004Unit.FindIndex(a => a == indexList[i]) > -1)
                {
                    isRetCheck = true;
                    break;
                }
                else if (CalcG005Unit.FindIndex(a => a == indexList[i]) > -1)
                {
                    isRetCheck = true;
                    break;
                }
            }
            return isRetCheck;
        }
    }
}
