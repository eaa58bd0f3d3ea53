// The host's part: the game's three scenes, built in code (engine scenes are not written), with
// blank placeholder art and sound.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	// How long each placeholder array is: as long as the scripts index it.
	static readonly Dictionary<string, int> Lengths = new Dictionary<string, int>
	{
		{ "GUI_ICONS", 44 }, { "NewGUI_LevelIndicator", 11 }, { "InGameMainMenu_Indicator", 11 }, { "UPGRADE_ICONS", 11 },
		{ "TECHGUI", 10 }, { "TECHOFFGUI", 10 }, { "InventoryTrader_ICONS", 12 }, { "Target_AngleTextures", 5 },
		{ "WarningGUIICONS", 3 }, { "indicatorposition", 6 }, { "ICONS", 13 }, { "NewGUI_ZoneIndicator", 10 },
	};

	/// <summary>
	/// Host.LoadLevel runs these builders with Awake held back, so fields set after AddComponent
	/// are in place before any script's Awake; the names are the ones scripts pass to
	/// Application.LoadLevel, and registering a name again replaces its builder.
	/// </summary>
	public static void Register()
	{
		Host.RegisterScene("MainMenu", MainMenuScene);
		Host.RegisterScene("Upgrade", UpgradeScene);
		Host.RegisterScene("Submarine", SubmarineScene);
	}

	/// <summary>
	/// The position is set after parenting, so x, y and z are local to the parent, or world
	/// coordinates when there is none.
	/// </summary>
	public static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static GameObject CameraObject(string name, GameObject parent)
	{
		// MainCamera is the tag Unity's Camera.main looks for.
		GameObject go = Make(name, parent);
		go.tag = "MainCamera";
		go.AddComponent<Camera>();
		return go;
	}

	// Prefabs are kept inactive: the scripts activate their copies.
	static GameObject Prefab(string name, GameObject parent = null)
	{
		GameObject go = Make(name, parent);
		// Host skips inactive objects for Awake, Start and every phase, and Physics skips their
		// colliders, so a prefab does nothing until a copy is activated.
		go.SetActive(false);
		return go;
	}

	/// <summary>Every field the scene left empty gets a blank placeholder: textures, sounds, skins, and child objects for GameObjects.</summary>
	static T Fill<T>(T script, params string[] keepEmpty) where T : Component
	{
		// Only public instance fields of T, the type at the call, are seen.
		foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			// Fields the scene already set and the names in keepEmpty are left alone, so Fill must
			// come after the scene's own assignments; e.g. Fill(controller, "PlasmeRayEnemy",
			// "RocketTarget") leaves those two null.
			if (f.GetValue(script) != null || System.Array.IndexOf(keepEmpty, f.Name) >= 0) continue;
			if (f.FieldType == typeof(Texture)) f.SetValue(script, new Texture { name = f.Name });
			if (f.FieldType == typeof(AudioClip)) f.SetValue(script, new AudioClip { name = f.Name });
			if (f.FieldType == typeof(GUISkin)) f.SetValue(script, new GUISkin());
			// A GameObject field gets a new child of the script's object, named after the field,
			// at its local origin.
			if (f.FieldType == typeof(GameObject)) f.SetValue(script, Make(f.Name, script.gameObject));
			if (f.FieldType == typeof(Texture[]))
			{
				int n;
				// The length comes from Lengths by field name, else 1: GUI_ICONS gets 44 textures
				// named GUI_ICONS[0] to GUI_ICONS[43].
				Texture[] textures = new Texture[Lengths.TryGetValue(f.Name, out n) ? n : 1];
				for (int i = 0; i < textures.Length; i++) textures[i] = new Texture { name = f.Name + "[" + i + "]" };
				f.SetValue(script, textures);
			}
		}
		return script;
	}

	static void MainMenuScene()
	{
		CameraObject("Main Camera", null);
		GameObject menu = Make("Menu");
		menu.AddComponent<MainMenu>();
		HowToPlay help = menu.AddComponent<HowToPlay>();
		help.ICONDescription = new string[]
		{
			"Turn the ship toward the view.", "Launch a torpedo at the locked target.", "Open the map.", "Orbit camera.",
			"Periscope camera.", "Lock the target under the periscope.", "Air defence gun (surfaced only).",
			"Dive or surface with the depth slider.", "Set the engine with the propulsion slider.", "Launch an anti-torpedo.",
			"Inventory and trader.", "Silent running.", "Tech menu: spend tech points on abilities.",
		};
		help.SectionDescription = new string[] { "Controls", "Weapons", "Systems" };
		// Fill covers only Texture, AudioClip, GUISkin, GameObject and Texture[] fields, so the
		// string arrays above must be set by hand.
		Fill(help);
	}

	static void UpgradeScene()
	{
		GameObject screen = Make("Upgrade");
		screen.AddComponent<AudioSource>();
		Upgrade upgrade = screen.AddComponent<Upgrade>();
		upgrade.MainCamera = CameraObject("Main Camera", null);
		upgrade.CamPos = new GameObject[6];
		upgrade.GUIShipGameObjects = new GameObject[6];
		// Index i pairs a camera point and a ship model on x = i * 10; e.g. CamPos3 is at (30, 2,
		// -8) turned 90 degrees about y. Only model 0 starts active.
		for (int i = 0; i < 6; i++)
		{
			upgrade.CamPos[i] = Make("CamPos" + i, null, i * 10, 2, -8);
			upgrade.CamPos[i].transform.eulerAngles = new Vector3(10, i * 30, 0);
			upgrade.GUIShipGameObjects[i] = Make("ShipModel" + i, null, i * 10, 0, 0);
			upgrade.GUIShipGameObjects[i].SetActive(i == 0);
		}
		Fill(upgrade);
	}

	static void SubmarineScene()
	{
		Make("NodeSystem").AddComponent<NodeSystem>();
		GameObject ship = Make("Ship");
		// EnemyTorpedo.Start takes the first object tagged Player as its target.
		ship.tag = "Player";
		Rigidbody body = ship.AddComponent<Rigidbody>();
		// In the host's Physics.Step a force is divided by this mass, and drag 1 keeps 1 - 1 *
		// 0.02 = 0.98 of the velocity each 0.02 s frame.
		body.mass = 5;
		body.drag = 1;
		body.angularDrag = 0.5f;
		ship.AddComponent<SphereCollider>().radius = 3;
		ship.AddComponent<AudioSource>();

		Enviroment_Controller environment = Make("Enviroment").AddComponent<Enviroment_Controller>();
		environment.WaterObject = Make("Water");
		environment.Ship = ship;
		// MissionControll.Start copies this point, 2000 along x and z, into SelectedMission, the
		// teleport's target.
		Make("Missions").AddComponent<MissionControll>().Mission = Make("Mission", null, 2000, 0, 2000);

		LevelGenerator level = Make("LevelGenerator").AddComponent<LevelGenerator>();
		// Islands and structures are inactive prefabs with a renderer and a radius 10 collider.
		level.LevelSet01 = new GameObject[] { Island("Island0"), Island("Island1") };
		level.StructureSet01 = new GameObject[] { Island("Structure0"), Island("Structure1") };
		level.IslandMaterial = new Material { name = "IslandMaterial" };
		level.LevelEnemyOutpost = 5;
		level.Object_GenerateRange = 3000;
		level.Object_MaxScale = 1.5f;
		level.ShipBodyPosition = ship;

		ShipController controller = ship.AddComponent<ShipController>();
		GameObject rig = Make("CameraRig");
		controller.Periscope_Object = Make("Periscope_Object", ship);
		// The gun's parts hang on its turret: the vertical joint under the horizontal one, the view
		// (behind and above the gun) and the muzzle under both.
		controller.AirDefense_Hr = Make("AirDefense_Hr", ship);
		controller.AirDefense_Vr = Make("AirDefense_Vr", controller.AirDefense_Hr);
		controller.AirDefense_bullet_startposL = Make("AirDefense_bullet_startposL", controller.AirDefense_Vr);
		controller.AirDefense_bullet_shootBack = Make("AirDefense_bullet_shootBack", controller.AirDefense_Vr);
		// Later lines read this array by index, so the order is fixed: 0 orbit, 1 air defence, 2
		// strategy, 3 periscope.
		controller.Cameras = new GameObject[] { CameraObject("OrbitCamera", rig), CameraObject("AirDefense_Camera", controller.AirDefense_Vr), CameraObject("StrategyCamera", ship), CameraObject("Periscope_Camera", controller.Periscope_Object) };
		controller.Cameras[0].transform.localPosition = new Vector3(0, 3, -10);
		// The strategy camera sits 300 above the ship, pitched 90 degrees to look straight down.
		controller.Cameras[2].transform.localPosition = new Vector3(0, 300, 0);
		controller.Cameras[2].transform.localEulerAngles = new Vector3(90, 0, 0);
		controller.OrbitCamera = controller.MainCamera = controller.Cameras[0];
		controller.AirDefense_Camera = controller.Cameras[1];
		controller.AirDefense_Camera.transform.localPosition = new Vector3(0, 2, -5);
		controller.StrategyCamera = level.StrategyCamera = controller.Cameras[2];
		controller.Periscope_Camera = controller.Cameras[3];
		controller.CameraObject = rig;
		// One chained assignment sets the ship as all three fields.
		controller.parentObject = controller.target = controller.shipBody = ship;
		controller.compass = Make("Compass");
		// The propulsion slider starts at its middle, which is stop.
		controller.NewGUI_Propulsion_Precent = 0.5f;
		controller.NewGUI_Propulsion_TouchYPosition = 300;
		// The plasma weapon starts charged: it fires when its button is pressed.
		controller.PlasmaWeapon_Recharge_time = 1000;
		foreach (string foam in new string[] { "foamObject", "PeriscopeFoam", "Propeller_foamObject" })
		{
			GameObject emitter = Make(foam, ship);
			emitter.AddComponent<ParticleEmitter>();
			// Each name must be a public field of ShipController, since GetField gives null for
			// any other and SetValue then throws.
			typeof(ShipController).GetField(foam).SetValue(controller, emitter);
		}
		controller.MotorSoundObject = Make("MotorSound", ship);
		controller.MotorSoundObject.AddComponent<AudioSource>();
		controller.Rocket = Prefab("Rocket");
		controller.Rocket.AddComponent<TMMissle>();
		controller.Tomahawk = Prefab("Tomahawk");
		controller.Tomahawk.AddComponent<TMMissle>();
		controller.AntiTorpedo = Prefab("AntiTorpedo");
		controller.AirDefense_bullet = Prefab("AirDefense_bullet");
		controller.Plasma_Expolsion = Prefab("Plasma_Expolsion");
		controller.Periscope_Torpedo = Prefab("Periscope_Torpedo", ship);
		// The periscope torpedo is a disabled child of the ship, so its Torpedo script takes no
		// phases until enabled.
		controller.Periscope_Torpedo.AddComponent<Torpedo>().enabled = false;
		controller.AirPlaneResupply = Prefab("AirPlaneResupply");
		controller.AirPlaneResupply.AddComponent<AirPlaneSupply>();
		// The plane waits 100 up and 800 back along z.
		controller.AirPlaneResupply.transform.position = new Vector3(0, 100, -800);
		// These Fill calls come last so placeholders only go where the assignments above left
		// null.
		Fill(controller, "PlasmeRayEnemy", "RocketTarget");
		Fill(level, "CurrentCamera");

		// Uboats get 10000 health, enough to take several torpedoes at the base damage of 700.
		Spawn("uboat", 0, 0, 120);
		Spawn("uboat", 1500, 0, 0);
		Spawn("trade", 60, 0, -40);
		Spawn("airobj", 0, 80, 1200);
		Spawn("cargo", 800, 0, 0);
	}

	static GameObject Island(string name)
	{
		GameObject go = Prefab(name);
		go.AddComponent<Renderer>();
		go.AddComponent<SphereCollider>().radius = 10;
		return go;
	}

	/// <summary>Puts an object with the tag at the point, with what the scripts look for on that tag.</summary>
	public static GameObject Spawn(string tag, float x, float y, float z)
	{
		// The object is named after its tag; tags not listed below get a bare object at the point,
		// as from the "spawn" command.
		GameObject go = Make(tag, null, x, y, z);
		go.tag = tag;
		if (tag == "uboat" || tag == "typhoon") go.AddComponent<health>().Health = 10000;
		if (tag == "uboat" || tag == "typhoon" || tag == "airobj" || tag == "airjet") go.AddComponent<SphereCollider>().radius = 10;
		// A crate stays hidden until the ship's detector finds it.
		if (tag == "cargo") go.AddComponent<Renderer>().enabled = false;
		if (tag == "enemytorpedo") go.AddComponent<EnemyTorpedo>();
		return go;
	}
}
