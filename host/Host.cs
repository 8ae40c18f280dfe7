// The start: plays Unity's part for the scripts, since Unity can't run here. It builds the two scenes
// as the scene files would, sends the scripts their messages each fixed step of 0.02 s, and turns the
// lines on standard input into clicks, touches and keys.
using System;
using System.Text;
using UnityEngine;

public class Host
{
	public const string Commands = "commands: click NAME, touch, mouse, key Home, key Escape, wait SECONDS";

	public static void Main()
	{
		BuildSplash();
		Step();
		Console.Write(Show());
		while (Application.loadedLevelName != "Game")
			Step();
		BuildGame();
		Console.Write(Show());
		string line;
		while (!Application.quitRequested && (line = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			Command(line);
			Console.Write(Show());
		}
	}

	public static SplashScript BuildSplash()
	{
		Application.LoadLevel("Splash");
		SplashScript splash = new GameObject("Splash").AddComponent<SplashScript>();
		Child(splash.gameObject, "Num").AddComponent<UILabel>();
		Child(Child(splash.gameObject, "Sprite"), "Logo").AddComponent<UISprite>().spriteName = "logo";
		splash.bg = new GameObject("bg").AddComponent<UISprite>();
		splash.EntrySceneName = "Game";
		Begin();
		return splash;
	}

	public static GameUI BuildGame()
	{
		Application.LoadLevel("Game");
		new GameObject("Game").AddComponent<Game>();
		for (int i = 0; i < 5; i++)
			Child(Child(new GameObject("Car" + i), "Huochetou"), "RainBoxes").SetActive(false);
		GameObject ui = new GameObject("GameUI");
		GameUI gameUI = ui.AddComponent<GameUI>();
		foreach (string name in new string[] { "fast", "slow", "front", "back", "up", "outside", "runSound", "mingdiSound", "rain", "car", "inside", "start" })
		{
			GameObject button = Child(ui, name);
			button.AddComponent<Collider>();
			button.tag = name == "start" ? "Untagged" : "button";
		}
		string[] labels = { "speed", "0", "speedtext", "speed", "name", "Train", "score", "0", "distance", "0", "time", "00:00.00" };
		for (int i = 0; i < labels.Length; i += 2)
			Child(ui, labels[i]).AddComponent<UILabel>().text = labels[i + 1];
		Child(ui, "scoreTimes").AddComponent<UISpriteAnimation>();
		Begin();
		return gameUI;
	}

	static GameObject Child(GameObject parent, string name)
	{
		GameObject child = new GameObject(name);
		child.transform.SetParent(parent.transform);
		return child;
	}

	static void Send(string message)
	{
		foreach (GameObject g in GameObject.scene.ToArray())
			if (g.activeInHierarchy)
				g.SendMessage(message);
	}

	static void Begin()
	{
		Send("Awake");
		Send("Start");
	}

	// One fixed step: FixedUpdate, then Update; the input of the step is then cleared.
	public static void Step()
	{
		Send("FixedUpdate");
		Send("Update");
		Input.touchCount = 0;
		Input.mouseButtonDown = false;
		Input.keyDown = KeyCode.None;
	}

	public static void Command(string line)
	{
		float seconds;
		switch (line)
		{
		case "touch":
			Input.touchCount = 1;
			break;
		case "mouse":
			Input.mouseButtonDown = true;
			break;
		case "key Home":
			Input.keyDown = KeyCode.Home;
			break;
		case "key Escape":
			Input.keyDown = KeyCode.Escape;
			break;
		default:
			if (line.StartsWith("wait ") && float.TryParse(line.Substring(5), out seconds))
			{
				for (int i = 0; i < Math.Round(seconds / Time.fixedDeltaTime); i++)
					Step();
				return;
			}
			if (!line.StartsWith("click "))
			{
				Console.WriteLine(Commands);
				return;
			}
			// As NGUI does: the hit collider is recorded, and OnClick is sent to the screen.
			GameObject ui = GameObject.Find("GameUI");
			Transform target = ui == null ? null : ui.transform.Find(line.Substring(6));
			if (target == null || !target.gameObject.activeInHierarchy || target.GetComponent<Collider>() == null)
			{
				Console.WriteLine("can't click " + line.Substring(6));
				break;
			}
			UICamera.lastHit.collider = target.GetComponent<Collider>();
			ui.SendMessage("OnClick");
			break;
		}
		Step();
	}

	// Each active object with its label's text or its sprite's name and alpha, then the camera flag
	// that is set and the pause flag.
	public static string Show()
	{
		StringBuilder screen = new StringBuilder();
		foreach (GameObject g in GameObject.scene)
		{
			if (!g.activeInHierarchy)
				continue;
			UILabel label = g.GetComponent<UILabel>();
			UISprite sprite = g.GetComponent<UISprite>();
			screen.Append(g.name);
			if (label != null)
				screen.Append("=\"" + label.text + "\"");
			if (sprite != null)
				screen.Append("(" + sprite.spriteName + " " + sprite.alpha + ")");
			screen.Append(' ');
		}
		bool[] cameras = { GameUI.isCamera0Show, GameUI.isCamera1Show, GameUI.isCamera2Show, GameUI.isCamera3Show, GameUI.isCamera4Show };
		return screen + "\ncamera " + Array.IndexOf(cameras, true) + ", pause " + Global.m_gamePause + "\n";
	}
}
