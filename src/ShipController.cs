/*
 * Drives the player's submarine. Each fixed step, FixedUpdate reads touch or mouse input into
 * shared static velocities, applies thrust, turning torque and dive force to shipBody's rigidbody,
 * updates visuals and weapons, and runs three counter-based periodic updates every 11, 151 and 501
 * steps. OnGUI draws an immediate-mode HUD and picks its panels from which camera object is
 * active. Its buttons write the same fields the physics path reads, such as
 * propulsion_force_to_achive, target_depth and target_direction_fortheship. Health, battery,
 * diesel, ammunition and camera mode are static here or on NodeSystem, so other components share
 * them. ExpectionHandling clamps them each step, and Start must run first to fill them.
 */
using System;
using System.Collections;
using System.IO;
using UnityEngine;
[Serializable]
[AddComponentMenu("Camera-Control/Mouse Orbit")]
public class ShipController : MonoBehaviour
{
	/// <summary>
	/// Start sets this to true, so FixedUpdate takes the touch path. With it false, mouse buttons
	/// emulate touches and CameraOrbitModule drives the orbit camera instead.
	/// </summary>
	public bool AndroidMode;
	/// <summary>
	/// Index into Cameras, shared statically. CameraSwicherModule activates only the camera at this
	/// index. Mode 0 is driven by the orbit code here, mode 2 is entered on a Tomahawk launch and
	/// hides the torpedo and angle GUI, and Start begins in mode 3.
	/// </summary>
	[NonSerialized]
	public static int CameraMode;
	public GameObject[] Cameras;
	public bool Tablet_Mode;
	public Vector2 _screen;
	/// <summary>
	/// Hit points as an int. D3 regenerates it, and ExpectionHandling caps it at
	/// NodeSystem.Ship_Health. ExpectionHandling sets IsGameOver once it drops below zero, so
	/// exactly zero still counts as alive.
	/// </summary>
	[NonSerialized]
	public static int ShipHealth;
	public AudioClip Audio_soundLockTarget;
	/// <summary>
	/// Start sets this to 0.3. Together with fps_multipler it scales touch drag and pinch into
	/// X_Velocity, Y_Velocity and Scale_Velocity.
	/// </summary>
	public float mtl;
	public bool LowQualityWaring;
	/// <summary>
	/// D1 to D3 are fixed-step counters that time the three periodic updates.
	/// </summary>
	private int D1timer;
	private int D2timer;
	private int D3timer;
	private int D4timer;
	private int PeriodicUpdate_interval;
	public GameObject parentObject;
	public GameObject CameraObject;
	public bool heading;
	public float speed;
	public GameObject target;
	public GameObject MainCamera;
	public float distance;
	public float xSpeed;
	public float ySpeed;
	public int yMinLimit;
	public int yMaxLimit;
	/// <summary>
	/// Accumulated orbit yaw (x) and pitch (y) in degrees. Start seeds them from the transform's
	/// euler angles, with yaw taken from angles.y and pitch from angles.x.
	/// </summary>
	private float x;
	private float y;
	private float lastdist;
	public Quaternion orb_rotation;
	public Vector3 orb_position;
	public float propulsion_force;
	public float torque_force;
	public GameObject shipBody;
	/// <summary>
	/// Movement state set by ShipPropulsion: 1 forward, −1 reverse, 0 stopped. Rudder animation,
	/// propeller foam and Diesel_Needs all read it.
	/// </summary>
	public int propulsion;
	/// <summary>
	/// current_propulsion_force steps toward propulsion_force_to_achive by
	/// NodeSystem.Ship_SpeedUpVelocity each fixed step. propulsion_force then eases toward
	/// current_propulsion_force, and only propulsion_force reaches the rigidbody.
	/// </summary>
	public float current_propulsion_force;
	public float propulsion_force_to_achive;
	public float targetAngle;
	public GameObject compass;
	public GameObject GUI3D;
	public GameObject Siluett;
	public float depth;
	/// <summary>
	/// Depth setpoint in world y, shared statically. DiveSystem pushes toward it, and the depth
	/// buttons, the depth strip and the vertical slider write it. Surfacing uses 0.5 and periscope
	/// depth uses −5.5.
	/// </summary>
	[NonSerialized]
	public static float target_depth;
	public float maxDepht;
	/// <summary>
	/// Upper end of the depth slider in StandardControlls, so that slider can ask for a point 0.6
	/// above the water.
	/// </summary>
	private float offsetforUpDive;
	private float inceremnt_depht;
	public GameObject foamObject;
	public GameObject propeller;
	public GameObject Rudl_1;
	public GameObject Rudl_2;
	public GameObject Rudl_3;
	public float propeller_speed;
	public GameObject Propeller_foamObject;
	public GameObject UnderWaterRig;
	public GameObject PeriscopeFoam;
	public GameObject PeriscopeFoam_indicator;
	/// <summary>
	/// Propeller spin in degrees per fixed step, after smoothing in ShipVisualEngine.
	/// </summary>
	private float smotthpropellerstart;
	private bool underWater;
	private float rudl_target;
	private float rudl_angle;
	private float rudl3_angle;
	private float rudl3_target;
	private float maxshipspeed;
	public Vector3 lastPosition;
	public float ShipSpeed;
	private float lastspeed;
	public float tspeed;
	public float touchdistance;
	public Vector2 touch0;
	public Vector2 touch1;
	/// <summary>
	/// Velocity is the offset from a baseline (mx_late/my_late) that is refreshed every fifth call,
	/// so it measures movement over up to five steps rather than one.
	/// </summary>
	private int baselineTimer;
	private int mx_late;
	private int my_late;
	private int t1x;
	private int t1y;
	/// <summary>
	/// Drag velocities shared statically. X and Y come from single-touch or mouse drag, Scale from
	/// pinch or scroll wheel. TomhawokCamController copies X and Y into NodeSystem.TouchVelocity
	/// each frame, and the periscope, air defense and orbit camera read them here.
	/// </summary>
	[NonSerialized]
	public static float X_Velocity;
	[NonSerialized]
	public static float Y_Velocity;
	[NonSerialized]
	public static float Scale_Velocity;
	[NonSerialized]
	public static bool TouchInMove;
	public Vector2 iteract_poition;
	private Vector2[] DoubleTouchStartVectors;
	private Vector2[] DoubleTouchMoveingVectors;
	private float DoubleTouch_DistanceBegan;
	private float DoubleTouch_DistanceMoved;
	private int InputtouchCount;
	/// <summary>
	/// Sensitivity factor in the drag formulas. It also indexes InGameMainMenu_Indicator after an
	/// int cast. The values set here are 1.2, 3 or 1 to 10, so that array needs at least 11
	/// entries.
	/// </summary>
	public float fps_multipler;
	public float touchDelta;
	public Vector2 prevDist;
	public Vector2 curDist;
	public float speedTouch0;
	public float speedTouch1;
	public GUISkin GUIcustomSkin;
	/// <summary>
	/// Desired hull heading. ShipDirection strips its pitch and roll, copies it onto the compass
	/// and turns the hull toward the compass bearing.
	/// </summary>
	private Quaternion target_direction_fortheship;
	/// <summary>
	/// target_direction_enabled asks ShipDirection to take the heading from the current camera
	/// once, and is then cleared. target_direction_continous makes it retake the heading on every
	/// step while true.
	/// </summary>
	private bool target_direction_enabled;
	private bool target_direction_continous;
	public GameObject CompassPos;
	public bool Compass_Target_Visible;
	public float move_sensivity;
	public GameObject MotorSoundObject;
	public float soundpich;
	/// <summary>
	/// Diesel burned per consumption tick at full thrust; Diesel_Needs scales it by the thrust
	/// fraction.
	/// </summary>
	private int Diesel_needs;
	/// <summary>
	/// Battery charge, shared statically. Running below −6 while moving drains it, staying near the
	/// surface recharges it, and each plasma hit takes 25.
	/// </summary>
	[NonSerialized]
	public static float BatteryStatus;
	/// <summary>
	/// Fuel, shared statically. ExpectionHandling keeps it between 0 and NodeSystem.Ship_OilTank
	/// each step.
	/// </summary>
	[NonSerialized]
	public static float DieselStatus;
	/// <summary>
	/// Diesel_Needs clears this when the supply in use (battery below −6, diesel above) falls to 1
	/// or less, which cuts thrust to a fifth.
	/// </summary>
	public bool IsAbleToMove;
	private int dislTimer;
	public Texture[] GUI_ICONS;
	public GameObject OrbitCamera;
	public bool HelpScreens_Enabled;
	public Texture[] HelpScreens;
	private int HelpTimer;
	public bool IncomingTorpedo;
	public float ClosestTorpedo;
	public Texture[] WarningGUIICONS;
	public bool Warning_health;
	public bool Warning_battery;
	public bool Warning_ship;
	public bool WaringTEST;
	public bool WarningBlinkOn;
	/// <summary>
	/// Counts Update frames from 1 to 81. WarningBlinkOn is true for the last 41 of them, so the
	/// blink is 40 frames off and 41 on.
	/// </summary>
	private int WaringBlink;
	private int infotimer;
	public Texture InformationLineBackGround;
	public float lerpx;
	public float targetx;
	public bool InventoryGUI;
	public int HUDType;
	public int HudGUI;
	public bool TimeWarp;
	/// <summary>
	/// GUI_ICONS index for the time-warp button: 28 while warping, 27 otherwise.
	/// </summary>
	public int TimeWarpI;
	public bool techmenu;
	/// <summary>
	/// GUI_ICONS index for the trade button. While a trader is in range and the inventory is
	/// closed, it alternates between 10 and 43 with the blink.
	/// </summary>
	private int TradeGUIID;
	public bool Inventory_Trade;
	public float Nearest;
	public bool Inventory_Tech;
	public float Nearest2;
	public Texture InventoryTrader_Background;
	public Texture[] InventoryTrader_ICONS;
	private int UpgradePointCost;
	public Texture[] TECHGUI;
	public Texture[] TECHOFFGUI;
	public int techmenuTimer;
	public bool Techavaiable;
	public Texture UseTexture;
	/// <summary>
	/// Tech-point price for each slot of TECHGUI. TechMenu indexes it with the TECHGUI index, so
	/// TECHGUI may not hold more entries than this array.
	/// </summary>
	public int[] PointCostArray;
	private float techmenuGUIX;
	private float techmenuGUIX_target;
	public Texture TorpedoBoostICON;
	private int TorpedoBoostTimer;
	private int TorpedoBoostBlinkTimer;
	private int ShieldTimer;
	public Texture ShieldIcon;
	private int shieldblinktimer;
	private bool shieldBlink;
	public GameObject RocketStart;
	public GameObject Rocket;
	public GameObject RocketTarget;
	/// <summary>
	/// Set elsewhere to request a rocket at NodeSystem.Tech_MissleTarget; FireRocket_FromJetGUI
	/// clears it after one launch.
	/// </summary>
	[NonSerialized]
	public static bool RocketFireFromJet;
	public GameObject Tomahawk;
	public Texture Inventory_BackGround;
	private float InventoryGUIX;
	private float InventoryGUIX_target;
	public bool Depht;
	public Texture NewGUI_Depht_Backgorund;
	public Texture NewGUI_Depht_Indicator1;
	public Texture NewGUI_Depht_Indicator2;
	public int NewGUI_Depht_Indicator1_position;
	public int NewGUI_Depht_Indicator2_position;
	public int NewGUI_Depht_TouchYPosition;
	public float NewGUI_Depht_Precent;
	public bool NewGUI_Depht_Display;
	public Texture NewGUI_Propulsion_Backgorund;
	public Texture NewGUI_Propulsion_Indicator1;
	public Texture NewGUI_Propulsion_Indicator2;
	public int NewGUI_Propulsion_Indicator1_position;
	public int NewGUI_Propulsion_Indicator2_position;
	public int NewGUI_Propulsion_TouchYPosition;
	public float NewGUI_Propulsion_Precent;
	public bool NewGUI_Propulsion_Display;
	public float CurrentSpeedPrecent;
	public Texture[] NewGUI_LevelIndicator;
	public Texture[] NewGUI_ZoneIndicator;
	public Texture NewGUI_LevelIndicator_Background;
	public Texture NewGUI_AirResupplyButton;
	public GameObject AirPlaneResupply;
	public GameObject BotorBoatFoam;
	public GameObject Caustic;
	public GameObject GoodRay;
	public GameObject Snow;
	public bool InGameMainMenuEnabled;
	public Texture InGameMainMenu_BackGround;
	public Texture InGameMainMenu_Selection;
	public Texture[] InGameMainMenu_Indicator;
	/// <summary>
	/// View distance step from 0 to 10. It indexes InGameMainMenu_Indicator and sets
	/// LevelGenerator.CloningDistanceTreshold to 200 + 150 × step, so 7 gives 1250.
	/// </summary>
	public int ViewDistance;
	public int TimeScaleINT;
	private float MainMenuGUIX;
	private float MainMenuGUIX_target;
	public GameObject snow;
	public Texture NewGUI_GAMEOVERBK;
	/// <summary>
	/// ExpectionHandling sets or clears this on every fixed step. While it is true, OnGUI draws
	/// only the game-over screen.
	/// </summary>
	[NonSerialized]
	public static bool IsGameOver;
	/// <summary>
	/// Counts OnGUI calls after game over, stopping at 2201.
	/// </summary>
	public int GameOverTimer;
	private string sliderSwicherName;
	private string DirectionButton;
	public float ButtonSize;
	private float Fuellevel;
	/// <summary>
	/// True while the depth setpoint came from a button. The depth strip then stops overwriting
	/// target_depth until it is touched again.
	/// </summary>
	[NonSerialized]
	public static bool depht_controll_bybutton;
	public int gbs;
	public float vSliderValue;
	public Texture SLIDER_BackGorund;
	public bool revers_propulsion;
	public Texture revers_propulsion_texture;
	private float PropulsionMax;
	public GameObject StrategyCamera;
	public GameObject Strategy_Indicator;
	public GameObject hitpointObject;
	public GameObject StrategyLookRotation;
	private Vector2 PointerPosition;
	private bool lookOk;
	private float raycastRange;
	public GameObject instantitate_parent_folder;
	public GameObject AntiTorpedo;
	/// <summary>
	/// Anti-torpedoes carried; ExpectionHandling caps it at NodeSystem.AntiTorpedoAmount.
	/// </summary>
	[NonSerialized]
	public static int AntiTorpedoAmount;
	public GameObject AntiTorpedo_DeployPosition;
	public GameObject AirDefense_bullet;
	public GameObject AirDefense_bullet_startposL;
	public GameObject AirDefense_bullet_shootBack;
	/// <summary>
	/// Counts fixed steps between air-defense shots while repeat fire is on.
	/// </summary>
	private int AirDefense_shottimer;
	public GameObject AirDefense_Vr;
	public GameObject AirDefense_Hr;
	public GameObject AirDefense_Camera;
	private bool AirDefense_fire;
	public Texture AirDefenseGUIscope;
	public Texture AirDefenseGUIblackdot;
	public Texture AirDefenseGUIFireButtonDown;
	public Texture AirDefenseGUIFireButtonUp;
	public Texture AirDefenseGUIZoom;
	public Texture AirDefenseGUICameraChange;
	private bool zoom;
	private float targetzoom;
	public GameObject PlasmaCanon_LookAtObject;
	public GameObject PlasmaCanon_BaseObject;
	public GameObject PlasmaCanon_VisualPlasma;
	public GameObject PlasmaCanon_LOOKATBASE;
	public float TorpedoTarget_Angle;
	public float TorpedoTarget_Angle_indicator;
	private int torpedoSide;
	public GameObject AngleFalseIndicator_Object;
	private float scale_lerp;
	private bool Target_Left;
	public Texture[] Target_AngleTextures;
	private float angleToScreen;
	private float YPositionLerpIndicator;
	private float ScrY;
	public GameObject PlasmaWeapon_Root;
	public GameObject PlasmaWeapon_FlareObject;
	/// <summary>
	/// Frames since the last plasma shot, capped at 1000. The flare shows below 60 and damage lands
	/// on the frame it equals 60. The GUI shows a percentage above 150 and allows firing above 900.
	/// </summary>
	public int PlasmaWeapon_Recharge_time;
	public bool PlasmaWeapon_Ready;
	public GameObject PlasmeRayEnemy;
	public GameObject Plasma_Expolsion;
	public Vector3 ExplosionVector;
	public string PlasmaRayInfo;
	public GameObject Periscope_Camera;
	public GameObject Periscope_Object;
	public bool Periscope_Up;
	/// <summary>
	/// Target local height for the periscope: 5 when up, 2 when down (2.4 truncated by the int
	/// cast).
	/// </summary>
	private int Periscope_Up_pos;
	public float Periscope_Ypos;
	public GameObject Periscope_Torpedo;
	public float Periscope_RaycastDistance;
	private float Zoom_Finer;
	private float Periscope_YposTarget;
	private bool TargetAble;
	private GameObject TargetAbleObject;
	/// <summary>
	/// Last periscope target locked by the player; the lock also copies it into
	/// NodeSystem.TorpedoTarget.
	/// </summary>
	[NonSerialized]
	public static GameObject TargetGameObject;
	/// <summary>
	/// Tube reload progress from 0 to 100; a tube can fire only at 100 or more.
	/// </summary>
	private float ReloadLeftTorpedo;
	private float ReloadRightTorpedo;
	public Texture Periscope_GUI_Main;
	public Texture Periscope_GUI_LaunchR;
	public Texture Periscope_GUI_Zoom;
	public Texture Periscope_GUI_PeriscopeUpDown;
	public Texture Periscope_GUI_LockedTarget;
	public Texture Periscope_GUI_Silent_LockedTarget;
	/// <summary>
	/// Periscope zoom step 0, 1 or 2, mapped to field of view 85, 40 and 20.
	/// </summary>
	private int Periscope_zoom;
	private float Target_zoom;
	/// <summary>
	/// Torpedoes carried; ExpectionHandling keeps it between 0 and NodeSystem.TorpedoMaxAmount.
	/// </summary>
	[NonSerialized]
	public static int TorpedoAmount;
	public GameObject TorpedoStartPos2;
	private string Periscope_Ray_Info;
	private string Periscope_Ray_ObjectInfo;
	/// <summary>
	/// Set elsewhere; MusicExecutionDefinition plays the cash sound once for it and clears it.
	/// </summary>
	[NonSerialized]
	public static bool moneyEarned;
	public AudioClip AUDIO_TorpedoWarning;
	public AudioClip AUDIO_pip1;
	public AudioClip AUDIO_pip2;
	public AudioClip AUDIO_pip3;
	public AudioClip AUDIO_GUN30MM;
	public AudioClip AUDIO_sonar;
	public AudioClip AUDIO_Dive;
	public AudioClip AUDIO_EndGame;
	public AudioClip AUDIO_Voice1;
	public AudioClip AUDIO_Zoom;
	public AudioClip AUDIO_Cash;
	public AudioClip AUDIO_Doomsday;
	public AudioClip AUDIO_Teleport;
	public AudioClip AUDIO_PlasmaFire;
	public AudioClip AUDIO_PlasmaFire2;

	/// <summary>
	/// Serialized Inspector values may replace these field defaults after construction, so these
	/// numbers apply only where the scene stores nothing.
	/// </summary>
	public ShipController()
	{
		this.PeriodicUpdate_interval = 10;
		this.speed = 0.01f;
		this.distance = 10f;
		this.xSpeed = 250f;
		this.ySpeed = 120f;
		this.yMinLimit = -80;
		this.yMaxLimit = 80;
		this.offsetforUpDive = 0.6f;
		this.lastPosition = Vector3.zero;
		this.tspeed = 0.001f;
		this.move_sensivity = 0.4f;
		this.Diesel_needs = 4;
		this.TimeWarpI = 28;
		this.Periscope_Up_pos = 5;
	}

