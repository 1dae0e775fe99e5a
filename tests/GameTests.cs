/*
 * Plays the game through scripted input: each fact loads a scene, passes command strings to
 * Game.Do and asserts on named scene objects, the scripts' statics, PlayerPrefs, audio and the
 * drawn GUI. Play, Drive and Complete build on each other, so changing the intro length or the
 * distances between stops shifts their frame counts.
 */
using UnityEngine;
using Xunit;

// the game keeps its state in statics, as Unity scripts do: one test at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the game through the example's scenes and typed commands (see README.md).
public class GameTests
{
	/// <summary>
	/// Commands run one after another in the given order, each seeing the state the previous ones
	/// left.
	/// </summary>
	static void Run(params string[] commands)
	{
		foreach (string command in commands)
			Game.Do(command);
	}

	static GameObject Get(string name) { return Game.Get(name); }
	static bool Active(string name) { return Game.Get(name).activeInHierarchy; }
	static string Scene() { return Application.loadedLevelName; }

	// a level with its controls shown, after the camera's intro
	static void Play(string level = "LEVEL1")
	{
		Game.Start(level);
		// Ninety frames are too few for the intro, as ControlsShowAfterTheIntroAndWorkThePedals
		// checks, and 110 are enough.
		Run("wait 110");
	}

	// accelerate for some frames, then brake to a stop and let the passengers board
	static void Drive(int frames)
	{
		// A single frame of DownArrow sets deAccelG, which JControlledCar turns into speed 0 at
		// once, so the car halts where the accelerating run ended.
		Run("hold UpArrow", "wait " + frames, "release UpArrow", "hold DownArrow", "wait 1", "release DownArrow", "wait 20");
	}

	// LEVEL1 driven in drive gear past the three stops to the plane
	static void Complete()
	{
		Play();
		// This swipe selects drive. Each Drive then ends at the next stop, and the last run
		// reaches the final destination, which counts only once all three stops are hidden.
		Run("touch 120 250 120 100");
		Drive(92);
		Drive(96);
		Drive(96);
		Run("hold UpArrow", "wait 100", "release UpArrow", "wait 40");
	}

	[Fact]
	public void FlightChoiceShowsATruckAndAPlaneTapLoadsTheLoadingScreen()
	{
		Game.Start("Menu");
		Run("wait 1", "click 700 300");
		Assert.False(Active("truck1"));
		Assert.True(Active("truck3"));
		Run("click 700 400");
		Assert.True(Active("truck1"));
		Assert.False(Active("truck3"));
		Run("down 60 220");
		Assert.Equal("flight3", flightselection.selectedflight);
		Assert.Equal("world1", Loading.levelName);
		Assert.Equal("Loading", Scene());
	}

	[Fact]
	public void LoadingScreenLoadsTheSceneItIsGiven()
	{
		Game.Start("Menu");
		// Loading.Start loads the name held in Loading.levelName, so reaching world1 shows that
		// the menu set that name and the Loading scene passed it on.
		Run("wait 1", "down 60 100", "up 60 100");
		Assert.Equal("world1", Scene());
	}

	[Fact]
	public void LevelSelectLoadsLevel1ButNotALockedLevel()
	{
		Game.Start("Menu");
		Run("wait 1", "click 300 390");
		Assert.Equal("Menu", Scene());
		Run("click 180 390");
		Assert.Equal("LEVEL1", Scene());
	}

	[Fact]
	public void CompletingALevelUnlocksOnlyTheNext()
	{
		Complete();
		Run("click 740 430", "click 300 200", "wait 1", "click 440 390");
		Assert.Equal("Menu", Scene());
		Run("click 300 390");
		Assert.Equal("LEVEL2", Scene());
	}

