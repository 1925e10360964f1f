// Stand-in for UnityEngine.Random (Unity engine), for running the game headless.
namespace UnityEngine
{
    public static class Random
    {
        private static System.Random _random = new System.Random();

        // Inclusive of both ends: Next() tops out at int.MaxValue - 1.
        public static float value => (float)(_random.Next() / (double)(int.MaxValue - 1));

        public static float Range(float minInclusive, float maxInclusive)
        {
            return minInclusive + (maxInclusive - minInclusive) * value;
        }

        public static int Range(int minInclusive, int maxExclusive)
        {
            if (minInclusive == maxExclusive)
                return minInclusive;
            // Reversed bounds are swapped, the exclusive end staying exclusive.
            if (minInclusive > maxExclusive)
                return maxExclusive + 1 + _random.Next(minInclusive - maxExclusive);
            return _random.Next(minInclusive, maxExclusive);
        }
    }
}
