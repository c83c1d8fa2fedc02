/*
 * Mirrors a Transform along chosen axes by negating the matching components of its local position
 * or local scale. Both public methods share the private Flip helper, and a second call with the
 * same flags restores the original values.
 */
using UnityEngine;

namespace _ExtensionMethods
{
    /// <summary>
    /// Transform の反転（指定した軸の符号を返す）
    /// </summary>
    public static class TransformExtension
    {
        /// <summary>位置を軸ごとに反転（x=true で水平方向に反転）</summary>
        public static void PositionFlip(this Transform transform, bool x, bool y, bool z)
        {
            transform.localPosition = Flip(transform.localPosition, x, y, z);
        }

        /// <summary>スケールを軸ごとに反転（x=true で左右の向きを反転）</summary>
        public static void ScaleFlip(this Transform transform, bool x, bool y, bool z)
        {
            transform.localScale = Flip(transform.localScale, x, y, z);
        }

        private static Vector3 Flip(Vector3 v, bool x, bool y, bool z)
        {
            return new Vector3(x ? -v.x : v.x, y ? -v.y : v.y, z ? -v.z : v.z);
        }
    }
}
