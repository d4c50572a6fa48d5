/*
 * Drives the traffic scripts through Host. Helpers build paths of child points, fully wired AI
 * cars with front and area sensors, box obstacles and street lights; each test then steps frames
 * and checks steering, braking, sensor memory and light timing. Collisions are not simulated, so a
 * sensor sees only the trigger messages a test delivers with Send. Every test that builds a path
 * runs Host.DrawGizmos before stepping any frame.
 */
using UnityEngine;
using Xunit;

public class AITrafficTests : SceneTest
{
	/// <summary>A path object whose child points lie at the x, z pairs given, each with limit 40.</summary>
	static GizmoPoints Path (params float[] xz)
	{
		GizmoPoints path = Thing("Line").AddComponent<GizmoPoints>();
		// Points are named Point_0, Point_1 and on by pair index, the names the tests later look
		// up with GameObject.Find; xz must hold an even count, since each step also reads xz[n +
		// 1].
		for (int n = 0; n < xz.Length; n += 2)
		{
			GameObject point = Child(path.gameObject, "Point_" + n / 2);
			point.transform.position = new Vector3(xz[n], 0, xz[n + 1]);
			point.AddComponent<PointSettings>().maxSpeed = 40;
		}
		return path;
	}

	/// <summary>
	/// Each sensor is a child of the car with its own BoxCollider, the collider whose ignore flags
	/// the sensor tests read through sensor.collider.
	/// </summary>
	static T Sensor<T> (GameObject car, string name) where T : Component
	{
		GameObject sensor = Child(car, name);
		sensor.AddComponent<BoxCollider>();
		return sensor.AddComponent<T>();
	}

	/// <summary>
	/// Both front sensors refer back to the car body, as its localisation object and as the hook
	/// point.
	/// </summary>
	static GameObject Front (GameObject car, string name)
	{
		AIFrontSensor front = Sensor<AIFrontSensor>(car, name);
		front.AICarEngineLocalization = car;
		front.hookPoint = car.transform;
		return front.gameObject;
	}

	/// <summary>An AI car wired as the traffic scene wires it.</summary>
	static AICarEngine Car (GizmoPoints path, int id = 0)
	{
		GameObject car = Thing("AICar");
		car.AddComponent<Rigidbody>();
		AICarEngine engine = car.AddComponent<AICarEngine>();
		engine.ID = id;
		engine.AILine = path.gameObject;
		engine.BLW = Child(car, "BLW").AddComponent<WheelCollider>();
		engine.BRW = Child(car, "BRW").AddComponent<WheelCollider>();
		engine.FLW = Child(car, "FLW").AddComponent<WheelCollider>();
		engine.FRW = Child(car, "FRW").AddComponent<WheelCollider>();
		engine.MBLW = Child(car, "MBLW");
		engine.MBRW = Child(car, "MBRW");
		engine.MFLW = Child(car, "MFLW");
		engine.MFRW = Child(car, "MFRW");
		AIComponent ai = Child(car, "AIComponent").AddComponent<AIComponent>();
		ai.AICarEngineLocalization = car;
		engine.AIComponentObj = ai.gameObject;
		// The chained assignment gives the engine and the AIComponent the same sensor object, and
		// the same holds for the security sensor below.
		engine.frontSensorCObj = ai.frontSensorCObj = Front(car, "FrontSensor-calculated");
		engine.frontSensorSObj = ai.frontSensorSObj = Front(car, "FrontSensor-security");
		AIAreaSensor area = Sensor<AIAreaSensor>(car, "AreaSensor");
		area.AICarEngineLocalization = car;
		area.hookPoint = car.transform;
		// The area sensor's four parallel arrays get ten slots each; slot 0 holds the first object
		// it files, which the sensor tests read.
		area.DetectedObject = new GameObject[10];
		area.distanceToObstacle = new float[10];
		area.objectPosition = new Vector3[10];
		area.objectDirection = new string[10];
		ai.areaSensorObj = area.gameObject;
		return engine;
	}

	static AIComponent AI (AICarEngine car)
	{
		return car.AIComponentObj.GetComponent<AIComponent>();
	}

