using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using UnityEngine;
using Object = UnityEngine.Object;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

/// <summary>
/// The example start: plays the engine's part for the game's scripts on the command line, as
/// Unity would in a scene. It puts the named scripts on one object, sets the inspector fields,
/// fills every other object field with a new object, activates it and plays the actions given,
/// then prints what changed. "traffic" builds the AI traffic scene instead (Traffic.cs).
/// </summary>
public static class Program
{
	static readonly string[] Actions = { "touch", "down", "move", "up", "click", "type", "hold", "release", "axis", "mouse", "frames", "send", "enter", "stay", "exit", "platform", "level", "object", "serialize", "team" };

	static GameObject main;
	static List<Component> scripts = new List<Component>();
	static Dictionary<string, Object> shared = new Dictionary<string, Object>();
	static List<Finger> fingers = new List<Finger>();
	static List<GameObject> parts = new List<GameObject>();
	static Dictionary<GameObject, string> labels = new Dictionary<GameObject, string>();
	static Dictionary<string, string> before;
	static HashSet<Object> existing;
	static int slots;
	static int nextFinger;

	class Finger
	{
		public int id;
		public GameObject began;
	}

	public static int Main (string[] args)
	{
		if (args.Length == 0)
		{
			Console.WriteLine("usage: Script[+Script...] [path=value | path+Component ...] [action ...]");
			Console.WriteLine("       traffic [option=value ...] [action ...]    (see README)");
			return 1;
		}
		Console.WriteLine("saved data: " + Application.persistentDataPath);
		try
		{
			if (args[0] == "traffic")
				Traffic.Run(args.Skip(1).ToArray());
			else
				RunScene(args);
		}
		catch (Exception e) when (e is ArgumentException || e is FormatException || e is InvalidCastException || e is IndexOutOfRangeException)
		{
			Console.WriteLine("error: " + e.Message);
			return 1;
		}
		return 0;
	}

	static void RunScene (string[] args)
	{
		Dictionary<string, JsonElement> savedBefore = PlayerPrefs.Saved();
		main = new GameObject(args[0].Split('+')[0]);
		main.SetActive(false);
		OnScreen(main);
		foreach (string name in args[0].Split('+'))
			scripts.Add(main.AddComponent(FindType(name)));
		foreach (Component script in scripts)
			Fill(script, 0);
		foreach (string token in args.Skip(1))
		{
			string verb = token.Split(':')[0];
			if (Actions.Contains(verb))
				Act(verb, token.Length > verb.Length ? token.Substring(verb.Length + 1) : "");
			else if (before != null)
				throw new ArgumentException("settings come before the actions: " + token);
			else
				Set(token);
		}
		Wake();
		Host.Quit();
		string startLevel = before["level"];
		if (Application.loadedLevelName != startLevel)
			Console.WriteLine("level: " + Application.loadedLevelName);
		Console.WriteLine("objects:");
		foreach (GameObject go in parts)
			Console.WriteLine("  " + Describe(go));
		PrintChanges(before, Snapshot(main, ""));
		string[] made = Object.FindObjectsOfType(typeof(Transform)).Where(t => !existing.Contains(((Transform) t).gameObject) && !parts.Contains(((Transform) t).gameObject) && ((Transform) t).parent == null && ((Transform) t).gameObject != main).Select(t => t.name).ToArray();
		if (made.Length > 0)
			Console.WriteLine("new objects: " + string.Join(", ", made.GroupBy(n => n).Select(g => g.Count() > 1 ? g.Key + " x" + g.Count() : g.Key)));
		if (Host.shown.Count > 0)
			Console.WriteLine("on screen: " + string.Join(" | ", Host.shown));
		if (Host.keptOnLoad.Count > 0)
			Console.WriteLine("kept across level loads: " + string.Join(", ", Host.keptOnLoad.Select(g => g.name)));
		Dictionary<string, JsonElement> saved = PlayerPrefs.Saved();
		PrintSaved("saved data changed:", savedBefore, saved);
		// Values set but never flushed are lost when the program ends, as on the phone.
		Dictionary<string, JsonElement> unsaved = PlayerPrefs.InMemory().Where(v => !saved.ContainsKey(v.Key) || saved[v.Key].ToString() != v.Value.ToString()).ToDictionary(v => v.Key, v => v.Value);
		if (unsaved.Count > 0)
			PrintSaved("set but not saved (lost at the end):", saved, unsaved);
	}

