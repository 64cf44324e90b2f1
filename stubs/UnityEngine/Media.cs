// Stand-in for the Unity engine (UnityEngine): sprites, sprite renderers, audio clips and sources, the Animator.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }
        public AudioClip(string name, float length) { this.name = name; this.length = length; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float time;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = clip != null; }
        public void Stop() { isPlaying = false; }

        // Audio time moves on; a clip that isn't looping ends after its length.
        internal void Advance(float dt)
        {
            if (!isPlaying) return;
            time += dt;
            if (time < clip.length) return;
            if (loop) time -= clip.length; else isPlaying = false;
        }
    }

    public class Animator : Behaviour
    {
        Dictionary<string, List<KeyValuePair<float, string>>> clips = new Dictionary<string, List<KeyValuePair<float, string>>>();
        Dictionary<string, object> parameters = new Dictionary<string, object>();

        // What the clip that a trigger starts holds: a method called on this object at a time.
        public void AddClipEvent(string trigger, float time, string method)
        {
            if (!clips.ContainsKey(trigger)) clips[trigger] = new List<KeyValuePair<float, string>>();
            clips[trigger].Add(new KeyValuePair<float, string>(time, method));
        }

        public void SetTrigger(string name)
        {
            if (!clips.TryGetValue(name, out var events)) return;
            GameObject go = gameObject;
            // Here a trigger only schedules its clip's events, again on every call; in Unity it
            // sets a parameter that the state machine's transitions consume.
            foreach (var e in events) Engine.After(e.Key, go, () => Engine.Send(go, e.Value, null));
        }
        /// <summary>
        /// Values are only stored; unlike Unity, they drive no transitions.
        /// </summary>
        public void SetBool(string name, bool value) { parameters[name] = value; }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        internal override void Cloned() { parameters = new Dictionary<string, object>(); }
    }

    public struct AnimatorStateInfo { }

    public class StateMachineBehaviour : Object
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }
}
