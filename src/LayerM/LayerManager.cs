using System.Collections.Generic;
using UnityEngine;

namespace LayerM
{
    /// <summary>
    /// The layers of a fight's objects and their drawing order; made when a fight starts, gone when it
    /// ends.
    /// </summary>
    public class LayerManager
    {
        /// <summary>
        /// The sorting orders one object's renderers keep among themselves.
        /// </summary>
        const int ORDER_SPAN = 100;

        public static LayerManager I { get; private set; }

        public LayerManager()
        {
            I = this;
        }

        public static bool valid
        {
            get { return I != null; }
        }

        public static void Destroy()
        {
            I = null;
        }

        /// <summary>
        /// Puts the object and its children on the layer, and its renderers on the sorting layer if one
        /// is given.
        /// </summary>
        public void SetLayer(GameObject obj, int layer, string sortingLayerName = null)
        {
            foreach (Transform t in obj.GetComponentsInChildren<Transform>(true))
            {
                t.gameObject.layer = layer;
            }
            if (sortingLayerName != null)
            {
                foreach (Renderer r in obj.GetComponentsInChildren<Renderer>(true))
                {
                    r.sortingLayerName = sortingLayerName;
                }
            }
        }

        /// <summary>
        /// Orders the objects of that kind by depth: the farther back (larger z), the earlier drawn.
        /// Each object's renderers keep their order among themselves.
        /// </summary>
        public void UpdateLayer(LayerType type)
        {
            int layer = LayerMask.NameToLayer(type.ToString());
            List<Transform> objs = new List<Transform>();
            foreach (Transform t in Object.FindObjectsOfType<Transform>())
            {
                if (t.parent == null && t.gameObject.layer == layer)
                {
                    objs.Add(t);
                }
            }
            objs.Sort((a, b) => b.position.z.CompareTo(a.position.z));
            for (int i = 0; i < objs.Count; i++)
            {
                foreach (Renderer r in objs[i].GetComponentsInChildren<Renderer>(true))
                {
                    r.sortingOrder = i * ORDER_SPAN + r.sortingOrder % ORDER_SPAN;
                }
            }
        }
    }
}
