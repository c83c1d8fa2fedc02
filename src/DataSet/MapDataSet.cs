/*
 * Defines one map node row: id, name, position, six link slots with per-slot lists, ownership,
 * materials, corps, difficulty and overwrite flags. Set and the copy constructor take over every
 * field and replace each list with the result of its Copy(). OverridePos and OverrideLink each
 * take over only one group of fields. After CSV decoding of LDMapBaseDataSet,
 * MapBaseDataSetProcess rescales the coordinates of named rows.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Destruct;
using Newtonsoft.Json;
using UnityEngine;

namespace DataSet
{
    [Serializable]
    [DataContract]
    public class MapBaseDataSet
    {
        [DataMember] public int id;
        [DataMember] public string name;
        [DataMember] public float posX;
        [DataMember] public float posY;
        [DataMember] public float posZ;
        [DataMember] public List<int> link;
        [DataMember] public List<int[]> linkd;
        [DataMember] public List<string[]> links;
        [DataMember] public List<int> linkm;
        [DataMember] public List<int> linkcnd;
        [DataMember] public List<int> linkvalue;
        [DataMember] public List<string> linkvalues;
        [DataMember] public bool head;
        [DataMember] public List<int> geograph;
        [DataMember] public string structure;
        [DataMember] public int country;
        [DataMember] public int dominion;
        [DataMember] public List<int> material;
        [DataMember] public List<string> corps;
        [DataMember] public List<float> corpp;
        [DataMember] public int condition;
        [DataMember] public string memo;
        [DataMember] public int admin;
        [DataMember] public int difficulty;
        [DataMember] public int group;
        [DataMember] public bool stay;
        [DataMember] public string option;
        [DataMember] public string code;

        [DataMember] public bool overposition;
        [DataMember] public bool overlink;

        public MapBaseDataSet()
        {
            id = -1;
            name = "";
            posX = 0f;
            posY = 0f;
            posZ = 0f;
            // link has six slots, with -1 meaning empty. linkm, linkcnd, linkvalue, linkvalues,
            // linkd and links run parallel to it by slot, and the map control reads slot i of link
            // and linkm together for i up to 5.
            link = ListExtensions.New(6, -1);
            linkm = ListExtensions.New(6, 0);
            linkcnd = ListExtensions.New(6, 0);
            linkvalue = ListExtensions.New(6, 0);
            linkvalues = ListExtensions.New(6, "");
            linkd = ListExtensions.New(6, new[] {0, 0, 0, 0, 0, 0, 0, 0});
            links = ListExtensions.New(6, new[] {"", "", "", "", "", "", "", ""});
            head = false;
            geograph = ListExtensions.New(2, 0);
            structure = "";
            country = -1;
            dominion = -1;
            material = ListExtensions.New(4, 0);
            // Three corps slots, each with a matching corpp value that starts at 100.
            corps = ListExtensions.New(3, "");
            corpp = ListExtensions.New(3, 100f);
            condition = 0;
            memo = "";
            admin = 0;
            group = 0;
            stay = false;
            option = "";
            code = "";

            overposition = false;
            overlink = false;
        }

        /// <summary>
        /// Builds the row through Set, so d and all of its lists must be non-null.
        /// </summary>
        public MapBaseDataSet(MapBaseDataSet d)
        {
            Set(d);
        }

        /// <summary>
        /// Copies every field, difficulty included, which the parameterless constructor leaves at
        /// 0.
        /// </summary>
        public void Set(MapBaseDataSet d)
        {
            id = d.id;
            name = d.name;
            posX = d.posX;
            posY = d.posY;
            posZ = d.posZ;
            link = d.link.Copy();
            linkm = d.linkm.Copy();
            linkcnd = d.linkcnd.Copy();
            linkvalue = d.linkvalue.Copy();
            linkvalues = d.linkvalues.Copy();
            linkd = d.linkd.Copy();
            links = d.links.Copy();
            head = d.head;
            geograph = d.geograph.Copy();
            structure = d.structure;
            country = d.country;
            dominion = d.dominion;
            material = d.material.Copy();
            corps = d.corps.Copy();
            corpp = d.corpp.Copy();
            condition = d.condition;
            memo = d.memo;
            admin = d.admin;
            difficulty = d.difficulty;
            group = d.group;
            stay = d.stay;
            option = d.option;
            code = d.code;
            overposition = d.overposition;
            overlink = d.overlink;
        }

        /// <summary>
        /// Takes over name, coordinates, geograph, structure and admin only; id, links, dominion
        /// and corps keep their values.
        /// </summary>
        public void OverridePos(MapBaseDataSet d)
        {
            name = d.name;
            posX = d.posX;
            posY = d.posY;
            posZ = d.posZ;
            geograph = d.geograph.Copy();
            structure = d.structure;
            admin = d.admin;
        }

        /// <summary>
        /// Replaces only the seven link lists.
        /// </summary>
        public void OverrideLink(MapBaseDataSet d)
        {
            link = d.link.Copy();
            linkm = d.linkm.Copy();
            linkcnd = d.linkcnd.Copy();
            linkvalue = d.linkvalue.Copy();
            linkvalues = d.linkvalues.Copy();
            linkd = d.linkd.Copy();
            links = d.links.Copy();
        }
    }

    [CsvPostDecoderEvent("LDMapBaseDataSet")]
    public class MapBaseDataSetProcess : CsvPrePostProcessBass
    {
        /// <summary>
        /// Rows with an empty name pass through unchanged. Otherwise posX and posY, given in a
        /// 0..4096 space, are mapped into a centered range of width 409.6 with y flipped. For
        /// example, posX 2048 gives tx 0.5 and a result of 0. posY 0 gives ty 1 and a result of
        /// 204.8, while posY 4096 gives -204.8. If obj is not a MapBaseDataSet, tmp is null and
        /// reading the name throws.
        /// </summary>
        public override object OnProcess(object obj)
        {
            var tmp = obj as MapBaseDataSet;
            if (!string.IsNullOrEmpty(tmp.name))
            {
                var tm = 4096f;
                var tx = (float) tmp.posX / tm;
                var ty = (tm - (float) tmp.posY) / tm;
                var sw = tm / 10f;
                var sh = tm / 10f;
                tmp.posX = ((sw * tx) - (sw / 2.0f));
                tmp.posY = ((sh * ty) - (sh / 2.0f));
            }

            return tmp;
        }
    }

    /// <summary>
    /// A plain list of header rows with no members of its own.
    /// </summary>
    public class LDMapBaseHeadDataSet : List<MapBaseHeadDataSet>
    {
    }
}