	/// <summary>
	/// Resets shared state for a new run and fills diesel, battery, health and both torpedo stocks
	/// from NodeSystem's capacities. The orbit code reads the pose copied from Cameras[0] here, so
	/// this must run before the first fixed step.
	/// </summary>
	public virtual void Start()
	{
		NodeSystem.AntiTorpedoIsInWater = false;
		NodeSystem.map_enabled = false;
		// Button size in pixels as a fraction of screen width; OnGUI recomputes it on every call.
		this.gbs = (int)(UnityEngine.Screen.width * NodeSystem.GlobalButtonSize);
		this.target_direction_enabled = false;
		this.target_direction_continous = false;
		Vector3 angles = this.transform.eulerAngles;
		this.target_direction_fortheship = this.transform.rotation;
		this.x = angles.y;
		this.y = angles.x;
		// Cameras[0] supplies the starting orbit pose, so the array needs at least one entry.
		this.orb_rotation = this.Cameras[0].transform.rotation;
		this.orb_position = this.Cameras[0].transform.localPosition;
		this.mtl = 0.3f;
		this.heading = false;
		// If Cameras holds fewer than four entries, mode 3 leaves every camera inactive.
		ShipController.CameraMode = 3;
		// TechPoint is cleared and then set, so each run starts at exactly
		// NodeSystem.StartingTechPoint.
		NodeSystem.TechPoint = 0f;
		NodeSystem.TechPoint = NodeSystem.StartingTechPoint;
		this.AndroidMode = true;
		this.CameraSwicherModule();
		this._screen.x = UnityEngine.Screen.width;
		this._screen.y = UnityEngine.Screen.height;
		this.HUDType = 0;
		this.HudGUI = 18;
		NodeSystem.ItemGetString = "Wellcome Capitan!";
		this.target_direction_continous = false;
		this.sliderSwicherName = "Start Engines";
		// Bottom-row buttons are 7.5% of screen width, e.g. 96 pixels on a 1280-pixel screen.
		this.ButtonSize = this._screen.x * 0.075f;
		this.Target_zoom = 85f;
		this.touchdistance = 30f;
		ShipController.DieselStatus = NodeSystem.Ship_OilTank;
		ShipController.BatteryStatus = NodeSystem.Ship_BatteryCapacity;
		ShipController.ShipHealth = (int)NodeSystem.Ship_Health;
		ShipController.AntiTorpedoAmount = NodeSystem.AntiTorpedoAmount;
		ShipController.TorpedoAmount = NodeSystem.TorpedoMaxAmount;
		// GetInt gives 0 when nothing is saved. QualitySettingsGlobal below replaces this value
		// whenever HighGraphicQuality is 1, 2 or 3.
		this.ViewDistance = PlayerPrefs.GetInt("ViewDistance");
		// With nothing saved, FPSMultipiler picks the sensitivity from the frame rate.
		this.fps_multipler = PlayerPrefs.GetInt("MoveSensivity");
		if (!PlayerPrefs.HasKey("MoveSensivity"))
		{
			this.FPSMultipiler();
		}
		this.SetSound();
		this.QualitySettingsGlobal();
		this.TechPointCostDefinitionForStart();
		// Help stays on until the counter saved under lqs exceeds 6. Each close in StartHelpLayer
		// adds one, so the seventh close is the last time the help appears.
		if (PlayerPrefs.GetInt("lqs") > 6)
		{
			this.HelpScreens_Enabled = false;
		}
		else
		{
			this.HelpScreens_Enabled = true;
		}
		// GetRayPoint later uses the radar range as its raycast limit.
		this.raycastRange = NodeSystem.Radar_Range;
	}

	/// <summary>
	/// Runs once per rendered frame, so the blink and the plasma recharge counted from here depend
	/// on frame rate, unlike the fixed-step timers.
	/// </summary>
	public virtual void Update()
	{
		this.MusicExecutionDefinition();
		if (ShipController.CameraMode != 2)
		{
			this.AngleFalseIndicator();
		}
		this.TomhawokCamController();
		this.PlasmaWeapon();
		this.Canon();
		this.Blink();
	}

	/// <summary>
	/// Called every 11th fixed step.
	/// </summary>
	public virtual void PeriodicUpdate_D1()
	{
		this.Telemetry();
	}

	/// <summary>
	/// Called every 151st fixed step. The zone is distance from the world origin in units of 300,
	/// rounded: 420 gives 1.4, so zone 1, and 500 gives 1.67, so zone 2. Tech_TorpedoHack is
	/// cleared here, so a hack lasts until the next call, at most 151 steps.
	/// </summary>
	public virtual void PeriodicUpdate_D2()
	{
		this.maxshipspeed = this.ShipSpeed;
		NodeSystem.ActualZone = (int)Mathf.Round(Vector3.Distance(this.transform.position, Vector3.zero) / 300f);
		this.IncomingTorpedoWarning();
		if (NodeSystem.Tech_TorpedoHack)
		{
			NodeSystem.Tech_TorpedoHack = false;
		}
		this.WarningSystemUpdate();
		this.FireRocket_FromJetGUI();
	}

	/// <summary>
	/// Called every 501st fixed step. It adds 0.05 plus NodeSystem.TechPointGeneration tech points
	/// and pings sonar while submerged, not silent and not warping. Health regenerates while below
	/// capacity, and ExpectionHandling caps any overshoot.
	/// </summary>
	public virtual void PeriodicUpdate_D3()
	{
		NodeSystem.TechPoint += 0.05f + NodeSystem.TechPointGeneration;
		if (!NodeSystem.SilentMode && NodeSystem.Underwater && !this.TimeWarp)
		{
			this.audio.PlayOneShot(this.AUDIO_sonar, 0.3f);
		}
		if (!(ShipController.ShipHealth >= NodeSystem.Ship_Health))
		{
			ShipController.ShipHealth += NodeSystem.HealthRegeneration;
		}
		this.CheckIfTraderCenterIsInRange();
	}

	/// <summary>
	/// Camera index and mode map one to one; a mode outside 0 to Cameras.Length − 1 deactivates
	/// every camera.
	/// </summary>
	public virtual void CameraSwicherModule()
	{
		int i = 0;
		while (i < this.Cameras.Length)
		{
			if (ShipController.CameraMode == i)
			{
				this.Cameras[i].SetActive(true);
			}
			else
			{
				this.Cameras[i].SetActive(false);
			}
			i++;
		}
	}

	/// <summary>
	/// Input is read first so the forces and weapons use this step's velocities. Each counter fires
	/// its update once it exceeds its limit and is then reset to 0. The updates therefore run every
	/// 11, 151 and 501 steps, about 0.22 s, 3 s and 10 s at a 0.02 s fixed step.
	/// </summary>
	public virtual void FixedUpdate()
	{
		if (this.AndroidMode)
		{
			this.AndroidTouchHandler();
			if (ShipController.CameraMode == 0)
			{
				this.AndroidOrbitCamera();
			}
		}
		else
		{
			if (ShipController.CameraMode == 0)
			{
				this.CameraOrbitModule();
			}
			this.MouseTouchAndVelocityEmulation();
		}
		this.AddForces();
		this.DiveSystem();
		this.OrbitCameraFixTothis();
		this.ShipVisualEngine();
		this.MainWeaponSystem();
		this.RigidBodyErrorHandler();
		this.ExpectionHandling();
		this.SiluettOn();
		this.D1timer++;
		this.D2timer++;
		this.D3timer++;
		if (this.D1timer > 10)
		{
			this.PeriodicUpdate_D1();
			this.D1timer = 0;
		}
		if (this.D2timer > 150)
		{
			this.PeriodicUpdate_D2();
			this.D2timer = 0;
		}
		if (this.D3timer > 500)
		{
			this.PeriodicUpdate_D3();
			this.D3timer = 0;
		}
	}

	/// <summary>
	/// Lerp from the parent toward the camera's own position with t = deltaTime × 0.5. At 0.02 s
	/// the camera takes 99% of the parent's position each step and keeps 1% of its old one.
	/// </summary>
	public virtual void OrbitCameraFixTothis()
	{
		this.CameraObject.transform.position = Vector3.Lerp(this.parentObject.transform.position, this.CameraObject.transform.position, Time.deltaTime * 0.5f);
	}

	/// <summary>
	/// While heading is true, turns target toward hitpointObject by a fraction of speed × deltaTime
	/// per call. With the default speed of 0.01 that fraction is tiny.
	/// </summary>
	public virtual void HeadToTarget()
	{
		Quaternion rotation = Quaternion.LookRotation(this.hitpointObject.transform.position - this.target.transform.position);
		if (this.heading)
		{
			this.target.transform.rotation = Quaternion.Slerp(this.target.transform.rotation, rotation, this.speed * Time.deltaTime);
		}
	}

	/// <summary>
	/// Mouse orbit. It acts only while the wheel turns or the left button is held. The pose uses
	/// this call's angles, but a distance change shows on the next call.
	/// </summary>
	public virtual void CameraOrbitModule()
	{
		if (this.target)
		{
			if (Input.GetAxis("Mouse ScrollWheel") != 0 || Input.GetMouseButton(0))
			{
				this.x += Input.GetAxis("Mouse X") * this.xSpeed * 0.02f;
				this.y -= Input.GetAxis("Mouse Y") * this.ySpeed * 0.02f;
				// Pitch is clamped to yMinLimit..yMaxLimit (−80..80 by default) before the
				// rotation is built; yaw is left free.
				this.y = ShipController.ClampAngle(this.y, this.yMinLimit, this.yMaxLimit);
				this.orb_rotation = Quaternion.Euler(this.y, this.x, 0f);
				// The camera sits distance units behind the orbit rotation, in its parent's local
				// space.
				this.orb_position = this.orb_rotation * new Vector3(0f, 0f, -this.distance);
				this.Cameras[0].transform.rotation = this.orb_rotation;
				this.Cameras[0].transform.localPosition = this.orb_position;
				// The wheel changes distance only above 12. At or below 12 it is reset to 12.001
				// so the next scroll can act again, which keeps the camera about 12 units out at
				// least.
				if (!(this.distance <= 12))
				{
					this.distance += Input.GetAxis("Mouse ScrollWheel");
				}
				else
				{
					this.distance = 12.001f;
				}
			}
		}
	}

	/// <summary>
	/// Moves the angle one full turn toward range, then clamps it. −370 becomes −10 and stays there
	/// within ±80, while 100 clamps to 80.
	/// </summary>
	public static float ClampAngle(float angle, float min, float max)
	{
		if (!(angle >= -360))
		{
			angle += 360;
		}
		if (!(angle <= 360))
		{
			angle -= 360;
		}
		return Mathf.Clamp(angle, min, max);
	}

	/// <summary>
	/// The silhouette shows only when the main camera is above the water (y &gt; 0) and the ship is
	/// below −1.
	/// </summary>
	public virtual void SiluettOn()
	{
		if (!(Camera.main.gameObject.transform.position.y <= 0))
		{
			if (!(this.transform.position.y >= -1))
			{
				this.Siluett.SetActive(true);
				return;
			}
		}
		this.Siluett.SetActive(false);
	}

	/// <summary>
	/// Sets the shared Underwater flag from hull height, with −1 as the threshold. At exactly −1
	/// neither test passes and the flag keeps its last value.
	/// </summary>
	public virtual void AddForces()
	{
		if (!(this.shipBody.transform.position.y <= -1))
		{
			NodeSystem.Underwater = false;
		}
		if (!(this.shipBody.transform.position.y >= -1))
		{
			NodeSystem.Underwater = true;
		}
		this.ShipPropulsion();
		this.ShipDirection();
	}

	/// <summary>
	/// Holds depth with a constant Ship_DiveForce and a ±0.2 dead band. With a target of −5.5, the
	/// hull is pushed down above −5.3, up below −5.7, and left alone in between.
	/// </summary>
	public virtual void DiveSystem()
	{
		this.depth = this.transform.position.y;
		if (!(this.transform.position.y <= ShipController.target_depth + 0.2f))
		{
			this.shipBody.rigidbody.AddForce(0f, -NodeSystem.Ship_DiveForce, 0f);
		}
		else
		{
			if (!(this.transform.position.y >= ShipController.target_depth - 0.2f))
			{
				this.shipBody.rigidbody.AddForce(0f, NodeSystem.Ship_DiveForce, 0f);
			}
		}
	}

	/// <summary>
	/// Only visuals: foam, propeller spin, rudder angles and the underwater rig follow the ship,
	/// and nothing here touches the rigidbody.
	/// </summary>
	public virtual void ShipVisualEngine()
	{
		// Periscope foam emits while the indicator is above water. The foam is pinned just above
		// the surface and the indicator is moved under it in x and z.
		if (!(this.PeriscopeFoam_indicator.transform.position.y <= 0))
		{
			Vector3 foamPosition = this.PeriscopeFoam.transform.position;
			foamPosition.y = 0.02f;
			this.PeriscopeFoam.transform.position = foamPosition;
			Vector3 indicatorPosition = this.PeriscopeFoam_indicator.transform.position;
			indicatorPosition.x = this.PeriscopeFoam.transform.position.x;
			this.PeriscopeFoam_indicator.transform.position = indicatorPosition;
			indicatorPosition = this.PeriscopeFoam_indicator.transform.position;
			indicatorPosition.z = this.PeriscopeFoam.transform.position.z;
			this.PeriscopeFoam_indicator.transform.position = indicatorPosition;
			this.PeriscopeFoam.particleEmitter.emit = true;
		}
		else
		{
			this.PeriscopeFoam.particleEmitter.emit = false;
		}
		// underWater follows the main camera's height, not the ship's, and only gates the
		// propeller foam.
		if (!(this.MainCamera.transform.position.y <= 0))
		{
			this.underWater = false;
		}
		else
		{
			this.underWater = true;
		}
		Vector3 shipFoamPosition = this.foamObject.transform.position;
		shipFoamPosition.y = 0.02f;
		this.foamObject.transform.position = shipFoamPosition;
		// Hull foam emits until the ship sinks below −2.
		if (!(this.transform.position.y <= -2))
		{
			this.foamObject.particleEmitter.emit = true;
		}
		else
		{
			this.foamObject.particleEmitter.emit = false;
		}
		// The spin target is twice the requested force, clamped to ±12 degrees per step, and is
		// approached with t = deltaTime × 0.1. A request of 4 aims at 8; a request of 10 aims at
		// 12.
		this.smotthpropellerstart = Mathf.Lerp(this.smotthpropellerstart, Mathf.Clamp(this.propulsion_force_to_achive * 2, -12f, 12f), Time.deltaTime * 0.1f);
		this.propeller.transform.Rotate(Vector3.forward * -this.smotthpropellerstart);
		if (this.propulsion != 0)
		{
			// Rudder 1 eases toward rudl_target only while moving forward, and rudder 2 copies its
			// angle plus 180 degrees.
			if (this.propulsion == 1)
			{
				Quaternion r = Quaternion.Euler(0f, 0f, this.rudl_target);
				this.Rudl_1.transform.localRotation = Quaternion.Slerp(this.Rudl_1.transform.localRotation, r, Time.deltaTime * 0.2f);
				float rudderAngle = 180 + this.Rudl_1.transform.localEulerAngles.z;
				Vector3 rudderAngles = this.Rudl_2.transform.localEulerAngles;
				rudderAngles.z = rudderAngle;
				this.Rudl_2.transform.localEulerAngles = rudderAngles;
			}
			// Propeller foam starts when moving with the camera underwater, and stops only when
			// propulsion returns to 0.
			if (this.underWater)
			{
				this.Propeller_foamObject.particleEmitter.emit = true;
			}
		}
		else
		{
			this.Propeller_foamObject.particleEmitter.emit = false;
		}
		// The rudder target is 2.5 degrees per unit of depth error, clamped to ±45. Depth −3 with
		// target −5.5 gives 6.25. It is computed after rudder 1 used it, so it takes effect on the
		// next step.
		this.rudl_target = (this.depth - ShipController.target_depth) * 2.5f;
		if (!(this.rudl_target <= 45))
		{
			this.rudl_target = 45f;
		}
		else
		{
			if (!(this.rudl_target >= -45))
			{
				this.rudl_target = -45f;
			}
		}
		// The rig follows the ship in x and z and keeps its own height.
		Vector3 rigPosition = this.UnderWaterRig.transform.position;
		rigPosition.x = this.transform.position.x;
		this.UnderWaterRig.transform.position = rigPosition;
		rigPosition = this.UnderWaterRig.transform.position;
		rigPosition.z = this.transform.position.z;
		this.UnderWaterRig.transform.position = rigPosition;
		Quaternion r3 = Quaternion.Euler(90f, this.rudl3_angle, 0f);
		this.Rudl_3.transform.localRotation = Quaternion.Slerp(this.Rudl_3.transform.localRotation, r3, Time.deltaTime * 0.2f);
	}

	/// <summary>
	/// Speed is the displacement since the last call divided by the 11 fixed steps between calls.
	/// Readings below 0.3 keep the last value, so the display does not drop to zero between samples.
	/// </summary>
	public virtual void Telemetry()
	{
		// Example: 2.2 units moved over 11 steps of 0.02 s gives 2.2 / 0.22 = 10. Inside
		// FixedUpdate, Time.deltaTime returns the fixed step.
		this.ShipSpeed = (this.transform.position - this.lastPosition).magnitude / (Time.deltaTime * 11);
		this.lastPosition = this.transform.position;
		if (!(this.ShipSpeed >= 0.3f))
		{
			this.ShipSpeed = this.lastspeed;
		}
		else
		{
			this.lastspeed = this.ShipSpeed;
		}
	}

	/// <summary>
	/// Touch orbit. Two fingers change the zoom distance, one finger changes yaw and pitch, and any
	/// touch rebuilds the camera pose.
	/// </summary>
	public virtual void AndroidOrbitCamera()
	{
		if (this.InputtouchCount == 2)
		{
			if (Input.GetTouch(0).phase == TouchPhase.Moved)
			{
				// A pinch moves the zoom target by Scale_Velocity / 20, kept between about 15 and
				// 50. Spreading the fingers gives a positive velocity and brings the camera
				// closer: 40 moves it 2 units in.
				this.touchdistance -= ShipController.Scale_Velocity / 20;
				if (!(this.touchdistance >= 15))
				{
					this.touchdistance = 15.1f;
				}
				if (!(this.touchdistance <= 50))
				{
					this.touchdistance = 49.9f;
				}
			}
		}
		if (this.target && this.InputtouchCount > 0)
		{
			this.touch0 = Input.GetTouch(0).deltaPosition;
			// The clamp runs before this call's drag is added, so a drag past the limit is pulled
			// back on the next call.
			this.y = ShipController.ClampAngle(this.y, this.yMinLimit, this.yMaxLimit);
			if (this.InputtouchCount == 1)
			{
				this.x += ShipController.X_Velocity * 0.01f;
				this.y -= ShipController.Y_Velocity * 0.01f;
			}
			this.orb_rotation = Quaternion.Euler(this.y, this.x, 0f);
			this.orb_position = this.orb_rotation * new Vector3(0f, 0f, -this.distance);
			this.Cameras[0].transform.rotation = this.orb_rotation;
			this.Cameras[0].transform.localPosition = this.orb_position;
		}
		// Distance eases toward touchdistance with t = deltaTime × 10, which is 0.2 at 0.02 s. The
		// pose built above used the previous distance.
		this.distance = Mathf.Lerp(this.distance, this.touchdistance, Time.deltaTime * 10);
	}

	/// <summary>
	/// Caches the touch count so the handlers and the GUI all read the same value this step. A
	/// one-finger touch cancels time warp inside SingleTuchVelocity before the time scale is set,
	/// so warp ends on that same step.
	/// </summary>
	public virtual void AndroidTouchHandler()
	{
		this.InputtouchCount = Input.touchCount;
		this.SingleTuchVelocity();
		this.ZoomPinch();
		// Warp runs the game at six times normal speed.
		if (this.TimeWarp)
		{
			Time.timeScale = 6f;
		}
		else
		{
			Time.timeScale = 1f;
		}
	}

	/// <summary>
	/// Picks a default sensitivity from NodeSystem.fps: 3 below 45, otherwise 1.2.
	/// </summary>
	public virtual void FPSMultipiler()
	{
		if (!(NodeSystem.fps >= 45))
		{
			this.fps_multipler = 3f;
		}
		else
		{
			this.fps_multipler = 1.2f;
		}
	}

	/// <summary>
	/// One-finger drag velocity is the frame's finger movement minus a baseline, times 10 ×
	/// fps_multipler × mtl. Movement 6 with baseline 0 and the defaults 1.2 and 0.3 gives 6 × 10 ×
	/// 0.36 = 21.6. Any other finger count zeroes both velocities, and a stationary finger keeps
	/// the last values.
	/// </summary>
	public virtual void SingleTuchVelocity()
	{
		if (this.InputtouchCount == 1)
		{
			if (this.TimeWarp)
			{
				this.TimeWarp = false;
			}
			// At the start of a touch, the baseline is the first frame's movement.
			if (Input.GetTouch(0).phase == TouchPhase.Began)
			{
				this.mx_late = (int)Input.GetTouch(0).deltaPosition.x;
				this.my_late = (int)Input.GetTouch(0).deltaPosition.y;
				this.iteract_poition.x = this.mx_late;
				this.iteract_poition.y = this.my_late;
			}
			if (Input.GetTouch(0).phase == TouchPhase.Moved)
			{
				this.baselineTimer++;
				if (this.baselineTimer == 5)
				{
					this.baselineTimer = 0;
					this.mx_late = this.t1x;
					this.my_late = this.t1y;
				}
				ShipController.X_Velocity = (Input.GetTouch(0).deltaPosition.x - this.mx_late) * 10 * (this.fps_multipler * this.mtl);
				ShipController.Y_Velocity = (Input.GetTouch(0).deltaPosition.y - this.my_late) * 10 * (this.fps_multipler * this.mtl);
			}
		}
		else
		{
			ShipController.X_Velocity = 0f;
			ShipController.Y_Velocity = 0f;
		}
	}

