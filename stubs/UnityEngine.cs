// Stand-in for the Unity engine, which is not rebuilt here: only the members that src/ calls, plus
// Engine, which lets host/ build the levels, feed input and run frames. Nothing is rendered.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine.SocialPlatforms;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y;
		public Vector3(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Quaternion { }
	public struct Color { public static Color black, white; }
	public struct Ray { public Vector3 point; }
	public struct RaycastHit { }
	public enum TextAnchor { MiddleCenter }
	public enum KeyCode { None, Escape }
	public enum SystemLanguage { English, Russian, Ukrainian, Belarusian }

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector3 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }
	}

	/// <summary>The levels that the host builds, the loaded level's objects and the frame loop.</summary>
	public static class Engine {
		public static Action[] levels;
		public static List<GameObject> objects = new List<GameObject>();
		internal static int nextLevel = -1;
		internal static double time, fixedTime;
		internal static List<(MonoBehaviour behaviour, string method, double time)> invokes = new List<(MonoBehaviour, string, double)>();

		public static void Frame(float seconds) {
			if (nextLevel >= 0) {
				objects.Clear();
				invokes.Clear();
				Application.loadedLevel = nextLevel;
				nextLevel = -1;
				levels[Application.loadedLevel]();
				Send("Awake");
			}
			time += seconds * Time.timeScale;
			while (fixedTime + 0.02 <= time + 1e-6) {
				fixedTime += 0.02;
				Send("FixedUpdate");
			}
			foreach (var invoke in invokes.FindAll(i => i.time <= time + 1e-6)) {
				invokes.Remove(invoke);
				Call(invoke.behaviour, invoke.method);
			}
			Send("Update");
			GUI.drawn.Clear();
			Send("OnGUI");
		}

		/// <summary>Calls the method on every behaviour still in the level, after its Start the first time.</summary>
		static void Send(string method) {
			foreach (var gameObject in objects.ToArray())
				foreach (var component in gameObject.components.ToArray())
					if (component is MonoBehaviour behaviour && objects.Contains(gameObject)) {
						if (method != "Awake" && !behaviour.started) {
							behaviour.started = true;
							Call(behaviour, "Start");
						}
						Call(behaviour, method);
					}
		}

		internal static void Call(MonoBehaviour behaviour, string method) {
			behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, null);
		}
	}

	public class Object {
		public string name;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			var source = ((Component)original).gameObject;
			var copy = new GameObject(source.name);
			copy.components.Clear();
			foreach (var component in source.components) {
				var c = (Component)component.MemberwiseClone();
				c.gameObject = copy;
				copy.components.Add(c);
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var component in copy.components)
				if (component is MonoBehaviour behaviour)
					Engine.Call(behaviour, "Awake");
			// Unlike Unity, which returns a clone of the original's own type and copies child
			// objects, this returns the copy's Transform and shallow-copies only the components.
			return copy.transform;
		}

		public static void Destroy(Object gameObject) {
			// Removal is immediate and only takes the object off the list, whereas Unity delays
			// destruction until after the current Update loop.
			Engine.objects.Remove((GameObject)gameObject);
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Transform transform { get { return GetComponent<Transform>(); } }

		public T AddComponent<T>() where T : Component, new() {
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component {
			return (T)components.Find(c => c is T);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation;
	}

	public class Renderer : Component { public bool enabled = true; }
	public class Animation : Component { public void Play() { } }

	/// <summary>Covers area, in screen pixels with the origin at the bottom left.</summary>
	public class Collider : Component { public Rect area; }

	public class Camera : Component {
		/// <summary>
		/// Takes the first object with a Camera, where Unity takes the enabled camera tagged
		/// MainCamera.
		/// </summary>
		public static Camera main { get { return Engine.objects.Find(o => o.GetComponent<Camera>() != null)?.GetComponent<Camera>(); } }
		public Ray ScreenPointToRay(Vector3 point) { return new Ray { point = point }; }
	}

	public class MonoBehaviour : Component {
		internal bool started;
		public void Invoke(string methodName, float time) { Engine.invokes.Add((this, methodName, Engine.time + time)); }
	}

	public class Texture2D : Object { }
	public class AudioClip : Object { }
	public class GUISkin : Object { public GUIStyle label = new GUIStyle(); }
	public class GUIStyle {
		public int fontSize;
		public TextAnchor alignment;
	}

	public static class Physics {
		public static bool Raycast(Ray ray, out RaycastHit hit) {
			hit = new RaycastHit();
			// Hits when any Collider's area holds the ray's start point; Unity instead casts a 3D
			// ray through colliders.
			return Engine.objects.Exists(o => o.GetComponent<Collider>() is Collider c && c.area.Contains(ray.point));
		}
	}

	/// <summary>The host sets the mouse point (origin at the bottom left) or the held key for one frame.</summary>
	public static class Input {
		public static bool mouseDown;
		public static Vector3 mousePosition;
		public static KeyCode key;
		/// <summary>
		/// The button number is ignored, unlike Unity, which tells the buttons apart.
		/// </summary>
		public static bool GetMouseButton(int button) { return mouseDown; }
		public static bool GetKey(KeyCode keyCode) { return key == keyCode; }
	}

	/// <summary>What it drew in the last frame stays in drawn for the host to print.</summary>
	public static class GUI {
		public static GUISkin skin;
		public static Color color;
		public static List<string> drawn = new List<string>();

		public static bool Button(Rect position, string text) {
			// True on every frame the mouse is down inside the rect, with y flipped to GUI's
			// top-left origin; Unity's GUI.Button returns true when a click is released on it.
			return Input.mouseDown && position.Contains(new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
		}

		public static bool Button(Rect position, Texture2D image) {
			drawn.Add(image.name);
			return Button(position, "");
		}

		public static void Label(Rect position, string text) { drawn.Add(text); }
		public static void DrawTexture(Rect position, Texture2D image) { drawn.Add(image.name); }
	}

	public static class Screen {
		public const int width = 1024, height = 768;
	}

	public static class Mathf {
		public static int FloorToInt(float f) { return (int)Math.Floor(f); }
	}

	public static class Time {
		public static float timeScale = 1;
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class AudioSource {
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1) { Console.WriteLine("sound " + clip.name); }
	}

	public static class Application {
		public static int loadedLevel;
		public static void LoadLevel(int index) { Engine.nextLevel = index; }
		public static void LoadLevelAsync(int index) { LoadLevel(index); }
		public static void Quit() { Environment.Exit(0); }

		public static SystemLanguage systemLanguage {
			get {
				switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName) {
					case "ru": return SystemLanguage.Russian;
					case "uk": return SystemLanguage.Ukrainian;
					case "be": return SystemLanguage.Belarusian;
					default: return SystemLanguage.English;
				}
			}
		}
	}

	/// <summary>Hands each call to Active, the platform that was activated.</summary>
	public static class Social {
		public static ISocialPlatform Active;
		public static ILocalUser localUser { get { return Active.localUser; } }
		public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }
		public static void ShowAchievementsUI() { Active.ShowAchievementsUI(); }
		public static void ShowLeaderboardUI() { Active.ShowLeaderboardUI(); }
	}
}

namespace UnityEngine.SocialPlatforms {
	public interface ILocalUser {
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform {
		ILocalUser localUser { get; }
		void ReportScore(long score, string board, Action<bool> callback);
		void ShowAchievementsUI();
		void ShowLeaderboardUI();
	}
}