	static AIAreaSensor Area (AICarEngine car)
	{
		return AI(car).areaSensorObj.GetComponent<AIAreaSensor>();
	}

	static Collider Obstacle (string name, float x, float z)
	{
		Collider obstacle = Thing(name).AddComponent<BoxCollider>();
		obstacle.transform.position = new Vector3(x, 0, z);
		return obstacle;
	}

	/// <summary>
	/// The message goes to a GameObject as given, or else to a component's own GameObject, with the
	/// other side's collider as its argument, so only scripts on that object receive it.
	/// </summary>
	static void Send (Object target, string message, Component other)
	{
		((target as GameObject) ?? ((Component) target).gameObject).SendMessage(message, other.collider);
	}

	/// <summary>
	/// The light object is itself a box collider at (0, 20), and each lamp gets a Renderer so Lamps
	/// can read its material colour.
	/// </summary>
	static StreetLights Light (string startWith)
	{
		StreetLights light = Obstacle("lightDetectobj", 0, 20).gameObject.AddComponent<StreetLights>();
		light.startWith = startWith;
		light.redl = Thing("red");
		light.yellowl = Thing("yellow");
		light.greenl = Thing("green");
		foreach (GameObject lamp in new[] { light.redl, light.yellowl, light.greenl })
			lamp.AddComponent<Renderer>();
		return light;
	}

	static Color[] Lamps (StreetLights light)
	{
		return new[] { light.redl.renderer.material.color, light.yellowl.renderer.material.color, light.greenl.renderer.material.color };
	}

	/// <summary>
	/// Turns seconds into a frame count rounded at the current Time.deltaTime: at 0.05 s, 4.9 s
	/// gives 4.9 / 0.05 + 0.5 = 98.5, so 98 frames.
	/// </summary>
	static void Seconds (float seconds)
	{
		Host.Frames((int) (seconds / Time.deltaTime + 0.5f));
	}

	[Fact]
	public void PathToolsCollectFaceAndColourThePointsAndAddOneFurtherOn ()
	{
		GizmoPoints path = Path(0, 0, 0, 50, 50, 50);
		path.LineColor = "Color.red";
		path.PointColor = "Color.cyan";
		EditPointLine editor = path.gameObject.AddComponent<EditPointLine>();
		editor.speedLimit = 25;
		Host.DrawGizmos();
		editor.AddPoint();

		// Three pairs make three targets; point 1 at (0, 50) faces point 2 at (50, 50), straight
		// along +x, hence the yaw of 90.
		Assert.Equal(3, path.AItargets.Length);
		Assert.Equal(90, path.AItargets[1].eulerAngles.y, 3);
		Assert.Equal(Color.red, path.LineHue);
		Assert.Equal(Color.cyan, path.PointHue);
		Transform added = GameObject.Find("Point_3").transform;
		Assert.Same(path.transform, added.parent);
		// The added Point_3 lies at (70, 50), 20 beyond the last point along the +x leg, and
		// carries the editor's limit of 25 rather than the 40 the helper gives.
		Assert.Equal(new Vector3(70, 0, 50), added.position);
		Assert.Equal(25, added.GetComponent<PointSettings>().maxSpeed);
	}

	[Fact]
	public void EditPointLineNamesEachNewPointOnAndGivesItTheLimitOfTheMoment ()
	{
		EditPointLine editor = Path(0, 0, 0, 50).gameObject.AddComponent<EditPointLine>();
		editor.speedLimit = 25;
		Host.DrawGizmos();
		editor.AddPoint();
		Host.DrawGizmos();
		editor.speedLimit = 60;
		editor.AddPoint();

		// Point_2 came from the first AddPoint and keeps 25 after speedLimit changes, so each
		// point takes the limit current when it is added.
		Transform second = GameObject.Find("Point_3").transform;
		Assert.Equal(new Vector3(40, 0, 50), second.position);
		Assert.Equal(60, second.GetComponent<PointSettings>().maxSpeed);
		Assert.Equal(25, GameObject.Find("Point_2").GetComponent<PointSettings>().maxSpeed);
	}

