// Stand-in for the Unity engine's scripting API (UnityEngine): objects, components, transforms,
// vectors, input, time and logging, with only the members that the scripts in src/ call. It is no
// game engine: nothing is drawn, and Engine.cs runs the frames.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>Clones the object, its children, components and their field values into the scene.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            bool was = Engine.building;
            int first = Engine.components.Count;
            Engine.building = true;
            var copy = Clone(original, null);
            Engine.building = was;
            copy.name += "(Clone)";
            // The rotation argument is ignored, while Unity sets the clone's rotation from it.
            copy.transform.position = position;
            if (!was) Engine.Wake(Engine.components.Skip(first).ToList());
            return copy;
        }

        static GameObject Clone(GameObject original, Transform parent)
        {
            var copy = new GameObject(original.name) { tag = original.tag, layer = original.layer, activeSelf = original.activeSelf };
            foreach (var c in original.components)
            {
                var n = c.GetType() == typeof(Transform) ? copy.transform : copy.Attach((Component)Activator.CreateInstance(c.GetType()));
                // Field values are copied as they are, so a reference to an object inside the
                // original still points at the original, whereas Unity redirects it to the
                // matching copy.
                for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        f.SetValue(n, f.GetValue(c));
            }
            copy.transform.up = parent;
            foreach (var child in Engine.objects.Where(o => o.transform.up == original.transform).ToList())
                Clone(child, copy.transform);
            return copy;
        }

        /// <summary>Removes the object and its children at the first frame end after t seconds.</summary>
        public static void Destroy(GameObject obj, float t = 0f) => Engine.doomed.Add((obj, Engine.now + t));
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        internal readonly List<Component> components = new List<Component>();
        internal bool prefab, destroyed;

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
            transform = new Transform();
            Attach(transform);
        }

        public Transform transform { get; private set; }
        public GameObject gameObject => this;
        public bool activeSelf { get; internal set; } = true;
        internal bool activeInHierarchy => activeSelf && (transform.up == null || transform.up.gameObject.activeInHierarchy);
        internal bool inScene => !prefab && !destroyed;

        public T AddComponent<T>() where T : Component, new() => (T)Attach(new T());
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        internal Component Attach(Component c)
        {
            c.gameObject = this;
            if (c is RectTransform rect)
            {
                rect.up = transform.up;
                rect.local = transform.local;
                foreach (var o in Engine.objects) if (o.transform.up == transform) o.transform.up = rect;
                components.Remove(transform);
                Engine.components.Remove(transform);
                transform = rect;
            }
            components.Add(c);
            Engine.components.Add(c);
            Engine.Wake(new[] { c });
            return c;
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            activeSelf = value;
            if (value) Engine.Wake(Engine.components.Where(c => c.transform.IsUnder(transform)).ToList());
            else Engine.coroutines.RemoveAll(r => !r.owner.gameObject.activeInHierarchy);
        }

        /// <summary>
        /// Only an exact name matches; Unity also reads a name containing '/' as a path through the
        /// hierarchy.
        /// </summary>
        public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        public static GameObject FindGameObjectWithTag(string tag) => Engine.Objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
    }

    public class Component : Object
    {
        internal bool awake, started;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        internal bool Live => gameObject.inScene && gameObject.activeInHierarchy && (!(this is Behaviour b) || b.enabled);
    }

    public class Behaviour : Component
    {
        bool on = true;
        public bool enabled
        {
            get => on;
            // Disabling calls no OnDisable here, unlike Unity.
            set { if (on == value) return; on = value; if (value) Engine.Wake(new[] { this }); }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>Runs the named IEnumerator method of this script to its first yield.</summary>
        public Coroutine StartCoroutine(string methodName)
        {
            var routine = (System.Collections.IEnumerator)GetType()
                .GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, null);
            var coroutine = new Coroutine { owner = this, routine = routine };
            Engine.coroutines.Add(coroutine);
            coroutine.Resume();
            return coroutine;
        }

        public static void print(object message) => Debug.Log(message);
    }

    public class Transform : Component
    {
        internal Transform up;
        internal Vector3 local;
        public Vector3 localScale = Vector3.one;
        public Vector3 localEulerAngles;

        public Transform parent { get => up; set { var p = position; up = value; position = p; } }
        public Vector3 position
        {
            // The parent's rotation and scale are ignored, while Unity applies both to the world
            // position.
            get => up == null ? local : up.position + local;
            set => local = up == null ? value : value - up.position;
        }
        public Vector3 eulerAngles { get => localEulerAngles; set => localEulerAngles = value; }
        internal bool IsUnder(Transform t) => this == t || up != null && up.IsUnder(t);

        /// <summary>
        /// Rotate ignores relativeTo and only adds to the Euler angles; Unity composes the
        /// rotations.
        /// </summary>
        public void Rotate(Vector3 eulers, Space relativeTo) => localEulerAngles += eulers;

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Vector3 k = axis.normalized, v = position - point;
            float a = angle * MathF.PI / 180, cos = MathF.Cos(a), sin = MathF.Sin(a), dot = k.x * v.x + k.y * v.y + k.z * v.z;
            var cross = new Vector3(k.y * v.z - k.z * v.y, k.z * v.x - k.x * v.z, k.x * v.y - k.y * v.x);
            position = point + v * cos + cross * sin + k * (dot * (1 - cos));
        }

        public void Translate(Vector3 translation) => Translate(translation, Space.Self);
        public void Translate(Vector3 translation, Space relativeTo)
        {
            if (relativeTo == Space.Self)
            {
                // Unity turns Euler angles in the order Z, X, Y.
                var e = localEulerAngles * (MathF.PI / 180);
                translation = Turn(translation, e.z, 0, 1);
                translation = Turn(translation, e.x, 1, 2);
                translation = Turn(translation, e.y, 2, 0);
            }
            position += translation;
        }

        static Vector3 Turn(Vector3 v, float a, int i, int j)
        {
            float[] c = { v.x, v.y, v.z };
            float ci = c[i], cj = c[j];
            c[i] = ci * MathF.Cos(a) - cj * MathF.Sin(a);
            c[j] = ci * MathF.Sin(a) + cj * MathF.Cos(a);
            return new Vector3(c[0], c[1], c[2]);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
    }

    public enum Space { World, Self }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public class RequireComponent : Attribute
    {
        /// <summary>
        /// The attribute has no effect here, while Unity adds the named component along with the
        /// script.
        /// </summary>
        public RequireComponent(Type type) { }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 up => new Vector2(0, 1);
        public static Vector2 down => new Vector2(0, -1);
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2})", x, y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 down => new Vector3(0, -1, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        float magnitude => MathF.Sqrt(x * x + y * y + z * z);
        public Vector3 normalized => magnitude > 1e-5f ? this * (1 / magnitude) : zero;
        public void Scale(Vector3 scale) { x *= scale.x; y *= scale.y; z *= scale.z; }

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            var d = target - current;
            return d.magnitude <= maxDistanceDelta ? target : current + d * (maxDistanceDelta / d.magnitude);
        }

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public struct Color
    {
        public float r, g, b, a;
        public static Color red => new Color { r = 1, a = 1 };
    }

    /// <summary>Gizmos draw nothing: there is no editor view.</summary>
    public static class Gizmos
    {
        public static Color color;
        public static void DrawRay(Vector3 from, Vector3 direction) { }
    }

    public static class Mathf
    {
        public static float Log10(float f) => MathF.Log10(f);
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at 0.02 s for every frame; in Unity, it varies from frame to frame.
        /// </summary>
        public static float deltaTime => 0.02f;
    }

    public static class Random
    {
        static readonly System.Random rng = new System.Random();
        public static int Range(int minInclusive, int maxExclusive) => maxExclusive > minInclusive ? rng.Next(minInclusive, maxExclusive) : minInclusive;
        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (maxInclusive - minInclusive) * (rng.Next(16777217) / 16777216f);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public enum KeyCode { Space, A, B, C, D, E, G, H, I, J, K, L, M, N, LeftArrow, RightArrow }

    /// <summary>The keys held in each frame are the ones the host passes to Engine.Frame.</summary>
    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Engine.held.Contains(key) && !Engine.before.Contains(key);
        /// <summary>
        /// Names are parsed as enum names, so Unity key names such as "left" throw here instead of
        /// naming LeftArrow.
        /// </summary>
        public static bool GetKeyDown(string name) => GetKeyDown(Enum.Parse<KeyCode>(name, true));

        /// <summary>The Horizontal axis: LeftArrow or A gives -1, RightArrow or D gives 1.</summary>
        public static float GetAxisRaw(string axisName) =>
            (Held(KeyCode.RightArrow) || Held(KeyCode.D) ? 1 : 0) - (Held(KeyCode.LeftArrow) || Held(KeyCode.A) ? 1 : 0);

        static bool Held(KeyCode key) => Engine.held.Contains(key);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The scene is loaded at the end of the frame.</summary>
        public static void LoadScene(string sceneName) => Engine.pendingScene = sceneName;
    }
}
