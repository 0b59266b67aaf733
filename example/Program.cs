// The start: does the engine's part. Fills the level table (0: Registration, 1: one scene holding every job's
// objects), loads level 0, runs frames of 0.02 s and takes the user's commands from standard input.
using System;
using System.Reflection;
using UnityEngine;

public class Program {
	/// <summary>
	/// The labels printed last, so a frame only prints when its labels differ.
	/// </summary>
	static string drawn = "";
	
	public static void Main () {
		Setup();
		Application.LoadLevel(0);
		// Five frames at 0.02 s, so level 0 loads and its objects start before the first command
		// is read.
		Run(0.1f);
		string line;
		while ((line = Console.ReadLine()) != null) Command(line);
	}
	
	public static void Setup () {
		Engine.levels = new Action[] { Level0, Level1 };
	}
	
	// Frames for that long; the GUI labels are printed whenever those drawn in a frame change.
	public static void Run (float seconds) {
		// Seconds become whole frames: 0.1 s at 0.02 gives 5 frames, and anything under 0.01 s
		// gives none.
		for (int i = 0; i < Math.Round(seconds / Time.deltaTime); i++) {
			Engine.Frame();
			// GUI.labels is cleared before each frame's OnGUI, so this holds only the labels drawn
			// in this frame.
			string labels = string.Join(" | ", GUI.labels);
			if (labels != drawn) Console.WriteLine(Time.time.ToString("F2") + " GUI: " + labels);
			drawn = labels;
		}
	}
	
	public static void Hold (KeyCode key, float seconds) {
		// The key stays held for every frame of the run.
		Input.held.Add(key);
		Run(seconds);
		Input.held.Remove(key);
		// Input.up is cleared at the end of every frame, so GetKeyUp is true for exactly the one
		// frame that follows.
		Input.up.Add(key);
		Run(Time.deltaTime);
	}
	
	public static GameObject Find (string name) {
		// Gives the first match, or null when there is none; prefabs are outside the scene and are
		// never found.
		return Engine.scene.Find(o => o.name == name);
	}
	
	public static void Command (string line) {
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string verb = words.Length > 0 ? words[0] : "";
		GameObject target = words.Length > 1 ? Find(words[1]) : null;
		KeyCode key;
		float seconds;
		// The order matters: the unknown-object test must come before click, send and show so they
		// never get a null target. The command "key" holds for one frame.
		if (words.Length == 2 && verb == "wait" && float.TryParse(words[1], out seconds)) Run(seconds);
		else if (words.Length == 2 && verb == "key" && Enum.TryParse(words[1], out key)) Hold(key, Time.deltaTime);
		else if (words.Length == 3 && verb == "hold" && Enum.TryParse(words[1], out key) && float.TryParse(words[2], out seconds)) Hold(key, seconds);
		else if (words.Length > 1 && (verb == "click" || verb == "send" || verb == "show") && target == null) Console.WriteLine("unknown object: " + words[1]);
		else if (words.Length == 2 && verb == "click") target.SendMessage("OnMouseUp");
		else if (words.Length == 3 && verb == "send") target.SendMessage(words[2]);
		else if (words.Length == 2 && verb == "show") Show(target);
		else Console.WriteLine("unknown command: " + line);
	}
	
	static void Show (GameObject o) {
		Console.WriteLine(o.name + " active=" + o.activeSelf);
		foreach (Component c in o.GetComponents<Component>()) {
			string text = "  " + c.GetType().Name + (c is Behaviour ? " enabled=" + ((Behaviour)c).enabled : "");
			foreach (FieldInfo f in c.GetType().GetFields()) {
				object value = f.GetValue(c);
				// Only value types and strings are printed; fields that hold references are
				// skipped.
				if (value is ValueType || value is string) text += " " + f.Name + "=" + value;
			}
			Console.WriteLine(text);
		}
	}
	
	static GameObject Make (string name, float x, float z, GameObject parent = null) {
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(x, 0, z);
		if (parent) o.transform.parent = parent.transform;
		return o;
	}
	
	static GameObject Trigger (GameObject o, float width, float length) {
		BoxCollider box = o.AddComponent<BoxCollider>();
		box.isTrigger = true;
		// Height 4 covers objects at y 0 to 2 either way, so only width and length decide.
		box.size = new Vector3(width, 4, length);
		return o;
	}
	
	// Five points along z at x.
	static CRSpline Spline (GameObject o, float x, float from, float to) {
		CRSpline spline = o.AddComponent<CRSpline>();
		spline.points = new Transform[5];
		// For example, from -100 to 100 gives z -100, -50, 0, 50, 100. The points are named o's
		// name plus 0..4 and are children of o.
		for (int i = 0; i < 5; i++) spline.points[i] = Make(o.name + i, x, from + (to - from) * i / 4, o).transform;
		return spline;
	}
	