	[Fact]
	public void MuteTogglesVolumeSpriteAndPreferenceAndAMutedStartIsSilent()
	{
		Game.Start("Menu");
		Run("wait 1", "click 40 440");
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal("sprite2", Get("mute").GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal("true", PlayerPrefs.GetString("muteonabt"));
		Run("click 40 440");
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal("sprite1", Get("mute").GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal("false", PlayerPrefs.GetString("muteonabt"));

		// the next start of the game, with the preference saved as muted
		PlayerPrefs.SetString("muteonabt", "true");
		Engine.Load("Menu");
		Run("wait 1");
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal("sprite2", Get("mute").GetComponent<SpriteRenderer>().sprite.name);
	}

	[Fact]
	public void MoreGamesOpensAndBackClosesIt()
	{
		Game.Start("Menu");
		Run("wait 1", "click 750 30");
		Assert.True(IntegerAdsManager.Instance.IsMoreGamesShowing);
		Run("back");
		Assert.False(IntegerAdsManager.Instance.IsMoreGamesShowing);
	}

	[Fact]
	public void PromoAndCameraBorderAreSizedToTheScreen()
	{
		Game.Start("Menu");
		Run("wait 1");
		Assert.Equal(new Rect(0, 0, 400, 200), Get("promo").guiTexture.pixelInset);
		Game.Start("LEVEL1");
		Run("wait 1");
		Assert.Equal(new Rect(0, 0, Screen.width, Screen.height), Get("cameraborder").guiTexture.pixelInset);
	}

	[Fact]
	public void ControlsShowAfterTheIntroAndWorkThePedals()
	{
		Game.Start("LEVEL1");
		// The press at 90 frames falls in the intro, before the controls show, so the pedal is not
		// engaged.
		Run("wait 90", "down 720 100");
		Assert.False(Active("NewPlayareabtns"));
		Assert.False(multitouch.accelG);
		Run("up 720 100", "wait 20", "down 720 100");
		Assert.True(Active("NewPlayareabtns"));
		Assert.True(multitouch.accelG);
		// Holding DownArrow brakes: it clears accelG and sets deAccelG, the flag JControlledCar
		// reads to zero the speed.
		Run("up 720 100", "hold DownArrow", "wait 1");
		Assert.False(multitouch.accelG);
		Assert.True(multitouch.deAccelG);
	}

	[Fact]
	public void GearLeverSwipesSelectDriveMiddleAndReverse()
	{
		Play();
		GUITexture knob = Get("gear").guiTexture;
		float middle = knob.pixelInset.y;
		// Swiping up from the middle selects drive and lowers the knob's inset y; the swipe back
		// down returns it to exactly the middle.
		Run("touch 120 250 120 100");
		Assert.True(changetexture.swipegear);
		Assert.True(knob.pixelInset.y < middle);
		Run("touch 120 100 120 250");
		Assert.False(changetexture.swipegear);
		Assert.Equal(middle, knob.pixelInset.y);
		Run("touch 200 200 50 200");
		Assert.True(changetexture.isright);
		Run("touch 50 200 200 200");
		Assert.False(changetexture.isright);
		Assert.True(changetexture.isMiddle);
	}

	[Fact]
	public void GearLeverRefusesMovesThatDoNotStartFromTheMiddle()
	{
		Play();
		// From drive a horizontal swipe is refused; the lever must go back to the middle first.
		Run("touch 120 250 120 100", "touch 200 200 50 200");
		Assert.True(changetexture.swipegear);
		Assert.False(changetexture.isright);
		Run("touch 120 100 120 250", "touch 200 200 50 200", "touch 120 250 120 100", "touch 500 200 300 200");
		Assert.True(changetexture.isright);
		Assert.False(changetexture.swipegear);
	}

	[Fact]
	public void MouseDragMovesTheSwipeKnob()
	{
		Play();
		Run("down 440 136", "up 340 136");
		Assert.Equal(-80f / 18, Get("knob").guiTexture.pixelInset.x, 2);
	}

	[Fact]
	public void DrivingPastTheStopsPicksUpThePassengersAndCompletesTheLevel()
	{
		Complete();
		foreach (string name in new[] { "destinationpoint1", "destinationpoint2", "destinationpoint3", "passenger1a", "passenger2b", "passenger3a", "traveller1", "traveller2" })
			Assert.False(Active(name), name);
		Assert.True(JControlledCar.levelcomplete);
		Assert.Equal(2, PlayerPrefs.GetInt("levelcompletecheck1"));
		Assert.Equal(0, Get("arrow").transform.rotation.y, 2);
	}

	[Fact]
	public void CarMovesOnlyInGearAndTheBrakeStopsIt()
	{
		Play();
		// UpArrow alone leaves the car still: in middle gear JControlledCar's gear is 0, so speed
		// += 0 * acceleration * deltaTime adds nothing.
		Run("hold UpArrow", "wait 20");
		Assert.Equal(0, Get("car").transform.position.z);
		// Reverse makes gear -1, so speed turns negative and Translate moves the car back, below
		// -1 in z here.
		Run("touch 200 200 50 200", "wait 20");
		Assert.True(Get("car").transform.position.z < -1);
		Run("hold DownArrow", "wait 1");
		float stopped = Get("car").transform.position.z;
		// With speed 0 and no accelerate pedal, nothing raises the speed again, so the car stays
		// where the brake stopped it.
		Run("release DownArrow", "release UpArrow", "wait 10");
		Assert.Equal(stopped, Get("car").transform.position.z);
	}

	[Fact]
	public void ArrowTurnsToTheFirstStopStillOn()
	{
		Play();
		Assert.True(Get("arrow").transform.rotation.y < -0.01f);
		Run("touch 120 250 120 100");
		Drive(92);
		Assert.True(Get("arrow").transform.rotation.y > 0.01f);
	}

	[Fact]
	public void MarkersChangeOnCompletionWithTheLevelsShader()
	{
		Game.Start("LEVEL3");
		Run("wait 1");
		Assert.Equal("Self-Illumin/Diffuse", Get("destinationpoint1").renderer.material.shader.name);
		// Complete starts LEVEL1 itself, so the assertions below read LEVEL1's markers after its
		// completion.
		Complete();
		Material point = Get("Finaldestination").renderer.material;
		Assert.Equal("Transparent/Diffuse", point.shader.name);
		Assert.Equal("pbox1", point.mainTexture.name);
		Assert.Equal("pbox1", Get("marker").renderer.material.mainTexture.name);
	}

	[Fact]
	public void CameraFollowsTheCarAndTheClockShowsTheTime()
	{
		Play();
		Assert.Contains("label 00:05 (300, 24, 100, 50)", Engine.drawn);
		Run("touch 120 250 120 100", "hold UpArrow", "wait 60");
		Transform camera = Get("Main Camera").transform, car = Get("car").transform;
		// The camera must sit within 2 units of the car plus (5, 16, 45) and face the car, with
		// rotation y matched to one decimal place.
		Assert.True(Vector3.Distance(camera.position, car.position + new Vector3(5, 16, 45)) < 2);
		Quaternion look = Quaternion.LookRotation(car.position - camera.position, Vector3.up);
		Assert.Equal(look.y, camera.rotation.y, 1);
	}

	[Fact]
	public void BarrierRisesTenUnitsWhenTheFrontReachesIt()
	{
		Play();
		Run("touch 120 250 120 100", "hold UpArrow", "wait 130");
		// Partway through the rise the barrier sits between the ground and its top; 60 frames
		// later it has risen the full ten units.
		Assert.InRange(Get("base").transform.position.y, 0.01f, 9);
		Run("wait 60");
		Assert.Equal(10, Get("base").transform.position.y, 3);
	}

	[Fact]
	public void PlatformLeftBehindMovesAheadOfTheOther()
	{
		Game.Start("world1");
		Run("hold UpArrow", "wait 120");
		Assert.Equal(80, Get("platform1").transform.position.x, 3);
		Run("wait 140");
		Assert.Equal(120, Get("platform2").transform.position.x, 3);
	}

	[Fact]
	public void LandingSoundStopsAfter15sAndStandbyOnCompletion()
	{
		Game.Start("LEVEL1");
		Run("wait 290");
		// landing.cs stops this sound after 15 seconds, which fall between the two checks.
		Assert.True(Get("landingsound").audio.isPlaying);
		Run("wait 20");
		Assert.False(Get("landingsound").audio.isPlaying);
		Assert.True(Get("plane").audio.isPlaying);
		Complete();
		Assert.False(Get("plane").audio.isPlaying);
	}

	[Fact]
	public void PauseScreenStopsResumesRetriesAndGoesHome()
	{
		Play();
		Run("click 740 430");
		Assert.True(JControlledCar.gamepause);
		Assert.Equal(0, Time.timeScale);
		Assert.False(Active("NewPlayareabtns"));
		Assert.True(Active("pausescreen"));
		// The first click mutes, as the volume of 0 below shows, and the second resumes, restoring
		// time scale 1.
		Run("click 520 200", "click 660 310");
		Assert.False(JControlledCar.gamepause);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(0, AudioListener.volume);
		Assert.True(Active("NewPlayareabtns"));
		Assert.False(Active("pausescreen"));
		// Retry reloads the level, so the car is back at z 0 and camview is 5.
		Run("hold UpArrow", "touch 120 250 120 100", "wait 20", "click 740 430", "click 400 200", "wait 1");
		Assert.Equal(5, JControlledCar.camview);
		Assert.Equal(0, Get("car").transform.position.z);
		Run("wait 110", "click 740 430", "click 300 200");
		Assert.Equal("Menu", Scene());
	}

	[Fact]
	public void PauseScreenIgnoresTapsWhileMoreGamesShows()
	{
		Play();
		// The click at 600 200 opens the more-games page; while it shows, the resume click at 660
		// 310 is ignored, and after back it works.
		Run("click 740 430", "click 600 200", "click 660 310");
		Assert.True(IntegerAdsManager.Instance.IsMoreGamesShowing);
		Assert.True(Active("pausescreen"));
		Run("back", "click 660 310");
		Assert.False(Active("pausescreen"));
	}
}
