using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CameraTour;
using CameraTourExample;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays on a fresh level scene, built as the example builds it.
public class GameTests
{
	/// <summary>
	/// Statics survive scene loads and earlier tests, so the counters and time scale are reset
	/// here; playerPassed and isreset are left as they are.
	/// </summary>
	public GameTests()
	{
		GlobalScripts.Try = 0;
		GlobalScripts.countBottle = 0;
		Time.timeScale = 1;
	}

	static Collider Player { get { return Program.car.GetComponent<Collider>(); } }
	static Collider Other(string tag) { return Program.Add(tag, tag).GetComponent<Collider>(); }
	static bool Enabled<T>(GameObject gameObject) where T : Behaviour { return gameObject.GetComponent<T>().enabled; }

	static ChangeCameraSlow SlowZone()
	{
		var zone = Program.Add("SlowZone2").AddComponent<ChangeCameraSlow>();
		zone.car = Program.car;
		return zone;
	}

	static Action CheckCondition(bool slow)
	{
		// Lets one theory check both zone scripts; the slow branch adds a fresh zone to the
		// current scene on each call.
		return slow ? SlowZone().checkCondition : Program.zone.GetComponent<ChangeSetting>().checkCondition;
	}

	static StringWriter Capture()
	{
		var log = new StringWriter();
		Console.SetOut(log);
		return log;
	}

	[Fact]
	public void TourEndStartsTheGameOnce()
	{
		Program.Load(0);
		// One second into the roughly ten-second tour, the car is still off.
		Engine.Run(1);
		Assert.False(Enabled<RCC_CarControllerV3>(Program.car));
		Program.PlayIntro();
		Assert.True(Enabled<RCC_CarControllerV3>(Program.car));
		Assert.True(Enabled<RCC_Camera>(Program.mainCamera));
		Assert.False(Enabled<CameraTourCreator>(Program.mainCamera));
		// Turned off by hand, it stays off, so the tour's end starts the game just once.
		Program.car.GetComponent<RCC_CarControllerV3>().enabled = false;
		Engine.Run(1);
		Assert.False(Enabled<RCC_CarControllerV3>(Program.car));
	}

	[Fact]
	public void SelfDriveMissionStartsTheTruckAtLevelMinusTen()
	{
		Program.Load(12);
		Program.PlayIntro();
		// Level 12 makes three trucks; only index 2, which is level minus 10, gets both
		// controllers on.
		var started = Program.trucks.Select(truck => Enabled<RCC_CarControllerV3>(truck) && Enabled<RCC_AICarController>(truck));
		Assert.Equal(new[] { false, false, true }, started);
	}

	[Fact]
	public void ScriptingExampleStopsTheTourAndStartsItAgain()
	{
		Program.Load(0);
		var tour = Program.Add("TourCamera").AddComponent<CameraTourCreator>();
		// At speed 15 a waypoint 1000 units away is not reached within these ten-odd seconds, so
		// CamSpeed can drop to 0 only through ScriptingExample.
		tour.Waypoints = new[] { new Vector3(1000, 0, 0) };
		tour.gameObject.AddComponent<ScriptingExample>();
		var log = Capture();
		// Stepping to 5.9, 6.1, 9.9 and 10.1 seconds pins the stop to about 6 s and the restart to
		// about 10 s.
		Engine.Run(5.9f);
		Assert.Equal((50f, 5f, 15f, 0.5f), (tour.AutoRotateSpeed, tour.SecondsToPause, tour.CamSpeed, tour.WaypointStopDist));
		Engine.Run(0.2f);
		Assert.Equal(0, tour.CamSpeed);
		Engine.Run(3.8f);
		Assert.Equal(0, tour.CamSpeed);
		Engine.Run(0.2f);
		Assert.Equal(15, tour.CamSpeed);
		Assert.Equal(2, log.ToString().Split('\n').Count(line => line.StartsWith("Custom Camera Tour SCRIPT EXAMPLE")));
	}

