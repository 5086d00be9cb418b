// Stand-in for Canvas, Renderer and SortingLayer: sorting values only, nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Canvas : Behaviour
    {
        public bool overrideSorting;
        public int sortingOrder;
        public string sortingLayerName = "Default";
        public int sortingLayerID;
    }

    public class Renderer : Component
    {
        public int sortingLayerID;
        public string sortingLayerName = "Default";
        public int sortingOrder;
    }

    public static class SortingLayer
    {
        static readonly Dictionary<string, int> ids = new Dictionary<string, int> { { "Default", 0 } };

        /// <summary>Each layer name gets its own id, "Default" 0.</summary>
        public static int NameToID(string name)
        {
            if (!ids.TryGetValue(name, out var id))
                ids[name] = id = ids.Count;
            return id;
        }
    }
}
