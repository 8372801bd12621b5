// Stand-in for the engine (UnityEngine), the host's side, which is not engine API: scenes registered
// by name, frames run on the keys held, and a reset between runs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<GameObject> doomed = new List<GameObject>();
		internal static string next;
		internal static List<Routine> routines = new List<Routine>();
		static Dictionary<string, Action> builders = new Dictionary<string, Action>();

		public static int frame;
		public static bool quit;
		/// <summary>The names of the AudioSources played, in order.</summary>
		public static List<string> sounds = new List<string>();
		public static IReadOnlyList<GameObject> objects { get { return scene; } }

		public static void AddScene(string name, Action build) { builders[name] = build; }

		/// <summary>Takes an object and its children out of the scene, as an original that Instantiate copies.</summary>
		public static GameObject Prefab(GameObject go) {
			scene.Remove(go);
			foreach (Transform child in go.transform.children) Prefab(child.gameObject);
			return go;
		}

		public static void Reset() {
			scene.Clear();
			doomed.Clear();
			routines.Clear();
			builders.Clear();
			sounds.Clear();
			Physics2D.ignored.Clear();
			Physics2D.touching.Clear();
			Input.held.Clear();
			Input.before.Clear();
			next = null;
			frame = 0;
			quit = false;
			Time.timeScale = 1;
			Time.clock = 0;
			Random.source = new System.Random(0);
		}

		/// <summary>Destroys every object not kept by DontDestroyOnLoad and builds the scene of that name.</summary>
		public static void Load(string name) {
			foreach (GameObject go in scene.ToArray())
				if (go.transform.parent == null && !go.kept) go.Remove();
			builders[name]();
			Awake(scene);
			Flush();
		}

		/// <summary>Lets go of the keys held, so that the next frame's keys are pressed anew.</summary>
		public static void Release() { Input.before.Clear(); }

		/// <summary>One frame with these keys held: Start for new scripts, overlaps, Update, coroutines, then destroys and loads.</summary>
		public static void Frame(params KeyCode[] keys) {
			frame++;
			Input.held = new HashSet<KeyCode>(keys);
			Time.clock += Time.deltaTime;
			Awake(scene);
			foreach (MonoBehaviour script in Scripts(scene))
				if (script.awoken && !script.started && script.gameObject.active) {
					script.started = true;
					Send(script, "Start");
				}
			Physics2D.Step();
			foreach (MonoBehaviour script in Scripts(scene))
				if (script.started && script.enabled && script.gameObject.active) Send(script, "Update");
			foreach (Routine routine in routines.ToArray())
				if (routines.Contains(routine) && (routine.owner.gameObject.destroyed || (routine.Due() && !routine.Next()))) routines.Remove(routine);
			Flush();
			if (next != null) {
				string name = next;
				next = null;
				Load(name);
			}
			Input.before = Input.held;
		}

		/// <summary>Runs Awake on the scripts of these objects that are active and not yet awake.</summary>
		internal static void Awake(IEnumerable<GameObject> objects) {
			foreach (MonoBehaviour script in Scripts(objects))
				if (!script.awoken && script.gameObject.active) {
					script.awoken = true;
					Send(script, "Awake");
				}
		}

		static List<MonoBehaviour> Scripts(IEnumerable<GameObject> objects) { return objects.SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList(); }

		static void Flush() {
			foreach (GameObject go in doomed) go.Remove();
			doomed.Clear();
		}

		/// <summary>Calls the method of that name, whatever its access; an exception is reported and play goes on, as in the engine.</summary>
		internal static void Send(MonoBehaviour script, string message, params object[] args) {
			MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				method?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args.Length == 0 ? null : args, null);
			}
			catch (Exception e) {
				Console.Error.WriteLine(script.GetType().Name + "." + message + ": " + e.Message);
			}
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body) {
			Routine routine = new Routine { owner = owner, body = body };
			if (routine.Next()) routines.Add(routine);
		}

		internal class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			int yielded;
			double until;

			/// <summary>WaitForEndOfFrame resumes at the end of each frame; null and WaitForSeconds on a later frame once the scaled time has passed.</summary>
			public bool Due() { return body.Current is WaitForEndOfFrame || (yielded < frame && Time.clock >= until - 1e-6); }

			public bool Next() {
				try {
					if (!body.MoveNext()) return false;
				}
				catch (Exception e) {
					Console.Error.WriteLine(owner.GetType().Name + " coroutine: " + e.Message);
					return false;
				}
				yielded = frame;
				until = Time.clock + (body.Current is WaitForSeconds wait ? wait.seconds : 0);
				return true;
			}
		}
	}
}
