// Stand-in for the Unity engine (UnityEngine with its Events, SceneManagement, UI, Networking and
// EventSystems parts): only the members that the game's scripts call. The engine's messages
// (Awake, Start, Update, ...) are sent by the host program through GameObject.SendMessage.
// Positions are world positions: a parent does not carry its children along.
using System;
using System.Buffers.Binary;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Keeps the object's GameObject when another scene is loaded.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            ((target as Component)?.gameObject ?? (GameObject)target).dontDestroyOnLoad = true;
        }

        /// <summary>
        /// The active objects of the scene and their components, in the order they were made.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return GameObject.scene.Where(g => g.activeSelf).SelectMany(g => g.components.Prepend<Object>(g)).OfType<T>().ToArray();
        }
    }

    public class ScriptableObject : Object { }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        /// <summary>
        /// This object's component first, then its children's, depth first.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            T found = GetComponent<T>();
            foreach (Transform child in transform.children)
            {
                if (found != null) break;
                found = child.GetComponentInChildren<T>();
            }
            return found;
        }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool dontDestroyOnLoad;

        public Transform transform { get; private set; }
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            scene.Add(this);
        }

        public static GameObject Find(string name) => scene.Find(g => g.activeSelf && g.name == name);

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// A Transform added takes the place of the object's transform, as a RectTransform does.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            if (component is Transform t)
            {
                components.Remove(transform);
                transform = t;
            }
            components.Add(component);
            return component;
        }

        public void SetActive(bool value) => activeSelf = value;

        /// <summary>
        /// Calls the named method, private ones too, on each MonoBehaviour of the object.
        /// </summary>
        public void SendMessage(string methodName)
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                behaviour.GetType()
                    .GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null)
                    ?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
            }
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parent;

        public Vector3 position;
        public Quaternion rotation = Quaternion.Euler(0, 0, 0);
        public Vector3 localScale = new Vector3(1, 1, 1);

        public void SetParent(Transform p)
        {
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
        }
    }

    public class RectTransform : Transform { }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Runs the coroutine through at once: what it yields, such as a web request's Send, has
        /// already finished when it is yielded.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            while (routine.MoveNext()) { }
        }

        /// <summary>
        /// Coroutines run through inside StartCoroutine, so none is left running to stop.
        /// </summary>
        public void StopAllCoroutines() { }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
    }

    public class AudioListener : Behaviour { }

    /// <summary>
    /// Keeps what it was last asked, so a run can read the pose back.
    /// </summary>
    public class Animator : Behaviour
    {
        public string stateName;
        public int layer = -1;
        public float normalizedTime;
        public float updatedBy = float.NaN;

        public void Play(string stateName, int layer, float normalizedTime)
        {
            this.stateName = stateName;
            this.layer = layer;
            this.normalizedTime = normalizedTime;
        }

        public void Update(float deltaTime) => updatedBy = deltaTime;
    }

    public class AnimationCurve
    {
        float timeStart, valueStart, timeEnd, valueEnd;

        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            return new AnimationCurve { timeStart = timeStart, valueStart = valueStart, timeEnd = timeEnd, valueEnd = valueEnd };
        }

        /// <summary>
        /// The value on the straight line through the two keys, not clamped.
        /// </summary>
        public float Evaluate(float time) => valueStart + (valueEnd - valueStart) * (time - timeStart) / (timeEnd - timeStart);
    }

    public class Texture2D : Object
    {
        public int width, height;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture;
        public Rect rect;
        public Vector2 pivot;

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture, rect = rect, pivot = pivot };
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 up => new Vector3(0, 1, 0);
        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator *(float d, Vector3 a) => a * d;
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);

        internal System.Numerics.Vector3 ToNumerics() => new System.Numerics.Vector3(x, y, z);

        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public struct Quaternion
    {
        const float Deg2Rad = (float)(Math.PI / 180);
        System.Numerics.Quaternion q;

        /// <summary>
        /// Degrees; the rotation turns about z, then about x, then about y.
        /// </summary>
        public static Quaternion Euler(float x, float y, float z)
        {
            return new Quaternion { q = System.Numerics.Quaternion.CreateFromYawPitchRoll(y * Deg2Rad, x * Deg2Rad, z * Deg2Rad) };
        }

        public static Vector3 operator *(Quaternion rotation, Vector3 point)
        {
            System.Numerics.Vector3 v = System.Numerics.Vector3.Transform(point.ToNumerics(), rotation.q);
            return new Vector3(v.X, v.Y, v.Z);
        }

        /// <summary>
        /// The rotation that turns +z to view, with +y toward up.
        /// </summary>
        public void SetLookRotation(Vector3 view, Vector3 up)
        {
            q = System.Numerics.Quaternion.CreateFromRotationMatrix(
                System.Numerics.Matrix4x4.CreateWorld(System.Numerics.Vector3.Zero, -view.ToNumerics(), up.ToNumerics()));
        }

        /// <summary>
        /// Each angle in degrees, from 0 up to 360.
        /// </summary>
        public Vector3 eulerAngles
        {
            get
            {
                float x = (float)Math.Asin(Math.Clamp(2 * (q.W * q.X - q.Y * q.Z), -1f, 1f));
                float y = (float)Math.Atan2(2 * (q.W * q.Y + q.X * q.Z), 1 - 2 * (q.X * q.X + q.Y * q.Y));
                float z = (float)Math.Atan2(2 * (q.W * q.Z + q.X * q.Y), 1 - 2 * (q.X * q.X + q.Z * q.Z));
                return new Vector3(Degrees(x), Degrees(y), Degrees(z));
            }
            set => this = Euler(value.x, value.y, value.z);
        }

        static float Degrees(float radians) => (radians / Deg2Rad % 360 + 360) % 360;
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
    }

    public static class Time
    {
        /// <summary>
        /// Set by the host for each frame.
        /// </summary>
        public static float deltaTime;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine(message);
    }

    public enum RuntimePlatform { OSXPlayer, WindowsPlayer, LinuxPlayer }

    public static class Application
    {
        /// <summary>
        /// The platform this runs on; a test may set it.
        /// </summary>
        public static RuntimePlatform platform = OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer
            : OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;
    }

    public class AsyncOperation { }

    public sealed class SerializeField : Attribute { }

    public sealed class ExecuteInEditMode : Attribute { }

    public sealed class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }

    public sealed class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0>(T0 arg0);

    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        static Scene active;

        public static event Events.UnityAction<Scene, Scene> activeSceneChanged;

        /// <summary>
        /// Makes the named scene the active one: the old scene's objects go, but for those kept by
        /// DontDestroyOnLoad.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            GameObject.scene.RemoveAll(g => !g.dontDestroyOnLoad);
            Scene previous = active;
            active = new Scene { name = sceneName };
            activeSceneChanged?.Invoke(previous, active);
        }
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
    }
}

