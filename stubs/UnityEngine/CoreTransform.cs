// Stand-in for the Unity engine: the Transform hierarchy and RectTransform. Positions compose through the parents'
// position, rotation and scale. No layout engine: a RectTransform's anchoredPosition is its localPosition's x and y
// (anchors are not resolved against the parent, only followed when the parent's size changes), and its rect comes from
// sizeDelta and pivot.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public partial class Transform : IEnumerable
    {
        internal Transform m_Parent;
        internal List<Transform> m_Children = new List<Transform>();
        internal Vector3 m_LocalPosition;
        internal Quaternion m_LocalRotation = Quaternion.identity;
        internal Vector3 m_LocalScale = Vector3.one;

        public Transform parent
        {
            get => m_Parent;
            set => SetParent(value, true);
        }

        public void SetParent(Transform p) => SetParent(p, true);

        public void SetParent(Transform p, bool worldPositionStays)
        {
            if ((object)p == m_Parent)
            {
                return;
            }
            if (p != null && p.IsChildOf(this))
            {
                Debug.LogError("Can't set '" + p.name + "' as the parent of '" + name + "': it is its child.");
                return;
            }
            bool wasActive = m_GameObject.activeInHierarchy;
            Vector3 wp = position;
            Quaternion wr = rotation;
            Vector3 ws = lossyScale;
            m_Parent?.m_Children.Remove(this);
            m_Parent = p;
            if (p != null)
            {
                p.m_Children.Add(this);
                m_GameObject.SetScene(p.m_GameObject.sceneHandle);
            }
            if (worldPositionStays)
            {
                position = wp;
                rotation = wr;
                m_LocalScale = p == null ? ws : Divide(ws, p.lossyScale);
            }
            if (wasActive != m_GameObject.activeInHierarchy)
            {
                StandIn.Sync(m_GameObject);
            }
        }

        private static float Divide(float a, float b) => b == 0f ? 0f : a / b;
        private static Vector3 Divide(Vector3 a, Vector3 b) => new Vector3(Divide(a.x, b.x), Divide(a.y, b.y), Divide(a.z, b.z));

        public Transform root
        {
            get
            {
                Transform t = this;
                while (t.m_Parent != null)
                {
                    t = t.m_Parent;
                }
                return t;
            }
        }

        public int childCount => m_Children.Count;

        /// <summary>
        /// An index out of range throws ArgumentOutOfRangeException from the list in this stub,
        /// where Unity throws a UnityException.
        /// </summary>
        public Transform GetChild(int index) => m_Children[index];

        public IEnumerator GetEnumerator()
        {
            for (int i = 0; i < m_Children.Count; i++)
            {
                yield return m_Children[i];
            }
        }

        public int GetSiblingIndex()
        {
            if (m_Parent != null)
            {
                return m_Parent.m_Children.IndexOf(this);
            }
            int index = 0;
            foreach (GameObject go in StandIn.AllGameObjects)
            {
                if (go == m_GameObject)
                {
                    return index;
                }
                if (go.m_Transform.m_Parent == null && go.sceneHandle == m_GameObject.sceneHandle)
                {
                    index++;
                }
            }
            return index;
        }

        public void SetSiblingIndex(int index)
        {
            // A root object's call does nothing in this stub; in Unity it moves the object among
            // the scene's root objects.
            if (m_Parent == null)
            {
                return;
            }
            List<Transform> siblings = m_Parent.m_Children;
            siblings.Remove(this);
            siblings.Insert(Mathf.Clamp(index, 0, siblings.Count), this);
        }

        public void SetAsFirstSibling() => SetSiblingIndex(0);

        public void SetAsLastSibling() => SetSiblingIndex(int.MaxValue);

        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                if (part.Length == 0)
                {
                    continue;
                }
                Transform next = null;
                foreach (Transform child in t.m_Children)
                {
                    if (child.name == part)
                    {
                        next = child;
                        break;
                    }
                }
                if (next == null)
                {
                    return null;
                }
                t = next;
            }
            return t;
        }

        public bool IsChildOf(Transform p)
        {
            for (Transform t = this; t != null; t = t.m_Parent)
            {
                if (t == p)
                {
                    return true;
                }
            }
            return false;
        }

        public Vector3 localPosition
        {
            get => m_LocalPosition;
            set => m_LocalPosition = value;
        }

        public Quaternion localRotation
        {
            get => m_LocalRotation;
            set => m_LocalRotation = value;
        }

        public Vector3 localScale
        {
            get => m_LocalScale;
            set => m_LocalScale = value;
        }

        public Vector3 position
        {
            get => m_Parent == null ? m_LocalPosition : m_Parent.TransformPoint(m_LocalPosition);
            set => m_LocalPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => m_Parent == null ? m_LocalRotation : m_Parent.rotation * m_LocalRotation;
            set => m_LocalRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value;
        }

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value);
        }

        public Vector3 localEulerAngles
        {
            get => m_LocalRotation.eulerAngles;
            set => m_LocalRotation = Quaternion.Euler(value);
        }

        public Vector3 lossyScale => m_Parent == null ? m_LocalScale : Vector3.Scale(m_Parent.lossyScale, m_LocalScale);

        public Vector3 right => rotation * Vector3.right;
        public Vector3 up => rotation * Vector3.up;
        public Vector3 forward => rotation * Vector3.forward;

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 r = m_LocalPosition + m_LocalRotation * Vector3.Scale(m_LocalScale, p);
            return m_Parent == null ? r : m_Parent.TransformPoint(r);
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 q = m_Parent == null ? p : m_Parent.InverseTransformPoint(p);
            return Divide(Quaternion.Inverse(m_LocalRotation) * (q - m_LocalPosition), m_LocalScale);
        }

        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;

        public void Translate(Vector3 translation) => position += rotation * translation;

        public void Rotate(Vector3 eulers) => m_LocalRotation = m_LocalRotation * Quaternion.Euler(eulers);

        public void Rotate(float xAngle, float yAngle, float zAngle) => Rotate(new Vector3(xAngle, yAngle, zAngle));

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }
    }

    public partial class RectTransform
    {
        public enum Axis
        {
            Horizontal = 0,
            Vertical = 1
        }

        internal Vector2 m_SizeDelta = new Vector2(100f, 100f);
        internal Vector2 m_Pivot = new Vector2(0.5f, 0.5f);
        internal Vector2 m_AnchorMin = new Vector2(0.5f, 0.5f);
        internal Vector2 m_AnchorMax = new Vector2(0.5f, 0.5f);

        public Vector2 anchoredPosition
        {
            get => new Vector2(m_LocalPosition.x, m_LocalPosition.y);
            set => m_LocalPosition = new Vector3(value.x, value.y, m_LocalPosition.z);
        }

        public Vector3 anchoredPosition3D
        {
            get => m_LocalPosition;
            set => m_LocalPosition = value;
        }

        public Vector2 sizeDelta
        {
            get => m_SizeDelta;
            set => Resize(value);
        }

        // A new size: each child keeps its place against its anchors (one anchored at a point moves by the change times its
        // anchor less this pivot; one with stretched anchors grows with it), then OnRectTransformDimensionsChange reaches
        // the object's enabled components, as in Unity.
        void Resize(Vector2 size)
        {
            if (size == m_SizeDelta)
            {
                return;
            }
            Vector2 change = size - m_SizeDelta;
            m_SizeDelta = size;
            foreach (Transform t in m_Children.ToArray())
            {
                if (t is RectTransform child)
                {
                    Vector2 anchor = child.m_AnchorMin + Vector2.Scale(child.m_AnchorMax - child.m_AnchorMin, child.m_Pivot);
                    child.anchoredPosition += Vector2.Scale(change, anchor - m_Pivot);
                    child.Resize(child.m_SizeDelta + Vector2.Scale(change, child.m_AnchorMax - child.m_AnchorMin));
                }
            }
            foreach (Component c in m_GameObject.m_Components.ToArray())
            {
                if (c.m_EnabledCalled && !c.m_Destroyed)
                {
                    StandIn.Send(c, "OnRectTransformDimensionsChange");
                }
            }
        }

        public Vector2 pivot
        {
            get => m_Pivot;
            set => m_Pivot = value;
        }

        public Vector2 anchorMin
        {
            get => m_AnchorMin;
            set => m_AnchorMin = value;
        }

        public Vector2 anchorMax
        {
            get => m_AnchorMax;
            set => m_AnchorMax = value;
        }

        public Rect rect => new Rect(-m_Pivot.x * m_SizeDelta.x, -m_Pivot.y * m_SizeDelta.y, m_SizeDelta.x, m_SizeDelta.y);

        public Vector2 offsetMin
        {
            get => anchoredPosition - Vector2.Scale(m_SizeDelta, m_Pivot);
            set
            {
                Vector2 offset = value - offsetMin;
                anchoredPosition += Vector2.Scale(offset, Vector2.one - m_Pivot);
                Resize(m_SizeDelta - offset);
            }
        }

        public Vector2 offsetMax
        {
            get => anchoredPosition + Vector2.Scale(m_SizeDelta, Vector2.one - m_Pivot);
            set
            {
                Vector2 offset = value - offsetMax;
                anchoredPosition += Vector2.Scale(offset, m_Pivot);
                Resize(m_SizeDelta + offset);
            }
        }

        public void SetSizeWithCurrentAnchors(Axis axis, float size)
        {
            Vector2 s = m_SizeDelta;
            // The size becomes the sizeDelta on that axis whatever the anchors are; in Unity, with
            // anchors stretched on that axis, the size is the rect's final size, and sizeDelta
            // becomes that size less the anchors' span in the parent.
            s[(int)axis] = size;
            Resize(s);
        }

        /// <summary>
        /// A null array, or one shorter than four, throws in this stub; Unity logs an error and
        /// returns without writing any corner.
        /// </summary>
        public void GetLocalCorners(Vector3[] fourCornersArray)
        {
            Rect r = rect;
            fourCornersArray[0] = new Vector3(r.xMin, r.yMin, 0f);
            fourCornersArray[1] = new Vector3(r.xMin, r.yMax, 0f);
            fourCornersArray[2] = new Vector3(r.xMax, r.yMax, 0f);
            fourCornersArray[3] = new Vector3(r.xMax, r.yMin, 0f);
        }

        public void GetWorldCorners(Vector3[] fourCornersArray)
        {
            GetLocalCorners(fourCornersArray);
            for (int i = 0; i < 4; i++)
            {
                fourCornersArray[i] = TransformPoint(fourCornersArray[i]);
            }
        }
    }
}