	/// <summary>A script or component type of the game or of the engine, by its class name.</summary>
	public static Type FindType (string name)
	{
		foreach (Assembly assembly in new[] { typeof(TouchClass).Assembly, typeof(GameObject).Assembly })
			foreach (Type type in assembly.GetTypes())
				if (type.Name == name && typeof(Component).IsAssignableFrom(type) && !type.IsAbstract)
					return type;
		throw new ArgumentException("no script or component named " + name);
	}

	/// <summary>Each object the example makes lies on its own part of the screen, so it can be touched.</summary>
	public static void OnScreen (GameObject go)
	{
		go.AddComponent<GUITexture>().pixelInset = new Rect(slots % 16 * 64, slots / 16 * 64, 60, 60);
		slots++;
	}

	/// <summary>
	/// As a scene would: every empty object field gets a new object with the component its type
	/// names (fields of the same name and type share one), arrays' empty slots too, and strings and
	/// arrays that were never set are empty, as Unity's serialisation leaves them.
	/// </summary>
	static void Fill (Component owner, int depth)
	{
		foreach (FieldInfo field in owner.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			object value = field.GetValue(owner);
			if (field.FieldType == typeof(string) && value == null)
				field.SetValue(owner, "");
			else if (field.FieldType.IsArray && value == null)
				field.SetValue(owner, Array.CreateInstance(field.FieldType.GetElementType(), 0));
			else if (field.FieldType.IsArray && typeof(Object).IsAssignableFrom(field.FieldType.GetElementType()))
				FillSlots((Array) value, field.Name, depth);
			else if (typeof(Object).IsAssignableFrom(field.FieldType) && value == null)
			{
				string key = field.Name + "/" + field.FieldType.Name;
				if (!shared.ContainsKey(key))
					shared[key] = Make(field.FieldType, field.Name, depth);
				field.SetValue(owner, shared[key]);
			}
		}
	}

	static void FillSlots (Array array, string name, int depth)
	{
		for (int i = 0; i < array.Length; i++)
			if (array.GetValue(i) == null)
				array.SetValue(Make(array.GetType().GetElementType(), name + "[" + i + "]", depth), i);
	}

	static Object Make (Type type, string name, int depth)
	{
		if (!typeof(Component).IsAssignableFrom(type) && type != typeof(GameObject))
		{
			Object asset = (Object) Activator.CreateInstance(type);
			asset.name = name;
			return asset;
		}
		GameObject go = new GameObject(name);
		OnScreen(go);
		parts.Add(go);
		if (type == typeof(GameObject))
			return go;
		Component component = go.GetComponent(type) ?? go.AddComponent(type);
		if (depth < 2)
			Fill(component, depth + 1);
		return component;
	}

	/// <summary>
	/// Follows a path of fields from the object's scripts: "CarListtClass.CarsArray[2]",
	/// "frontLeftWheel.parent", or a component of the object by type, as "PhotonView".
	/// </summary>
	static object Resolve (string path)
	{
		object current = main;
		bool start = true;
		foreach (string part in path.Split('.').Where(p => p.Length > 0))
		{
			string name = part.Split('[')[0];
			object next = null;
			if (start)
				foreach (Component script in scripts)
					if (next == null && script.GetType().GetField(name) != null)
						next = script.GetType().GetField(name).GetValue(script);
			GameObject go = current as GameObject ?? (current as Component)?.gameObject;
			if (next == null && name == "parent")
				next = Parent(go);
			else if (next == null && current is Component && current.GetType().GetField(name) != null)
				next = current.GetType().GetField(name).GetValue(current);
			else if (next == null && go != null)
				next = go.GetComponent(name);
			if (next == null)
				throw new ArgumentException("nothing at " + part + " in " + path);
			if (part.Contains("["))
				next = ((Array) next).GetValue(int.Parse(part.Split('[', ']')[1]));
			current = next;
			start = false;
		}
		return current;
	}

