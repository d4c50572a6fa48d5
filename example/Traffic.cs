/*
 * Builds an AI traffic scene in code and then drives it with command-line actions, printing the
 * light's and the cars' state after most of them. Run splits the arguments: those without a colon
 * are name=value options, all applied before Build, and those with a colon are actions run in
 * order afterwards. Build makes the waypoint path, the street light and the spawner, whose car
 * prefab Car assembles with Wheel, Sensor and Part. It stores the light and the spawner's
 * transform in static fields that Act, Cars and Print read later, so Build must run before any
 * action. Obstacle keeps named objects across actions, so repeated triggers reach the same
 * collider.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The traffic scene, built in code as the editor would have saved it: a waypoint path made with
/// EditPointLine, a traffic light, and an AICarSpawn whose car prefab has AICarEngine, four wheels,
/// a body, AIComponent and the three sensors. There is no physics: the host gives the cars a speed
/// and sends the sensors' triggers; the game's scripts do the rest.
/// </summary>
public static class Traffic
{
	/// <summary>
	/// Objects by name, found or made by Obstacle; an entry whose object was destroyed compares
	/// equal to null and is replaced on its next use.
	/// </summary>
	static Dictionary<string, GameObject> obstacles = new Dictionary<string, GameObject>();
	static StreetLights light;
	static Transform spawner;

	public static void Run (string[] args)
	{
		Dictionary<string, string> options = new Dictionary<string, string>
		{
			{ "points", "8" }, { "limit", "30" }, { "cars", "2" }, { "light", "red" }, { "accuracy", "100" },
			{ "linecolor", "Color.red" }, { "pointcolor", "Color.blue" }
		};
		// Options are taken from anywhere in the arguments, so "cars=3" placed after an action
		// still reaches Build; "a=b=c" splits into three parts and is rejected.
		foreach (string option in args.Where(a => !a.Contains(":")))
		{
			string[] pair = option.Split('=');
			if (pair.Length != 2 || !options.ContainsKey(pair[0]))
				throw new ArgumentException("unknown traffic option " + option);
			options[pair[0]] = pair[1];
		}
		Build(options);
		foreach (string action in args.Where(a => a.Contains(":")))
			Act(action);
	}

	static void Build (Dictionary<string, string> options)
	{
		int limit = int.Parse(options["limit"]);
		GameObject path = new GameObject("Path");
		GizmoPoints gizmo = path.AddComponent<GizmoPoints>();
		gizmo.LineColor = options["linecolor"];
		gizmo.PointColor = options["pointcolor"];
		EditPointLine tool = path.AddComponent<EditPointLine>();
		tool.speedLimit = limit;
		GameObject first = new GameObject("Point_0");
		first.transform.parent = path.transform;
		first.AddComponent<PointSettings>().maxSpeed = limit;
		// The path tool adds each further point, as the editor's button does.
		for (int i = 1; i < int.Parse(options["points"]); i++)
		{
			// A gizmo pass runs before each added point and once after the last, so the listing
			// below reads AItargets only after every point exists; the default points=8 calls
			// AddPoint seven times after Point_0, and 1 or less adds none.
			Host.DrawGizmos();
			tool.AddPoint();
		}
		Host.DrawGizmos();
		Console.WriteLine("path: line " + gizmo.LineHue + ", points " + gizmo.PointHue);
		foreach (Transform point in gizmo.AItargets)
			Console.WriteLine("  " + point.name + " at " + point.position + ", maxSpeed " + ((PointSettings) point.GetComponent(typeof(PointSettings))).maxSpeed + ", facing " + Program.Text(point.eulerAngles.y));

		GameObject lamp = new GameObject("lightDetectobj");
		// Kept inactive while its lamps and startWith are assigned, so StreetLights wakes only
		// when the object is activated below, with everything already set.
		lamp.SetActive(false);
		lamp.transform.position = new Vector3(40, 0, 4);
		lamp.AddComponent<BoxCollider>();
		light = lamp.AddComponent<StreetLights>();
		light.startWith = options["light"];
		light.lightStatus = "";
		light.redl = Lamp("redl", lamp);
		light.yellowl = Lamp("yellowl", lamp);
		light.greenl = Lamp("greenl", lamp);
		lamp.SetActive(true);

		GameObject car = Car(path, float.Parse(options["accuracy"]));
		GameObject spawn = new GameObject("AICarSpawn");
		// Wired while inactive like the light, so the spawner wakes seeing carPerLine, the path
		// and the prefab; its transform is kept for Cars, which finds the spawned cars among its
		// children.
		spawn.SetActive(false);
		AICarSpawn spawnScript = spawn.AddComponent<AICarSpawn>();
		spawnScript.carPerLine = int.Parse(options["cars"]);
		spawnScript.SelectedLine = path;
		spawnScript.AICars = new GameObject[] { car };
		spawn.SetActive(true);
		spawner = spawn.transform;
		// The editor's gizmo pass of the saved scene: the spawner's car cap.
		Host.DrawGizmos();
	}

	static GameObject Lamp (string name, GameObject light)
	{
		GameObject lamp = new GameObject(name);
		lamp.transform.parent = light.transform;
		lamp.AddComponent<Renderer>();
		return lamp;
	}

	static GameObject Part (string name, GameObject car, Vector3 position)
	{
		GameObject part = new GameObject(name);
		part.transform.parent = car.transform;
		part.transform.localPosition = position;
		return part;
	}

	/// <summary>The car prefab, wired as the scene wires it, and taken out of the scene as an asset.</summary>
	static GameObject Car (GameObject path, float accuracy)
	{
		GameObject car = new GameObject("AICar");
		// Inactive until every reference below is set and the prefab is made, so none of its
		// scripts wake half-wired.
		car.SetActive(false);
		car.tag = "AICar";
		car.AddComponent<Rigidbody>().mass = 1000;
		AICarEngine engine = car.AddComponent<AICarEngine>();
		AIComponent brain = car.AddComponent<AIComponent>();
		engine.AILine = path;
		engine.AIComponentObj = car;
		engine.accuracyOfDetection = accuracy;
		engine.carAIStatus = "";
		engine.carCommand = "";
		// Wheels sit at the corners, 1 or -1 in x and 1.5 or -1.5 in z; the M-prefixed parts
		// repeat those spots without a WheelCollider.
		engine.FLW = Wheel("FLW", car, 1, 1.5f);
		engine.FRW = Wheel("FRW", car, -1, 1.5f);
		engine.BLW = Wheel("BLW", car, 1, -1.5f);
		engine.BRW = Wheel("BRW", car, -1, -1.5f);
		engine.MFLW = Part("MFLW", car, new Vector3(1, 0, 1.5f));
		engine.MFRW = Part("MFRW", car, new Vector3(-1, 0, 1.5f));
		engine.MBLW = Part("MBLW", car, new Vector3(1, 0, -1.5f));
		engine.MBRW = Part("MBRW", car, new Vector3(-1, 0, -1.5f));
		// Both front sensors sit at local z 3, one unit ahead of the hook point at z 2 that they
		// are given.
		Transform hook = Part("hookPoint", car, new Vector3(0, 0, 2)).transform;
		engine.frontSensorCObj = Sensor("FrontSensor-calculated", car, hook);
		engine.frontSensorSObj = Sensor("FrontSensor-security", car, hook);
		GameObject area = Part("AreaSensor", car, Vector3.zero);
		area.AddComponent<BoxCollider>();
		AIAreaSensor areaSensor = area.AddComponent<AIAreaSensor>();
		areaSensor.AICarEngineLocalization = car;
		areaSensor.hookPoint = car.transform;
		areaSensor.CarDirection = "";
		// The area sensor's arrays each get ten slots; Print pairs DetectedObject with
		// objectDirection by index.
		areaSensor.DetectedObject = new GameObject[10];
		areaSensor.distanceToObstacle = new float[10];
		areaSensor.objectPosition = new Vector3[10];
		areaSensor.objectDirection = Enumerable.Repeat("", 10).ToArray();
		brain.AICarEngineLocalization = car;
		brain.frontSensorCObj = engine.frontSensorCObj;
		brain.frontSensorSObj = engine.frontSensorSObj;
		brain.areaSensorObj = area;
		Host.MakePrefab(car);
		car.SetActive(true);
		return car;
	}

	static WheelCollider Wheel (string name, GameObject car, float x, float z)
	{
		WheelCollider wheel = Part(name, car, new Vector3(x, 0, z)).AddComponent<WheelCollider>();
		// Set by hand, since nothing here simulates ground contact.
		wheel.isGrounded = true;
		return wheel;
	}

	static GameObject Sensor (string name, GameObject car, Transform hook)
	{
		GameObject sensor = Part(name, car, new Vector3(0, 0, 3));
		sensor.AddComponent<BoxCollider>();
		AIFrontSensor script = sensor.AddComponent<AIFrontSensor>();
		script.AICarEngineLocalization = car;
		script.hookPoint = hook;
		return sensor;
	}

	/// <summary>The scene's object of that name, else one made on first use; a position moves it.</summary>
	public static GameObject Obstacle (string name, Vector3? position)
	{
		GameObject other;
		if (!obstacles.TryGetValue(name, out other) || other == null)
		{
			// A scene object of that name is reused before a new one is made; a collider is added
			// when missing because Touches passes the other object's collider.
			other = GameObject.Find(name) ?? new GameObject(name);
			if (other.GetComponent<Collider>() == null)
				other.AddComponent<BoxCollider>();
			obstacles[name] = other;
		}
		if (position.HasValue)
			other.transform.position = position.Value;
		return other;
	}

	/// <summary>The physics engine's trigger message, unless the pair's collisions are ignored.</summary>
	public static void Touches (GameObject sensor, string verb, GameObject other)
	{
		// A pair marked as ignoring each other gets no message, only a printed note.
		if (Physics.GetIgnoreCollision(other.GetComponent<Collider>(), sensor.GetComponent<Collider>()))
		{
			Console.WriteLine(other.name + " and " + sensor.name + " ignore each other");
			return;
		}
		// The verb's first letter is raised: "enter" becomes OnTriggerEnter, "stay" OnTriggerStay,
		// "exit" OnTriggerExit; a sensor without a receiver is not an error.
		string message = "OnTrigger" + char.ToUpper(verb[0]) + verb.Substring(1);
		sensor.SendMessage(message, other.GetComponent<Collider>(), SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// frames:N, speed:car=value, move:Name@x,z, and enter/stay/exit:car:sensor:Name[@x,z] where
	/// sensor is calculated, security or area.
	/// </summary>
	static void Act (string action)
	{
		// Speed and move return without printing; frames and the trigger verbs break out to Print;
		// an unknown verb throws, which Main reports as an error.
		string[] parts = action.Split(':');
		switch (parts[0])
		{
		case "frames":
			Host.Frames(int.Parse(parts[1]));
			break;
		case "speed":
			string[] speed = parts[1].Split('=');
			// The car reads its speed as twice the body's velocity.
			Cars()[int.Parse(speed[0])].rigidbody.velocity = new Vector3(0, 0, float.Parse(speed[1]) / 2);
			return;
		case "move":
			Obstacle(parts[1].Split('@')[0], Flat(parts[1].Split('@')[1]));
			return;
		case "enter":
		case "stay":
		case "exit":
			AICarEngine car = Cars()[int.Parse(parts[1])];
			// "calculated" and "security" pick the front sensors; any other word falls to the area
			// sensor.
			GameObject sensor = parts[2] == "calculated" ? car.frontSensorCObj : parts[2] == "security" ? car.frontSensorSObj : ((AIComponent) car.GetComponent(typeof(AIComponent))).areaSensorObj;
			string[] named = parts[3].Split('@');
			Touches(sensor, parts[0], Obstacle(named[0], named.Length > 1 ? Flat(named[1]) : (Vector3?) null));
			// One frame follows the trigger message, before the state is printed.
			Host.Frame();
			break;
		default:
			throw new ArgumentException("unknown traffic action " + action);
		}
		Print();
	}

	static Vector3 Flat (string xz)
	{
		// The Vector3 conversion puts the second number in y, which is moved to z on the ground
		// plane: "5,2" becomes (5,0,2).
		Vector3 v = (Vector3) Program.Convert(xz, typeof(Vector3));
		return new Vector3(v.x, 0, v.y);
	}

	static AICarEngine[] Cars ()
	{
		List<AICarEngine> cars = new List<AICarEngine>();
		// Car numbers in actions are positions in the spawner's child order; each child is cast to
		// AICarEngine as found.
		foreach (Transform child in spawner)
			cars.Add((AICarEngine) child.GetComponent(typeof(AICarEngine)));
		return cars.ToArray();
	}

	static void Print ()
	{
		// Time, the light's status and each lamp's material colour, then one block per car.
		Console.WriteLine("t=" + Program.Text(Time.time) + " s, light " + light.lightStatus + " (red lamp " + light.redl.renderer.material.color + ", yellow " + light.yellowl.renderer.material.color + ", green " + light.greenl.renderer.material.color + ")");
		AICarEngine[] cars = Cars();
		for (int i = 0; i < cars.Length; i++)
		{
			AICarEngine car = cars[i];
			AIFrontSensor front = (AIFrontSensor) car.frontSensorCObj.GetComponent(typeof(AIFrontSensor));
			AIFrontSensor security = (AIFrontSensor) car.frontSensorSObj.GetComponent(typeof(AIFrontSensor));
			AIAreaSensor area = (AIAreaSensor) ((AIComponent) car.GetComponent(typeof(AIComponent))).areaSensorObj.GetComponent(typeof(AIAreaSensor));
			Console.WriteLine("  car " + i + " (ID " + car.ID + "): point " + car.currentPoint + ", command " + car.carCommand + ", status \"" + car.carAIStatus + "\", speed " + Program.Text(car.speed)
				+ ", steer " + Program.Text(car.FLW.steerAngle) + ", motor " + Program.Text(car.FLW.motorTorque)
				+ ", brakes FL " + Program.Text(car.FLW.brakeTorque) + " FR " + Program.Text(car.FRW.brakeTorque) + " BL " + Program.Text(car.BLW.brakeTorque) + " BR " + Program.Text(car.BRW.brakeTorque));
			// Only filled area slots are listed, each with the direction at its index; the side
			// flags and any seen traffic light follow.
			Console.WriteLine("    front sensor: " + front.DetectedObject + " at " + Program.Text(front.distanceToObstacle) + ", security sensor: " + security.DetectedObject
				+ ", area: " + area.amountOfObstacles + " (" + string.Join(" ", area.DetectedObject.Select((o, k) => o == null ? null : o.name + " " + area.objectDirection[k]).Where(s => s != null)) + ")"
				+ (area.LeftObjDetected ? " left" : "") + (area.RightObjDetected ? " right" : "") + (area.RearObjDetected ? " rear" : "")
				+ (area.DetectedTrafficLights != null ? ", light seen: " + area.DetectedTrafficLights.name : ""));
		}
	}
}
