// Stand-in of the Unity engine (not Unity itself): assets, renderers, cameras, sound and the animator.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Texture : Object { }

    public class Texture2D : Texture
    {
        /// <summary>
        /// This stub ignores width and height and allocates nothing, unlike Unity, which makes a
        /// texture of that size.
        /// </summary>
        public Texture2D(int width, int height) { }
    }

    public class Sprite : Object { }

    public class Material : Object
    {
        public Color color = Color.white;
        public Material() { }
        public Material(Material source) { name = source.name; color = source.color; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        Material shared;
        bool instanced;
        public Material sharedMaterial { get { return shared; } set { shared = value; instanced = false; } }

        /// <summary>This renderer's own copy of its material, made on first use, as in Unity.</summary>
        public Material material
        {
            get
            {
                if (!instanced && shared != null) { shared = new Material(shared) { name = shared.name + " (Instance)" }; instanced = true; }
                return shared;
            }
            set { shared = value; instanced = true; }
        }
    }

    public class MeshRenderer : Renderer { }

    public class Collider : Component { public bool enabled = true; }
    public class BoxCollider : Collider { }
    public class Collision { }

    public class Camera : Behaviour
    {
        /// <summary>
        /// This stub returns the first Camera found, whatever its tag, while Unity gives the first
        /// enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main { get { return Object.FindObjectOfType<Camera>(); } }
    }

    public class Canvas : Behaviour { }

    public class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, length = lengthSamples / (float)frequency };
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        float playUntil = -1, oneShotUntil = -1;
        AudioClip oneShot;

        /// <summary>The clip that is sounding now, for the host's display.</summary>
        public AudioClip playing { get { return Time.time < playUntil ? clip : Time.time < oneShotUntil ? oneShot : null; } }
        public bool isPlaying { get { return playing != null; } }

        /// <summary>
        /// Play here only records when the clip would end, and no sound is made, unlike in Unity.
        /// </summary>
        public void Play() { playUntil = clip == null ? -1 : Time.time + clip.length; }
        public void Stop() { playUntil = -1; }
        public void PlayOneShot(AudioClip shot)
        {
            oneShot = shot;
            oneShotUntil = shot == null ? -1 : Time.time + shot.length;
        }
    }

    public struct AnimatorStateInfo
    {
        internal string name;
        public float normalizedTime;
        public bool IsName(string stateName) { return name == stateName; }
    }

    /// <summary>
    /// States as the host gives them: a length, the state that follows when it ends, and events
    /// (a method and an argument at a time) that are sent to the object's components.
    /// </summary>
    public class Animator : Behaviour
    {
        class State
        {
            public string name, next;
            public float length;
            public readonly List<(float time, string method, object argument)> events = new List<(float, string, object)>();
        }

        readonly Dictionary<string, State> states = new Dictionary<string, State>();
        State current;
        float seconds;
        public float speed = 1;
        /// <summary>The state's name, for the host's display.</summary>
        public string stateName { get { return current == null ? "" : current.name; } }

        public void AddState(string name, float length = 1, string next = null)
        {
            states[name] = new State { name = name, length = length, next = next };
            if (current == null) current = states[name];
        }

        public void AddEvent(string state, float time, string method, object argument = null)
        {
            states[state].events.Add((time, method, argument));
        }

        public void Play(string stateName, int layer = -1, float normalizedTime = 0)
        {
            if (!states.TryGetValue(stateName, out State s))
            {
                Debug.LogWarning("Animator.GotoState: State could not be found: " + stateName);
                return;
            }
            current = s;
            seconds = normalizedTime * s.length;
        }

        /// <summary>Enters the state of that name; a trigger with no such state is ignored.</summary>
        public void SetTrigger(string name)
        {
            // In Unity, SetTrigger sets a parameter that the controller's transitions read; this
            // stub jumps straight to the state of that name.
            if (states.ContainsKey(name)) Play(name);
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            if (current == null) return new AnimatorStateInfo { name = "" };
            return new AnimatorStateInfo { name = current.name, normalizedTime = current.length > 0 ? seconds / current.length : 1 };
        }

        internal override void EngineUpdate()
        {
            if (current == null) return;
            State state = current;
            float before = seconds;
            seconds += Time.deltaTime * speed;
            foreach (var e in state.events.ToArray())
                if (e.time >= before && e.time < seconds && current == state) gameObject.SendMessage(e.method, e.argument);
            if (current == state && seconds >= state.length && state.next != null) Play(state.next);
        }
    }
}