	/// <summary>The object a part hangs from in the scene, made when it hangs from nothing.</summary>
	static GameObject Parent (GameObject go)
	{
		Transform parent = go.transform.parent;
		if (parent is null)
		{
			GameObject holder = new GameObject(go.name + " parent");
			holder.transform.position = go.transform.position;
			OnScreen(holder);
			parts.Add(holder);
			go.transform.parent = holder.transform;
			return holder;
		}
		return parent.gameObject;
	}

	/// <summary>"path=value" sets an inspector value (an array's length for an array of objects); "path+Type" adds a component.</summary>
	static void Set (string token)
	{
		int plus = token.IndexOf('+');
		int equals = token.IndexOf('=');
		if (equals < 0 && plus >= 0)
		{
			GameObject go = AsObject(Resolve(token.Substring(0, plus)));
			Component added = go.AddComponent(FindType(token.Substring(plus + 1)));
			Fill(added, 1);
			return;
		}
		if (equals < 0)
			throw new ArgumentException("not a setting or an action: " + token);
		string path = token.Substring(0, equals);
		string text = token.Substring(equals + 1);
		int dot = path.LastIndexOf('.');
		string member = path.Substring(dot + 1);
		object target = dot < 0 ? null : Resolve(path.Substring(0, dot));
		if (target == null)
			target = scripts.FirstOrDefault(s => s.GetType().GetField(member) != null || s.GetType().GetProperty(member) != null) ?? (object) main;
		GameObject targetObject = target as GameObject ?? (target as Transform)?.gameObject;
		if (targetObject != null && member == "active")
			targetObject.SetActive(bool.Parse(text));
		else if (targetObject != null && member == "tag")
			targetObject.tag = text;
		else if (targetObject != null && member == "position")
			targetObject.transform.position = (Vector3) Convert(text, typeof(Vector3));
		else if (targetObject != null && member == "rotation")
			targetObject.transform.eulerAngles = (Vector3) Convert(text, typeof(Vector3));
		else
		{
			FieldInfo field = target.GetType().GetField(member);
			PropertyInfo property = target.GetType().GetProperty(member);
			if (field == null && property == null)
				throw new ArgumentException("no field " + member + " on " + target.GetType().Name);
			Type type = field != null ? field.FieldType : property.PropertyType;
			if (field != null && type.IsArray && typeof(Object).IsAssignableFrom(type.GetElementType()))
			{
				Array old = (Array) field.GetValue(target);
				Array resized = Array.CreateInstance(type.GetElementType(), int.Parse(text));
				Array.Copy(old, resized, Math.Min(old.Length, resized.Length));
				field.SetValue(target, resized);
				FillSlots(resized, member, 1);
			}
			else if (field != null)
				field.SetValue(target, Convert(text, type));
			else
				property.SetValue(target, Convert(text, type));
		}
	}

	static GameObject AsObject (object found)
	{
		GameObject go = found as GameObject ?? (found as Component)?.gameObject;
		if (go == null)
			throw new ArgumentException("not an object: " + found);
		return go;
	}

	public static object Convert (string text, Type type)
	{
		if (type == typeof(string))
			return text;
		if (type.IsEnum)
			return Enum.Parse(type, text, true);
		if (type == typeof(Vector3))
		{
			float[] v = text.Split(',').Select(n => float.Parse(n, CultureInfo.InvariantCulture)).ToArray();
			return new Vector3(v[0], v[1], v.Length > 2 ? v[2] : 0);
		}
		return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
	}

