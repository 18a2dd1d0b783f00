// Stand-in for the Unity engine: Object (Unity's null rules, Destroy, Instantiate) and the script attributes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine {
    public class Object {
        internal bool destroyed, dying;

        public virtual string name { get; set; }

        public static bool operator ==(Object a, Object b) {
            bool an = (object)a == null || a.destroyed, bn = (object)b == null || b.destroyed;
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return o != null; }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }
        public override int GetHashCode() { return base.GetHashCode(); }

        /// <summary>
        /// Does nothing here, as there are no scenes to unload; Unity moves the object so it
        /// outlives scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }

        public static T FindObjectOfType<T>() where T : Object { return EngineLoop.Live().OfType<T>().FirstOrDefault(); }

        /// <summary>
        /// Destruction happens at once here: OnDestroy runs inside the call and the object equals
        /// null right after, while Unity delays destruction until after the current Update loop.
        /// </summary>
        public static void Destroy(Object obj) {
            if (obj is GameObject g) Kill(g);
            else if (obj is Component c) Kill(c);
            else if ((object)obj != null) obj.destroyed = true;
        }

        static void Kill(Component c) {
            // A Transform is silently kept here, while Unity refuses to destroy a Transform and
            // logs an error.
            if (c.dying || c is Transform) return;
            c.dying = true;
            c.Disable();
            if (c.awake) EngineLoop.Send(c, "OnDestroy");
            EngineLoop.StopCoroutines(c);
            c.go.comps.Remove(c);
            c.destroyed = true;
        }

        static void Kill(GameObject g) {
            if (g.dying) return;
            g.dying = true;
            foreach (var c in g.comps.ToArray()) Kill(c);
            foreach (var k in g.tr.kids.ToArray()) Kill(k.go);
            if ((object)g.tr.parent_ != null) g.tr.parent_.kids.Remove(g.tr);
            g.tr.parent_ = null;
            EngineLoop.objects.Remove(g);
            g.destroyed = g.tr.destroyed = true;
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Instantiate((Object)original, parent); }

        // As the engine's serializer: a fresh instance of each component gets the serialized fields (all fields of
        // stand-in types), with references into the copied hierarchy pointed at the copy.
        public static Object Instantiate(Object original, Transform parent) {
            var src = original as GameObject ?? (original as Component)?.go;
            if ((object)src == null) {
                var o = (Object)original.MemberwiseClone();
                o.name = original.name + "(Clone)";
                return o;
            }
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var root = Copy(src, map);
            foreach (var p in map)
                if (p.Key is Component c)
                    foreach (var f in Fields(c.GetType()))
                        if (Serialized(f) || f.DeclaringType.Assembly == typeof(Object).Assembly) f.SetValue(p.Value, Remap(f.GetValue(c), map));
            foreach (var p in map)
                if (p.Value is Component k) FillEvents(k);
            root.name = src.name + "(Clone)";
            root.tr.parent_ = parent;
            if ((object)parent != null) parent.kids.Add(root.tr);
            if (root.activeInHierarchy) root.SetLive(true);
            return original is Component ? map[original] : root;
        }

        static GameObject Copy(GameObject s, Dictionary<Object, Object> map) {
            var g = new GameObject(s.name, true) { layer = s.layer, self = s.self };
            map[s] = g;
            foreach (var c in s.comps) {
                var k = (Component)Activator.CreateInstance(c.GetType(), true);
                k.go = g;
                g.comps.Add(k);
                map[c] = k;
            }
            g.tr = (Transform)g.comps[0];
            foreach (var t in s.tr.kids) Copy(t.go, map);
            return g;
        }

        /// <summary>
        /// A plain serializable class instance is returned as is, so clone and original share it,
        /// where Unity's serializer would copy it.
        /// </summary>
        static object Remap(object v, Dictionary<Object, Object> map) {
            if (v is Object o) return map.TryGetValue(o, out var m) ? m : o;
            if (v is UnityEventBase e) return e.Copy();
            if (v is Array a) {
                var b = (Array)a.Clone();
                for (int i = 0; i < b.Length; i++) b.SetValue(Remap(b.GetValue(i), map), i);
                return b;
            }
            if (v is IList l && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>)) {
                var n = (IList)Activator.CreateInstance(v.GetType());
                foreach (var x in l) n.Add(Remap(x, map));
                return n;
            }
            return v;
        }

        static IEnumerable<FieldInfo> Fields(Type t) {
            for (; t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    yield return f;
        }

        static bool Serialized(FieldInfo f) { return !f.IsDefined(typeof(NonSerializedAttribute)) && (f.IsPublic || f.IsDefined(typeof(SerializeField))); }

        internal static void FillEvents(Component c) {
            foreach (var f in Fields(c.GetType()))
                if (Serialized(f) && typeof(UnityEventBase).IsAssignableFrom(f.FieldType) && !f.FieldType.IsAbstract && f.GetValue(c) == null)
                    f.SetValue(c, Activator.CreateInstance(f.FieldType, true));
        }
    }

    public class HideInInspector : Attribute { }
    public class SerializeField : Attribute { }
    public class ExecuteInEditMode : Attribute { }
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute {
        internal readonly Type[] types;
        public RequireComponent(Type requiredComponent) { types = new[] { requiredComponent }; }
    }
}
