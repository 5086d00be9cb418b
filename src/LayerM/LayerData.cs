using UnityEngine;

namespace LayerM
{
    /// <summary>
    /// The layers of the fight's objects.
    /// </summary>
    public static class LayerData
    {
        /// <summary>
        /// The layer the UI camera draws: hurt numbers, blood bars, coins.
        /// </summary>
        public static readonly int UI = LayerMask.NameToLayer("UI");
    }
}
