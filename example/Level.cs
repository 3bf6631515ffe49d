using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UI = UnityEngine.UI;

/// <summary>
/// The start: does the engine's part for the GamePlay level. It builds the level's scene in code,
/// runs its frames, calls OnTriggerStay while the bus is inside a stop, and passes the player's
/// actions, read one a line, to the scripts.
/// </summary>
public class Level
{
	public const float Step = 0.05f;

	public GamePlay bus;

	public List<Collider> stops;

	public bool ended;

	/// <summary>
	/// Starts a new game as the menu would: progress reset, the chosen bus and mode, the level loaded.
	/// </summary>
	public static Level NewGame(int busNo, bool free)
	{
		GameConstants.ResetAll();
		GameConstants.SetBus(busNo);
		PlayerPrefs.SetInt("FreeMode", free ? 1 : 0);
		Application.LoadLevel("GamePlay");
		Level level = new Level();
		level.Build();
		return level;
	}

	public static void Main(string[] args)
	{
		string busNo = Array.Find(args, a => int.TryParse(a, out _));
		Level level = NewGame(busNo == null ? 0 : int.Parse(busNo), Array.IndexOf(args, "free") >= 0);
		Console.WriteLine(level.State());
		string action;
		while (!level.ended && (action = Console.ReadLine()) != null)
		{
			Console.WriteLine(level.Act(action.Trim()));
		}
	}

	/// <summary>
	/// Builds the scene as the level holds it, then runs its first frame.
	/// </summary>
	public void Build()
	{
		// The timer comes first, so its frame runs before the bus shows its text.
		GameTimer timer = (GameTimer)new GameObject("Timer").AddComponent(typeof(GameTimer));
		timer.countDownSeconds = 30;
		GameObject busObject = new GameObject("Bus");
		bus = (GamePlay)busObject.AddComponent(typeof(GamePlay));
		bus.BusController = (CarMain)busObject.AddComponent(typeof(CarMain));
		bus.gameTimerController = timer;
		busObject.AddComponent(typeof(Rigidbody));
		for (int i = 0; i < 4; i++)
		{
			foreach (string name in "Bus{0}Camera1 Bus{0}Camera2 front{0}1 front{0}2 red{0}1 red{0}2 red{0}3 red{0}4 white{0}1 white{0}2".Split(' '))
			{
				With(new GameObject(string.Format(name, i)), name.StartsWith("Bus") ? typeof(Camera) : typeof(Light));
			}
		}
		foreach (string field in "gameUI pauseBg resumeButton restartButton homeButton steeringModeButton arrowModeButton dashboard race breaks streeing left right LevelCompletedBg CRestartButton CHomeButton OnLight OffLight".Split(' '))
		{
			typeof(GamePlay).GetField(field).SetValue(bus, With(new GameObject(field), typeof(Animation)));
		}
		foreach (string field in "xpText xpTextMessage kmText timeText crashText peopleText".Split(' '))
		{
			typeof(GamePlay).GetField(field).SetValue(bus, With(new GameObject(field), typeof(Animation)).AddComponent(typeof(UI.Text)));
		}
		Child(bus.arrowModeButton, "Selected", new Vector3());
		Child(bus.steeringModeButton, "Selected", new Vector3());
		bus.busStopCamera = (Camera)new GameObject("BusStopCamera").AddComponent(typeof(Camera));
		bus.ButtonAudioClip = new AudioClip { name = "Button" };
		bus.HornAudioClip = new AudioClip { name = "Horn" };
		bus.BusStopAudioClip = new AudioClip { name = "BusStop" };
		With(new GameObject("Ads"), typeof(AdInitializer));
		With(new GameObject("Chartboost"), typeof(Chartboost));
		RenderSettings.ambientLight = new Color(0.7f, 0.7f, 0.7f, 1f);
		stops = new List<Collider> { Stop(100f, true, 40f), Stop(200f, false, 35f), Stop(300f, true, 30f) };
		Wait(Step);
	}

