// Stand-in for the Unity engine: GameObject, Transform and RectTransform.
using System;
using System.Collections.Generic;

namespace UnityEngine {
    public sealed class GameObject : Object {
        internal readonly List<Component> comps = new List<Component>();
        internal Transform tr;
        internal bool self = true;

        public GameObject(string name) : this(name, true) {
            tr = new Transform { go = this };
            comps.Add(tr);
        }
        internal GameObject(string name, bool bare) {
            this.name = name;
            EngineLoop.objects.Add(this);
        }

        public Transform transform { get { return tr; } }
        /// <summary>
        /// Any int is kept here, while Unity accepts only layers 0 to 31 and logs an error for
        /// others.
        /// </summary>
        public int layer { get; set; }
        public bool activeSelf { get { return self; } }
        public bool activeInHierarchy { get { return self && ((object)tr.parent_ == null || tr.parent_.go.activeInHierarchy); } }

        public static GameObject Find(string name) {
            foreach (var g in EngineLoop.objects)
                if (g.name == name && g.activeInHierarchy) return g;
            return null;
        }

        public void SetActive(bool value) {
            if (self == value) return;
            bool was = activeInHierarchy;
            self = value;
            if (was != activeInHierarchy) SetLive(value);
        }

        // The hierarchy below this object became active (Awake/OnEnable) or inactive (OnDisable, coroutines stop).
        internal void SetLive(bool on) {
            foreach (var c in comps.ToArray()) {
                if (on && !activeInHierarchy) return;
                if (on) c.Activate();
                else {
                    c.Disable();
                    EngineLoop.StopCoroutines(c);
                }
            }
            foreach (var k in tr.kids.ToArray())
                if (k.go.self) k.go.SetLive(on);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type componentType) {
            foreach (RequireComponent r in componentType.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var t in r.types)
                    if (Get(t) == null) AddComponent(t);
            if (typeof(Transform).IsAssignableFrom(componentType)) return SwapTransform(componentType);
            var c = (Component)Activator.CreateInstance(componentType, true);
            c.go = this;
            comps.Add(c);
            FillEvents(c);
            if (activeInHierarchy) c.Activate();
            return c;
        }

        Component SwapTransform(Type type) {
            if (type.IsInstanceOfType(tr)) return tr;
            var n = (Transform)Activator.CreateInstance(type, true);
            n.go = this;
            n.parent_ = tr.parent_;
            n.kids = tr.kids;
            foreach (var k in n.kids) k.parent_ = n;
            if ((object)n.parent_ != null) n.parent_.kids[n.parent_.kids.IndexOf(tr)] = n;
            tr.destroyed = true;
            comps[0] = tr = n;
            return n;
        }

        internal Component Get(Type type) {
            foreach (var c in comps)
                if (type.IsInstanceOfType(c)) return c;
            return null;
        }

        public T GetComponent<T>() {
            foreach (var c in comps)
                if (c is T t) return t;
            return default;
        }
    }

    public class Transform : Component {
        internal Transform parent_;
        internal List<Transform> kids = new List<Transform>();

        public Transform parent { get { return parent_; } }
        public int childCount { get { return kids.Count; } }

        public Transform GetChild(int index) { return kids[index]; }

        public void SetParent(Transform p) { SetParent(p, true); }

        /// <summary>
        /// worldPositionStays is ignored, as this Transform has no position; Unity's adjusts the
        /// local position to keep the world one when it is true.
        /// </summary>
        public void SetParent(Transform p, bool worldPositionStays) {
            bool was = go.activeInHierarchy;
            if ((object)parent_ != null) parent_.kids.Remove(this);
            parent_ = p;
            if ((object)p != null) p.kids.Add(this);
            if (was != go.activeInHierarchy) go.SetLive(!was);
        }
    }

    public class RectTransform : Transform {
        public Vector2 sizeDelta { get; set; }
        public Vector2 anchoredPosition { get; set; }
        /// <summary>
        /// Here the rect is always centred on sizeDelta, as if the anchors met at one point with
        /// the pivot in the middle; Unity's rect follows the real anchors and pivot.
        /// </summary>
        public Rect rect { get { return new Rect(-sizeDelta.x / 2, -sizeDelta.y / 2, sizeDelta.x, sizeDelta.y); } }
    }
}