	/// <summary>Activates the object (Awake) once the inspector values are set, before the first action.</summary>
	static void Wake ()
	{
		if (before != null)
			return;
		before = Snapshot(main, "");
		before[main.name + ".active"] = "true";
		before["level"] = Application.loadedLevelName;
		main.SetActive(true);
		existing = new HashSet<Object>(Object.FindObjectsOfType(typeof(Transform)).Select(t => (Object) ((Transform) t).gameObject));
	}

	static void Act (string verb, string argument)
	{
		if (verb == "platform")
		{
			Application.platform = (RuntimePlatform) Convert(argument, typeof(RuntimePlatform));
			return;
		}
		if (verb == "level")
		{
			Application.loadedLevelName = argument;
			return;
		}
		if (verb == "object")
		{
			// A named part hanging from the object, such as one that scripts look up with GameObject.Find.
			GameObject named = new GameObject(argument.Split(':')[0]);
			named.tag = argument.Contains(":") ? argument.Split(':')[1] : "Untagged";
			named.transform.parent = main.transform;
			OnScreen(named);
			parts.Add(named);
			return;
		}
		Wake();
		switch (verb)
		{
		case "touch":
			Down(argument);
			Up(argument);
			return;
		case "down":
			Down(argument);
			return;
		case "move":
			Finger moving = fingers.Last();
			Host.Touch(moving.id, Target(argument), TouchPhase.Moved);
			break;
		case "up":
			Up(argument);
			return;
		case "click":
			Host.Click(argument);
			break;
		case "type":
			Host.Type(argument);
			break;
		case "hold":
			Host.Hold(argument);
			break;
		case "release":
			Host.Release(argument);
			break;
		case "axis":
			Host.Axis(argument.Split('=')[0], (float) Convert(argument.Split('=')[1], typeof(float)));
			break;
		case "mouse":
			Input.mousePosition = (Vector3) Convert(argument, typeof(Vector3));
			break;
		case "frames":
			Host.Frames(int.Parse(argument));
			return;
		case "send":
			string[] message = argument.Split(':');
			object value = message.Length > 1 ? Number(message[1]) : null;
			main.SendMessage(message[0], value, SendMessageOptions.RequireReceiver);
			return;
		case "serialize":
			Serialize();
			return;
		case "team":
			// No script calls the team extensions here: the room's part calls them for the local player.
			Type teams = typeof(TouchClass).Assembly.GetType("TeamExtensions");
			teams.GetMethod("SetTeam").Invoke(null, new object[] { PhotonNetwork.player, Enum.Parse(typeof(PunTeams.Team), argument) });
			Console.WriteLine("local player's team: " + teams.GetMethod("GetTeam").Invoke(null, new object[] { PhotonNetwork.player }));
			return;
		default:
			Trigger(verb, argument);
			break;
		}
		Host.Frame();
	}

