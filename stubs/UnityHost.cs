// Stand-in for the Unity 4 engine's player loop (UnityEngine): Time, Screen, Application, Debug,
// Input with touches, WaitForSeconds and WWW. Host is this stand-in's own API, not Unity's: the
// example start and the tests play the engine's part through it (frames, input, GUI clicks).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Reflection;

namespace UnityEngine
{
	public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { Space, Escape }

	public static class Time
	{
		/// <summary>Seconds a frame lasts; the host may change it.</summary>
		public static float deltaTime = 0.02f;
		public static float time;
	}

	public static class Screen
	{
		public static int width = 1024;
		public static int height = 768;
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static string loadedLevelName = "";
		public static string persistentDataPath = Path.Combine(Environment.CurrentDirectory, "PlayerData");

		/// <summary>There are no scenes to load: the level is recorded and printed.</summary>
		public static void LoadLevel (string name)
		{
			loadedLevelName = name;
			Host.Print("level loaded: " + name);
		}

		public static void LoadLevel (int index)
		{
			LoadLevel(index.ToString());
		}

		public static void OpenURL (string url)
		{
			Host.Print("URL opened: " + url);
		}

		public static void Quit ()
		{
			Host.Print("application quit");
		}
	}

	public static class Debug
	{
		public static void LogWarning (object message) { Host.Print("warning: " + message); }
		public static void LogError (object message) { Host.Print("error: " + message); }
	}

	public struct Touch
	{
		public Touch (int fingerId, Vector2 position, TouchPhase phase)
		{
			this.fingerId = fingerId;
			this.position = position;
			this.phase = phase;
		}

		public int fingerId { get; }
		public Vector2 position { get; }
		public TouchPhase phase { get; }
	}

	public static class Input
	{
		public static Vector3 mousePosition;

		public static Touch[] touches { get { return Host.touches.ToArray(); } }
		public static int touchCount { get { return Host.touches.Count; } }
		public static Touch GetTouch (int index) { return Host.touches[index]; }

		public static bool GetButton (string name) { return Host.held.Contains(name); }
		public static bool GetButtonDown (string name) { return Host.held.Contains(name) && !Host.heldBefore.Contains(name); }
		public static bool GetButtonUp (string name) { return !Host.held.Contains(name) && Host.heldBefore.Contains(name); }
		public static bool GetKey (string name) { return GetButton(name); }
		public static bool GetKeyDown (string name) { return GetButtonDown(name); }
		public static bool GetKeyUp (string name) { return GetButtonUp(name); }
		public static bool GetKeyDown (KeyCode key) { return GetButtonDown(key.ToString().ToLowerInvariant()); }

		public static float GetAxis (string name)
		{
			float value;
			return Host.axes.TryGetValue(name, out value) ? value : 0;
		}

		public static float GetAxisRaw (string name) { return GetAxis(name); }
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class WWWForm
	{
		internal List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

		public void AddField (string fieldName, string value)
		{
			fields.Add(new KeyValuePair<string, string>(fieldName, value));
		}

		public void AddField (string fieldName, int value)
		{
			AddField(fieldName, value.ToString());
		}
	}

	/// <summary>
	/// Does the request at once: an HTTP(S) POST of the form, or a file:// URL read from disk.
	/// A failed request leaves text empty, as Unity's does.
	/// </summary>
	public class WWW
	{
		public string text { get; private set; }

		public WWW (string url, WWWForm form)
		{
			text = "";
			try
			{
				Uri uri = new Uri(url);
				if (uri.IsFile)
					text = File.ReadAllText(uri.LocalPath);
				else
					using (HttpClient client = new HttpClient())
					{
						HttpResponseMessage answer = client.PostAsync(uri, new FormUrlEncodedContent(form.fields)).Result;
						if (answer.IsSuccessStatusCode)
							text = answer.Content.ReadAsStringAsync().Result;
					}
			}
			catch (Exception e)
			{
				Host.Print("WWW error: " + e.GetBaseException().Message);
			}
		}
	}