	/// <summary>
	/// Pinch velocity is this frame's change in finger separation, times fps_multipler × mtl. The
	/// previous separation is found by removing each finger's movement. Going from 200 to 210
	/// pixels gives 10 × 0.36 = 3.6. It is zero unless both fingers moved this frame.
	/// </summary>
	public virtual void ZoomPinch()
	{
		if (this.InputtouchCount == 2)
		{
			if (Input.GetTouch(0).phase == TouchPhase.Moved)
			{
				if (Input.GetTouch(1).phase == TouchPhase.Moved)
				{
					this.curDist = Input.GetTouch(0).position - Input.GetTouch(1).position;
					this.prevDist = Input.GetTouch(0).position - Input.GetTouch(0).deltaPosition - (Input.GetTouch(1).position - Input.GetTouch(1).deltaPosition);
					this.touchDelta = this.curDist.magnitude - this.prevDist.magnitude;
					this.speedTouch0 = Input.GetTouch(0).deltaPosition.magnitude / Input.GetTouch(0).deltaTime;
					this.speedTouch1 = Input.GetTouch(1).deltaPosition.magnitude / Input.GetTouch(1).deltaTime;
					ShipController.Scale_Velocity = this.touchDelta * (this.fps_multipler * this.mtl);
					return;
				}
			}
		}
		ShipController.Scale_Velocity = 0f;
	}

	/// <summary>
	/// Mouse input stands in for touch: a held left button counts as one touch, left and right
	/// together as two, and velocity is 5× the movement since the last baseline.
	/// </summary>
	public virtual void MouseTouchAndVelocityEmulation()
	{
		if (Input.GetMouseButton(0) && !Input.GetMouseButton(1))
		{
			this.InputtouchCount = 1;
		}
		else
		{
			if (Input.GetMouseButton(0) && Input.GetMouseButton(1))
			{
				this.InputtouchCount = 2;
			}
			else
			{
				this.InputtouchCount = 0;
			}
		}
		this.t1x = (int)Input.mousePosition.x;
		this.t1y = (int)Input.mousePosition.y;
		this.iteract_poition.x = this.t1x;
		// GUI coordinates start at the top, so y is flipped against the screen height.
		this.iteract_poition.y = UnityEngine.Screen.height - this.t1y;
		this.baselineTimer++;
		if (this.baselineTimer == 5)
		{
			this.baselineTimer = 0;
			this.mx_late = this.t1x;
			this.my_late = this.t1y;
		}
		// A fresh press resets the baseline, so the first frame of a drag reports zero velocity.
		if (Input.GetMouseButtonDown(0))
		{
			this.mx_late = this.t1x;
			this.my_late = this.t1y;
		}
		ShipController.X_Velocity = (this.t1x - this.mx_late) * 5;
		ShipController.Y_Velocity = (this.t1y - this.my_late) * 5;
		ShipController.Scale_Velocity = Input.GetAxis("Mouse ScrollWheel");
	}

	/// <summary>
	/// Steers the hull toward target_direction_fortheship with yaw torque on shipBody.
	/// </summary>
	public virtual void ShipDirection()
	{
		// The source depends on the camera mode: mode 0 uses the orbit camera's local rotation,
		// mode 3 the periscope camera and mode 2 the strategy look object. Other modes keep the
		// stored heading.
		if (this.target_direction_enabled || this.target_direction_continous)
		{
			if (ShipController.CameraMode == 0)
			{
				this.target_direction_fortheship = this.Cameras[ShipController.CameraMode].transform.localRotation;
			}
			if (ShipController.CameraMode == 3)
			{
				this.target_direction_fortheship = this.Periscope_Camera.transform.rotation;
			}
			if (ShipController.CameraMode == 2)
			{
				this.target_direction_fortheship = this.StrategyLookRotation.transform.rotation;
			}
			this.target_direction_enabled = false;
		}
		// Only yaw is kept; pitch and roll are zeroed in two separate writes through eulerAngles.
		Vector3 directionAngles = this.target_direction_fortheship.eulerAngles;
		directionAngles.x = 0;
		this.target_direction_fortheship.eulerAngles = directionAngles;
		directionAngles = this.target_direction_fortheship.eulerAngles;
		directionAngles.z = 0;
		this.target_direction_fortheship.eulerAngles = directionAngles;
		float angle = Quaternion.Angle(this.target_direction_fortheship, this.shipBody.transform.rotation);
		// The compass was rotated to the target at the end of the previous call, so its forward
		// bearing is the wanted heading. Both bearings come from Atan2(x, z), clockwise from +z.
		// DeltaAngle returns the signed shortest difference in −180..180.
		Vector3 compassForward = this.compass.transform.forward;
		Vector3 shipForward = this.shipBody.transform.forward;
		float compassHeading = Mathf.Atan2(compassForward.x, compassForward.z) * Mathf.Rad2Deg;
		float shipHeading = Mathf.Atan2(shipForward.x, shipForward.z) * Mathf.Rad2Deg;
		float delta = Mathf.DeltaAngle(compassHeading, shipHeading);
		// Torque opposite to delta's sign turns the hull back. |delta| ≥ 5 adds the full
		// Ship_MaxTurnSpeed, and 0.15 < |delta| < 6 adds 28. So 5.5 gets both, 2 gets only 28, 20
		// gets only the full torque, and 0.1 gets none.
		if (!(delta < 5))
		{
			this.shipBody.rigidbody.AddTorque(0f, -NodeSystem.Ship_MaxTurnSpeed, 0f);
		}
		if (!(delta >= 6))
		{
			if (!(delta <= 0.15f))
			{
				this.shipBody.rigidbody.AddTorque(0f, -28f, 0f);
			}
		}
		// The compass is hidden only while delta lies strictly between −0.6 and 0.6.
		if (!(delta >= 0.6f))
		{
			if (!(delta <= -0.6f))
			{
				this.Compass_Target_Visible = false;
			}
			else
			{
				this.Compass_Target_Visible = true;
			}
		}
		else
		{
			this.Compass_Target_Visible = true;
		}
		if (!(delta > -5))
		{
			this.shipBody.rigidbody.AddTorque(0f, NodeSystem.Ship_MaxTurnSpeed, 0f);
		}
		if (!(delta >= -0.15f))
		{
			if (!(delta <= -6))
			{
				this.shipBody.rigidbody.AddTorque(0f, 28f, 0f);
			}
		}
		// SetActive is called only when the state changes. The rotation is written even while
		// hidden, so the next call can read it.
		if (!this.Compass_Target_Visible)
		{
			if (this.compass.active)
			{
				this.compass.SetActive(false);
			}
		}
		else if (!this.compass.active)
		{
			this.compass.SetActive(true);
		}
		this.compass.transform.rotation = this.target_direction_fortheship;
	}

	/// <summary>
	/// Turns the throttle request into force through a ramp, smoothing, an underwater cap, the
	/// movement state, fuel use and finally the push on shipBody.
	/// </summary>
	public virtual void ShipPropulsion()
	{
		if (NodeSystem.sound)
		{
			// Engine pitch is |0.15 + 0.3 × force / max|. Half thrust gives 0.3, and full reverse
			// gives |0.15 − 0.3| = 0.15.
			this.soundpich = Mathf.Abs(0.15f + this.propulsion_force / NodeSystem.Ship_MaxPropulsion * 0.3f);
			this.MotorSoundObject.audio.pitch = this.soundpich;
		}
		// current moves a fixed step every call and never rests, so it hovers around the request.
		// With request 10 and step 1, 9.5 rises to 10.5, then falls back to 9.5, and so on. The
		// 0.1 margin decides which way a near match goes.
		if (!(this.propulsion_force_to_achive <= this.current_propulsion_force + 0.1f))
		{
			this.current_propulsion_force += NodeSystem.Ship_SpeedUpVelocity;
		}
		else
		{
			this.current_propulsion_force -= NodeSystem.Ship_SpeedUpVelocity;
		}
		// t = deltaTime × 0.6, which is 0.012 at 0.02 s, so the applied force follows slowly and
		// averages out the hovering above.
		this.propulsion_force = Mathf.Lerp(this.propulsion_force, this.current_propulsion_force, Time.deltaTime * 0.6f);
		// Submerged, forward force is capped at 70% of Ship_MaxPropulsion; reverse force is not
		// capped here.
		if (NodeSystem.Underwater && !(this.propulsion_force <= NodeSystem.Ship_MaxPropulsion * 0.7f))
		{
			this.propulsion_force = NodeSystem.Ship_MaxPropulsion * 0.7f;
		}
		// Forces within ±move_sensivity (0.4 by default) count as stopped. Otherwise the sign of
		// the requested force, not the actual one, decides whether the state is 1 or −1; a
		// request within ±move_sensivity keeps the last state.
		if (!(this.propulsion_force <= -this.move_sensivity) && !(this.propulsion_force >= this.move_sensivity))
		{
			this.propulsion = 0;
		}
		else if (!(this.propulsion_force_to_achive <= this.move_sensivity))
		{
			this.propulsion = 1;
		}
		else if (!(this.propulsion_force_to_achive >= -this.move_sensivity))
		{
			this.propulsion = -1;
		}
		this.Diesel_Needs();
		if (this.IsAbleToMove)
		{
			// Force is along this transform's forward direction but is applied to shipBody's
			// rigidbody.
			this.shipBody.rigidbody.AddForce(this.transform.forward * this.propulsion_force);
		}
		else
		{
			this.shipBody.rigidbody.AddForce(this.transform.forward * this.propulsion_force * 0.2f);
		}
	}

	/// <summary>
	/// Consumption runs once every 61 calls. Near the surface (above −6) the battery recharges.
	/// Below −6 the battery drains by 0.4 per tick while moving. At or above −6 diesel drains by
	/// Diesel_needs (4) times the size of the throttle fraction, forward or reverse. Example: at
	/// half thrust that is 2 per tick.
	/// </summary>
	public virtual void Diesel_Needs()
	{
		// The body runs on every 61st call.
		this.dislTimer++;
		if (this.dislTimer > 60)
		{
			// Recharge depends only on depth, so the battery charges near the surface whether or
			// not the ship moves.
			if (!(this.transform.position.y <= -6))
			{
				if (!(ShipController.BatteryStatus >= NodeSystem.Ship_BatteryCapacity))
				{
					ShipController.BatteryStatus += NodeSystem.Ship_BatteryRechargeEfficiency;
				}
			}
			this.dislTimer = 0;
			if (this.propulsion != 0)
			{
				if (!(this.transform.position.y >= -6) && this.propulsion != 0)
				{
					if (!(ShipController.BatteryStatus <= 0))
					{
						ShipController.BatteryStatus -= 0.4f;
					}
					// IsAbleToMove is recomputed only while moving; when stopped it keeps its last
					// value. A reserve of 1 or less blocks full thrust.
					if (!(ShipController.BatteryStatus <= 1))
					{
						this.IsAbleToMove = true;
					}
					else
					{
						this.IsAbleToMove = false;
					}
				}
				else
				{
					if (!(ShipController.DieselStatus <= 0))
					{
						ShipController.DieselStatus -= this.Diesel_needs * Mathf.Abs(this.propulsion_force / NodeSystem.Ship_MaxPropulsion);
					}
					if (!(ShipController.DieselStatus <= 1))
					{
						this.IsAbleToMove = true;
					}
					else
					{
						this.IsAbleToMove = false;
					}
				}
			}
		}
	}

	/// <summary>
	/// Immediate-mode HUD. OnGUI runs once per GUI event, usually several times a frame, so the
	/// counters advanced from here count events, not frames.
	/// </summary>
	public virtual void OnGUI()
	{
		GUI.skin = this.GUIcustomSkin;
		GUI.depth = 1;
		this.gbs = (int)(UnityEngine.Screen.width * NodeSystem.GlobalButtonSize);
		float bigButtonSize = this.gbs * 1.2f;
		if (!ShipController.IsGameOver)
		{
			if (!NodeSystem.map_enabled)
			{
				this.InformationLine();
			}
			this.InGameMainMenu();
			// The panel follows the first active camera in the order air defense, periscope,
			// strategy. With none of them active, the default view draws the turn button, plus
			// torpedo and plasma controls outside mode 2.
			if (this.AirDefense_Camera.active)
			{
				if (!this.InGameMainMenuEnabled)
				{
					this.AirDefenseGUI();
				}
			}
			else
			{
				if (this.Periscope_Camera.active)
				{
					if (!this.InGameMainMenuEnabled)
					{
						this.TorpedoPeriscopeGUI();
						this.WarningSystem();
					}
					this.NewGUI_AdditionalItems();
				}
				else
				{
					if (this.StrategyCamera.active)
					{
						this.StrategyMap();
					}
					else
					{
						if (ShipController.CameraMode != 2)
						{
							this.TorpedoLaunchSystem();
							this.PlasmaLaunchSystem();
						}
						Rect turnButton = new Rect(this._screen.x / 2 - bigButtonSize * 0.5f, this._screen.y - bigButtonSize * 1, bigButtonSize * 1, bigButtonSize * 1);
						// In the default view the periscope's yaw tracks the orbit camera plus 90
						// degrees.
						float periscopeYaw = this.OrbitCamera.transform.localEulerAngles.y + 90;
						Vector3 periscopeAngles = this.Periscope_Object.transform.localEulerAngles;
						periscopeAngles.y = periscopeYaw;
						this.Periscope_Object.transform.localEulerAngles = periscopeAngles;
						// Sets the wanted heading from the orbit camera, yaw only, and reports it
						// to one decimal, e.g. "Turn to 135.0°".
						if (GUI.Button(turnButton, this.GUI_ICONS[8]))
						{
							this.audio.PlayOneShot(this.AUDIO_pip1, 0.7f);
							this.target_direction_fortheship = this.OrbitCamera.transform.rotation;
							Vector3 turnAngles = this.target_direction_fortheship.eulerAngles;
							turnAngles.x = 0;
							this.target_direction_fortheship.eulerAngles = turnAngles;
							turnAngles = this.target_direction_fortheship.eulerAngles;
							turnAngles.z = 0;
							this.target_direction_fortheship.eulerAngles = turnAngles;
							NodeSystem.ItemGetString = "Turn to " + this.target_direction_fortheship.eulerAngles.y.ToString("F1") + "°";
							this.audio.PlayOneShot(this.AUDIO_Voice1, 0.5f);
						}
					}
				}
			}
			// Side panels are hidden while the menu is open and in camera mode 2. The map hides
			// the inventory, status row, help, bottom buttons and tech menu, but not the depth
			// controller or the buff icons.
			if (!this.InGameMainMenuEnabled)
			{
				if (ShipController.CameraMode != 2)
				{
					if (!NodeSystem.map_enabled)
					{
						this.Inventory();
						this.NewGUI_Level_Indicators();
						this.StartHelpLayer();
						this.NewGUI_AdditionalItems();
						this.TechMenu();
					}
					this.NewGUI_DephtController();
					if (NodeSystem.Tech_ShieldActive)
					{
						this.ShieldIconAndTimer();
					}
					if (NodeSystem.Tech_TorpedoDamageBoost)
					{
						this.TorpedoBoost();
					}
				}
			}
		}
		else
		{
			// After game over this counter advances once per OnGUI call and stops at 2201, past
			// the 2200 that returns to the main menu.
			// Statistics are written only on the call where it equals 15, so they are saved once
			// per game over.
			if (this.GameOverTimer < 2201)
			{
				this.GameOverTimer++;
			}
			if (this.GameOverTimer == 15)
			{
				this.audio.PlayOneShot(this.AUDIO_EndGame, 0.5f);
				// Saves the same values as SaveInfosForStatisticFromTheGameMenuAction: death count
				// plus one, time, zone, kills and collected items.
				int diedCount = PlayerPrefs.GetInt("user_died") + 1;
				PlayerPrefs.SetInt("user_died", diedCount);
				PlayerPrefs.SetInt("user_died_time", NodeSystem.TimerMin);
				PlayerPrefs.SetInt("user_died_zone", NodeSystem.ActualZone);
				PlayerPrefs.SetFloat("user_kills", 0f);
				PlayerPrefs.SetInt("user_kills", NodeSystem.TotalEnemyKill);
				PlayerPrefs.SetInt("drop_item_colleted", NodeSystem.DropItemCollectedInSession);
			}
			// The full-screen image covers the HUD. Tapping the right half loads MainMenu, and
			// tapping the left half opens a web page.
			GUI.DrawTexture(new Rect(0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height), this.NewGUI_GAMEOVERBK, ScaleMode.ScaleAndCrop);
			if (GUI.Button(new Rect(UnityEngine.Screen.width * 0.5f, 0f, UnityEngine.Screen.width * 0.5f, UnityEngine.Screen.height), string.Empty))
			{
				Application.LoadLevel("MainMenu");
			}
			if (GUI.Button(new Rect(0f, 0f, UnityEngine.Screen.width * 0.5f, UnityEngine.Screen.height), string.Empty))
			{
				Application.OpenURL("http://studio.example/wordpress/?page_id=172");
			}
			if (this.GameOverTimer > 2200)
			{
				Application.LoadLevel("MainMenu");
			}
		}
	}

	/// <summary>
	/// Draws the first help screen over the whole display until Close Help is pressed, which raises
	/// the saved lqs counter that Start reads.
	/// </summary>
	public virtual void StartHelpLayer()
	{
		if (this.HelpScreens_Enabled)
		{
			if (!NodeSystem.LowQualitySettingsTooltipScreen)
			{
				GUI.DrawTexture(new Rect(0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height), this.HelpScreens[0]);
				if (GUI.Button(new Rect(UnityEngine.Screen.width * 0.4f, UnityEngine.Screen.height * 0.4f, UnityEngine.Screen.width * 0.2f, UnityEngine.Screen.height * 0.2f), "Close Help"))
				{
					int helpCount = PlayerPrefs.GetInt("lqs") + 1;
					PlayerPrefs.SetInt("lqs", helpCount);
					this.audio.PlayOneShot(this.AUDIO_Zoom, 0.7f);
					this.HelpScreens_Enabled = false;
				}
			}
		}
	}

	/// <summary>
	/// Finds the nearest enemy torpedo by squared distance, then stores its true distance and hands
	/// it to the plasma canon (null when there is none). The alarm sounds under 30 units unless an
	/// anti-torpedo is already in the water.
	/// </summary>
	public virtual void IncomingTorpedoWarning()
	{
		GameObject[] getTorpedo = GameObject.FindGameObjectsWithTag("enemytorpedo");
		GameObject nearestTorpedo = null;
		float distanceSqr = Mathf.Infinity;
		if (getTorpedo.Length > 0)
		{
			this.IncomingTorpedo = true;
			foreach (GameObject go in getTorpedo)
			{
				Vector3 diff = go.transform.position - this.transform.position;
				float curDistance = diff.sqrMagnitude;
				if (!(curDistance >= distanceSqr))
				{
					nearestTorpedo = go;
					distanceSqr = curDistance;
				}
			}
			this.ClosestTorpedo = Vector3.Distance(nearestTorpedo.transform.position, this.transform.position);
		}
		else
		{
			this.IncomingTorpedo = false;
		}
		NodeSystem.TorpedoPlasmaCanonTarget = nearestTorpedo;
		if (this.IncomingTorpedo && !(this.ClosestTorpedo >= 30) && !NodeSystem.AntiTorpedoIsInWater)
		{
			this.audio.PlayOneShot(this.AUDIO_TorpedoWarning, 0.2f);
		}
	}

	/// <summary>
	/// Health and battery icons blink with WarningBlinkOn, while the vessel-in-range icon stays
	/// lit. WaringTEST forces all three on.
	/// </summary>
	public virtual void WarningSystem()
	{
		float x = this._screen.x * 0.65f;
		float y = this._screen.y * 0.21f;
		float size = this.gbs * 0.6f;
		if (this.WarningBlinkOn)
		{
			if (this.Warning_health || this.WaringTEST)
			{
				GUI.DrawTexture(new Rect(x - size * 1.5f, y, size, size), this.WarningGUIICONS[0]);
			}
			if (this.Warning_battery || this.WaringTEST)
			{
				GUI.DrawTexture(new Rect(x - size * 0.5f, y, size, size), this.WarningGUIICONS[1]);
			}
		}
		if (this.Warning_ship || this.WaringTEST)
		{
			GUI.DrawTexture(new Rect(x + size * 0.5f, y, size, size), this.WarningGUIICONS[2]);
		}
	}

	/// <summary>
	/// Counted per Update frame, so one period is 81 frames, about 1.35 s at 60 fps.
	/// </summary>
	public virtual void Blink()
	{
		this.WaringBlink++;
		if (this.WaringBlink > 40)
		{
			this.WarningBlinkOn = true;
		}
		else
		{
			this.WarningBlinkOn = false;
		}
		if (this.WaringBlink > 80)
		{
			this.WaringBlink = 0;
		}
	}

