// Stand-in for the Unity engine's player loop (not the engine): the host (the example or a test)
// loads its scene, plays frames and delivers taps; each frame calls the scripts as Unity would.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		public const float frame = 0.02f;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<GameObject> destroyed = new List<GameObject>();
		static readonly List<Tuple<MonoBehaviour, string, float>> invokes = new List<Tuple<MonoBehaviour, string, float>>();
		static float clock;
		static Action scene;
		internal static bool loading;
		// The names of the clips played since the host last cleared it.
		public static readonly List<string> played = new List<string>();

		// Builds the scene with the host's builder, which LoadLevel calls again.
		public static void Load(Action builder) {
			scene = builder;
			objects.ForEach(Gone);
			objects.Clear();
			invokes.Clear();
			destroyed.Clear();
			loading = false;
			builder();
		}

		// The running components of type T, in the order their objects were made.
		public static List<T> Find<T>() where T : Component {
			List<T> found = new List<T>();
			foreach (GameObject o in objects.ToArray()) {
				foreach (Component component in o.components) {
					if (component is T && o.activeInHierarchy && !(component is Behaviour && !((Behaviour)component).enabled)) found.Add((T)component);
				}
			}
			return found;
		}

		public static void Play(float seconds) {
			for (int i = 0; i < Math.Round(seconds / frame) && !Application.quit; i++) {
				foreach (MonoBehaviour b in Find<MonoBehaviour>()) {
					if (!b.awoken) Call(b, "Awake");
				}
				foreach (MonoBehaviour b in Find<MonoBehaviour>()) {
					if (!b.started && Running(b)) {
						b.started = true;
						Call(b, "Start");
					}
				}
				foreach (string method in new[] { "FixedUpdate", "Update", "OnGUI" }) {
					// As in Unity, a time scale of 0 stops the fixed steps.
					if (method == "FixedUpdate" && Time.timeScale == 0) continue;
					foreach (MonoBehaviour b in Find<MonoBehaviour>()) {
						if (b.started && Running(b)) Call(b, method);
					}
				}
				clock += Time.deltaTime;
				foreach (Tuple<MonoBehaviour, string, float> due in invokes.FindAll(x => x.Item3 <= clock)) {
					invokes.Remove(due);
					Call(due.Item1, due.Item2);
				}
				EndFrame();
			}
		}

		// The player's tap: runs the named method (a button's, or OnMouseDown) on the first running
		// behaviour that has it. False when none has.
		public static bool Tap(string method) {
			MonoBehaviour target = Find<MonoBehaviour>().Find(b => b.started && Method(b, method) != null);
			if (target == null) return false;
			Call(target, method);
			EndFrame();
			return true;
		}

		internal static GameObject Copy(GameObject original) {
			Dictionary<object, object> copies = new Dictionary<object, object>();
			GameObject copy = Clone(original, copies);
			foreach (object component in copies.Values) {
				for (Type type = component.GetType(); type != null; type = type.BaseType) {
					foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						object value = field.FieldType.IsValueType ? null : field.GetValue(component);
						if (value != null && copies.ContainsKey(value)) field.SetValue(component, copies[value]);
					}
				}
			}
			foreach (object component in copies.Values) {
				MonoBehaviour b = component as MonoBehaviour;
				if (b != null && Running(b)) Call(b, "Awake");
			}
			return copy;
		}

		static GameObject Clone(GameObject original, Dictionary<object, object> copies) {
			GameObject copy = new GameObject(original);
			copies[original] = copy;
			foreach (Component component in original.components) {
				Component clone = component.Clone();
				copies[component] = clone;
				copy.Take(clone);
			}
			foreach (GameObject child in Children(original)) {
				Clone(child, copies);
			}
			return copy;
		}

		static List<GameObject> Children(GameObject parent) {
			return objects.FindAll(o => o.transform.parent == parent.transform);
		}

		internal static void Destroy(GameObject obj) {
			destroyed.Add(obj);
		}

		internal static void Invoke(MonoBehaviour target, string method, float time) {
			invokes.Add(Tuple.Create(target, method, clock + time));
		}

		static void EndFrame() {
			while (destroyed.Count > 0) {
				GameObject obj = destroyed[0];
				destroyed.RemoveAt(0);
				destroyed.AddRange(Children(obj));
				if (objects.Remove(obj)) Gone(obj);
				invokes.RemoveAll(x => x.Item1.gameObject == obj);
			}
			if (loading) Load(scene);
		}

		// The object leaves the scene: its awoken behaviours get OnDestroy.
		static void Gone(GameObject obj) {
			foreach (Component component in obj.components) {
				MonoBehaviour b = component as MonoBehaviour;
				if (b != null && b.awoken) Call(b, "OnDestroy");
			}
		}

		static bool Running(MonoBehaviour b) {
			return b.enabled && b.gameObject.activeInHierarchy && objects.Contains(b.gameObject);
		}

		static MethodInfo Method(MonoBehaviour b, string name) {
			return b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}

		static void Call(MonoBehaviour b, string name) {
			if (name == "Awake") b.awoken = true;
			MethodInfo method = Method(b, name);
			if (method != null) ((Action)Delegate.CreateDelegate(typeof(Action), b, method))();
		}
	}
}
