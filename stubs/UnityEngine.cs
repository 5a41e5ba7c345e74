// Stand-in of the Unity engine: only the members the tile scripts, iTween.cs, the example and the
// tests call. It keeps a scene of GameObjects and components and sends them messages; nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>Removes a component from its GameObject at once.</summary>
		public static void Destroy(Object o){
			// Destroying a GameObject does nothing here, and a component is removed at once. Unity
			// destroys both, after the current frame's updates.
			if (o is Component c){
				c.gameObject.components.Remove(c);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public Renderer renderer => gameObject.renderer;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
	}

	public class MonoBehaviour : Component
	{
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public readonly Transform transform;
		public bool activeSelf = true;

		public GameObject(string name){
			this.name = name;
			transform = new Transform { gameObject = this };
		}

		public Renderer renderer => GetComponent<Renderer>();

		/// <summary>
		/// Unlike Unity, adding a component here does not call its Awake; Awake runs only through
		/// SendMessage or BroadcastMessage.
		/// </summary>
		public T AddComponent<T>() where T : Component, new(){
			T c = new T { gameObject = this, name = name };
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() => GetComponents<T>().FirstOrDefault();

		public T[] GetComponents<T>() => components.OfType<T>().ToArray();

		/// <summary>The object itself first, then its children depth-first.</summary>
		public T GetComponentInChildren<T>(){
			T found = GetComponent<T>();
			for (int i = 0; found == null && i < transform.childCount; i++){
				found = transform.GetChild(i).gameObject.GetComponentInChildren<T>();
			}
			return found;
		}

		/// <summary>
		/// Only the flag changes here. Unity would also stop the components of the object and its
		/// children from updating.
		/// </summary>
		public void SetActive(bool value){
			activeSelf = value;
		}

		/// <summary>
		/// Calls the parameterless method of that name, public or private and declared on the
		/// component's class or a base class, on each component.
		/// </summary>
		public void SendMessage(string methodName){
			foreach (Component c in components.ToArray()){
				for (Type t = c.GetType(); t != null; t = t.BaseType){
					MethodInfo m = t.GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
					if (m != null){
						m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, null, null);
						break;
					}
				}
			}
		}

		public void BroadcastMessage(string methodName){
			SendMessage(methodName);
			foreach (Transform child in transform.children.ToArray()){
				child.gameObject.BroadcastMessage(methodName);
			}
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		private Transform parentTransform;
		public Vector3 localPosition;

		/// <summary>Setting it keeps the world position.</summary>
		public Transform parent {
			get => parentTransform;
			set {
				Vector3 world = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = world;
			}
		}

		/// <summary>
		/// A parent adds only its offset here; Unity also applies each parent's rotation and scale.
		/// </summary>
		public Vector3 position {
			get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
			set => localPosition = parentTransform == null ? value : value - parentTransform.position;
		}

		public int childCount => children.Count;

		public Transform GetChild(int index) => children[index];
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z){
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a){
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color Lerp(Color from, Color to, float t){
			t = Math.Clamp(t, 0f, 1f);
			return new Color(from.r + (to.r - from.r) * t, from.g + (to.g - from.g) * t, from.b + (to.b - from.b) * t, from.a + (to.a - from.a) * t);
		}

		public static bool operator ==(Color c, Color d) => c.r == d.r && c.g == d.g && c.b == d.b && c.a == d.a;
		public static bool operator !=(Color c, Color d) => !(c == d);
		public override bool Equals(object o) => o is Color c && this == c;
		public override int GetHashCode() => HashCode.Combine(r, g, b, a);
		public override string ToString() => $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})";
	}

	public static class Mathf
	{
		/// <summary>t is clamped to 0..1; NaN passes through.</summary>
		public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);

		/// <summary>Halves round to even.</summary>
		public static int RoundToInt(float f) => (int)Math.Round(f);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Time
	{
		/// <summary>
		/// The step is fixed here; Unity measures each frame's time.
		/// </summary>
		public static float deltaTime => 0.02f;
	}

	public class Mesh : Object
	{
		private Vector3[] stored = new Vector3[0];

		public Vector3[] vertices {
			get => (Vector3[])stored.Clone();
			set => stored = (Vector3[])value.Clone();
		}

		public void Clear() => stored = new Vector3[0];
		/// <summary>
		/// Both do nothing here, unlike Unity, which recomputes the bounds and normals.
		/// </summary>
		public void RecalculateBounds(){}
		public void RecalculateNormals(){}
	}

	public class MeshFilter : Component
	{
		public Mesh mesh = new Mesh();
	}

	public class Material : Object
	{
		public Color color;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class TextMesh : Component
	{
		public string text;
	}
}
