/*
 * Extension helpers that reorder list items at random, pick or remove a random item, and find the
 * item with the smallest computed distance. Shuffle draws from a private System.Random, while
 * Random and RemoveRandom use Unity's random generator. For null or empty input, Random and
 * RemoveRandom return the type's default value instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zenject;

namespace Engine.Core.Collections.Generic
{
    public static class ListExtension
    {
        private static Random random = new Random();

        public static void Shuffle<T>(this IList<T> list)
        {
            var n = list.Count;
            // This is a Fisher–Yates shuffle: n walks down from Count, and position n swaps with a
            // random index in 0..n inclusive, so each position is settled once. For Count 3, k is
            // drawn from 0..2, then 0..1, then 0..0.
            while (n > 0)
            {
                n--;
                var k = random.Next(n + 1);
                var value = list[k];
                list[k] = list[n];
                list[n] = value;
            }
        }

        public static T Random<T>(this T[] items)
        {
            if (items == null)
                return default(T);

            if (items.Length == 0)
                return default(T);

            // The integer overload of Range excludes its upper bound, so the index falls in
            // 0..Length-1.
            var randomIndex = UnityEngine.Random.Range(0, items.Length);
            return items[randomIndex];
        }

        public static T Random<T>(this IList<T> items)
        {
            if (items == null)
                return default(T);

            if (items.Count == 0)
                return default(T);

            var randomIndex = UnityEngine.Random.Range(0, items.Count);
            return items[randomIndex];
        }

        public static T RemoveRandom<T>(this IList<T> items)
        {
            if (items == null)
                return default(T);

            if (items.Count == 0)
                return default(T);

            var randomIndex = UnityEngine.Random.Range(0, items.Count);
            var item = items[randomIndex];

            items.RemoveAt(randomIndex);

            return item;
        }

        public static T Nearest<T>(this IEnumerable<T> list, Func<T, float> distanceGetter)
        {
            var minDistanceItem = default(T);
            // Because the comparison is a strict less-than, the first of several equally near
            // items wins. An empty sequence, or one whose distances are never below
            // float.MaxValue, returns default.
            var minDistance = float.MaxValue;

            foreach (var item in list)
            {
                var distance = distanceGetter(item);

                if (distance < minDistance)
                {
                    minDistanceItem = item;
                    minDistance = distance;
                }
            }

            return minDistanceItem;
        }


    }
}