	/// <summary>
	/// The engine's part, played by the example start and the tests: the scene's objects, one
	/// frame at a time (Start, Update, coroutines, LateUpdate, OnGUI, the editor's gizmo pass),
	/// and the input of the next frame.
	/// </summary>
	public static class Host
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Touch> touches = new List<Touch>();
		internal static HashSet<string> held = new HashSet<string>();
		internal static HashSet<string> heldBefore = new HashSet<string>();
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static HashSet<string> clicked = new HashSet<string>();
		internal static string typed;
		static List<Routine> routines = new List<Routine>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static int frame;

		/// <summary>The text labels the last OnGUI pass drew on the screen.</summary>
		public static List<string> shown = new List<string>();
		/// <summary>Everything the stand-ins printed, in order.</summary>
		public static List<string> printed = new List<string>();
		/// <summary>Objects given to DontDestroyOnLoad: they would outlive a level load.</summary>
		public static List<GameObject> keptOnLoad = new List<GameObject>();
		public static bool echo = true;
		/// <summary>False plays a built game: no gizmo pass at the end of each frame.</summary>
		public static bool gizmos = true;

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public int frame;
			public float wakeAt;
		}

		public static void Print (string line)
		{
			printed.Add(line);
			if (echo)
				Console.WriteLine(line);
		}

		/// <summary>Forgets the whole scene, the input and the clock, as a fresh start.</summary>
		public static void Reset ()
		{
			objects.Clear();
			routines.Clear();
			touches.Clear();
			held.Clear();
			heldBefore.Clear();
			axes.Clear();
			clicked.Clear();
			typed = null;
			printed.Clear();
			shown.Clear();
			keptOnLoad.Clear();
			Physics.ignored.Clear();
			gizmos = true;
			Time.time = 0;
			Time.deltaTime = 0.02f;
			Application.loadedLevelName = "";
			Application.platform = RuntimePlatform.LinuxPlayer;
			Input.mousePosition = Vector3.zero;
		}

		/// <summary>Makes an object an asset (a prefab): out of the scene, only cloned.</summary>
		public static void MakePrefab (GameObject go)
		{
			go.asset = true;
			objects.Remove(go);
			foreach (Transform child in go.transform.children)
				MakePrefab(child.gameObject);
		}

		/// <summary>A finger's touch in the next frame; a finger already down keeps its place in the list.</summary>
		public static void Touch (int fingerId, Vector2 position, TouchPhase phase)
		{
			int index = touches.FindIndex(t => t.fingerId == fingerId);
			if (index < 0)
				touches.Add(new Touch(fingerId, position, phase));
			else
				touches[index] = new Touch(fingerId, position, phase);
		}

		public static void Hold (string keyOrButton) { held.Add(keyOrButton); }
		public static void Release (string keyOrButton) { held.Remove(keyOrButton); }
		public static void Axis (string name, float value) { axes[name] = value; }
		/// <summary>The GUI button with this label answers true in the next frame.</summary>
		public static void Click (string label) { clicked.Add(label); }
		/// <summary>The next frame's text field gives this text.</summary>
		public static void Type (string text) { typed = text; }

		internal static IEnumerable<GameObject> SceneObjects ()
		{
			return objects.ToArray();
		}

		/// <summary>Awake for every script of an active object and its children that has not woken.</summary>
		internal static void Awaken (GameObject go)
		{
			if (go.asset || !go.activeInHierarchy)
				return;
			foreach (Component component in go.components.ToArray())
			{
				MonoBehaviour script = component as MonoBehaviour;
				if (script is not null && !script.awoken)
				{
					script.awoken = true;
					Invoke(script, "Awake", null);
				}
			}
			foreach (Transform child in go.transform.children.ToArray())
				Awaken(child.gameObject);
		}