namespace UnityEngine.Networking
{
    public class UnityWebRequest : IDisposable
    {
        static readonly HttpClient http = new HttpClient();
        readonly string url;

        public DownloadHandler downloadHandler;
        public bool isNetworkError { get; private set; }

        public UnityWebRequest(string url)
        {
            this.url = url;
        }

        /// <summary>
        /// Fetches the URL (http, or a file: URL) before it returns and hands the bytes to the
        /// download handler.
        /// </summary>
        public AsyncOperation Send()
        {
            try
            {
                Uri uri = new Uri(url);
                downloadHandler.data = uri.IsFile ? File.ReadAllBytes(uri.LocalPath) : http.GetByteArrayAsync(uri).Result;
            }
            catch (Exception)
            {
                isNetworkError = true;
            }
            return new AsyncOperation();
        }

        /// <summary>
        /// Releases the request with its download handler.
        /// </summary>
        public void Dispose()
        {
            downloadHandler = null;
        }
    }

    public class DownloadHandler
    {
        public byte[] data { get; internal set; }
    }

    public class DownloadHandlerTexture : DownloadHandler
    {
        public DownloadHandlerTexture(bool readable) { }

        /// <summary>
        /// A texture of the size that the PNG header of the data gives.
        /// </summary>
        public Texture2D texture => new Texture2D(BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(16)), BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(20)));
    }
}

namespace UnityEngine.EventSystems
{
    public class BaseEventData { }

    public class PointerEventData : BaseEventData { }

    public class AxisEventData : BaseEventData { }
}
