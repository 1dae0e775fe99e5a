/*
 * Runs the game from the console. The static constructor registers each scene's build method with
 * Engine. Main loads a first scene, then hands each input line to Do, which either sets the static
 * Input fields and runs Engine frames or prints object and scene state. Scenes are plain methods
 * that create GameObjects with colliders, GUITextures and the game's behaviours. Objects, input
 * and time live in UnityEngine statics, so each command sees what the earlier ones left.
 */
using System;
using System.Globalization;
using UnityEngine;

// The Unity player's part: it builds the scenes in code (the objects, their components and the values
// Unity's inspector would hold), runs the frames and reads the player's typed commands, one a line.
public static class Game
{
	public static void Main(string[] args)
	{
		// Without an argument the game opens on Menu. An unregistered name fails in Engine.Load,
		// because IndexOf gives -1 there and that error is not caught.
		Start(args.Length > 0 ? args[0] : "Menu");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			// Only malformed commands are caught and reported: too few numbers (n[1] past the end
			// of the array), or a key name that Enum.Parse does not know for hold or release. Any
			// other exception leaving Do ends the loop.
			try
			{
				Console.Write(Do(line));
			}
			catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
			{
				Console.WriteLine("bad command: " + line);
			}
		}
	}

	static Game()
	{
		// Registration order is build order, and Application.LoadLevel(int) indexes it. So 0 is
		// Menu, 1 is Loading, 2 is world1, and 3 to 12 are LEVEL1 to LEVEL10. All ten levels share
		// the Level builder, so their scenes are built alike.
		Engine.AddScene("Menu", Menu);
		Engine.AddScene("Loading", () => Obj("loading", 0, 0, 0).AddComponent<Loading>());
		Engine.AddScene("world1", World);
		for (int i = 1; i <= 10; i++)
			Engine.AddScene("LEVEL" + i, Level);
	}

	// a new game: no saved preferences, no input, full speed, then the scene
	public static void Start(string scene)
	{
		// Engine.Load replaces only the object list. The statics an earlier game left (saved
		// preferences, held mouse and keys, timeScale, volume) are reset here first. Time.time is
		// not reset and keeps counting across games.
		PlayerPrefs.DeleteAll();
		Input.mouseHeld = false;
		Input.keys.Clear();
		Time.timeScale = 1;
		AudioListener.volume = 1;
		IntegerAdsManager.Instance.CloseMoreGames();
		Engine.Load(scene);
	}

	public static string Do(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// Every word is parsed, the command word too, so n[i] lines up with words[i], and words
		// that are not numbers read as 0. For "wait 2.5", n is {0, 2.5} and the loop runs three
		// frames (i = 0, 1, 2).
		float[] n = Array.ConvertAll(words, w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : 0);
		switch (words.Length > 0 ? words[0] : "")
		{
			case "wait":
				for (int i = 0; i < n[1]; i++)
					Engine.Frame();
				break;
			case "down":
			case "up":
			case "click":
				Input.mousePosition = new Vector3(n[1], n[2], 0);
				Input.mouseHeld = words[0] != "up";
				Engine.Frame();
				// A click takes two frames at the same point: the press frame above, then an up
				// frame built from the original words.
				if (words[0] == "click")
					Do("up " + words[1] + " " + words[2]);
				break;
			case "hold":
				// Keys stay held across frames until they are released. Neither command runs a
				// frame, so a wait is needed before scripts see the change.
				Input.keys.Add(Enum.Parse<KeyCode>(words[1]));
				break;
			case "release":
				Input.keys.Remove(Enum.Parse<KeyCode>(words[1]));
				break;
			case "touch":
				// A swipe in two frames: a Began touch at the first point, then an Ended touch at
				// the second. The array is emptied afterwards without a frame, so later frames see
				// no touch.
				Touch(n[1], n[2], TouchPhase.Began);
				Touch(n[3], n[4], TouchPhase.Ended);
				Input.touches = new Touch[0];
				break;
			case "back":
				IntegerAdsManager.Instance.CloseMoreGames();
				break;
			case "show":
				return words.Length > 1 ? Show(words[1]) : ShowScene();
			case "":
				break;
			default:
				return "unknown command: " + line + "\n";
		}
		return "";
	}

	static void Touch(float x, float y, TouchPhase phase)
	{
		Input.touches = new Touch[] { new Touch { position = new Vector2(x, y), phase = phase } };
		Engine.Frame();
	}

	// the object of that name in the loaded scene, active or not
	public static GameObject Get(string name)
	{
		// Unlike GameObject.Find, this also sees inactive objects. With duplicate names the first
		// one created wins, and no match gives null.
		return Engine.Objects.Find(g => g.name == name);
	}

	static string ShowScene()
	{
		string text = "scene " + Application.loadedLevelName + ", volume " + AudioListener.volume + ", timeScale " + Time.timeScale + "\n";
		foreach (string drawn in Engine.drawn)
			text += "  " + drawn + "\n";
		return text;
	}

	static string Show(string name)
	{
		GameObject g = Get(name);
		if (g == null)
			return "no object " + name + "\n";
		string text = name + ": active " + g.activeInHierarchy + ", position " + g.transform.position + ", rotation " + g.transform.rotation;
		if (g.renderer != null)
			text += ", shader " + g.renderer.material.shader?.name + ", texture " + g.renderer.material.mainTexture?.name;
		if (g.guiTexture != null)
			text += ", gui texture " + g.guiTexture.texture?.name + " at " + g.guiTexture.GetScreenRect();
		if (g.GetComponent<SpriteRenderer>() != null)
			text += ", sprite " + g.GetComponent<SpriteRenderer>().sprite?.name;
		if (g.audio != null)
			text += ", audio " + (g.audio.isPlaying ? "playing" : "stopped");
		return text + "\n";
	}

	static GameObject Obj(string name, float x, float y, float z, GameObject parent = null)
	{
		GameObject g = new GameObject(name);
		// The parent is set before the position, so x, y, z are world coordinates wherever the
		// parent stands. The position setter stores them relative to the parent.
		if (parent != null)
			g.transform.parent = parent.transform;
		g.transform.position = new Vector3(x, y, z);
		return g;
	}

	// a GUITexture at a point (x, y) of the viewport, with a blank texture of its name
	static GUITexture Gui(string name, float x, float y, GameObject parent = null)
	{
		GUITexture t = Obj(name, x, y, 0, parent).AddComponent<GUITexture>();
		t.texture = Resources.Load(name);
		return t;
	}

	static GameObject Box(GameObject g, float width, float height, float depth, bool trigger = false)
	{
		Collider c = g.AddComponent<Collider>();
		c.size = new Vector3(width, height, depth);
		c.isTrigger = trigger;
		return g;
	}

	// an object that the mouse ray meets at pixel (x, y) (see Camera.ScreenPointToRay)
	static GameObject Pixel(string name, float x, float y, float size, GameObject parent = null)
	{
		// z = -990 puts the box just past the screen plane at -1000, so a ray from pixel (x, y)
		// hits it at distance 9.5, ahead of scene objects further along +z. The box spans size
		// pixels centred on (x, y). For example, flight1 answers clicks from x 20 to 100 and y 60
		// to 140.
		return Box(Obj(name, x, y, -990, parent), size, size, 1);
	}

	static GameObject Mute(float x, float y, GameObject parent = null)
	{
		GameObject g = Pixel("mute", x, y, 80, parent);
		g.AddComponent<SpriteRenderer>();
		mute_sprite sprites = g.AddComponent<mute_sprite>();
		sprites.sprite1 = new Sprite { name = "sprite1" };
		sprites.sprite2 = new Sprite { name = "sprite2" };
		g.AddComponent<mute>();
		return g;
	}

	static void Menu()
	{
		Obj("Main Camera", 0, 0, -10).AddComponent<Camera>();
		GameObject menu = Obj("menu", 0, 0, 0);
		menu.AddComponent<levels>();
		menu.AddComponent<flightselection>();
		for (int i = 1; i <= 5; i++)
			Gui("f" + i, i <= 3 ? 0.8f : 0.65f, 0.76f - 0.24f * ((i - 1) % 3));
		Obj("truck1", -20, 0, 0).AddComponent<Renderer>();
		Obj("truck3", 20, 0, 0).AddComponent<Renderer>();
		Pixel("flight1", 60, 100, 80);
		Pixel("flight3", 60, 220, 80);
		Mute(40, 440);
		GUITexture more = Gui("moregamesBtn", 0.9f, 0.02f);
		more.pixelInset = new Rect(0, 0, 60, 60);
		more.gameObject.AddComponent<moregamesBtn>();
		Gui("promo", 0, 0).gameObject.AddComponent<promoAllignment>();
	}

	static void World()
	{
		// The player starts resting on platform1. Their centres are 0.9 apart in y, against
		// half-heights that sum to 1, so they already overlap and leaving sends OnCollisionExit to
		// both. platform1 spans x -20 to 20 and platform2 spans 20 to 60.
		Box(Obj("player", 0, 0.9f, 0), 1, 1, 1).AddComponent<playeemove>();
		Box(Obj("platform1", 0, 0, 0), 40, 1, 10).AddComponent<p1postion>();
		Box(Obj("platform2", 40, 0, 0), 40, 1, 10).AddComponent<p2postion>();
	}

	static void Passenger(string tag, string name, float x, float z, GameObject parent = null)
	{
		GameObject p = Box(Obj(name, x, 0, z, parent), 1, 2, 1);
		p.tag = tag;
		p.AddComponent<Animation>();
		moveto walk = p.AddComponent<moveto>();
		walk.destination = new GameObject[3];
		walk.speed = 12;
	}

	// LEVEL1 .. LEVEL10: the car drives along +z past the three stops to the plane
	static void Level()
	{
		GameObject controls = Obj("controls", 0, 0, 0);
		changetexture gears = controls.AddComponent<changetexture>();
		multitouch pedals = controls.AddComponent<multitouch>();
		GameObject buttons = Obj("NewPlayareabtns", 0, 0, 0);
		pedals.GDrivee = Gui("GDrivee", 0.85f, 0.05f, buttons);
		pedals.Gbrake = Gui("Gbrake", 0.7f, 0.05f, buttons);
		GUITexture pause = Gui("pause", 0.9f, 0.85f, buttons);
		pause.pixelInset = new Rect(0, 0, 50, 50);
		Gui("Gearbackground", 0.02f, 0.05f, buttons);
		gears.gearset = Gui("gearset", 0.02f, 0.05f, buttons);
		gears.gear = Obj("gear", 0.02f, 0.05f, 0, buttons);
		Pixel("gearknob", 440, 136, 60, buttons).AddComponent<swipe>().gear = Gui("knob", 0.5f, 0.2f, buttons);

		GameObject car = Obj("car", 0, 0, 0);
		car.AddComponent<JControlledCar>().pausebtn = pause;
		Box(Obj("front", 0, 0.5f, 2, car), 2, 1, 1);
		Obj("dest1", 2, 0, 0, car);
		Obj("dest2", 1, 0, 0, car);
		Obj("dest3", 0, 0, -2, car);
		GameObject arrow = Obj("arrow", 0, 3, 0, car);
		arrow.AddComponent<direction>();
		Obj("arrowmesh", 0, 3, 0, arrow).AddComponent<Renderer>();
		GameObject cam = Obj("Main Camera", 5, 16, 45);
		cam.AddComponent<Camera>();
		smooth follow = cam.AddComponent<smooth>();
		follow.player = car.transform;
		follow.relCameraPos = new Vector3(5, 16, 45);
		Gui("cameraborder", 0, 0).gameObject.AddComponent<rearcameraborder>();

		// the stops stand to either side of the car's way, so that the arrow turns
		string[] points = { "destinationpoint1", "destinationpoint2", "destinationpoint3", "Finaldestination" };
		for (int i = 0; i < points.Length; i++)
		{
			// Stops stand at z 30, 60, 90 and 120, with x -2, 2, -2 and then 0 for
			// Finaldestination. Each is a 6 by 4 by 2 trigger, so the car's front box entering one
			// sends OnTriggerEnter.
			GameObject point = Box(Obj(points[i], i == 3 ? 0 : i == 1 ? 2 : -2, 0, 30 * (i + 1)), 6, 4, 2, true);
			point.AddComponent<Renderer>();
			point.AddComponent<frontcheck>();
			point.AddComponent<destcolor>();
		}
		for (int i = 1; i <= 3; i++)
		{
			// Two passengers wait beside each stop, at x 6 and 8, tagged with the stop's number.
			Passenger("character" + i, "passenger" + i + "a", 6, 30 * i);
			Passenger("character" + i, "passenger" + i + "b", 8, 30 * i);
		}
		GameObject takeoff = Obj("Takeoffpass", 0, 0, 0);
		Passenger("takeoffcharacters", "traveller1", 20, 130, takeoff);
		Passenger("takeoffcharacters", "traveller2", 22, 130, takeoff);
		for (int i = 1; i <= 3; i++)
			Obj("step" + i, 20, 2 * i, 132 + 3 * i);
		Obj("Takeoffposition", 20, 6, 145);
		Box(Obj("barrier", 0, 0, 45), 6, 4, 2, true).AddComponent<basemove>();
		Obj("base", 0, 0, 50).AddComponent<Renderer>();
		GameObject marker = Obj("marker", 0, 0, 120);
		marker.AddComponent<Renderer>();
		marker.AddComponent<descarrowcolor>();

		GameObject plane = Obj("plane", 20, 5, 150);
		plane.AddComponent<AudioSource>();
		plane.AddComponent<planestandby>();
		GameObject landed = Obj("landingsound", 20, 5, 150);
		landed.AddComponent<AudioSource>().Play();
		landed.AddComponent<landing>();
		GameObject takeoffsound = Obj("takeoffsound", 20, 5, 150);
		takeoffsound.AddComponent<AudioSource>();
		takeoffsound.AddComponent<planetakeoffsound>();

		GameObject screen = Obj("pausescreen", 0, 0, 0);
		screen.AddComponent<pausescreen>();
		// The background fills the 800 by 480 screen, centred on (400, 240) at z -950, where a
		// click meets it at distance 49.5. The mute pixel box at -990 (distance 9.5) is therefore
		// hit first, and the background takes the other clicks.
		Box(Obj("pausebackground", Screen.width / 2, Screen.height / 2, -950, screen), Screen.width, Screen.height, 1);
		foreach (string button in new[] { "retry", "home", "mgames", "close" })
			Gui(button, 0.25f, 0.5f, screen);
		Get("mgames").AddComponent<moregamesBtn>();
		Mute(524, 208, screen).AddComponent<GUITexture>();
	}
}