	[Fact]
	public void SpawnerPlacesAQuarterAsManyCarsAsPointsEachOnItsOwnPoint ()
	{
		GizmoPoints path = Path(0, 0, 0, 50, 0, 100, 0, 150, 50, 150, 50, 100, 50, 50, 50, 0);
		GameObject prefab = Car(path).gameObject;
		Host.MakePrefab(prefab);
		AICarSpawn spawner = Thing("Spawner").AddComponent<AICarSpawn>();
		spawner.SelectedLine = path.gameObject;
		spawner.AICars = new[] { prefab };
		// carPerLine is 3, yet two cars are expected from eight points: one for every fourth
		// point, on points 0 and 4, with IDs 0 and 4.
		spawner.carPerLine = 3;
		Host.DrawGizmos();
		Host.Frames(2);

		Component[] cars = spawner.GetComponentsInChildren(typeof(AICarEngine));
		Assert.Equal(2, cars.Length);
		for (int n = 0; n < 2; n++)
		{
			AICarEngine car = (AICarEngine) cars[n];
			Assert.Equal(n * 4, car.ID);
			Assert.Same(spawner.transform, car.transform.parent);
			Assert.Equal(path.AItargets[n * 4].position, car.transform.position);
		}
		Assert.DoesNotContain(Host.printed, line => line.StartsWith("exception"));
	}

	[Fact]
	public void AICarSteersTowardItsPointAndAddsTheSensorsToItsFrontBrakes ()
	{
		AICarEngine car = Car(Path(0, 0, 0, 50, 50, 50, 50, 0));
		Host.DrawGizmos();
		Host.Frames(2);
		// The car is placed at (-10, 25), 10 across and 25 short of point 1 at (0, 50), heading +z
		// at 10.
		car.transform.position = new Vector3(-10, 0, 25);
		car.rigidbody.velocity = new Vector3(0, 0, 10);
		Collider truck = Obstacle("Truck", -10, 30);
		Send(car.frontSensorCObj, "OnTriggerEnter", truck);
		Send(car.frontSensorSObj, "OnTriggerEnter", truck);
		Host.Frames(3);

		Assert.Equal(1, car.currentPoint);
		// Expected steer is 20 × 10 / √725, about 7.43: the sideways share of the (10, 25) offset
		// to point 1, scaled by 20.
		Assert.Equal(200 / Mathf.Sqrt(725), car.FLW.steerAngle, 3);
		// The front brake is a sum of four terms; the 25 and 100 match the convertDisToBrake and
		// brakeSecurity values the AIComponent test reads for a truck likewise 5 ahead, while the
		// rear wheels stay unbraked.
		Assert.Equal(2 + 0.2f + 25 + 100, car.FLW.brakeTorque, 3);
		Assert.Equal(0, car.BLW.brakeTorque);
	}

	[Fact]
	public void AICarEngineAdvancesWithinReachLoopsAndBrakesAboveThePointsLimit ()
	{
		GizmoPoints path = Path(0, 0, 0, 50, 50, 50, 50, 0);
		// Point_1 gets limit 20 in place of the helper's 40, so the braking checks below are
		// against 20.
		GameObject.Find("Point_1").GetComponent<PointSettings>().maxSpeed = 20;
		AICarEngine car = Car(path, 3);
		Host.DrawGizmos();
		Host.Frames(2);
		Assert.Equal(0, car.currentPoint);
		Assert.Equal(0, car.FLW.steerAngle);
		Assert.Equal(1600, car.BLW.forwardFriction.extremumValue);
		// Reach to point 0 at the origin lies between 14 and 16: at 16 the car keeps point 0, at
		// 14 it moves on to point 1.
		car.transform.position = new Vector3(0, 0, 16);
		Host.Frame();
		Assert.Equal(0, car.currentPoint);
		car.transform.position = new Vector3(0, 0, 14);
		car.rigidbody.velocity = new Vector3(0, 0, 15);
		Host.Frames(3);
		Assert.Equal(1, car.currentPoint);
		// Heading for Point_1 at speed 15 the rear brake reads 30; at speed 5 it falls back to 0.
		Assert.Equal(30, car.BLW.brakeTorque);
		car.rigidbody.velocity = new Vector3(0, 0, 5);
		Host.Frames(3);
		Assert.Equal(0, car.BLW.brakeTorque);
	}

