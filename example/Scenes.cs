/*
 * Builds every scene of the game as plain objects and registers each builder with Engine under its
 * build index, to be run when SceneManager loads that index. Each builder creates objects through
 * the helpers at the end, places them by chaining Off, In, At and Local, and fills the public
 * fields of the game's behaviours by hand. Engine runs a builder while its loading flag is set, so
 * no Awake or OnEnable runs until the builder returns. That is why fields set after an Add are
 * already in place when the behaviours wake.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The build settings and the scenes: each builder makes a scene's objects with the values the
/// inspector holds.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		Engine.Register(0, Menu);
		Engine.Register(1, LevelChoice);
		Engine.Register(2, Garage);
		// Scenes 3 to 12 all share the Level builder, so the ten levels get the same objects and
		// layout.
		for (int i = 3; i <= 12; i++)
			Engine.Register(i, Level);
	}

	static void Menu()
	{
		// The two product ids set here are the same strings that LevelChoice and Garage set as
		// productID.
		Add("Ads", typeof(adstest));
		var store = Add("Store", typeof(Purchaser)).C<Purchaser>();
		store.kProductIDNonConsumableLevels = "unlock_levels";
		store.kProductIDNonConsumableBuses = "unlock_buses";
		var net = Add("NoInternet", typeof(NoInternetConnection));
		// The cast holds because Ui gives every object it makes a RectTransform as its transform;
		// the dialog hangs under NoInternet and starts hidden.
		net.C<NoInternetConnection>().nointernetDialog = (RectTransform)Ui("NoInternetDialog").In(net).Off().transform;
		Add("Menu", typeof(MainMenuScene), typeof(AudioSource));
		Ui("Play", typeof(AnimateButton));
		var consent = Add("Consent", typeof(UserConscent)).C<UserConscent>();
		consent.consentDialaog = Ui("ConsentDialog").In(consent.gameObject);
		consent.yes = Ui("Yes", typeof(Button)).In(consent.consentDialaog).C<Button>();
		consent.no = Ui("No", typeof(Button)).In(consent.consentDialaog).C<Button>();
	}

	static void LevelChoice()
	{
		var levels = Add("LevelSelection", typeof(LevelSelection), typeof(AudioSource)).C<LevelSelection>();
		levels.locks = Enumerable.Range(1, 10).Select(i => Add("Lock" + i).transform).ToArray();
		levels.loading = Spinner().transform;
		// With no parent, Local also sets the world position, so the panel starts 1000 units below
		// the origin.
		levels.levelPanals = Ui("LevelPanel").Local(0, -1000, 0).transform;
		levels.unlockedLevelButton = Ui("UnlockLevels", typeof(Button));
		levels.productID = "unlock_levels";
		// This field is the only way to reach the hidden dialog, because GameObject.Find sees only
		// active objects.
		Add("RateUs", typeof(RateUSDialog), typeof(AudioSource)).C<RateUSDialog>().rateUSDialog = Ui("RateUsDialog").Off();
	}

	static void Garage()
	{
		var garage = Add("Garage", typeof(GunSelection), typeof(AudioSource)).C<GunSelection>();
		garage.Cars = new[] { Add("1"), Add("2").Off(), Add("3").Off() };
		garage.Specs = Enumerable.Range(1, 4).Select(i => Add("Spec" + i)).ToArray();
		foreach (var spec in garage.Specs)
			for (int j = 1; j <= 10; j++)
				Add("Bar" + j).In(spec);
		garage.levellock = Add("Lock").transform;
		garage.carselectiontext = Label("Price").C<Text>();
		garage.totalcashyouhave = Label("Cash").C<Text>();
		garage.loading = Spinner().transform;
		garage.notHaveCash = Ui("NotEnoughCash").Off().transform;
		garage.unlockAllBuses = Ui("UnlockBuses", typeof(Button)).transform;
		garage.mainPanal = Ui("MainPanel").Local(0, -1000, 0);
		garage.misc = Ui("Misc").Local(0, 1000, 0);
		garage.productID = "unlock_buses";
	}

	/// <summary>The layout that every level, scenes 3 to 12, shares.</summary>
	static void Level()
	{
		var main = Add("RCCMainCamera", typeof(GameController), typeof(GameManager), typeof(RCC_Camera), typeof(Camera), typeof(AudioSource));
		var game = main.C<GameController>();
		game.PauseButton = Ui("Pause", typeof(Button));
		// When Host taps Pause, it clicks this Button, and the listener added here calls
		// PauseGame.
		game.PauseButton.C<Button>().onClick.AddListener(game.PauseGame);
		game.PauseDialoge = Ui("PauseDialog").Off();
		game.GameControls = Ui("Controls");
		game.GameOverDialoge = Ui("GameOverDialog").Off();
		game.TimeGameOver = Label("Time").In(game.GameOverDialoge);
		game.ScoreGameOver = Label("Score").In(game.GameOverDialoge);
		game.GameOverImage = Ui("GameOverImage", typeof(Image)).In(game.GameOverDialoge);
		game.Nextbutton = Ui("Next").In(game.GameOverDialoge);
		game.gamePlayCash = Label("Cash");
		game.routeDialog = Ui("RouteDialog").Off();
		game.routeDataDisplay = Ui("RouteTable").In(game.routeDialog).transform;
		// The route cell template sits under the inactive Prefabs object. It therefore never
		// counts as shown, and GameObject.Find cannot reach it.
		game.uiText = Label("RouteCell").In(Ui("Prefabs").Off()).C<Text>();
		game.GameOver = new Sprite { name = "GameOver" };
		var objectives = main.C<GameManager>();
		objectives.ObjectiveImages = Enumerable.Range(0, 4).Select(i => new Sprite { name = "Objective" + i }).ToArray();
		objectives.completedObjective = Ui("Completed", typeof(Image)).Off();
		objectives.NextObjective = Ui("NextObjective", typeof(Image)).Off();
		Label("TimerText");

		var pick = Stop("PickStop", "Pick", 20);
		var manager = pick.AddComponent<WorkerManager>();
		// At runs after In, so the world point is turned into a local one under the stop at z 20.
		// The z values 19 and 21 become local z -1 and 1, with local x 4 and y 0.5.
		manager.workers = new[] { 19f, 21f }.Select((z, i) => Add("Passenger" + (i + 1), typeof(Workers), typeof(Animator), typeof(CapsuleCollider)).In(pick).At(4, 0.5f, z).C<Workers>()).ToArray();
		foreach (var passenger in manager.workers)
			passenger.speed = 3;
		// Both drop stops start hidden. All three buses share this one array, ordered pick, first
		// drop, second drop.
		var targets = new[] { pick, Stop("DropStop1", "Drop", 60).Off(), Stop("DropStop2", "Drop", 90).Off() };
		game.Cars = Enumerable.Range(1, 3).Select(i => Bus(i, targets, game.GameControls)).ToArray();
		var ground = Add("Ground", typeof(BoxCollider)).At(0, -1, 50);
		ground.tag = "Street";
		ground.C<BoxCollider>().size = new Vector3(200, 2, 140);

		Add("Minimap", typeof(bl_MiniMap));
		Add("AI", typeof(AIContoller));
		Add("Dashboard", typeof(RCC_DashboardInputs), typeof(RCC_UIDashboardDisplay), typeof(Text));
		var cameras = Add("CameraSwitch", typeof(Camerswitch)).C<Camerswitch>();
		var inside = Add("InsideCamera", typeof(Camera)).In(cameras.gameObject).C<Camera>();
		inside.enabled = false;
		cameras.Cameras = new[] { main.C<Camera>(), inside };
		var route = Add("MapRoute", typeof(Paths));
		// The route points at z 0, 20 and 60 line up with the buses' start, the pick stop and the
		// first drop stop.
		foreach (var z in new[] { 0, 20, 60 })
			Add("Point" + z).In(route).At(0, 0, z);
		var line = Add("RouteLine", typeof(PathInfo), typeof(LineRenderer)).C<PathInfo>();
		line.vertexpoint = route.transform;
		line.linerenderer = line.GetComponent<LineRenderer>();
		Add("Water", typeof(WaterEffects), typeof(Renderer)).C<WaterEffects>().speed = 0.1f;
		Add("LookCamera", typeof(CameraLook)).At(40, 10, -20).C<CameraLook>().target = TrafficCar();
	}

	static GameObject Stop(string name, string tag, float z)
	{
		var stop = Add(name).At(0, 0, z);
		stop.tag = tag;
		var area = Add("Area", typeof(BoxCollider)).In(stop).C<BoxCollider>();
		area.center = new Vector3(0, 0.05f, 0);
		area.size = new Vector3(6, 0.1f, 8);
		return stop;
	}

	static GameObject Bus(int number, GameObject[] targets, GameObject controls)
	{
		var bus = Add("Bus" + number, typeof(parking), typeof(RCC_CarControllerV3), typeof(Rigidbody), typeof(BoxCollider), typeof(Animation)).At(0, 1, 0);
		bus.C<BoxCollider>().size = new Vector3(2.5f, 2, 10);
		bus.C<Rigidbody>().mass = 5000;
		var park = bus.C<parking>();
		park.Targets = targets;
		park.Controls = controls;
		park.animationName = "Door";
		// Seats alternate sides and step back one unit each: Seat1 is at (-0.6, -0.5, -1), Seat2
		// at (0.6, -0.5, -2), and so on to Seat4 at (0.6, -0.5, -4).
		park.seatPosition = Enumerable.Range(1, 4).Select(i => Add("Seat" + i).In(bus).Local(i % 2 == 0 ? 0.6f : -0.6f, -0.5f, -i).transform).ToList();
		var path = Add("BusPath", typeof(Paths)).In(bus);
		Add("Door").In(path).Local(1.5f, -0.5f, 3);
		Add("Aisle").In(path).Local(0, -0.5f, 3);
		return bus;
	}

	static GameObject TrafficCar()
	{
		var car = Add("TrafficCar", typeof(TrafficCarController), typeof(Rigidbody), typeof(BoxCollider)).At(40, 0.5f, 0);
		car.C<BoxCollider>().size = new Vector3(2, 1, 4);
		car.C<Rigidbody>().mass = 1500;
		var driver = car.C<TrafficCarController>();
		driver.wheels = Enumerable.Range(1, 4).Select(i => Add("Wheel" + i, typeof(WheelCollider)).In(car).transform).ToArray();
		driver.tyre = Enumerable.Range(1, 4).Select(i => Add("Tyre" + i).In(car).transform).ToArray();
		// The waypoints form a 40 by 40 square in x and z, and its last corner, (40, 0), is where
		// the car starts.
		driver.target = new[] { (40, 40), (80, 40), (80, 0), (40, 0) }.Select((p, i) => Add("Waypoint" + (i + 1)).At(p.Item1, 0.5f, p.Item2).transform).ToArray();
		driver.enginePower = 2000;
		driver.AreaforChangePAth = 6;
		driver.Rayheight = 0.5f;
		driver.RightSensorlength = driver.LeftSensorlength = 1.5f;
		driver.distancrFromBody = 2.5f;
		driver.RightAngle = driver.LeftAngle = 20;
		return car;
	}

	static GameObject Spinner()
	{
		// The Spinner child stays asleep while its Loading parent is hidden, and wakes only when
		// that parent is switched on. Callers get the parent.
		var loading = Ui("Loading").Off();
		Ui("Spinner", typeof(Loading)).In(loading);
		return loading;
	}

	static GameObject Add(string name, params Type[] types) => new GameObject(name, types);
	/// <summary>
	/// RectTransform is put first in the list, and the GameObject constructor then uses it as the
	/// object's transform instead of a plain Transform.
	/// </summary>
	static GameObject Ui(string name, params Type[] types) => new GameObject(name, types.Prepend(typeof(RectTransform)).ToArray());
	static GameObject Label(string name) => Ui(name, typeof(Text));
	static T C<T>(this GameObject g) => g.GetComponent<T>();
	static GameObject Off(this GameObject g) { g.SetActive(false); return g; }
	/// <summary>
	/// Because worldPositionStays is false, the local position is kept and the object moves with
	/// its parent. Calling At afterwards turns a world point into a local one.
	/// </summary>
	static GameObject In(this GameObject g, GameObject parent) { g.transform.SetParent(parent.transform, false); return g; }
	static GameObject At(this GameObject g, float x, float y, float z) { g.transform.position = new Vector3(x, y, z); return g; }
	static GameObject Local(this GameObject g, float x, float y, float z) { g.transform.localPosition = new Vector3(x, y, z); return g; }
}
