// Stand-in for UnityEngine.Transform and RectTransform: hierarchy, sibling order, positions.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        [NonSerialized] internal Transform parentT;
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get { return parentT; }
            set { SetParent(value, true); }
        }

        public Transform root
        {
            get { return parentT == null ? this : parentT.root; }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToArray().GetEnumerator();
        }

        public void SetParent(Transform p)
        {
            SetParent(p, true);
        }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == parentT)
                return;
            var pos = position;
            bool wasActive = go.activeInHierarchy;
            if (parentT != null)
            {
                parentT.children.Remove(this);
                SendToBehaviours(parentT, "OnTransformChildrenChanged");
            }
            parentT = p;
            if (p != null)
            {
                p.children.Add(this);
                SendToBehaviours(p, "OnTransformChildrenChanged");
            }
            // Only the world position is kept in this stub. Unity's worldPositionStays also keeps
            // world rotation and scale.
            if (worldPositionStays)
                position = pos;
            foreach (var t in go.GetComponentsInChildren<Transform>(true))
                SendToBehaviours(t, "OnTransformParentChanged");
            if (!wasActive && go.activeInHierarchy)
                go.Activate();
        }

        internal void SetParentQuiet(Transform p)
        {
            if (parentT != null)
                parentT.children.Remove(this);
            parentT = p;
            if (p != null)
                p.children.Add(this);
        }

        static void SendToBehaviours(Transform t, string message)
        {
            foreach (var c in t.go.components.ToArray())
                if (c is MonoBehaviour)
                    Messages.Send(c, message);
        }

        public int GetSiblingIndex()
        {
            // A root always gives 0 in this stub. Unity gives its place among the scene's root
            // objects.
            return parentT == null ? 0 : parentT.children.IndexOf(this);
        }

        public void SetSiblingIndex(int index)
        {
            if (parentT == null)
                return;
            parentT.children.Remove(this);
            parentT.children.Insert(Math.Max(0, Math.Min(index, parentT.children.Count)), this);
        }

        /// <summary>A child by name or by a path of names ("Panel/Text"), inactive ones too.</summary>
        public Transform Find(string path)
        {
            var t = this;
            foreach (var part in path.Split('/'))
            {
                Transform next = null;
                foreach (var c in t.children)
                    if (c.name == part)
                    {
                        next = c;
                        break;
                    }
                if (next == null)
                    return null;
                t = next;
            }
            return t;
        }

        public Transform FindChild(string path)
        {
            return Find(path);
        }

        internal Vector3 lossyScale
        {
            get { return parentT == null ? localScale : Vector3.Scale(parentT.lossyScale, localScale); }
        }

        public Quaternion rotation
        {
            get { return parentT == null ? localRotation : parentT.rotation * localRotation; }
            set { localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
        }

        /// <summary>A direction scaled and turned as this transform's, not moved.</summary>
        public Vector3 TransformVector(Vector3 vector)
        {
            return TransformPoint(vector) - TransformPoint(Vector3.zero);
        }

        public Vector3 position
        {
            get { return parentT == null ? localPosition : parentT.TransformPoint(localPosition); }
            set { localPosition = parentT == null ? value : parentT.InverseTransformPoint(value); }
        }

        public Vector3 localEulerAngles
        {
            get { return localRotation.eulerAngles; }
            set { localRotation = Quaternion.Euler(value); }
        }

        internal Vector3 TransformPoint(Vector3 p)
        {
            return position + rotation * Vector3.Scale(lossyScale, p);
        }

        internal Vector3 InverseTransformPoint(Vector3 p)
        {
            var s = lossyScale;
            var v = Quaternion.Inverse(rotation) * (p - position);
            return new Vector3(s.x == 0 ? 0 : v.x / s.x, s.y == 0 ? 0 : v.y / s.y, s.z == 0 ? 0 : v.z / s.z);
        }

    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
        public Vector2 pivot = new Vector2(0.5f, 0.5f);
        public Vector2 anchoredPosition
        {
            get { return localPosition; }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }

        /// <summary>The rectangle in its own space: its size, placed by its pivot.</summary>
        public Rect rect
        {
            get { return new Rect(-pivot.x * sizeDelta.x, -pivot.y * sizeDelta.y, sizeDelta.x, sizeDelta.y); }
        }
    }

    public struct Rect
    {
        public float x;
        public float y;
        public float width;
        public float height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }
}
