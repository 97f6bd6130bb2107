// Stand-in for UnityEngine's scene objects (not Unity's code): game objects, their components,
// transforms and scripts, with only the members that the scripts, the host and the tests call.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static void Destroy(Object obj) { Player.Destroy(obj, false); }
		public static void DestroyImmediate(Object obj) { Player.Destroy(obj, true); }
	}

	public class GameObject : Object
	{
		public Transform transform;
		public int layer;
		internal bool destroyed;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Player.objects.Add(this);
		}

		public static GameObject Find(string name) { return Player.objects.Find(o => o.name == name); }

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			foreach (FieldInfo f in typeof(T).GetFields())
				if (f.FieldType == typeof(GUIStyle) && f.GetValue(c) == null)
					f.SetValue(c, new GUIStyle());
			components.Add(c);
			return c;
		}

		public Component GetComponent(System.Type type) { return components.Find(type.IsInstanceOfType); }
		public Component[] GetComponents(System.Type type) { return components.FindAll(type.IsInstanceOfType).ToArray(); }
		public AudioSource audio { get { return GetComponent(typeof(AudioSource)) as AudioSource; } }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Component GetComponent(System.Type type) { return gameObject.GetComponent(type); }
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Transform parent;

		public Transform FindChild(string name)
		{
			GameObject child = Player.objects.Find(o => o.transform.parent == this && o.name == name);
			return child == null ? null : child.transform;
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine) { Player.Start(this, routine); }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