	static void SlowMotionFor7Point5RealSeconds(GameObject zone, Func<bool> flag)
	{
		Program.PlayIntro();
		zone.SendMessage("OnTriggerEnter", Other("Bottle"));
		Assert.Equal(1, Time.timeScale);
		Assert.True(zone.activeSelf);
		zone.SendMessage("OnTriggerEnter", Player);
		Assert.Equal(0.4f, Time.timeScale);
		Assert.True(flag());
		Assert.False(zone.activeSelf);
		Assert.True(Enabled<RCC_CameraOrbit>(Program.mainCamera));
		Assert.False(Enabled<RCC_Camera>(Program.mainCamera));
		// At time scale 0.4, the 374 frames of 7.48 s are 2.992 scaled seconds; the 375th frame
		// reaches 3, and the slow motion is over.
		Engine.Run(7.48f);
		Assert.True(flag());
		Engine.Run(0.02f);
		Assert.Equal(1, Time.timeScale);
		Assert.False(flag());
		Assert.False(Enabled<RCC_CameraOrbit>(Program.mainCamera));
		Assert.True(Enabled<RCC_Camera>(Program.mainCamera));
		zone.SendMessage("OnTriggerEnter", Player);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void ChangeSettingZoneSlowsOnce()
	{
		Program.Load(0);
		SlowMotionFor7Point5RealSeconds(Program.zone, () => ChangeSetting.Rot);
	}

	[Fact]
	public void ChangeCameraSlowZoneSlowsOnce()
	{
		Program.Load(0);
		SlowMotionFor7Point5RealSeconds(SlowZone().gameObject, () => ChangeCameraSlow.Rot2);
	}

	[Fact]
	public void ChangeAgainFollowsTheCarAtNormalSpeed()
	{
		Program.Load(0);
		foreach (Action changeAgain in new Action[] { Program.zone.GetComponent<ChangeSetting>().changeagain, SlowZone().changeagain })
		{
			var follow = Program.mainCamera.GetComponent<SmoothFollow>();
			follow.target = null;
			Time.timeScale = 0.4f;
			changeAgain();
			Assert.Same(Program.car.transform, follow.target);
			Assert.Equal(1, Time.timeScale);
		}
	}

	[Fact]
	public void BottlesLeavingTheCounterAreCounted()
	{
		Program.Load(2);
		// The player leaving is not counted; only objects tagged Bottle are.
		Program.counter.SendMessage("OnTriggerExit", Player);
		Program.counter.SendMessage("OnTriggerExit", Other("Bottle"));
		Program.counter.SendMessage("OnTriggerExit", Other("Bottle"));
		Assert.Equal(2, GlobalScripts.countBottle);
		Assert.Equal("2 / 23", Program.counter.GetComponent<Text>().text);
		var log = Capture();
		Program.counter.GetComponent<CountBottle>().count();
		Assert.Equal("counted", log.ToString().Trim());
	}

	public static IEnumerable<object[]> Levels()
	{
		return Enumerable.Range(0, 10).Select(level => new object[] { level });
	}

	[Theory, MemberData(nameof(Levels))]
	public void EachLevelClearsAtItsThresholdAndNotOneBelow(int level)
	{
		Program.Load(level);
		foreach (bool slow in new[] { false, true })
		{
			// One below the threshold shows nothing; reaching it shows the panel and resets the
			// count. The next pass relies on that reset once the panel is hidden again.
			GlobalScripts.countBottle = ChangeSetting.Total[level] - 1;
			CheckCondition(slow)();
			Assert.False(Program.levelComplete.activeSelf);
			GlobalScripts.countBottle = ChangeSetting.Total[level];
			CheckCondition(slow)();
			Assert.True(Program.levelComplete.activeSelf);
			Assert.Equal(0, GlobalScripts.countBottle);
			Program.levelComplete.SetActive(false);
		}
	}

	[Theory, InlineData(false), InlineData(true)]
	public void TwoShortfallsReloadTheLevelAndTheThirdFails(bool slow)
	{
		Program.Load(0);
		for (int attempt = 1; attempt <= 3; attempt++)
		{
			var zone = Program.zone;
			// Seven bottles fall short on level 0; each shortfall acts five seconds later, which
			// is checked at 4.9 and 5.1 s.
			GlobalScripts.countBottle = 7;
			CheckCondition(slow)();
			Engine.Run(4.9f);
			Assert.Equal(attempt - 1, GlobalScripts.Try);
			Engine.Run(0.2f);
			Assert.Equal(0, GlobalScripts.countBottle);
			Assert.Equal(attempt < 3, GlobalScripts.isreset);
			// Build replaces Program.zone on a reload, so a changed reference shows the scene was
			// loaded again.
			Assert.Equal(attempt < 3, zone != Program.zone);
		}
		Assert.Equal(0, GlobalScripts.Try);
		Assert.True(Program.failed.activeSelf);
	}

	[Theory, InlineData(false), InlineData(true)]
	public void ALevelOutsideZeroToNineIsNeitherClearedNorRetried(bool slow)
	{
		// Level 12 is outside 0 to 9, so even 100 bottles change nothing within 5.1 s.
		Program.Load(12);
		var zone = Program.zone;
		GlobalScripts.countBottle = 100;
		CheckCondition(slow)();
		Engine.Run(5.1f);
		Assert.Equal(100, GlobalScripts.countBottle);
		Assert.False(Program.levelComplete.activeSelf);
		Assert.Same(zone, Program.zone);
	}

	[Fact]
	public void CheckpointTellsWhenThePlayerPassed()
	{
		// Set before the load to show that the truck's exit clears a value carried over from
		// earlier.
		GlobalScripts.playerPassed = true;
		Program.Load(12);
		var text = Program.checkpoint.GetComponent<Text>();
		Program.checkpoint.SendMessage("OnTriggerExit", Program.trucks[2].GetComponent<Collider>());
		Assert.Equal("Not Passed", text.text);
		Assert.False(GlobalScripts.playerPassed);
		Program.checkpoint.SendMessage("OnTriggerExit", Player);
		Assert.Equal("Player Passed", text.text);
		Assert.True(GlobalScripts.playerPassed);
	}

	[Fact]
	public void TruckAtTheGoalWinsOnlyAfterThePlayerPassed()
	{
		Program.Load(12);
		var truck = Program.trucks[2].GetComponent<Collider>();
		GlobalScripts.playerPassed = true;
		Program.goal.SendMessage("OnTriggerEnter", Player);
		Assert.False(Program.levelComplete.activeSelf);
		Program.goal.SendMessage("OnTriggerEnter", truck);
		Assert.True(Program.levelComplete.activeSelf);
		GlobalScripts.playerPassed = false;
		Program.goal.SendMessage("OnTriggerEnter", truck);
		// Without the pass, the truck's arrival fails the level five seconds later.
		Engine.Run(4.9f);
		Assert.False(Program.failed.activeSelf);
		Engine.Run(0.2f);
		Assert.True(Program.failed.activeSelf);
	}

	[Fact]
	public void PinReactsToItsFirstPlayerContactOnly()
	{
		Program.Load(0);
		var pin = Program.pin.GetComponent<Rigidbody>();
		var car = Program.car.GetComponent<Rigidbody>();
		Program.pin.SendMessage("OnCollisionEnter", new Collision(Other("Bottle").gameObject));
		Assert.Equal(0, car.angularVelocity.magnitude);
		Program.pin.SendMessage("OnCollisionEnter", new Collision(Program.car));
		var spin = car.angularVelocity;
		var push = pin.velocity;
		Assert.True(spin.x >= 10000 && spin.y >= 10000 && spin.z >= 10000);
		Program.pin.SendMessage("OnCollisionEnter", new Collision(Program.car));
		Assert.Equal((spin, push), (car.angularVelocity, pin.velocity));
	}

	[Fact]
	public void EachPlayerContactWithAnObstacleFailsFiveSecondsLater()
	{
		Program.Load(0);
		var obstacle = Program.Add("Obstacle");
		obstacle.AddComponent<PlayerColide>();
		obstacle.SendMessage("OnCollisionEnter", new Collision(Other("Bottle").gameObject));
		Engine.Run(5.1f);
		Assert.False(Program.failed.activeSelf);
		// Contacts at t and t+2 fail at t+5 and t+7: nothing at t+4.9, a panel at t+5.1, and the
		// panel again at t+7.1 after it was hidden.
		obstacle.SendMessage("OnCollisionEnter", new Collision(Program.car));
		Engine.Run(2);
		obstacle.SendMessage("OnCollisionEnter", new Collision(Program.car));
		Engine.Run(2.9f);
		Assert.False(Program.failed.activeSelf);
		Engine.Run(0.2f);
		Assert.True(Program.failed.activeSelf);
		Program.failed.SetActive(false);
		Engine.Run(2);
		Assert.True(Program.failed.activeSelf);
	}

	[Fact]
	public void LastSoundManagerToWakeIsTheInstance()
	{
		// Awake runs inside AddComponent, so the second manager overwrites the static instance at
		// once.
		var first = Program.Add("Sound").AddComponent<SoundObjectManager>();
		var last = Program.Add("Sound").AddComponent<SoundObjectManager>();
		Assert.Same(last, SoundObjectManager.instance);
		Assert.Equal((3f, 2f, 10f), (first.minSpeedToParticle, first.minSpeedSound, first.maxSpeedSound));
	}

	class CountingScript : BlankScript
	{
		public int starts, updates, mains;
		public override void Start() { starts++; }
		public override void Update() { updates++; }
		public override void Main() { mains++; }
	}

	[Fact]
	public void EngineRunsBlankScriptStartAndUpdateButNotMain()
	{
		Program.Load(0);
		var holder = Program.Add("Blank");
		var script = holder.AddComponent<CountingScript>();
		// 0.06 s is three frames, giving one Start, three Updates and no Main, because the engine
		// sends only Start and Update by name.
		Engine.Run(0.06f);
		Assert.Equal((1, 3, 0), (script.starts, script.updates, script.mains));
		// With one DestroyOnHit on the object, GetComponent finds the same instance that
		// AddComponent returned.
		Assert.Same(holder.AddComponent<DestroyOnHit>(), holder.GetComponent<DestroyOnHit>());
	}
}