	/// <summary>
	/// A stop's trigger, tagged BusStop, on the road at z. Its passengers stand by the shade to be
	/// picked up, or at the bus's door to be dropped off at the shade.
	/// </summary>
	public Collider Stop(float z, bool pick, float timetoNextStation)
	{
		GameObject stop = With(new GameObject("Stop" + z), typeof(Collider));
		stop.tag = "BusStop";
		stop.transform.position = new Vector3(0f, 0f, z);
		BusInfo info = (BusInfo)stop.AddComponent(typeof(BusInfo));
		info.isPick = pick;
		info.isDrop = !pick;
		info.timetoNextStation = timetoNextStation;
		Child(stop, "Number", new Vector3()).tag = "BusStopNo";
		info.busStopPoint = Child(stop, "Point", new Vector3(0f, 0f, z));
		info.busStopCameraPoint = Child(stop, "CameraPoint", new Vector3(8f, 3f, z - 6f));
		info.busStopShade = Child(stop, "Shade", new Vector3(5f, 0f, z));
		info.peoplesArrObj = Child(stop, "People", new Vector3(4f, 0f, z));
		for (int i = 0; i < 2; i++)
		{
			MoveToBus passenger = (MoveToBus)Child(info.peoplesArrObj, "Passenger" + z / 100 + i, new Vector3(pick ? 4f + i : 1f, 0f, z)).AddComponent(typeof(MoveToBus));
			passenger.bus = bus.gameObject;
			passenger.stationPoint = info.busStopShade;
		}
		return (Collider)stop.GetComponent(typeof(Collider));
	}

	/// <summary>
	/// Runs that many seconds of frames; after each, as physics would, OnTriggerStay for the stop
	/// whose trigger (10 either side of it) holds the bus.
	/// </summary>
	public void Wait(float seconds)
	{
		for (int frame = 0; frame < Math.Round(seconds / Step); frame++)
		{
			Engine.Frame(Step);
			foreach (Collider stop in stops.FindAll(s => s && s.gameObject.activeInHierarchy))
			{
				if (Math.Abs(bus.transform.position.z - stop.transform.position.z) < 10f)
				{
					bus.OnTriggerStay(stop);
				}
			}
		}
	}

	/// <summary>
	/// The pedals, waiting, a collision contact, or else a handler sent to the bus as a button would.
	/// </summary>
	public string Act(string action)
	{
		string[] words = action.Split(' ');
		switch (words[0])
		{
			case "race": bus.BusController.SetVerticalInput(1f); break;
			case "brake": bus.BusController.SetVerticalInput(-1f); break;
			case "release": bus.BusController.SetVerticalInput(0f); break;
			case "wait": Wait(float.Parse(words[1], CultureInfo.InvariantCulture)); break;
			case "hit": bus.OnCollisionEnter(new Collision()); break;
			default: bus.gameObject.SendMessage(words[0]); break;
		}
		if (bus)
		{
			return State();
		}
		// A level was loaded: the scene is gone. The menu's scene is not among these scripts.
		if (Application.loadedLevelName == "GamePlay")
		{
			Build();
			return "loaded GamePlay | " + State();
		}
		ended = true;
		return "loaded " + Application.loadedLevelName;
	}

	public string State()
	{
		string camera = bus.busStopCamera.gameObject.activeSelf ? "stop" : bus.Camera1.activeSelf ? "1" : bus.Camera2.activeSelf ? "2" : "none";
		return "XP " + bus.xpText.text + " | km " + bus.kmText.text + " | time " + bus.timeText.text + " | crashes " + bus.crashText.text
			+ " | people " + bus.peopleText.text + " | message " + (Up(bus.xpTextMessage.gameObject) ? bus.xpTextMessage.text.Replace('\n', ' ') : "-")
			+ " | camera " + camera + " | ambient " + RenderSettings.ambientLight.r + " | pause " + (Up(bus.pauseBg) ? "up" : "down")
			+ " | completed " + (Up(bus.LevelCompletedBg) ? "up" : "down");
	}

	/// <summary>
	/// Whether a panel's last animation scaled it up.
	/// </summary>
	public static bool Up(GameObject panel)
	{
		return ((Animation)panel.GetComponent(typeof(Animation))).IsPlaying("ScaleUpAnim");
	}

	private static GameObject With(GameObject gameObject, Type component)
	{
		gameObject.AddComponent(component);
		return gameObject;
	}

	private static GameObject Child(GameObject parent, string name, Vector3 position)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		child.transform.position = position;
		return child;
	}
}
