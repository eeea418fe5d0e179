// Stand-in for the Unity engine: Object.Instantiate. The copy is made as Unity's serializer makes it: the whole
// hierarchy with all its components; a script's serialized fields (public or [SerializeField]) and all the fields of
// the engine's own components are copied, lists and arrays deep; every reference to an object inside the original
// hierarchy (also inside lists, arrays, serializable classes and event listeners) points to its copy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public partial class Object
    {
        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)CloneOf(original, null, true, null, null);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return (T)CloneOf(original, parent, false, null, null);
        }

        public static T Instantiate<T>(T original, Transform parent, bool instantiateInWorldSpace) where T : Object
        {
            return (T)CloneOf(original, parent, instantiateInWorldSpace, null, null);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)CloneOf(original, null, false, position, rotation);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            return (T)CloneOf(original, parent, false, position, rotation);
        }

        private static Object CloneOf(Object original, Transform parent, bool worldSpace, Vector3? position, Quaternion? rotation)
        {
            if (IsNull(original))
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            var cloner = new Cloner();
            GameObject source = original as GameObject ?? (original as Component)?.m_GameObject;
            if (source == null)
            {
                // Every field, serialized or not, starts here as a shallow copy of the original's,
                // and CopyFields then replaces only the serialized ones; in Unity a cloned
                // ScriptableObject is built anew, so its non-serialized fields hold their initial
                // values, not the original's.
                var copy = (Object)original.MemberwiseClone();
                copy.m_InstanceId = ++s_NextInstanceId;
                copy.m_Destroyed = false;
                cloner.Map[original] = copy;
                cloner.CopyFields(original, copy, original.GetType(), typeof(Object));
                copy.name = original.name + "(Clone)";
                return copy;
            }
            Transform src = source.m_Transform;
            Vector3 worldPosition = src.position;
            Quaternion worldRotation = src.rotation;
            Vector3 worldScale = src.lossyScale;
            GameObject clone = cloner.CloneHierarchy(source, parent);
            clone.name = source.name + "(Clone)";
            Transform t = clone.m_Transform;
            if (position.HasValue)
            {
                t.position = position.Value;
                t.rotation = rotation.Value;
            }
            else if (worldSpace)
            {
                t.position = worldPosition;
                t.rotation = worldRotation;
                Vector3 ps = parent == null ? Vector3.one : parent.lossyScale;
                t.m_LocalScale = new Vector3(ps.x == 0f ? 0f : worldScale.x / ps.x, ps.y == 0f ? 0f : worldScale.y / ps.y, ps.z == 0f ? 0f : worldScale.z / ps.z);
            }
            StandIn.Sync(clone);
            return original is GameObject ? clone : (Object)cloner.Map[original];
        }

        private sealed class Cloner
        {
            public readonly Dictionary<object, object> Map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            private readonly List<KeyValuePair<Component, Component>> m_Pairs = new List<KeyValuePair<Component, Component>>();
            private static readonly Assembly s_Engine = typeof(Object).Assembly;
            private static readonly Dictionary<Type, FieldInfo[]> s_Fields = new Dictionary<Type, FieldInfo[]>();

            public GameObject CloneHierarchy(GameObject source, Transform parent)
            {
                GameObject root = CloneObjects(source, parent);
                foreach (KeyValuePair<Component, Component> pair in m_Pairs)
                {
                    if (pair.Key is Transform st)
                    {
                        var dt = (Transform)pair.Value;
                        dt.m_LocalPosition = st.m_LocalPosition;
                        dt.m_LocalRotation = st.m_LocalRotation;
                        dt.m_LocalScale = st.m_LocalScale;
                        if (st is RectTransform sr)
                        {
                            var dr = (RectTransform)dt;
                            dr.m_SizeDelta = sr.m_SizeDelta;
                            dr.m_Pivot = sr.m_Pivot;
                            dr.m_AnchorMin = sr.m_AnchorMin;
                            dr.m_AnchorMax = sr.m_AnchorMax;
                        }
                        continue;
                    }
                    if (pair.Key is Behaviour sb)
                    {
                        ((Behaviour)pair.Value).m_Enabled = sb.m_Enabled;
                    }
                    CopyFields(pair.Key, pair.Value, pair.Key.GetType(), typeof(Behaviour));
                }
                return root;
            }

            private GameObject CloneObjects(GameObject source, Transform parent)
            {
                int scene = parent != null ? parent.m_GameObject.sceneHandle : StandIn.activeSceneHandle;
                var go = new GameObject(source.name, true)
                {
                    m_Tag = source.m_Tag,
                    layer = source.layer,
                    m_ActiveSelf = source.m_ActiveSelf,
                    sceneHandle = scene
                };
                Map[source] = go;
                foreach (Component c in source.m_Components)
                {
                    var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                    go.Attach(copy);
                    Map[c] = copy;
                    m_Pairs.Add(new KeyValuePair<Component, Component>(c, copy));
                }
                Transform t = go.m_Transform;
                t.m_Parent = parent;
                parent?.m_Children.Add(t);
                foreach (Transform child in source.m_Transform.m_Children)
                {
                    CloneObjects(child.m_GameObject, t);
                }
                return go;
            }

            // Copies the fields declared from type `from` up to (not including) `stop`; the engine's own bookkeeping
            // in Object, Component and Behaviour is never copied.
            public void CopyFields(object source, object target, Type from, Type stop)
            {
                for (Type t = from; t != null && t != stop && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
                {
                    foreach (FieldInfo f in FieldsOf(t))
                    {
                        f.SetValue(target, Copy(f.GetValue(source)));
                    }
                }
            }

            private static FieldInfo[] FieldsOf(Type t)
            {
                if (s_Fields.TryGetValue(t, out FieldInfo[] fields))
                {
                    return fields;
                }
                var list = new List<FieldInfo>();
                bool engine = t.Assembly == s_Engine || t.IsDefined(typeof(CompilerGeneratedAttribute), false);
                foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (engine || IsSerialized(f))
                    {
                        list.Add(f);
                    }
                }
                fields = list.ToArray();
                s_Fields[t] = fields;
                return fields;
            }

            // Unity's rule for a script's field: public or [SerializeField], not [NonSerialized], not readonly,
            // of a type the serializer keeps.
            private static bool IsSerialized(FieldInfo f)
            {
                if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false))
                {
                    return false;
                }
                if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false))
                {
                    return false;
                }
                return IsSerializableType(f.FieldType, true);
            }

            private static bool IsSerializableType(Type t, bool allowCollection)
            {
                if (typeof(Delegate).IsAssignableFrom(t) || t.IsInterface || t.IsPointer)
                {
                    return false;
                }
                if (t.IsArray)
                {
                    return allowCollection && t.GetArrayRank() == 1 && IsSerializableType(t.GetElementType(), false);
                }
                if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
                {
                    return allowCollection && IsSerializableType(t.GetGenericArguments()[0], false);
                }
                if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || t.Assembly == s_Engine)
                {
                    return true;
                }
                return t.IsSerializable && !t.IsAbstract && !t.IsGenericTypeDefinition && !IsSystemType(t);
            }

            private static bool IsSystemType(Type t) => t.Namespace != null && t.Namespace.StartsWith("System");

            private object Copy(object value)
            {
                // A null field of a plain serializable class stays null in this stub; Unity's
                // serializer has no null for such a class and gives the clone's field a new
                // default instance instead.
                if (value == null)
                {
                    return null;
                }
                if (value is Object o)
                {
                    return Map.TryGetValue(o, out object mapped) ? mapped : o;
                }
                Type t = value.GetType();
                if (t.IsPrimitive || t.IsEnum || value is string || value is decimal)
                {
                    return value;
                }
                if (t.IsValueType)
                {
                    if (t.Assembly == s_Engine || IsSystemType(t))
                    {
                        return value;
                    }
                    CopyFields(value, value, t, typeof(ValueType));
                    return value;
                }
                // Two fields that share one instance of a plain serializable class, list or array
                // share one copy in this stub; Unity's serializer copies these by value, once per
                // field, so the clone's fields hold separate instances unless the field is marked
                // [SerializeReference].
                if (Map.TryGetValue(value, out object done))
                {
                    return done;
                }
                if (value is Delegate d)
                {
                    return CopyDelegate(d);
                }
                if (value is Array array)
                {
                    var copy = (Array)array.Clone();
                    Map[value] = copy;
                    if (array.Rank == 1)
                    {
                        for (int i = 0; i < copy.Length; i++)
                        {
                            copy.SetValue(Copy(array.GetValue(i)), i);
                        }
                    }
                    return copy;
                }
                if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
                {
                    var copy = (IList)Activator.CreateInstance(t);
                    Map[value] = copy;
                    foreach (object item in (IList)value)
                    {
                        copy.Add(Copy(item));
                    }
                    return copy;
                }
                if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Dictionary<,>))
                {
                    var copy = (IDictionary)Activator.CreateInstance(t);
                    Map[value] = copy;
                    foreach (DictionaryEntry e in (IDictionary)value)
                    {
                        copy[Copy(e.Key)] = Copy(e.Value);
                    }
                    return copy;
                }
                bool engineOwned = t.Assembly == s_Engine || t.IsDefined(typeof(CompilerGeneratedAttribute), false);
                if (engineOwned || (t.IsSerializable && !IsSystemType(t)))
                {
                    object copy = RuntimeHelpers.GetUninitializedObject(t);
                    if (!engineOwned && t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
                    {
                        copy = Activator.CreateInstance(t, true);
                    }
                    Map[value] = copy;
                    CopyFields(value, copy, t, typeof(object));
                    return copy;
                }
                return value;
            }

            // Listeners bound to an object inside the original (or to a closure holding one) are bound to the copy.
            private Delegate CopyDelegate(Delegate d)
            {
                Delegate[] parts = d.GetInvocationList();
                bool changed = false;
                for (int i = 0; i < parts.Length; i++)
                {
                    object target = parts[i].Target;
                    object newTarget = target;
                    if (target is Object o)
                    {
                        newTarget = Map.TryGetValue(o, out object mapped) ? mapped : o;
                    }
                    else if (IsClosure(target) && ReachesCopied(target, 0))
                    {
                        newTarget = Copy(target);
                    }
                    if (newTarget != target)
                    {
                        parts[i] = Delegate.CreateDelegate(parts[i].GetType(), newTarget, parts[i].Method);
                        changed = true;
                    }
                }
                object result = changed ? Delegate.Combine(parts) : d;
                Map[d] = result;
                return (Delegate)result;
            }

            private static bool IsClosure(object o) => o != null && o.GetType().IsDefined(typeof(CompilerGeneratedAttribute), false);

            // Whether a closure holds (directly or through an outer closure) an object of the original hierarchy.
            private bool ReachesCopied(object closure, int depth)
            {
                foreach (FieldInfo f in FieldsOf(closure.GetType()))
                {
                    object v = f.GetValue(closure);
                    if (v != null && (Map.ContainsKey(v) || (depth < 4 && IsClosure(v) && ReachesCopied(v, depth + 1))))
                    {
                        return true;
                    }
                }
                return false;
            }
        }
    }
}
