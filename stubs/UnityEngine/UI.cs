// Stand-in for the Unity engine's UI (UnityEngine.UI, UnityEngine.Events, UnityEngine.EventSystems) and scene loading (UnityEngine.SceneManagement).
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        float fill = 1f;
        public float fillAmount { get { return fill; } set { fill = Mathf.Clamp(value, 0f, 1f); } }
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public UnityEvent onClick = new UnityEvent();
        public bool IsInteractable() { return interactable; }
    }
}

namespace UnityEngine.Events
{
    // A button's persistent calls, as a scene file holds them: a target, a public method and its argument.
    public class UnityEvent
    {
        internal readonly List<(Object target, string method, object argument)> calls = new List<(Object, string, object)>();
        public void AddPersistentListener(Object target, string method, object argument = null) { calls.Add((target, method, argument)); }

        // A call as the host types it: the method, then its argument (a number, or a button's name).
        internal static string Line((Object target, string method, object argument) call)
        {
            return call.method + (call.argument == null ? "" : " " + (call.argument is Object o ? o.name : call.argument.ToString()));
        }
        public override string ToString() { return string.Join(" | ", calls.ConvertAll(c => Line(c))); }
    }
}

namespace UnityEngine.EventSystems
{
    /// <summary>
    /// Built here with no event system, where Unity's constructor takes one; only the position is
    /// carried.
    /// </summary>
    public class PointerEventData
    {
        public Vector2 position;
    }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }

    public enum EventTriggerType { PointerDown, PointerUp }

    // Calls for a press and a let-go on a screen element, as a scene file holds them.
    public class EventTrigger : MonoBehaviour
    {
        public class Entry
        {
            public EventTriggerType eventID;
            public UnityEvent callback = new UnityEvent();
        }
        public List<Entry> triggers = new List<Entry>();
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        // Takes effect at the end of the frame.
        public static void LoadScene(string sceneName) { Engine.pendingScene = sceneName; }
        public static Scene GetActiveScene() { return new Scene { name = Engine.activeScene }; }
    }
}