	[Fact]
	public void AIComponentSendsAStoppedCarRoundTheFreeSideAndBackToItsPoints ()
	{
		GizmoPoints path = Path(0, 0, 0, 50, 50, 50, 50, 0);
		// Both cars share one path: open is sent a truck 5 ahead, hemmed only a wall at (-3, 0),
		// on its left while it faces +z.
		AICarEngine open = Car(path);
		AICarEngine hemmed = Car(path);
		AIComponent ai = AI(open);
		Collider truck = Obstacle("Truck", 0, 5);
		Collider wall = Obstacle("Wall", -3, 0);
		Host.DrawGizmos();
		Host.Frame();
		Send(open.frontSensorCObj, "OnTriggerEnter", truck);
		Send(open.frontSensorSObj, "OnTriggerEnter", truck);
		Send(Area(hemmed), "OnTriggerEnter", wall);
		Host.Frames(3);
		Send(Area(hemmed), "OnTriggerStay", wall);
		// With the truck 5 ahead the AI holds 25 as distance brake and 100 as security brake, yet
		// still navigates the points.
		Assert.Equal(25, ai.convertDisToBrake, 3);
		Assert.Equal(100, ai.brakeSecurity);
		Assert.Equal("navigateToPoints", ai.commandToCar);

		// After 680 more frames the stopped open car is told to go left and front, and hemmed,
		// walled on its left, right and front.
		Host.Frames(680);
		Assert.Equal("Left&Front", ai.commandToCar);
		Assert.Equal("Right&Front", AI(hemmed).commandToCar);
		Assert.Equal(100, open.FLW.brakeTorque);
		// Moving the truck 40 ahead and rolling both cars at 5 returns both to their points within
		// 150 frames, with both brake values cleared.
		truck.transform.position = new Vector3(0, 0, 40);
		open.rigidbody.velocity = new Vector3(0, 0, 5);
		hemmed.rigidbody.velocity = new Vector3(0, 0, 5);
		Host.Frames(150);
		Assert.Equal("TurnRight", open.carAIStatus);
		Assert.Equal("navigateToPoints", ai.commandToCar);
		Assert.Equal("navigateToPoints", AI(hemmed).commandToCar);
		Assert.Equal(0, ai.convertDisToBrake);
		Assert.Equal(0, ai.brakeSecurity);
		// Stopping open again for five frames does not send it back round the truck, which is now
		// 40 ahead.
		open.rigidbody.velocity = Vector3.zero;
		Host.Frames(5);
		Assert.Equal("navigateToPoints", ai.commandToCar);
	}

	[Fact]
	public void SensorsHoldWhatEnteredAndTheAreaSensorFilesItsSide ()
	{
		AICarEngine car = Car(Path(0, 0, 0, 50));
		AIFrontSensor front = car.frontSensorCObj.GetComponent<AIFrontSensor>();
		AIAreaSensor area = Area(car);
		Collider truck = Obstacle("Truck", 3, 4);
		// The truck is lifted 7 in y; the distance of 5 from its (3, 4) offset shows height is
		// left out.
		truck.transform.position += new Vector3(0, 7, 0);
		Collider bike = Obstacle("Bike", -3, 2);
		Host.DrawGizmos();
		Host.gizmos = false;
		Host.Frame();
		car.rigidbody.velocity = new Vector3(0, 0, 25);
		Send(front, "OnTriggerEnter", truck);
		Send(area, "OnTriggerEnter", bike);
		Host.Frame();
		Send(area, "OnTriggerStay", bike);

		Assert.Equal("Truck", front.DetectedObject);
		Assert.Equal(5, front.distanceToObstacle, 3);
		Assert.Equal(1, front.GetComponent<BoxCollider>().size.x, 3);
		Assert.Same(bike.gameObject, area.DetectedObject[0]);
		// The bike at (-3, 2) is on the left of a car facing +z.
		Assert.Equal("Left", area.objectDirection[0]);
		Assert.True(area.LeftObjDetected);
		// Moved 25 behind, the bike is cleared from slot 0 within two frames though no exit
		// message is sent.
		bike.transform.position = new Vector3(-3, 0, -25);
		Host.Frames(2);
		Assert.Null(area.DetectedObject[0]);
	}

