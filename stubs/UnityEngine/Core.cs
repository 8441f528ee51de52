// Stand-in for the Unity engine: objects, components and transforms, as plain values that the frame loop (Engine) drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public override string ToString() => name;

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag, layer = original.layer };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            // Only this object's own components are copied, each by a shallow member copy, and
            // children are not cloned, unlike Unity, which copies the whole hierarchy.
            foreach (var component in original.components.Where(c => c is not Transform))
            {
                copy.components.Add(component.CopyTo(copy));
            }
            return copy;
        }

        public static void Destroy(GameObject obj, float t = 0)
        {
            obj.destroyAt = Math.Min(obj.destroyAt, Time.time + t);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";

        public int layer;

        public readonly Transform transform;

        public readonly List<Component> components = new List<Component>();

        internal float destroyAt = float.MaxValue;

        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf => active;

        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        internal bool alive => activeInHierarchy && destroyAt > Time.time;

        public void SetActive(bool value) => active = value;

        public bool CompareTag(string value) => tag == value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        // Stand-in: finds inactive objects too, so that the host can look at hidden ones.
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name);
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform => gameObject.transform;

        public string tag => gameObject.tag;

        public bool CompareTag(string value) => gameObject.CompareTag(value);

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent)
            {
                var found = t.GetComponent<T>();
                if (found != null)
                {
                    return found;
                }
            }
            return default;
        }

        internal Component CopyTo(GameObject owner)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }

        public override string ToString() => gameObject.name;
    }

    // Stand-in: a child keeps its own position; it does not follow its parent.
    public class Transform : Component
    {
        public Vector3 position;

        public Vector3 eulerAngles;

        public Transform parent;

        public Quaternion rotation
        {
            get => new Quaternion { eulerAngles = eulerAngles };
            set => eulerAngles = value.eulerAngles;
        }

        public Vector3 right
        {
            get
            {
                // Only the y angle is used, so x and z rotations are ignored, unlike Unity, where
                // right turns with the full rotation.
                float yaw = eulerAngles.y * MathF.PI / 180;
                return new Vector3(MathF.Round(MathF.Cos(yaw), 6), 0, MathF.Round(-MathF.Sin(yaw), 6));
            }
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}
