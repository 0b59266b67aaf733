using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts in the example's level 1 scene after its first frame and gives the user's commands.
public class JobTests {
	/// <summary>
	/// xUnit builds a new instance for every test, so each one sets up the scene anew; the tests
	/// share static state such as Input, GUI and the serial URL, which is why the assembly turns
	/// off parallel runs.
	/// </summary>
	public JobTests () {
		Program.Setup();
		Application.LoadLevel(1);
		Program.Run(0.04f);
	}
	
	static void Do (params string[] commands) {
		foreach (string command in commands) Program.Command(command);
	}
	
	static GameObject Find (string name) {
		return Program.Find(name);
	}
	
	static T Get<T> (string name) where T : Component {
		return Find(name).GetComponent<T>();
	}
	
	[Fact]
	public void LightSwitch () {
		Light light = Get<Light>("Lamp");
		Assert.False(light.enabled);
		Do("click Lamp");
		Assert.True(light.enabled);
		Do("click Lamp");
		Assert.False(light.enabled);
	}
	
	[Fact]
	public void RegistrationLoadsLevel1 () {
		Application.LoadLevel(0);
		Program.Run(0.02f);
		Assert.NotNull(Find("Registration"));
		Program.Run(0.04f);
		Assert.Null(Find("Registration"));
		Assert.NotNull(Find("Train"));
	}
	
	[Fact]
	public void OnlineActivationGetsTheServersAnswer () {
		Registration.SERIAL_INFO_URL = SerialServer.Start();
		Assert.Equal(1, Activate());
		// A port that was just freed has no listener, so the request fails and the answer code
		// must be 3.
		TcpListener free = new TcpListener(IPAddress.Loopback, 0);
		free.Start();
		Registration.SERIAL_INFO_URL = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/serial.php";
		free.Stop();
		Assert.Equal(3, Activate());
	}
	
	// Online activation on the registration screen, whose Start (it would load level 1 at once) is held back.
	static int Activate () {
		Application.LoadLevel(0);
		Program.Run(0.02f);
		Registration registration = Get<Registration>("Registration");
		registration.enabled = false;
		// -1 marks that no answer has come yet; the loop below waits for it to change.
		Registration.answerCode = -1;
		registration.StartCoroutine(registration.CopyProtection());
		// The HTTP request runs on another thread in real time, so this sleeps up to 500 times 10
		// ms, about 5 seconds, while frames go on.
		for (int i = 0; i < 500 && Registration.answerCode < 0; i++) {
			System.Threading.Thread.Sleep(10);
			Program.Run(0.02f);
		}
		Program.Run(0.1f);
		// The object must still exist after the answer, so level 1 was not loaded over it.
		Assert.True(registration);
		return Registration.answerCode;
	}
	
	[Fact]
	public void CarsDriveTheRoadAndLeave () {
		Transform car = Find("Cars").transform.GetChild(0);
		Transform wheel = car.GetChild(0);
		float turned = wheel.eulerAngles.z;
		Do("wait 1");
		Assert.True(car.position.z > -90);
		// 360 degrees a second at speed 0.1 to 0.105: the wheel turns 36 to 38 degrees in a second.
		Assert.InRange(wheel.eulerAngles.z - turned, 35, 39);
		Do("wait 10");
		// The reference is kept, but a destroyed object reads as false.
		Assert.False(car);
	}
	
	[Fact]
	public void PeopleCountFollowsF2AndF1 () {
		Transform node = Find("Node").transform;
		Assert.Equal(10, node.childCount);
		Do("key F2");
		Assert.Equal(11, node.childCount);
		Assert.Contains("Spawn max People: 11", GUI.labels);
		Do("key F1");
		Assert.Equal(10, node.childCount);
	}
	
	[Fact]
	public void PeopleCountStopsAtMinAndMax () {
		ChangeSpawnAmount amount = Get<ChangeSpawnAmount>("People");
		Do("key F1");
		// 10 is the lowest count, so F1 leaves it there.
		Assert.Equal(10, amount.at);
		// With the maximum lowered to 11, the second F2 must stop at 11.
		amount.max = 11;
		Do("key F2", "key F2");
		Assert.Equal(11, amount.at);
	}
	
	[Fact]
	public void DoorUnlocksWhileTwoStandInItAndTheTrainStands () {
		Do("wait 0.1");
		Assert.False(Get<ClickGeoLock>("Door").isLocked);
	}
	