	static object Number (string text)
	{
		int whole;
		float real;
		if (int.TryParse(text, out whole))
			return whole;
		if (float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out real))
			return real;
		return text;
	}

	/// <summary>A touch place: the object at a path (its centre), "@x,y" on the screen, or "path@dx,dy" off its centre.</summary>
	static Vector2 Target (string argument)
	{
		string[] parts = argument.Split('@');
		Vector3 offset = parts.Length > 1 ? (Vector3) Convert(parts[1], typeof(Vector3)) : Vector3.zero;
		if (parts[0].Length == 0 && parts.Length > 1)
			return offset;
		Rect rect = AsObject(Resolve(parts[0])).guiTexture.pixelInset;
		return new Vector2(rect.x + rect.width / 2 + offset.x, rect.y + rect.height / 2 + offset.y);
	}

	static GameObject TargetObject (string argument)
	{
		string path = argument.Split('@')[0];
		return path.Length == 0 && argument.Contains("@") ? null : AsObject(Resolve(path));
	}

	/// <summary>A finger goes down; Unity also sends OnMouseDown to the object under it, after the frame's Start pass.</summary>
	static void Down (string argument)
	{
		Finger finger = new Finger { id = nextFinger++, began = TargetObject(argument) };
		fingers.Add(finger);
		Host.Touch(finger.id, Target(argument), TouchPhase.Began);
		Host.StartScripts();
		finger.began?.SendMessage("OnMouseDown", null, SendMessageOptions.DontRequireReceiver);
		Host.Frame();
	}

	/// <summary>The finger that began on the place, else the last one down, lifts there.</summary>
	static void Up (string argument)
	{
		GameObject place = TargetObject(argument);
		Finger finger = fingers.LastOrDefault(f => f.began == place && place != null) ?? fingers.LastOrDefault();
		if (finger == null)
			throw new ArgumentException("no finger is down");
		fingers.Remove(finger);
		Host.Touch(finger.id, Target(argument), TouchPhase.Ended);
		finger.began?.SendMessage("OnMouseUp", null, SendMessageOptions.DontRequireReceiver);
		Host.Frame();
	}

	/// <summary>enter/stay/exit:Name[:Tag][@x,y,z]: an object of that name and tag touches the object's triggers.</summary>
	static void Trigger (string verb, string argument)
	{
		string[] parts = argument.Split('@')[0].Split(':');
		GameObject other = Traffic.Obstacle(parts[0], argument.Contains("@") ? (Vector3?) Convert(argument.Split('@')[1], typeof(Vector3)) : null);
		if (parts.Length > 1)
			other.tag = parts[1];
		Traffic.Touches(main, verb, other);
	}

	/// <summary>
	/// The network's part: the object's OnPhotonSerializeView writes a stream, and a remote copy,
	/// spawned at the origin as another player's copy, reads it.
	/// </summary>
	static void Serialize ()
	{
		PhotonStream sent = new PhotonStream(true, null);
		foreach (Component script in main.GetComponents(typeof(Component)))
			Photon(script, sent);
		Console.WriteLine("sent: " + string.Join(", ", sent.ToArray().Select(Text)));
		// The copy is of the whole car, with its parts, as a prefab holds them.
		GameObject[] loose = parts.Where(p => p != null && p.transform.parent is null).ToArray();
		foreach (GameObject part in loose)
			part.transform.parent = main.transform;
		main.SetActive(false);
		GameObject copy = (GameObject) Object.Instantiate(main, Vector3.zero, Quaternion.identity);
		main.SetActive(true);
		foreach (GameObject part in loose)
			part.transform.parent = null;
		Dictionary<string, string> spawned = Snapshot(copy, "remote ");
		copy.GetComponent<PhotonView>().isMine = false;
		copy.SetActive(true);
		PhotonStream received = new PhotonStream(false, sent.ToArray());
		foreach (Component script in copy.GetComponents(typeof(Component)))
			Photon(script, received);
		Host.Frame();
		Console.WriteLine("remote copy:");
		PrintChanges(spawned, Snapshot(copy, "remote "));
	}

	static void Photon (Component script, PhotonStream stream)
	{
		MethodInfo method = script.GetType().GetMethod("OnPhotonSerializeView", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		if (method != null)
			method.Invoke(script, new object[] { stream, new PhotonMessageInfo() });
	}

	static IEnumerable<GameObject> Hierarchy (GameObject root)
	{
		yield return root;
		foreach (Transform child in root.transform)
			foreach (GameObject go in Hierarchy(child.gameObject))
				yield return go;
	}

	static string Describe (GameObject go)
	{
		string line = go.name + ": " + (go == null ? "destroyed" : go.activeSelf ? "active" : "inactive");
		GUIText label = go.GetComponent<GUIText>();
		if (label != null)
			line += ", text \"" + label.text.Replace("\n", "\\n") + "\"";
		if (go.tag != "Untagged")
			line += ", tag " + go.tag;
		return line;
	}

	/// <summary>
	/// Each object's state and its components' public values, by object name, for the root with
	/// its children and, for the example's object, the parts made for it.
	/// </summary>
	public static Dictionary<string, string> Snapshot (GameObject root, string prefix)
	{
		Dictionary<string, string> values = new Dictionary<string, string>();
		IEnumerable<GameObject> scene = Hierarchy(root);
		if (root == main)
			scene = scene.Concat(parts.Where(p => p != null && p.transform.parent is null).SelectMany(Hierarchy));
		foreach (GameObject go in scene)
		{
			if (!labels.ContainsKey(go))
				labels[go] = prefix + go.name;
			string label = labels[go];
			values[label + ".name"] = go.name;
			values[label + ".active"] = Text(go.activeSelf);
			values[label + ".tag"] = go.tag;
			// Children are shown in their parent's frame, so they do not all move when it does.
			bool child = go.transform.parent is not null;
			values[label + ".position"] = Text(child ? go.transform.localPosition : go.transform.position);
			values[label + ".rotation"] = Text(child ? go.transform.localEulerAngles : go.transform.eulerAngles);
			foreach (Component component in go.GetComponents(typeof(Component)))
			{
				string owner = label + "." + component.GetType().Name;
				Behaviour behaviour = component as Behaviour;
				if (component is GUITexture)
					continue;
				if (behaviour != null)
					values[owner + ".enabled"] = Text(behaviour.enabled);
				foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
					if (field.FieldType.IsValueType || field.FieldType == typeof(string))
						values[owner + "." + field.Name] = Text(field.GetValue(component));
				foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.DeclaredOnly))
					if (field.FieldType.IsValueType || field.FieldType == typeof(string))
						values[component.GetType().Name + "." + field.Name] = Text(field.GetValue(null));
			}
		}
		return values;
	}

	public static string Text (object value)
	{
		if (value == null)
			return "null";
		if (value is float || value is double)
			return ((IFormattable) value).ToString("0.###", CultureInfo.InvariantCulture);
		if (value is bool)
			return value.ToString().ToLowerInvariant();
		if (value is string)
			return "\"" + ((string) value).Replace("\n", "\\n") + "\"";
		if (value is Quaternion)
			return ((Quaternion) value).eulerAngles.ToString();
		return System.Convert.ToString(value, CultureInfo.InvariantCulture);
	}

	public static void PrintChanges (Dictionary<string, string> from, Dictionary<string, string> to)
	{
		List<string> lines = new List<string>();
		foreach (KeyValuePair<string, string> value in to)
		{
			string old;
			if (!from.TryGetValue(value.Key, out old))
				old = "(none)";
			if (old != value.Value)
				lines.Add("  " + value.Key + ": " + old + " -> " + value.Value);
		}
		Console.WriteLine("changed:" + (lines.Count == 0 ? " nothing" : ""));
		lines.ForEach(Console.WriteLine);
	}

	static void PrintSaved (string title, Dictionary<string, JsonElement> from, Dictionary<string, JsonElement> to)
	{
		List<string> lines = new List<string>();
		foreach (string key in to.Keys.Union(from.Keys.Where(to.ContainsKey)).Union(title.StartsWith("saved") ? from.Keys : new string[0]))
		{
			string old = from.ContainsKey(key) ? from[key].ToString() : "(none)";
			string now = to.ContainsKey(key) ? to[key].ToString() : "(none)";
			if (old != now)
				lines.Add("  " + key + ": " + old + " -> " + now);
		}
		Console.WriteLine(title + (lines.Count == 0 ? " nothing" : ""));
		lines.ForEach(Console.WriteLine);
	}
}
