/*
 * Plays the main GameScene through the StandIn Play harness: the splash, first-run and later-run
 * menu setup, sound, the info pop-up, links, tap to play, the scrolling road and its trigger
 * zones, the spawner, cities, pickups and power-ups, the crash and game-over screen, pause, the
 * bullet power, the scenery and the platform generator. Time moves only through "wait" steps,
 * WaitFor and Engine.Frame. State is read from PlayerPrefs, GameManager.Instance, object
 * positions, Text and the Log, and spawned objects are found by the "(Clone)" suffix that
 * instantiated copies carry.
 */
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameSceneTests : Play
{
	/// <summary>
	/// The road runs towards negative z, so a smaller Z means an object has moved towards and past
	/// the rider.
	/// </summary>
	static float Z(string name) { return Game.Find(name).transform.position.z; }
	static GameObject[] Clones() { return Engine.Objects.Where(g => g.name.EndsWith("(Clone)")).ToArray(); }

	[Fact]
	public void TheSplashShowsTheStoryboardThenOpensTheGame()
	{
		Start("splash");
		Assert.True(Shown("splashImage"));
		Assert.False(Shown("storyboard"));
		// After 2.1 s the storyboard has replaced the splash image.
		Do("wait 2.1");
		Assert.True(Shown("storyboard"));
		Assert.False(Shown("splashImage"));
		Assert.Contains("[sound] titleSound", Log);
		// At 6.4 s the first level is still loaded; by 6.6 s GameScene has taken its place.
		Do("wait 4.3");
		Assert.Equal(0, Application.loadedLevel);
		Do("wait 0.2");
		Assert.Equal("GameScene", Scene());
		Assert.True(Shown("tapToPlay"));
	}

	[Fact]
	public void TheMenuSetsUpAFirstRunAndShowsTheHighScoreOnLaterRuns()
	{
		// A first run stores these defaults and hides the high-score banner.
		Start("GameScene");
		Assert.Contains("[ad] interstitial at Home Screen", Log);
		Assert.Equal("true", PlayerPrefs.GetString("secondTimePlay"));
		Assert.Equal(1500, PlayerPrefs.GetInt("gurrCost"));
		Assert.Equal(8, PlayerPrefs.GetInt("milkSpan"));
		Assert.Equal(0.013f, GameManager.Instance.enviormentSpeed);
		Assert.Equal(1.4f, GameManager.Instance.spawnCycle);
		Assert.False(Shown("highScore") || Shown("scoreBanner"));
		Assert.False(Shown("gameScoreText") || Shown("pause") || Shown("infoPopUp"));

		// These prefs make the next open a later run: the high score shows as "SCORE : 120", and
		// isPlayClicked is reset to "no".
		Do("prefs HighScore_GameScore 120", "prefs totalLadoo 700", "prefs isPlayClicked yes");
		Reopen("GameScene");
		Assert.Equal("SCORE : 120", Text("highScore"));
		Assert.True(Shown("scoreBanner"));
		Assert.Equal(700, PlayerPrefs.GetInt("totalLadoo"));
		Assert.Equal("no", PlayerPrefs.GetString("isPlayClicked"));
		Do("click buttonEvents.shopClicked");
		Assert.Equal("shopScene", Scene());
		Assert.Equal("700", Text("laddooCount"));
	}

	[Fact]
	public void SoundOffIsKeptInIsMute()
	{
		Start("GameScene");
		Do("click buttonEvents.soundOnClicked soundOff");
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal("yes", PlayerPrefs.GetString("isMute"));
		Assert.False(Shown("soundOn"));
		Assert.True(Shown("soundOff"));

		// The mute is kept through a reopen, since volume is restored from isMute.
		Reopen("GameScene");
		Assert.Equal(0, AudioListener.volume);
		Assert.False(Shown("soundOn"));
		Do("click buttonEvents.soundOffClicked soundOn");
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal("no", PlayerPrefs.GetString("isMute"));
		Assert.True(Shown("soundOn"));
		Assert.False(Shown("soundOff"));
	}

	[Fact]
	public void TheInfoPopUpLocksTheMenuButtonsUntilClosed()
	{
		Start("GameScene");
		// While the pop-up is open the menu buttons stop taking clicks.
		Do("click buttonEvents.infoClicked");
		Assert.True(Shown("infoPopUp"));
		Assert.False(Game.Find("tapToPlay").GetComponent<Button>().interactable);
		Assert.False(Game.Find("info").GetComponent<Button>().interactable);
		Do("click buttonEvents.infoCrossClicked");
		Assert.False(Shown("infoPopUp"));
		Assert.True(Game.Find("tapToPlay").GetComponent<Button>().interactable);
		Assert.True(Game.Find("shop").GetComponent<Button>().interactable);
	}

	[Fact]
	public void TheLinksOpenTheirPages()
	{
		Start("GameScene");
		Do("click buttonEvents.fbLikeCLicked", "click buttonEvents.youtubeClicked");
		Assert.Contains("[OpenURL] https://www.facebook.com/ExampleRunnerOfficial?fref=ts", Log);
		Assert.Contains("[OpenURL] https://www.youtube.com/watch?v=EXAMPLEVIDEO", Log);
	}

	[Fact]
	public void TapToPlayTurnsTheCameraToTheRunAndRestartSkipsTheMenu()
	{
		Start("GameScene");
		// MAINDONE is "no" as soon as the menu hides and becomes "yes" within 1.2 s, once the
		// camera has turned to the run.
		Do("click buttonEvents.hide_MainMenu_Elements");
		Assert.False(Shown("tapToPlay") || Shown("likeFb") || Shown("info"));
		Assert.Equal("no", PlayerPrefs.GetString("MAINDONE"));
		Assert.True(WaitFor(() => PlayerPrefs.GetString("MAINDONE") == "yes", 1.2f));
		Assert.True(Shown("gameScoreText") && Shown("pause") && Shown("pranthaText"));
		Assert.True(WaitFor(() => PlayerPrefs.GetString("isPlayClicked") == "yes", 1.2f));
		Transform camera = Camera.main.transform;
		Assert.Equal(-0.04f, camera.position.x, 3);
		// The camera ends with no rotation; |w| is compared because q and -q describe the same
		// rotation.
		Assert.Equal(1, System.Math.Abs(camera.rotation.w), 3);

		// Restart goes straight into the run, so the tap-to-play button never shows.
		Do("click buttonEvents.restartClicked", "wait 0");
		Assert.False(Shown("tapToPlay"));
		Assert.True(WaitFor(() => PlayerPrefs.GetString("MAINDONE") == "yes", 1.2f));
	}

	[Fact]
	public void TheRunScrollsTheRoadAndTheZoneClearsWhatPassesAndLaysSlabsAhead()
	{
		// A run whose rider, left in the middle lane, meets nothing for seven seconds.
		TapToPlay(7);
		float mountain = Z("mountains");
		GameControlScript road = (GameControlScript)Game.Script("GameControlScript");
		// The first slab, house1, is cleared as it passes and laid again behind house4: 1.4
		// further along z.
		Assert.True(WaitFor(() => road.currentSlabs[3].name == "house1", 1));
		Assert.Equal(new[] { "house2", "house3", "house4", "house1" }, road.currentSlabs.Select(g => g.name));
		Assert.Equal(Z("house4") + 1.4f, Z("house1"), 3);
		Assert.True(Z("mountains") < mountain);

		System.Collections.Generic.HashSet<GameObject> seen = new System.Collections.Generic.HashSet<GameObject>();
		// Each frame is checked, so an object with a collider is never left behind z -0.4, the
		// zone past the rider.
		for (int i = 0; i < 10 * 60; i++)
		{
			Engine.Frame();
			seen.UnionWith(Clones().Where(g => g.GetComponent<ObstacleScript>() != null));
			Assert.DoesNotContain(Engine.Objects, g => g.GetComponent<BoxCollider>() != null && g.transform.position.z < -0.4f);
		}
		Assert.True(seen.Count >= 5);
		// A destroyed object compares equal to null, so at least three of the obstacles seen were
		// cleared during the run.
		Assert.True(seen.Count(g => g == null) >= 3);
	}

	[Fact]
	public void TheScoreCountsEachFrameOfTheRunAndTheArrowsChangeLanes()
	{
		Start("GameScene");
		// Before tap to play no score is counted.
		Do("wait 1");
		Assert.Equal(0, PlayerPrefs.GetInt("scores"));
		Do("click buttonEvents.hide_MainMenu_Elements");
		Assert.True(WaitFor(() => PlayerPrefs.GetString("MAINDONE") == "yes", 2));
		int score = PlayerPrefs.GetInt("scores");
		Do("wait 0.5");
		// 0.5 s of waiting adds 30, one point per frame.
		Assert.Equal(score + 30, PlayerPrefs.GetInt("scores"));
		Assert.Equal((score + 30).ToString(), Text("gameScoreText"));
		Do("set GameManager.isScoreMultiplierOn true");
		// The set step adds 5 to the score, which the test expects with the multiplier on.
		Assert.Equal(score + 35, PlayerPrefs.GetInt("scores"));

		// The lanes are at x -0.123, -0.029 and 0.058, and the rider starts in the middle one.
		// Left from there reaches the left lane; a second left stays put.
		Do("key LeftArrow");
		Assert.Equal(-0.123f, Game.Find("StandardRun").transform.position.x);
		Do("key LeftArrow");
		Assert.Equal(-0.123f, Game.Find("StandardRun").transform.position.x);
		// Three rights from the left lane end in the right lane, so the third press has no effect.
		Do("key RightArrow", "key RightArrow", "key RightArrow");
		Assert.Equal(0.058f, Game.Find("StandardRun").transform.position.x);
	}

	[Fact]
	public void TheSpawnerPlacesObstaclesInLanesAndVehiclesOnAMovingCycle()
	{
		TapToPlay();
		// Moving the spawn point to z 2.8 lets the test check that every wave appears there, in
		// one of the three lanes, with one to three obstacles.
		Do("set SpawnObstacleScript.generation_z_axis 2.8");
		Assert.True(WaitFor(() => Clones().Length > 0, 1.5f));
		Assert.All(Clones(), g => Assert.Equal(2.8, g.transform.position.z, 1));
		Assert.All(Clones(), g => Assert.Contains(g.transform.position.x, new[] { -0.123f, -0.029f, 0.058f }));
		Assert.InRange(Clones().Length, 1, 3);

		string[] vehicles = { "bus(Clone)", "truck(Clone)", "bhoond(Clone)" };
		GameObject[] pair = { };
		for (int cycle = 0; cycle < 10 && pair.Length < 2; cycle++)
		{
			// Setting showMoving starts a vehicle cycle, and the script sets it back to "no" once
			// the vehicles are out.
			Do("prefs showMoving yes");
			Assert.True(WaitFor(() => PlayerPrefs.GetString("showMoving") == "no", 1.5f));
			Assert.Contains(Clones(), g => vehicles.Contains(g.name));
			// During a vehicle cycle nothing but vehicles appears near the spawn point.
			Assert.DoesNotContain(Clones(), g => !vehicles.Contains(g.name) && g.transform.position.z > 2.7f);
			// Up to ten cycles are tried until two bhoond vehicles are on the road at once; they
			// must share a z, side by side.
			pair = Clones().Where(g => g.name == "bhoond(Clone)").ToArray();
		}
		Assert.Equal(pair[0].transform.position.z, pair[1].transform.position.z);
	}

	[Fact]
	public void CitiesShowAsTheScorePassesTheirThresholds()
	{
		TapToPlay();
		Assert.False(Shown("amr") || Shown("junction"));
		// 4990 is enough for the second city, with its junction shown but not yet arrived; 25000
		// brings the third, and the second city's scenery is hidden.
		Do("set PlayerControl.score 4990");
		Assert.True(WaitFor(() => PlayerPrefs.GetInt("cityNumber") == 2, 5));
		Assert.True(Shown("amr") && Shown("junction"));
		Assert.Equal("no", PlayerPrefs.GetString("isJunctionArrived"));
		Do("set PlayerControl.score 25000");
		Assert.True(WaitFor(() => PlayerPrefs.GetInt("cityNumber") == 3, 5));
		Assert.True(Shown("kapu"));
		Assert.False(Shown("amr"));
	}

	// Steers into the lane of the first pickup of that name once it is close, as a player would.
	static void Catch(string name)
	{
		GameObject pickup = null;
		// Waits up to 30 s for a pickup of that name to come within z 1.6. The assignment inside
		// the lambda keeps the object found.
		Assert.True(WaitFor(() => (pickup = Clones().FirstOrDefault(g => g.name == name)) != null && pickup.transform.position.z < 1.6f, 30));
		float x = pickup.transform.position.x;
		// -0.07 and 0.01 lie between the lane centres, so one press from the middle lane reaches
		// the pickup's lane.
		if (x < -0.07f) Do("key LeftArrow");
		if (x > 0.01f) Do("key RightArrow");
		// Half a second lets the pickup reach the rider.
		Do("wait 0.5");
	}

	[Fact]
	public void PranthasAndLaddusAreCounted()
	{
		TapToPlay();
		// Left in the middle lane, the rider picks up three laddus within 2 s.
		Assert.True(WaitFor(() => PlayerPrefs.GetInt("ladduCount") == 3, 2));
		Catch("pranthas(Clone)");
		Assert.Equal(1, PlayerPrefs.GetInt("pranthaCount"));
		Assert.Equal("1", Text("pranthaText"));
	}

	[Fact]
	public void AirLaddusComeAndCountOnlyWhileMilkIsOn()
	{
		TapToPlay();
		Do("set GameManager.isMilkOn true");
		Assert.True(WaitFor(() => Clones().Any(g => g.name == "Powerup(Clone)"), 2.5f));
		// With milk on, the air laddus come at y 0.15, above the road, and nine packages are set.
		Assert.Equal(0.15f, Clones().First(g => g.name == "Powerup(Clone)").transform.position.y);
		Assert.Equal(9, GameManager.Instance.ladooPacakges);
		int laddus = PlayerPrefs.GetInt("ladduCount");
		Catch("Powerup(Clone)");
		Assert.Equal(laddus + 1, PlayerPrefs.GetInt("ladduCount"));
	}

	[Fact]
	public void TheMagnetPullsLaddusFromTheNextLaneWhileGurrIsOn()
	{
		TapToPlay();
		Do("set GameManager.isGuddOn true");
		// Gurr turns on the rider's sphere collider, which pulls laddus from the next lane;
		// turning gurr off turns it off again.
		Assert.True(Game.Find("StandardRun").GetComponent<SphereCollider>().enabled);
		Assert.True(WaitFor(() => PlayerPrefs.GetInt("ladduCount") == 6, 2.5f));
		Do("set GameManager.isGuddOn false");
		Assert.False(Game.Find("StandardRun").GetComponent<SphereCollider>().enabled);
	}

	// Plays the run until the player crashes and the game is over.
	static void PlayToGameOver()
	{
		TapToPlay();
		// A rider left alone crashes within 30 s.
		Assert.True(WaitFor(() => GameManager.Instance.isGameOver, 30));
	}

	[Fact]
	public void ACrashShakesSlowsAndEndsTheRunTwoSecondsLater()
	{
		TapToPlay();
		float speed = 0, crashTime = 0;
		// The speed is recorded each frame until the hit effect appears, so the test can check
		// that the crash halves it.
		Assert.True(WaitFor(() =>
		{
			if (Clones().Any(g => g.name == "hitEffect(Clone)")) return true;
			speed = GameManager.Instance.enviormentSpeed;
			return false;
		}, 30));
		crashTime = Time.time;
		Assert.Equal(speed / 2, GameManager.Instance.enviormentSpeed);
		Vector3 camera = Camera.main.transform.position;
		Do("wait 0.1");
		// 0.1 s after the crash the camera has moved from where it was: the shake.
		Assert.NotEqual(camera, Camera.main.transform.position);
		Assert.False(Shown("gameOverScreen"));
		Assert.True(WaitFor(() => Shown("gameOverScreen"), 2.1f));
		// The precision of 1 rounds both to tenths, so the game-over screen must come about 2 s
		// after the crash.
		Assert.Equal(2, Time.time - crashTime, 1);
		Do("wait 0");
		int score = PlayerPrefs.GetInt("GameScore");
		Assert.True(score > 0);
		Assert.Equal(score.ToString(), Text("ScoresF"));
		// On fresh prefs the run's score is also the high score. The three laddus picked up are
		// added to totalLadoo, and the run's count is reset.
		Assert.Equal(score, PlayerPrefs.GetInt("HighScore_GameScore"));
		Assert.Equal(3, PlayerPrefs.GetInt("totalLadoo"));
		Assert.Equal(0, PlayerPrefs.GetInt("ladduCount"));
		Assert.Equal("3", Text("ladduCountB"));
	}

	[Theory]
	[InlineData("homeClicked", "GameScene")]
	[InlineData("upgradeClicked", "shopScene")]
	[InlineData("addClicked", "shopScene")]
	[InlineData("playClicked", "GameScene")]
	public void TheGameOverButtonsGoOn(string button, string scene)
	{
		PlayToGameOver();
		// The 2.1 s wait lets the game-over screen come up before its button is clicked; "wait 0"
		// runs the frame in which the new scene loads.
		Do("wait 2.1", "click gameOverScript." + button, "wait 0");
		Assert.Equal(scene, Scene());
		if (button == "homeClicked") Assert.True(Shown("tapToPlay"));
		if (button == "playClicked") Assert.True(WaitFor(() => PlayerPrefs.GetString("MAINDONE") == "yes", 1.2f));
		if (button == "upgradeClicked") Assert.True(Shown("upgradePanel"));
		if (button == "addClicked") Assert.True(Shown("buyPanel"));
	}

	[Fact]
	public void PauseStopsTheWorldUntilResumedAndMenuGoesBackToTheMenu()
	{
		TapToPlay();
		Do("click buttonEvents.pauseAction pause");
		// A time scale of 0 stops the road and the score, as the 1 s wait shows.
		Assert.Equal(0, Time.timeScale);
		Assert.True(Shown("pauseObjects"));
		Assert.False(Shown("pause"));
		float slab = Z("house3");
		int score = PlayerPrefs.GetInt("scores");
		Do("wait 1");
		Assert.Equal(slab, Z("house3"));
		Assert.Equal(score, PlayerPrefs.GetInt("scores"));

		Do("click buttonEvents.resumeAction pause");
		Assert.Equal(1, Time.timeScale);
		// Resuming puts the time scale and the speed back to their values before the pause.
		Assert.Equal(0.013f, GameManager.Instance.enviormentSpeed);
		Assert.False(Shown("pauseObjects"));
		Assert.True(Shown("pause"));
		Assert.True(Z("house3") < slab);

		// Menu leaves the run and shows the tap-to-play menu again.
		Do("click buttonEvents.menuClicked", "wait 0");
		Assert.True(Shown("tapToPlay"));
		Assert.Equal("no", PlayerPrefs.GetString("MAINDONE"));
	}

	[Fact]
	public void TheBulletPowerClearsObstaclesAndSpeedsUpForTenSeconds()
	{
		TapToPlay();
		// With no bullets nothing fires and the speed stays 0.013.
		Do("wait 2.5");
		Assert.Equal(0, PlayerPrefs.GetInt("bulletsNumber"));
		Assert.Equal(0.013f, GameManager.Instance.enviormentSpeed);

		Start("GameScene");
		// With two bullets the button shows at the start, and the bullet then fires without a
		// click once an obstacle is on the road.
		Do("prefs bulletsNumber 2", "click buttonEvents.hide_MainMenu_Elements");
		Assert.True(WaitFor(() => PlayerPrefs.GetString("MAINDONE") == "yes", 2));
		Assert.True(Shown("bulletButton"));
		Assert.Equal("2", Text("bulletCount"));
		Assert.True(WaitFor(() => Clones().Length > 0, 1.5f));
		GameObject obstacle = Clones()[0];

		Assert.True(WaitFor(() => PlayerPrefs.GetString("bulletActivated") == "yes", 1));
		Do("wait 0");
		Assert.True(obstacle == null);
		// The bullet clears the obstacle, the speed becomes 0.013 × 3.5 = 0.0455, one bullet is
		// used, and the button is locked.
		Assert.Equal(0.013f * 3.5f, GameManager.Instance.enviormentSpeed);
		Assert.Equal(1, PlayerPrefs.GetInt("bulletsNumber"));
		Assert.Equal("1", Text("bulletCount"));
		Assert.False(Game.Find("bulletButton").GetComponent<Button>().interactable);

		float activated = Time.time;
		Assert.True(WaitFor(() => GameManager.Instance.enviormentSpeed == 0.013f, 10.1f));
		// A precision of 0 rounds to whole seconds, so the speed must come back between about 9.5
		// s and 10.5 s after firing.
		Assert.Equal(10, Time.time - activated, 0);
		Assert.Equal("no", PlayerPrefs.GetString("bulletActivated"));
	}

	[Fact]
	public void TheSceneryKeepsMovingAndPulsing()
	{
		Start("GameScene");
		Material sky = Game.Find("backgroundQuad").renderer.material;
		Color before = sky.color;
		Vector3 icon = Game.Find("powerUpIcon").transform.localScale;
		Quaternion bike = Game.Find("bulletModel").transform.rotation, tyre = Game.Find("tyre").transform.rotation;
		float mountain = Z("mountains"), platform = Z("platform1");
		Do("wait 0.5");
		// The sky's blue grows as time / 5 and the water texture scrolls at time × 0.5, both
		// tracking Time.time.
		Assert.Equal(Time.time / 5, sky.color.b, 4);
		Assert.NotEqual(before, sky.color);
		Assert.Equal(Time.time * 0.5f, Game.Find("tubeWellWater").renderer.material.mainTextureOffset.x, 4);
		Assert.NotEqual(icon, Game.Find("powerUpIcon").transform.localScale);
		Assert.NotEqual(bike, Game.Find("bulletModel").transform.rotation);
		Assert.NotEqual(tyre, Game.Find("tyre").transform.rotation);
		Assert.Equal(0.4f, Game.Find("bulletModel").GetComponent<Animation>()["idleBullet"].speed);
		// In the menu the mountains stay still while the platforms move; after tap to play the
		// mountains move too.
		Assert.Equal(mountain, Z("mountains"));
		Assert.True(Z("platform1") < platform);

		Assert.False(Shown("multiplierEffect"));
		Do("set GameManager.isScoreMultiplierOn true");
		Assert.True(Shown("multiplierEffect"));
		Vector3 multiplier = Game.Find("multiplierEffect").transform.localScale;
		Do("wait 0.5");
		Assert.NotEqual(multiplier, Game.Find("multiplierEffect").transform.localScale);

		Do("click buttonEvents.hide_MainMenu_Elements", "wait 1.1");
		Assert.True(Z("mountains") < mountain);
	}

	[Fact]
	public void PlatformGeneratorLaysADestroyedPlatformAfterTheOneBefore()
	{
		Start("GameScene");
		// Flagging a platform destroyed makes the generator lay it 1.4 beyond the platform before
		// it and clear the flag: platform1 goes after platform4, and platform3 after platform2.
		Do("set TriggerZone_PlatformsScript.isPlatformDestroyed1 true");
		Assert.Equal(Z("platform4") + 1.4f, Z("platform1"), 3);
		Assert.False(((TriggerZone_PlatformsScript)Game.Script("TriggerZone_PlatformsScript")).isPlatformDestroyed1);
		Do("set TriggerZone_PlatformsScript.isPlatformDestroyed3 true");
		Assert.Equal(Z("platform2") + 1.4f, Z("platform3"), 3);
	}

	[Fact]
	public void ABusOrTruckPassingFrightensTheRider()
	{
		TapToPlay();
		// Up to 40 vehicle cycles of 1.4 s are tried, with a restart after any crash, until a
		// passing bus or truck plays the fright sound.
		for (int i = 0; i < 40 && !Log.Contains("[sound] ohMainDarrGyi"); i++)
		{
			if (GameManager.Instance.isGameOver) Do("click buttonEvents.restartClicked", "wait 1.2");
			Do("prefs showMoving yes", "wait 1.4");
		}
		Assert.Contains("[sound] ohMainDarrGyi", Log);
	}
}
