// The scenes the scripts load by name, built in code: the objects the scripts find by tag or name,
// the components they get and the fields the inspector would set. Art is left out.
using System;
using StandIn;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Game.Start calls this only while Engine.Levels is empty. A second call would list each name
	/// twice in Engine.Levels, while the builder dictionary would still keep one entry per name.
	/// </summary>
	public static void Register()
	{
		Engine.AddScene("splash", Splash);
		Engine.AddScene("GameScene", GameScene);
		Engine.AddScene("shopScene", Shop);
		// The scene name and the object name can differ: the "Disclaimr" scene builds one object
		// named "disclaimer". Each lambda drops the script that Screen returns.
		Engine.AddScene("competetionInfo", () => Screen<competetionInfo>("competetionInfo"));
		Engine.AddScene("Disclaimr", () => Screen<disclaimerScript>("disclaimer"));
		Engine.AddScene("loginScene", Login);
		Engine.AddScene("registerScene", RegisterScene);
		Engine.AddScene("highScore", () => Screen<leaderBoardScript>("leaderBoard"));
		Engine.AddScene("C#", Samples);
	}

	// A screen of the competition: its script, with a sound source, on one object.
	static T Screen<T>(string name) where T : Component
	{
		T script = Add<T>(name);
		script.gameObject.AddComponent<AudioSource>();
		// FillAll comes last in every builder. Fill skips any field that already holds an object,
		// so only the fields left empty by the builder get blanks.
		Game.FillAll();
		return script;
	}

	static void Login()
	{
		login script = Add<login>("login");
		// Both pop-ups start inactive, as children of the login object. Game.Find still reaches
		// them by name, because it prefers active objects but does not skip inactive ones.
		script.emptyData = Obj("emptyData", script.transform, "Untagged", false);
		script.checkPopUp = Obj("checkPopUp", script.transform, "Untagged", false);
		Game.FillAll();
	}

	static void RegisterScene()
	{
		registerScript script = Add<registerScript>("register");
		script.gameObject.AddComponent<AudioSource>();
		script.checkPopUp = Obj("checkPopUp", script.transform, "Untagged", false);
		Game.FillAll();
	}

	/// <summary>
	/// Scene objects are made while Engine.LoadScene runs a builder. The engine holds back Awake
	/// and OnEnable until the builder returns, then calls them for each new object that is active
	/// in the hierarchy. A zero localPosition puts a child at its parent's origin.
	/// </summary>
	static GameObject Obj(string name, Transform parent = null, string tag = "Untagged", bool active = true)
	{
		GameObject go = new GameObject(name) { tag = tag };
		go.transform.parent = parent;
		go.transform.localPosition = Vector3.zero;
		go.SetActive(active);
		return go;
	}

	static T Add<T>(string name, Transform parent = null) where T : Component
	{
		return Obj(name, parent).AddComponent<T>();
	}

	static Text Label(string name, Transform parent = null, string text = "", string tag = "Untagged")
	{
		Text label = Add<Text>(name, parent);
		label.text = text;
		label.tag = tag;
		return label;
	}

	static Button Btn(string name, Transform parent = null, string tag = "Untagged")
	{
		Button button = Add<Button>(name, parent);
		button.tag = tag;
		button.gameObject.AddComponent<Image>();
		return button;
	}

	/// <summary>
	/// This sets world position and rotation, with no turn about z. It returns the same object, so
	/// calls can nest, as in At(Obj(...), x, y, z).
	/// </summary>
	static GameObject At(GameObject go, float x, float y, float z, float turnX = 0, float turnY = 0)
	{
		go.transform.position = new Vector3(x, y, z);
		go.transform.rotation = Quaternion.Euler(turnX, turnY, 0);
		return go;
	}

	static BoxCollider Box(GameObject go, float x, float y, float z, bool trigger = false)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = new Vector3(x, y, z);
		box.isTrigger = trigger;
		return box;
	}

	/// <summary>
	/// Fields are set by name here for scripts whose type is known only at run time (the shop rows)
	/// or that have many fields of one pattern (the spawner's cities). A name that the type lacks
	/// makes GetField return null, and SetValue then throws.
	/// </summary>
	static void Set(object script, string field, object value)
	{
		script.GetType().GetField(field).SetValue(script, value);
	}

	// The shop: tabs for upgrades, the bullet and laddoo packs, with their counts and pop-ups.
	static void Shop()
	{
		shopScript shop = Add<shopScript>("shop");
		// Every script in the shop gets these two Text objects and the one notEnough pop-up, so
		// all of them show and change the same counts.
		Text laddoos = Label("laddooCount"), pranthas = Label("pranthaCount");
		GameObject notEnough = Obj("notEnoughPopUp", active: false);
		shop.upgradeObjects = Obj("upgradePanel");
		shop.purchaseObjects = Obj("purchasePanel");
		shop.buyObjects = Obj("buyPanel");
		shop.upgradeButton = Btn("upgradeTab");
		shop.purchaseButton = Btn("purchaseTab");
		shop.buyButton = Btn("buyTab");
		shop.ladduCountText = laddoos;
		shop.pranthaCountText = pranthas;
		shop.popUp = notEnough;

		string[] rows = { "lassi", "butter", "ghee", "gurr", "milk" };
		// The two arrays are paired by index, so they must keep the same length and order. For
		// example, i = 2 gives the object "gheeRow", which carries buyLaddoScript.
		Type[] scripts = { typeof(upgradeScript), typeof(upgradeButter), typeof(buyLaddoScript), typeof(upgradeGurr), typeof(upgradeMilk) };
		for (int i = 0; i < rows.Length; i++)
		{
			GameObject row = Obj(rows[i] + "Row", shop.upgradeObjects.transform);
			Component script = row.AddComponent(scripts[i]);
			// Each type in the scripts array must declare public fields named ladduCountText and
			// internetPopUp, or Set throws.
			Set(script, "ladduCountText", laddoos);
			Set(script, "internetPopUp", notEnough);
			// The prefix keeps the rows' blanks apart: a field X on the ghee row gets a blank
			// named "ghee.X", under that row. The later FillAll finds these fields already filled
			// and leaves them alone.
			Game.Fill(script, rows[i] + ".", row.transform);
		}

		purchaseScript bullets = Add<purchaseScript>("bullets", shop.purchaseObjects.transform);
		bullets.ladduCountText = laddoos;
		bullets.popup = notEnough;

		buyLadoo packs = Add<buyLadoo>("packs", shop.buyObjects.transform);
		packs.laddooCountText = laddoos;
		packs.pranthaCountText = pranthas;
		// This pop-up is made active, unlike notEnoughPopUp.
		packs.popup = Obj("purchaseFailedPopUp", shop.buyObjects.transform);
		Add<SmartIAPListener>("SmartIAP");
		Game.FillAll();
	}

	// The splash: its image, then the storyboard and title sound, then the game.
	static void Splash()
	{
		Add<splashScreen>("splash").gameObject.AddComponent<AudioSource>();
		Game.FillAll();
	}

	// A prefab that ObstacleScript moves as its tag says, turned so that it comes toward the player.
	// Where the trigger zone destroys a collider's parent too, the collider is a child (childTag).
	static GameObject Obstacle(string name, string tag, float turnX, float turnY, string childTag, float width = 0.06f, float height = 0.1f)
	{
		// Every obstacle root sits at y -0.11, the height of the player and the laddu rows, and
		// carries the tag that ObstacleScript reads.
		GameObject root = At(Obj(name, null, tag), 0, -0.11f, 0, turnX, turnY);
		root.AddComponent<ObstacleScript>();
		// When childTag is null, the box goes on the root itself (trolley, gadda, barrierLow).
		// Otherwise a child named, for example, "busCollider", with tag "bus", carries it.
		GameObject body = childTag == null ? root : Obj(name + "Collider", root.transform, childTag);
		// The child's rotation is reset so that its box is not turned along with the root.
		if (body != root) body.transform.rotation = Quaternion.identity;
		Box(body, width, height, 0.08f);
		// Once taken out of Engine's object list, the prefab's scripts never run and its box never
		// touches anything. Only copies made by Instantiate take part in play.
		Engine.MakePrefab(root);
		return root;
	}

	// A row of laddus, named "Laddu" as bulletCollision collects them, coming down a lane.
	static void LadduRow(string name, float lane, float z)
	{
		// The lane x matches PlayerControl's lanes: -0.029 is the middle lane and 0.058 the right
		// lane.
		GameObject row = At(Obj(name, null, "ladooParent"), lane, -0.11f, z);
		row.AddComponent<moveLaddu>();
		for (int i = 0; i < 3; i++)
		{
			GameObject laddu = Obj("Laddu", row.transform, "Laddu");
			// The laddus are 0.15 apart along z. For ladduRow, which is not turned, this gives
			// world z 2.0, 2.15 and 2.30.
			laddu.transform.localPosition = new Vector3(0, 0, i * 0.15f);
			laddu.AddComponent<rotateLaddu>();
			Box(laddu, 0.04f, 0.04f, 0.04f);
		}
	}

	// The game: the main menu, the run (road, spawner, trigger zone, player, scenery), the HUD,
	// pause and the game-over screen.
	static void GameScene()
	{
		buttonEvents events = Add<buttonEvents>("buttonEvents");
		// The clip is made here and shared with the AudioSource. Fill then finds gameBackground
		// filled and adds no second clip.
		events.gameBackground = new AudioClip { name = "gameBackground" };
		events.gameObject.AddComponent<AudioSource>().clip = events.gameBackground;
		Btn("soundOn", null, "soundon");
		Btn("soundOff", null, "soundoff");
		Btn("tapToPlay", null, "tapplay");
		Btn("likeFb", null, "likefb");
		Btn("shareFb", null, "sharefb");
		Btn("shareLeader", null, "shareleader");
		Btn("shop", null, "shopBtn");
		Btn("info", null, "infoBtn");
		Obj("infoPopUp", null, "infoObjects");
		Btn("pause", null, "pause");
		Btn("resume", null, "resume");
		Obj("pauseObjects", null, "pauseObjects");
		Text score = Label("gameScoreText", null, "0", "gameScoreText");
		Text laddus = Label("ladduText", null, "0", "ladduText");
		Text pranthas = Label("pranthaText", null, "0");
		events.pranthaText = pranthas.gameObject;
		events.ladduText = laddus.gameObject;
		events.internetPopUp = Obj("internetPopUp", null, "Untagged", false);
		events.bulletButton = Btn("bulletButton").gameObject;
		events.bulletCount = Label("bulletCount");
		events.highScore = Label("highScore");
		events.multiplierEffect_ = Add<multiPlierScaling>("multiplierEffect").gameObject;
		events.multiplierEffect_.tag = "multiplierEffect";
		Add<powerupScaling>("powerUpIcon");

		GameObject camera = At(Obj("Main Camera", null, "MainCamera"), 0, -0.05f, 0.9f);
		events.MAINCAMERA = camera.AddComponent<Camera>();
		camera.AddComponent<CameraControl>();
		// sky.camera and events.MAINCAMERA are the same Camera.
		backgroundColorChange sky = camera.AddComponent<backgroundColorChange>();
		sky.camera = events.MAINCAMERA;
		sky.quad_ = Obj("backgroundQuad");
		sky.quad_.AddComponent<Renderer>();

		GameObject gameOver = Obj("gameOverScreen", null, "Untagged", false);
		gameOverScript screen = gameOver.AddComponent<gameOverScript>();
		// PlayerControl.gameOver activates gameOverScreen. loadingScreen stays inactive even then,
		// since it is inactive itself.
		screen.loadingScreen = Obj("loadingScreen", gameOver.transform, "Untagged", false);

		// An x of -0.029 is lane 1 of PlayerControl.lanes, the lane it starts in, so the first
		// Update leaves x unchanged.
		GameObject player = At(Obj("StandardRun", null, "Player"), -0.029f, -0.11f, 1.1f);
		events.gamePlayer = player;
		PlayerControl control = player.AddComponent<PlayerControl>();
		control.scoreText = score;
		control.gameOverScreen = gameOver;
		player.AddComponent<MagnetPowerScript>();
		player.AddComponent<destroyLaddu>().ladduCountText = laddus;
		player.AddComponent<AudioSource>();
		Box(player, 0.06f, 0.6f, 0.1f, true);
		// The player has two triggers. Engine reports each overlapping pair of colliders on its
		// own, so an obstacle that overlaps both the box and the sphere gives the player's scripts
		// two OnTriggerEnter calls.
		player.AddComponent<SphereCollider>().radius = 0.3f;
		player.GetComponent<SphereCollider>().isTrigger = true;
		// The child has its own trigger, so bulletCollision and its AudioSource get the calls for
		// this smaller box alone.
		GameObject rider = Obj("bulletCollider", player.transform, "bulletCollider");
		Box(rider, 0.05f, 0.1f, 0.08f, true);
		rider.AddComponent<bulletCollision>().pranthaText = pranthas;
		rider.AddComponent<AudioSource>();
		Obj("centerofmass", player.transform, "centerofmass");

		GameObject bullet = At(Obj("bullet"), 0.058f, -0.1f, 2.5f);
		bullet.AddComponent<bulletMovement>();
		GameObject bike = Obj("bulletModel", bullet.transform);
		bike.AddComponent<bulletRotation>();
		bike.AddComponent<Animation>();
		Obj("tyre", bike.transform).AddComponent<rotatetyres>();
		screen.bullet = bullet;

		// The zone sits at z -0.3, behind the camera at 0.9 and the player at 1.1. Its width of 8
		// spans every lane.
		GameObject zone = At(Obj("TriggerZone_Platforms", null, "backgroundCollider"), 0, -0.1f, -0.3f);
		zone.AddComponent<TriggerZone_PlatformsScript>();
		Box(zone, 8, 1, 0.1f, true);
		GameObject sound = At(Obj("soundCollider", null, "soundCollider"), 0, -0.11f, 2.2f);
		sound.AddComponent<movingColliderScirpt>();
		sound.AddComponent<AudioSource>();
		Box(sound, 0.4f, 0.2f, 0.05f, true);

		GameControlScript road = Add<GameControlScript>("GameControlUI");
		road.enviormentSlabs = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			// The slabs start at z 0.7, 2.1, 3.5 and 4.9. The 90° turn about x lays the box's y
			// size of 1.4 along z, equal to the spacing.
			GameObject slab = At(Obj("house" + (i + 1), null, "house" + (i + 1)), 0, -0.2f, 0.7f + 1.4f * i, 90);
			slab.AddComponent<GroundControl>();
			Box(slab, 0.4f, 1.4f, 0.02f);
			road.enviormentSlabs[i] = slab;
		}
		// Array.Clone gives currentSlabs an array of its own holding the same four GameObjects,
		// all laid in road order. GameControlScript's later changes to currentSlabs therefore
		// leave the pool array as it is.
		road.currentSlabs = (GameObject[])road.enviormentSlabs.Clone();
		LadduRow("ladduRow", -0.029f, 2.0f);
		LadduRow("ladduRowRight", 0.058f, 2.6f);

		PlatformGenerator platforms = Add<PlatformGenerator>("platformGenerator");
		GameObject[] platform = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			// The platforms start at z 0, 1.4, 2.8 and 4.2, each turned -90° about x.
			platform[i] = At(Obj("platform" + (i + 1)), 0, -0.25f, 1.4f * i, -90);
			platform[i].AddComponent<PlatfromMovmentScript>().objectSpeed = 0.013f;
		}
		platforms.platform1 = platform[0];
		platforms.platform2 = platform[1];
		platforms.platform3 = platform[2];
		platforms.platform4 = platform[3];

		GameObject mountains = At(Obj("mountains"), -3.03f, -2.28f, 24.96f, 0, 180);
		mountains.AddComponent<mountainScript>();
		GameObject edge = Obj("mountainEdge", mountains.transform, "mountainleft");
		edge.transform.rotation = Quaternion.identity;
		Box(edge, 1, 5, 0.2f);
		GameObject well = Obj("tubeWellWater");
		well.AddComponent<Renderer>();
		well.AddComponent<TubeWellMeshh>().xScrollSpeed = 0.5f;

		SpawnObstacleScript spawner = Add<SpawnObstacleScript>("spawner");
		spawner.generation_z_axis = 3;
		// In the Obstacle calls below, the tag on the root and the tag on its collider child can
		// differ. For example, bhoond has root tag "bhoondParent" with a "bhoond" child, and
		// barrierHigh's child is tagged "colliderGameOver".
		spawner.BusObstacle = Obstacle("bus", "bus", 0, 180, "bus", 0.15f);
		spawner.TruckObstacle = Obstacle("truck", "truck", 0, -90, "truck", 0.15f);
		spawner.bhoondObstacle = Obstacle("bhoond", "bhoondParent", 0, 0, "bhoond");
		spawner.TractorObstacle = Obstacle("tractor", "tractor", 0, 0, "tractor");
		spawner.RediObstacle = Obstacle("redi", "redi", 90, 0, "redi");
		// rediSide differs from redi only in its name.
		spawner.RediSideObstacle = Obstacle("rediSide", "redi", 90, 0, "redi");
		spawner.trolleyObstacle = Obstacle("trolley", "trolley", 90, 0, null);
		spawner.manjiObtsacle = Obstacle("manji", "manji", 0, 0, "manji");
		spawner.GaddaObstacle = Obstacle("gadda", "gadda", 0, 0, null);
		spawner.scarecrowObstacle = Obstacle("scarecrow", "scarecrow", 90, 0, "scarecrow");
		spawner.boriEscape = Obstacle("boriEscape", "boriEscape", -90, 0, "boriEscape");
		spawner.boriNoEscape = Obstacle("boriNoEscape", "boriNoEscape", -90, 0, "boriNoEscape");
		spawner.gateObstacle = Obstacle("gate", "gate", -90, 0, "gate", 0.5f, 0.8f);
		spawner.gate2Obstacle = Obstacle("gate2", "gate2", 90, 0, "gate2", 0.3f);
		spawner.BarrierHighObstacle = Obstacle("barrierHigh", "barrierHigh", 0, -90, "colliderGameOver");
		spawner.BarrierLowObstacle = Obstacle("barrierLow", "colliderBarrierLow", 0, 90, null);
		spawner.tubeWellObstacle = Obstacle("tubewell", "tubewell", 0, 0, "tubewell");
		spawner.pranthas = Obstacle("pranthas", "prantha", -45, 0, "prantha");
		// This prefab has moveLaddu but no ObstacleScript. It is not placed by At, so it sits at
		// the origin.
		spawner.AirLadoo = Obj("Powerup", null, "Laddu");
		spawner.AirLadoo.AddComponent<moveLaddu>();
		Box(spawner.AirLadoo, 0.04f, 0.04f, 0.04f);
		Engine.MakePrefab(spawner.AirLadoo);
		// The junction is not made a prefab, so it stays in the scene at z 6.595 and its
		// ObstacleScript runs from the first frame.
		spawner.junction = At(Obj("junction", null, "junction"), 0.02f, 0, 6.595f, 0, -90);
		spawner.junction.AddComponent<ObstacleScript>();
		Box(spawner.junction, 0.2f, 0.1f, 0.4f);
		foreach (string city in new[] { "amr", "kapu", "jal", "phg", "banga", "nawan", "balac", "ropar", "mohali", "chd" })
			Set(spawner, city, At(Obj(city), 1, 0, 3));
		Game.FillAll();
	}

	// The sample scripts: the camera fade, the bomb lob, a unit to walk and the older main menu.
	static void Samples()
	{
		GameObject camera = At(Obj("Main Camera", null, "MainCamera"), 0, 3, -6);
		camera.AddComponent<Camera>();
		camera.AddComponent<SimpleCameraFade>();
		// The box's height of 0.2, centred at y -0.1, puts the top of the ground at y 0.
		Box(At(Obj("ground"), 0, -0.1f, 0), 20, 0.2f, 20);
		AccurateLob lob = At(Obj("lobber"), 0, 1, -4).AddComponent<AccurateLob>();
		// The target has no parent and a zero local position, so it sits at the origin.
		lob.target = Obj("target").transform;
		lob.bomb = At(Obj("Bomb"), 0, 1, -4);
		lob.bomb.AddComponent<Bomb>();
		// Bomb.Update moves its object along the arc and destroys it once flightTime has passed.
		// Taken out of the scene, the template bomb neither flies nor is destroyed.
		Engine.MakePrefab(lob.bomb);
		GameObject unit = At(Obj("unit"), 3, 1, 0);
		unit.AddComponent<CharacterController>();
		// Start runs only after the whole scene is built, so each script's Start sees every
		// component added here.
		unit.AddComponent<UnitPlayer>();

		Add<MainMenu>("mainMenu");
		// Each button is named after its own tag.
		foreach (string tag in new[] { "sharefb", "likefb", "shareleader", "tapplay", "soundoff", "soundon", "resume", "pause" })
			Btn(tag, null, tag);
		Label("gameScoreText", null, "0", "gameScoreText");
		Obj("gamePlayer", null, "Player");
		Game.FillAll();
	}
}