	[Fact]
	public void DoorStaysLockedWhileTheTrainMovesOrFewerThanTwoStandInIt () {
		ClickGeoLock door = Get<ClickGeoLock>("Door");
		Do("hold UpArrow 0.5");
		Assert.True(door.isLocked);
		Do("hold DownArrow 2");
		Assert.False(door.isLocked);
		// Moving one passenger away leaves fewer than two in the door.
		Find("Passenger2").transform.position = new Vector3(10, 0, 10);
		Do("wait 0.1");
		Assert.True(door.isLocked);
	}
	
	public class Receiver : MonoBehaviour {
		public float p = -1;
		
		public void NextToSpline (float p) {
			this.p = p;
		}
	}
	
	[Fact]
	public void NearestSplinePoint () {
		FindNearestSplinePoint a = Get<FindNearestSplinePoint>("A");
		// The last argument rounds both values to 2 decimals before comparing.
		Assert.Equal(0.51, a.p, 2);
		Assert.True(Vector3.Distance(a.nearest, new Vector3(5, 0, -2)) < 0.2f);
		// Receiver takes the NextToSpline message, so its p must equal the one
		// FindNearestSplinePoint found.
		Receiver receiver = Find("A").AddComponent<Receiver>();
		a.transform.position = new Vector3(5, 0, 50);
		a.debug = true;
		Do("wait 0.02");
		Assert.Equal(0.25, a.p, 2);
		Assert.Equal(a.p, receiver.p);
	}
	
	[Fact]
	public void RiderOutsideEveryAreaIsPlacedInOne () {
		Area area = Get<Area>("InTrain");
		Do("wait 0.1");
		Assert.True(area.Contains(Find("Rider").transform.position, area.type));
		Assert.Equal("stand", Get<Animation>("Rider").clip);
	}
	
	[Fact]
	public void RidersStayWhileTheDoorsMoveOrWhenSeatedOrInside () {
		Transform rider = Find("Rider").transform;
		Do("wait 0.1");
		Vector3 inside = rider.position;
		Do("wait 1");
		Assert.Equal(inside, rider.position);
		rider.position = Find("Seat").transform.position;
		Do("wait 1");
		Assert.Equal(Find("Seat").transform.position, rider.position);
		Get<PingPong>("WagonDoor").play = true;
		rider.position = new Vector3(0, 0, -8);
		Do("wait 1");
		Assert.Equal(new Vector3(0, 0, -8), rider.position);
	}
	
	[Fact]
	public void OncomingTrainPassesOutsideStations () {
		ShowTree tree = Get<ShowTree>("Tree");
		// The first pass, at the first frame, comes before the station notices the train; the next is held back.
		Do("wait 9");
		Assert.False(tree.show);
		Get<CRSplineFollow>("Train").SetPosition(0.6f);
		Do("wait 5");
		Assert.True(tree.show);
		Assert.True(Find("Oncoming").activeSelf);
		Get<GegenverkehrTrain>("Gegenverkehr").chance = 0;
		Do("wait 9");
		Assert.False(tree.show);
	}
	
	[Fact]
	public void PlatformAccidentRescueAndReset () {
		Hubsteiger_Unfall accident = Get<Hubsteiger_Unfall>("Accident");
		Get<CRSplineFollow>("Train").SetPosition(0.65f);
		Do("wait 2");
		Assert.True(accident.accidentInProgress);
		Assert.True(Get<AddSpeed>("Train").lockInput);
		Assert.Contains("Unfall: Der Hubsteiger hat die Bahn getroffen! -6", GUI.labels);
		Do("click Accident", "wait 17");
		Assert.True(Find("Team").activeSelf);
		Do("wait 32");
		Assert.False(Find("Team").activeSelf);
		Assert.False(accident.accidentInProgress);
		Assert.Contains("Die Unfallstelle ist geräumt. +12", GUI.labels);
	}
	
	[Fact]
	public void PlatformStaysHiddenWithoutEventsOrWhenReversing () {
		CRSplineFollow train = Get<CRSplineFollow>("Train");
		Savegame.GetProfile().useEvents = false;
		train.SetPosition(0.65f);
		Do("wait 1");
		// Events come back on before the reverse run, so that run shows the platform staying
		// hidden for reversing alone.
		Savegame.GetProfile().useEvents = true;
		Assert.False(Get<ShowTree>("Equipment").show);
		train.SetPosition(0.5f);
		Get<AddSpeed>("Train").reverse = true;
		Do("wait 0.1");
		train.SetPosition(0.65f);
		Do("wait 1");
		Assert.False(Get<ShowTree>("Equipment").show);
	}
	