	// A prefab is an asset, outside the scene.
	static GameObject Prefab (GameObject o) {
		// GetComponentsInChildren includes o itself, so the whole hierarchy leaves the scene;
		// copies made from it are still added.
		foreach (Transform t in o.GetComponentsInChildren<Transform>()) Engine.scene.Remove(t.gameObject);
		return o;
	}
	
	static void Level0 () {
		new GameObject("Registration").AddComponent<Registration>().nextLevel = 1;
	}
	
	static void Level1 () {
		Debug.Log("level 1 loaded");
		// The train stands in the station on its track along z; the oncoming track at x 5 runs the other way.
		CRSpline track = Spline(Make("Track", 0, 0), 0, -100, 100);
		// Track2 runs from z 100 to -100, so a rising position moves toward -z.
		CRSpline track2 = Spline(Make("Track2", 5, 0), 5, 100, -100);
		GameObject train = Make("Train", 0, 0);
		CRSplineFollow trainFollow = train.AddComponent<CRSplineFollow>();
		trainFollow.spline = track;
		// On evenly spaced points the curve is linear inside: z = -100 + 200 * position, so 0.5 is
		// z 0 in the station.
		trainFollow.position = 0.5f;
		AddSpeed addSpeed = train.AddComponent<AddSpeed>();
		// A plain collider, so the Station trigger reports the train; StopSettings knows it by its
		// AddSpeed.
		train.AddComponent<BoxCollider>();
		// Covers z -10..10, which is positions 0.45..0.55.
		Trigger(Make("Station", 0, 0), 4, 20).AddComponent<StopSettings>();
		GameObject hud = Make("Hud", 0, -50);
		hud.AddComponent<TextNotify>();
		hud.AddComponent<InGameMenu>();
		hud.AddComponent<SetResolution>();
		BlendScreen blend = hud.AddComponent<BlendScreen>();
		
		// Car traffic on the road at x -20.
		GameObject car = Make("Car", -20, -100);
		MoveCar move = car.AddComponent<MoveCar>();
		move.follow = car.AddComponent<CRSplineFollow>();
		move.speed = 0.1f;
		move.enabled = false;
		TurnCarWheels wheels = car.AddComponent<TurnCarWheels>();
		wheels.mc = move;
		wheels.wheels = new Transform[] { Make("Wheel", -20, -100, car).transform };
		AutoVerkehr traffic = Spline(Make("Road", -20, 0), -20, -100, 100).gameObject.AddComponent<AutoVerkehr>();
		// Car and its Wheel leave the scene; only copies run.
		traffic.prefab = Prefab(car);
		traffic.respawnGroup = Make("Cars", -20, 0).transform;
		traffic.trainPos = train.transform;
		traffic.maxCars = 3;
		traffic.chance = 1;
		
		GameObject people = Make("People", -10, 0);
		people.AddComponent<ChangeSpawnAmount>();
		// Person leaves the scene; SpawnNode keeps up to amount copies under Node.
		Make("Node", -10, 0, people).AddComponent<SpawnNode>().prefab = Prefab(Make("Person", -10, 0));
		
		GameObject lamp = Make("Lamp", -5, 0);
		lamp.AddComponent<ClickGeoLock>();
		lamp.AddComponent<LightControl>().lights = new Light[] { lamp.AddComponent<Light>() };
		
		// The wagon at the platform (x 3): its door, seat and room, the way in and out, and one rider.
		PingPong wagonDoor = Make("WagonDoor", 1, 0).AddComponent<PingPong>();
		// With duration 1.5 the door slides 1 along z in 1.5 s, then back in another 1.5 s.
		wagonDoor.offset = new Vector3(0, 0, 1);
		wagonDoor.duration = 1.5f;
		GameObject seats = Make("Seats", 0, 0);
		Make("Seat", 0, 5, seats);
		GameObject room = Make("InTrain", 0, 0);
		Area area = room.AddComponent<Area>();
		// The room spans x -1..1, y -1.5..1.5 and z -4..4 around the origin.
		area.size = new Vector3(2, 3, 8);
		room.AddComponent<NavPlayerArea>().type = NavPlayerAreaType.Dynamic;
		NavPlayerMap gateway = Make("Gateway", 3, 0).AddComponent<NavPlayerMap>();
		Make("DoorWay", 1.5f, 0, gateway.gameObject);
		NavPlayerMap exit = Make("Exit", 6, 0).AddComponent<NavPlayerMap>();
		Make("ExitWay", 10, 0, exit.gameObject);
		GameObject wagon = Make("Wagon", 0, 0);
		ForcePlace force = wagon.AddComponent<ForcePlace>();
		force.areas = new Area[] { area };
		force.seatsFrom = seats.transform;
		force.doors = wagonDoor;
		GameObject rider = Make("Rider", 0, -8, wagon);
		rider.AddComponent<Navigation>();
		rider.AddComponent<NavCrossFade>();
		for (int i = 1; i <= 2; i++) {
			// At x 3, z -0.5 and 0.5, the passengers stand inside the Door trigger (x 2..4, z
			// -1..1) from the start.
			GameObject passenger = Make("Passenger" + i, 3, i - 1.5f);
			passenger.AddComponent<BoxCollider>();
			NavPlayer player = passenger.AddComponent<NavPlayer>();
			player.routes = new NavPlayerMap[] { gateway };
			player.locations = new NavPlayerMap[] { exit };
			player.areas = new NavPlayerArea[] { room.GetComponent<NavPlayerArea>() };
			passenger.AddComponent<NagivationInTrains>().availableSeats = new GameObject[] { seats };
		}
		Trigger(Make("Door", 3, 0), 2, 2).AddComponent<DoorClearing>().addSpeed = addSpeed;
		// Covers x 1..2 and z -1..1, around DoorWay at x 1.5, the first waypoint of the gateway
		// route.
		PassengerStuck stuck = Trigger(Make("DoorGap", 1.5f, 0), 1, 2).AddComponent<PassengerStuck>();
		stuck.doorPingPong = new PingPong[] { wagonDoor };
		stuck.warning = stuck.gameObject.AddComponent<AudioSource>();
		stuck.addSpeed = addSpeed;
		
		// The oncoming train and the points A and B that place it.
		FindNearestSplinePoint a = Make("A", 5, -2).AddComponent<FindNearestSplinePoint>();
		// A and B lie 2 either side of z 0 beside Track2.
		a.spline = track2;
		FindNearestSplinePoint b = Make("B", 5, 2).AddComponent<FindNearestSplinePoint>();
		b.spline = track2;
		GameObject tree = Make("Tree", 5, 0);
		CRSplineFollow oncoming = Make("Oncoming", 5, 0, tree).AddComponent<CRSplineFollow>();
		oncoming.spline = track2;
		oncoming.enabled = false;
		GegenverkehrTrain gegenverkehr = Make("Gegenverkehr", 5, 0).AddComponent<GegenverkehrTrain>();
		gegenverkehr.tree = tree.AddComponent<ShowTree>();
		gegenverkehr.splinePosA = a;
		gegenverkehr.splinePosB = b;
		gegenverkehr.follow = oncoming;
		gegenverkehr.trainFollow = trainFollow;
		gegenverkehr.maxDistance = 0.5f;
		gegenverkehr.chance = 1;
		
		// The lifting platform beside the track at z 30 swings out toward the line above the track.
		GameObject accident = Trigger(Make("Accident", 0, 30), 4, 4);
		// The box covers z 28..32, which the train reaches at positions 0.64..0.66.
		accident.AddComponent<ClickGeoLock>();
		Hubsteiger_Unfall unfall = accident.AddComponent<Hubsteiger_Unfall>();
		unfall.chance = 1;
		unfall.blend = blend;
		unfall.addSpeed = addSpeed;
		unfall.follow = trainFollow;
		unfall.accidentSound = accident.AddComponent<AudioSource>();
		GameObject equipment = Make("Equipment", 10, 30);
		unfall.geraete = equipment.AddComponent<ShowTree>();
		GameObject platform = Make("Platform", 20, 30, equipment);
		unfall.anim = platform.AddComponent<PingPong>();
		// The platform moves from x 20 to x 5 in 2 s, then back in 2 s.
		unfall.anim.offset = new Vector3(-15, 0, 0);
		unfall.anim.duration = 2;
		unfall.a = platform.transform;
		unfall.b = Make("Line", 0, 30).transform;
		// Make always places at y 0, so the line is raised afterwards.
		unfall.b.position = new Vector3(0, 5, 30);
		GameObject rescue = Make("Rescue", 0, 35);
		unfall.rettungstrupps = rescue.AddComponent<ShowTree>();
		Make("Team", 0, 35, rescue);
		
		// The ticket that a click brings in front of the player's view.
		GameObject ticket = Make("Ticket", 20, -20);
		ticket.AddComponent<BoxCollider>();
		PositionOnCamera positioning = ticket.AddComponent<PositionOnCamera>();
		positioning.input = Make("Player", 20, -25).AddComponent<ShooterAvatar>();
		positioning.delayForSeconds = new Vector2(0.2f, 0.5f);
		positioning.restPosition = ticket.AddComponent<Follow>();
		positioning.restPosition.target = Make("RestPoint", 20, -20).transform;
		positioning.activePosition = ticket.AddComponent<Follow>();
		positioning.activePosition.target = Make("CameraPoint", 20, -24).transform;
		// The ticket starts at rest: only the rest Follow moves it.
		positioning.activePosition.enabled = false;
	}
}
