// A plain stand-in for the Unity engine: only what src/ and example/ call.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using static System.MathF;

namespace UnityEngine;

public class SerializeField : System.Attribute { }
public enum KeyCode { W, A, S, D, Escape, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5 }
public enum CursorLockMode { None, Locked, Confined }
public enum Space { World }
public struct Rect { public float height; }
public static class Time { public static float deltaTime; }
public static class Cursor { public static CursorLockMode lockState; public static bool visible = true; }

public struct Vector2 { public float x, y; public Vector2(float x, float y) => (this.x, this.y) = (x, y); }

public struct Vector3
{
   public float x, y, z;
   public Vector3(float x, float y, float z = 0) => (this.x, this.y, this.z) = (x, y, z);
   public Vector3 normalized => this * (1 / Max(1E-05f, Sqrt(x * x + y * y + z * z)));
   public void Normalize() => this = normalized;
   public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
   public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
   public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
}

public struct Quaternion
{
   float z; //  Turns about z alone.
   /// <summary>
   /// x and y are ignored here, whereas Unity's Euler turns about all three axes.
   /// </summary>
   public static Quaternion Euler(float x, float y, float z) => new Quaternion { z = z / Mathf.Rad2Deg };
   public static Quaternion Euler(Vector3 euler) => Euler(euler.x, euler.y, euler.z);
   public static Vector3 operator *(Quaternion q, Vector3 v) =>
      new Vector3(v.x * Cos(q.z) - v.y * Sin(q.z), v.x * Sin(q.z) + v.y * Cos(q.z), v.z);
}

public static class Mathf
{
   public const float Rad2Deg = 180 / PI;
   public static float Atan2(float y, float x) => System.MathF.Atan2(y, x);
}

public static class Input
{
   static KeyCode[] held = { }, pressed = held;
   static bool button, buttonPressed;
   public static Vector3 mouse;
   public static Vector3 mousePosition => Cursor.lockState == CursorLockMode.Locked ? default : mouse;

   public static void Set(IEnumerable<KeyCode> keys, bool mouseButton)
   {
      KeyCode[] now = keys.ToArray();
      pressed = now.Except(held).ToArray();
      held = now;
      buttonPressed = mouseButton && !button;
      button = mouseButton;
   }
   public static bool GetKey(KeyCode key) => held.Contains(key);
   public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
   /// <summary>
   /// Any button number gives the same state here; Unity tells buttons apart.
   /// </summary>
   public static bool GetMouseButton(int b) => button;
   public static bool GetMouseButtonDown(int b) => buttonPressed;
}

public class Object
{
   public string name;

   public static GameObject Instantiate(GameObject original)
   {
      // The copy is always active here, whereas Unity's clone keeps the original's active state.
      GameObject copy = new GameObject { tag = original.tag };
      copy.components.AddRange(original.components.Select(c => (Component)c.MemberwiseClone()));
      copy.components.ForEach(c => c.gameObject = copy);
      return copy;
   }

   public static void Destroy(Object obj)
   {
      // Removal is immediate here, where Unity waits until the frame's updates end, and anything
      // but a GameObject is ignored, where Unity also destroys components.
      if(obj is GameObject g && Engine.Scene.Remove(g))
         Engine.Send(g, "OnDestroy");
   }
}

public class GameObject : Object
{
   internal List<Component> components = new();
   public string tag;
   public bool activeSelf { get; private set; } = true;
   public GameObject() => Engine.Scene.Add(this);
   public Transform transform => GetComponent<Transform>() ?? AddComponent<Transform>();
   public void SetActive(bool value) => activeSelf = value;
   public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
   public T AddComponent<T>() where T : Component, new()
   {
      components.Add(new T { gameObject = this });
      return (T)components[^1];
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
   public Vector3 position;
   public Quaternion rotation;
   public void Translate(Vector3 translation, Space relativeTo) => position += translation;
}

public class RectTransform : Transform
{
   public Vector2 sizeDelta;
   public Rect rect => new Rect { height = sizeDelta.y };
}

public class MonoBehaviour : Component
{
   public bool enabled = true;
   internal bool started;
}

public class Camera : Component
{
   public static Camera main;
   /// <summary>
   /// No projection: just the offset from the camera, unlike Unity's pixel coordinates.
   /// </summary>
   public Vector3 WorldToScreenPoint(Vector3 position) => position - transform.position;
}

public class Collider2D : Component { public float radius = 0.5f; }
public class Rigidbody2D : Component { public Vector3 velocity; }
public class AudioClip : Object { }

public class AudioSource : Component
{
   public AudioClip clip;
   public float volume = 1;
   public bool loop, playOnAwake = true, played; //  No sound device.
   public void Play() => played = true;
}

public static class Engine
{
   public static List<GameObject> Scene = new();
   static HashSet<(Collider2D, Collider2D)> contacts = new();

   public static void Reset()
   {
      Scene.Clear();
      contacts.Clear();
      Input.Set(new KeyCode[0], false);
   }

   public static void Frame(float deltaTime)
   {
      Time.deltaTime = deltaTime;
      foreach(MonoBehaviour b in Live<MonoBehaviour>().Where(b => b.enabled && !b.started))
      {
         b.started = true;
         Call(b, "Start");
      }
      foreach(MonoBehaviour b in Live<MonoBehaviour>().Where(b => b.enabled))
         Call(b, "Update");
      foreach(Rigidbody2D body in Live<Rigidbody2D>())
         body.transform.position += body.velocity * deltaTime;

      List<Collider2D> c = Live<Collider2D>();
      // Every pair of collider circles within reach messages both sides once per contact, with no
      // Rigidbody2D needed, unlike Unity.
      for(int i = 0; i < c.Count; i++)
         for(int j = i + 1; j < c.Count; j++)
         {
            Vector3 d = c[i].transform.position - c[j].transform.position;
            float r = c[i].radius + c[j].radius;
            if(d.x * d.x + d.y * d.y >= r * r)
               contacts.Remove((c[i], c[j]));
            else if(contacts.Add((c[i], c[j])))
            {
               Send(c[i].gameObject, "OnTriggerEnter2D", c[j]);
               Send(c[j].gameObject, "OnTriggerEnter2D", c[i]);
            }
         }
   }

   public static List<T> Live<T>() => Scene.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<T>()).ToList();

   internal static void Send(GameObject g, string message, params object[] args) =>
      g.components.OfType<MonoBehaviour>().ToList().ForEach(b => Call(b, message, args));

   //  Messages are the scripts' own methods, found by name.
   static void Call(MonoBehaviour b, string message, params object[] args) =>
      b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, args);
}
