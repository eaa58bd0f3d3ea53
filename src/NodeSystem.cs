/*
 * Every game screen reads and writes these statics across scene loads. Awake clears per-game
 * flags, counters and targets, reads the settings, and turns each saved upgrade level into a stat
 * with a base plus a step per level. Update measures play time from Awake and writes it to
 * TimerText. OnGUI draws the info box while InfoBox is set.
 */
using System;
using UnityEngine;

/// <summary>
/// The game's shared state. Awake starts a game from a clean state and loads what the other
/// screens save: the settings and the ship's maxima from the upgrade levels "1".."26".
/// </summary>
[Serializable]
public class NodeSystem : MonoBehaviour
{
	/// <summary>
	/// Statics survive level loads, so a field Awake does not assign, such as TotalEnemyOnLevel or
	/// InfoBox_Text, keeps its value from the earlier scene.
	/// </summary>
	public static int ActualZone;
	public static int AntiTorpedoAmount;
	public static int TorpedoRange;
	public static int TorpedoSpeed;
	public static int TorpedoDamage;
	public static int TorpedoMaxAmount;
	public static int AvaiableUpgradePoint;
	public static int HealthRegeneration;
	public static int TimerMin;
	public static int TotalEnemyKill;
	public static int TotalEnemyOnLevel;
	public static int TotalMission;
	public static int MissionsDone;
	public static int TotalVisibleObjects;
	public static int DropItemCollectedInSession;
	public static int game_difficulty;
	public static int AirDefense_Maxammo;
	public static int AirDefense_ammo;
	public static int AirDefense_shootinterval;
	public static int HighGraphicQuality;
	public static float Cash;
	public static float TechPoint;
	public static float TotalMoneyEarned;
	public static float fps;
	public static float GlobalButtonSize = 0.075f;
	public static float Ship_Health;
	public static float Ship_OilTank;
	public static float Ship_BatteryCapacity;
	public static float Ship_BatteryRechargeEfficiency;
	public static float ReloadTimeMultipiler;
	public static float Ship_MaxPropulsion;
	public static float Ship_MaxDepht;
	public static float Ship_MaxTurnSpeed;
	public static float Ship_SpeedUpVelocity;
	public static float Ship_DiveForce;
	public static float Radar_Range;
	public static float CollectableItemDetectorRange;
	public static float TechPointGeneration;
	public static float StartingTechPoint;
	public static Vector2 TouchVelocity;
	public static GameObject TorpedoTarget;
	public static GameObject Tech_MissleTarget;
	public static GameObject TorpedoPlasmaCanonTarget;
	public static string ItemGetString = string.Empty;
	public static string InfoBox_Header = string.Empty;
	public static string InfoBox_Text = string.Empty;
	public static string TimerText = "0:00";
	public static bool sound;
	public static bool IsPro;
	public static bool ToolTipp = true;
	public static bool SilentMode_Unloced = true;
	public static bool LowQualitySettingsTooltipScreen = false;
	public static bool Underwater;
	public static bool SilentMode;
	public static bool map_enabled;
	public static bool CargoInRange;
	public static bool AntiTorpedoIsInWater;
	public static bool AirResupply;
	public static bool InfoBox;
	public static bool TraderWindowIsOn;
	public static bool StrategyCamFallback;
	public static bool Warning_VesselInShootRange;
	public static bool Tech_TorpedoHack;
	public static bool Tech_DropItemMagnet;
	public static bool Tech_ShieldActive;
	public static bool Tech_TorpedoDamageBoost;
	private float GameStartTime;