	[Fact]
	public void ClickBeforeTheAccidentStopsThePlatform () {
		Hubsteiger_Unfall accident = Get<Hubsteiger_Unfall>("Accident");
		Get<CRSplineFollow>("Train").SetPosition(0.65f);
		// The click comes half a second after reaching 0.65, before the accident happens.
		Do("wait 0.5", "click Accident", "wait 1");
		Assert.Contains("Der Hubsteiger wurde rechtzeitig gemeldet. +12", GUI.labels);
		Do("wait 5");
		Assert.False(accident.anim.play);
		Assert.False(accident.accidentInProgress);
		Do("wait 60");
		Assert.False(Get<ShowTree>("Equipment").show);
	}
	
	[Fact]
	public void RescueRunsOnceWhenNobodyClicks () {
		Get<CRSplineFollow>("Train").SetPosition(0.65f);
		int framesShown = 0;
		// 7000 frames of 0.02 seconds give 140 seconds of game time.
		for (int i = 0; i < 7000; i++) {
			Program.Run(0.02f);
			if (GUI.labels.Contains("Die Rettungskräfte sind eingetroffen. +12")) framesShown++;
		}
		// A message shows for 4 seconds, 200 frames.
		Assert.InRange(framesShown, 1, 201);
	}
	
	[Fact]
	public void PassengerTakesASeatAndGetsUp () {
		Transform passenger = Find("Passenger1").transform;
		Do("send Passenger1 AcquireSeat", "wait 8");
		Assert.Equal(Find("Seat").transform.position, passenger.position);
		Assert.Equal("sit", Get<Animation>("Passenger1").clip);
		Do("send Passenger1 GetUp", "wait 3");
		Assert.Equal("stand", Get<Animation>("Passenger1").clip);
		Do("wait 12");
		Assert.Equal(Find("ExitWay").transform.position, passenger.position);
	}
	
	[Fact]
	public void TwoPassengersNeverShareASeatAndGetUpFreesIt () {
		NagivationInTrains first = Get<NagivationInTrains>("Passenger1");
		NagivationInTrains second = Get<NagivationInTrains>("Passenger2");
		Do("send Passenger1 AcquireSeat", "send Passenger2 AcquireSeat");
		Assert.Equal(Find("Seat").transform, first.mySeat);
		Assert.Null(second.mySeat);
		Do("send Passenger1 GetUp", "wait 3", "send Passenger2 AcquireSeat");
		Assert.Equal(Find("Seat").transform, second.mySeat);
	}
	
	[Fact]
	public void PassengerInTheDoorsReopensThemWithAWarning () {
		Find("Passenger1").transform.position = Find("DoorGap").transform.position;
		Do("wait 0.1");
		Assert.True(Get<PingPong>("WagonDoor").play);
		Assert.Contains("Ein Fahrgast ist in der Tür eingeklemmt! -2", GUI.labels);
	}
	
	[Fact]
	public void DoorsIgnoreFightersThievesAndAMovingTrain () {
		GameObject passenger = Find("Passenger1");
		passenger.tag = "Follower";
		passenger.transform.position = Find("DoorGap").transform.position;
		Do("wait 0.1");
		// The passenger stays in the gap under each tag in turn; the doors must not reopen for
		// either.
		passenger.tag = "Follower_Dieb";
		Do("wait 0.1");
		Assert.False(Get<PingPong>("WagonDoor").play);
		passenger.tag = "Untagged";
		// A small speed is enough for the train to count as moving.
		Get<AddSpeed>("Train").atSpeed = 0.01f;
		Do("wait 0.1");
		Assert.False(Get<PingPong>("WagonDoor").play);
	}
	
	[Fact]
	public void ClickBringsTheTicketAndAHiddenCursorSendsItBack () {
		Transform ticket = Find("Ticket").transform;
		Do("click Ticket", "wait 1.5");
		Assert.Equal(Find("CameraPoint").transform.position, ticket.position);
		Assert.True(Get<ShooterAvatar>("Player").lockInput);
		Do("hold Mouse1 1.5", "wait 1");
		Assert.Equal(Find("RestPoint").transform.position, ticket.position);
	}
	
	[Fact]
	public void TicketIgnoresClicksWhileTheMenuIsOpenOrTheCursorHidden () {
		Transform ticket = Find("Ticket").transform;
		Do("key Escape", "click Ticket", "key Escape", "wait 1.5");
		Assert.Equal(Find("RestPoint").transform.position, ticket.position);
		// Held directly so that Mouse1 stays down through the click.
		Input.held.Add(KeyCode.Mouse1);
		Do("wait 0.1", "click Ticket", "wait 1.5");
		// Released before the assert, so a failure does not leave it held for the next test.
		Input.held.Remove(KeyCode.Mouse1);
		Assert.Equal(Find("RestPoint").transform.position, ticket.position);
	}
}
