// Stand-in for the Unity engine (not the engine): the UnityEngine members that the scripts in src/
// call, doing their work plainly, with nothing drawn and no sound played. The frame loop is in
// Engine.cs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine {

	public class Object {
		public string name;

		// Copies a GameObject with its components and children and puts the copy in the scene there.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject copy = Engine.Copy((GameObject)original);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		// Takes the object and its children out at the end of the frame.
		public static void Destroy(Object obj) {
			Engine.Destroy((GameObject)obj);
		}
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		public bool activeSelf { get; private set; } = true;
		// Set by the host on a prefab: it stays out of the frame loop and Find until it is instantiated.
		public bool isPrefab;

		public Transform transform { get; private set; }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		internal GameObject(GameObject original) : this(original.name) {
			components.Clear();
			activeSelf = original.activeSelf;
		}

		internal void Take(Component component) {
			components.Add(component);
			if (component is Transform) transform = (Transform)component;
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component {
			foreach (Component component in components) {
				if (component is T) return (T)component;
			}
			return null;
		}

		public void SetActive(bool value) {
			activeSelf = value;
		}

		// Active itself and through all its parents, and not a prefab.
		public bool activeInHierarchy {
			get { return activeSelf && !isPrefab && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public static GameObject Find(string name) {
			return Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Renderer renderer { get { return gameObject.renderer; } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}

		internal Component Clone() {
			return (Component)MemberwiseClone();
		}
	}

	public class Transform : Component {
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion localRotation;
		public Transform parent;

		public Vector3 position {
			get {
				Vector3 origin = parent == null ? new Vector3() : parent.position;
				return new Vector3(origin.x + localPosition.x, origin.y + localPosition.y, origin.z + localPosition.z);
			}
			set {
				Vector3 origin = parent == null ? new Vector3() : parent.position;
				localPosition = new Vector3(value.x - origin.x, value.y - origin.y, value.z - origin.z);
			}
		}

		public Quaternion rotation {
			get { return localRotation; }
			set { localRotation = value; }
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		// Runs the named method of this behaviour, private ones too, after that much scaled time.
		public void Invoke(string methodName, float time) {
			Engine.Invoke(this, methodName, time);
		}
	}

	public class Renderer : Component {
		public Material material;
		public bool enabled = true;
	}

	public class SpriteRenderer : Renderer {
	}

	public class Animation : Behaviour {
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;

		// Nothing sounds here: the clip's name is recorded for the host to show.
		public void Play() {
			Engine.played.Add(clip.name);
		}
	}

	public class AudioClip : Object {
	}

	public class Texture : Object {
	}

	public class Texture2D : Texture {
	}

	// There is no camera here: the texture only marks itself playing.
	public class WebCamTexture : Texture {
		public bool isPlaying;

		public void Play() {
			isPlaying = true;
		}

		public void Stop() {
			isPlaying = false;
		}
	}

	public class Material : Object {
		public Color color = Color.white;
		public Texture mainTexture;
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator -(Vector3 v) {
			return new Vector3(-v.x, -v.y, -v.z);
		}

		public static float Distance(Vector3 a, Vector3 b) {
			return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
		}

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta) {
			float distance = Distance(current, target);
			if (distance <= maxDistanceDelta || distance == 0) return target;
			float k = maxDistanceDelta / distance;
			return new Vector3(current.x + (target.x - current.x) * k, current.y + (target.y - current.y) * k, current.z + (target.z - current.z) * k);
		}

		public override string ToString() {
			return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	// Holds the Euler angles it was made from; nothing here rotates anything.
	public struct Quaternion {
		public Vector3 eulerAngles;

		public static Quaternion identity { get { return new Quaternion(); } }

		public static Quaternion Euler(float x, float y, float z) {
			return new Quaternion { eulerAngles = new Vector3(x, y, z) };
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color(1, 1, 1, 1); } }
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public enum SystemLanguage {
		English,
		Russian
	}

	public static class Mathf {
		public static float Clamp(float value, float min, float max) {
			return value < min ? min : value > max ? max : value;
		}
	}

	public static class Random {
		static readonly System.Random random = new System.Random();

		// The larger bound is left out.
		public static int Range(int min, int max) {
			return max > min ? random.Next(min, max) : min;
		}

		// Both bounds can come up.
		public static float Range(float min, float max) {
			return min + (max - min) * random.Next((1 << 24) + 1) / (1 << 24);
		}
	}

	public static class Time {
		public static float timeScale = 1;

		// Every frame lasts 0.02 s of real time.
		public static float deltaTime { get { return Engine.frame * timeScale; } }
	}

	public static class Input {
		// The phone's tilt, set by the host.
		public static Vector3 acceleration;
	}

	public static class Screen {
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public static class GUI {
		// There is nothing to draw on.
		public static void DrawTexture(Rect position, Texture image) {
		}
	}

	// Kept in a small text file in the working directory, one "key value" a line.
	public static class PlayerPrefs {
		const string path = "playerprefs.txt";
		static Dictionary<string, float> values;

		static Dictionary<string, float> Values {
			get {
				if (values == null) {
					values = new Dictionary<string, float>();
					if (File.Exists(path)) {
						foreach (string line in File.ReadAllLines(path)) {
							int space = line.LastIndexOf(' ');
							values[line.Substring(0, space)] = float.Parse(line.Substring(space + 1), CultureInfo.InvariantCulture);
						}
					}
				}
				return values;
			}
		}

		static void Save() {
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, float> pair in Values) {
				lines.Add(pair.Key + " " + pair.Value.ToString("R", CultureInfo.InvariantCulture));
			}
			File.WriteAllLines(path, lines);
		}

		public static bool HasKey(string key) {
			return Values.ContainsKey(key);
		}

		public static float GetFloat(string key) {
			float value;
			return Values.TryGetValue(key, out value) ? value : 0;
		}

		public static void SetFloat(string key, float value) {
			Values[key] = value;
			Save();
		}

		// The end screen calls this every frame once faded in; the file is written only when it changes.
		public static void DeleteAll() {
			if (Values.Count == 0) return;
			Values.Clear();
			Save();
		}
	}

	public static class Application {
		// What the host reads: the last address opened and whether the game asked to quit.
		public static string openedURL;
		public static bool quit;

		public static SystemLanguage systemLanguage {
			get { return (Environment.GetEnvironmentVariable("LANG") ?? "").StartsWith("ru") ? SystemLanguage.Russian : SystemLanguage.English; }
		}

		public static int loadedLevel { get { return 0; } }

		// There is no browser here.
		public static void OpenURL(string url) {
			openedURL = url;
			Console.WriteLine("open " + url);
		}

		public static void Quit() {
			quit = true;
		}

		// There is one level: the host's scene, built anew at the end of this frame.
		public static void LoadLevel(int index) {
			Engine.loading = true;
		}
	}
}
