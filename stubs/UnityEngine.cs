// Stand-in for the Unity engine: the few objects, components and values that the plugins use,
// without any rendering or scene. AddComponent calls the new component's Awake as Unity does.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        public static implicit operator bool(Object obj) => !(obj is null);

        public static void Destroy(Object obj)
        {
            if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
            }
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
        }

        public Transform transform { get; }

        public Component AddComponent(Type componentType)
        {
            var component = (Component)Activator.CreateInstance(componentType);
            component.gameObject = this;
            components.Add(component);
            componentType.GetMethod("Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(component, null);
            return component;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;
    }

    public class MonoBehaviour : Component
    {
    }

    public class Transform : Component
    {
        private readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }

        public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);

        public void SetParent(Transform parent) => parent.children.Add(this);

        /// <summary>Finds a child by its name, or a descendant by a path such as "a/b/c"; null when there is none.</summary>
        public Transform Find(string path)
        {
            Transform found = this;
            foreach (string childName in path.Split('/'))
            {
                found = found?.children.FirstOrDefault(child => child.gameObject.name == childName);
            }
            return found;
        }
    }

#pragma warning disable CS0660, CS0661 // Only == and != are used, as in Unity.
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        /// <summary>Approximate, as in Unity: the vectors are equal when they lie less than 1e-5 apart.</summary>
        public static bool operator ==(Vector3 a, Vector3 b)
        {
            float dx = a.x - b.x, dy = a.y - b.y, dz = a.z - b.z;
            return dx * dx + dy * dy + dz * dz < 1e-5f * 1e-5f;
        }

        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);

        public override string ToString() => FormattableString.Invariant($"({x}, {y}, {z})");
    }
#pragma warning restore CS0660, CS0661

    /// <summary>
    /// The placeholder bundle is text: the names of the prefabs it holds, one a line. The art is
    /// missing, so each prefab loads as a blank GameObject of its name.
    /// </summary>
    public class AssetBundle : Object
    {
        private HashSet<string> assetNames;

        public static AssetBundle LoadFromStream(Stream stream)
        {
            using (var reader = new StreamReader(stream))
            {
                var names = reader.ReadToEnd().Split('\n').Select(line => line.Trim()).Where(line => line.Length > 0);
                return new AssetBundle { assetNames = new HashSet<string>(names) };
            }
        }

        public T LoadAsset<T>(string name) where T : Object => assetNames.Contains(name) ? new GameObject(name) as T : null;
    }
}

namespace UnityEngine.InputSystem
{
    // Imported with "using static" by the camera plugin; nothing of it is used.
    public struct InputControlScheme
    {
    }
}
