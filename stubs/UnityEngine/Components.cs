// Plain stand-in for the Unity engine, not the engine: the built-in components, UI and event-system
// types that the game's scripts use. Nothing is rendered, animated or simulated; a component keeps
// what the scripts set, so that the host and the tests can read it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class HideInInspector : Attribute { }
    public class SerializeField : Attribute { }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    // Parameters are kept by name; a set trigger reads as true, as Unity reports it.
    public class Animator : Behaviour
    {
        readonly Dictionary<string, float> parameters = new Dictionary<string, float>();

        public void SetFloat(string name, float value) => parameters[name] = value;
        public float GetFloat(string name) => parameters.TryGetValue(name, out float value) ? value : 0;
        public void SetBool(string name, bool value) => SetFloat(name, value ? 1 : 0);
        public bool GetBool(string name) => GetFloat(name) != 0;
        public void SetTrigger(string name) => SetBool(name, true);
    }

    public struct AnimatorStateInfo { }

    public abstract class StateMachineBehaviour : Object
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    // No physics is simulated.
    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity;
    }

    public class Collider : Behaviour { }
    public class BoxCollider : Collider { }
    public class CharacterController : Collider { }

    public class Collision
    {
        public Transform transform { get; }
        public Collision(Transform hit) => transform = hit;
    }

    // Walks straight to its destination at its speed each frame unless stopped: no path finding.
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        Vector3? destination;
        bool stopped;

        public bool SetDestination(Vector3 target) { destination = target; return true; }
        public void Stop() => stopped = true;
        public void Resume() => stopped = false;

        void Update()
        {
            if (destination.HasValue && !stopped)
                transform.position = Vector3.MoveTowards(transform.position, destination.Value, speed * Time.deltaTime);
        }
    }

    public class Material : Object { }
    public class Sprite : Object { }
    public class AudioClip : Object { }

    public class Renderer : Component
    {
        public Material material;
    }

    // Keeps the clips it played, in order, as the record of what a speaker would sound.
    public class AudioSource : Behaviour
    {
        public bool mute, loop;
        public float pitch = 1;
        public AudioClip clip;
        public readonly List<AudioClip> played = new List<AudioClip>();
        public bool isPlaying { get; private set; }

        public void PlayOneShot(AudioClip oneShot) => played.Add(oneShot);
        public void Play() { played.Add(clip); isPlaying = true; }
        public void Stop() => isPlaying = false;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
    }

    public class Canvas : Behaviour { }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
        public bool interactable = true, blocksRaycasts = true;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public void SetNativeSize() { }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector3 position;
    }

    public interface IBeginDragHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }
    public interface IDropHandler { void OnDrop(PointerEventData eventData); }
}
