/*
 * Drives the game through the same Host calls that the console uses, then reads the results back
 * from the scene list, the label texts and the static flags. Each BuildGame or BuildSplash empties
 * GameObject.scene through Application.LoadLevel, but this leaves static fields such as
 * Application.quitRequested as they were.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// One class, since the scripts share static state; each test builds its scene through host/.
public class JobTests
{
	/// <summary>
	/// These are hidden before click start and all active after it; start and name are checked
	/// apart, since both end up hidden.
	/// </summary>
	static readonly string[] Buttons = { "fast", "slow", "front", "back", "up", "outside", "runSound", "mingdiSound", "rain", "car", "speed", "speedtext", "inside" };

	/// <summary>
	/// Command runs one fixed step after the click, while BuildGame itself sends only Awake and
	/// Start.
	/// </summary>
	static GameUI Started()
	{
		GameUI ui = Host.BuildGame();
		Host.Command("click start");
		return ui;
	}

	static string Run(Action action)
	{
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		action();
		return output.ToString();
	}

	static string Label(string name)
	{
		return GameObject.Find("GameUI").transform.Find(name).GetComponent<UILabel>().text;
	}

	/// <summary>
	/// The names of the active cars run together, so "Car0" means that Car0 alone is active.
	/// </summary>
	static string ActiveCars()
	{
		string cars = "";
		for (int i = 0; i < 5; i++)
			if (GameObject.Find("Car" + i) != null)
				cars += "Car" + i;
		return cars;
	}

	[Fact]
	public void SplashFadesInAndLoadsTheEntrySceneOnce()
	{
		SplashScript splash = Host.BuildSplash();
		UISprite logo = splash.GetComponentInChildren<UISprite>();
		Assert.Contains(splash.bg.spriteName, new[] { "222.jpg", "333.jpg", "444.jpg", "555.jpg" });
		Assert.Equal(Screen.width, splash.bg.width);
		Assert.Equal(Screen.height, logo.height);
		Host.Step();
		Assert.Equal("Loading...", splash.GetComponentInChildren<UILabel>().text);
		Assert.Equal(0.2f, logo.alpha, 3);
		int steps = 1;
		for (; steps < 200 && Application.loadedLevelName != "Game"; steps++)
			Host.Step();
		// steps counts every Step, the first one included, so the load happens on step 80 or 81,
		// about 1.6 s at 0.02 s each.
		Assert.InRange(steps, 80, 81);
		Assert.Equal(1f, logo.alpha);
		// LoadLevel empties GameObject.scene, so the marker surviving another FixedUpdate shows
		// that the splash does not load a second time.
		GameObject marker = new GameObject("marker");
		splash.gameObject.SendMessage("FixedUpdate");
		Assert.Contains(marker, GameObject.scene);
	}

	[Fact]
	public void LoadEnablesTheSplashAndLoadsTheLevel()
	{
		SplashScript splash = Host.BuildSplash();
		splash.enabled = false;
		splash.Load("Game");
		Assert.True(splash.enabled);
		Assert.Equal("Game", Application.loadedLevelName);
	}

	[Fact]
	public void GameScreenOpensOnCar0WithTheButtonsHidden()
	{
		Host.BuildGame();
		Host.Step();
		Assert.Equal("Car0", ActiveCars());
		Assert.Same(GameObject.Find("Car0").transform, Game.chetou.parent);
		foreach (string button in Buttons)
			Assert.Null(GameObject.Find(button));
		Assert.EndsWith("camera 0, pause False\n", Host.Show());
		Assert.Null(GameObject.Find("RainBoxes"));
	}

	[Fact]
	public void StartShowsEveryButtonAndAsksForTheNativeAd()
	{
		Host.BuildGame();
		string output = Run(() => Host.Command("click start"));
		Assert.Null(GameObject.Find("name"));
		Assert.Null(GameObject.Find("start"));
		foreach (string button in Buttons)
			Assert.NotNull(GameObject.Find(button));
		// Show prints the index of the first true camera flag, or -1 when none is set.
		Assert.EndsWith("camera 3, pause False\n", Host.Show());
		Assert.Contains("AM_NATIVE", output);
	}

	[Fact]
	public void EachCameraButtonSetsExactlyOneView()
	{
		Started();
		string[] views = { "front", "back", "up", "outside", "inside" };
		for (int i = 0; i < views.Length; i++)
		{
			Host.Command("click " + views[i]);
			bool[] cameras = { GameUI.isCamera0Show, GameUI.isCamera1Show, GameUI.isCamera2Show, GameUI.isCamera3Show, GameUI.isCamera4Show };
			// IndexOf and LastIndexOf both equal to i means flag i is the only true one: front
			// sets flag 0 and inside sets flag 4.
			Assert.Equal(i, Array.IndexOf(cameras, true));
			Assert.Equal(i, Array.LastIndexOf(cameras, true));
		}
	}

	[Fact]
	public void SpeedButtonsStepTheSpeedWithinItsBounds()
	{
		GameUI ui = Started();
		ui.speed = 0;
		Host.Command("click slow");
		// Slow at 0 keeps the speed at 0, and fast at 0.004 keeps it at 0.004; between those
		// bounds the test expects the label to move 3 units per click.
		Assert.Equal(0f, SplineAnimatorCopy.speed);
		Host.Command("click fast");
		Host.Command("click fast");
		Assert.Equal("6", Label("speed"));
		Host.Command("click slow");
		Assert.Equal("3", Label("speed"));
		ui.speed = 0.004f;
		Host.Command("click fast");
		Assert.Equal(0.004f, SplineAnimatorCopy.speed);
	}

	[Fact]
	public void RainShowsAndHidesTheActiveCarsRainBoxes()
	{
		Started();
		Host.Command("click car");
		Host.Command("click rain");
		// Car1 is active here, and Find returns the first active RainBoxes, which must sit under
		// Game.chetou.
		Assert.Same(Game.chetou, GameObject.Find("RainBoxes").transform.parent);
		Host.Command("click rain");
		Assert.Null(GameObject.Find("RainBoxes"));
	}

	[Fact]
	public void CarButtonCyclesThroughTheTrainsBackToCar0()
	{
		Started();
		for (int i = 1; i <= 5; i++)
		{
			Host.Command("click car");
			Assert.Equal("Car" + i % 5, ActiveCars());
			Assert.Same(GameObject.Find("Car" + i % 5).transform, Game.chetou.parent);
		}
	}

	[Fact]
	public void IdleButtonsHideAfterFourSecondsAndATouchShowsThem()
	{
		Started();
		// Each wait N runs round(N / 0.02) steps. The mouse at 3 s must restart the idle count,
		// since fast still shows after 151 steps (3.02 s, counting the mouse's own step) and hides
		// after 55 more (4.12 s).
		Host.Command("wait 3");
		Host.Command("mouse");
		Host.Command("wait 3");
		Assert.NotNull(GameObject.Find("fast"));
		Host.Command("wait 1.1");
		Assert.Null(GameObject.Find("fast"));
		Assert.NotNull(GameObject.Find("speed"));
		// Once the buttons are hidden, a mouse click does not bring them back, but a touch does.
		Host.Command("mouse");
		Assert.Null(GameObject.Find("fast"));
		Host.Command("touch");
		Assert.NotNull(GameObject.Find("fast"));
	}

	[Fact]
	public void HomePausesWithAnAdAndResumes()
	{
		Started();
		Assert.Contains("AM_INSERT", Run(() => Host.Command("key Home")));
		Assert.True(Global.m_gamePause);
		Assert.DoesNotContain("AM_INSERT", Run(() => Host.Command("key Home")));
		Assert.False(Global.m_gamePause);
	}

	[Fact]
	public void EscapeQuitsTheProgram()
	{
		Application.quitRequested = false;
		Console.SetIn(new StringReader("click start\nkey Escape\nclick fast\n"));
		// Main first plays the splash until the Game scene loads, then reads the lines; once
		// Escape leads to Quit, the loop stops before it reads click fast.
		string output = Run(Host.Main);
		Assert.True(Application.quitRequested);
		Assert.Contains("> key Escape", output);
		Assert.DoesNotContain("> click fast", output);
	}

	[Fact]
	public void ResetZeroesTheScoresAndBothTweenTheSpeedToTheStartSpeed()
	{
		GameUI ui = Host.BuildGame();
		ui.score = 5;
		ui.distance = 7;
		ui.time = 65300;
		ui.Reset(false);
		Assert.Equal(5, ui.score);
		ui.speed = 0;
		ui.Reset();
		Assert.Equal(0, ui.score + ui.distance + ui.time);
		Assert.Equal("00:00.00", ui.timeStr);
		// wait 2 is 100 steps, and after one more Step the speed must equal START_CAR_SPEED.z,
		// which is 0.0012; the next Step shows it as "120" on the speed label.
		Host.Command("wait 2");
		Host.Step();
		Assert.Equal(Global.START_CAR_SPEED.z, ui.speed);
		Host.Step();
		Assert.Equal("120", Label("speed"));
		ui.speed = 0;
		ui.StartGame();
		Host.Command("wait 2");
		Host.Step();
		Assert.Equal(Global.START_CAR_SPEED.z, ui.speed);
	}

	[Fact]
	public void ScoreBoardLabelsReadBack()
	{
		GameUI ui = Host.BuildGame();
		ui.score = 12;
		ui.distance = 340;
		ui.scoreTimes = 3;
		ui.time = 65300;
		Assert.Equal("12", Label("score"));
		Assert.Equal(340, ui.distance);
		Assert.Equal(2, GameObject.Find("scoreTimes").GetComponent<UISpriteAnimation>().currentFrame);
		Assert.Equal(3, ui.scoreTimes);
		Assert.Equal("01:05.30", ui.timeStr);
	}
}
