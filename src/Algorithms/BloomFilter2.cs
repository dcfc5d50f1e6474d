using System;
using System.Collections;

namespace GarveRel.Algorithms
{
    /// <summary>
    /// A Bloom filter of strings, sized for the number of items it is built for: Existed never
    /// misses an added string, and answers true for a string never added only rarely (a false
    /// positive rate of about one in a thousand at the expected count).
    /// </summary>
    public class BloomFilter2 : IDisposable
    {
        private const int BitsPerItem = 16;
        private const int HashCount = 8;
        private const int MinimumBits = 64;

        private BitArray bits;

        public BloomFilter2(int expectedCount)
        {
            long size = Math.Max((long)MinimumBits, (long)Math.Max(expectedCount, 0) * BitsPerItem);
            bits = new BitArray((int)Math.Min(size, int.MaxValue));
        }

        /// <summary>
        /// Adds the string; false when it was (as far as the filter can tell) already in.
        /// </summary>
        public bool Add(string item)
        {
            uint h1, h2;
            Hash(item, out h1, out h2);
            bool added = false;
            for (int i = 0; i < HashCount; i++)
            {
                int index = Index(h1, h2, i);
                if (!bits[index])
                {
                    bits[index] = true;
                    added = true;
                }
            }
            return added;
        }

        /// <summary>
        /// Lets go of the bit array, which can be large; the filter is not used afterwards.
        /// </summary>
        public void Dispose()
        {
            bits = null;
        }

        public bool Existed(string item)
        {
            uint h1, h2;
            Hash(item, out h1, out h2);
            for (int i = 0; i < HashCount; i++)
            {
                if (!bits[Index(h1, h2, i)])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The i-th position by double hashing: h1 + i * h2, taken modulo the bit count.
        /// </summary>
        private int Index(uint h1, uint h2, int i)
        {
            return (int)((h1 + (ulong)i * h2) % (ulong)bits.Length);
        }

        /// <summary>
        /// Two independent 32-bit hashes of the string's characters (FNV-1a and a multiplicative
        /// mix); the second is made odd so that the positions never all coincide.
        /// </summary>
        private static void Hash(string item, out uint h1, out uint h2)
        {
            h1 = 2166136261;
            h2 = 0x9747b28c;
            if (item != null)
            {
                foreach (char c in item)
                {
                    h1 = (h1 ^ c) * 16777619;
                    h2 = (h2 ^ c) * 0x5bd1e995;
                    h2 ^= h2 >> 15;
                }
            }
            h2 |= 1;
        }
    }
}
