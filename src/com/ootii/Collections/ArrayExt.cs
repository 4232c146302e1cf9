using System;

namespace com.ootii.Collections
{
    /// <summary>
    /// Helper class that allows us to handle arrays similar to lists.
    /// </summary>
    public static class ArrayExt
    {
        /// <summary>
        /// Removes an element based on it's index
        /// </summary>
        /// <param name="rSource">Array where the object will be removed</param>
        /// <param name="rIndex">Index of the object to remove</param>
        public static void RemoveAt<T>(ref T[] rSource, int rIndex)
        {
            if (rSource.Length == 0) { return; }
            // An empty array or an out-of-range index leaves the array unchanged instead of
            // throwing.
            if (rIndex < 0 || rIndex >= rSource.Length) { return; }

            T[] lArray = new T[rSource.Length - 1];
            if (rIndex > 0) { Array.Copy(rSource, 0, lArray, 0, rIndex); }
            // Copies the tail over the removed slot. For length 5 and index 2, elements 0–1 are
            // kept and 3–4 move to 2–3.
            if (rIndex < rSource.Length - 1) { Array.Copy(rSource, rIndex + 1, lArray, rIndex, rSource.Length - rIndex - 1); }

            // Only the caller's reference is replaced. Other references to the old array still see
            // every element.
            rSource = lArray;
        }

        /// <summary>
        /// Sorts the array 
        /// </summary>
        /// <param name="rSource">Source array to sort</param>
        /// <param name="rComparison">Comparison function</param>
        public static void Sort<T>(this T[] rSource, Comparison<T> rComparison)
        {
            if (rSource.Length <= 1) { return; }

            Array.Sort<T>(rSource, rComparison);
        }

        /// <summary>
        /// Sees if a value exists in an array
        /// </summary>
        public static bool Contains<T>(this T[] rArray, T rValue)
        {
            return Array.Exists(rArray, item => Equals(item, rValue));
        }
    }
}
