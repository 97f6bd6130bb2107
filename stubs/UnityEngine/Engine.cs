// Stand-in for UnityEngine's engine services (not Unity's code): time, input, screen, application,
// layers, rendering, debug lines, camera and audio. Scene loads, URLs, resolution changes and sounds
// started are recorded as events; skybox, lines and playing sources as lines of the frame.
using System.Globalization;

namespace UnityEngine
{
	public static class Time
	{
		public static float time, deltaTime, timeScale = 1;
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return Player.key == key; }
	}

	public static class Screen
	{
		public static int width = 1024, height = 768;
		public static bool fullScreen;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
			fullScreen = fullscreen;
			Player.events.Add("resolution " + width + " x " + height + (fullscreen ? " full screen" : " windowed"));
		}
	}

	public static class Application
	{
		public static void LoadLevel(string name) { Player.events.Add("load level " + name); }
		public static void OpenURL(string url) { Player.events.Add("open URL " + url); }
	}

	public static class LayerMask
	{
		static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", null, null, null, "Invisible" };

		public static int NameToLayer(string layerName) { return System.Array.IndexOf(names, layerName); }
	}

	public static class Debug
	{
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { Player.frame.Add("line " + start + " " + end + " " + color); }
	}

	public class Material : Object
	{
		readonly System.Collections.Generic.Dictionary<string, Color> colors = new System.Collections.Generic.Dictionary<string, Color>();

		public Material(string name) { this.name = name; }
		public void SetColor(string propertyName, Color color) { colors[propertyName] = color; }
		public Color GetColor(string propertyName) { Color color; colors.TryGetValue(propertyName, out color); return color; }
	}

	public static class RenderSettings
	{
		public static Material skybox;
	}

	// Looks along +z from its transform's position, with a 60 degree vertical field of view.
	public class Camera : Component
	{
		public static Camera mainCamera
		{
			get
			{
				foreach (GameObject o in Player.objects)
				{
					Camera camera = o.GetComponent(typeof(Camera)) as Camera;
					if (camera != null) return camera;
				}
				return null;
			}
		}

		public float pixelWidth { get { return Screen.width; } }
		public float pixelHeight { get { return Screen.height; } }

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 eye = transform.position;
			float depth = position.z - eye.z;
			float scale = pixelHeight / 2 / (float)System.Math.Tan(System.Math.PI / 6) / depth;
			return new Vector3(pixelWidth / 2 + (position.x - eye.x) * scale, pixelHeight / 2 + (position.y - eye.y) * scale, depth);
		}
	}

	public class AudioClip : Object
	{
		public readonly float length;

		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	// Plays from Play() until its clip's length has passed, or on while it loops.
	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1;
		float startTime = float.NaN;

		public bool isPlaying { get { return startTime <= Time.time && (loop || Time.time < startTime + clip.length); } }

		public void Play()
		{
			startTime = Time.time;
			Player.events.Add("play " + gameObject.name);
		}
	}
}
