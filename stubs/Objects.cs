// Stand-in for Unity's scene objects (namespace UnityEngine): GameObject, its components and the
// assets they name, with only the members the game's scripts call. Positions have no rotation or
// scale; a sound or music is written to Engine's log as one line instead of being played.
using System.Collections.Generic;

namespace UnityEngine
{
    public class GameObject
    {
        public string name;
        internal List<Component> components = new List<Component>();
        private bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Engine.register(this);
        }

        public Transform transform { get; private set; }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            bool wasActive = activeInHierarchy;
            active = value;
            if (wasActive != activeInHierarchy)
            {
                Engine.activationChanged(this, activeInHierarchy);
            }
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return null;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour behaviour)
            {
                Engine.register(behaviour);
            }
            return component;
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
    }

    public class Transform : Component
    {
        private Transform parentTransform;
        internal List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform != null) parentTransform.children.Remove(this);
                // Only the local position is kept, so the world position moves with the new
                // parent, unlike Unity's parent setter, which keeps the world position.
                parentTransform = value;
                if (value != null) value.children.Add(this);
            }
        }
    }

    // Engine calls its Awake, OnEnable, Start, FixedUpdate, Update and OnDisable by name.
    public class MonoBehaviour : Component
    {
        internal bool awoken, enabledNow, started;

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.invokeRepeating(this, methodName, time, repeatRate);
        }
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class Texture
    {
        public string name;
    }

    public class Material
    {
        public Texture mainTexture;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class MeshRenderer : Renderer
    {
    }

    // An orthographic camera of size 1: one world unit is half the screen's height in pixels.
    public class Camera : Component
    {
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = (position - transform.position) * (Screen.height / 2f);
            return new Vector3(local.x + Screen.width / 2f, local.y + Screen.height / 2f, local.z);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 local = new Vector3(position.x - Screen.width / 2f, position.y - Screen.height / 2f, 0f) * (2f / Screen.height);
            return new Ray(transform.position + local, new Vector3(0f, 0f, 1f));
        }
    }

    public class AudioClip
    {
        public string name;
    }

    public class AudioSource : Component
    {
        public AudioClip clip;

        public void PlayOneShot(AudioClip sound) { Engine.write("sound: " + sound.name); }
        public void PlayOneShot(AudioClip sound, float volume) { Engine.write("sound: " + sound.name + " at " + volume); }
        public void Play() { Engine.write("music: play " + clip.name); }
        public void Pause() { Engine.write("music: pause " + clip.name); }
    }
}
