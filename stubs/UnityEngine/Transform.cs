// Plain stand-in for the Unity engine's Transform and RectTransform (no rendering): the hierarchy, and positions
// kept plainly (world position is the parent's world position plus the local one; rotations compose).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform parentT;
        internal List<Transform> children = new List<Transform>();
        Vector3 m_Position, m_Scale = Vector3.one;
        Quaternion m_Rotation = Quaternion.identity;

        public Transform parent { get { return parentT; } set { SetParent(value); } }
        public void SetParent(Transform p) { SetParent(p, true); }
        // Moving under an inactive (or active) parent changes activeInHierarchy: messages follow.
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (ReferenceEquals(p, parentT)) return;
            Vector3 wp = position;
            Quaternion wr = rotation;
            if (parentT != null) GameObject.RemoveRef(parentT.children, this);
            parentT = p;
            if (p != null) p.children.Add(this);
            if (worldPositionStays) { position = wp; rotation = wr; }
            gameObject.Refresh();
        }

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        // A child by name, or a path of names separated by '/'; inactive children count.
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (var part in n.Split('/'))
            {
                Transform next = null;
                foreach (var c in t.children) if (c.name == part) { next = c; break; }
                if ((t = next) == null) return null;
            }
            return t;
        }

        public Vector3 localPosition { get { return m_Position; } set { m_Position = value; } }
        public Vector3 position
        {
            get { return parentT == null ? m_Position : parentT.position + m_Position; }
            set { m_Position = parentT == null ? value : value - parentT.position; }
        }
        public Vector3 localScale { get { return m_Scale; } set { m_Scale = value; } }
        public Quaternion localRotation { get { return m_Rotation; } set { m_Rotation = value; } }
        public Quaternion rotation
        {
            get { return parentT == null ? m_Rotation : parentT.rotation * m_Rotation; }
            set
            {
                Quaternion p = parentT == null ? Quaternion.identity : parentT.rotation;
                m_Rotation = new Quaternion(-p.x, -p.y, -p.z, p.w) * value;
            }
        }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 localEulerAngles { get { return m_Rotation.eulerAngles; } set { m_Rotation = Quaternion.Euler(value); } }
    }

    public class RectTransform : Transform { }
}
