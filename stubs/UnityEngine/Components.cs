// Stand-in for the Unity engine: Component, Behaviour, MonoBehaviour and the built-in components the game uses.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
    public class Component : Object {
        internal GameObject go;
        internal bool awake, started, live;

        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.tr; } }
        public override string name { get { return go.name; } set { go.name = value; } }

        public T GetComponent<T>() { return go.GetComponent<T>(); }
        public T[] GetComponents<T>() { return go.comps.OfType<T>().ToArray(); }

        public T GetComponentInParent<T>() {
            // Unlike Unity's default, which skips inactive objects, this walk also returns
            // components on inactive ones.
            for (var t = go.tr; (object)t != null; t = t.parent_) {
                var c = t.go.GetComponent<T>();
                if (c != null) return c;
            }
            return default;
        }

        internal void Activate() {
            if (dying) return;
            if (!awake) {
                awake = true;
                EngineLoop.Send(this, "Awake");
            }
            Enable();
        }

        internal void Enable() {
            if (!live && !dying && this is Behaviour b && b.en && go.activeInHierarchy) {
                live = true;
                EngineLoop.Send(this, "OnEnable");
            }
        }

        internal void Disable() {
            if (!live) return;
            live = false;
            EngineLoop.Send(this, "OnDisable");
        }
    }

    public class Behaviour : Component {
        internal bool en = true;

        public bool enabled {
            get { return en; }
            set {
                if (en == value) return;
                en = value;
                if (!awake) return;
                if (value) Enable();
                else Disable();
            }
        }
    }

    public class MonoBehaviour : Behaviour {
        public Coroutine StartCoroutine(IEnumerator routine) { return EngineLoop.Start(this, routine); }
        public void StopAllCoroutines() { EngineLoop.StopCoroutines(this); }
    }

    public class Renderer : Component {
        public bool enabled { get; set; } = true;
    }

    public class MeshRenderer : Renderer { }

    public class Canvas : Behaviour { }

    public enum TransparencySortMode { Default, Orthographic }

    public class Camera : Behaviour {
        /// <summary>
        /// Fixed at Unity's default of 5; Unity also lets it be set.
        /// </summary>
        public float orthographicSize { get; } = 5;
        public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
        public TransparencySortMode transparencySortMode { get; set; }
    }

    public class AudioSource : Behaviour {
        readonly List<AudioClip> shots = new List<AudioClip>();

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1;
        public bool mute { get; set; }
        public bool loop { get; set; }
        public bool isPlaying { get; private set; }
        public IReadOnlyList<AudioClip> oneShots { get { return shots; } }

        /// <summary>
        /// Play, Stop and PlayOneShot only record state here: nothing sounds, and isPlaying stays
        /// true after the clip would end, unlike Unity.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip) { shots.Add(clip); }
    }
}