		/// <summary>The most derived method of that name and parameter count, private ones too.</summary>
		internal static MethodInfo FindMethod (Type type, string name, int parameters)
		{
			string key = type.FullName + "." + name + "/" + parameters;
			MethodInfo found;
			if (methods.TryGetValue(key, out found))
				return found;
			for (Type level = type; found == null && level != null && level != typeof(MonoBehaviour); level = level.BaseType)
				foreach (MethodInfo method in level.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (method.Name == name && method.GetParameters().Length == parameters)
						found = method;
			methods[key] = found;
			return found;
		}

		/// <summary>
		/// Calls a script's method by name, with the argument where the method takes one; an
		/// exception is printed and the frame goes on, as Unity logs it.
		/// </summary>
		public static bool Invoke (Component script, string name, object argument)
		{
			MethodInfo method = FindMethod(script.GetType(), name, 1);
			object[] arguments = new object[] { argument };
			if (method == null)
			{
				method = FindMethod(script.GetType(), name, 0);
				arguments = null;
			}
			if (method == null)
				return false;
			try
			{
				object result = method.Invoke(script, arguments);
				if (result is IEnumerator)
					StartRoutine((MonoBehaviour) script, (IEnumerator) result);
			}
			catch (TargetInvocationException e)
			{
				Log(script.GetType().Name + "." + name, e.InnerException);
			}
			return true;
		}

		static void Log (string where, Exception e)
		{
			Print("exception in " + where + ": " + e.Message + " " + e.StackTrace.Split('\n')[0].Trim());
		}

		internal static void StartRoutine (MonoBehaviour owner, IEnumerator steps)
		{
			Routine routine = new Routine { owner = owner, steps = steps };
			routines.Add(routine);
			Step(routine);
		}

		/// <summary>One step of a coroutine; an exception is printed and ends only that coroutine, as Unity does.</summary>
		static void Step (Routine routine)
		{
			bool more = false;
			try
			{
				more = routine.steps.MoveNext();
			}
			catch (Exception e)
			{
				Log(routine.owner.GetType().Name + " coroutine", e);
			}
			if (!more)
			{
				routines.Remove(routine);
				return;
			}
			WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
			routine.frame = frame;
			routine.wakeAt = wait == null ? 0 : Time.time + wait.seconds;
		}

		static List<MonoBehaviour> Scripts ()
		{
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach (GameObject go in SceneObjects())
				if (go.activeInHierarchy)
					foreach (Component component in go.components)
						if (component is MonoBehaviour)
							scripts.Add((MonoBehaviour) component);
			return scripts;
		}

		/// <summary>A script made during this frame has not started yet, so it waits for the next.</summary>
		static void Call (List<MonoBehaviour> scripts, string name)
		{
			foreach (MonoBehaviour script in scripts)
				if (script.enabled && script.started && !script.destroyed && script.gameObject.activeInHierarchy)
					Invoke(script, name, null);
		}

		/// <summary>One frame: the clock moves on, then Start, Update, coroutines, LateUpdate, OnGUI.</summary>
		public static void Frame ()
		{
			frame++;
			Time.time += Time.deltaTime;
			StartScripts();
			Call(Scripts(), "Update");
			foreach (Routine routine in routines.ToArray())
				if (routine.frame < frame && Time.time >= routine.wakeAt && !routine.owner.destroyed && routine.owner.gameObject.activeInHierarchy)
					Step(routine);
			Call(Scripts(), "LateUpdate");
			shown.Clear();
			Call(Scripts(), "OnGUI");
			if (gizmos)
				DrawGizmos();
			clicked.Clear();
			typed = null;
			heldBefore = new HashSet<string>(held);
			touches.RemoveAll(t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
			for (int i = 0; i < touches.Count; i++)
				touches[i] = new Touch(touches[i].fingerId, touches[i].position, TouchPhase.Stationary);
		}

		/// <summary>The frame's Start pass: each script not yet started, if enabled and active, starts.</summary>
		public static void StartScripts ()
		{
			foreach (MonoBehaviour script in Scripts())
				if (!script.started && script.enabled && !script.destroyed && script.gameObject.activeInHierarchy)
				{
					script.started = true;
					Invoke(script, "Start", null);
				}
		}

		public static void Frames (int count)
		{
			for (int i = 0; i < count; i++)
				Frame();
		}

		/// <summary>The editor's gizmo pass, which these scripts also use to keep their data current.</summary>
		public static void DrawGizmos ()
		{
			foreach (MonoBehaviour script in Scripts())
				if (script.enabled && !script.destroyed && script.gameObject.activeInHierarchy)
					Invoke(script, "OnDrawGizmos", null);
		}

		/// <summary>The application ends: every script gets OnApplicationQuit.</summary>
		public static void Quit ()
		{
			foreach (MonoBehaviour script in Scripts())
				Invoke(script, "OnApplicationQuit", null);
		}
	}
}