	/// <summary>
	/// The thresholds are absolute: health below 500 and battery below 5, whatever the capacities.
	/// </summary>
	public virtual void WarningSystemUpdate()
	{
		this.Warning_ship = NodeSystem.Warning_VesselInShootRange;
		if (ShipController.ShipHealth < 500)
		{
			this.Warning_health = true;
		}
		else
		{
			this.Warning_health = false;
		}
		if (!(ShipController.BatteryStatus >= 5))
		{
			this.Warning_battery = true;
		}
		else
		{
			this.Warning_battery = false;
		}
	}

	/// <summary>
	/// The banner eases toward lerpx each call: 0 while there is a message, half a screen width off
	/// the left edge otherwise. A message is cleared after 1200 calls. A new message does not reset
	/// infotimer, so it gets only what remains of the count.
	/// </summary>
	public virtual void InformationLine()
	{
		this.targetx = Mathf.Lerp(this.targetx, this.lerpx, Time.deltaTime * 3);
		GUI.DrawTexture(new Rect(this.targetx, UnityEngine.Screen.height * 0.085f, UnityEngine.Screen.width * 0.25f, UnityEngine.Screen.height * 0.08f), this.InformationLineBackGround, ScaleMode.StretchToFill);
		GUI.Label(new Rect(this.targetx + UnityEngine.Screen.width * 0.01f, UnityEngine.Screen.height * 0.088f, UnityEngine.Screen.width * 0.8f, UnityEngine.Screen.height * 0.08f), NodeSystem.ItemGetString);
		if (!(NodeSystem.ItemGetString == string.Empty))
		{
			this.lerpx = 0f;
			this.infotimer++;
			if (this.infotimer > 1200)
			{
				this.infotimer = 0;
				NodeSystem.ItemGetString = string.Empty;
			}
		}
		else
		{
			this.lerpx = -UnityEngine.Screen.width * 0.5f;
		}
	}

	/// <summary>
	/// Waits for the end of the frame so ReadPixels captures the finished image. The file name is
	/// the whole seconds since start plus scr.png.
	/// </summary>
	public virtual IEnumerator ScreenShoot()
	{
		var tex = new Texture2D(UnityEngine.Screen.width, UnityEngine.Screen.height, TextureFormat.RGB24, false);
		yield return new WaitForEndOfFrame();
		tex.ReadPixels(new Rect(0f, 0f, UnityEngine.Screen.width, UnityEngine.Screen.height), 0, 0);
		tex.Apply();
		this.SaveTextureToFile(tex, Time.time.ToString("F0") + "scr.png");
	}

	/// <summary>
	/// FileMode.Create replaces an existing file of the same name under persistentDataPath.
	/// </summary>
	public virtual void SaveTextureToFile(Texture2D texture, object fileName)
	{
		byte[] bytes = texture.EncodeToPNG();
		var file = File.Open(Application.persistentDataPath + "/" + fileName, FileMode.Create);
		var binary = new BinaryWriter(file);
		binary.Write(bytes);
		file.Close();
	}

