// Stand-in for UnityEngine.Random: Unity's global random source, seedable with InitState.
namespace UnityEngine
{
    public static class Random
    {
        static System.Random source = new System.Random();

        public static void InitState(int seed) { source = new System.Random(seed); }
        /// <summary>min inclusive, max exclusive (as Unity's int overload).</summary>
        public static int Range(int min, int max) { return max <= min ? min : source.Next(min, max); }
        /// <summary>min and max inclusive (as Unity's float overload).</summary>
        public static float Range(float min, float max) { return min + (float)source.NextDouble() * (max - min); }
        public static float value { get { return (float)source.NextDouble(); } }
    }
}