	public void Awake()
	{
		Underwater = SilentMode = map_enabled = CargoInRange = AntiTorpedoIsInWater = AirResupply = InfoBox = false;
		TraderWindowIsOn = StrategyCamFallback = Warning_VesselInShootRange = false;
		Tech_TorpedoHack = Tech_DropItemMagnet = Tech_ShieldActive = Tech_TorpedoDamageBoost = false;
		TorpedoTarget = Tech_MissleTarget = TorpedoPlasmaCanonTarget = null;
		ActualZone = TimerMin = TotalEnemyKill = MissionsDone = TotalVisibleObjects = DropItemCollectedInSession = 0;
		TechPoint = TotalMoneyEarned = 0f;
		ItemGetString = string.Empty;
		// Per instance, so the timer restarts with each NodeSystem.
		GameStartTime = Time.time;
		// A missing key reads 0, so sound stays off until 1 is saved.
		sound = PlayerPrefs.GetInt("sound") == 1;
		// Quality 1 is high: a first start, with nothing saved, gets it.
		HighGraphicQuality = PlayerPrefs.HasKey("HighGraphicQuality") ? PlayerPrefs.GetInt("HighGraphicQuality") : 1;
		Cash = PlayerPrefs.GetFloat("cash");
		AvaiableUpgradePoint = PlayerPrefs.GetInt("upgradepoint");
		game_difficulty = PlayerPrefs.GetInt("game_difficulty");
		// The same formulas as Upgrade.StandardVaraiablesCount, over the saved levels.
		Ship_Health = 2500 + (Level(1) * 500);
		Ship_OilTank = 3500 + (Level(2) * 800);
		Ship_BatteryCapacity = 100 + (Level(3) * 35);
		Ship_BatteryRechargeEfficiency = 0.35f + (Level(4) * 0.2f);
		ReloadTimeMultipiler = 0.12f + (Level(5) * 0.09f);
		TorpedoRange = 1800 + (Level(6) * 400);
		// The cast truncates: level 1 gives 9.5, stored as 9, and level 2 gives 10.
		TorpedoSpeed = (int)(9 + (Level(7) * 0.5f));
		TorpedoDamage = 700 + (Level(8) * 220);
		TorpedoMaxAmount = 19 + (Level(9) * 5);
		Ship_MaxPropulsion = (int)(35 + (Level(10) * 2.5f));
		Ship_MaxDepht = 35 + (Level(11) * 3);
		Ship_MaxTurnSpeed = 0.22f + (Level(12) * 0.09f);
		Ship_SpeedUpVelocity = 0.1f + (Level(13) * 0.02f);
		Ship_DiveForce = 4.2f + (Level(14) * 0.25f);
		Radar_Range = 400 + (Level(15) * 35);
		// This stat falls as the level rises: level 5 gives 25 - 10 = 15.
		AirDefense_shootinterval = 25 - (Level(17) * 2);
		AirDefense_Maxammo = 150 + (Level(18) * 60);
		// Ammunition starts full.
		AirDefense_ammo = AirDefense_Maxammo;
		AntiTorpedoAmount = 15 + (Level(20) * 3);
		CollectableItemDetectorRange = 150 + (Level(22) * 20);
		TechPointGeneration = 0 + (Level(24) * 0.003f);
		StartingTechPoint = 0 + (Level(25) * 1);
		HealthRegeneration = 0 + (Level(26) * 15);
	}

	/// <summary>
	/// Upgrade levels are saved under the slot number as text, "1" to "26".
	/// </summary>
	private int Level(int slot)
	{
		return PlayerPrefs.GetInt(slot.ToString());
	}

	public void Update()
	{
		// Time.deltaTime is scaled by timeScale, so dividing timeScale by it gives frames per real
		// second.
		fps = Time.timeScale / Time.deltaTime;
		int seconds = (int)(Time.time - GameStartTime);
		// E.g. 125 seconds gives TimerMin 2 and TimerText "2:05".
		TimerMin = seconds / 60;
		TimerText = TimerMin + ":" + (seconds % 60).ToString("00");
	}

	public void OnGUI()
	{
		if (InfoBox)
		{
			GUI.Label(new Rect(Screen.width * .3f, Screen.height * .3f, Screen.width * .4f, Screen.height * .3f), InfoBox_Header + "\n" + InfoBox_Text);
			// Clearing InfoBox hides the box from the next OnGUI on.
			if (GUI.Button(new Rect(Screen.width * .45f, Screen.height * .6f, Screen.width * .1f, Screen.height * .08f), "OK"))
				InfoBox = false;
		}
	}
}
