// A stand-in for the Unity engine: the scene objects and components that src/ and the example call.
// Each change that shows on the screen is printed by PlayerLoop.Show.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
    }

    public class AudioClip : Object { }

    public class AnimationClip : Object { }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new();
        bool active = true;

        // Every scene object has a Transform, Renderer, Collider2D, AudioSource and Animation.
        public GameObject(string name)
        {
            this.name = name;
            // Unity's new GameObject carries only a Transform. Here the other four are always
            // added too, so GetComponent for any of them never gives null.
            AddComponent<Transform>();
            AddComponent<Renderer>();
            AddComponent<Collider2D>();
            AddComponent<AudioSource>();
            AddComponent<Animation>();
            PlayerLoop.objects.Add(this);
        }

        public bool activeSelf => active;
        public Transform transform => GetComponent<Transform>();

        public void SetActive(bool value) => PlayerLoop.Change(ref active, value, name + (value ? " on" : " off"));

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Quaternion rotation { get; set; } = Quaternion.identity;
    }

    public class Renderer : Component
    {
        bool on = true;

        public bool enabled
        {
            get => on;
            set => PlayerLoop.Change(ref on, value, gameObject.name + (value ? " shown" : " hidden"));
        }
    }

    public class Collider2D : Component
    {
        bool on = true;

        public bool enabled
        {
            get => on;
            set => PlayerLoop.Change(ref on, value, gameObject.name + (value ? " pad on" : " pad off"));
        }
    }

    public class AudioSource : Component
    {
        public AudioClip clip { get; set; }

        public void Play() => PlayOneShot(clip);
        public void Stop() => PlayerLoop.Show(gameObject.name + " sound stop");
        public void PlayOneShot(AudioClip clip) => PlayerLoop.Show("sound " + clip.name);
    }

    public class AnimationState
    {
        public float speed { get; set; } = 1;
        public float time { get; set; }
    }

    public class Animation : Component
    {
        readonly Dictionary<string, AnimationState> states = new();
        readonly HashSet<string> playing = new();

        public AnimationState this[string name] => states.GetValueOrDefault(name);

        /// <summary>
        /// The clip argument is ignored and only an empty state is stored under newName, unlike
        /// Unity, which adds the clip itself to the Animation.
        /// </summary>
        public void AddClip(AnimationClip clip, string newName) => states[newName] = new AnimationState();

        public void Play(string animation)
        {
            if (playing.Add(animation))
                PlayerLoop.Show($"{gameObject.name} plays {animation}");
        }

        public void Stop(string name)
        {
            if (playing.Remove(name))
                PlayerLoop.Show($"{gameObject.name} stops {name}");
        }
    }

    public class MonoBehaviour : Component
    {
        public void StartCoroutine(IEnumerator routine) => PlayerLoop.Step(this, routine);

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            PlayerLoop.timers.Add(new PlayerLoop.Timer { owner = this, method = methodName, due = Time.time + time, rate = repeatRate });
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class RequireComponent : Attribute
    {
        /// <summary>
        /// The type argument is ignored here, unlike Unity, which adds the required component when
        /// the script is added.
        /// </summary>
        public RequireComponent(Type requiredComponent) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ExecuteInEditMode : Attribute { }
}
