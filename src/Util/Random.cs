namespace Util
{
    /// <summary>
    /// Picks at random.
    /// </summary>
    public static class Random
    {
        /// <summary>
        /// One item of the array, or the default when it is empty.
        /// </summary>
        public static T GetRandom<T>(T[] items)
        {
            return items == null || items.Length == 0 ? default(T) : items[UnityEngine.Random.Range(0, items.Length)];
        }
    }
}