	[Fact]
	public void FrontSensorForgetsPast30OnExitPast10AndAtALightThatIsNotRed ()
	{
		AICarEngine car = Car(Path(0, 0, 0, 50));
		AIFrontSensor sensor = car.frontSensorSObj.GetComponent<AIFrontSensor>();
		StreetLights light = Light("red");
		Collider truck = Obstacle("Truck", 0, 8);
		Host.DrawGizmos();
		Host.Frame();
		// An exit with the truck at 8 keeps it, an exit at 12 drops it, and at 31 it is dropped on
		// the next frame without any exit.
		Send(sensor, "OnTriggerEnter", truck);
		Host.Frame();
		Send(sensor, "OnTriggerExit", truck);
		Assert.Same(truck.gameObject, sensor.DetectedObj);
		truck.transform.position = new Vector3(0, 0, 12);
		Host.Frame();
		Send(sensor, "OnTriggerExit", truck);
		Assert.Null(sensor.DetectedObj);
		Send(sensor, "OnTriggerEnter", truck);
		truck.transform.position = new Vector3(0, 0, 31);
		Host.Frame();
		Assert.Null(sensor.DetectedObj);

		// A light that starts red stays held through 300 frames and is let go within 60 more; if a
		// frame is 0.02 s, that is 6 s and 7.2 s, either side of the red-to-yellow change the
		// light test finds between 6.9 and 7.1 s.
		Send(sensor, "OnTriggerEnter", light);
		Host.Frames(300);
		Assert.Same(light.gameObject, sensor.DetectedObj);
		Host.Frames(60);
		Assert.Null(sensor.DetectedObj);
		Send(sensor, "OnTriggerEnter", light);
		// While a light is held, a Stay from the truck leaves it in place; a Stay from the light,
		// no longer red, clears it and makes the sensor ignore the light's collider.
		Send(sensor, "OnTriggerStay", truck);
		Assert.Same(light.gameObject, sensor.DetectedObj);
		Send(sensor, "OnTriggerStay", light);
		Assert.Null(sensor.DetectedObj);
		Assert.True(Physics.GetIgnoreCollision(light.collider, sensor.collider));
		// An obstacle named like the car's other front sensor ends up ignored for collision; the
		// truck does not.
		Collider other = Obstacle("FrontSensor-calculated", 0, 5);
		Send(sensor, "OnTriggerEnter", other);
		Send(sensor, "OnTriggerStay", truck);
		Send(sensor, "OnTriggerStay", other);
		Assert.True(Physics.GetIgnoreCollision(other, sensor.collider));
		Assert.False(Physics.GetIgnoreCollision(truck, sensor.collider));
	}

