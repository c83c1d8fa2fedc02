/*
 * Supplies battle particle effects and their draw order. CheckEffectCache returns a placeholder
 * when particles are turned off in the options. Otherwise it looks the effect up by name in a
 * static cache and, on a miss, loads "Particle/" plus the name and caches it. LevelOrder maps unit
 * positions 0–5 to base sorting orders, and SetSortingOrder writes that base plus one (or an
 * explicit value) to the renderers of the effect and of every descendant, which GetAll collects
 * recursively.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BattleSystem
{
    /// <summary>
    /// 戦闘シーンにて使用するエフェクトを管理する
    /// </summary>
    public class EffectData : MonoBehaviour
    {
        /// <summary>
        /// Static, so it is shared by every instance and keeps loaded prefabs for as long as the
        /// field lives.
        /// </summary>
        public static List<GameObject> effectCache = new List<GameObject>();
        public List<Transform> unit;       // ユニットごとのエフェクト配置場所

        public List<GameObject> effects;   // エフェクト
        public List<int> level;            // ユニットごとのエフェクト配置順

        // オブジェクト参照
        public static GameObject CheckEffectCache(string fn)
        {
            if (!CoreSystem.OptionSaveSet.Save.battleOption.particle)
            {
                return CoreSystem.AssetLoad.Resource<GameObject>("EmptyEffect"); // 処理なし
            }

            // A UnityEngine.Object converts to bool: a null result from Find gives false.
            bool cached = effectCache.Find(a => a.name == fn);
            CDebug.Logx(CDEnum.BTL, "エフェクトキャッシュチェック：" + cached.ToString());

            if (cached)
            {
                return effectCache.Find(a => a.name == fn);
            }
            else
            {
                GameObject go = CoreSystem.AssetLoad.Resource<GameObject>("Particle/"+fn);
                SetEffectCache(go);

                return go;
            }
        }

        private static void SetEffectCache(GameObject obj)
        {
            // Guards against adding the same object twice.
            if (!effectCache.Find(a => a == obj))
            {
                effectCache.Add(obj);
            }
        }

        // ユニット図形に対する表示順
        public EffectData()
        {
          // Twelve entries repeating the pattern 2, 7, 12.
          level = new List<int>(){2, 7,12, 2,7,12, 2,7,12, 2,7,12};
        }

        // ユニットに対するSortingOrder
        public static int LevelOrder(int u)
        {
           List<int> order = new List<int>()
           {
               -55, -35, -15,
               -45, -25,  -5,
           };

           // Valid for u from 0 to 5; anything else throws. For example, u = 4 gives -25.
           return order[u];
        }

        // SortingOrderの指定 -1 で自動
        public static int SetSortingOrder(int num, GameObject eff, int standby = -1)
        {
            // Only a positive standby value is used as given; 0 and the default -1 both fall back
            // to the automatic value. For example, num 1 with standby -1 gives -35 + 1 = -34.
            int _order = standby > 0 ? standby : LevelOrder(num)+1;

            if (eff.GetComponent<ParticleSystem>() && eff.GetComponent<ParticleSystem>().transform.GetComponent<Renderer>())
            {
                eff.GetComponent<ParticleSystem>().transform.GetComponent<Renderer>().sortingOrder = _order;
            }

            // 子孫検索
            foreach (GameObject temp in eff.GetAll())
            {
                if (temp.GetComponent<ParticleSystem>() && temp.GetComponent<ParticleSystem>().transform.GetComponent<Renderer>())
                {
                    temp.GetComponent<ParticleSystem>().transform.GetComponent<Renderer>().sortingOrder = _order;
                }
            }
            return _order;
        }
    }

    /// <summary>
    /// ゲームオブジェクトにアタッチして、子孫をすべて取得
    /// </summary>
    public static class GetAllChildren
    {
        //すべての子を取得
        public static List<GameObject> GetAll(this GameObject obj)
        {
            var allChildren = new List<GameObject>(); //結果格納用
            GetChildren(obj, ref allChildren);
            return allChildren;
        }

        static public void GetChildren(GameObject obj, ref List<GameObject> allChildren)
        {
            // Returns obj's own Transform, since the object itself carries one. Iterating it
            // yields direct children, and the recursion collects them depth-first in pre-order.
            Transform children = obj.GetComponentInChildren<Transform>();
            //子がいなければ処理を抜ける
            if (children.childCount == 0) return;
            foreach (Transform ob in children)
            {
                allChildren.Add(ob.gameObject);
                GetChildren(ob.gameObject, ref allChildren);
            }
        }
    }
}
