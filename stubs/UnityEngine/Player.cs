// Stand-in for the Unity player's frame loop (not Unity's code): it runs the scripts' Start, Update,
// coroutines and OnGUI, and keeps plain records of what each frame showed and played, and of events.
using System.Collections;
using System.Globalization;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Player
	{
		public static readonly List<string> events = new List<string>();
		public static List<string> shown = new List<string>();
		internal static List<string> frame = new List<string>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<GameObject> toDestroy = new List<GameObject>();
		static double now;
		static int frameCount;
		internal static KeyCode? key;
		internal static Rect? click;

		class Routine { public MonoBehaviour owner; public IEnumerator steps; public int frame; public double due; }

		public static void Press(KeyCode pressed) { key = pressed; }
		public static void Click(float x, float y) { click = new Rect(x, y, 0, 0); }

		public static void Reset()
		{
			events.Clear(); shown.Clear(); frame.Clear(); objects.Clear(); routines.Clear(); toDestroy.Clear();
			now = Time.time = Time.deltaTime = 0; frameCount = 0; key = null; click = null;
			Screen.width = 1024; Screen.height = 768; Screen.fullScreen = false;
			RenderSettings.skybox = null; GUI.color = Color.white; GUI.depth = 0;
		}

		public static void Frame(float deltaTime)
		{
			frameCount++;
			now += deltaTime;
			Time.time = (float)now;
			Time.deltaTime = deltaTime;
			frame = new List<string>();
			foreach (MonoBehaviour b in Live())
				if (!b.started) { b.started = true; Call(b, "Start"); }
			foreach (MonoBehaviour b in Live())
				Call(b, "Update");
			foreach (Routine r in routines.ToList())
				if (!r.owner.gameObject.destroyed && r.frame < frameCount && now >= r.due)
					Step(r);
			foreach (MonoBehaviour b in Live())
			{
				GUI.color = Color.white;
				Call(b, "OnGUI");
			}
			if (RenderSettings.skybox != null)
				frame.Add("skybox " + RenderSettings.skybox.name + " tint " + RenderSettings.skybox.GetColor("_Tint"));
			foreach (GameObject o in objects)
				if (o.audio != null && o.audio.isPlaying)
					frame.Add(string.Format(CultureInfo.InvariantCulture, "sound {0} volume {1:F2}", o.name, o.audio.volume));
			foreach (GameObject o in toDestroy.ToList())
				Kill(o);
			toDestroy.Clear();
			routines.RemoveAll(r => r.owner.gameObject.destroyed);
			shown = frame;
			key = null;
			click = null;
		}

		internal static void Start(MonoBehaviour owner, IEnumerator steps)
		{
			Routine r = new Routine { owner = owner, steps = steps };
			routines.Add(r);
			Step(r);
		}

		static void Step(Routine r)
		{
			if (!Guard(r.owner, "coroutine", r.steps.MoveNext)) { routines.Remove(r); return; }
			WaitForSeconds wait = r.steps.Current as WaitForSeconds;
			r.frame = frameCount;
			r.due = wait == null ? 0 : now + wait.seconds - 1e-6;
		}

		internal static void Destroy(Object obj, bool immediate)
		{
			GameObject o = obj as GameObject;
			if (o == null) return;
			if (immediate) Kill(o); else toDestroy.Add(o);
		}

		static void Kill(GameObject o)
		{
			if (o.destroyed) return;
			o.destroyed = true;
			objects.Remove(o);
			events.Add("destroy " + o.name);
			foreach (GameObject child in objects.Where(c => c.transform.parent == o.transform).ToList())
				Kill(child);
		}

		static List<MonoBehaviour> Live()
		{
			return objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
		}

		static void Call(MonoBehaviour b, string method)
		{
			if (b.gameObject.destroyed) return;
			MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) Guard(b, method, () => m.Invoke(b, null) == null);
		}

		// A script's exception is logged, as Unity's console does, and the frame goes on.
		static bool Guard(MonoBehaviour b, string method, System.Func<bool> call)
		{
			try { return call(); }
			catch (System.Exception e)
			{
				events.Add("exception in " + b.GetType().Name + "." + method + ": " + e.GetBaseException().Message);
				return false;
			}
		}
	}
}
