// The start: plays one level with the game's real scripts on the engine stand-in. It does the
// host's part only: the scene layout, the frames, and the contacts a drive causes.
// Usage: dotnet run --project example -- <level> <count>
using System;
using CameraTour;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Build sets these on every scene load, so after a reload they name the new scene's objects;
	/// tests reach the scene through them.
	/// </summary>
	public static GameObject car, mainCamera, zone, pin, counter, checkpoint, goal, levelComplete, failed;
	public static GameObject[] trucks;

	static Program()
	{
		SceneManager.sceneLoaded += (scene, mode) => Build();
	}

	public static GameObject Add(string name, string tag = "Untagged")
	{
		// Each object gets a Collider so it can be passed as the other side of a simulated
		// contact.
		var gameObject = new GameObject(name) { tag = tag };
		gameObject.AddComponent<Collider>();
		return gameObject;
	}

	static void Build()
	{
		int level = GlobalScripts.CurrLevelIndex;
		levelComplete = Add("LevelComplete");
		failed = Add("Failed");
		levelComplete.SetActive(false);
		failed.SetActive(false);
		// One truck per level above 9: level 12 gives three, indexes 0 to 2, and levels 9 and
		// below give none.
		trucks = new GameObject[Math.Max(level - 9, 0)];
		for (int i = 0; i < trucks.Length; i++)
		{
			trucks[i] = Add("Truck" + i, "AiTruck");
			trucks[i].AddComponent<RCC_CarControllerV3>().enabled = false;
			trucks[i].AddComponent<RCC_AICarController>().enabled = false;
		}
		var controller = Add("GameController", "GameController");
		// The panels and trucks are set after AddComponent has already sent Awake, so these
		// scripts can read them from Start on, not in Awake.
		controller.AddComponent<LevelManger>().TraficAiTruck = trucks;
		controller.AddComponent<GameManager>();
		controller.AddComponent<GameDialogs>().failedPanel = failed;
		controller.AddComponent<ObjectiveHandler>().levelCompletePanel = levelComplete;

		car = Add("Car", "Player");
		car.AddComponent<Rigidbody>();
		// Off until the intro is over; PlayIntro watches this flag.
		car.AddComponent<RCC_CarControllerV3>().enabled = false;

		mainCamera = Add("MainCamera", "MainCamera");
		mainCamera.AddComponent<RCC_Camera>().enabled = false;
		mainCamera.AddComponent<RCC_CameraOrbit>().enabled = false;
		mainCamera.AddComponent<SmoothFollow>();
		var tour = mainCamera.AddComponent<CameraTourCreator>();
		tour.Waypoints = new[] { new Vector3(0, 5, 20), new Vector3(20, 5, 20), new Vector3(0, 2, -5) };
		var endTour = mainCamera.AddComponent<EndTour>();
		endTour.creater = tour;
		endTour.maincamera = mainCamera;

		zone = Add("SlowZone");
		zone.AddComponent<ChangeSetting>().car = car;
		pin = Add("Pin");
		pin.AddComponent<Rigidbody>();
		pin.AddComponent<PinHit>();
		if (level <= 9)
		{
			counter = Add("BottleCounter");
			counter.AddComponent<CountBottle>().show = counter.AddComponent<Text>();
		}
		else
		{
			checkpoint = Add("Checkpoint");
			checkpoint.AddComponent<CheckCarPass>().showplayerPass = checkpoint.AddComponent<Text>();
			goal = Add("Goal");
			goal.AddComponent<CheckPlayerPass>();
		}
	}

	// A fresh scene of the level, as after its load.
	public static void Load(int level)
	{
		// Build reads the level, so it is set first. LoadScene only marks the load, and the one
		// frame run here performs it, builds the scene and sends Start and one Update.
		GlobalScripts.CurrLevelIndex = level;
		SceneManager.LoadScene(0);
		Engine.Run(0.02f);
	}

	// Frames until the tour is over and the player drives, a minute at most.
	public static void PlayIntro()
	{
		// 3000 frames of 0.02 s are 60 real seconds; the loop stops after the first frame that
		// leaves the car's controller enabled.
		for (int frame = 0; frame < 3000 && !car.GetComponent<RCC_CarControllerV3>().enabled; frame++)
			Engine.Run(0.02f);
	}

	static void Main(string[] args)
	{
		// On levels up to 9, count is the number of bottles knocked out; above 9, a count of 1 or
		// more makes the player pass the checkpoint.
		int level = int.Parse(args[0]), count = int.Parse(args[1]);
		Load(level);
		do
		{
			PlayIntro();
			Console.WriteLine("Intro over, the player drives");
			for (int i = 0; i < trucks.Length; i++)
				if (trucks[i].GetComponent<RCC_AICarController>().enabled)
					Console.WriteLine("TraficAiTruck[" + i + "] started");
			zone.SendMessage("OnTriggerEnter", car.GetComponent<Collider>());
			Console.WriteLine("Slow motion, time scale " + Time.timeScale);
			// Engine.Run counts real frames, so this is 375 frames whatever the time scale.
			Engine.Run(7.5f);
			Console.WriteLine("Camera back, time scale " + Time.timeScale);
			pin.SendMessage("OnCollisionEnter", new Collision(car));
			if (level <= 9)
			{
				for (int i = 0; i < count; i++)
					counter.SendMessage("OnTriggerExit", Add("Bottle", "Bottle").GetComponent<Collider>());
				Console.WriteLine("Bottles: " + counter.GetComponent<Text>().text);
				zone.GetComponent<ChangeSetting>().checkCondition();
			}
			else
			{
				if (count >= 1)
					checkpoint.SendMessage("OnTriggerExit", car.GetComponent<Collider>());
				Console.WriteLine("Checkpoint: " + checkpoint.GetComponent<Text>().text);
				// trucks[level - 10] is the last truck: level 12 gives index 2 of three.
				goal.SendMessage("OnTriggerEnter", trucks[level - 10].GetComponent<Collider>());
			}
			// Long enough for a result scheduled five seconds on to show before the loop checks
			// the panels.
			Engine.Run(5.1f);
		}
		while (!levelComplete.activeSelf && !failed.activeSelf);
		Console.WriteLine(levelComplete.activeSelf ? "Level complete" : "Level failed");
	}
}