	/// <summary>
	/// Bottom row of buttons, placed in multiples of ButtonSize from the screen centre: silent mode
	/// at −4.5, tech at −3.5, trade at −2.5, time warp at +1.5 and anti-torpedo at +2.5.
	/// </summary>
	public virtual void NewGUI_AdditionalItems()
	{
		if (!this.InGameMainMenuEnabled)
		{
			float s = this.ButtonSize;
			if (ShipController.AntiTorpedoAmount > 0)
			{
				// The anti-torpedo button shows a warning icon while a torpedo is within 125,
				// tooltips are on, the blink is on and none is deployed. Both icons launch the
				// same way.
				if (this.IncomingTorpedo && NodeSystem.ToolTipp && this.WarningBlinkOn && !NodeSystem.AntiTorpedoIsInWater && !(this.ClosestTorpedo >= 125))
				{
					if (GUI.Button(new Rect(this._screen.x / 2 + s * 2.5f, this._screen.y - s, s, s), this.GUI_ICONS[38]))
					{
						this.AntiTorpedoLaunch();
						this.audio.PlayOneShot(this.AUDIO_pip1, 0.7f);
						NodeSystem.ItemGetString = "Anti-torpedo launched!";
					}
				}
				else
				{
					if (GUI.Button(new Rect(this._screen.x / 2 + s * 2.5f, this._screen.y - s, s, s), this.GUI_ICONS[9]))
					{
						this.AntiTorpedoLaunch();
						this.audio.PlayOneShot(this.AUDIO_pip1, 0.7f);
						NodeSystem.ItemGetString = "Anti-torpedo launched!";
					}
				}
			}
			if (GUI.Button(new Rect(this._screen.x / 2 - s * 3.5f, this._screen.y - s, s, s), this.GUI_ICONS[33]))
			{
				this.audio.PlayOneShot(this.AUDIO_pip1, 0.7f);
				this.techmenu = !this.techmenu;
			}
			if (this.Inventory_Trade && !this.InventoryGUI)
			{
				if (this.WarningBlinkOn)
				{
					this.TradeGUIID = 10;
				}
				else
				{
					this.TradeGUIID = 43;
				}
			}
			else
			{
				this.TradeGUIID = 10;
			}
			if (GUI.Button(new Rect(this._screen.x / 2 - s * 2.5f, this._screen.y - s, s, s), this.GUI_ICONS[this.TradeGUIID]))
			{
				this.InventoryGUI = !this.InventoryGUI;
				// Opening the inventory closes the tech menu.
				if (this.InventoryGUI)
				{
					this.techmenu = false;
				}
				this.audio.PlayOneShot(this.AUDIO_pip1, 0.7f);
			}
			if (this.TimeWarp)
			{
				this.TimeWarpI = 28;
			}
			else
			{
				this.TimeWarpI = 27;
			}
			if (GUI.Button(new Rect(this._screen.x / 2 + s * 1.5f, this._screen.y - s, s, s), this.GUI_ICONS[this.TimeWarpI]))
			{
				this.TimeWarp = !this.TimeWarp;
				this.audio.PlayOneShot(this.AUDIO_pip1, 0.7f);
			}
			if (NodeSystem.SilentMode_Unloced)
			{
				// Silent running can be toggled only below −4, and ExpectionHandling turns it off
				// whenever the ship rises above −4.
				if (!(this.transform.position.y >= -4))
				{
					if (!NodeSystem.SilentMode)
					{
						if (GUI.Button(new Rect(this._screen.x / 2 - s * 4.5f, this._screen.y - s, s, s), this.GUI_ICONS[11]))
						{
							this.audio.PlayOneShot(this.AUDIO_pip1, 0.7f);
							NodeSystem.SilentMode = !NodeSystem.SilentMode;
							if (NodeSystem.SilentMode)
							{
								NodeSystem.ItemGetString = "Silent running!";
							}
						}
					}
					else
					{
						if (GUI.Button(new Rect(this._screen.x / 2 - s * 4.5f, this._screen.y - s, s, s), this.GUI_ICONS[12]))
						{
							this.audio.PlayOneShot(this.AUDIO_pip1, 0.7f);
							NodeSystem.SilentMode = !NodeSystem.SilentMode;
							NodeSystem.ItemGetString = "Silent running over!";
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Nearest is written only when a trader is found, so with none in the scene it keeps its last
	/// value. A trader counts as in range under 88 units.
	/// </summary>
	public virtual void CheckIfTraderCenterIsInRange()
	{
		GameObject[] getTower = GameObject.FindGameObjectsWithTag("trade");
		float nearestDistance = float.PositiveInfinity;
		Vector3 position = this.transform.position;
		foreach (GameObject t in getTower)
		{
			float dist = Vector3.Distance(t.transform.position, position);
			if (!(dist >= nearestDistance))
			{
				nearestDistance = dist;
				this.Nearest = nearestDistance;
			}
		}
		if (!(this.Nearest >= 88))
		{
			this.Inventory_Trade = true;
		}
		else
		{
			this.Inventory_Trade = false;
		}
	}

	/// <summary>
	/// Same search over objects tagged tech, with a 50-unit range, writing Nearest2 and
	/// Inventory_Tech.
	/// </summary>
	public virtual void CheckIfTechCenterIsInRange()
	{
		GameObject[] getTower = GameObject.FindGameObjectsWithTag("tech");
		float nearestDistance = float.PositiveInfinity;
		Vector3 position = this.transform.position;
		foreach (GameObject t in getTower)
		{
			float dist = Vector3.Distance(t.transform.position, position);
			if (!(dist >= nearestDistance))
			{
				nearestDistance = dist;
				this.Nearest2 = nearestDistance;
			}
		}
		if (!(this.Nearest2 >= 50))
		{
			this.Inventory_Tech = true;
		}
		else
		{
			this.Inventory_Tech = false;
		}
	}

	/// <summary>
	/// Prices grow with the zone. In zone 2: a tank fill 600, torpedoes 300, air-defense ammo 200,
	/// anti-torpedoes 200 and a tech point 1600. An upgrade point costs 21000 when NodeSystem.IsPro
	/// is set, 55000 otherwise.
	/// </summary>
	public virtual void InventoryTrader()
	{
		float s = this.ButtonSize;
		float X = UnityEngine.Screen.width * 0.45f;
		float Y = UnityEngine.Screen.height * 0.25f;
		GUI.DrawTexture(new Rect(this.InventoryGUIX + UnityEngine.Screen.width * 0.4f, UnityEngine.Screen.height * 0.1f, UnityEngine.Screen.width * 0.4f, UnityEngine.Screen.height * 0.8f), this.InventoryTrader_Background, ScaleMode.ScaleToFit);
		GUI.Label(new Rect(this.InventoryGUIX + X, UnityEngine.Screen.height * 0.78f, UnityEngine.Screen.width * 0.4f, UnityEngine.Screen.width * 0.4f), "Money: " + NodeSystem.Cash.ToString("F0") + "$");
		// Repair scales with damage and zone: 600 of 1000 health in zone 2 costs 500 + 0.4 × 500 =
		// 700.
		float repairCost = 500 + (1 - ShipController.ShipHealth / NodeSystem.Ship_Health) * (NodeSystem.ActualZone * 250);
		int tankFillCost = 200 + NodeSystem.ActualZone * 200;
		int torpedoCost = 200 + NodeSystem.ActualZone * 50;
		int aaammoCost = 100 + NodeSystem.ActualZone * 50;
		int AntiTorpedoCost = 100 + NodeSystem.ActualZone * 50;
		if (NodeSystem.IsPro)
		{
			this.UpgradePointCost = 15000 + NodeSystem.ActualZone * 3000;
		}
		else
		{
			this.UpgradePointCost = 45000 + NodeSystem.ActualZone * 5000;
		}
		int TechPointCost = 1000 + NodeSystem.ActualZone * 300;
		int TeleportCost = 1000 + NodeSystem.ActualZone * 1000;
		GUI.Label(new Rect(this.InventoryGUIX + X + s * 0.2f, Y + s, s, s * 0.5f), repairCost.ToString("F0") + "$");
		// GUI.Button is evaluated first, so a click registers even without enough money or need;
		// nothing is bought in that case.
		if (GUI.Button(new Rect(this.InventoryGUIX + X, Y, s, s), this.InventoryTrader_ICONS[2]) && (NodeSystem.Cash >= repairCost) && (!(ShipController.ShipHealth >= NodeSystem.Ship_Health)))
		{
			this.audio.PlayOneShot(this.AUDIO_Zoom, 0.7f);
			ShipController.ShipHealth = (int)NodeSystem.Ship_Health;
			NodeSystem.Cash -= repairCost;
		}
		GUI.Label(new Rect(this.InventoryGUIX + X + s * 1.2f, Y + s, s, s * 0.5f), tankFillCost.ToString("F0") + "$");
		if (GUI.Button(new Rect(this.InventoryGUIX + X + this.ButtonSize * 1, Y, s, s), this.InventoryTrader_ICONS[1]) && (NodeSystem.Cash >= tankFillCost) && !(ShipController.DieselStatus >= NodeSystem.Ship_OilTank) && !(ShipController.DieselStatus >= NodeSystem.Ship_OilTank))
		{
			// Each purchase adds a fixed amount: 1000 diesel, 5 torpedoes, 100 rounds or 10
			// anti-torpedoes. ExpectionHandling trims any excess over capacity on the next fixed
			// step, and the full price is still paid.
			ShipController.DieselStatus += 1000;
			NodeSystem.Cash -= tankFillCost;
			this.audio.PlayOneShot(this.AUDIO_Zoom, 0.7f);
		}
		GUI.Label(new Rect(this.InventoryGUIX + X + s * 2.2f, Y + s, s, s * 0.5f), torpedoCost.ToString("F0") + "$");
		if (GUI.Button(new Rect(this.InventoryGUIX + X + this.ButtonSize * 2, Y, s, s), this.InventoryTrader_ICONS[0]) && (NodeSystem.Cash >= torpedoCost) && (ShipController.TorpedoAmount < NodeSystem.TorpedoMaxAmount))
		{
			ShipController.TorpedoAmount += 5;
			NodeSystem.Cash -= torpedoCost;
			this.audio.PlayOneShot(this.AUDIO_Zoom, 0.7f);
		}
		GUI.Label(new Rect(this.InventoryGUIX + X + s * 3.2f, Y + s, s, s * 0.5f), aaammoCost.ToString("F0") + "$");
		if (GUI.Button(new Rect(this.InventoryGUIX + X + this.ButtonSize * 3, Y, s, s), this.InventoryTrader_ICONS[5]) && (NodeSystem.Cash >= aaammoCost) && (NodeSystem.AirDefense_ammo < NodeSystem.AirDefense_Maxammo))
		{
			NodeSystem.AirDefense_ammo += 100;
			NodeSystem.Cash -= aaammoCost;
			this.audio.PlayOneShot(this.AUDIO_Zoom, 0.7f);
		}
		GUI.Label(new Rect(this.InventoryGUIX + X + s * 0.2f, Y + s * 2.3f, s, s * 0.5f), AntiTorpedoCost.ToString("F0") + "$");
		if (GUI.Button(new Rect(this.InventoryGUIX + X, Y + s * 1.3f, s, s), this.InventoryTrader_ICONS[9]) && (NodeSystem.Cash >= AntiTorpedoCost) && (ShipController.AntiTorpedoAmount < NodeSystem.AntiTorpedoAmount))
		{
			ShipController.AntiTorpedoAmount += 10;
			NodeSystem.Cash -= AntiTorpedoCost;
			this.audio.PlayOneShot(this.AUDIO_Zoom, 0.7f);
		}
		GUI.Label(new Rect(this.InventoryGUIX + X + s * 1.1f, Y + s * 2.3f, s, s * 0.5f), this.UpgradePointCost.ToString("F0") + "$");
		if (GUI.Button(new Rect(this.InventoryGUIX + X + this.ButtonSize * 1, Y + s * 1.3f, s, s), this.InventoryTrader_ICONS[10]) && (NodeSystem.Cash >= this.UpgradePointCost))
		{
			this.audio.PlayOneShot(this.AUDIO_Zoom, 0.7f);
			// Upgrade points are saved immediately, along with a lifetime total.
			NodeSystem.AvaiableUpgradePoint++;
			NodeSystem.Cash -= this.UpgradePointCost;
			PlayerPrefs.SetInt("upgradepoint", NodeSystem.AvaiableUpgradePoint);
			int totalUpgradePoints = PlayerPrefs.GetInt("total_upgrade_points") + 1;
			PlayerPrefs.SetInt("total_upgrade_points", totalUpgradePoints);
		}
		GUI.Label(new Rect(this.InventoryGUIX + X + s * 2.1f, Y + s * 2.3f, s, s * 0.5f), TechPointCost.ToString("F0") + "$");
		if (GUI.Button(new Rect(this.InventoryGUIX + X + this.ButtonSize * 2, Y + s * 1.3f, s, s), this.InventoryTrader_ICONS[3]) && (NodeSystem.Cash >= TechPointCost))
		{
			this.audio.PlayOneShot(this.AUDIO_Zoom, 0.7f);
			NodeSystem.TechPoint += 1;
			NodeSystem.Cash -= TechPointCost;
		}
		// Stores cash and upgrade points in PlayerPrefs.
		if (GUI.Button(new Rect(this.InventoryGUIX + X, Y + s * 2.6f, s, s), this.InventoryTrader_ICONS[8]))
		{
			this.audio.PlayOneShot(this.AUDIO_Zoom, 0.7f);
			NodeSystem.ItemGetString = "Items Saved";
			PlayerPrefs.SetFloat("cash", NodeSystem.Cash);
			PlayerPrefs.SetInt("upgradepoint", NodeSystem.AvaiableUpgradePoint);
		}
	}

	/// <summary>
	/// Slot costs: battery 1, collector 1, missile 2, shield 3, torpedo hack 3, doomsday 10, repair
	/// 2, teleport 4, torpedo boost 3, Tomahawk 3.
	/// </summary>
	public virtual void TechPointCostDefinitionForStart()
	{
		this.PointCostArray = new int[] { 1, 1, 2, 3, 3, 10, 2, 4, 3, 3 };
	}

	/// <summary>
	/// Slide-in tech panel. techmenuTimer counts on every call, open or not, and closes the menu
	/// each time it passes 1800. An open menu can therefore close well before 1800 calls of being
	/// open.
	/// </summary>
	public virtual void TechMenu()
	{
		float s = this.ButtonSize * 1f;
		if (this.techmenu)
		{
			this.techmenuGUIX_target = 0f;
		}
		else
		{
			this.techmenuGUIX_target = -this._screen.x * 0.35f;
		}
		this.techmenuGUIX = Mathf.Lerp(this.techmenuGUIX, this.techmenuGUIX_target, Time.deltaTime * 3);
		this.techmenuTimer++;
		if (this.techmenuTimer > 1800)
		{
			this.techmenuTimer = 0;
			this.techmenu = false;
		}
		// The panel is drawn until it is almost hidden: its target is −35% of width, and drawing
		// stops at −34%.
		if (!(this.techmenuGUIX <= -this._screen.x * 0.34f))
		{
			GUI.DrawTexture(new Rect(this.techmenuGUIX + -s * 2, UnityEngine.Screen.height * 0.1f, s * 4.2f, s * 6.3f), this.InventoryTrader_Background, ScaleMode.StretchToFill);
			GUI.Label(new Rect(this.techmenuGUIX, this._screen.y * 0.16f + s * 5, s * 3, s), "Points:" + NodeSystem.TechPoint.ToString("F2"));
			int i = 0;
			while (i < this.TECHGUI.Length)
			{
				float columnX;
				Rect rectpos;
				// Slots 0–4 fill the left column; slots 5 and up fill a second column 1.1 buttons
				// to the right.
				if (i < 5)
				{
					columnX = 0f;
					rectpos = new Rect(this.techmenuGUIX + columnX, this._screen.y * 0.16f + s * i, s, s);
				}
				else
				{
					columnX = s * 1.1f;
					rectpos = new Rect(this.techmenuGUIX + columnX, this._screen.y * 0.16f + s * (i - 5), s, s);
				}
				// Affordable slots use the TECHGUI icon and others use TECHOFFGUI, so both arrays
				// must match in length.
				if (!(this.PointCostArray[i] > NodeSystem.TechPoint))
				{
					GUI.DrawTexture(rectpos, this.TECHGUI[i]);
				}
				else
				{
					GUI.DrawTexture(rectpos, this.TECHOFFGUI[i]);
				}
				if (GUI.Button(rectpos, string.Empty))
				{
					if (i == 0)
					{
						if (!(NodeSystem.TechPoint < this.PointCostArray[i]))
						{
							ShipController.BatteryStatus = NodeSystem.Ship_BatteryCapacity;
							NodeSystem.TechPoint -= this.PointCostArray[i];
							NodeSystem.ItemGetString = "Battery recharged!";
						}
						else
						{
							NodeSystem.ItemGetString = "Not enough tech point.";
						}
					}
					if (i == 1)
					{
						if (!(NodeSystem.TechPoint < this.PointCostArray[i]))
						{
							NodeSystem.Tech_DropItemMagnet = true;
							NodeSystem.TechPoint -= this.PointCostArray[i];
							NodeSystem.ItemGetString = "Collector activated.";
						}
						else
						{
							NodeSystem.ItemGetString = "Not enough tech point.";
						}
					}
					if (i == 2)
					{
						// The missile goes to the nearest air object, and only if it is under 400
						// units away.
						this.RocketTarget = this.GetNearestAirObject();
						NodeSystem.Tech_MissleTarget = this.RocketTarget;
						if (this.RocketTarget != null && !(Vector3.Distance(this.RocketTarget.transform.position, this.transform.position) >= 400))
						{
							if (!(NodeSystem.TechPoint < this.PointCostArray[i]))
							{
								if (NodeSystem.Tech_MissleTarget != null)
								{
									this.FireRocket();
								}
								NodeSystem.ItemGetString = "Missle Launched!";
								NodeSystem.TechPoint -= this.PointCostArray[i];
							}
							else
							{
								NodeSystem.ItemGetString = "Not enough tech point.";
							}
						}
						else
						{
							NodeSystem.ItemGetString = "No Missle Target.";
						}
					}
					if (i == 3)
					{
						if (!(NodeSystem.TechPoint < this.PointCostArray[i]))
						{
							NodeSystem.ItemGetString = "Shield activated";
							NodeSystem.Tech_ShieldActive = true;
							NodeSystem.TechPoint -= this.PointCostArray[i];
						}
						else
						{
							NodeSystem.ItemGetString = "Not enough tech point.";
						}
					}
					if (i == 4)
					{
						if (!(NodeSystem.TechPoint < this.PointCostArray[i]))
						{
							NodeSystem.Tech_TorpedoHack = true;
							NodeSystem.ItemGetString = "Enemy torpedos are hacked.";
							NodeSystem.TechPoint -= this.PointCostArray[i];
						}
						else
						{
							NodeSystem.ItemGetString = "Not enough tech point.";
						}
					}
					if (i == 5)
					{
						if (!(NodeSystem.TechPoint < this.PointCostArray[i]))
						{
							NodeSystem.TechPoint -= this.PointCostArray[i];
							this.Doomsday();
						}
						else
						{
							NodeSystem.ItemGetString = "Not enough tech point.";
						}
					}
					if (i == 6)
					{
						// Repair applies only below half health and adds half the capacity: 400 of
						// 1000 becomes 900.
						if (!(NodeSystem.TechPoint < this.PointCostArray[i]) && !(ShipController.ShipHealth >= NodeSystem.Ship_Health * 0.5f))
						{
							ShipController.ShipHealth = (int)(ShipController.ShipHealth + NodeSystem.Ship_Health * 0.5f);
							NodeSystem.TechPoint -= this.PointCostArray[i];
							NodeSystem.ItemGetString = "50% Repair Done";
						}
						else
						{
							NodeSystem.ItemGetString = "Not enough tech point.";
						}
					}
					if (i == 7)
					{
						// Teleport needs a selected mission. Trade range is dropped until the next
						// range check.
						if (!(NodeSystem.TechPoint < this.PointCostArray[i]) && MissionControll.SelectedMission != null)
						{
							this.Teleportation();
							this.Inventory_Trade = false;
							NodeSystem.TechPoint -= this.PointCostArray[i];
							NodeSystem.ItemGetString = "Teleportation Done";
						}
						else
						{
							NodeSystem.ItemGetString = "Not enough tech point.";
						}
					}
					if (i == 8)
					{
						if (!(NodeSystem.TechPoint < this.PointCostArray[i]))
						{
							NodeSystem.Tech_TorpedoDamageBoost = true;
							NodeSystem.TechPoint -= this.PointCostArray[i];
							NodeSystem.ItemGetString = "Torpedo boost";
						}
						else
						{
							NodeSystem.ItemGetString = "Not enough tech point.";
						}
					}
					if (i == 9)
					{
						if (NodeSystem.TorpedoTarget != null)
						{
							if (!(NodeSystem.TechPoint < this.PointCostArray[i]) && NodeSystem.TorpedoTarget != null)
							{
								// The Tomahawk needs a locked torpedo target and the ship at −6 or
								// shallower.
								if (!(this.transform.position.y >= -6))
								{
									NodeSystem.ItemGetString = "Incorrect depth for launch";
								}
								else
								{
									this.TomahawkMissleLaunch();
									NodeSystem.TechPoint -= this.PointCostArray[i];
									NodeSystem.ItemGetString = "Tomahawk launched";
								}
							}
							else
							{
								NodeSystem.ItemGetString = "Not enough tech point.";
							}
						}
						else
						{
							NodeSystem.ItemGetString = "No target selected";
						}
					}
					// Every click, granted or refused, plays the sound and closes the menu.
					this.audio.PlayOneShot(this.AUDIO_Zoom, 0.7f);
					this.techmenu = false;
				}
				i++;
			}
		}
	}

	/// <summary>
	/// Places the ship 20 below the surface at a random spot around the selected mission. The
	/// offset is −300 to 299 in x and z, because Random.Range with ints excludes its upper bound.
	/// </summary>
	public virtual void Teleportation()
	{
		this.audio.PlayOneShot(this.AUDIO_Teleport, 0.9f);
		Vector3 teleportationPosition = this.transform.position;
		teleportationPosition.x = MissionControll.SelectedMission.transform.position.x + UnityEngine.Random.Range(-300, 300);
		this.transform.position = teleportationPosition;
		teleportationPosition = this.transform.position;
		teleportationPosition.z = MissionControll.SelectedMission.transform.position.z + UnityEngine.Random.Range(-300, 300);
		this.transform.position = teleportationPosition;
		teleportationPosition = this.transform.position;
		teleportationPosition.y = -20;
		this.transform.position = teleportationPosition;
		Enviroment_Controller.Intervaller = 2000;
		NodeSystem.Underwater = true;
		Enviroment_Controller.WaterObjectPassToShip();
	}

	/// <summary>
	/// The boost lasts 6000 calls. Its icon is steady until 5000 and then blinks, toggling every 31
	/// calls on the blink counter it shares with the shield icon.
	/// </summary>
	public virtual void TorpedoBoost()
	{
		if (NodeSystem.Tech_TorpedoDamageBoost)
		{
			float s = this.ButtonSize * 1.5f;
			this.TorpedoBoostTimer++;
			if (this.TorpedoBoostTimer > 6000)
			{
				NodeSystem.Tech_TorpedoDamageBoost = false;
				this.TorpedoBoostTimer = 0;
			}
			int tOffDelay = 5000;
			if (this.TorpedoBoostTimer < tOffDelay)
			{
				GUI.DrawTexture(new Rect(UnityEngine.Screen.width * 0.5f - s * 0.5f, UnityEngine.Screen.height * 0.1f, s, s), this.TorpedoBoostICON);
			}
			else
			{
				if (this.TorpedoBoostTimer > tOffDelay)
				{
					this.shieldblinktimer++;
					if (this.shieldblinktimer > 30)
					{
						this.shieldBlink = !this.shieldBlink;
						this.shieldblinktimer = 0;
					}
					if (this.shieldBlink)
					{
						GUI.DrawTexture(new Rect(UnityEngine.Screen.width * 0.5f - s * 0.5f, UnityEngine.Screen.height * 0.05f, s, s), this.TorpedoBoostICON);
					}
				}
			}
		}
	}

	/// <summary>
	/// The shield lasts 10000 calls and blinks after 8000, on the same blink counter as the torpedo
	/// boost.
	/// </summary>
	public virtual void ShieldIconAndTimer()
	{
		this.ShieldTimer++;
		if (this.ShieldTimer > 10000)
		{
			NodeSystem.Tech_ShieldActive = false;
			this.ShieldTimer = 0;
			NodeSystem.ItemGetString = "Shield deactivated";
		}
		float s = this.ButtonSize * 1.5f;
		int tOffDelay = 8000;
		if (this.ShieldTimer < tOffDelay)
		{
			GUI.DrawTexture(new Rect(UnityEngine.Screen.width * 0.5f - s * 0.5f, UnityEngine.Screen.height * 0.1f, s, s), this.ShieldIcon);
		}
		else
		{
			if (this.ShieldTimer > tOffDelay)
			{
				this.shieldblinktimer++;
				if (this.shieldblinktimer > 30)
				{
					this.shieldBlink = !this.shieldBlink;
					this.shieldblinktimer = 0;
				}
				if (this.shieldBlink)
				{
					GUI.DrawTexture(new Rect(UnityEngine.Screen.width * 0.5f - s * 0.5f, UnityEngine.Screen.height * 0.1f, s, s), this.ShieldIcon);
				}
			}
		}
	}

	/// <summary>
	/// Takes 6000 health from each uboat-tagged object within 400 units through its health
	/// component, and reports how many were hit.
	/// </summary>
	public virtual void Doomsday()
	{
		this.audio.PlayOneShot(this.AUDIO_Doomsday, 0.99f);
		GameObject[] uboats = GameObject.FindGameObjectsWithTag("uboat");
		int hitCount = 0;
		foreach (GameObject uboat in uboats)
		{
			if (!(Vector3.Distance(this.transform.position, uboat.transform.position) >= 400))
			{
				uboat.GetComponent<health>().Health -= 6000;
				hitCount++;
			}
		}
		NodeSystem.InfoBox = true;
		NodeSystem.InfoBox_Header = "Doomsday weapon system activated.";
		NodeSystem.InfoBox_Text = "Report: The weapon caused 6000sp damage for " + hitCount + " navy object in a 400m radius.";
	}

	/// <summary>
	/// Clearing Tech_MissleTarget after launch stops FireRocket_FromJetGUI from sending a second
	/// rocket at the same target.
	/// </summary>
	public virtual void FireRocket()
	{
		if (this.Rocket != null)
		{
			GameObject rocket = (GameObject)UnityEngine.Object.Instantiate(this.Rocket, this.RocketStart.transform.position, this.RocketStart.transform.rotation);
			rocket.SetActive(true);
			rocket.GetComponent<TMMissle>().TargetObject = this.RocketTarget;
			NodeSystem.Tech_MissleTarget = null;
		}
	}

	/// <summary>
	/// Checked every 151st fixed step; each time the flag is set, one rocket is launched.
	/// </summary>
	public virtual void FireRocket_FromJetGUI()
	{
		if (NodeSystem.Tech_MissleTarget != null && ShipController.RocketFireFromJet)
		{
			ShipController.RocketFireFromJet = false;
			GameObject rocket = (GameObject)UnityEngine.Object.Instantiate(this.Rocket, this.RocketStart.transform.position, this.RocketStart.transform.rotation);
			rocket.SetActive(true);
			rocket.GetComponent<TMMissle>().TargetObject = NodeSystem.Tech_MissleTarget;
		}
	}

	/// <summary>
	/// Publishes drag velocities for other components each frame. When the strategy fallback is set
	/// it returns to camera mode 3, and ChangeCameraMode clears the flag.
	/// </summary>
	public virtual void TomhawokCamController()
	{
		NodeSystem.TouchVelocity.x = ShipController.X_Velocity;
		NodeSystem.TouchVelocity.y = ShipController.Y_Velocity;
		if (NodeSystem.StrategyCamFallback)
		{
			this.ChangeCameraMode(3);
		}
	}

	/// <summary>
	/// Switches to camera mode 2 before spawning the missile.
	/// </summary>
	public virtual void TomahawkMissleLaunch()
	{
		if (this.Tomahawk != null)
		{
			this.ChangeCameraMode(2);
			GameObject go = (GameObject)UnityEngine.Object.Instantiate(this.Tomahawk, this.RocketStart.transform.position, this.RocketStart.transform.rotation);
			go.SetActive(true);
		}
	}

	/// <summary>
	/// Returns the nearest object by squared distance across the airobj and airjet tags, or null
	/// when there are none.
	/// </summary>
	public virtual GameObject GetNearestAirObject()
	{
		float dist = Mathf.Infinity;
		GameObject[] targets = GameObject.FindGameObjectsWithTag("airobj");
		GameObject go = null;
		foreach (GameObject target in targets)
		{
			Vector3 diff = target.transform.position - this.transform.position;
			float curdist = diff.sqrMagnitude;
			if (!(curdist >= dist))
			{
				go = target;
				dist = curdist;
			}
		}
		GameObject[] targets2 = GameObject.FindGameObjectsWithTag("airjet");
		foreach (GameObject target2 in targets2)
		{
			Vector3 diff2 = target2.transform.position - this.transform.position;
			float curdist2 = diff2.sqrMagnitude;
			if (!(curdist2 >= dist))
			{
				go = target2;
				dist = curdist2;
			}
		}
		return go;
	}

	/// <summary>
	/// The slide target is set after the lerp, so a toggle starts moving on the next call. Drawing
	/// stops at −86% of width while the target is −90%.
	/// </summary>
	public virtual void Inventory()
	{
		if (this.InventoryGUI)
		{
			NodeSystem.TraderWindowIsOn = true;
		}
		else
		{
			NodeSystem.TraderWindowIsOn = false;
		}
		this.InventoryGUIX = Mathf.Lerp(this.InventoryGUIX, this.InventoryGUIX_target, Time.deltaTime * 3);
		if (this.InventoryGUI)
		{
			this.InventoryGUIX_target = 0f;
		}
		else
		{
			this.InventoryGUIX_target = -this._screen.x * 0.9f;
		}
		if (!(this.InventoryGUIX <= -this._screen.x * 0.86f))
		{
			// In trader range the shop panel is drawn beside the inventory, 40% of screen width to
			// its right.
			if (this.Inventory_Trade)
			{
				this.InventoryTrader();
			}
			GUI.DrawTexture(new Rect(this.InventoryGUIX, UnityEngine.Screen.height * 0.1f, UnityEngine.Screen.width * 0.4f, UnityEngine.Screen.height * 0.8f), this.Inventory_BackGround, ScaleMode.ScaleToFit);
			this.Fuellevel = ShipController.DieselStatus / NodeSystem.Ship_OilTank * 100;
			// Three columns: labels, current values and capacities.
			string lab1 = "Health: " + "\n" + "Fuel:" + "\n" + "Battery: " + "\n" + "Speed: " + "\n" + "\n" + "Money:" + "\n" + "Tech Points:" + "\n" + "Upgrade Points: " + "\n" + "\n" + "Torpedo: " + "\n" + "Anti-torpedo: " + "\n" + "Air defence: " + "\n ";
			string lab3 = ShipController.ShipHealth.ToString("F0") + "\n" + ShipController.DieselStatus.ToString("F0") + "\n" + ShipController.BatteryStatus.ToString("F0") + "\n" + this.ShipSpeed.ToString("F0") + "\n" + "\n" + NodeSystem.Cash.ToString("F0") + "\n" + NodeSystem.TechPoint.ToString("F2") + "\n" + NodeSystem.AvaiableUpgradePoint + "\n" + "\n" + ShipController.TorpedoAmount + "\n" + ShipController.AntiTorpedoAmount + "\n" + NodeSystem.AirDefense_ammo + "\n";
			string lab2 = NodeSystem.Ship_Health + "\n" + NodeSystem.Ship_OilTank.ToString("F0") + "\n" + NodeSystem.Ship_BatteryCapacity.ToString("F0") + "\n" + "Km/h" + "\n" + "\n" + "$" + "\n" + "\n" + "\n" + "\n" + NodeSystem.TorpedoMaxAmount + "\n" + NodeSystem.AntiTorpedoAmount + "\n" + NodeSystem.AirDefense_Maxammo + "\n";
			GUI.Label(new Rect(this.InventoryGUIX + UnityEngine.Screen.width * 0.03f, UnityEngine.Screen.height * 0.25f, UnityEngine.Screen.width * 0.3f, UnityEngine.Screen.height * 0.8f), lab1);
			GUI.Label(new Rect(this.InventoryGUIX + UnityEngine.Screen.width * 0.18f, UnityEngine.Screen.height * 0.25f, UnityEngine.Screen.width * 0.3f, UnityEngine.Screen.height * 0.8f), lab3);
			GUI.Label(new Rect(this.InventoryGUIX + UnityEngine.Screen.width * 0.27f, UnityEngine.Screen.height * 0.25f, UnityEngine.Screen.width * 0.3f, UnityEngine.Screen.height * 0.8f), lab2);
		}
	}

	/// <summary>
	/// Top-left status row: health, fuel and battery gauges, the zone icon, a torpedo or cargo
	/// alert, and the resupply button.
	/// </summary>
	public virtual void NewGUI_Level_Indicators()
	{
		float StartY = UnityEngine.Screen.height * 0.1f;
		float OffsetX = UnityEngine.Screen.height * 0;
		float size = this.ButtonSize * 0.7f;
		if (this.IncomingTorpedo)
		{
			if (NodeSystem.AntiTorpedoIsInWater)
			{
				GUI.DrawTexture(new Rect(OffsetX + size * 4, 0f, size, size), this.GUI_ICONS[25]);
			}
			else
			{
				GUI.DrawTexture(new Rect(OffsetX + size * 4, 0f, size, size), this.GUI_ICONS[17]);
			}
		}
		// Cargo and torpedo alerts share one slot, and cargo is drawn last.
		if (NodeSystem.CargoInRange)
		{
			GUI.DrawTexture(new Rect(OffsetX + size * 4, 0f, size, size), this.GUI_ICONS[24]);
		}
		GUI.DrawTexture(new Rect(OffsetX, 0f, size * 3, size), this.NewGUI_LevelIndicator_Background);
		if ((ShipController.DieselStatus < 100) || (ShipController.TorpedoAmount < 1))
		{
			if (!this.AirPlaneResupply.GetComponent<AirPlaneSupply>().Resupply)
			{
				// Resupply costs 500 + zone × difficulty × 250, e.g. 1000 in zone 2 at difficulty
				// 1. Without enough cash, cash drops to zero and the plane is sent anyway.
				int resupplyCost = 500 + NodeSystem.ActualZone * (NodeSystem.game_difficulty * 250);
				if (!NodeSystem.AirResupply && GUI.Button(new Rect(OffsetX + size * 5, 0f, size * 1.3f, size * 1.3f), this.InventoryTrader_ICONS[11]))
				{
					this.audio.PlayOneShot(this.AUDIO_Zoom, 0.7f);
					if (NodeSystem.Cash > resupplyCost)
					{
						NodeSystem.Cash -= resupplyCost;
					}
					else
					{
						NodeSystem.Cash = 0f;
					}
					this.AirPlaneResupply.SetActive(true);
					this.AirPlaneResupply.GetComponent<AirPlaneSupply>().NewPosition = new Vector3(this.transform.position.x, this.AirPlaneResupply.transform.position.y, this.transform.position.z);
					this.AirPlaneResupply.GetComponent<AirPlaneSupply>().Resupply = true;
					NodeSystem.InfoBox = true;
					NodeSystem.InfoBox_Header = "Air resupply cost: " + resupplyCost + " $";
					NodeSystem.InfoBox_Text = "The airplane is on the way whit a resurce package. Please be patient until the shippment will arrive";
				}
			}
		}
		// GetPrecent returns 0–10, so NewGUI_LevelIndicator needs 11 entries.
		GUI.DrawTexture(new Rect(OffsetX, 0f, size, size), this.NewGUI_LevelIndicator[(int)this.GetPrecent(ShipController.ShipHealth, NodeSystem.Ship_Health)]);
		GUI.DrawTexture(new Rect(OffsetX + size * 1, 0f, size, size), this.NewGUI_LevelIndicator[(int)this.GetPrecent(ShipController.DieselStatus, NodeSystem.Ship_OilTank)]);
		GUI.DrawTexture(new Rect(OffsetX + size * 2, 0f, size, size), this.NewGUI_LevelIndicator[(int)this.GetPrecent(ShipController.BatteryStatus, NodeSystem.Ship_BatteryCapacity)]);
		// Zones past the end of the array show the last icon.
		if (NodeSystem.ActualZone < this.NewGUI_ZoneIndicator.Length)
		{
			GUI.DrawTexture(new Rect(OffsetX + size * 3, 0f, size, size), this.NewGUI_ZoneIndicator[NodeSystem.ActualZone]);
		}
		else
		{
			GUI.DrawTexture(new Rect(OffsetX + size * 3, 0f, size, size), this.NewGUI_ZoneIndicator[this.NewGUI_ZoneIndicator.Length - 1]);
		}
	}

	/// <summary>
	/// Percent of capacity divided by 10 and clamped to 0–10. 430 of 1000 gives 4.3, which the
	/// caller truncates to 4.
	/// </summary>
	public virtual float GetPrecent(float cur, float max)
	{
		float a = cur / max * 100;
		if (!(a <= 100))
		{
			a = 100f;
		}
		if (!(a >= 0))
		{
			a = 0f;
		}
		return Mathf.Abs(a / 10);
	}

	/// <summary>
	/// FindObjectsOfTypeAll also returns inactive objects. Each source found is muted or unmuted
	/// from NodeSystem.sound, and active ones also play the pip at volume 0.
	/// </summary>
	public virtual void SetSound()
	{
		AudioSource[] audioSources = UnityEngine.Object.FindObjectsOfTypeAll(typeof(AudioSource)) as AudioSource[];
		foreach (AudioSource source in audioSources)
		{
			if (source.active)
			{
				source.PlayOneShot(this.AUDIO_pip1, 0f);
			}
			if (NodeSystem.sound)
			{
				source.mute = false;
			}
			else
			{
				source.mute = true;
			}
		}
	}

	/// <summary>
	/// Three presets. Preset 1 turns all effects on with view distance 9; preset 2 drops periscope
	/// foam and snow, with 7; preset 3 turns all effects off, with 3. The cloning threshold becomes
	/// 1550, 1250 or 650. Any other value changes nothing.
	/// </summary>
	public virtual void QualitySettingsGlobal()
	{
		if (NodeSystem.HighGraphicQuality == 1)
		{
			this.PeriscopeFoam.SetActive(true);
			this.foamObject.SetActive(true);
			this.BotorBoatFoam.SetActive(true);
			this.Caustic.SetActive(true);
			this.GoodRay.SetActive(true);
			this.Snow.SetActive(true);
			this.ViewDistance = 9;
			LevelGenerator.CloningDistanceTreshold = 200 + this.ViewDistance * 150;
			PlayerPrefs.SetInt("ViewDistance", this.ViewDistance);
			PlayerPrefs.SetInt("HighGraphicQuality", 1);
			NodeSystem.HighGraphicQuality = 1;
		}
		if (NodeSystem.HighGraphicQuality == 2)
		{
			this.PeriscopeFoam.SetActive(false);
			this.foamObject.SetActive(true);
			this.BotorBoatFoam.SetActive(true);
			this.Caustic.SetActive(true);
			this.GoodRay.SetActive(true);
			this.Snow.SetActive(false);
			this.ViewDistance = 7;
			LevelGenerator.CloningDistanceTreshold = 200 + this.ViewDistance * 150;
			PlayerPrefs.SetInt("ViewDistance", this.ViewDistance);
			PlayerPrefs.SetInt("HighGraphicQuality", 2);
			NodeSystem.HighGraphicQuality = 2;
		}
		if (NodeSystem.HighGraphicQuality == 3)
		{
			this.PeriscopeFoam.SetActive(false);
			this.foamObject.SetActive(false);
			this.BotorBoatFoam.SetActive(false);
			this.Caustic.SetActive(false);
			this.GoodRay.SetActive(false);
			this.Snow.SetActive(false);
			this.ViewDistance = 3;
			LevelGenerator.CloningDistanceTreshold = 200 + this.ViewDistance * 150;
			PlayerPrefs.SetInt("ViewDistance", this.ViewDistance);
			PlayerPrefs.SetInt("HighGraphicQuality", 3);
			NodeSystem.HighGraphicQuality = 3;
		}
	}

	/// <summary>
	/// A saved frame-rate statistic below 28 switches to preset 2.
	/// </summary>
	public virtual void AutoReduceQualitySettings_Start()
	{
		float fps = PlayerPrefs.GetFloat("FPSStatistic");
		if (!(fps >= 28))
		{
			NodeSystem.HighGraphicQuality = 2;
			this.QualitySettingsGlobal();
		}
	}

	/// <summary>
	/// Counts this as a death and saves the same statistics as the game-over screen.
	/// </summary>
	public virtual void SaveInfosForStatisticFromTheGameMenuAction()
	{
		int userdies = PlayerPrefs.GetInt("user_died") + 1;
		PlayerPrefs.SetInt("user_died", userdies);
		PlayerPrefs.SetInt("user_died_time", NodeSystem.TimerMin);
		PlayerPrefs.SetInt("user_died_zone", NodeSystem.ActualZone);
		PlayerPrefs.SetFloat("user_kills", 0f);
		PlayerPrefs.SetInt("user_kills", NodeSystem.TotalEnemyKill);
		PlayerPrefs.SetInt("drop_item_colleted", NodeSystem.DropItemCollectedInSession);
	}

	/// <summary>
	/// Slide-in pause menu; while it is open the map stays off.
	/// </summary>
	public virtual void InGameMainMenu()
	{
		if (this.InGameMainMenuEnabled)
		{
			this.MainMenuGUIX_target = 0f;
		}
		else
		{
			this.MainMenuGUIX_target = -this._screen.x * 0.5f;
		}
		this.MainMenuGUIX = Mathf.Lerp(this.MainMenuGUIX, this.MainMenuGUIX_target, Time.deltaTime * 3);
		if (this.InGameMainMenuEnabled)
		{
			NodeSystem.map_enabled = false;
		}
		if (!(this.MainMenuGUIX <= -this._screen.x * 0.51f))
		{
			float leftMargin = 0.03f;
			string[] qualityNames = UnityEngine.QualitySettings.names;
			GUI.DrawTexture(new Rect(this.MainMenuGUIX + 0, 0f, UnityEngine.Screen.width, UnityEngine.Screen.height), this.InGameMainMenu_BackGround);
			if (GUI.Button(new Rect(this._screen.x - this.ButtonSize, 0f, this.ButtonSize, this.ButtonSize), this.GUI_ICONS[23]))
			{
				this.InGameMainMenuEnabled = !this.InGameMainMenuEnabled;
				this.audio.PlayOneShot(this.AUDIO_Zoom, 0.7f);
			}
			// Sensitivity cycles from 1 to 10 and back to 1, and is saved as an int.
			if (GUI.Button(new Rect(this.MainMenuGUIX + this._screen.x * leftMargin, this._screen.y * 0.55f, this.ButtonSize, this.ButtonSize), this.InGameMainMenu_Indicator[(int)this.fps_multipler]))
			{
				this.audio.PlayOneShot(this.AUDIO_Zoom, 0.7f);
				this.fps_multipler += 1f;
				if (!(this.fps_multipler <= 10f))
				{
					this.fps_multipler = 1f;
				}
				PlayerPrefs.SetInt("MoveSensivity", (int)this.fps_multipler);
			}
			// View distance cycles from 0 to 10, and the cloning threshold updates at once.
			if (GUI.Button(new Rect(this.MainMenuGUIX + this._screen.x * leftMargin, this._screen.y * 0.32f, this.ButtonSize, this.ButtonSize), this.InGameMainMenu_Indicator[this.ViewDistance]))
			{
				this.audio.PlayOneShot(this.AUDIO_Zoom, 0.7f);
				this.ViewDistance++;
				if (this.ViewDistance > 10)
				{
					this.ViewDistance = 0;
				}
				LevelGenerator.CloningDistanceTreshold = 200 + this.ViewDistance * 150;
				PlayerPrefs.SetInt("ViewDistance", this.ViewDistance);
			}
			if (NodeSystem.sound)
			{
				GUI.DrawTexture(new Rect(this.MainMenuGUIX + this._screen.x * 0.2f, this._screen.y * 0.55f, this.ButtonSize * 1, this.ButtonSize * 1), this.GUI_ICONS[29]);
			}
			else
			{
				GUI.DrawTexture(new Rect(this.MainMenuGUIX + this._screen.x * 0.2f, this._screen.y * 0.55f, this.ButtonSize * 1, this.ButtonSize * 1), this.GUI_ICONS[30]);
			}
			// The sound toggle is saved as 1 or 0 and applied at once through SetSound.
			if (GUI.Button(new Rect(this.MainMenuGUIX + this._screen.x * 0.2f, this._screen.y * 0.55f, this.ButtonSize * 1, this.ButtonSize * 1), string.Empty))
			{
				this.audio.PlayOneShot(this.AUDIO_Zoom, 0.7f);
				NodeSystem.sound = !NodeSystem.sound;
				if (NodeSystem.sound)
				{
					PlayerPrefs.SetInt("sound", 1);
				}
				else
				{
					PlayerPrefs.SetInt("sound", 0);
				}
				this.SetSound();
			}
			if (NodeSystem.HighGraphicQuality == 1)
			{
				GUI.DrawTexture(new Rect(this.MainMenuGUIX + this._screen.x * leftMargin, this._screen.y * 0.12f, this.ButtonSize * 1, this.ButtonSize * 1), this.GUI_ICONS[31]);
			}
			if (NodeSystem.HighGraphicQuality == 2)
			{
				GUI.DrawTexture(new Rect(this.MainMenuGUIX + this._screen.x * leftMargin, this._screen.y * 0.12f, this.ButtonSize * 1, this.ButtonSize * 1), this.GUI_ICONS[32]);
			}
			if (NodeSystem.HighGraphicQuality == 3)
			{
				GUI.DrawTexture(new Rect(this.MainMenuGUIX + this._screen.x * leftMargin, this._screen.y * 0.12f, this.ButtonSize * 1, this.ButtonSize * 1), this.GUI_ICONS[34]);
			}
			// Quality cycles 1, 2, 3 and applies the preset at once.
			if (GUI.Button(new Rect(this.MainMenuGUIX + this._screen.x * leftMargin, this._screen.y * 0.12f, this.ButtonSize * 1, this.ButtonSize * 1), string.Empty))
			{
				NodeSystem.HighGraphicQuality += 1;
				if (NodeSystem.HighGraphicQuality > 3)
				{
					NodeSystem.HighGraphicQuality = 1;
				}
				this.QualitySettingsGlobal();
			}
			string statsText = "\n" + "Game Time: " + "\n" + "   " + NodeSystem.TimerText + "   " + "\n" + "Killed Enemy:" + "\n" + "   " + NodeSystem.TotalEnemyKill + "/" + NodeSystem.TotalEnemyOnLevel + "\n" + "Money Earned:" + "\n" + "   " + NodeSystem.TotalMoneyEarned.ToString("F0") + "$" + "\n" + "Missions Done:" + "\n" + "   " + NodeSystem.MissionsDone + "/" + NodeSystem.TotalMission + "\n" + "FPS:" + NodeSystem.fps.ToString("F1") + "\n";
			// Restart saves statistics and reloads the Submarine scene. The next button does the
			// same before loading MainMenu, and the last one only closes the menu.
			if (GUI.Button(new Rect(this.MainMenuGUIX + 0, this._screen.y * 0.7f, this._screen.x * 0.35f, this.ButtonSize * 0.6f), string.Empty))
			{
				this.audio.PlayOneShot(this.AUDIO_Zoom, 0.7f);
				this.SaveInfosForStatisticFromTheGameMenuAction();
				Application.LoadLevel("Submarine");
			}
			GUI.Label(new Rect(this.MainMenuGUIX + this._screen.x * 0.19f, this._screen.y * 0.1f, this._screen.x * 0.3f, this._screen.y * 0.5f), statsText);
			if (GUI.Button(new Rect(this.MainMenuGUIX + 0, this._screen.y * 0.81f, this._screen.x * 0.35f, this.ButtonSize * 0.6f), string.Empty))
			{
				this.audio.PlayOneShot(this.AUDIO_Zoom, 0.7f);
				this.SaveInfosForStatisticFromTheGameMenuAction();
				Application.LoadLevel("MainMenu");
			}
			if (GUI.Button(new Rect(this.MainMenuGUIX + 0, this._screen.y * 0.91f, this._screen.x * 0.35f, this.ButtonSize * 0.6f), string.Empty))
			{
				this.InGameMainMenuEnabled = false;
			}
		}
	}

	/// <summary>
	/// Right-hand strip starting at 89% of width. It holds the camera, map and menu buttons, the
	/// periscope-depth and surface buttons, and either a depth strip or a throttle strip, switched
	/// by Depht.
	/// </summary>
	public virtual void NewGUI_DephtController()
	{
		float PeriscopeDownHeight = 2.4f;
		float Y_Border = 0.2f;
		float BeginX = this._screen.x * 0.89f;
		if (!this.Depht)
		{
			if (GUI.Button(new Rect(BeginX - this.ButtonSize * 0.9f, this._screen.y * Y_Border + this.ButtonSize * 2, this.ButtonSize, this.ButtonSize), this.GUI_ICONS[22]))
			{
				this.Depht = !this.Depht;
				this.audio.PlayOneShot(this.AUDIO_Zoom, 0.7f);
			}
		}
		else
		{
			if (GUI.Button(new Rect(BeginX - this.ButtonSize * 0.9f, this._screen.y * Y_Border + this.ButtonSize * 2, this.ButtonSize, this.ButtonSize), this.GUI_ICONS[21]))
			{
				this.Depht = !this.Depht;
				this.audio.PlayOneShot(this.AUDIO_Zoom, 0.7f);
			}
		}
		if (GUI.Button(new Rect(this._screen.x - this.ButtonSize, 0, this.ButtonSize, this.ButtonSize), this.GUI_ICONS[23]))
		{
			this.InGameMainMenuEnabled = !this.InGameMainMenuEnabled;
			this.audio.PlayOneShot(this.AUDIO_Zoom, 0.7f);
		}
		if (GUI.Button(new Rect(this._screen.x - this.ButtonSize * 2, 0, this.ButtonSize, this.ButtonSize), this.GUI_ICONS[3]))
		{
			this.ChangeCameraMode(0);
			this.audio.PlayOneShot(this.AUDIO_Zoom, 0.7f);
		}
		if (GUI.Button(new Rect(this._screen.x - this.ButtonSize * 3, 0, this.ButtonSize, this.ButtonSize), this.GUI_ICONS[4]))
		{
			this.ChangeCameraMode(3);
			this.audio.PlayOneShot(this.AUDIO_Zoom, 0.7f);
		}
		if (GUI.Button(new Rect(this._screen.x - this.ButtonSize * 4, 0, this.ButtonSize, this.ButtonSize), this.GUI_ICONS[2]))
		{
			NodeSystem.map_enabled = !NodeSystem.map_enabled;
			this.audio.PlayOneShot(this.AUDIO_Zoom, 0.7f);
		}
		// Camera mode 1 is offered only on the surface; diving while in it falls back to mode 0.
		if (!NodeSystem.Underwater)
		{
			if (GUI.Button(new Rect(this._screen.x - this.ButtonSize * 5, 0, this.ButtonSize, this.ButtonSize), this.GUI_ICONS[6]))
			{
				this.ChangeCameraMode(1);
				this.audio.PlayOneShot(this.AUDIO_Zoom, 0.7f);
			}
		}
		else
		{
			if (ShipController.CameraMode == 1)
			{
				this.ChangeCameraMode(0);
			}
		}
		// Periscope depth sets the target to −5.5 and raises the periscope. Its icon flashes while
		// Warning_ship is set on the surface with tooltips on.
		if (this.Warning_ship && !NodeSystem.Underwater && NodeSystem.ToolTipp && this.WarningBlinkOn)
		{
			if (GUI.Button(new Rect(BeginX - this.ButtonSize * 0.9f, this._screen.y * Y_Border + this.ButtonSize, this.ButtonSize, this.ButtonSize), this.GUI_ICONS[37]))
			{
				ShipController.target_depth = -5.5f;
				NodeSystem.ItemGetString = "Periscope depth!";
				this.Periscope_Up = true;
				ShipController.depht_controll_bybutton = true;
				this.audio.PlayOneShot(this.AUDIO_pip1, 0.7f);
				this.audio.PlayOneShot(this.AUDIO_Dive, 0.4f);
			}
		}
		else
		{
			if (GUI.Button(new Rect(BeginX - this.ButtonSize * 0.9f, this._screen.y * Y_Border + this.ButtonSize, this.ButtonSize, this.ButtonSize), this.GUI_ICONS[16]))
			{
				ShipController.target_depth = -5.5f;
				NodeSystem.ItemGetString = "Periscope depth!";
				this.Periscope_Up = true;
				ShipController.depht_controll_bybutton = true;
				this.audio.PlayOneShot(this.AUDIO_pip1, 0.7f);
				this.audio.PlayOneShot(this.AUDIO_Dive, 0.4f);
			}
		}
		// Surfacing sets the target to 0.5, above the 0.33 ceiling held by RigidBodyErrorHandler,
		// and lowers the periscope.
		if (GUI.Button(new Rect(BeginX - this.ButtonSize * 0.9f, this._screen.y * Y_Border, this.ButtonSize, this.ButtonSize), this.GUI_ICONS[15]))
		{
			NodeSystem.ItemGetString = "Surfacing!";
			ShipController.target_depth = 0.5f;
			this.Periscope_Up = false;
			ShipController.depht_controll_bybutton = true;
			this.audio.PlayOneShot(this.AUDIO_pip1, 0.7f);
		}
		if (this.Depht)
		{
			if (this.Periscope_Up)
			{
				this.Periscope_Up_pos = 5;
			}
			else
			{
				this.Periscope_Up_pos = (int)PeriscopeDownHeight;
			}
			GUI.DrawTexture(new Rect(BeginX, this._screen.y * Y_Border, this._screen.x - BeginX, this._screen.y * (1 - Y_Border)), this.NewGUI_Depht_Backgorund);
			GUI.DrawTexture(new Rect(BeginX, this._screen.y * Y_Border + this.NewGUI_Depht_TouchYPosition, this._screen.x - BeginX, this._screen.x - BeginX), this.NewGUI_Depht_Indicator1);
			GUI.DrawTexture(new Rect(BeginX, this.NewGUI_Depht_Indicator2_position, this._screen.x - BeginX, this._screen.x - BeginX), this.NewGUI_Depht_Indicator2);
			GUI.Label(new Rect(BeginX + this._screen.x * 0.02f, this.NewGUI_Depht_Indicator2_position - this._screen.x * 0.015f, this._screen.x - BeginX, this._screen.x - BeginX), this.transform.position.y.ToString("F2") + "m");
			// Only a touch on the strip hands control back to it; after a button press,
			// target_depth stays where the button set it.
			if (!ShipController.depht_controll_bybutton)
			{
				ShipController.target_depth = -(NodeSystem.Ship_MaxDepht * this.NewGUI_Depht_Precent);
			}
			float displayDepth = this.transform.position.y;
			// The depth marker maps depth onto the lower 80% of the screen. Depth −50 with maximum
			// 100 on a 1000-pixel screen sits at 200 + 800 × 0.5 = 600.
			float displayMultiDepth = -(displayDepth / NodeSystem.Ship_MaxDepht);
			this.NewGUI_Depht_Indicator2_position = (int)(this._screen.y * 0.2f + this._screen.y * 0.8f * displayMultiDepth);
			// A touch counts when it is right of 90% of width and below the top 20% (touch y runs
			// from the bottom). Touch y 500 on a 1000-pixel screen gives 1000 − 500 − 200 = 300,
			// and 300 / 1000 × 1.2 = 0.36. With maximum depth 100 the target becomes −36.
			if (this.InputtouchCount == 1)
			{
				if (!(Input.GetTouch(0).position.x <= this._screen.x * 0.9f))
				{
					if (!(Input.GetTouch(0).position.y >= this._screen.y * (1 - Y_Border)))
					{
						this.NewGUI_Depht_TouchYPosition = (int)(this._screen.y - Input.GetTouch(0).position.y - this._screen.y * Y_Border);
						this.NewGUI_Depht_Precent = this.NewGUI_Depht_TouchYPosition / this._screen.y * (1 + Y_Border);
						ShipController.depht_controll_bybutton = false;
					}
				}
			}
		}
		else
		{
			GUI.DrawTexture(new Rect(BeginX, this._screen.y * Y_Border, this._screen.x - BeginX, this._screen.y * (1 - Y_Border)), this.NewGUI_Propulsion_Backgorund);
			GUI.DrawTexture(new Rect(BeginX, this._screen.y * Y_Border + this.NewGUI_Propulsion_TouchYPosition, this._screen.x - BeginX, this._screen.x - BeginX), this.NewGUI_Propulsion_Indicator1);
			GUI.DrawTexture(new Rect(BeginX, this.NewGUI_Propulsion_Indicator2_position, this._screen.x - BeginX, this._screen.x - BeginX), this.NewGUI_Propulsion_Indicator2);
			this.Fuellevel = ShipController.DieselStatus / NodeSystem.Ship_OilTank * 100;
			float MaxSpeedOffset = NodeSystem.Ship_MaxPropulsion * 2;
			this.CurrentSpeedPrecent = this.current_propulsion_force / NodeSystem.Ship_MaxPropulsion;
			if (!(this.CurrentSpeedPrecent <= 0))
			{
				// The speed marker sits at 60% of height and moves up by as much as 40% of height
				// with the forward fraction, or down for reverse.
				this.NewGUI_Propulsion_Indicator2_position = (int)(this._screen.y * 0.6f - this.CurrentSpeedPrecent * (this._screen.y * 0.4f));
			}
			else
			{
				this.NewGUI_Propulsion_Indicator2_position = (int)(this._screen.y * 0.6f + Mathf.Abs(this.CurrentSpeedPrecent) * (this._screen.y * 0.4f));
			}
			// A strip fraction below 0.5 asks for forward thrust, above 0.5 for reverse. 0.2 gives
			// (0.5 − 0.2) × 2 × max = 0.6 × max, and the lowest reachable 0.96 gives −0.92 × max.
			if (!(this.NewGUI_Propulsion_Precent >= 0.5f))
			{
				this.propulsion_force_to_achive = (0.5f - this.NewGUI_Propulsion_Precent) * MaxSpeedOffset;
			}
			else
			{
				this.propulsion_force_to_achive = -(this.NewGUI_Propulsion_Precent - 0.5f) * MaxSpeedOffset;
			}
			if (this.InputtouchCount == 1)
			{
				if (!(Input.GetTouch(0).position.x <= this._screen.x * 0.9f))
				{
					if (!(Input.GetTouch(0).position.y >= this._screen.y * (1 - Y_Border)))
					{
						this.NewGUI_Propulsion_TouchYPosition = (int)(this._screen.y - Input.GetTouch(0).position.y - this._screen.y * Y_Border);
						this.NewGUI_Propulsion_Precent = this.NewGUI_Propulsion_TouchYPosition / this._screen.y * (1 + Y_Border);
					}
				}
			}
		}
	}

	/// <summary>
	/// Slider controls. SET takes the heading from the main camera, one slider sets the target
	/// depth between 0.6 and −maxDepht, and the other sets the throttle request, which Stop zeroes.
	/// </summary>
	public virtual void StandardControlls()
	{
		GUI.depth = 0;
		float BS = UnityEngine.Screen.width * NodeSystem.GlobalButtonSize;
		if (GUI.Button(new Rect(UnityEngine.Screen.width * 0.3f + this.gbs, UnityEngine.Screen.height - this.gbs, this.gbs, this.gbs), "SET"))
		{
			GameObject MainCamera1 = default(GameObject);
			if (Camera.main.gameObject != null)
			{
				MainCamera1 = Camera.main.gameObject;
			}
			this.target_direction_fortheship = MainCamera1.transform.rotation;
			this.target_direction_continous = false;
			NodeSystem.ItemGetString = "Turn to " + this.target_direction_fortheship.eulerAngles.y.ToString("F1") + "°";
			this.audio.PlayOneShot(this.AUDIO_Voice1, 0.5f);
		}
		Rect sliderdim = new Rect(this._screen.x - BS, this._screen.y * 0.7f, BS, this._screen.y * 0.3f);
		ShipController.target_depth = GUI.VerticalSlider(sliderdim, ShipController.target_depth, this.offsetforUpDive, -this.maxDepht);
		Rect sliderdim2 = new Rect(this._screen.x - (BS * 2), this._screen.y * 0.7f, BS, this._screen.y * 0.3f);
		// Reverse swaps the throttle slider's ends.
		if (this.revers_propulsion)
		{
			this.PropulsionMax = -NodeSystem.Ship_MaxPropulsion;
		}
		else
		{
			this.PropulsionMax = NodeSystem.Ship_MaxPropulsion;
		}
		if (GUI.Button(new Rect(sliderdim2.position.x, this._screen.y - sliderdim2.size.y - BS, BS, BS), "Stop"))
		{
			this.propulsion_force_to_achive = 0f;
		}
		this.propulsion_force_to_achive = GUI.VerticalSlider(sliderdim2, this.propulsion_force_to_achive, this.PropulsionMax, -this.PropulsionMax);
	}

	/// <summary>
	/// Prints touch and velocity values on screen.
	/// </summary>
	public virtual void AndroidDebug()
	{
		GUI.Label(new Rect(0f, 40f, 1000f, 30f), "Scale_Velocity:" + ShipController.Scale_Velocity + " TN:" + Input.touchCount + " BG:" + this.DoubleTouch_DistanceBegan + " Mv:" + this.DoubleTouch_DistanceMoved);
		GUI.Label(new Rect(0f, 20f, 1000f, 30f), "X_V:" + ShipController.X_Velocity + "X_Y:" + ShipController.Y_Velocity);
	}

	/// <summary>
	/// Clears the strategy fallback flag and calls Enviroment_Controller.WaterObjectPassToShip
	/// before activating the new camera.
	/// </summary>
	public virtual void ChangeCameraMode(int cam)
	{
		ShipController.CameraMode = cam;
		NodeSystem.StrategyCamFallback = false;
		Enviroment_Controller.WaterObjectPassToShip();
		this.CameraSwicherModule();
	}

	public virtual void StrategyMap()
	{
	}

	/// <summary>
	/// Strategy pointing. A one-finger ray hit moves hitpointObject to the hit at water level, aims
	/// StrategyLookRotation at it and sets the wanted heading. The button then asks ShipDirection
	/// for a one-shot update and allows a new pick.
	/// </summary>
	public virtual void GetRayPoint()
	{
		float buttonSize = this.ButtonSize * 1.2f;
		Rect directionButton = new Rect(this._screen.x / 2 - buttonSize * 0.5f, this._screen.y - buttonSize * 1, buttonSize * 1, buttonSize * 1);
		if (this.lookOk && GUI.Button(directionButton, "SetDirection"))
		{
			this.audio.PlayOneShot(this.AUDIO_pip1, 0.7f);
			this.target_direction_enabled = true;
			this.lookOk = false;
		}
		Ray ray = default(Ray);
		if (this.InputtouchCount == 1)
		{
			ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).deltaPosition);
			if (Input.GetTouch(0).phase == TouchPhase.Began)
			{
				this.PointerPosition.x = Input.GetTouch(0).deltaPosition.x;
				this.PointerPosition.y = Input.GetTouch(0).deltaPosition.y;
			}
		}
		if (this.InputtouchCount == 1)
		{
			RaycastHit hit;
			if (Physics.Raycast(ray, out hit, this.raycastRange) && this.hitpointObject != null && !this.lookOk)
			{
				this.hitpointObject.transform.position = new Vector3(hit.point.x, 0f, hit.point.z);
				this.StrategyLookRotation.transform.LookAt(this.hitpointObject.transform.position);
				this.lookOk = true;
				this.target_direction_fortheship = this.StrategyLookRotation.transform.rotation;
			}
		}
	}

	/// <summary>
	/// Spawns at the deploy point with the hull's rotation and uses one from stock; with zero stock
	/// nothing happens.
	/// </summary>
	public virtual void AntiTorpedoLaunch()
	{
		if (this.AntiTorpedo != null && ShipController.AntiTorpedoAmount > 0)
		{
			GameObject go = (GameObject)UnityEngine.Object.Instantiate(this.AntiTorpedo, this.AntiTorpedo_DeployPosition.transform.position, this.transform.rotation);
			go.SetActive(true);
			ShipController.AntiTorpedoAmount--;
		}
	}

	/// <summary>
	/// Both tubes reload by NodeSystem.ReloadTimeMultipiler per step while torpedoes remain. At 0.5
	/// a tube fills in 200 steps, 4 s at 0.02 s.
	/// </summary>
	public virtual void MainWeaponSystem()
	{
		if (ShipController.TorpedoAmount > 0)
		{
			if (!(this.ReloadRightTorpedo >= 100.0f))
			{
				this.ReloadRightTorpedo += NodeSystem.ReloadTimeMultipiler;
			}
			if (!(this.ReloadLeftTorpedo >= 100.0f))
			{
				this.ReloadLeftTorpedo += NodeSystem.ReloadTimeMultipiler;
			}
		}
		// Periscope height eases toward Periscope_Up_pos with t = deltaTime × 0.2.
		float periscopeHeight = Mathf.Lerp(this.Periscope_Object.transform.localPosition.y, this.Periscope_Up_pos, Time.deltaTime * 0.2f);
		Vector3 periscopePosition = this.Periscope_Object.transform.localPosition;
		periscopePosition.y = periscopeHeight;
		this.Periscope_Object.transform.localPosition = periscopePosition;
		// The active view picks the weapon; outside both the air-defense and periscope views,
		// repeat fire is switched off.
		if (this.AirDefense_Camera.active)
		{
			this.AirDefense();
		}
		else
		{
			if (this.Periscope_Camera.active)
			{
				this.TorpedoPeriscope();
			}
			else
			{
				this.AirDefense_fire = false;
			}
		}
	}

	/// <summary>
	/// Turret aim from drag, with a ±1 dead band: yaw by X_Velocity / 50 and elevation by
	/// Y_Velocity / 50 degrees per step.
	/// </summary>
	public virtual void AirDefense()
	{
		if (this.InputtouchCount > 0)
		{
			if (ShipController.X_Velocity > 1 || !(ShipController.X_Velocity >= -1))
			{
				float horizontalAngle = this.AirDefense_Hr.transform.localEulerAngles.y + ShipController.X_Velocity / 50;
				Vector3 horizontalAngles = this.AirDefense_Hr.transform.localEulerAngles;
				horizontalAngles.y = horizontalAngle;
				this.AirDefense_Hr.transform.localEulerAngles = horizontalAngles;
			}
			if (ShipController.Y_Velocity > 1 || !(ShipController.Y_Velocity >= -1))
			{
				float verticalAngle = this.AirDefense_Vr.transform.localEulerAngles.y + ShipController.Y_Velocity / 50;
				Vector3 verticalAngles = this.AirDefense_Vr.transform.localEulerAngles;
				verticalAngles.y = verticalAngle;
				this.AirDefense_Vr.transform.localEulerAngles = verticalAngles;
			}
			// Elevation is held within 0.5..85. Values between 85 and 300 become 84.9, and values
			// below 2 become 0.5. Values above 300, which a drop below 0 wraps to, also become
			// 0.5.
			if (!(this.AirDefense_Vr.transform.localEulerAngles.y <= 85))
			{
				if (!(this.AirDefense_Vr.transform.localEulerAngles.y >= 300))
				{
					Vector3 clampAngles = this.AirDefense_Vr.transform.localEulerAngles;
					clampAngles.y = 84.9f;
					this.AirDefense_Vr.transform.localEulerAngles = clampAngles;
				}
			}
			if (!(this.AirDefense_Vr.transform.localEulerAngles.y >= 2))
			{
				Vector3 lowAngles = this.AirDefense_Vr.transform.localEulerAngles;
				lowAngles.y = 0.5f;
				this.AirDefense_Vr.transform.localEulerAngles = lowAngles;
			}
			if (!(this.AirDefense_Vr.transform.localEulerAngles.y <= 300))
			{
				Vector3 wrapAngles = this.AirDefense_Vr.transform.localEulerAngles;
				wrapAngles.y = 0.5f;
				this.AirDefense_Vr.transform.localEulerAngles = wrapAngles;
			}
		}
		// Recoil: the barrel eases back to its start with t = deltaTime × 5, and each shot kicks
		// it 0.2 back.
		float recoilZ = Mathf.Lerp(this.AirDefense_bullet_shootBack.transform.localPosition.z, this.AirDefense_bullet_startposL.transform.localPosition.z, Time.deltaTime * 5);
		Vector3 recoilPosition = this.AirDefense_bullet_shootBack.transform.localPosition;
		recoilPosition.z = recoilZ;
		this.AirDefense_bullet_shootBack.transform.localPosition = recoilPosition;
		if (this.AirDefense_fire && NodeSystem.AirDefense_ammo > 0)
		{
			this.AirDefense_shottimer++;
			// A shot fires once the counter exceeds the interval, so every interval + 1 steps, and
			// each shot uses one round.
			if (this.AirDefense_shottimer > NodeSystem.AirDefense_shootinterval)
			{
				this.AirDefense_shottimer = 0;
				GameObject go = (GameObject)UnityEngine.Object.Instantiate(this.AirDefense_bullet, this.AirDefense_bullet_startposL.transform.position, this.AirDefense_bullet_startposL.transform.rotation);
				go.SetActive(true);
				float kickZ = this.AirDefense_bullet_startposL.transform.localPosition.z + 0.2f;
				Vector3 kickPosition = this.AirDefense_bullet_shootBack.transform.localPosition;
				kickPosition.z = kickZ;
				this.AirDefense_bullet_shootBack.transform.localPosition = kickPosition;
				go.transform.parent = this.instantitate_parent_folder.transform;
				this.audio.PlayOneShot(this.AUDIO_GUN30MM, 0.6f);
				NodeSystem.AirDefense_ammo--;
			}
		}
	}

	/// <summary>
	/// Scope overlay with an ammo bar two buttons wide at full ammo and a zoom toggle between field
	/// of view 80 and 42. The repeat-fire toggle shows only while ammo remains.
	/// </summary>
	public virtual void AirDefenseGUI()
	{
		float Size = this.ButtonSize;
		float ammo = NodeSystem.AirDefense_ammo;
		float ammoBarWidth = ammo / NodeSystem.AirDefense_Maxammo * (Size * 2);
		GUI.DrawTexture(new Rect(this._screen.x / 2 - Size, this._screen.y / 2 - Size + Size * 2 - 5, ammoBarWidth, 2f), this.AirDefenseGUIblackdot);
		GUI.DrawTexture(new Rect(this._screen.x / 2 - Size, this._screen.y / 2 - Size, Size * 2, Size * 2), this.AirDefenseGUIscope);
		this.AirDefense_Camera.camera.fieldOfView = Mathf.Lerp(this.AirDefense_Camera.camera.fieldOfView, this.targetzoom, Time.deltaTime * 5);
		if (this.zoom)
		{
			this.targetzoom = 42f;
		}
		else
		{
			this.targetzoom = 80f;
		}
		Rect zoomButton = new Rect(Size * 1.1f, this._screen.y * 0.81f, Size, Size);
		if (GUI.Button(zoomButton, string.Empty))
		{
			this.zoom = !this.zoom;
			this.audio.PlayOneShot(this.AUDIO_Zoom, 0.7f);
		}
		GUI.DrawTexture(zoomButton, this.GUI_ICONS[13]);
		if (NodeSystem.AirDefense_ammo > 0)
		{
			Rect azButton = new Rect(0f, this._screen.y * 0.76f, Size, Size);
			if (GUI.Button(azButton, string.Empty))
			{
				this.AirDefense_fire = !this.AirDefense_fire;
				if (this.AirDefense_fire)
				{
					NodeSystem.ItemGetString = "Repeat fire!";
				}
				else
				{
					NodeSystem.ItemGetString = "Stop firing!";
				}
				this.audio.PlayOneShot(this.AUDIO_Zoom, 0.7f);
			}
			if (!this.AirDefense_fire)
			{
				GUI.DrawTexture(azButton, this.AirDefenseGUIFireButtonUp);
			}
			else
			{
				GUI.DrawTexture(azButton, this.AirDefenseGUIFireButtonDown);
			}
		}
	}

	public virtual void IsCannonAbleToFire()
	{
	}

	/// <summary>
	/// Point defence against the torpedo chosen by IncomingTorpedoWarning, working only above 5
	/// battery. The barrel turns smoothly toward the target, and the base follows its yaw plus 180.
	/// </summary>
	public virtual void Canon()
	{
		if (NodeSystem.TorpedoPlasmaCanonTarget != null && !(ShipController.BatteryStatus <= 5))
		{
			GameObject TorpedoTarget = NodeSystem.TorpedoPlasmaCanonTarget;
			this.PlasmaCanon_LOOKATBASE.transform.LookAt(TorpedoTarget.transform.position);
			this.PlasmaCanon_LookAtObject.transform.rotation = Quaternion.Slerp(this.PlasmaCanon_LookAtObject.transform.rotation, this.PlasmaCanon_LOOKATBASE.transform.rotation, Time.smoothDeltaTime * 6);
			float rot = this.PlasmaCanon_LookAtObject.transform.eulerAngles.y + 180;
			Vector3 baseAngles = this.PlasmaCanon_BaseObject.transform.eulerAngles;
			baseAngles.y = rot;
			this.PlasmaCanon_BaseObject.transform.eulerAngles = baseAngles;
			if (TorpedoTarget != null)
			{
				Vector3 targetDir = TorpedoTarget.transform.position - this.PlasmaCanon_LookAtObject.transform.position;
				Vector3 forward = this.PlasmaCanon_LookAtObject.transform.forward;
				float angle = Vector3.Angle(targetDir, forward);
				// Within 1 degree it fires: the visual turns on, the sound plays and 800 is added
				// to the torpedo's torpedo_timer on each frame it stays aligned. The visual stays
				// on until the target is gone or the battery drops.
				if (!(angle >= 1))
				{
					if (!this.PlasmaCanon_VisualPlasma.active)
					{
						this.PlasmaCanon_VisualPlasma.SetActive(true);
					}
					if (this.PlasmaCanon_VisualPlasma.active)
					{
						this.audio.PlayOneShot(this.AUDIO_PlasmaFire2, 0.5f);
					}
					TorpedoTarget.GetComponent<EnemyTorpedo>().torpedo_timer += 800;
				}
			}
			else
			{
				if (this.PlasmaCanon_VisualPlasma.active)
				{
					this.PlasmaCanon_VisualPlasma.SetActive(false);
				}
			}
		}
		else
		{
			if (this.PlasmaCanon_VisualPlasma.active)
			{
				this.PlasmaCanon_VisualPlasma.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Angle from the bow to the target, in 0..180. The indicator is how far past the 75-degree
	/// launch limit it is, e.g. 100 gives 25.
	/// </summary>
	public virtual void CheckTargetAngleForLaunch()
	{
		Vector3 dif = NodeSystem.TorpedoTarget.transform.position - this.transform.position;
		Vector3 forw = this.transform.forward;
		this.TorpedoTarget_Angle = Vector3.Angle(dif, forw);
		this.TorpedoTarget_Angle_indicator = this.TorpedoTarget_Angle - 75;
	}

	/// <summary>
	/// Slide-in angle bar, drawn while ScrY is above −18% of height. Under 75 degrees it shows the
	/// in-arc texture. Past that it shows a side texture, and tapping it clears the target.
	/// </summary>
	public virtual void AngleFalseIndicatorGUI()
	{
		float x = this._screen.x * 0.3f;
		float xx = this._screen.x * 0.4f;
		float sw = xx / 2;
		if (!(this.ScrY <= -this._screen.y * 0.18f))
		{
			if (!(this.TorpedoTarget_Angle >= 75))
			{
				GUI.DrawTexture(new Rect(x, this.ScrY, xx, this._screen.y * 0.1f), this.Target_AngleTextures[0]);
			}
			else
			{
				if (this.Target_Left)
				{
					GUI.DrawTexture(new Rect(x, this.ScrY, xx, this._screen.y * 0.1f), this.Target_AngleTextures[2]);
				}
				else
				{
					GUI.DrawTexture(new Rect(x, this.ScrY, xx, this._screen.y * 0.1f), this.Target_AngleTextures[3]);
				}
				if (GUI.Button(new Rect(x, this.ScrY, xx, this._screen.y * 0.1f), string.Empty))
				{
					NodeSystem.TorpedoTarget = null;
				}
			}
			if (this.Target_Left)
			{
				// The marker moves from the centre by angle / 180 of a fifth of screen width. 90
				// degrees left on a 1000-pixel screen lands at 500 − 0.5 × 200 = 400.
				this.angleToScreen = this._screen.x * 0.5f - this.TorpedoTarget_Angle / 180 * sw;
				if (!(this.TorpedoTarget_Angle_indicator <= 0))
				{
					GUI.Label(new Rect(this.angleToScreen - this._screen.y * 0.04f, this.ScrY + this._screen.y * 0.08f, this._screen.y * 0.08f, this._screen.y * 0.08f), ">" + this.TorpedoTarget_Angle_indicator.ToString("F0") + "°");
					GUI.DrawTexture(new Rect(this.angleToScreen - this._screen.y * 0.04f, this.ScrY, this._screen.y * 0.08f, this._screen.y * 0.08f), this.Target_AngleTextures[4]);
				}
				else
				{
					GUI.DrawTexture(new Rect(this.angleToScreen - this._screen.y * 0.04f, this.ScrY, this._screen.y * 0.08f, this._screen.y * 0.08f), this.Target_AngleTextures[1]);
				}
			}
			else
			{
				this.angleToScreen = this._screen.x * 0.5f + this.TorpedoTarget_Angle / 180 * sw;
				if (!(this.TorpedoTarget_Angle_indicator <= 0))
				{
					GUI.DrawTexture(new Rect(this.angleToScreen - this._screen.y * 0.04f, this.ScrY, this._screen.y * 0.08f, this._screen.y * 0.08f), this.Target_AngleTextures[4]);
					GUI.Label(new Rect(this.angleToScreen - this._screen.y * 0.04f, this.ScrY + this._screen.y * 0.08f, this._screen.y * 0.08f, this._screen.y * 0.08f), "<" + this.TorpedoTarget_Angle_indicator.ToString("F0") + "°");
				}
				else
				{
					GUI.DrawTexture(new Rect(this.angleToScreen - this._screen.y * 0.04f, this.ScrY, this._screen.y * 0.08f, this._screen.y * 0.08f), this.Target_AngleTextures[1]);
				}
			}
		}
	}

	/// <summary>
	/// Sets where the angle bar slides to. It is hidden above the screen under 65 degrees or with
	/// no target, shown at the top underwater, and slightly lower on the surface. The side comes
	/// from the sign of the target's local x.
	/// </summary>
	public virtual void AngleFalseIndicator()
	{
		if (NodeSystem.TorpedoTarget != null)
		{
			if (!(this.TorpedoTarget_Angle >= 65))
			{
				this.YPositionLerpIndicator = -this._screen.y * 0.2f;
			}
			else
			{
				if (NodeSystem.Underwater)
				{
					this.YPositionLerpIndicator = 0f;
				}
				else
				{
					this.YPositionLerpIndicator = this._screen.y * 0.05f;
				}
			}
			if (!(this.transform.InverseTransformPoint(NodeSystem.TorpedoTarget.transform.position).x >= 0))
			{
				this.Target_Left = true;
			}
			else
			{
				this.Target_Left = false;
			}
		}
		else
		{
			this.YPositionLerpIndicator = -this._screen.y * 0.2f;
		}
	}

	/// <summary>
	/// Counted per frame; the flare lights for the first 60 frames after a shot.
	/// </summary>
	public virtual void PlasmaWeapon()
	{
		this.Plasma_Ray();
		if (this.PlasmaWeapon_Recharge_time < 1000)
		{
			this.PlasmaWeapon_Recharge_time++;
		}
		if (this.PlasmaWeapon_Recharge_time < 60)
		{
			if (!this.PlasmaWeapon_FlareObject.active)
			{
				this.PlasmaWeapon_FlareObject.SetActive(true);
			}
		}
		else
		{
			if (this.PlasmaWeapon_FlareObject.active)
			{
				this.PlasmaWeapon_FlareObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// The ray reaches 400 units from PlasmaWeapon_Root. Hits on other objects leave the last enemy
	/// and ready state unchanged; only a miss clears them.
	/// </summary>
	public virtual void Plasma_Ray()
	{
		RaycastHit hit;
		if (Physics.Raycast(this.PlasmaWeapon_Root.transform.position, this.PlasmaWeapon_Root.transform.forward, out hit, 400f))
		{
			if (hit.collider.gameObject.tag == "uboat" || hit.collider.gameObject.tag == "typhoon")
			{
				this.PlasmeRayEnemy = hit.collider.gameObject;
				this.ExplosionVector = hit.point;
				this.PlasmaWeapon_Ready = true;
			}
		}
		else
		{
			this.PlasmaWeapon_Ready = false;
			this.PlasmeRayEnemy = null;
		}
		// Damage lands once, on the frame the recharge counter equals 60, and only if an enemy is
		// in the ray then. It takes 3000 to 8999 health and spends 25 battery.
		if (this.PlasmaWeapon_Recharge_time == 60 && this.PlasmeRayEnemy != null)
		{
			int damage = UnityEngine.Random.Range(3000, 9000);
			ShipController.BatteryStatus -= 25;
			if (this.PlasmeRayEnemy != null)
			{
				this.PlasmeRayEnemy.GetComponent<health>().Health -= damage;
			}
			NodeSystem.ItemGetString = "Plasma Damage: " + damage.ToString("F0") + " sp";
			GameObject explosion = (GameObject)UnityEngine.Object.Instantiate(this.Plasma_Expolsion, this.ExplosionVector, Quaternion.identity);
			explosion.transform.localScale = new Vector3(3f, 3f, 3f);
			explosion.SetActive(true);
		}
	}

	/// <summary>
	/// The button is drawn at the ray's hit point, only when that point is in front of the camera.
	/// Above 25 battery it is ready after 900 frames and shows a percentage between 150 and 900.
	/// The percentage is counter / 10 in whole numbers, so 450 shows 45%.
	/// </summary>
	public virtual void PLASMA_GUI()
	{
		float SizeR = UnityEngine.Screen.width * 0.09f;
		Vector3 screenPos3 = Camera.main.WorldToScreenPoint(this.ExplosionVector);
		if (!(screenPos3.z <= 0))
		{
			if (!(ShipController.BatteryStatus <= 25))
			{
				if (this.PlasmaWeapon_Recharge_time > 900)
				{
					if (!this.PlasmaWeapon_FlareObject.active)
					{
						GUI.DrawTexture(new Rect(screenPos3.x - SizeR * 0.5f, UnityEngine.Screen.height - screenPos3.y - SizeR * 0.5f, SizeR, SizeR), this.GUI_ICONS[41]);
					}
					if (GUI.Button(new Rect(screenPos3.x - SizeR * 0.5f, UnityEngine.Screen.height - screenPos3.y - SizeR * 0.5f, SizeR, SizeR), string.Empty))
					{
						this.audio.PlayOneShot(this.AUDIO_PlasmaFire, 1.3f);
						this.PlasmaWeapon_Recharge_time = 0;
						NodeSystem.SilentMode = false;
						this.PlasmeRayEnemy = null;
					}
				}
				else
				{
					if (this.PlasmaWeapon_Recharge_time > 150)
					{
						GUI.DrawTexture(new Rect(screenPos3.x - SizeR * 0.5f, UnityEngine.Screen.height - screenPos3.y - SizeR * 0.5f, SizeR, SizeR), this.GUI_ICONS[42]);
						if (GUI.Button(new Rect(screenPos3.x - SizeR * 0.5f, UnityEngine.Screen.height - screenPos3.y - SizeR * 0.5f, SizeR, SizeR), (this.PlasmaWeapon_Recharge_time / 10).ToString("F0") + "%"))
						{
							NodeSystem.ItemGetString = "Plasma is recharging!";
						}
					}
				}
			}
			else
			{
				GUI.DrawTexture(new Rect(screenPos3.x - SizeR * 0.5f, UnityEngine.Screen.height - screenPos3.y - SizeR * 0.5f, SizeR, SizeR), this.GUI_ICONS[40]);
			}
		}
	}

	public virtual void PlasmaLaunchSystem()
	{
		if (this.PlasmaWeapon_Ready)
		{
			this.PLASMA_GUI();
		}
	}

	/// <summary>
	/// ScrY eases toward the angle bar's target each call. Each tube shows a reload percentage
	/// below 100 and a warning button past 75 degrees. Otherwise it shows a launch button, which
	/// needs torpedoes in stock.
	/// </summary>
	public virtual void TorpedoLaunchSystem()
	{
		float s = this.ButtonSize;
		this.ScrY = Mathf.Lerp(this.ScrY, this.YPositionLerpIndicator, Time.deltaTime * 1);
		if (NodeSystem.TorpedoTarget != null)
		{
			this.CheckTargetAngleForLaunch();
			this.AngleFalseIndicatorGUI();
			if (!(this.ReloadRightTorpedo < 100.0f))
			{
				if (!(this.TorpedoTarget_Angle >= 75))
				{
					// The button left of centre uses ReloadRightTorpedo and torpedoSide 0; the one
					// right of centre uses ReloadLeftTorpedo and torpedoSide 1.
					if (GUI.Button(new Rect(this._screen.x / 2 - s * 1.5f, this._screen.y - s * 1.5f, s, s), this.GUI_ICONS[1]) && ShipController.TorpedoAmount > 0)
					{
						this.torpedoSide = 0;
						this.LaunchTorpedo();
						this.ReloadRightTorpedo = 0f;
						NodeSystem.ItemGetString = "Left tube launch!";
						NodeSystem.SilentMode = false;
					}
				}
				else
				{
					if (GUI.Button(new Rect(this._screen.x / 2 - s * 1.5f, this._screen.y - s * 1.5f, s, s), this.GUI_ICONS[36]))
					{
						NodeSystem.ItemGetString = "Incorrect launch angle!";
					}
				}
			}
			else
			{
				if (GUI.Button(new Rect(this._screen.x / 2 - s * 1.5f, this._screen.y - s * 1.5f, s, s), this.ReloadRightTorpedo.ToString("F0") + "%"))
				{
					NodeSystem.ItemGetString = "Torpedo Reloading";
				}
			}
			if (!(this.ReloadLeftTorpedo < 100.0f))
			{
				if (!(this.TorpedoTarget_Angle >= 75))
				{
					if (GUI.Button(new Rect(this._screen.x / 2 + s * 0.5f, this._screen.y - s * 1.5f, s, s), this.GUI_ICONS[1]) && ShipController.TorpedoAmount > 0)
					{
						this.torpedoSide = 1;
						this.LaunchTorpedo();
						this.ReloadLeftTorpedo = 0f;
						NodeSystem.ItemGetString = "Right tube launch!";
						NodeSystem.SilentMode = false;
					}
				}
				else
				{
					if (GUI.Button(new Rect(this._screen.x / 2 + s * 0.5f, this._screen.y - s * 1.5f, s, s), this.GUI_ICONS[36]))
					{
						NodeSystem.ItemGetString = "Incorrect launch angle!";
					}
				}
			}
			else
			{
				if (GUI.Button(new Rect(this._screen.x / 2 + s * 0.5f, this._screen.y - s * 1.5f, s, s), this.ReloadLeftTorpedo.ToString("F0") + "%"))
				{
					NodeSystem.ItemGetString = "Torpedo Reloading";
				}
			}
		}
	}

	/// <summary>
	/// Zoom divides the drag rotation by 35, 52.5 or 70 for steps 0, 1 and 2. X_Velocity 70 turns
	/// the periscope 2, 1.33 or 1 degree per step.
	/// </summary>
	public virtual void TorpedoPeriscope()
	{
		float PeriscopeDownHeight = 2.4f;
		if (this.Periscope_Up)
		{
			this.Periscope_Up_pos = 5;
		}
		else
		{
			this.Periscope_Up_pos = (int)PeriscopeDownHeight;
		}
		this.Periscope_Ray();
		if (this.InputtouchCount > 0)
		{
			if (this.Periscope_zoom == 0)
			{
				this.Zoom_Finer = 35f;
			}
			if (this.Periscope_zoom == 1)
			{
				this.Zoom_Finer = 52.5f;
			}
			if (this.Periscope_zoom == 2)
			{
				this.Zoom_Finer = 70f;
			}
			float _y = this.Periscope_Object.transform.localEulerAngles.y + ShipController.X_Velocity / this.Zoom_Finer;
			Vector3 periscopeAngles = this.Periscope_Object.transform.localEulerAngles;
			periscopeAngles.y = _y;
			this.Periscope_Object.transform.localEulerAngles = periscopeAngles;
		}
	}

	/// <summary>
	/// Periscope overlay: the target's distance and health at its screen position, the lock and
	/// turn buttons, weapon buttons, periscope and zoom toggles, and the ray readout.
	/// </summary>
	public virtual void TorpedoPeriscopeGUI()
	{
		if (NodeSystem.TorpedoTarget != null)
		{
			float dist = Vector3.Distance(NodeSystem.TorpedoTarget.transform.position, this.transform.position);
			float SizeR = UnityEngine.Screen.width * 0.09f;
			Vector3 screenPos3 = Camera.main.WorldToScreenPoint(NodeSystem.TorpedoTarget.transform.position);
			if (!(screenPos3.z <= 0))
			{
				GUI.Label(new Rect(screenPos3.x - SizeR * 0.25f, UnityEngine.Screen.height - screenPos3.y - SizeR * 0.45f, SizeR, SizeR), dist.ToString("F1") + " m");
				float targetHealth = NodeSystem.TorpedoTarget.GetComponent<health>().Health;
				GUI.Label(new Rect(screenPos3.x - SizeR * 0.25f, UnityEngine.Screen.height - screenPos3.y + SizeR * 0.2f, SizeR, SizeR), targetHealth.ToString("F0") + " Sp");
				if (!NodeSystem.SilentMode)
				{
					// The lock frame is drawn only while not running silent.
					GUI.DrawTexture(new Rect(screenPos3.x - SizeR * 0.5f, UnityEngine.Screen.height - screenPos3.y - SizeR * 0.5f, SizeR, SizeR), this.Periscope_GUI_Silent_LockedTarget);
				}
			}
		}
		GUI.DrawTexture(new Rect(0f, 0f, this._screen.x, this._screen.y), this.Periscope_GUI_Main, ScaleMode.StretchToFill);
		float Size = this.ButtonSize;
		this.Periscope_Camera.camera.fieldOfView = Mathf.Lerp(this.Periscope_Camera.camera.fieldOfView, this.Target_zoom, Time.deltaTime * 5);
		Rect turnButton = new Rect(this._screen.x / 2 - Size * 0.5f, this._screen.y - Size * 1, Size * 1, Size * 1);
		Rect periscopeButton;
		Rect zoomButton;
		if (GUI.Button(turnButton, this.GUI_ICONS[8]))
		{
			this.target_direction_fortheship = this.Periscope_Camera.transform.rotation;
			this.audio.PlayOneShot(this.AUDIO_Voice1, 0.5f);
			NodeSystem.ItemGetString = "Turn to " + this.target_direction_fortheship.eulerAngles.y.ToString("F1") + "°";
		}
		if (this.TargetAble)
		{
			// Lock is offered for a targetable uboat that differs from the current torpedo target.
			if (NodeSystem.TorpedoTarget != this.TargetAbleObject)
			{
				if (GUI.Button(new Rect(this._screen.x / 2 - Size * 0.5f, this._screen.y - Size * 2, Size, Size), "Lock Target"))
				{
					this.audio.PlayOneShot(this.AUDIO_pip1, 0.7f);
					ShipController.TargetGameObject = this.TargetAbleObject;
					NodeSystem.TorpedoTarget = ShipController.TargetGameObject;
					NodeSystem.ItemGetString = "Target locked!";
				}
			}
		}
		if (!NodeSystem.map_enabled)
		{
			this.TorpedoLaunchSystem();
			this.PlasmaLaunchSystem();
			if (!this.techmenu)
			{
				periscopeButton = new Rect(0f, this._screen.y - Size * 2.1f, Size, Size);
				if (this.Periscope_Up)
				{
					GUI.DrawTexture(periscopeButton, this.GUI_ICONS[26]);
				}
				else
				{
					GUI.DrawTexture(periscopeButton, this.GUI_ICONS[14]);
				}
				if (GUI.Button(periscopeButton, string.Empty))
				{
					this.Periscope_Up = !this.Periscope_Up;
					if (this.Periscope_Up)
					{
						NodeSystem.ItemGetString = "Periscope up!";
					}
					else
					{
						NodeSystem.ItemGetString = "Periscope down!";
					}
					this.audio.PlayOneShot(this.AUDIO_Zoom, 0.7f);
				}
				zoomButton = new Rect(0f, this._screen.y - Size * 3.1f, Size, Size);
				GUI.DrawTexture(zoomButton, this.GUI_ICONS[13]);
				if (GUI.Button(zoomButton, this.Periscope_zoom + "X"))
				{
					this.Periscope_zoom++;
					if (this.Periscope_zoom > 2)
					{
						this.Periscope_zoom = 0;
					}
					if (this.Periscope_zoom == 0)
					{
						this.Target_zoom = 85f;
					}
					if (this.Periscope_zoom == 1)
					{
						this.Target_zoom = 40f;
					}
					if (this.Periscope_zoom == 2)
					{
						this.Target_zoom = 20f;
					}
					this.audio.PlayOneShot(this.AUDIO_Zoom, 0.7f);
				}
			}
		}
		GUI.Label(new Rect(this._screen.x * 0.3f, this._screen.y * 0.2f, this._screen.x * 0.5f, this._screen.y * 0.1f), this.Periscope_Ray_Info + " " + this.Periscope_Ray_ObjectInfo);
		if (this.PlasmaRayInfo != string.Empty)
		{
			GUI.Label(new Rect(this._screen.x * 0.3f, this._screen.y * 0.28f, this._screen.x * 0.5f, this._screen.y * 0.1f), this.PlasmaRayInfo);
		}
		// The readout text is rebuilt after it is drawn, so it shows the previous call's distance.
		if (this.Periscope_RaycastDistance != 0)
		{
			this.Periscope_Ray_Info = "Distance: " + this.Periscope_RaycastDistance.ToString("F1") + "m ";
		}
		else
		{
			this.Periscope_Ray_Info = string.Empty;
		}
	}

	/// <summary>
	/// Side 1 spawns at the template's own position and side 0 at TorpedoStartPos2. Both use the
	/// template's rotation, enable the Torpedo component and take one from stock.
	/// </summary>
	public virtual void LaunchTorpedo()
	{
		if (this.torpedoSide == 1)
		{
			GameObject go = (GameObject)UnityEngine.Object.Instantiate(this.Periscope_Torpedo, this.Periscope_Torpedo.transform.position, this.Periscope_Torpedo.transform.rotation);
			go.SetActive(true);
			go.GetComponent<Torpedo>().enabled = true;
			ShipController.TorpedoAmount--;
		}
		if (this.torpedoSide == 0)
		{
			GameObject go = (GameObject)UnityEngine.Object.Instantiate(this.Periscope_Torpedo, this.TorpedoStartPos2.transform.position, this.Periscope_Torpedo.transform.rotation);
			go.SetActive(true);
			go.GetComponent<Torpedo>().enabled = true;
			ShipController.TorpedoAmount--;
		}
	}

	/// <summary>
	/// Any hit within 850 sets the range readout, but only a uboat below y 1 becomes lockable. A
	/// hit on anything else keeps the previous lock candidate, and a miss clears it.
	/// </summary>
	public virtual void Periscope_Ray()
	{
		RaycastHit hit;
		if (Physics.Raycast(this.Periscope_Camera.transform.position, this.Periscope_Camera.transform.forward, out hit, 850f))
		{
			this.Periscope_RaycastDistance = hit.distance;
			if (hit.collider.gameObject.tag == "uboat")
			{
				if (!(hit.collider.gameObject.transform.position.y >= 1))
				{
					this.TargetAble = true;
					this.TargetAbleObject = hit.collider.gameObject;
					this.Periscope_Ray_ObjectInfo = " - Enemy";
				}
			}
		}
		else
		{
			this.Periscope_Ray_ObjectInfo = string.Empty;
			this.Periscope_RaycastDistance = 0f;
			this.TargetAble = false;
		}
	}

	/// <summary>
	/// Hitting a combine- or uboat-tagged object costs speed × 5 health, truncated: speed 12 costs
	/// 60. All thrust requests reset to zero.
	/// </summary>
	public virtual void OnCollisionEnter(Collision collision)
	{
		if ((collision.gameObject.tag == "combine") || (collision.gameObject.tag == "uboat"))
		{
			ShipController.ShipHealth = (int)(ShipController.ShipHealth - this.ShipSpeed * 5);
			this.propulsion_force = 0f;
			this.current_propulsion_force = 0f;
			this.propulsion_force_to_achive = 0f;
		}
	}

	/// <summary>
	/// Per-step limits: silent mode turns off above −4 and speed readings above 200 are zeroed.
	/// Health, diesel, torpedo and ammo stocks are kept in range, and game over holds whenever
	/// health is below zero.
	/// </summary>
	public virtual void ExpectionHandling()
	{
		if (!(this.transform.position.y <= -4))
		{
			NodeSystem.SilentMode = false;
		}
		if (!(this.ShipSpeed <= 200))
		{
			this.ShipSpeed = 0f;
		}
		if (!(ShipController.ShipHealth <= NodeSystem.Ship_Health))
		{
			ShipController.ShipHealth = (int)NodeSystem.Ship_Health;
		}
		if (ShipController.ShipHealth < 0)
		{
			ShipController.IsGameOver = true;
		}
		else
		{
			ShipController.IsGameOver = false;
		}
		if (ShipController.AntiTorpedoAmount > NodeSystem.AntiTorpedoAmount)
		{
			ShipController.AntiTorpedoAmount = NodeSystem.AntiTorpedoAmount;
		}
		if (!(ShipController.DieselStatus <= NodeSystem.Ship_OilTank))
		{
			ShipController.DieselStatus = NodeSystem.Ship_OilTank;
		}
		if (!(ShipController.DieselStatus >= 0))
		{
			ShipController.DieselStatus = 0f;
		}
		if (ShipController.AntiTorpedoAmount > NodeSystem.AntiTorpedoAmount)
		{
			ShipController.AntiTorpedoAmount = NodeSystem.AntiTorpedoAmount;
		}
		if (ShipController.TorpedoAmount > NodeSystem.TorpedoMaxAmount)
		{
			ShipController.TorpedoAmount = NodeSystem.TorpedoMaxAmount;
		}
		if (ShipController.TorpedoAmount < 0)
		{
			ShipController.TorpedoAmount = 0;
		}
		if (NodeSystem.AirDefense_ammo > NodeSystem.AirDefense_Maxammo)
		{
			NodeSystem.AirDefense_ammo = NodeSystem.AirDefense_Maxammo;
		}
	}

	/// <summary>
	/// When this transform's rotation has any x or y component, shipBody eases toward an upright
	/// pose with its current yaw, at t = deltaTime × 4.5. Height is capped at 0.33.
	/// </summary>
	public virtual void RigidBodyErrorHandler()
	{
		Quaternion rot;
		if (this.transform.rotation.x != 0 || this.transform.rotation.y != 0)
		{
			rot = Quaternion.Euler(0, this.shipBody.transform.eulerAngles.y, 0f);
			this.shipBody.transform.rotation = Quaternion.Slerp(this.shipBody.transform.rotation, rot, Time.deltaTime * 4.5f);
		}
		if (!(this.transform.position.y <= 0.33f))
		{
			Vector3 limitedPosition = this.transform.position;
			limitedPosition.y = 0.33f;
			this.transform.position = limitedPosition;
		}
	}

	/// <summary>
	/// Plays the cash sound once each time moneyEarned is set.
	/// </summary>
	public virtual void MusicExecutionDefinition()
	{
		if (ShipController.moneyEarned)
		{
			this.audio.PlayOneShot(this.AUDIO_Cash, 0.2f);
			ShipController.moneyEarned = false;
		}
	}

	public virtual void Main()
	{
	}
}