	[Fact]
	public void AreaSensorBucketsTheHeadingGivesEachSideAndKeepsALightApart ()
	{
		AICarEngine car = Car(Path(0, 0, 0, 50));
		AIAreaSensor area = Area(car);
		StreetLights light = Light("green");
		Collider sensor = Obstacle("FrontSensor-security", 0, 3);
		Host.DrawGizmos();
		Host.Frame();
		// Each pair of angles straddles a compass boundary, 10 degrees apart: 55 and 65, 125 and
		// 135, 215 and 225, 305 and 315.
		foreach ((float angle, string heading) in new[] { (65f, "East"), (135f, "South"), (125f, "East"), (215f, "South"), (225f, "West"), (315f, "North"), (305f, "West"), (55f, "North"), (90f, "East") })
		{
			car.transform.eulerAngles = new Vector3(0, angle, 0);
			Host.Frame();
			Assert.Equal(heading, area.CarDirection);
		}
		// The car ends facing 90, so -x is behind it, +z on its left and -z on its right.
		Send(area, "OnTriggerEnter", Obstacle("Behind", -10, 0));
		Send(area, "OnTriggerEnter", Obstacle("Left", 0, 3));
		Send(area, "OnTriggerEnter", Obstacle("Right", 0, -3));
		Host.Frame();
		// A Stay from an object named like a front sensor makes the area collider ignore it, as
		// the last assert checks.
		Send(area, "OnTriggerStay", sensor);
		Assert.Equal(new[] { "Rear", "Left", "Right" }, area.objectDirection[0..3]);
		Assert.True(area.RearObjDetected && area.LeftObjDetected && area.RightObjDetected);

		// The light is filed as DetectedTrafficLights and kept out of the obstacle slots.
		Send(area, "OnTriggerEnter", light);
		Send(area, "OnTriggerStay", light);
		Assert.Same(light.gameObject, area.DetectedTrafficLights);
		Assert.DoesNotContain(light.gameObject, area.DetectedObject);
		Assert.True(Physics.GetIgnoreCollision(light.collider, area.collider));
		Assert.True(Physics.GetIgnoreCollision(sensor, area.collider));
	}

	[Fact]
	public void TrafficLightGoesRedYellowGreenWithItsLamps ()
	{
		StreetLights light = Light("red");
		// Red holds past 6.9 s, yellow shows by 7.1 s, green by 8.1 s and red again by 13.2 s,
		// each with only its own lamp lit.
		Seconds(6.9f);
		Assert.Equal("red", light.lightStatus);
		Assert.Equal(new[] { Color.red, Color.black, Color.black }, Lamps(light));
		Seconds(0.2f);
		Assert.Equal("yellow", light.lightStatus);
		Assert.Equal(new[] { Color.black, Color.yellow, Color.black }, Lamps(light));
		Seconds(1);
		Assert.Equal("green", light.lightStatus);
		Assert.Equal(new[] { Color.black, Color.black, Color.green }, Lamps(light));
		Seconds(5.1f);
		Assert.Equal("red", light.lightStatus);
	}

	[Fact]
	public void TrafficLightKeepsSecondsNotFramesInTheGreenFirstCycle ()
	{
		StreetLights light = Light("green");
		StreetLights unlit = Light("none");
		// A coarser frame step checks that timing follows seconds; Time is static, so finally puts
		// 0.02 back for the other tests.
		Time.deltaTime = 0.05f;
		try
		{
			string seen = "";
			// Running totals are 4.9, 5.1, 13.9, 14.2, 14.9 and 15.3 s, so the first green ends
			// near 5 s and red lasts into the 14th second.
			foreach (float step in new[] { 4.9f, 0.2f, 8.8f, 0.3f, 0.7f, 0.4f })
			{
				Seconds(step);
				seen += light.lightStatus + " ";
			}
			Assert.Equal("green red red yellow yellow green ", seen);
			// A light started with none gets no status and leaves all three lamps white.
			Assert.Null(unlit.lightStatus);
			Assert.Equal(new[] { Color.white, Color.white, Color.white }, Lamps(unlit));
		}
		finally
		{
			Time.deltaTime = 0.02f;
		}
	}

	[Fact]
	public void PlayerVehicleIsTaggedNotToAvoidOnlyInsideItsZone ()
	{
		AIPlayerVehicle player = Thing("Player").AddComponent<AIPlayerVehicle>();
		player.Collider1 = Thing("Body");
		player.Collider2 = Thing("Sensor");
		Collider zone = Obstacle("Zone", 0, 0);
		zone.tag = "dontAvoidMe";
		Host.Frame();

		// Entering a dontAvoidMe trigger retags both colliders to match; leaving sets them to
		// AvoidMe.
		Send(player, "OnTriggerEnter", zone);
		Assert.Equal("dontAvoidMe", player.Collider1.tag);
		Assert.Equal("dontAvoidMe", player.Collider2.tag);
		Send(player, "OnTriggerExit", zone);
		Assert.Equal("AvoidMe", player.Collider1.tag);
		Assert.Equal("AvoidMe", player.Collider2.tag);
	}
}
