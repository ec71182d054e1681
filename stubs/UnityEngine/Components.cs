// Engine stand-in (not the Unity engine): plain versions of the built-in components and assets that
// the game's scripts use. Nothing is drawn or heard; each keeps the state that the scripts read back.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode { Default, Once, Loop, PingPong, ClampForever }

    public class AnimationState
    {
        public string name;
        public float speed = 1f;
        public WrapMode wrapMode;
    }

    /// <summary>Clips loop until another one is played, so IsPlaying answers for the last one asked for.</summary>
    public class Animation : Behaviour, IEnumerable
    {
        public string clip;
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        public AnimationState this[string name]
        {
            get
            {
                if (!states.TryGetValue(name, out AnimationState s)) states[name] = s = new AnimationState { name = name };
                return s;
            }
        }

        public void Play(string name) { clip = this[name].name; }
        public void CrossFade(string name) { Play(name); }
        public bool IsPlaying(string name) { return clip == name; }
        public IEnumerator GetEnumerator() { return new List<AnimationState>(states.Values).GetEnumerator(); }
    }

    public class Animator : Behaviour
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        /// <summary>Animation events set by the host: a trigger whose clip calls a method on this object.</summary>
        public Dictionary<string, string> events = new Dictionary<string, string>();

        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { return bools.TryGetValue(name, out bool value) && value; }

        public void SetTrigger(string name)
        {
            if (events.TryGetValue(name, out string method)) Host.SendAll(gameObject, method);
        }
    }

    public class AudioClip : Object
    {
        public float length = 1f;
    }

    /// <summary>isPlaying stays true for the clip's length after Play.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float pitch = 1f;
        float until = -1f;
        public void Play() { until = Time.unscaledTime + (clip == null ? 0f : clip.length); }
        public bool isPlaying { get { return Time.unscaledTime < until; } }
    }

    /// <summary>Keeps velocity only: it does not move its object (no gravity or ground here).</summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool useGravity;
        public void AddForce(Vector3 force) { velocity = velocity + force; }
    }

    /// <summary>A sphere of radius at its object's world position.</summary>
    public class Collider : Behaviour
    {
        public float radius = 0.5f;
        public bool isTrigger;
    }

    public class Collision
    {
        public GameObject gameObject;
        /// <summary>The other body's velocity less this one's.</summary>
        public Vector3 impulse;
        public Collision(GameObject other, Vector3 impulse) { gameObject = other; this.impulse = impulse; }
    }

    public class MeshRenderer : Behaviour { }
    public class MeshFilter : Component { }
    public class SkinnedMeshRenderer : Behaviour { }
    public class GUITexture : Behaviour { public Color color = Color.white; }
    public class Texture : Object { }
    public class Sprite : Object { }
}
