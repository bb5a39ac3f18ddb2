// Stands in for Unity's engine: UnityEngine.Random (one shared generator; InitState makes it repeatable).
namespace UnityEngine
{
    public static class Random
    {
        static System.Random generator = new System.Random();

        public static void InitState(int seed) { generator = new System.Random(seed); }

        // 0..1, both ends included.
        public static float value { get { return (float)(generator.Next() / (double)(int.MaxValue - 1)); } }

        // max included.
        public static float Range(float min, float max) { return min + (max - min) * value; }

        // max excluded; min when the two are equal; when min > max, from max + 1 to min.
        public static int Range(int min, int max)
        {
            return (int)(min + (long)(generator.NextDouble() * ((long)max - min)));
        }
    }
}
